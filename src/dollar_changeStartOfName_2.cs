/*
 * Implements '$change_start_of_name'/2 over one character code. exec fills engine.aregs and
 * engine.cont, call dispatches on the code's kind, and an integer or a variable enters a try,
 * retry and trust chain over the three clauses. The first two clauses cut after their character
 * test, so one success removes the alternatives after it. Each clause builds its body as a chain
 * of goal objects, innermost first, and returns the head of that chain. The goals therefore run in
 * source order, each passing on to the next.
 */
namespace TALNEDEX.Psharp.Predicates
{
    using TALNEDEX.Psharp.Lang;

    /// <summary>
    /// '$change_start_of_name'(Code, Codes): the first character of a class name. A lower-case
    /// letter becomes upper case (write gives Write), an upper-case letter gets an underscore
    /// before it ('C' gives _C), and any other character is spelled by '$replacement' ($ gives
    /// dollar_). A variable or an integer tries the three clauses in order; anything else fails.
    /// </summary>
    public class dollar_changeStartOfName_2 : Predicate
    {
        #region Fields

        public Term arg1;
        public Term arg2;

        #endregion


        public dollar_changeStartOfName_2(Term a1, Term a2, Predicate cont)
        {
            this.arg1 = a1;
            this.arg2 = a2;
            this.cont = cont;
        }


        public dollar_changeStartOfName_2() { }


        public override void setArgument(Term[] args, Predicate cont)
        {
            this.arg1 = args[0];
            this.arg2 = args[1];
            this.cont = cont;
        }

        public override Predicate exec()
        {
            // These are the registers that every clause reads from indices 1 and 2.
            engine.aregs[1] = arg1;
            engine.aregs[2] = arg2;
            engine.cont = this.cont;
            return call();
        }


        public virtual Predicate call()
        {
            // Records the cut level that dollar_cut_1 returns to in clauses 1 and 2.
            engine.setB0();
            // Only a variable or an integer reaches the clause chain. An atom, a structure or a
            // list fails.
            return engine.switch_on_term(
                dollar_changeStartOfName_2_var,
                dollar_changeStartOfName_2_var,
                dollar_fail_0,
                dollar_fail_0,
                dollar_fail_0 );
        }


        public override int arity() { return 2; }

        public override string ToString()
        {
            return      "$change_start_of_name" +
                "(" +   arg1 + ", " +   arg2 + ")";
        }


        internal static readonly Predicate dollar_fail_0 = new dollar_fail_0();

        internal static readonly Predicate dollar_changeStartOfName_2_1 = new dollar_changeStartOfName_2_1();
        internal static readonly Predicate dollar_changeStartOfName_2_2 = new dollar_changeStartOfName_2_2();
        internal static readonly Predicate dollar_changeStartOfName_2_3 = new dollar_changeStartOfName_2_3();
        internal static readonly Predicate dollar_changeStartOfName_2_var = new dollar_changeStartOfName_2_var();
    }


    internal sealed class dollar_changeStartOfName_2_var : dollar_changeStartOfName_2
    {
        internal static readonly Predicate dollar_changeStartOfName_2_var_1 =
            new dollar_changeStartOfName_2_var_1();

        public override Predicate exec()
        {
            // Runs clause 1 and leaves var_1 as the alternative on backtracking.
            return engine.jtry(
                dollar_changeStartOfName_2_1,
                dollar_changeStartOfName_2_var_1);
        }
    }

    internal sealed class dollar_changeStartOfName_2_var_1 : dollar_changeStartOfName_2
    {
        internal static readonly Predicate dollar_changeStartOfName_2_var_2 =
            new dollar_changeStartOfName_2_var_2();

        public override Predicate exec()
        {
            // Keeps the choice point but replaces its alternative with var_2, so the next failure
            // tries clause 3.
            return engine.retry(
                dollar_changeStartOfName_2_2,
                dollar_changeStartOfName_2_var_2);
        }
    }

