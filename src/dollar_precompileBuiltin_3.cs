/*
 * Rewrites a builtin goal into the runtime goals that carry it out, as the difference list
 * Goals-Tail. Clause classes are tried one per builtin until one whose head matches commits with a
 * neck cut. The clauses share the base-class helpers. rename maps a head onto one or two goals.
 * evaluate, and its wrappers comparison, arithmetic and value, first send each compound operand
 * back through this same predicate as V is E, then add the goal on the values. Registers 1 to 3
 * hold Goal, Goals and Tail throughout a clause. runtime runs the predicate once for a single goal
 * and returns the goals as a C# list.
 */
using System;
using TALNEDEX.Psharp.Lang;

namespace TALNEDEX.Psharp.Predicates
{
    /// <summary>
    /// '$precompile_builtin'(Goal, Goals, Tail): a builtin goal becomes, in Goals-Tail, the runtime
    /// goals that run it, each a class of src/Builtins; it fails for a goal that is no builtin.
    /// An arithmetic expression that nests becomes one goal for each operation, innermost first.
    /// A structure tries clauses 1 to 37 and 39 to 55, a constant clauses 38 and 47, a variable
    /// all of them in order.
    /// </summary>
    public class dollar_precompileBuiltin_3 : Predicate
    {
        /// <summary>
        /// Goal, the term to rewrite. exec copies it into register 1, where every clause reads it.
        /// </summary>
        public Term arg1;
        /// <summary>
        /// Goals, which the committing clause unifies with its new goals followed by Tail.
        /// </summary>
        public Term arg2;
        /// <summary>
        /// Tail, the end of the difference list. runtime passes [], which closes the list.
        /// </summary>
        public Term arg3;
        /// <summary>
        /// Builds a goal that is ready to run. The nested V is E calls of evaluate are made this
        /// way, with the boundary variables of their stretch as Goals and Tail.
        /// </summary>
        public dollar_precompileBuiltin_3(Term arg1, Term arg2, Term arg3, Predicate cont)
        {
            this.arg1 = arg1;
            this.arg2 = arg2;
            this.arg3 = arg3;
            this.cont = cont;
        }

        /// <summary>
        /// Used for the shared clause instances below. These read their input from the registers,
        /// not from these fields.
        /// </summary>
        public dollar_precompileBuiltin_3()
        {
        }

        /// <summary>
        /// Reads only the first three entries of args, which must hold at least that many.
        /// </summary>
        public override void setArgument(Term[] args, Predicate cont)
        {
            this.arg1 = args[0];
            this.arg2 = args[1];
            this.arg3 = args[2];
            this.cont = cont;
        }

        /// <summary>
        /// The arguments and continuation are moved into the engine before dispatch, because the
        /// clause classes are shared static instances that read only the engine.
        /// </summary>
        public override Predicate exec()
        {
            engine.aregs[1] = arg1;
            engine.aregs[2] = arg2;
            engine.aregs[3] = arg3;
            engine.cont = cont;
            return call();
        }

        public virtual Predicate call()
        {
            engine.setB0();
            // Dispatch on the kind of Goal, in the order var, int, con, str, lis. An integer or a
            // list is never a builtin and fails at once. An atom goes to the constant chain, a
            // compound to the structure chain, and an unbound Goal to the chain that tries every
            // clause.
            return engine.switch_on_term(dollar_precompileBuiltin_3_var, dollar_fail_0, dollar_precompileBuiltin_3_con, dollar_precompileBuiltin_3_str, dollar_fail_0);
        }

        public override int arity()
        {
            return 3;
        }

        public override string ToString()
        {
            return "$precompile_builtin(" + this.arg1 + ", " + this.arg2 + ", " + this.arg3 + ")";
        }

        /// <summary>The runtime goals of a goal: those of the table for a builtin, else the goal itself.</summary>
        internal static System.Collections.Generic.List<Term> runtime(Term goal, System.IO.TextWriter output)
        {
            // A fresh unbound term is created directly, since this static method has no engine to
            // call makeVariable on. It receives the goals.
            Term goals = new VariableTerm();
            // Passing Builtin.nil as Tail closes the list, so listItems can read every goal out of
            // it. When no clause accepts the goal, once returns false and the goal comes back
            // unchanged in a one-item list. Example: X = f(Y) gives ['$unify'(X, f(Y))], and p(X)
            // gives [p(X)].
            return Builtin.once(new dollar_precompileBuiltin_3(goal, goals, Builtin.nil, null), output)
                ? Builtin.listItems(goals) : new System.Collections.Generic.List<Term> { goal };
        }

        protected static Term goal(string name, params Term[] args)
        {
            // The arity comes from the number of arguments, so goal("$plus", a, b, c) builds
            // '$plus'/3. Atom goals such as '$nl' in clauses 38 and 42 are made with
            // SymbolTerm.makeSymbol instead.
            return new StructureTerm(SymbolTerm.makeSymbol(name, args.Length), args);
        }

        /// <summary>The clause's result: after the neck cut, Goals is the goals followed by Tail.</summary>
        protected Predicate emit(params Term[] goals)
        {
            // Read first, because the neck cut hands control to it once the goals are in place.
            cont = engine.cont;
            // Unifying before the cut matters. If Goals doesn't fit, for instance because it is
            // already bound to other goals, this clause fails while the later clauses are still
            // open.
            if (!engine.aregs[2].unify(Builtin.list(goals, engine.aregs[3]), engine.trail)) return engine.fail();
            return new dollar_neckCut_0(cont);
        }

        /// <summary>A clause whose head is name/n and whose goals are made from its arguments.</summary>
        protected Predicate rename(string name, int n, Func<Term[], Term[]> goals)
        {
            // A null from Builtin.args means the head doesn't match, so the clause fails and the
            // next one is tried. The name is paired with n, so tab/1 and tab/2 are separate heads.
            Term[] x = Builtin.args(engine, engine.aregs[1], SymbolTerm.makeSymbol(name, n));
            return x == null ? engine.fail() : emit(goals(x));
        }

