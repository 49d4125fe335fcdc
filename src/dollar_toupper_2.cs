/*
 * Maps a character code for a lowercase letter to its uppercase code by subtracting 97 and then
 * adding 65, returning the subtraction goal with the addition goal chained after it.
 */
using TALNEDEX.Psharp.Lang;
namespace TALNEDEX.Psharp.Predicates
{
    public class dollar_toupper_2 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public dollar_toupper_2(Term arg1, Term arg2, Predicate cont)
        {
            this.arg1 = arg1;
            this.arg2 = arg2;
            this.cont = cont;
        }

        public dollar_toupper_2()
        {
        }

        public override void setArgument(Term[] args, Predicate cont)
        {
            this.arg1 = args[0];
            this.arg2 = args[1];
            this.cont = cont;
        }

        public override Predicate exec()
        {
            engine.setB0();
            Term x1 = arg1.dereference();
            Term x2 = arg2.dereference();
            Term x3 = engine.makeVariable();
            Predicate x4 = new dollar_plus_3(x3, s2, x2, cont);
            // The minus goal runs first and binds x3 to A-97; only then does the plus goal compute
            // B. For A = 98 this gives x3 = 1 and B = 66, and for any integer A the result is A
            // minus 32.
            return new dollar_minus_3(x1, s1, x3, x4);
        }

        /*
        $toupper(A, B) :- C is A-97, B is C+65.
        */

        public override int arity()
        {
            return 2;
        }
        /// <summary>
        /// Constants 97 and 65 are created once and shared by every call; s1 is the amount
        /// subtracted and s2 the amount added.
        /// </summary>
        internal static readonly IntegerTerm s1 = new IntegerTerm(97);
        internal static readonly IntegerTerm s2 = new IntegerTerm(65);


        public override string ToString()
        {
            return "$toupper(" + this.arg1 + ", " + this.arg2 + ")";
        }
    }
}
