/*
 * Chooses and runs the clauses of '$trans_body'/4 for the engine. Each _con, _str and _lis chain
 * is a series of predicates, each built once as a static instance, that try clauses in order
 * through jtry, retry and trust; the integer entry goes straight to the last clause. Every clause
 * reads its four arguments from engine.aregs[1..4], saves engine.cont, and either backtracks
 * through engine.fail() or returns the next predicate to run. Clauses 1 to 17 return a
 * dollar_neckCut_0 around their continuation, so once a head matches, the later clauses of the
 * chain are dropped; clause 18 returns cont directly. Recursive clauses queue new
 * dollar_transBody_4 goals that share list-end variables, so one body is translated goal by goal
 * into a single difference list.
 */
using TALNEDEX.Psharp.Lang;

namespace TALNEDEX.Psharp.Predicates
{
    // The dispatch steps and clauses of '$trans_body'(Body, Level, Goals, Tail), whose base class
    // is in dollar_transBody_4.cs. Goals-Tail is the body as a flat list of goals: a conjunction
    // is split, a cut becomes '$cut'(Level), the other control constructs become the runtime goals
    // '$if_then_else'/3, '$or'/2 and '$not'/1 on their parts, and a variable goal is called.
    // A constant tries the clauses of true, ! and otherwise; a structure those of the other
    // constructs; every kind the clauses 1, 17 and 18, whose heads are variables.

    internal sealed class dollar_transBody_4_con : dollar_transBody_4
    {
        /// <summary>
        /// Each link holds only the next alternative, so the constant chain tries clauses 1, 2, 4,
        /// 13, 17 and 18 in that order.
        /// </summary>
        internal static readonly Predicate dollar_transBody_4_con_1 = new dollar_transBody_4_con_1();

        public override Predicate exec()
        {
            // jtry runs clause 1 first and records the next link as the alternative to resume on
            // backtracking.
            return engine.jtry(dollar_transBody_4.dollar_transBody_4_1, dollar_transBody_4_con_1);
        }
    }

    internal sealed class dollar_transBody_4_con_1 : dollar_transBody_4
    {
        internal static readonly Predicate dollar_transBody_4_con_2 = new dollar_transBody_4_con_2();

        public override Predicate exec()
        {
            // retry runs the next clause and replaces the stored alternative with the following
            // link, so each failure moves one step along the chain.
            return engine.retry(dollar_transBody_4.dollar_transBody_4_2, dollar_transBody_4_con_2);
        }
    }

    internal sealed class dollar_transBody_4_con_2 : dollar_transBody_4
    {
        internal static readonly Predicate dollar_transBody_4_con_3 = new dollar_transBody_4_con_3();

        public override Predicate exec()
        {
            return engine.retry(dollar_transBody_4.dollar_transBody_4_4, dollar_transBody_4_con_3);
        }
    }

    internal sealed class dollar_transBody_4_con_3 : dollar_transBody_4
    {
        internal static readonly Predicate dollar_transBody_4_con_4 = new dollar_transBody_4_con_4();

        public override Predicate exec()
        {
            return engine.retry(dollar_transBody_4.dollar_transBody_4_13, dollar_transBody_4_con_4);
        }
    }

    internal sealed class dollar_transBody_4_con_4 : dollar_transBody_4
    {
        internal static readonly Predicate dollar_transBody_4_con_5 = new dollar_transBody_4_con_5();

        public override Predicate exec()
        {
            return engine.retry(dollar_transBody_4.dollar_transBody_4_17, dollar_transBody_4_con_5);
        }
    }

    internal sealed class dollar_transBody_4_con_5 : dollar_transBody_4
    {
        public override Predicate exec()
        {
            // trust runs the final clause and leaves no alternative behind, so if clause 18 fails
            // the whole call fails.
            return engine.trust(dollar_transBody_4.dollar_transBody_4_18);
        }
    }

