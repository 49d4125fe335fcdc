/*
 * Rewrites A => (C => D) into (!A, !C) -<> D and passes it, with the second argument, to a new
 * dollar_decomp__S_2 goal. For example a => (b => c) becomes (!a, !b) -<> c. An unbound argument
 * at either level is bound to an => shape with fresh variables. Any other functor, or a term that
 * is neither a structure nor a variable, fails.
 */
using TALNEDEX.Psharp.Lang;

namespace TALNEDEX.Psharp.Predicates
{
    internal sealed class dollar_decomp__S_2_9 : dollar_decomp__S_2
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
            Predicate T13;
            if (T3.isStructure())
            {
                if (!object.ReferenceEquals(f1, ((StructureTerm)T3).functor))
                { return engine.fail(); }
                Term[] T14 = ((StructureTerm)T3).args;
                T5 = T14[0];
                // Dereferenced because it is tested next against the same => functor.
                T6 = T14[1].dereference();
            }
            else if (T3.isVariable())
            {
                T5 = engine.makeVariable();
                T6 = engine.makeVariable();
                Term[] T16 = { T5, T6 };
                if (!(T3.unify(new StructureTerm(f1, T16), engine.trail)))
                { return engine.fail(); }
            }
            else
            { return engine.fail(); }
            if (T6.isStructure())
            {
                // The inner test reuses f1, so both levels must be =>.
                if (!object.ReferenceEquals(f1, ((StructureTerm)T6).functor))
                { return engine.fail(); }
                Term[] T17 = ((StructureTerm)T6).args;
                T7 = T17[0];
                T8 = T17[1];
            }
            else if (T6.isVariable())
            {
                T7 = engine.makeVariable();
                T8 = engine.makeVariable();
                Term[] T19 = { T7, T8 };
                if (!(T6.unify(new StructureTerm(f1, T19), engine.trail)))
                { return engine.fail(); }
            }
            else
            { return engine.fail(); }
            // Each => operand gets its own ! wrapper, because both levels of => disappear from the
            // result.
            Term[] T20 = { T5 };
            T9 = new StructureTerm(f4, T20);
            Term[] T22 = { T7 };
            T10 = new StructureTerm(f4, T22);
            Term[] T24 = { T9, T10 };
            T12 = new StructureTerm(f3, T24);
            Term[] T26 = { T12, T8 };
            // The result uses -<> (f2) as the outer functor even though neither input level used
            // it.
            T11 = new StructureTerm(f2, T26);
            T13 = new dollar_decomp__S_2(T11, T4, cont);
            // The caller's continuation runs only after the recursive decomp goal succeeds.
            return new dollar_neckCut_0(T13);
        }

        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("=>", 2);
        internal static readonly SymbolTerm f2 = SymbolTerm.makeSymbol("-<>", 2);
        internal static readonly SymbolTerm f3 = SymbolTerm.makeSymbol(",", 2);
        internal static readonly SymbolTerm f4 = SymbolTerm.makeSymbol("!", 1);
    }
}
