/*
 * Implements '$append'/3 as linked predicate objects. exec copies the three arguments into
 * engine.aregs and the continuation into engine.cont, and call dispatches on the first argument.
 * The clause classes then read their inputs back from those registers, so they only work when
 * entered through exec and call. An unbound first argument goes through the var and var_1 steps,
 * which try clause 1 and keep clause 2 for backtracking. Clause 2 recurses by returning a new
 * dollar_append_3 for the engine to run, so each list cell costs one step.
 */
namespace TALNEDEX.Psharp.Predicates
{
    using TALNEDEX.Psharp.Lang;

    /// <summary>
    /// '$append'(Xs, Ys, Zs): Zs is Xs followed by Ys. [] takes clause 1, a list clause 2, an
    /// unbound first argument both in order; anything else fails.
    /// </summary>
    public class dollar_append_3 : Predicate
    {
        #region Fields

        public Term arg1;
        public Term arg2;
        public Term arg3;

        #endregion


        public dollar_append_3(Term a1, Term a2, Term a3, Predicate cont)
        {
            this.arg1 = a1;
            this.arg2 = a2;
            this.arg3 = a3;
            this.cont = cont;
        }


        public dollar_append_3() { }


        public override void setArgument(Term[] args, Predicate cont)
        {
            this.arg1 = args[0];
            this.arg2 = args[1];
            this.arg3 = args[2];
            this.cont = cont;
        }

        public override Predicate exec()
        {
            // The registers are 1-based, and each clause reads its arguments from indices 1 to 3.
            engine.aregs[1] = arg1;
            engine.aregs[2] = arg2;
            engine.aregs[3] = arg3;
            engine.cont = this.cont;
            return call();
        }


        public virtual Predicate call()
        {
            // Marks the cut level before any clause choice point is made.
            engine.setB0();
            // The first argument's kind picks the entry. For example, [] goes to clause 1, [a] to
            // clause 2, and a number or a structure to fail.
            return engine.switch_on_term(
                dollar_append_3_var,
                dollar_fail_0,
                dollar_append_3_1,
                dollar_fail_0,
                dollar_append_3_2 );
        }


        public override int arity() { return 3; }

        public override string ToString()
        {
            return      "$append" +
                "(" +   arg1 + ", " +   arg2 + ", " +   arg3 + ")";
        }


        internal static readonly Predicate dollar_fail_0 = new dollar_fail_0();

        internal static readonly Predicate dollar_append_3_1 = new dollar_append_3_1();
        internal static readonly Predicate dollar_append_3_2 = new dollar_append_3_2();
        internal static readonly Predicate dollar_append_3_var = new dollar_append_3_var();
    }


    internal sealed class dollar_append_3_var : dollar_append_3
    {
        internal static readonly Predicate dollar_append_3_var_1 =
            new dollar_append_3_var_1();

        public override Predicate exec()
        {
            // Runs clause 1 now and records var_1 as the alternative taken on backtracking.
            return engine.jtry(
                dollar_append_3_1,
                dollar_append_3_var_1);
        }
    }

    internal sealed class dollar_append_3_var_1 : dollar_append_3
    {
        public override Predicate exec()
        {
            // Runs clause 2 as the last alternative, leaving no choice point for this call.
            return engine.trust(
                dollar_append_3_2);
        }
    }


    // Example: '$append'([], A, A).

    internal sealed class dollar_append_3_1 : dollar_append_3
    {
        /// <summary> [] </summary>
        internal static readonly SymbolTerm s1 = SymbolTerm.makeSymbol("[]");

        public override Predicate exec()
        {
            Term x2 = engine.aregs[1].dereference();
            Term x3 = engine.aregs[2].dereference();
            Term x4 = engine.aregs[3].dereference();
            // The clause instance is a shared static, so the continuation comes from engine.cont,
            // set by exec.
            this.cont = engine.cont;
            // An unbound first argument is bound to [] here. Any other atom fails.
            if (!s1.unify(x2, engine.trail)) return engine.fail();
            if (!x3.unify(x4, engine.trail)) return engine.fail();
            return this.cont;
        }
    }


    // Example: '$append'([A|B], C, [A|D]) :- '$append'(B, C, D).

    internal sealed class dollar_append_3_2 : dollar_append_3
    {
        public override Predicate exec()
        {
            Term x4 = engine.aregs[1].dereference();
            Term x5 = engine.aregs[2].dereference();
            Term x6 = engine.aregs[3].dereference();
            this.cont = engine.cont;

            Term x7;
            Term x8;
            // A list gives its head and tail. An unbound argument is bound to a fresh [X7|X8].
            // Anything else fails.
            if (x4.isList())
            {
                x7 = ((ListTerm)x4).car;
                x8 = ((ListTerm)x4).cdr;
            }
            else if (x4.isVariable())
            {
                x7 = engine.makeVariable();
                x8 = engine.makeVariable();
                if (!x4.unify(new ListTerm(x7, x8), engine.trail)) return engine.fail();
            }
            else return engine.fail();

            Term x9;
            // The head of the third argument must equal the head of the first. The tail of the
            // third becomes the output of the recursive call.
            if (x6.isList())
            {
                if (!x7.unify(((ListTerm)x6).car, engine.trail)) return engine.fail();
                x9 = ((ListTerm)x6).cdr;
            }
            else if (x6.isVariable())
            {
                x9 = engine.makeVariable();
                if (!x6.unify(new ListTerm(x7, x9), engine.trail)) return engine.fail();
            }
            else return engine.fail();

            // For '$append'([a], [b], Z), Z becomes [a|X9]. This call then runs '$append'([], [b],
            // X9), whose clause 1 binds X9 = [b], giving Z = [a,b].
            return new dollar_append_3(x8, x5, x9, this.cont);
        }
    }
}
