/*
 * Handles a first argument shaped forall(V \ (L => R)) and unifies the second argument with
 * resource(R, !L, W). W is derived from the free variables of [L, R] by way of forallVars on V and
 * deleteForallVars. Each goal is built as the continuation of the one before it, so creation runs
 * from unify back to getLevel. Execution then runs getLevel, resourceHead on R, cut,
 * freeVariables, forallVars, deleteForallVars and unify in that order. Unbound parts of the input
 * are bound to the required shapes with fresh variables; any other term fails.
 */
using TALNEDEX.Psharp.Lang;

namespace TALNEDEX.Psharp.Predicates
{
    internal sealed class dollar_decomp__S_2_14 : dollar_decomp__S_2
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
            Term T12;
            Term T13;
            Term T14;
            Term T15;
            Term T16;
            Term T17;
            Predicate T18;
            Predicate T19;
            Predicate T20;
            Predicate T21;
            Predicate T22;
            Predicate T23;
            if (T3.isStructure())
            {
                if (!object.ReferenceEquals(f1, ((StructureTerm)T3).functor))
                { return engine.fail(); }
                Term[] T24 = ((StructureTerm)T3).args;
                // Dereferenced because its backslash functor is checked next.
                T5 = T24[0].dereference();
            }
            else if (T3.isVariable())
            {
                T5 = engine.makeVariable();
                Term[] T26 = { T5 };
                if (!(T3.unify(new StructureTerm(f1, T26), engine.trail)))
                { return engine.fail(); }
            }
            else
            { return engine.fail(); }
            if (T5.isStructure())
            {
                if (!object.ReferenceEquals(f2, ((StructureTerm)T5).functor))
                { return engine.fail(); }
                Term[] T27 = ((StructureTerm)T5).args;
                T6 = T27[0];
                // Dereferenced so the => functor test below sees the bound term rather than a
                // reference to it.
                T7 = T27[1].dereference();
            }
            else if (T5.isVariable())
            {
                T6 = engine.makeVariable();
                T7 = engine.makeVariable();
                Term[] T29 = { T6, T7 };
                if (!(T5.unify(new StructureTerm(f2, T29), engine.trail)))
                { return engine.fail(); }
            }
            else
            { return engine.fail(); }
            if (T7.isStructure())
            {
                if (!object.ReferenceEquals(f3, ((StructureTerm)T7).functor))
                { return engine.fail(); }
                Term[] T30 = ((StructureTerm)T7).args;
                T8 = T30[0];
                T9 = T30[1];
            }
            else if (T7.isVariable())
            {
                T8 = engine.makeVariable();
                T9 = engine.makeVariable();
                Term[] T32 = { T8, T9 };
                if (!(T7.unify(new StructureTerm(f3, T32), engine.trail)))
                { return engine.fail(); }
            }
            else
            { return engine.fail(); }
            // T10 is shared by getLevel and cut, so the cut uses the level recorded before
            // resourceHead runs.
            T10 = engine.makeVariable();
            T12 = new ListTerm(T9, s4);
            // The list holds bare L, not !L, so the free variables are taken from L itself.
            T11 = new ListTerm(T8, T12);
            T13 = engine.makeVariable();
            T14 = engine.makeVariable();
            T15 = engine.makeVariable();
            // !L is built only for the resource term that goes to unify.
            Term[] T33 = { T8 };
            T16 = new StructureTerm(f6, T33);
            Term[] T35 = { T9, T16, T15 };
            T17 = new StructureTerm(f5, T35);
            T18 = new dollar_unify_2(T4, T17, cont);
            // T15 is unbound here and is shared with the resource term, so the value left by
            // deleteForallVars is what unify sees.
            T19 = new dollar_deleteForallVars_3(T13, T14, T15, T18);
            // forallVars starts from the empty list s4, and its result T14 goes on to
            // deleteForallVars.
            T20 = new dollar_forallVars_3(T6, T14,
                s4, T19);
            T21 = new dollar_freeVariables_2(T11, T13, T20);
            T22 = new dollar_cut_1(T10, T21);
            T23 = new dollar_resourceHead_1(T9, T22);
            return new dollar_getLevel_1(T10, T23);
        }

        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("forall", 1);
        internal static readonly SymbolTerm f2 = SymbolTerm.makeSymbol("\\", 2);
        internal static readonly SymbolTerm f3 = SymbolTerm.makeSymbol("=>", 2);
        internal static readonly SymbolTerm s4 = SymbolTerm.makeSymbol("[]");
        internal static readonly SymbolTerm f5 = SymbolTerm.makeSymbol("resource", 3);
        internal static readonly SymbolTerm f6 = SymbolTerm.makeSymbol("!", 1);
    }
}
