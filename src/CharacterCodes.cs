/*
 * Three one-argument Prolog tests on character codes: each exec dereferences its argument and goes
 * on to cont only when it is an integer in an inclusive range, and otherwise returns the engine's
 * failure. An unbound variable or any non-integer term fails rather than enumerating codes.
 */
using TALNEDEX.Psharp.Lang;

namespace TALNEDEX.Psharp.Predicates
{
    /// <summary>'$isupper'(C): C is the code of a letter from A to Z.</summary>
    public class dollar_isupper_1 : Predicate
    {
        public Term arg1;
        public dollar_isupper_1(Term a1, Predicate cont) { arg1 = a1; this.cont = cont; }
        /// <summary>
        /// Leaves arg1 and cont unset, so setArgument must run before exec.
        /// </summary>
        public dollar_isupper_1() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; this.cont = cont; }
        /// <summary>
        /// 'A' is 65 and 'Z' is 90, so code 77 succeeds and 97 fails.
        /// </summary>
        public override Predicate exec() { return arg1.dereference() is IntegerTerm c && c.value >= 'A' && c.value <= 'Z' ? cont : engine.fail(); }
        public override int arity() { return 1; }
        public override string ToString() { return "$isupper(" + arg1 + ")"; }
    }

    /// <summary>'$islower'(C): C is the code of a letter from a to z.</summary>
    public class dollar_islower_1 : Predicate
    {
        public Term arg1;
        public dollar_islower_1(Term a1, Predicate cont) { arg1 = a1; this.cont = cont; }
        public dollar_islower_1() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; this.cont = cont; }
        /// <summary>
        /// The range is 97 to 122, so uppercase codes such as 65 fail.
        /// </summary>
        public override Predicate exec() { return arg1.dereference() is IntegerTerm c && c.value >= 'a' && c.value <= 'z' ? cont : engine.fail(); }
        public override int arity() { return 1; }
        public override string ToString() { return "$islower(" + arg1 + ")"; }
    }

    /// <summary>'$isdigit'(C): C is the code of a digit from 0 to 9.</summary>
    public class dollar_isdigit_1 : Predicate
    {
        public Term arg1;
        public dollar_isdigit_1(Term a1, Predicate cont) { arg1 = a1; this.cont = cont; }
        public dollar_isdigit_1() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; this.cont = cont; }
        /// <summary>
        /// The range is 48 to 57, so code 53 succeeds while the integer 5 itself fails.
        /// </summary>
        public override Predicate exec() { return arg1.dereference() is IntegerTerm c && c.value >= '0' && c.value <= '9' ? cont : engine.fail(); }
        public override int arity() { return 1; }
        public override string ToString() { return "$isdigit(" + arg1 + ")"; }
    }
}
