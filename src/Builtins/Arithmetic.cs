using TALNEDEX.Psharp.Lang;

namespace TALNEDEX.Psharp.Predicates
{
    /// <summary>'$plus'(A, B, C): C is A+B, on integers.</summary>
    public class dollar_plus_3 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public Term arg3;
        public dollar_plus_3(Term a1, Term a2, Term a3, Predicate cont) { arg1 = a1; arg2 = a2; arg3 = a3; this.cont = cont; }
        public dollar_plus_3() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; arg3 = args[2]; this.cont = cont; }

        public override Predicate exec()
        {
            if (!(arg1.dereference() is IntegerTerm a) || !(arg2.dereference() is IntegerTerm b)) return engine.fail();
            return arg3.unify(new IntegerTerm(a.value + b.value), engine.trail) ? cont : engine.fail();
        }

        public override int arity() { return 3; }
        public override string ToString() { return "$plus(" + arg1 + ", " + arg2 + ", " + arg3 + ")"; }
    }

    /// <summary>'$minus'(A, B, C): C is A-B, on integers.</summary>
    public class dollar_minus_3 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public Term arg3;
        public dollar_minus_3(Term a1, Term a2, Term a3, Predicate cont) { arg1 = a1; arg2 = a2; arg3 = a3; this.cont = cont; }
        public dollar_minus_3() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; arg3 = args[2]; this.cont = cont; }

        public override Predicate exec()
        {
            if (!(arg1.dereference() is IntegerTerm a) || !(arg2.dereference() is IntegerTerm b)) return engine.fail();
            return arg3.unify(new IntegerTerm(a.value - b.value), engine.trail) ? cont : engine.fail();
        }

        public override int arity() { return 3; }
        public override string ToString() { return "$minus(" + arg1 + ", " + arg2 + ", " + arg3 + ")"; }
    }
}