        protected Predicate rename(string name, int n, Func<Term[], Term> goal)
        {
            // Wraps the single goal in a one-item array, so the general overload does both the
            // match and the emit.
            return rename(name, n, x => new[] { goal(x) });
        }

        /// <summary>
        /// A clause whose head is name/n, some of whose arguments are evaluated before the goal
        /// made from the arguments and the values.
        /// </summary>
        protected Predicate evaluate(string name, int n, Func<Term[], Term[]> operands, Func<Term[], Term[], Term> goal)
        {
            // operands picks which arguments to evaluate. goal receives both the raw arguments and
            // the values, in the order operands returned them. Example: tab(S, N+1) evaluates only
            // N+1 and gives ['$plus'(N, 1, V), '$tab'(S, V)].
            Term[] x = Builtin.args(engine, engine.aregs[1], SymbolTerm.makeSymbol(name, n));
            return x == null ? engine.fail() : evaluate(operands(x), v => goal(x, v));
        }

        /// <summary>An arithmetic comparison A op B.</summary>
        protected Predicate comparison(string op, Func<Term[], Term> goal)
        {
            // Every argument is an operand, and only the values reach the goal. Example: A+1 < B
            // gives ['$plus'(A, 1, V), '$less_than'(V, B)].
            return evaluate(op, 2, x => x, (x, v) => goal(v));
        }

        /// <summary>X is op(A...), with n operands; an unbound expression is no such operation.</summary>
        protected Predicate arithmetic(string op, int n, Func<Term, Term[], Term> goal)
        {
            // Only an X is E head qualifies. Without one, x is null and e stays null, which the
            // type test below rejects.
            Term[] x = Builtin.args(engine, engine.aregs[1], SymbolTerm.makeSymbol("is", 2));
            Term e = x == null ? null : x[1].dereference();
            // E must be a compound with exactly op and n. An unbound or integer E fails here and
            // is left to clause 33. A wrong arity moves on, so X is -A skips clause 24 (-/2) and
            // is taken by clause 28 (-/1).
            if (!(e is StructureTerm s) || s.functor != SymbolTerm.makeSymbol(op, n)) return engine.fail();
            // The arguments of E are the operands. X goes unevaluated into the goal as its result.
            return evaluate(s.args, v => goal(x[0], v));
        }

        /// <summary>X is A, where A is an integer or a variable bound to one when it runs.</summary>
        protected Predicate value()
        {
            // Takes what the arithmetic clauses leave over: X is A, where A is an integer or an
            // unbound variable.
            Term[] x = Builtin.args(engine, engine.aregs[1], SymbolTerm.makeSymbol("is", 2));
            Term a = x == null ? null : x[1].dereference();
            // && binds tighter than ||, so a null a, where there is no is head, fails before
            // isVariable is reached. Example: X is 5 gives '$plus'(5, 0, X), and X is Y gives
            // '$plus'(Y, 0, X).
            return a is IntegerTerm || a != null && a.isVariable() ? emit(goal("$plus", a, new IntegerTerm(0), x[0])) : engine.fail();
        }

        /// <summary>
        /// The goals that evaluate the operands, each through this table as V is E unless it is an
        /// integer or a variable, then the goal made from their values.
        /// </summary>
        Predicate evaluate(Term[] operands, Func<Term[], Term> step)
        {
            // Taken from the engine before any goal is built. It becomes the last continuation of
            // the chain.
            cont = engine.cont;
            // values[i] is what goes into the final goal for operand i. lists has one more entry
            // than there are operands: stretch i runs from lists[i] to lists[i+1] and receives the
            // goals that compute operand i.
            var values = new Term[operands.Length];
            var lists = new Term[operands.Length + 1];
            // The first boundary is Goals itself, so the goals of the first operand come first in
            // the result.
            lists[0] = engine.aregs[2];
            for (int i = 0; i < operands.Length; i++)
            {
                Term e = operands[i].dereference();
                // An integer or a variable is used as its own value and needs no goal. Any other
                // operand gets a fresh variable, which a nested V is E will bind.
                values[i] = e is IntegerTerm || e.isVariable() ? e : engine.makeVariable();
                lists[i + 1] = engine.makeVariable();
            }
            // The last stretch ends with the goal on the values, followed by Tail, so that goal
            // comes after every operand's goals.
            Predicate code = new dollar_unify_2(lists[operands.Length], new ListTerm(step(values), engine.aregs[3]), cont);
            // The chain is built from the last operand back to the first, so that at run time the
            // first operand's stretch is filled first.
            for (int i = operands.Length - 1; i >= 0; i--)
            {
                // An operand kept as its own value adds no goals, and its stretch is closed by
                // unifying its two boundaries. Any other operand goes through this predicate as V
                // is E on its stretch, which recurses for deeper nesting. Example: X is (A+1)*2 in
                // clause 25 gives ['$plus'(A, 1, V), '$times'(V, 2, X) | Tail].
                code = ReferenceEquals(values[i], operands[i].dereference())
                    ? new dollar_unify_2(lists[i], lists[i + 1], code)
                    : new dollar_precompileBuiltin_3(goal("is", values[i], operands[i]), lists[i], lists[i + 1], code);
            }
            // The cut comes before the nested goals run. So if an operand can't be compiled, as in
            // X is foo(1)+2 where no clause takes V is foo(1), the whole call fails instead of
            // trying later clauses, and runtime returns the goal unchanged.
            return new dollar_neckCut_0(code);
        }

