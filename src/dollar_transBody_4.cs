/*
 * Runs the four-argument $trans_body predicate as a chain of continuation objects that the engine
 * steps through. exec copies the arguments into argument registers 1 to 4 and the continuation
 * into the engine. call then fixes the cut barrier and dispatches on the kind of the first
 * argument. For an unbound first argument the var chain offers clauses 1 to 18 in order: jtry
 * opens a choice point, each retry swaps in the next alternative, and trust drops the choice point
 * before the last clause. For an integer first argument the int chain offers clause 1 and then
 * clause 17.
 */
using TALNEDEX.Psharp.Lang;
namespace TALNEDEX.Psharp.Predicates
{
    /// <summary>
    /// The entry object for a call; the step subclasses below reuse its base behaviour but override
    /// exec to choose the next clause instead.
    /// </summary>
    public class dollar_transBody_4 : Predicate
    {
        /// <summary>
        /// The call's arguments as given to the constructor or setArgument; exec moves them into
        /// the engine registers, and the step subclasses override exec, so their own copies are
        /// never read.
        /// </summary>
        public Term arg1;
        public Term arg2;
        public Term arg3;
        public Term arg4;
        /// <summary>
        /// cont is what the engine runs after a clause succeeds; the tests pass null for a
        /// top-level query.
        /// </summary>
        public dollar_transBody_4(Term arg1, Term arg2, Term arg3, Term arg4, Predicate cont)
        {
            this.arg1 = arg1;
            this.arg2 = arg2;
            this.arg3 = arg3;
            this.arg4 = arg4;
            this.cont = cont;
        }

        /// <summary>
        /// Used by the static step and clause instances, and by callers that fill the arguments
        /// later through setArgument.
        /// </summary>
        public dollar_transBody_4()
        {
        }

        /// <summary>
        /// Reads exactly args[0] to args[3]; a shorter array throws IndexOutOfRangeException and
        /// any extra entries are ignored.
        /// </summary>
        public override void setArgument(Term[] args, Predicate cont)
        {
            this.arg1 = args[0];
            this.arg2 = args[1];
            this.arg3 = args[2];
            this.arg4 = args[3];
            this.cont = cont;
        }

        /// <summary>
        /// Registers are filled from index 1, so aregs[0] is left untouched; the result is the next
        /// predicate for the engine to run, not a success flag.
        /// </summary>
        public override Predicate exec()
        {
            engine.aregs[1] = arg1;
            engine.aregs[2] = arg2;
            engine.aregs[3] = arg3;
            engine.aregs[4] = arg4;
            // Must be set before call() so that whichever clause succeeds continues with this
            // call's continuation.
            engine.cont = cont;
            return call();
        }

        public virtual Predicate call()
        {
            // Records the current choice point as the cut barrier before switch_on_term, whose
            // jtry path pushes a new choice point above it; a cut in a clause then goes back to
            // this call and no further.
            engine.setB0();
            // The five targets are in the order var, int, con, str, lis; for example, a first
            // argument of 3 goes to the int entry, which offers only clauses 1 and 17.
            return engine.switch_on_term(dollar_transBody_4_var, dollar_transBody_4_int, dollar_transBody_4_con, dollar_transBody_4_str, dollar_transBody_4_lis);
        }

        /// <summary>
        /// Must match the four registers that exec fills.
        /// </summary>
        public override int arity()
        {
            return 4;
        }

