/*
 * Builds atoms, integers, fresh variables, structures and lists for the tests, and S takes the
 * functor's arity from its argument count.
 */
using System.Linq;
using TALNEDEX.Psharp.Lang;

namespace TALNEDEX.Psharp.Tests
{
    /// <summary>Short ways to build terms in tests.</summary>
    static class T
    {
        public static SymbolTerm A(string name) => SymbolTerm.makeSymbol(name);
        public static IntegerTerm I(int n) => new IntegerTerm(n);
        public static VariableTerm V() => new VariableTerm();
        public static StructureTerm S(string f, params Term[] args) => new StructureTerm(SymbolTerm.makeSymbol(f, args.Length), args);
        /// <summary>
        /// Folds from the last item onto [], so L(a, b) is [a|[b|[]]] and L() is the atom [].
        /// </summary>
        public static Term L(params Term[] items) => items.Reverse().Aggregate((Term)A("[]"), (t, h) => new ListTerm(h, t));
        public static Term Codes(string s) => L(s.Select(c => (Term)I(c)).ToArray());
    }
}