        /// <summary>
        /// The target for integers and lists in call, which no clause accepts.
        /// </summary>
        internal static readonly Predicate dollar_fail_0 = new dollar_fail_0();
        /// <summary>
        /// One instance per clause, shared by every call. The clauses read their input from the
        /// engine's registers.
        /// </summary>
        internal static readonly Predicate dollar_precompileBuiltin_3_1 = new dollar_precompileBuiltin_3_1();
        internal static readonly Predicate dollar_precompileBuiltin_3_2 = new dollar_precompileBuiltin_3_2();
        internal static readonly Predicate dollar_precompileBuiltin_3_3 = new dollar_precompileBuiltin_3_3();
        internal static readonly Predicate dollar_precompileBuiltin_3_4 = new dollar_precompileBuiltin_3_4();
        internal static readonly Predicate dollar_precompileBuiltin_3_5 = new dollar_precompileBuiltin_3_5();
        internal static readonly Predicate dollar_precompileBuiltin_3_6 = new dollar_precompileBuiltin_3_6();
        internal static readonly Predicate dollar_precompileBuiltin_3_7 = new dollar_precompileBuiltin_3_7();
        internal static readonly Predicate dollar_precompileBuiltin_3_8 = new dollar_precompileBuiltin_3_8();
        internal static readonly Predicate dollar_precompileBuiltin_3_9 = new dollar_precompileBuiltin_3_9();
        internal static readonly Predicate dollar_precompileBuiltin_3_10 = new dollar_precompileBuiltin_3_10();
        internal static readonly Predicate dollar_precompileBuiltin_3_11 = new dollar_precompileBuiltin_3_11();
        internal static readonly Predicate dollar_precompileBuiltin_3_12 = new dollar_precompileBuiltin_3_12();
        internal static readonly Predicate dollar_precompileBuiltin_3_13 = new dollar_precompileBuiltin_3_13();
        internal static readonly Predicate dollar_precompileBuiltin_3_14 = new dollar_precompileBuiltin_3_14();
        internal static readonly Predicate dollar_precompileBuiltin_3_15 = new dollar_precompileBuiltin_3_15();
        internal static readonly Predicate dollar_precompileBuiltin_3_16 = new dollar_precompileBuiltin_3_16();
        internal static readonly Predicate dollar_precompileBuiltin_3_17 = new dollar_precompileBuiltin_3_17();
        internal static readonly Predicate dollar_precompileBuiltin_3_18 = new dollar_precompileBuiltin_3_18();
        internal static readonly Predicate dollar_precompileBuiltin_3_19 = new dollar_precompileBuiltin_3_19();
        internal static readonly Predicate dollar_precompileBuiltin_3_20 = new dollar_precompileBuiltin_3_20();
        internal static readonly Predicate dollar_precompileBuiltin_3_21 = new dollar_precompileBuiltin_3_21();
        internal static readonly Predicate dollar_precompileBuiltin_3_22 = new dollar_precompileBuiltin_3_22();
        internal static readonly Predicate dollar_precompileBuiltin_3_23 = new dollar_precompileBuiltin_3_23();
        internal static readonly Predicate dollar_precompileBuiltin_3_24 = new dollar_precompileBuiltin_3_24();
        internal static readonly Predicate dollar_precompileBuiltin_3_25 = new dollar_precompileBuiltin_3_25();
        internal static readonly Predicate dollar_precompileBuiltin_3_26 = new dollar_precompileBuiltin_3_26();
        internal static readonly Predicate dollar_precompileBuiltin_3_27 = new dollar_precompileBuiltin_3_27();
        internal static readonly Predicate dollar_precompileBuiltin_3_28 = new dollar_precompileBuiltin_3_28();
        internal static readonly Predicate dollar_precompileBuiltin_3_29 = new dollar_precompileBuiltin_3_29();
        internal static readonly Predicate dollar_precompileBuiltin_3_30 = new dollar_precompileBuiltin_3_30();
        internal static readonly Predicate dollar_precompileBuiltin_3_31 = new dollar_precompileBuiltin_3_31();
        internal static readonly Predicate dollar_precompileBuiltin_3_32 = new dollar_precompileBuiltin_3_32();
        internal static readonly Predicate dollar_precompileBuiltin_3_33 = new dollar_precompileBuiltin_3_33();
        internal static readonly Predicate dollar_precompileBuiltin_3_34 = new dollar_precompileBuiltin_3_34();
        internal static readonly Predicate dollar_precompileBuiltin_3_35 = new dollar_precompileBuiltin_3_35();
        internal static readonly Predicate dollar_precompileBuiltin_3_36 = new dollar_precompileBuiltin_3_36();
        internal static readonly Predicate dollar_precompileBuiltin_3_37 = new dollar_precompileBuiltin_3_37();
        internal static readonly Predicate dollar_precompileBuiltin_3_38 = new dollar_precompileBuiltin_3_38();
        internal static readonly Predicate dollar_precompileBuiltin_3_39 = new dollar_precompileBuiltin_3_39();
        internal static readonly Predicate dollar_precompileBuiltin_3_40 = new dollar_precompileBuiltin_3_40();
        internal static readonly Predicate dollar_precompileBuiltin_3_41 = new dollar_precompileBuiltin_3_41();
        internal static readonly Predicate dollar_precompileBuiltin_3_42 = new dollar_precompileBuiltin_3_42();
        internal static readonly Predicate dollar_precompileBuiltin_3_43 = new dollar_precompileBuiltin_3_43();
        internal static readonly Predicate dollar_precompileBuiltin_3_44 = new dollar_precompileBuiltin_3_44();
        internal static readonly Predicate dollar_precompileBuiltin_3_45 = new dollar_precompileBuiltin_3_45();
        internal static readonly Predicate dollar_precompileBuiltin_3_46 = new dollar_precompileBuiltin_3_46();
        internal static readonly Predicate dollar_precompileBuiltin_3_47 = new dollar_precompileBuiltin_3_47();
        internal static readonly Predicate dollar_precompileBuiltin_3_48 = new dollar_precompileBuiltin_3_48();
        internal static readonly Predicate dollar_precompileBuiltin_3_49 = new dollar_precompileBuiltin_3_49();
        internal static readonly Predicate dollar_precompileBuiltin_3_50 = new dollar_precompileBuiltin_3_50();
        internal static readonly Predicate dollar_precompileBuiltin_3_51 = new dollar_precompileBuiltin_3_51();
        internal static readonly Predicate dollar_precompileBuiltin_3_52 = new dollar_precompileBuiltin_3_52();
        internal static readonly Predicate dollar_precompileBuiltin_3_53 = new dollar_precompileBuiltin_3_53();
        internal static readonly Predicate dollar_precompileBuiltin_3_54 = new dollar_precompileBuiltin_3_54();
        internal static readonly Predicate dollar_precompileBuiltin_3_55 = new dollar_precompileBuiltin_3_55();
        /// <summary>
        /// Entry points of the constant, structure and variable chains that call chooses among.
        /// </summary>
        internal static readonly Predicate dollar_precompileBuiltin_3_con = new dollar_precompileBuiltin_3_con();
        internal static readonly Predicate dollar_precompileBuiltin_3_str = new dollar_precompileBuiltin_3_str();
        internal static readonly Predicate dollar_precompileBuiltin_3_var = new dollar_precompileBuiltin_3_var();
    }