    internal sealed class dollar_transBody_4_str : dollar_transBody_4
    {
        /// <summary>
        /// The structure chain has every clause except 2, 4 and 13, whose heads are atoms, kept in
        /// source order: 1, 3, 5 to 12, then 14 to 18.
        /// </summary>
        internal static readonly Predicate dollar_transBody_4_str_1 = new dollar_transBody_4_str_1();

        public override Predicate exec()
        {
            return engine.jtry(dollar_transBody_4.dollar_transBody_4_1, dollar_transBody_4_str_1);
        }
    }

    internal sealed class dollar_transBody_4_str_1 : dollar_transBody_4
    {
        internal static readonly Predicate dollar_transBody_4_str_2 = new dollar_transBody_4_str_2();

        public override Predicate exec()
        {
            return engine.retry(dollar_transBody_4.dollar_transBody_4_3, dollar_transBody_4_str_2);
        }
    }

    internal sealed class dollar_transBody_4_str_2 : dollar_transBody_4
    {
        internal static readonly Predicate dollar_transBody_4_str_3 = new dollar_transBody_4_str_3();

        public override Predicate exec()
        {
            // Clause 5 comes before clause 6, so a ';' whose left part is '->' is tried as an
            // if-then-else before it is tried as a plain disjunction.
            return engine.retry(dollar_transBody_4.dollar_transBody_4_5, dollar_transBody_4_str_3);
        }
    }

    internal sealed class dollar_transBody_4_str_3 : dollar_transBody_4
    {
        internal static readonly Predicate dollar_transBody_4_str_4 = new dollar_transBody_4_str_4();

        public override Predicate exec()
        {
            return engine.retry(dollar_transBody_4.dollar_transBody_4_6, dollar_transBody_4_str_4);
        }
    }

    internal sealed class dollar_transBody_4_str_4 : dollar_transBody_4
    {
        internal static readonly Predicate dollar_transBody_4_str_5 = new dollar_transBody_4_str_5();

        public override Predicate exec()
        {
            return engine.retry(dollar_transBody_4.dollar_transBody_4_7, dollar_transBody_4_str_5);
        }
    }

    internal sealed class dollar_transBody_4_str_5 : dollar_transBody_4
    {
        internal static readonly Predicate dollar_transBody_4_str_6 = new dollar_transBody_4_str_6();

        public override Predicate exec()
        {
            return engine.retry(dollar_transBody_4.dollar_transBody_4_8, dollar_transBody_4_str_6);
        }
    }

    internal sealed class dollar_transBody_4_str_6 : dollar_transBody_4
    {
        internal static readonly Predicate dollar_transBody_4_str_7 = new dollar_transBody_4_str_7();

        public override Predicate exec()
        {
            return engine.retry(dollar_transBody_4.dollar_transBody_4_9, dollar_transBody_4_str_7);
        }
    }

    internal sealed class dollar_transBody_4_str_7 : dollar_transBody_4
    {
        internal static readonly Predicate dollar_transBody_4_str_8 = new dollar_transBody_4_str_8();

        public override Predicate exec()
        {
            return engine.retry(dollar_transBody_4.dollar_transBody_4_10, dollar_transBody_4_str_8);
        }
    }

    internal sealed class dollar_transBody_4_str_8 : dollar_transBody_4
    {
        internal static readonly Predicate dollar_transBody_4_str_9 = new dollar_transBody_4_str_9();

        public override Predicate exec()
        {
            return engine.retry(dollar_transBody_4.dollar_transBody_4_11, dollar_transBody_4_str_9);
        }
    }

    internal sealed class dollar_transBody_4_str_9 : dollar_transBody_4
    {
        internal static readonly Predicate dollar_transBody_4_str_10 = new dollar_transBody_4_str_10();

        public override Predicate exec()
        {
            return engine.retry(dollar_transBody_4.dollar_transBody_4_12, dollar_transBody_4_str_10);
        }
    }

    internal sealed class dollar_transBody_4_str_10 : dollar_transBody_4
    {
        internal static readonly Predicate dollar_transBody_4_str_11 = new dollar_transBody_4_str_11();