        /// <summary>
        /// Prints the Prolog name with the four arguments separated by a comma and a space, as in
        /// $trans_body(a, b, c, d).
        /// </summary>
        public override string ToString()
        {
            return "$trans_body(" + this.arg1 + ", " + this.arg2 + ", " + this.arg3 + ", " + this.arg4 + ")";
        }
        /// <summary>
        /// One shared instance per clause and per dispatch entry, created once when the class is
        /// first used; the step objects hold no per-call data, so each call can reuse them.
        /// </summary>
        internal static readonly Predicate dollar_transBody_4_1 = new dollar_transBody_4_1();
        internal static readonly Predicate dollar_transBody_4_2 = new dollar_transBody_4_2();
        internal static readonly Predicate dollar_transBody_4_3 = new dollar_transBody_4_3();
        internal static readonly Predicate dollar_transBody_4_4 = new dollar_transBody_4_4();
        internal static readonly Predicate dollar_transBody_4_5 = new dollar_transBody_4_5();
        internal static readonly Predicate dollar_transBody_4_6 = new dollar_transBody_4_6();
        internal static readonly Predicate dollar_transBody_4_7 = new dollar_transBody_4_7();
        internal static readonly Predicate dollar_transBody_4_8 = new dollar_transBody_4_8();
        internal static readonly Predicate dollar_transBody_4_9 = new dollar_transBody_4_9();
        internal static readonly Predicate dollar_transBody_4_10 = new dollar_transBody_4_10();
        internal static readonly Predicate dollar_transBody_4_11 = new dollar_transBody_4_11();
        internal static readonly Predicate dollar_transBody_4_12 = new dollar_transBody_4_12();
        internal static readonly Predicate dollar_transBody_4_13 = new dollar_transBody_4_13();
        internal static readonly Predicate dollar_transBody_4_14 = new dollar_transBody_4_14();
        internal static readonly Predicate dollar_transBody_4_15 = new dollar_transBody_4_15();
        internal static readonly Predicate dollar_transBody_4_16 = new dollar_transBody_4_16();
        internal static readonly Predicate dollar_transBody_4_17 = new dollar_transBody_4_17();
        internal static readonly Predicate dollar_transBody_4_18 = new dollar_transBody_4_18();
        /// <summary>
        /// These five are the targets that call() hands to switch_on_term.
        /// </summary>
        internal static readonly Predicate dollar_transBody_4_con = new dollar_transBody_4_con();
        internal static readonly Predicate dollar_transBody_4_int = new dollar_transBody_4_int();
        internal static readonly Predicate dollar_transBody_4_lis = new dollar_transBody_4_lis();
        internal static readonly Predicate dollar_transBody_4_str = new dollar_transBody_4_str();
        internal static readonly Predicate dollar_transBody_4_var = new dollar_transBody_4_var();
    }

    /// <summary>
    /// Entry for an unbound first argument: every one of the 18 clauses may apply, so all are
    /// offered in order.
    /// </summary>
    internal sealed class dollar_transBody_4_var : dollar_transBody_4
    {
        internal static readonly Predicate dollar_transBody_4_var_1 = new dollar_transBody_4_var_1();

        public override Predicate exec()
        {
            // Runs clause 1 and leaves a choice point whose alternative is var_1; if clause 1
            // fails, the engine backtracks into var_1.
            return engine.jtry(dollar_transBody_4.dollar_transBody_4_1, dollar_transBody_4_var_1);
        }
    }

    /// <summary>
    /// Each var_k step, for k from 1 to 16, runs clause k+1 and replaces the choice point's
    /// alternative with var_(k+1).
    /// </summary>
    internal sealed class dollar_transBody_4_var_1 : dollar_transBody_4
    {
        internal static readonly Predicate dollar_transBody_4_var_2 = new dollar_transBody_4_var_2();

        public override Predicate exec()
        {
            // Example: clause 1 has failed, so clause 2 runs now; if it fails too, the engine
            // resumes at var_2, which tries clause 3.
            return engine.retry(dollar_transBody_4.dollar_transBody_4_2, dollar_transBody_4_var_2);
        }
    }

    internal sealed class dollar_transBody_4_var_2 : dollar_transBody_4
    {
        internal static readonly Predicate dollar_transBody_4_var_3 = new dollar_transBody_4_var_3();

        public override Predicate exec()
        {
            return engine.retry(dollar_transBody_4.dollar_transBody_4_3, dollar_transBody_4_var_3);
        }
    }

    internal sealed class dollar_transBody_4_var_3 : dollar_transBody_4
    {
        internal static readonly Predicate dollar_transBody_4_var_4 = new dollar_transBody_4_var_4();

        public override Predicate exec()
        {
            return engine.retry(dollar_transBody_4.dollar_transBody_4_4, dollar_transBody_4_var_4);
        }
    }

    internal sealed class dollar_transBody_4_var_4 : dollar_transBody_4
    {
        internal static readonly Predicate dollar_transBody_4_var_5 = new dollar_transBody_4_var_5();

        public override Predicate exec()
        {
            return engine.retry(dollar_transBody_4.dollar_transBody_4_5, dollar_transBody_4_var_5);
        }
    }

    internal sealed class dollar_transBody_4_var_5 : dollar_transBody_4
    {
        internal static readonly Predicate dollar_transBody_4_var_6 = new dollar_transBody_4_var_6();

        public override Predicate exec()
        {
            return engine.retry(dollar_transBody_4.dollar_transBody_4_6, dollar_transBody_4_var_6);
        }
    }

    internal sealed class dollar_transBody_4_var_6 : dollar_transBody_4
    {
        internal static readonly Predicate dollar_transBody_4_var_7 = new dollar_transBody_4_var_7();

        public override Predicate exec()
        {
            return engine.retry(dollar_transBody_4.dollar_transBody_4_7, dollar_transBody_4_var_7);
        }
    }

    internal sealed class dollar_transBody_4_var_7 : dollar_transBody_4
    {
        internal static readonly Predicate dollar_transBody_4_var_8 = new dollar_transBody_4_var_8();

        public override Predicate exec()
        {
            return engine.retry(dollar_transBody_4.dollar_transBody_4_8, dollar_transBody_4_var_8);
        }
    }