    internal sealed class dollar_precompileBuiltin_3_var : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // jtry runs clause 1 and leaves var_1 as the alternative to resume on backtracking.
            // Each later link retries the next clause and names its successor.
            return engine.jtry
                (
                    dollar_precompileBuiltin_3_1,
                    dollar_precompileBuiltin_3_var_1
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_1 = new dollar_precompileBuiltin_3_var_1();
    }

    internal sealed class dollar_precompileBuiltin_3_var_1 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Each retry replaces the alternative in the same choice point, here with var_2,
            // before running clause 2.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_2,
                    dollar_precompileBuiltin_3_var_2
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_2 = new dollar_precompileBuiltin_3_var_2();
    }

    internal sealed class dollar_precompileBuiltin_3_var_2 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_3,
                    dollar_precompileBuiltin_3_var_3
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_3 = new dollar_precompileBuiltin_3_var_3();
    }

    internal sealed class dollar_precompileBuiltin_3_var_3 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_4,
                    dollar_precompileBuiltin_3_var_4
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_4 = new dollar_precompileBuiltin_3_var_4();
    }

    internal sealed class dollar_precompileBuiltin_3_var_4 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_5,
                    dollar_precompileBuiltin_3_var_5
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_5 = new dollar_precompileBuiltin_3_var_5();
    }

    internal sealed class dollar_precompileBuiltin_3_var_5 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_6,
                    dollar_precompileBuiltin_3_var_6
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_6 = new dollar_precompileBuiltin_3_var_6();
    }

    internal sealed class dollar_precompileBuiltin_3_var_6 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_7,
                    dollar_precompileBuiltin_3_var_7
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_7 = new dollar_precompileBuiltin_3_var_7();
    }

    internal sealed class dollar_precompileBuiltin_3_var_7 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_8,
                    dollar_precompileBuiltin_3_var_8
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_8 = new dollar_precompileBuiltin_3_var_8();
    }

    internal sealed class dollar_precompileBuiltin_3_var_8 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_9,
                    dollar_precompileBuiltin_3_var_9
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_9 = new dollar_precompileBuiltin_3_var_9();
    }

    internal sealed class dollar_precompileBuiltin_3_var_9 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_10,
                    dollar_precompileBuiltin_3_var_10
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_10 = new dollar_precompileBuiltin_3_var_10();
    }

    internal sealed class dollar_precompileBuiltin_3_var_10 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_11,
                    dollar_precompileBuiltin_3_var_11
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_11 = new dollar_precompileBuiltin_3_var_11();
    }

    internal sealed class dollar_precompileBuiltin_3_var_11 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_12,
                    dollar_precompileBuiltin_3_var_12
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_12 = new dollar_precompileBuiltin_3_var_12();
    }

    internal sealed class dollar_precompileBuiltin_3_var_12 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_13,
                    dollar_precompileBuiltin_3_var_13
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_13 = new dollar_precompileBuiltin_3_var_13();
    }

    internal sealed class dollar_precompileBuiltin_3_var_13 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_14,
                    dollar_precompileBuiltin_3_var_14
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_14 = new dollar_precompileBuiltin_3_var_14();
    }

    internal sealed class dollar_precompileBuiltin_3_var_14 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_15,
                    dollar_precompileBuiltin_3_var_15
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_15 = new dollar_precompileBuiltin_3_var_15();
    }

    internal sealed class dollar_precompileBuiltin_3_var_15 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_16,
                    dollar_precompileBuiltin_3_var_16
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_16 = new dollar_precompileBuiltin_3_var_16();
    }

    internal sealed class dollar_precompileBuiltin_3_var_16 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_17,
                    dollar_precompileBuiltin_3_var_17
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_17 = new dollar_precompileBuiltin_3_var_17();
    }

    internal sealed class dollar_precompileBuiltin_3_var_17 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_18,
                    dollar_precompileBuiltin_3_var_18
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_18 = new dollar_precompileBuiltin_3_var_18();
    }

    internal sealed class dollar_precompileBuiltin_3_var_18 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_19,
                    dollar_precompileBuiltin_3_var_19
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_19 = new dollar_precompileBuiltin_3_var_19();
    }

    internal sealed class dollar_precompileBuiltin_3_var_19 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_20,
                    dollar_precompileBuiltin_3_var_20
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_20 = new dollar_precompileBuiltin_3_var_20();
    }

    internal sealed class dollar_precompileBuiltin_3_var_20 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_21,
                    dollar_precompileBuiltin_3_var_21
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_21 = new dollar_precompileBuiltin_3_var_21();
    }

    internal sealed class dollar_precompileBuiltin_3_var_21 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_22,
                    dollar_precompileBuiltin_3_var_22
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_22 = new dollar_precompileBuiltin_3_var_22();
    }

    internal sealed class dollar_precompileBuiltin_3_var_22 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_23,
                    dollar_precompileBuiltin_3_var_23
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_23 = new dollar_precompileBuiltin_3_var_23();
    }

    internal sealed class dollar_precompileBuiltin_3_var_23 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_24,
                    dollar_precompileBuiltin_3_var_24
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_24 = new dollar_precompileBuiltin_3_var_24();
    }

    internal sealed class dollar_precompileBuiltin_3_var_24 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_25,
                    dollar_precompileBuiltin_3_var_25
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_25 = new dollar_precompileBuiltin_3_var_25();
    }

    internal sealed class dollar_precompileBuiltin_3_var_25 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_26,
                    dollar_precompileBuiltin_3_var_26
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_26 = new dollar_precompileBuiltin_3_var_26();
    }

    internal sealed class dollar_precompileBuiltin_3_var_26 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_27,
                    dollar_precompileBuiltin_3_var_27
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_27 = new dollar_precompileBuiltin_3_var_27();
    }

    internal sealed class dollar_precompileBuiltin_3_var_27 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_28,
                    dollar_precompileBuiltin_3_var_28
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_28 = new dollar_precompileBuiltin_3_var_28();
    }

    internal sealed class dollar_precompileBuiltin_3_var_28 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_29,
                    dollar_precompileBuiltin_3_var_29
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_29 = new dollar_precompileBuiltin_3_var_29();
    }

    internal sealed class dollar_precompileBuiltin_3_var_29 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_30,
                    dollar_precompileBuiltin_3_var_30
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_30 = new dollar_precompileBuiltin_3_var_30();
    }

    internal sealed class dollar_precompileBuiltin_3_var_30 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_31,
                    dollar_precompileBuiltin_3_var_31
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_31 = new dollar_precompileBuiltin_3_var_31();
    }

    internal sealed class dollar_precompileBuiltin_3_var_31 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_32,
                    dollar_precompileBuiltin_3_var_32
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_32 = new dollar_precompileBuiltin_3_var_32();
    }

    internal sealed class dollar_precompileBuiltin_3_var_32 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_33,
                    dollar_precompileBuiltin_3_var_33
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_33 = new dollar_precompileBuiltin_3_var_33();
    }

    internal sealed class dollar_precompileBuiltin_3_var_33 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_34,
                    dollar_precompileBuiltin_3_var_34
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_34 = new dollar_precompileBuiltin_3_var_34();
    }

    internal sealed class dollar_precompileBuiltin_3_var_34 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_35,
                    dollar_precompileBuiltin_3_var_35
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_35 = new dollar_precompileBuiltin_3_var_35();
    }

    internal sealed class dollar_precompileBuiltin_3_var_35 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_36,
                    dollar_precompileBuiltin_3_var_36
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_36 = new dollar_precompileBuiltin_3_var_36();
    }

    internal sealed class dollar_precompileBuiltin_3_var_36 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_37,
                    dollar_precompileBuiltin_3_var_37
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_37 = new dollar_precompileBuiltin_3_var_37();
    }

    internal sealed class dollar_precompileBuiltin_3_var_37 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // An unbound Goal reaches clause 38 here too, and that clause's unify binds the Goal
            // to nl.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_38,
                    dollar_precompileBuiltin_3_var_38
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_38 = new dollar_precompileBuiltin_3_var_38();
    }

    internal sealed class dollar_precompileBuiltin_3_var_38 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Clause 39 is next for an unbound Goal, with var_39 as the link after it.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_39,
                    dollar_precompileBuiltin_3_var_39
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_39 = new dollar_precompileBuiltin_3_var_39();
    }

    internal sealed class dollar_precompileBuiltin_3_str_41 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Each str_k link here retries clause k+2 and names str_(k+1) as the next alternative.
            // The numbers run two ahead because the structure chain leaves out clause 38.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_43,
                    dollar_precompileBuiltin_3_str_42
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_42 = new dollar_precompileBuiltin_3_str_42();
    }

    internal sealed class dollar_precompileBuiltin_3_str_42 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_44,
                    dollar_precompileBuiltin_3_str_43
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_43 = new dollar_precompileBuiltin_3_str_43();
    }

    internal sealed class dollar_precompileBuiltin_3_str_43 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_45,
                    dollar_precompileBuiltin_3_str_44
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_44 = new dollar_precompileBuiltin_3_str_44();
    }

    internal sealed class dollar_precompileBuiltin_3_str_44 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_46,
                    dollar_precompileBuiltin_3_str_45
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_45 = new dollar_precompileBuiltin_3_str_45();
    }

    internal sealed class dollar_precompileBuiltin_3_str_45 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_47,
                    dollar_precompileBuiltin_3_str_46
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_46 = new dollar_precompileBuiltin_3_str_46();
    }

    internal sealed class dollar_precompileBuiltin_3_str_46 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_48,
                    dollar_precompileBuiltin_3_str_47
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_47 = new dollar_precompileBuiltin_3_str_47();
    }

    internal sealed class dollar_precompileBuiltin_3_str_47 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_49,
                    dollar_precompileBuiltin_3_str_48
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_48 = new dollar_precompileBuiltin_3_str_48();
    }

    internal sealed class dollar_precompileBuiltin_3_str_48 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_50,
                    dollar_precompileBuiltin_3_str_49
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_49 = new dollar_precompileBuiltin_3_str_49();
    }

    internal sealed class dollar_precompileBuiltin_3_str_49 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_51,
                    dollar_precompileBuiltin_3_str_50
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_50 = new dollar_precompileBuiltin_3_str_50();
    }

    internal sealed class dollar_precompileBuiltin_3_str_50 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_52,
                    dollar_precompileBuiltin_3_str_51
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_51 = new dollar_precompileBuiltin_3_str_51();
    }

    internal sealed class dollar_precompileBuiltin_3_str_51 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_53,
                    dollar_precompileBuiltin_3_str_52
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_52 = new dollar_precompileBuiltin_3_str_52();
    }

    internal sealed class dollar_precompileBuiltin_3_str_52 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_54,
                    dollar_precompileBuiltin_3_str_53
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_53 = new dollar_precompileBuiltin_3_str_53();
    }

    internal sealed class dollar_precompileBuiltin_3_str_53 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // trust drops the choice point before the last clause, so a failure in clause 55 fails
            // the whole call.
            return engine.trust
                (
                    dollar_precompileBuiltin_3_55
                );
        }
    }

    /// <summary>A = B: '$unify'(A, B).</summary>
    internal sealed class dollar_precompileBuiltin_3_1 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Example: X = f(Y) becomes ['$unify'(X, f(Y)) | Tail]. The arguments pass through as
            // they stand, unevaluated.
            return rename("=", 2, x => goal("$unify", x[0], x[1]));
        }
    }

    /// <summary>A \= B: '$not_unifiable'(A, B).</summary>
    internal sealed class dollar_precompileBuiltin_3_2 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return rename("\\=", 2, x => goal("$not_unifiable", x[0], x[1]));
        }
    }

    /// <summary>A == B: '$equality_of_term'(A, B).</summary>
    internal sealed class dollar_precompileBuiltin_3_3 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return rename("==", 2, x => goal("$equality_of_term", x[0], x[1]));
        }
    }

    /// <summary>A \== B: '$inequality_of_term'(A, B).</summary>
    internal sealed class dollar_precompileBuiltin_3_4 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return rename("\\==", 2, x => goal("$inequality_of_term", x[0], x[1]));
        }
    }

    /// <summary>compare(O, A, B): '$compare'(O, A, B).</summary>
    internal sealed class dollar_precompileBuiltin_3_5 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // compare keeps all three arguments in their order. Only @< and @> fix the first one.
            return rename("compare", 3, x => goal("$compare", x[0], x[1], x[2]));
        }
    }

    /// <summary>A @&lt; B: '$compare'(&lt;, A, B).</summary>
    internal sealed class dollar_precompileBuiltin_3_6 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // The order argument of '$compare' is fixed to the atom <, where compare/3 leaves it
            // to the caller.
            return rename("@<", 2, x => goal("$compare", SymbolTerm.makeSymbol("<"), x[0], x[1]));
        }
    }

    /// <summary>A @&gt; B: '$compare'(&gt;, A, B).</summary>
    internal sealed class dollar_precompileBuiltin_3_7 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return rename("@>", 2, x => goal("$compare", SymbolTerm.makeSymbol(">"), x[0], x[1]));
        }
    }

    /// <summary>var(A): '$var'(A).</summary>
    internal sealed class dollar_precompileBuiltin_3_8 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // The argument is not inspected at this point, so var(f(X)) is still rewritten and the
            // test happens at run time.
            return rename("var", 1, x => goal("$var", x[0]));
        }
    }

    /// <summary>nonvar(A): '$nonvar'(A).</summary>
    internal sealed class dollar_precompileBuiltin_3_9 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return rename("nonvar", 1, x => goal("$nonvar", x[0]));
        }
    }

    /// <summary>atom(A): '$atom'(A).</summary>
    internal sealed class dollar_precompileBuiltin_3_10 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return rename("atom", 1, x => goal("$atom", x[0]));
        }
    }

    /// <summary>integer(A): '$integer'(A).</summary>
    internal sealed class dollar_precompileBuiltin_3_11 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return rename("integer", 1, x => goal("$integer", x[0]));
        }
    }

    /// <summary>number(A): '$integer'(A), the only numbers there are.</summary>
    internal sealed class dollar_precompileBuiltin_3_12 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // number and integer share one goal, so number(A) at run time behaves exactly like
            // integer(A).
            return rename("number", 1, x => goal("$integer", x[0]));
        }
    }

    /// <summary>atomic(A): '$atomic'(A).</summary>
    internal sealed class dollar_precompileBuiltin_3_13 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return rename("atomic", 1, x => goal("$atomic", x[0]));
        }
    }

    /// <summary>compound(A): '$compound'(A).</summary>
    internal sealed class dollar_precompileBuiltin_3_14 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return rename("compound", 1, x => goal("$compound", x[0]));
        }
    }

    /// <summary>callable(A): '$callable'(A).</summary>
    internal sealed class dollar_precompileBuiltin_3_15 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return rename("callable", 1, x => goal("$callable", x[0]));
        }
    }

    /// <summary>is_list(A): '$is_list'(A).</summary>
    internal sealed class dollar_precompileBuiltin_3_16 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // A partial list such as [a|T] reaches '$is_list' unchanged; the check is left to run
            // time.
            return rename("is_list", 1, x => goal("$is_list", x[0]));
        }
    }

    /// <summary>A =:= B: '$arith_equal'(A1, B1), the operands evaluated first.</summary>
    internal sealed class dollar_precompileBuiltin_3_17 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Both sides may be expressions. Example: A*2 =:= 6 gives ['$times'(A, 2, V),
            // '$arith_equal'(V, 6)].
            return comparison("=:=", v => goal("$arith_equal", v[0], v[1]));
        }
    }

    /// <summary>A =\= B: '$arith_not_equal'(A1, B1).</summary>
    internal sealed class dollar_precompileBuiltin_3_18 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Example: A =\= B-1 gives ['$minus'(B, 1, V), '$arith_not_equal'(A, V)].
            return comparison("=\\=", v => goal("$arith_not_equal", v[0], v[1]));
        }
    }

    /// <summary>A &lt; B: '$less_than'(A1, B1).</summary>
    internal sealed class dollar_precompileBuiltin_3_19 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // The values pass in order. Example: 1 < N gives just '$less_than'(1, N), since both
            // sides are plain.
            return comparison("<", v => goal("$less_than", v[0], v[1]));
        }
    }

    /// <summary>A &gt; B: '$less_than'(B1, A1).</summary>
    internal sealed class dollar_precompileBuiltin_3_20 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Swapping the values turns A > B into B < A, so only a less-than goal is needed.
            // Example: 3 > B gives '$less_than'(B, 3).
            return comparison(">", v => goal("$less_than", v[1], v[0]));
        }
    }

    /// <summary>A =&lt; B: '$less_or_equal'(A1, B1).</summary>
    internal sealed class dollar_precompileBuiltin_3_21 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // =< keeps the order of its sides, whereas >= in clause 22 swaps them.
            return comparison("=<", v => goal("$less_or_equal", v[0], v[1]));
        }
    }

    /// <summary>A &gt;= B: '$less_or_equal'(B1, A1).</summary>
    internal sealed class dollar_precompileBuiltin_3_22 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Example: A >= 2 gives '$less_or_equal'(2, A).
            return comparison(">=", v => goal("$less_or_equal", v[1], v[0]));
        }
    }

    /// <summary>X is A+B: '$plus'(A1, B1, X), each operand evaluated first.</summary>
    internal sealed class dollar_precompileBuiltin_3_23 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Example: X is A+B*C evaluates B*C first through clause 25, giving ['$times'(B, C,
            // V), '$plus'(A, V, X)].
            return arithmetic("+", 2, (r, v) => goal("$plus", v[0], v[1], r));
        }
    }

    /// <summary>X is A-B: '$minus'(A1, B1, X).</summary>
    internal sealed class dollar_precompileBuiltin_3_24 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // The arity check in arithmetic keeps -A, which is -/1, out of this clause; it goes on
            // to clause 28.
            return arithmetic("-", 2, (r, v) => goal("$minus", v[0], v[1], r));
        }
    }

    /// <summary>X is A*B: '$times'(A1, B1, X).</summary>
    internal sealed class dollar_precompileBuiltin_3_25 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Example: X is (A+1)*2 gives ['$plus'(A, 1, V), '$times'(V, 2, X)]. The inner sum is
            // compiled by a nested call of this predicate.
            return arithmetic("*", 2, (r, v) => goal("$times", v[0], v[1], r));
        }
    }

    /// <summary>X is A//B: '$int_quotient'(A1, B1, X).</summary>
    internal sealed class dollar_precompileBuiltin_3_26 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Example: X is N//2 gives '$int_quotient'(N, 2, X), with no extra goal.
            return arithmetic("//", 2, (r, v) => goal("$int_quotient", v[0], v[1], r));
        }
    }

    /// <summary>X is A mod B: '$mod'(A1, B1, X).</summary>
    internal sealed class dollar_precompileBuiltin_3_27 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Example: X is (A+B) mod 3 gives ['$plus'(A, B, V), '$mod'(V, 3, X)].
            return arithmetic("mod", 2, (r, v) => goal("$mod", v[0], v[1], r));
        }
    }

    /// <summary>X is -A: '$minus'(0, A1, X).</summary>
    internal sealed class dollar_precompileBuiltin_3_28 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Negation is subtraction from 0. Example: X is -5 gives '$minus'(0, 5, X).
            return arithmetic("-", 1, (r, v) => goal("$minus", new IntegerTerm(0), v[0], r));
        }
    }

    /// <summary>X is +A: '$plus'(0, A1, X).</summary>
    internal sealed class dollar_precompileBuiltin_3_29 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return arithmetic("+", 1, (r, v) => goal("$plus", new IntegerTerm(0), v[0], r));
        }
    }

    /// <summary>X is min(A, B): '$min'(A1, B1, X).</summary>
    internal sealed class dollar_precompileBuiltin_3_30 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // min and max each take two operands, evaluated just like those of +.
            return arithmetic("min", 2, (r, v) => goal("$min", v[0], v[1], r));
        }
    }

    /// <summary>X is max(A, B): '$max'(A1, B1, X).</summary>
    internal sealed class dollar_precompileBuiltin_3_31 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return arithmetic("max", 2, (r, v) => goal("$max", v[0], v[1], r));
        }
    }

    /// <summary>X is A/B: '$int_quotient'(A1, B1, X), on integers.</summary>
    internal sealed class dollar_precompileBuiltin_3_32 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // / shares its goal with //, so X is 7/2 gives '$int_quotient'(7, 2, X), the same as X
            // is 7//2.
            return arithmetic("/", 2, (r, v) => goal("$int_quotient", v[0], v[1], r));
        }
    }

    /// <summary>X is A, A an integer or a variable: '$plus'(A, 0, X).</summary>
    internal sealed class dollar_precompileBuiltin_3_33 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Reached only after clauses 23 to 32 reject the expression. A compound with another
            // operator, such as rem, fails here and is taken by clauses 52 to 54.
            return value();
        }
    }

    /// <summary>plus(A, B, C): '$plus'(A, B, C).</summary>
    internal sealed class dollar_precompileBuiltin_3_34 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // plus is no arithmetic expression: its arguments are not evaluated, so plus(1+1, 2,
            // C) hands 1+1 to '$plus' as it stands.
            return rename("plus", 3, x => goal("$plus", x[0], x[1], x[2]));
        }
    }

    /// <summary>succ(A, B): '$plus'(A, 1, B).</summary>
    internal sealed class dollar_precompileBuiltin_3_35 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Both arguments pass through as written. Which of them is computed is left to '$plus'
            // at run time.
            return rename("succ", 2, x => goal("$plus", x[0], new IntegerTerm(1), x[1]));
        }
    }

    /// <summary>copy_term(A, B): '$copy_term'(A, B).</summary>
    internal sealed class dollar_precompileBuiltin_3_36 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return rename("copy_term", 2, x => goal("$copy_term", x[0], x[1]));
        }
    }

    /// <summary>call(G): '$call'(G).</summary>
    internal sealed class dollar_precompileBuiltin_3_37 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // G is passed unchanged; it is not itself rewritten here.
            return rename("call", 1, x => goal("$call", x[0]));
        }
    }

    /// <summary>nl: '$nl'.</summary>
    internal sealed class dollar_precompileBuiltin_3_38 : dollar_precompileBuiltin_3
    {
        /// <summary>
        /// The atom nl, matched against Goal by unification.
        /// </summary>
        internal static readonly SymbolTerm s1 = SymbolTerm.makeSymbol("nl");

        public override Predicate exec()
        {
            // This uses unify, not an equality test. An unbound Goal arriving from the variable
            // chain is bound to nl, and the binding is recorded on the trail.
            return s1.unify(engine.aregs[1], engine.trail) ? emit(SymbolTerm.makeSymbol("$nl")) : engine.fail();
        }
    }

    /// <summary>nl(S): '$nl'(S).</summary>
    internal sealed class dollar_precompileBuiltin_3_39 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // nl(S) is a structure, so it goes through the structure chain. The atom nl is handled
            // by clause 38.
            return rename("nl", 1, x => goal("$nl", x[0]));
        }
    }

    /// <summary>tab(S, N): '$tab'(S, N1), N evaluated first.</summary>
    internal sealed class dollar_precompileBuiltin_3_40 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Only the second argument, N, is an operand; S passes through. Example: tab(S, N+1)
            // gives ['$plus'(N, 1, V), '$tab'(S, V)].
            return evaluate("tab", 2, x => new[] { x[1] }, (x, v) => goal("$tab", x[0], v[0]));
        }
    }

    /// <summary>tab(N): '$tab'(user_output, N1).</summary>
    internal sealed class dollar_precompileBuiltin_3_41 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // The single argument is the count, and the stream is fixed to the atom user_output.
            // Example: tab(2) gives ['$tab'(user_output, 2)].
            return evaluate("tab", 1, x => x, (x, v) => goal("$tab", SymbolTerm.makeSymbol("user_output"), v[0]));
        }
    }

    /// <summary>writeln(A): write(A), '$nl'.</summary>
    internal sealed class dollar_precompileBuiltin_3_42 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Two goals are emitted, write first. Here '$nl' is an atom, not a structure.
            return rename("writeln", 1, x => new[] { goal("write", x[0]), SymbolTerm.makeSymbol("$nl") });
        }
    }

    /// <summary>writeln(S, A): write(S, A), '$nl'(S).</summary>
    internal sealed class dollar_precompileBuiltin_3_43 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // The stream S appears in both goals, so the newline goes to the same stream as the
            // text.
            return rename("writeln", 2, x => new[] { goal("write", x[0], x[1]), goal("$nl", x[0]) });
        }
    }

    /// <summary>print(A): write(A).</summary>
    internal sealed class dollar_precompileBuiltin_3_44 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // print here and write_canonical in clause 55 both become plain write.
            return rename("print", 1, x => goal("write", x[0]));
        }
    }

    /// <summary>ground(A): '$ground'(A).</summary>
    internal sealed class dollar_precompileBuiltin_3_45 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return rename("ground", 1, x => goal("$ground", x[0]));
        }
    }

    /// <summary>atom_codes(A, L): name(A, L).</summary>
    internal sealed class dollar_precompileBuiltin_3_46 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // atom_codes here and number_codes in clause 48 both map to name.
            return rename("atom_codes", 2, x => goal("name", x[0], x[1]));
        }
    }

    /// <summary>fail, or false: '$fail'.</summary>
    internal sealed class dollar_precompileBuiltin_3_47 : dollar_precompileBuiltin_3
    {
        /// <summary>
        /// The two atoms accepted as failure.
        /// </summary>
        internal static readonly SymbolTerm s1 = SymbolTerm.makeSymbol("fail");
        internal static readonly SymbolTerm s2 = SymbolTerm.makeSymbol("false");

        public override Predicate exec()
        {
            Term x1 = engine.aregs[1].dereference();
            // This is an equality test on the dereferenced Goal. Unlike clause 38, it does not
            // bind an unbound Goal, which therefore fails here. Both atoms give the same '$fail'.
            return x1 == s1 || x1 == s2 ? emit(SymbolTerm.makeSymbol("$fail")) : engine.fail();
        }
    }

    /// <summary>number_codes(N, L): name(N, L).</summary>
    internal sealed class dollar_precompileBuiltin_3_48 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // The same goal as atom_codes in clause 46.
            return rename("number_codes", 2, x => goal("name", x[0], x[1]));
        }
    }

    /// <summary>functor(T, F, N): '$functor'(T, F, N).</summary>
    internal sealed class dollar_precompileBuiltin_3_49 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // functor, arg and atom_length pass their arguments unchanged; every check on them is
            // left to run time.
            return rename("functor", 3, x => goal("$functor", x[0], x[1], x[2]));
        }
    }

    /// <summary>arg(N, T, A): '$arg'(N, T, A).</summary>
    internal sealed class dollar_precompileBuiltin_3_50 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return rename("arg", 3, x => goal("$arg", x[0], x[1], x[2]));
        }
    }

    /// <summary>atom_length(A, N): '$atom_length'(A, N).</summary>
    internal sealed class dollar_precompileBuiltin_3_51 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return rename("atom_length", 2, x => goal("$atom_length", x[0], x[1]));
        }
    }

    /// <summary>X is A rem B: '$rem'(A1, B1, X).</summary>
    internal sealed class dollar_precompileBuiltin_3_52 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // rem, << and >> come after clause 33, which rejects every compound, so the later
            // links of the structure chain reach them.
            return arithmetic("rem", 2, (r, v) => goal("$rem", v[0], v[1], r));
        }
    }

    /// <summary>X is A &lt;&lt; B: '$shift_left'(A1, B1, X).</summary>
    internal sealed class dollar_precompileBuiltin_3_53 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Example: X is 1 << N gives '$shift_left'(1, N, X).
            return arithmetic("<<", 2, (r, v) => goal("$shift_left", v[0], v[1], r));
        }
    }

    /// <summary>X is A &gt;&gt; B: '$shift_right'(A1, B1, X).</summary>
    internal sealed class dollar_precompileBuiltin_3_54 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            return arithmetic(">>", 2, (r, v) => goal("$shift_right", v[0], v[1], r));
        }
    }

    /// <summary>write_canonical(A): write(A).</summary>
    internal sealed class dollar_precompileBuiltin_3_55 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // write_canonical(A) gives the same write(A) goal as print(A) in clause 44.
            return rename("write_canonical", 1, x => goal("write", x[0]));
        }
    }
}