    internal sealed class dollar_changeStartOfName_2_var_2 : dollar_changeStartOfName_2
    {
        public override Predicate exec()
        {
            // Runs clause 3 as the last alternative, removing the choice point.
            return engine.trust(
                dollar_changeStartOfName_2_3);
        }
    }


    // Example: '$change_start_of_name'(A, [B]) :-
    //                 '$get_level'(C),
    //                 '$islower'(A),
    //                 '$cut'(C),
    //                 '$toupper'(A, B).

    internal sealed class dollar_changeStartOfName_2_1 : dollar_changeStartOfName_2
    {
        /// <summary> [] </summary>
        internal static readonly SymbolTerm s1 = SymbolTerm.makeSymbol("[]");

        public override Predicate exec()
        {
            Term x3 = engine.aregs[1].dereference();
            Term x4 = engine.aregs[2].dereference();
            this.cont = engine.cont;

            Term x5 = engine.makeVariable();
            // Codes is bound to a one-element list before the lower-case test. If that test fails,
            // backtracking undoes this binding through the trail.
            if (!x4.unify(new ListTerm(x5, s1), engine.trail)) return engine.fail();

            Term x6 = engine.makeVariable();
            // The chain runs getLevel, then islower, then cut, then toupper. For code 119 (w),
            // islower succeeds and the cut drops clauses 2 and 3. toupper then binds X5 to 87,
            // giving [87].
            Predicate y4 = new dollar_toupper_2(x3, x5, this.cont);
            Predicate y3 = new dollar_cut_1(x6, y4);
            Predicate y2 = new dollar_islower_1(x3, y3);
            return new dollar_getLevel_1(x6, y2);
        }
    }


    // Example: '$change_start_of_name'(A, [95,A]) :-
    //                 '$get_level'(B),
    //                 '$isupper'(A),
    //                 '$cut'(B).

    internal sealed class dollar_changeStartOfName_2_2 : dollar_changeStartOfName_2
    {
        /// <summary> 95, the underscore </summary>
        internal static readonly IntegerTerm s1 = new IntegerTerm(95);
        /// <summary> [] </summary>
        internal static readonly SymbolTerm s2 = SymbolTerm.makeSymbol("[]");

        public override Predicate exec()
        {
            Term x3 = engine.aregs[1].dereference();
            Term x4 = engine.aregs[2].dereference();
            this.cont = engine.cont;

            // For code 67 (C), Codes becomes [95, 67], the text _C. The binding comes before
            // isupper and is undone if isupper fails.
            if (!x4.unify(new ListTerm(s1, new ListTerm(x3, s2)), engine.trail)) return engine.fail();

            Term x5 = engine.makeVariable();
            // The cut runs only after isupper succeeds, so an upper-case letter never reaches
            // clause 3.
            Predicate y3 = new dollar_cut_1(x5, this.cont);
            Predicate y2 = new dollar_isupper_1(x3, y3);
            return new dollar_getLevel_1(x5, y2);
        }
    }


    // Example: '$change_start_of_name'(A, B) :-
    //                 name(C, [A]),
    //                 '$replacement'(C, B).

    internal sealed class dollar_changeStartOfName_2_3 : dollar_changeStartOfName_2
    {
        /// <summary> [] </summary>
        internal static readonly SymbolTerm s1 = SymbolTerm.makeSymbol("[]");

        public override Predicate exec()
        {
            Term x3 = engine.aregs[1].dereference();
            Term x4 = engine.aregs[2].dereference();
            this.cont = engine.cont;

            Term x5 = engine.makeVariable();
            // This clause has no cut and is the last alternative. name turns the single code into
            // a one-character atom, and '$replacement' then gives the codes for Codes.
            Predicate y2 = new dollar_replacement_2(x5, x4, this.cont);
            return new Name_2(x5, new ListTerm(x3, s1), y2);
        }
    }
}
