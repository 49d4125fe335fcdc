/*
 * Implements '$change_name'/2 as a plain two-clause choice. Every kind of first argument reaches
 * the same try-then-trust chain, so no clause is skipped by indexing. In the write helpers,
 * dollar_createClassName_2.of runs it through Builtin.once, so only its first solution is used
 * there.
 */
namespace TALNEDEX.Psharp.Predicates
{
    using TALNEDEX.Psharp.Lang;

    /// <summary>
    /// '$change_name'(T, T2): T2 is T with its name in the class-name form ('$change_name' gives
    /// dollar_changeName), its arguments unchanged. Every kind of first argument tries clause 1,
    /// then the error clause 2.
    /// </summary>
    public class dollar_changeName_2 : Predicate
    {
        #region Fields

        public Term arg1;
        public Term arg2;

        #endregion


        public dollar_changeName_2(Term a1, Term a2, Predicate cont)
        {
            this.arg1 = a1;
            this.arg2 = a2;
            this.cont = cont;
        }


        public dollar_changeName_2() { }


        public override void setArgument(Term[] args, Predicate cont)
        {
            this.arg1 = args[0];
            this.arg2 = args[1];
            this.cont = cont;
        }

        public override Predicate exec()
        {
            // These are the registers the clause instances read.
            engine.aregs[1] = arg1;
            engine.aregs[2] = arg2;
            engine.cont = this.cont;
            return call();
        }


        public virtual Predicate call()
        {
            // Records the cut level that the clauses can cut back to.
            engine.setB0();
            // All five entries are the same, so the argument's kind never changes which clauses
            // run.
            return engine.switch_on_term(
                dollar_changeName_2_var,
                dollar_changeName_2_var,
                dollar_changeName_2_var,
                dollar_changeName_2_var,
                dollar_changeName_2_var );
        }


        public override int arity() { return 2; }

        public override string ToString()
        {
            return      "$change_name" +
                "(" +   arg1 + ", " +   arg2 + ")";
        }


        internal static readonly Predicate dollar_changeName_2_1 = new dollar_changeName_2_1();
        internal static readonly Predicate dollar_changeName_2_2 = new dollar_changeName_2_2();
        internal static readonly Predicate dollar_changeName_2_var = new dollar_changeName_2_var();
    }


    internal sealed class dollar_changeName_2_var : dollar_changeName_2
    {
        internal static readonly Predicate dollar_changeName_2_var_1 =
            new dollar_changeName_2_var_1();

        public override Predicate exec()
        {
            // Runs clause 1 first and leaves var_1 as the choice to take if it fails.
            return engine.jtry(
                dollar_changeName_2_1,
                dollar_changeName_2_var_1);
        }
    }

    internal sealed class dollar_changeName_2_var_1 : dollar_changeName_2
    {
        public override Predicate exec()
        {
            // On backtracking, runs clause 2 and drops the choice point.
            return engine.trust(
                dollar_changeName_2_2);
        }
    }
}
