/*
 * Rewrites A => (C & D) into (!A -<> C) & (!A -<> D) and passes that, with the second argument, to
 * a new dollar_decomp__S_2 goal. For example a => (b & c) becomes (!a -<> b) & (!a -<> c). An
 * unbound argument at either level is bound to the needed shape with fresh variables. A wrong
 * functor, or a term that is neither a structure nor a variable, fails.
 */
using TALNEDEX.Psharp.Lang;

namespace TALNEDEX.Psharp.Predicates
{
    internal sealed class dollar_decomp__S_2_11 : dollar_decomp__S_2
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
            Predicate T14;
            if (T3.isStructure())
            {
                if (!object.ReferenceEquals(f1, ((StructureTerm)T3).functor))
                { return engine.fail(); }
                Term[] T15 = ((StructureTerm)T3).args;
                T5 = T15[0];
                // Dereferenced because its functor is compared with & next; the left operand A is
                // only copied into the result, so it is not dereferenced.
                T6 = T15[1].dereference();
            }
            else if (T3.isVariable())
            {
                T5 = engine.makeVariable();
                T6 = engine.makeVariable();
                Term[] T17 = { T5, T6 };
                // The binding is recorded on engine.trail so it is undone on backtracking.
                if (!(T3.unify(new StructureTerm(f1, T17), engine.trail)))
                { return engine.fail(); }
            }
            else
            { return engine.fail(); }
            if (T6.isStructure())
            {
                if (!object.ReferenceEquals(f2, ((StructureTerm)T6).functor))
                { return engine.fail(); }
                Term[] T18 = ((StructureTerm)T6).args;
                T7 = T18[0];
                T8 = T18[1];
            }
            else if (T6.isVariable())
            {
                T7 = engine.makeVariable();
                T8 = engine.makeVariable();
                Term[] T20 = { T7, T8 };
                if (!(T6.unify(new StructureTerm(f2, T20), engine.trail)))
                { return engine.fail(); }
            }
            else
            { return engine.fail(); }
            // Each half gets its own !(A) structure, but both wrap the same A term, so variables
            // in A stay shared.
            Term[] T21 = { T5 };
            T10 = new StructureTerm(f4, T21);
            Term[] T23 = { T10, T7 };
            T9 = new StructureTerm(f3, T23);
            Term[] T25 = { T5 };
            T12 = new StructureTerm(f4, T25);
            Term[] T27 = { T12, T8 };
            T11 = new StructureTerm(f3, T27);
            Term[] T29 = { T9, T11 };
            T13 = new StructureTerm(f2, T29);
            T14 = new dollar_decomp__S_2(T13, T4, cont);
            // The new term is not examined here; dollar_neckCut_0 is returned with the recursive
            // decomp goal as its continuation, so the engine runs it before the rewritten term is
            // decomposed.
            return new dollar_neckCut_0(T14);
        }

        /// <summary>
        /// Matched by reference in exec, which assumes makeSymbol returns a single instance for
        /// each name and arity.
        /// </summary>
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("=>", 2);
        internal static readonly SymbolTerm f2 = SymbolTerm.makeSymbol("&", 2);
        internal static readonly SymbolTerm f3 = SymbolTerm.makeSymbol("-<>", 2);
        internal static readonly SymbolTerm f4 = SymbolTerm.makeSymbol("!", 1);
    }
}