        public override Predicate exec()
        {
            return engine.retry(dollar_transBody_4.dollar_transBody_4_14, dollar_transBody_4_str_11);
        }
    }

    internal sealed class dollar_transBody_4_str_11 : dollar_transBody_4
    {
        internal static readonly Predicate dollar_transBody_4_str_12 = new dollar_transBody_4_str_12();

        public override Predicate exec()
        {
            return engine.retry(dollar_transBody_4.dollar_transBody_4_15, dollar_transBody_4_str_12);
        }
    }

    internal sealed class dollar_transBody_4_str_12 : dollar_transBody_4
    {
        internal static readonly Predicate dollar_transBody_4_str_13 = new dollar_transBody_4_str_13();

        public override Predicate exec()
        {
            return engine.retry(dollar_transBody_4.dollar_transBody_4_16, dollar_transBody_4_str_13);
        }
    }

    internal sealed class dollar_transBody_4_str_13 : dollar_transBody_4
    {
        internal static readonly Predicate dollar_transBody_4_str_14 = new dollar_transBody_4_str_14();

        public override Predicate exec()
        {
            // Clause 17 only accepts an IntegerTerm, so for a structure it fails and clause 18
            // runs next.
            return engine.retry(dollar_transBody_4.dollar_transBody_4_17, dollar_transBody_4_str_14);
        }
    }

    internal sealed class dollar_transBody_4_str_14 : dollar_transBody_4
    {
        public override Predicate exec()
        {
            return engine.trust(dollar_transBody_4.dollar_transBody_4_18);
        }
    }

    internal sealed class dollar_transBody_4_lis : dollar_transBody_4
    {
        /// <summary>
        /// A list term can only match the clauses whose heads are variables: 1, 17 and 18.
        /// </summary>
        internal static readonly Predicate dollar_transBody_4_lis_1 = new dollar_transBody_4_lis_1();

        public override Predicate exec()
        {
            return engine.jtry(dollar_transBody_4.dollar_transBody_4_1, dollar_transBody_4_lis_1);
        }
    }

    internal sealed class dollar_transBody_4_lis_1 : dollar_transBody_4
    {
        internal static readonly Predicate dollar_transBody_4_lis_2 = new dollar_transBody_4_lis_2();

        public override Predicate exec()
        {
            return engine.retry(dollar_transBody_4.dollar_transBody_4_17, dollar_transBody_4_lis_2);
        }
    }

    internal sealed class dollar_transBody_4_lis_2 : dollar_transBody_4
    {
        public override Predicate exec()
        {
            return engine.trust(dollar_transBody_4.dollar_transBody_4_18);
        }
    }

    internal sealed class dollar_transBody_4_int_2 : dollar_transBody_4
    {
        public override Predicate exec()
        {
            // An integer that enters here goes straight to clause 18, which adds it to the goal
            // list unchanged; clause 17 is not tried on this path.
            return engine.trust(dollar_transBody_4.dollar_transBody_4_18);
        }
    }

    // Example: '$trans_body'(A, _, [call(A)|S], S) :- var(A), !.
    internal sealed class dollar_transBody_4_1 : dollar_transBody_4
    {
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("call", 1);

        public override Predicate exec()
        {
            Term x1 = engine.aregs[1].dereference();
            cont = engine.cont;
            // A first argument that does not dereference to an unbound variable fails here, and
            // the next link of the chain runs.
            if (!x1.isVariable()) return engine.fail();
            Term[] y1 = { x1 };
            // Goals is unified with a one-cell list holding call(X) ahead of Tail; for an unbound
            // X this gives Goals = [call(X)|Tail].
            if (!engine.aregs[3].unify(new ListTerm(new StructureTerm(f1, y1), engine.aregs[4]), engine.trail)) return engine.fail();
            // The neck cut drops the remaining alternatives of this call before the continuation
            // runs, as the ! after the head does.
            return new dollar_neckCut_0(cont);
        }
    }

    // Example: '$trans_body'(true, _, S, S) :- !.
    internal sealed class dollar_transBody_4_2 : dollar_transBody_4
    {
        internal static readonly SymbolTerm s1 = SymbolTerm.makeSymbol("true");

