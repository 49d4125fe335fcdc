using TALNEDEX.Psharp.Lang;

namespace TALNEDEX.Psharp.Predicates
{
    /// <summary>
    /// '$match_type'(X, Type): X is of the kind Type, one of the five that switch_on_term tells
    /// apart: var, int, con (an atom, [] included), str or lis.
    /// </summary>
    public class dollar_matchType_2 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public dollar_matchType_2(Term a1, Term a2, Predicate cont) { arg1 = a1; arg2 = a2; this.cont = cont; }
        public dollar_matchType_2() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; this.cont = cont; }

        public override Predicate exec()
        {
            Term x = arg1.dereference();
            string kind = x.isVariable() ? "var" : x is IntegerTerm ? "int" : x is SymbolTerm ? "con" : x.isList() ? "lis" : "str";
            return SymbolTerm.makeSymbol(kind).unify(arg2, engine.trail) ? cont : engine.fail();
        }

        public override int arity() { return 2; }
        public override string ToString() { return "$match_type(" + arg1 + ", " + arg2 + ")"; }
    }
}
