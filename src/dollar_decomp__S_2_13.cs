/*
 * Handles a first argument of the form L -<> R. It runs getLevel, then resourceHead on R, then a
 * cut, then collects the free variables of [L, R] into a fresh variable W. Finally it unifies the
 * second argument with resource(R, L, W). The goals are created innermost first, so the returned
 * goal runs first and the caller's continuation runs last. A structure with another functor, or an
 * atom or number, fails.
 */
using TALNEDEX.Psharp.Lang;

namespace TALNEDEX.Psharp.Predicates
{
    internal sealed class dollar_decomp__S_2_13 : dollar_decomp__S_2
    {
        public override Predicate exec()
        {
            Term T3 = engine.aregs[1].dereference();
            Term T4 = engine.aregs[2].dereference();
            cont = engine.cont;
            Term T5;
            Term T6;
            Term T7;
            Term T8;
            Term T9;
            Term T10;
            Term T11;
            Predicate T12;
            Predicate T13;
            Predicate T14;
            Predicate T15;
            if (T3.isStructure())
            {
                if (!object.ReferenceEquals(f1, ((StructureTerm)T3).functor))
                { return engine.fail(); }
                Term[] T16 = ((StructureTerm)T3).args;
                T5 = T16[0];
                T6 = T16[1];
            }
            else if (T3.isVariable())
            {
                T5 = engine.makeVariable();
                T6 = engine.makeVariable();
                Term[] T18 = { T5, T6 };
                if (!(T3.unify(new StructureTerm(f1, T18), engine.trail)))
                { return engine.fail(); }
            }
            else
            { return engine.fail(); }
            // T7 links getLevel and cut, so the cut goes back to the level recorded before
            // resourceHead on R runs.
            T7 = engine.makeVariable();
            T9 = new ListTerm(T6, s2);
            T8 = new ListTerm(T5, T9);
            T10 = engine.makeVariable();
            // The resource term puts R before L; T10 stays unbound until freeVariables, which runs
            // before unify.
            Term[] T19 = { T6, T5, T10 };
            T11 = new StructureTerm(f3, T19);
            T12 = new dollar_unify_2(T4, T11, cont);
            T13 = new dollar_freeVariables_2(T8, T10, T12);
            T14 = new dollar_cut_1(T7, T13);
            T15 = new dollar_resourceHead_1(T6, T14);
            return new dollar_getLevel_1(T7, T15);
        }

        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("-<>", 2);
        internal static readonly SymbolTerm s2 = SymbolTerm.makeSymbol("[]");
        internal static readonly SymbolTerm f3 = SymbolTerm.makeSymbol("resource", 3);
    }
}