        public override Predicate exec()
        {
            cont = engine.cont;
            // Unifying the atom true with the first argument checks that it is exactly that atom;
            // Level plays no part.
            if (!s1.unify(engine.aregs[1], engine.trail)) return engine.fail();
            // Unifying Goals with Tail makes an empty difference list, so true adds no goal.
            if (!engine.aregs[3].unify(engine.aregs[4], engine.trail)) return engine.fail();
            return new dollar_neckCut_0(cont);
        }
    }

    // Example: '$trans_body'((A, B), L, S0, S) :- !, '$trans_body'(A, L, S0, S1), '$trans_body'(B, L, S1, S).
    internal sealed class dollar_transBody_4_3 : dollar_transBody_4
    {
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol(",", 2);

        public override Predicate exec()
        {
            // Builtin.args returns the arguments of a ','/2 term. A null result means the first
            // argument has another shape, so the clause fails and the next link runs.
            Term[] x = Builtin.args(engine, engine.aregs[1], f1);
            if (x == null) return engine.fail();
            // The same Level goes to both halves, so a cut in either half becomes '$cut' with the
            // same level.
            Term x2 = engine.aregs[2].dereference();
            cont = engine.cont;
            // The fresh variable is the midpoint S1. The left half fills Goals up to it, and the
            // right half fills from it to Tail.
            Term x3 = engine.makeVariable();
            // The right half is built first only because it is the continuation of the left half,
            // which runs first. For (a, !) at level L, the left half gives Goals = [a|S1] and the
            // right half gives S1 = ['$cut'(L)|Tail], so Goals = [a, '$cut'(L)|Tail].
            Predicate y2 = new dollar_transBody_4(x[1], x2, x3, engine.aregs[4], cont);
            // The cut happens before either recursive call, so backtracking into the halves never
            // reaches the later clauses of this call.
            return new dollar_neckCut_0(new dollar_transBody_4(x[0], x2, engine.aregs[3], x3, y2));
        }
    }

    // Example: '$trans_body'(!, L, ['$cut'(L)|S], S) :- !.
    internal sealed class dollar_transBody_4_4 : dollar_transBody_4
    {
        internal static readonly SymbolTerm s1 = SymbolTerm.makeSymbol("!");
        internal static readonly SymbolTerm f2 = SymbolTerm.makeSymbol("$cut", 1);

        public override Predicate exec()
        {
            cont = engine.cont;
            if (!s1.unify(engine.aregs[1], engine.trail)) return engine.fail();
            // Level is dereferenced so that '$cut' holds the term Level is bound to, not a chain
            // of variable references.
            Term x2 = engine.aregs[2].dereference();
            // For example, Level 3 gives Goals = ['$cut'(3)|Tail].
            if (!engine.aregs[3].unify(new ListTerm(new StructureTerm(f2, new Term[] { x2 }), engine.aregs[4]), engine.trail)) return engine.fail();
            return new dollar_neckCut_0(cont);
        }
    }

    // Example: '$trans_body'((C -> T ; E), _, ['$if_then_else'(C, T, E)|S], S) :- !.
    internal sealed class dollar_transBody_4_5 : dollar_transBody_4
    {
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol(";", 2);
        internal static readonly SymbolTerm f2 = SymbolTerm.makeSymbol("->", 2);
        internal static readonly SymbolTerm f3 = SymbolTerm.makeSymbol("$if_then_else", 3);

        public override Predicate exec()
        {
            Term[] x = Builtin.args(engine, engine.aregs[1], f1);
            if (x == null) return engine.fail();
            // An unbound left part of ';' is not split: y is set to null and the clause fails,
            // which leaves (V ; E) to clause 6. A left part that is not '->'/2 fails the same way.
            Term[] y = x[0].dereference().isVariable() ? null : Builtin.args(engine, x[0], f2);
            if (y == null) return engine.fail();
            Term x2 = engine.aregs[2].dereference();
            cont = engine.cont;
            // The condition and then-part come from the '->' term, and the else-part comes from
            // the right side of ';'. For example, (c -> t ; e) gives Goals = ['$if_then_else'(c,
            // t, e)|Tail].
            if (!engine.aregs[3].unify(new ListTerm(new StructureTerm(f3, new Term[] { y[0], y[1], x[1] }), engine.aregs[4]), engine.trail)) return engine.fail();
            return new dollar_neckCut_0(cont);
        }
    }