    internal sealed class dollar_transBody_4_var_8 : dollar_transBody_4
    {
        internal static readonly Predicate dollar_transBody_4_var_9 = new dollar_transBody_4_var_9();

        public override Predicate exec()
        {
            return engine.retry(dollar_transBody_4.dollar_transBody_4_9, dollar_transBody_4_var_9);
        }
    }

    internal sealed class dollar_transBody_4_var_9 : dollar_transBody_4
    {
        internal static readonly Predicate dollar_transBody_4_var_10 = new dollar_transBody_4_var_10();

        public override Predicate exec()
        {
            return engine.retry(dollar_transBody_4.dollar_transBody_4_10, dollar_transBody_4_var_10);
        }
    }

    internal sealed class dollar_transBody_4_var_10 : dollar_transBody_4
    {
        internal static readonly Predicate dollar_transBody_4_var_11 = new dollar_transBody_4_var_11();

        public override Predicate exec()
        {
            return engine.retry(dollar_transBody_4.dollar_transBody_4_11, dollar_transBody_4_var_11);
        }
    }

    internal sealed class dollar_transBody_4_var_11 : dollar_transBody_4
    {
        internal static readonly Predicate dollar_transBody_4_var_12 = new dollar_transBody_4_var_12();

        public override Predicate exec()
        {
            return engine.retry(dollar_transBody_4.dollar_transBody_4_12, dollar_transBody_4_var_12);
        }
    }

    internal sealed class dollar_transBody_4_var_12 : dollar_transBody_4
    {
        internal static readonly Predicate dollar_transBody_4_var_13 = new dollar_transBody_4_var_13();

        public override Predicate exec()
        {
            return engine.retry(dollar_transBody_4.dollar_transBody_4_13, dollar_transBody_4_var_13);
        }
    }

    internal sealed class dollar_transBody_4_var_13 : dollar_transBody_4
    {
        internal static readonly Predicate dollar_transBody_4_var_14 = new dollar_transBody_4_var_14();

        public override Predicate exec()
        {
            return engine.retry(dollar_transBody_4.dollar_transBody_4_14, dollar_transBody_4_var_14);
        }
    }

    internal sealed class dollar_transBody_4_var_14 : dollar_transBody_4
    {
        internal static readonly Predicate dollar_transBody_4_var_15 = new dollar_transBody_4_var_15();

        public override Predicate exec()
        {
            return engine.retry(dollar_transBody_4.dollar_transBody_4_15, dollar_transBody_4_var_15);
        }
    }

    internal sealed class dollar_transBody_4_var_15 : dollar_transBody_4
    {
        internal static readonly Predicate dollar_transBody_4_var_16 = new dollar_transBody_4_var_16();

        public override Predicate exec()
        {
            return engine.retry(dollar_transBody_4.dollar_transBody_4_16, dollar_transBody_4_var_16);
        }
    }

    internal sealed class dollar_transBody_4_var_16 : dollar_transBody_4
    {
        internal static readonly Predicate dollar_transBody_4_var_17 = new dollar_transBody_4_var_17();

        public override Predicate exec()
        {
            return engine.retry(dollar_transBody_4.dollar_transBody_4_17, dollar_transBody_4_var_17);
        }
    }

    /// <summary>
    /// Last step of the var chain.
    /// </summary>
    internal sealed class dollar_transBody_4_var_17 : dollar_transBody_4
    {
        public override Predicate exec()
        {
            // trust removes the choice point before running clause 18, so a failure there
            // backtracks past this call to an earlier choice point.
            return engine.trust(dollar_transBody_4.dollar_transBody_4_18);
        }
    }

    /// <summary>
    /// Entry for an integer first argument; only clause 1 and clause 17 are tried for it. The test
    /// with the goal 3 expects this call to print "illegal goal 3" and fail.
    /// </summary>
    internal sealed class dollar_transBody_4_int : dollar_transBody_4
    {
        internal static readonly Predicate dollar_transBody_4_int_1 = new dollar_transBody_4_int_1();

        public override Predicate exec()
        {
            // Runs clause 1 and leaves int_1 as the alternative.
            return engine.jtry(dollar_transBody_4.dollar_transBody_4_1, dollar_transBody_4_int_1);
        }
    }

    internal sealed class dollar_transBody_4_int_1 : dollar_transBody_4
    {
        internal static readonly Predicate dollar_transBody_4_int_2 = new dollar_transBody_4_int_2();

        public override Predicate exec()
        {
            // Runs clause 17 and makes int_2 the next alternative, so the choice point stays open
            // after clause 17.
            return engine.retry(dollar_transBody_4.dollar_transBody_4_17, dollar_transBody_4_int_2);
        }
    }
}
