using TALNEDEX.Psharp.Lang;

namespace TALNEDEX.Psharp.Predicates
{
    /// <summary>
    /// An arithmetic step on integers, Op(A, B, C): C is A op B. It fails when A or B is not an
    /// integer, or when op has no value (division by zero).
    /// </summary>
    public abstract class ArithmeticOperation : Predicate
    {
        public Term arg1;
        public Term arg2;
        public Term arg3;
        protected ArithmeticOperation(Term a1, Term a2, Term a3, Predicate cont) { arg1 = a1; arg2 = a2; arg3 = a3; this.cont = cont; }
        protected ArithmeticOperation() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; arg3 = args[2]; this.cont = cont; }

        public override Predicate exec()
        {
            if (!(arg1.dereference() is IntegerTerm a) || !(arg2.dereference() is IntegerTerm b)) return engine.fail();
            int? c = compute(a.value, b.value);
            return c != null && arg3.unify(new IntegerTerm(c.Value), engine.trail) ? cont : engine.fail();
        }

        protected abstract int? compute(int a, int b);
        public override int arity() { return 3; }
        protected string show(string name) { return name + "(" + arg1 + ", " + arg2 + ", " + arg3 + ")"; }
    }

    /// <summary>'$plus'(A, B, C): C is A+B.</summary>
    public class dollar_plus_3 : ArithmeticOperation
    {
        public dollar_plus_3(Term a1, Term a2, Term a3, Predicate cont) : base(a1, a2, a3, cont) { }
        public dollar_plus_3() { }
        protected override int? compute(int a, int b) { return a + b; }
        public override string ToString() { return show("$plus"); }
    }

    /// <summary>'$minus'(A, B, C): C is A-B.</summary>
    public class dollar_minus_3 : ArithmeticOperation
    {
        public dollar_minus_3(Term a1, Term a2, Term a3, Predicate cont) : base(a1, a2, a3, cont) { }
        public dollar_minus_3() { }
        protected override int? compute(int a, int b) { return a - b; }
        public override string ToString() { return show("$minus"); }
    }

    /// <summary>'$times'(A, B, C): C is A*B.</summary>
    public class dollar_times_3 : ArithmeticOperation
    {
        public dollar_times_3(Term a1, Term a2, Term a3, Predicate cont) : base(a1, a2, a3, cont) { }
        public dollar_times_3() { }
        protected override int? compute(int a, int b) { return a * b; }
        public override string ToString() { return show("$times"); }
    }

    /// <summary>'$int_quotient'(A, B, C): C is A//B, truncated toward zero.</summary>
    public class dollar_intQuotient_3 : ArithmeticOperation
    {
        public dollar_intQuotient_3(Term a1, Term a2, Term a3, Predicate cont) : base(a1, a2, a3, cont) { }
        public dollar_intQuotient_3() { }
        protected override int? compute(int a, int b) { return b == 0 ? (int?)null : a / b; }
        public override string ToString() { return show("$int_quotient"); }
    }

    /// <summary>'$mod'(A, B, C): C is A mod B, with the sign of B.</summary>
    public class dollar_mod_3 : ArithmeticOperation
    {
        public dollar_mod_3(Term a1, Term a2, Term a3, Predicate cont) : base(a1, a2, a3, cont) { }
        public dollar_mod_3() { }
        protected override int? compute(int a, int b) { return b == 0 ? (int?)null : ((a % b) + b) % b; }
        public override string ToString() { return show("$mod"); }
    }

    /// <summary>'$rem'(A, B, C): C is A rem B, with the sign of A.</summary>
    public class dollar_rem_3 : ArithmeticOperation
    {
        public dollar_rem_3(Term a1, Term a2, Term a3, Predicate cont) : base(a1, a2, a3, cont) { }
        public dollar_rem_3() { }
        protected override int? compute(int a, int b) { return b == 0 ? (int?)null : a % b; }
        public override string ToString() { return show("$rem"); }
    }

    /// <summary>'$min'(A, B, C): C is the smaller of A and B.</summary>
    public class dollar_min_3 : ArithmeticOperation
    {
        public dollar_min_3(Term a1, Term a2, Term a3, Predicate cont) : base(a1, a2, a3, cont) { }
        public dollar_min_3() { }
        protected override int? compute(int a, int b) { return System.Math.Min(a, b); }
        public override string ToString() { return show("$min"); }
    }

    /// <summary>'$max'(A, B, C): C is the larger of A and B.</summary>
    public class dollar_max_3 : ArithmeticOperation
    {
        public dollar_max_3(Term a1, Term a2, Term a3, Predicate cont) : base(a1, a2, a3, cont) { }
        public dollar_max_3() { }
        protected override int? compute(int a, int b) { return System.Math.Max(a, b); }
        public override string ToString() { return show("$max"); }
    }

    /// <summary>'$shift_left'(A, B, C): C is A &lt;&lt; B.</summary>
    public class dollar_shiftLeft_3 : ArithmeticOperation
    {
        public dollar_shiftLeft_3(Term a1, Term a2, Term a3, Predicate cont) : base(a1, a2, a3, cont) { }
        public dollar_shiftLeft_3() { }
        protected override int? compute(int a, int b) { return a << b; }
        public override string ToString() { return show("$shift_left"); }
    }

    /// <summary>'$shift_right'(A, B, C): C is A &gt;&gt; B.</summary>
    public class dollar_shiftRight_3 : ArithmeticOperation
    {
        public dollar_shiftRight_3(Term a1, Term a2, Term a3, Predicate cont) : base(a1, a2, a3, cont) { }
        public dollar_shiftRight_3() { }
        protected override int? compute(int a, int b) { return a >> b; }
        public override string ToString() { return show("$shift_right"); }
    }

    /// <summary>An arithmetic comparison of two integers; it fails when either is not one.</summary>
    public abstract class ArithmeticComparison : Predicate
    {
        public Term arg1;
        public Term arg2;
        protected ArithmeticComparison(Term a1, Term a2, Predicate cont) { arg1 = a1; arg2 = a2; this.cont = cont; }
        protected ArithmeticComparison() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; this.cont = cont; }

        public override Predicate exec()
        {
            return arg1.dereference() is IntegerTerm a && arg2.dereference() is IntegerTerm b && holds(a.value, b.value) ? cont : engine.fail();
        }

        protected abstract bool holds(int a, int b);
        public override int arity() { return 2; }
        protected string show(string name) { return name + "(" + arg1 + ", " + arg2 + ")"; }
    }

    /// <summary>'$arith_equal'(A, B): A =:= B.</summary>
    public class dollar_arithEqual_2 : ArithmeticComparison
    {
        public dollar_arithEqual_2(Term a1, Term a2, Predicate cont) : base(a1, a2, cont) { }
        public dollar_arithEqual_2() { }
        protected override bool holds(int a, int b) { return a == b; }
        public override string ToString() { return show("$arith_equal"); }
    }

    /// <summary>'$arith_not_equal'(A, B): A =\= B.</summary>
    public class dollar_arithNotEqual_2 : ArithmeticComparison
    {
        public dollar_arithNotEqual_2(Term a1, Term a2, Predicate cont) : base(a1, a2, cont) { }
        public dollar_arithNotEqual_2() { }
        protected override bool holds(int a, int b) { return a != b; }
        public override string ToString() { return show("$arith_not_equal"); }
    }

    /// <summary>'$less_than'(A, B): A &lt; B.</summary>
    public class dollar_lessThan_2 : ArithmeticComparison
    {
        public dollar_lessThan_2(Term a1, Term a2, Predicate cont) : base(a1, a2, cont) { }
        public dollar_lessThan_2() { }
        protected override bool holds(int a, int b) { return a < b; }
        public override string ToString() { return show("$less_than"); }
    }

    /// <summary>'$less_or_equal'(A, B): A =&lt; B.</summary>
    public class dollar_lessOrEqual_2 : ArithmeticComparison
    {
        public dollar_lessOrEqual_2(Term a1, Term a2, Predicate cont) : base(a1, a2, cont) { }
        public dollar_lessOrEqual_2() { }
        protected override bool holds(int a, int b) { return a <= b; }
        public override string ToString() { return show("$less_or_equal"); }
    }
}