    // Example: '$trans_body'((A ; B), _, ['$or'(A, B)|S], S) :- !.
    internal sealed class dollar_transBody_4_6 : dollar_transBody_4
    {
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol(";", 2);
        internal static readonly SymbolTerm f2 = SymbolTerm.makeSymbol("$or", 2);

        public override Predicate exec()
        {
            Term[] x = Builtin.args(engine, engine.aregs[1], f1);
            if (x == null) return engine.fail();
            Term x2 = engine.aregs[2].dereference();
            cont = engine.cont;
            // The argument array of the ';' term is passed as the arguments of '$or', which keeps
            // the left and right parts in order.
            if (!engine.aregs[3].unify(new ListTerm(new StructureTerm(f2, x), engine.aregs[4]), engine.trail)) return engine.fail();
            return new dollar_neckCut_0(cont);
        }
    }

    // Example: '$trans_body'((C -> T), _, ['$if_then_else'(C, T, fail)|S], S) :- !.
    internal sealed class dollar_transBody_4_7 : dollar_transBody_4
    {
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("->", 2);
        internal static readonly SymbolTerm f2 = SymbolTerm.makeSymbol("$if_then_else", 3);
        internal static readonly SymbolTerm s3 = SymbolTerm.makeSymbol("fail");

        public override Predicate exec()
        {
            Term[] x = Builtin.args(engine, engine.aregs[1], f1);
            if (x == null) return engine.fail();
            Term x2 = engine.aregs[2].dereference();
            cont = engine.cont;
            // With no else-part, the atom fail fills the third argument, so (c -> t) fails when c
            // has no solution.
            if (!engine.aregs[3].unify(new ListTerm(new StructureTerm(f2, new Term[] { x[0], x[1], s3 }), engine.aregs[4]), engine.trail)) return engine.fail();
            return new dollar_neckCut_0(cont);
        }
    }

    // Example: '$trans_body'(\+ G, _, ['$not'(G)|S], S) :- !.
    internal sealed class dollar_transBody_4_8 : dollar_transBody_4
    {
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("\\+", 1);
        internal static readonly SymbolTerm f2 = SymbolTerm.makeSymbol("$not", 1);

        public override Predicate exec()
        {
            Term[] x = Builtin.args(engine, engine.aregs[1], f1);
            if (x == null) return engine.fail();
            Term x2 = engine.aregs[2].dereference();
            cont = engine.cont;
            // \+ G becomes '$not'(G), built from the same one-element argument array.
            if (!engine.aregs[3].unify(new ListTerm(new StructureTerm(f2, x), engine.aregs[4]), engine.trail)) return engine.fail();
            return new dollar_neckCut_0(cont);
        }
    }

    // Example: '$trans_body'(not(G), _, ['$not'(G)|S], S) :- !.
    internal sealed class dollar_transBody_4_9 : dollar_transBody_4
    {
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("not", 1);
        internal static readonly SymbolTerm f2 = SymbolTerm.makeSymbol("$not", 1);

        public override Predicate exec()
        {
            Term[] x = Builtin.args(engine, engine.aregs[1], f1);
            if (x == null) return engine.fail();
            Term x2 = engine.aregs[2].dereference();
            cont = engine.cont;
            // not(G) becomes the same '$not' goal that \+ G becomes in clause 8.
            if (!engine.aregs[3].unify(new ListTerm(new StructureTerm(f2, x), engine.aregs[4]), engine.trail)) return engine.fail();
            return new dollar_neckCut_0(cont);
        }
    }

