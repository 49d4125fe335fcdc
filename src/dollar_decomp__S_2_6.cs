/*
 * Flattens a nested linear implication: A -<> (C -<> D) becomes (A, C) -<> D, which is passed with
 * the second argument to a new dollar_decomp__S_2 goal. For example a -<> (b -<> c) becomes (a, b)
 * -<> c. An unbound argument at either level is bound to a -<> shape with fresh variables. Any
 * other functor, or a non-structure that is not a variable, fails.
 */
using TALNEDEX.Psharp.Lang;

namespace TALNEDEX.Psharp.Predicates
{
    internal sealed class dollar_decomp__S_2_6 : dollar_decomp__S_2
    {
        public override Predicate exec()
        {
            Term T2 = engine.aregs[1].dereference();
            Term T3 = engine.aregs[2].dereference();
            cont = engine.cont;
            Term T4;
            Term T5;
            Term T6;
            Term T7;
            Term T8;
            Term T9;
            Predicate T10;
            if (T2.isStructure())
            {
                if (!object.ReferenceEquals(f1, ((StructureTerm)T2).functor))
                { return engine.fail(); }
                Term[] T11 = ((StructureTerm)T2).args;
                T4 = T11[0];
                // Dereferenced because it is tested next for the same -<> functor.
                T5 = T11[1].dereference();
            }
            else if (T2.isVariable())
            {
                T4 = engine.makeVariable();
                T5 = engine.makeVariable();
                Term[] T13 = { T4, T5 };
                if (!(T2.unify(new StructureTerm(f1, T13), engine.trail)))
                { return engine.fail(); }
            }
            else
            { return engine.fail(); }
            if (T5.isStructure())
            {
                // The inner test reuses f1, so both the outer and inner terms must be -<>.
                if (!object.ReferenceEquals(f1, ((StructureTerm)T5).functor))
                { return engine.fail(); }
                Term[] T14 = ((StructureTerm)T5).args;
                T6 = T14[0];
                T7 = T14[1];
            }
            else if (T5.isVariable())
            {
                T6 = engine.makeVariable();
                T7 = engine.makeVariable();
                Term[] T16 = { T6, T7 };
                if (!(T5.unify(new StructureTerm(f1, T16), engine.trail)))
                { return engine.fail(); }
            }
            else
            { return engine.fail(); }
            // The pair keeps A on the left and C on the right, which preserves their order from
            // the original nesting.
            Term[] T17 = { T4, T6 };
            T9 = new StructureTerm(f2, T17);
            Term[] T19 = { T9, T7 };
            T8 = new StructureTerm(f1, T19);
            T10 = new dollar_decomp__S_2(T8, T3, cont);
            // Returns the neck-cut goal with the recursive decomp goal as its continuation; the
            // caller's continuation follows after that.
            return new dollar_neckCut_0(T10);
        }

        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("-<>", 2);
        internal static readonly SymbolTerm f2 = SymbolTerm.makeSymbol(",", 2);
    }
}
