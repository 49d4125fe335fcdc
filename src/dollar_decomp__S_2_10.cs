/*
 * Rewrites a first argument of the form A -<> (C & D) into (A -<> C) & (A -<> D) and passes it,
 * with the unchanged second argument, to a new dollar_decomp__S_2 goal. For example a -<> (b & c)
 * becomes (a -<> b) & (a -<> c). If an argument or inner operand is unbound, it is bound to the
 * needed shape with fresh variables instead of being tested. Any other functor, or a term that is
 * neither a structure nor a variable, fails.
 */
using TALNEDEX.Psharp.Lang;

namespace TALNEDEX.Psharp.Predicates
{
    internal sealed class dollar_decomp__S_2_10 : dollar_decomp__S_2
    {
        public override Predicate exec()
        {
            Term T3 = engine.aregs[1].dereference();
            Term T4 = engine.aregs[2].dereference();
            // Stores the caller's continuation so it can be handed to the recursive goal built at
            // the end.
            cont = engine.cont;
            Term T5;
            Term T6;
            Term T7;
            Term T8;
            Term T9;
            Term T10;
            Term T24;
            Predicate T11;
            if (T3.isStructure())
            {
                if (!object.ReferenceEquals(f1, ((StructureTerm)T3).functor))
                { return engine.fail(); }
                Term[] T12 = ((StructureTerm)T3).args;
                T5 = T12[0];
                // Only the right operand is dereferenced, because only its functor is tested next;
                // A is placed in the result as it stands.
                T6 = T12[1].dereference();
            }
            else if (T3.isVariable())
            {
                T5 = engine.makeVariable();
                T6 = engine.makeVariable();
                Term[] T14 = { T5, T6 };
                // The binding goes through engine.trail so backtracking can undo it.
                if (!(T3.unify(new StructureTerm(f1, T14), engine.trail)))
                { return engine.fail(); }
            }
            else
            { return engine.fail(); }
            if (T6.isStructure())
            {
                if (!object.ReferenceEquals(f2, ((StructureTerm)T6).functor))
                { return engine.fail(); }
                Term[] T15 = ((StructureTerm)T6).args;
                T7 = T15[0];
                T8 = T15[1];
            }
            else if (T6.isVariable())
            {
                T7 = engine.makeVariable();
                T8 = engine.makeVariable();
                Term[] T17 = { T7, T8 };
                if (!(T6.unify(new StructureTerm(f2, T17), engine.trail)))
                { return engine.fail(); }
            }
            else
            { return engine.fail(); }
            // The same A term goes into both new -<> terms, so any variables in A stay shared
            // between the two halves.
            Term[] T18 = { T5, T7 };
            T9 = new StructureTerm(f1, T18);
            Term[] T20 = { T5, T8 };
            T10 = new StructureTerm(f1, T20);
            Term[] T22 = { T9, T10 };
            T24 = new StructureTerm(f2, T22);
            T11 = new dollar_decomp__S_2(T24, T4, cont);
            return new dollar_neckCut_0(T11);
        }

        /// <summary>
        /// The functor tests use ReferenceEquals against these fields, so they rely on makeSymbol
        /// returning one instance per name and arity.
        /// </summary>
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("-<>", 2);
        internal static readonly SymbolTerm f2 = SymbolTerm.makeSymbol("&", 2);
    }
}
