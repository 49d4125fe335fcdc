/*
 * Handles a first argument shaped forall(V \ (L -<> R)) and unifies the second argument with
 * resource(R, L, W). W comes from the free variables of [L, R] after they pass through forallVars
 * and deleteForallVars. Each goal is built as the continuation of the goal before it, so they are
 * created last to first and run as getLevel, resourceHead on R, cut, freeVariables, forallVars,
 * deleteForallVars, then unify. Unbound parts of the input are bound to the expected shapes; any
 * mismatch fails at once.
 */
using TALNEDEX.Psharp.Lang;

namespace TALNEDEX.Psharp.Predicates
{
    internal sealed class dollar_decomp__S_2_12 : dollar_decomp__S_2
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
            Predicate T17;
            Predicate T18;
            Predicate T19;
            Predicate T20;
            Predicate T21;
            Predicate T22;
            if (T3.isStructure())
            {
                if (!object.ReferenceEquals(f1, ((StructureTerm)T3).functor))
                { return engine.fail(); }
                Term[] T23 = ((StructureTerm)T3).args;
                // Dereferenced because its backslash functor is tested next.
                T5 = T23[0].dereference();
            }
            else if (T3.isVariable())
            {
                T5 = engine.makeVariable();
                Term[] T25 = { T5 };
                if (!(T3.unify(new StructureTerm(f1, T25), engine.trail)))
                { return engine.fail(); }
            }
            else
            { return engine.fail(); }
            if (T5.isStructure())
            {
                if (!object.ReferenceEquals(f2, ((StructureTerm)T5).functor))
                { return engine.fail(); }
                Term[] T26 = ((StructureTerm)T5).args;
                T6 = T26[0];
                // The inner term is dereferenced so its -<> functor can be checked; V is passed on
                // as it stands.
                T7 = T26[1].dereference();
            }
            else if (T5.isVariable())
            {
                T6 = engine.makeVariable();
                T7 = engine.makeVariable();
                Term[] T28 = { T6, T7 };
                if (!(T5.unify(new StructureTerm(f2, T28), engine.trail)))
                { return engine.fail(); }
            }
            else
            { return engine.fail(); }
            if (T7.isStructure())
            {
                if (!object.ReferenceEquals(f3, ((StructureTerm)T7).functor))
                { return engine.fail(); }
                Term[] T29 = ((StructureTerm)T7).args;
                T8 = T29[0];
                T9 = T29[1];
            }
            else if (T7.isVariable())
            {
                T8 = engine.makeVariable();
                T9 = engine.makeVariable();
                Term[] T31 = { T8, T9 };
                if (!(T7.unify(new StructureTerm(f3, T31), engine.trail)))
                { return engine.fail(); }
            }
            else
            { return engine.fail(); }
            // T10 is shared by getLevel and cut, so the cut uses the level recorded before
            // resourceHead runs, and it is reached only after resourceHead on R succeeds.
            T10 = engine.makeVariable();
            // Builds the two-element list [L, R] whose free variables freeVariables places in T13.
            T12 = new ListTerm(T9, s4);
            T11 = new ListTerm(T8, T12);
            T13 = engine.makeVariable();
            T14 = engine.makeVariable();
            T15 = engine.makeVariable();
            // The resource term puts R before L; T15 is still unbound here and is shared with
            // deleteForallVars, which runs before unify.
            Term[] T32 = { T9, T8, T15 };
            T16 = new StructureTerm(f5, T32);
            // The caller's continuation is attached only to the last goal, so the caller resumes
            // after the unify succeeds.
            T17 = new dollar_unify_2(T4, T16, cont);
            T18 = new dollar_deleteForallVars_3(T13, T14, T15, T17);
            // forallVars gets V, T14 and the empty list s4; T14 is then passed to deleteForallVars
            // together with T13.
            T19 = new dollar_forallVars_3(T6, T14,
                s4, T18);
            T20 = new dollar_freeVariables_2(T11, T13, T19);
            T21 = new dollar_cut_1(T10, T20);
            T22 = new dollar_resourceHead_1(T9, T21);
            return new dollar_getLevel_1(T10, T22);
        }

        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("forall", 1);
        internal static readonly SymbolTerm f2 = SymbolTerm.makeSymbol("\\", 2);
        internal static readonly SymbolTerm f3 = SymbolTerm.makeSymbol("-<>", 2);
        internal static readonly SymbolTerm s4 = SymbolTerm.makeSymbol("[]");
        internal static readonly SymbolTerm f5 = SymbolTerm.makeSymbol("resource", 3);
    }
}