    // Example: '$trans_body'(once(G), _, ['$if_then_else'(G, true, fail)|S], S) :- !.
    internal sealed class dollar_transBody_4_10 : dollar_transBody_4
    {
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("once", 1);
        internal static readonly SymbolTerm f2 = SymbolTerm.makeSymbol("$if_then_else", 3);
        internal static readonly SymbolTerm s3 = SymbolTerm.makeSymbol("true");
        internal static readonly SymbolTerm s4 = SymbolTerm.makeSymbol("fail");

        public override Predicate exec()
        {
            Term[] x = Builtin.args(engine, engine.aregs[1], f1);
            if (x == null) return engine.fail();
            Term x2 = engine.aregs[2].dereference();
            cont = engine.cont;
            // once(G) becomes an if-then-else with true as the then-part and fail as the
            // else-part. The first solution of G is kept and no later one, and a failing G makes
            // the goal fail.
            if (!engine.aregs[3].unify(new ListTerm(new StructureTerm(f2, new Term[] { x[0], s3, s4 }), engine.aregs[4]), engine.trail)) return engine.fail();
            return new dollar_neckCut_0(cont);
        }
    }

    // Example: '$trans_body'(ignore(G), _, ['$if_then_else'(G, true, true)|S], S) :- !.
    internal sealed class dollar_transBody_4_11 : dollar_transBody_4
    {
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("ignore", 1);
        internal static readonly SymbolTerm f2 = SymbolTerm.makeSymbol("$if_then_else", 3);
        internal static readonly SymbolTerm s3 = SymbolTerm.makeSymbol("true");

        public override Predicate exec()
        {
            Term[] x = Builtin.args(engine, engine.aregs[1], f1);
            if (x == null) return engine.fail();
            Term x2 = engine.aregs[2].dereference();
            cont = engine.cont;
            // ignore(G) uses true for both branches, so the goal succeeds whether or not G has a
            // solution.
            if (!engine.aregs[3].unify(new ListTerm(new StructureTerm(f2, new Term[] { x[0], s3, s3 }), engine.aregs[4]), engine.trail)) return engine.fail();
            return new dollar_neckCut_0(cont);
        }
    }

    // Example: '$trans_body'(forall(C, A), _, ['$not'((C, \+ A))|S], S) :- !.
    internal sealed class dollar_transBody_4_12 : dollar_transBody_4
    {
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("forall", 2);
        internal static readonly SymbolTerm f2 = SymbolTerm.makeSymbol("$not", 1);
        internal static readonly SymbolTerm f3 = SymbolTerm.makeSymbol(",", 2);
        internal static readonly SymbolTerm f4 = SymbolTerm.makeSymbol("\\+", 1);

        public override Predicate exec()
        {
            Term[] x = Builtin.args(engine, engine.aregs[1], f1);
            if (x == null) return engine.fail();
            Term x2 = engine.aregs[2].dereference();
            cont = engine.cont;
            // forall(C, A) becomes '$not'((C, \+ A)), which succeeds when no solution of C makes A
            // fail. For example, forall(member(X,[1,2]), X > 0) gives '$not'((member(X,[1,2]), \+
            // X > 0)).
            if (!engine.aregs[3].unify(new ListTerm(new StructureTerm(f2, new Term[] { new StructureTerm(f3, new Term[] { x[0], new StructureTerm(f4, new Term[] { x[1] }) }) }), engine.aregs[4]), engine.trail)) return engine.fail();
            return new dollar_neckCut_0(cont);
        }
    }

    // Example: '$trans_body'(otherwise, _, S, S) :- !.
    internal sealed class dollar_transBody_4_13 : dollar_transBody_4
    {
        internal static readonly SymbolTerm s1 = SymbolTerm.makeSymbol("otherwise");

        public override Predicate exec()
        {
            cont = engine.cont;
            if (!s1.unify(engine.aregs[1], engine.trail)) return engine.fail();
            // otherwise is handled exactly like true in clause 2, so no goal is added.
            if (!engine.aregs[3].unify(engine.aregs[4], engine.trail)) return engine.fail();
            return new dollar_neckCut_0(cont);
        }
    }

