/*
 * Rewrites A => (C -<> D) into (!A, C) -<> D and passes it, with the second argument, to a new
 * dollar_decomp__S_2 goal. For example a => (b -<> c) becomes (!a, b) -<> c. An unbound argument
 * or inner operand is bound to the needed shape with fresh variables. A term with another functor,
 * or one that is neither a structure nor a variable, fails.
 */
using TALNEDEX.Psharp.Lang;

namespace TALNEDEX.Psharp.Predicates
{
    internal sealed class dollar_decomp__S_2_7 : dollar_decomp__S_2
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
            Term T10;
            Predicate T11;
            if (T2.isStructure())
            {
                if (!object.ReferenceEquals(f1, ((StructureTerm)T2).functor))
                { return engine.fail(); }
                Term[] T12 = ((StructureTerm)T2).args;
                T4 = T12[0];
                // Only the right operand is dereferenced, because its functor is tested against
                // -<> next.
                T5 = T12[1].dereference();
            }
            else if (T2.isVariable())
            {
                T4 = engine.makeVariable();
                T5 = engine.makeVariable();
                Term[] T14 = { T4, T5 };
                if (!(T2.unify(new StructureTerm(f1, T14), engine.trail)))
                { return engine.fail(); }
            }
            else
            { return engine.fail(); }
            if (T5.isStructure())
            {
                if (!object.ReferenceEquals(f2, ((StructureTerm)T5).functor))
                { return engine.fail(); }
                Term[] T15 = ((StructureTerm)T5).args;
                T6 = T15[0];
                T7 = T15[1];
            }
            else if (T5.isVariable())
            {
                T6 = engine.makeVariable();
                T7 = engine.makeVariable();
                Term[] T17 = { T6, T7 };
                // The binding is trailed so backtracking can undo it.
                if (!(T5.unify(new StructureTerm(f2, T17), engine.trail)))
                { return engine.fail(); }
            }
            else
            { return engine.fail(); }
            // Only A is wrapped in !, and it stays the left element of the comma pair.
            Term[] T18 = { T4 };
            T9 = new StructureTerm(f4, T18);
            Term[] T20 = { T9, T6 };
            T8 = new StructureTerm(f3, T20);
            // The outer result functor is -<> (f2), not =>, so the rewritten term has the same
            // outer functor as its inner input.
            Term[] T22 = { T8, T7 };
            T10 = new StructureTerm(f2, T22);
            T11 = new dollar_decomp__S_2(T10, T3, cont);
            return new dollar_neckCut_0(T11);
        }

        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("=>", 2);
        internal static readonly SymbolTerm f2 = SymbolTerm.makeSymbol("-<>", 2);
        internal static readonly SymbolTerm f3 = SymbolTerm.makeSymbol(",", 2);
        /// <summary>
        /// All four symbols are compared or built by reference, which relies on makeSymbol giving
        /// one instance per name and arity.
        /// </summary>
        internal static readonly SymbolTerm f4 = SymbolTerm.makeSymbol("!", 1);
    }
}