    // Example: '$trans_body'(_:G, L, S0, S) :- !, '$trans_body'(G, L, S0, S).
    internal sealed class dollar_transBody_4_14 : dollar_transBody_4
    {
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol(":", 2);

        public override Predicate exec()
        {
            Term[] x = Builtin.args(engine, engine.aregs[1], f1);
            if (x == null) return engine.fail();
            Term x2 = engine.aregs[2].dereference();
            cont = engine.cont;
            // The left part of ':' is dropped, and only the goal after it is translated, with
            // Level and both list ends passed through. For example, m:foo ends in clause 18 with
            // Goals = [foo|Tail].
            return new dollar_neckCut_0(new dollar_transBody_4(x[1], x2, engine.aregs[3], engine.aregs[4], cont));
        }
    }

    // Example: '$trans_body'({G}, L, S0, S) :- !, '$trans_body'(G, L, S0, S).
    internal sealed class dollar_transBody_4_15 : dollar_transBody_4
    {
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("{}", 1);

        public override Predicate exec()
        {
            Term[] x = Builtin.args(engine, engine.aregs[1], f1);
            if (x == null) return engine.fail();
            Term x2 = engine.aregs[2].dereference();
            cont = engine.cont;
            // The single argument inside the braces is translated in place of {G}.
            return new dollar_neckCut_0(new dollar_transBody_4(x[0], x2, engine.aregs[3], engine.aregs[4], cont));
        }
    }

    // Example: '$trans_body'(_^G, L, S0, S) :- !, '$trans_body'(G, L, S0, S).
    internal sealed class dollar_transBody_4_16 : dollar_transBody_4
    {
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("^", 2);

        public override Predicate exec()
        {
            Term[] x = Builtin.args(engine, engine.aregs[1], f1);
            if (x == null) return engine.fail();
            Term x2 = engine.aregs[2].dereference();
            cont = engine.cont;
            // For V^G the left part is dropped and G is translated. Like clause 14, this clause
            // takes the second argument.
            return new dollar_neckCut_0(new dollar_transBody_4(x[1], x2, engine.aregs[3], engine.aregs[4], cont));
        }
    }

    // Example: '$trans_body'(G, _, _, _) :- number(G), !, '$message'([illegal, goal, G]), fail.
    internal sealed class dollar_transBody_4_17 : dollar_transBody_4
    {
        internal static readonly SymbolTerm s1 = SymbolTerm.makeSymbol("illegal");
        internal static readonly SymbolTerm s2 = SymbolTerm.makeSymbol("goal");
        internal static readonly SymbolTerm s3 = SymbolTerm.makeSymbol("[]");

        public override Predicate exec()
        {
            Term x1 = engine.aregs[1].dereference();
            cont = engine.cont;
            // Only an IntegerTerm passes this test. Any other term fails here, and clause 18 runs.
            if (!(x1 is IntegerTerm)) return engine.fail();
            // The message argument is the list [illegal, goal, G], ended by the atom '[]'.
            Term y1 = new ListTerm(s1, new ListTerm(s2, new ListTerm(x1, s3)));
            // After the cut, '$message' runs with '$fail' as its continuation. The translation
            // reports the goal and then fails without reaching clause 18; for example, G = 5
            // reports [illegal, goal, 5].
            return new dollar_neckCut_0(new dollar_message_1(y1, new dollar_fail_0(cont)));
        }
    }

    // Example: '$trans_body'(G, _, [G|S], S).
    internal sealed class dollar_transBody_4_18 : dollar_transBody_4
    {
        public override Predicate exec()
        {
            cont = engine.cont;
            // The goal is added as it stands, with Goals unified with [G|Tail].
            if (!engine.aregs[3].unify(new ListTerm(engine.aregs[1], engine.aregs[4]), engine.trail)) return engine.fail();
            // No neck cut is needed because this is the last clause and it is trusted with no
            // alternative left, so it returns the continuation directly.
            return cont;
        }
    }
}
