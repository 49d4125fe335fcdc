/*
 * Walks a list and, starting from a counter, collects into a result list the positions of the
 * elements for which $match_type succeeds against a given type. The public class stores its four
 * arguments in engine.aregs and dispatches on the first one to three clause classes, joined
 * through try/retry/trust choice-point classes. The clause classes read their arguments back from
 * aregs rather than from fields, so one shared static instance of each serves every call. The
 * second clause records a cut level before matching and cuts back to it after a match; this keeps
 * the third clause from also running on an element that matched.
 */
using TALNEDEX.Psharp.Lang;
namespace TALNEDEX.Psharp.Predicates
{
    public class dollar_selectType_4 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public Term arg3;
        public Term arg4;
        public dollar_selectType_4(Term arg1, Term arg2, Term arg3, Term arg4, Predicate cont)
        {
            this.arg1 = arg1;
            this.arg2 = arg2;
            this.arg3 = arg3;
            this.arg4 = arg4;
            this.cont = cont;
        }

        public dollar_selectType_4()
        {
        }

        public override void setArgument(Term[] args, Predicate cont)
        {
            this.arg1 = args[0];
            this.arg2 = args[1];
            this.arg3 = args[2];
            this.arg4 = args[3];
            this.cont = cont;
        }

        public override Predicate exec()
        {
            // Arguments go into aregs slots 1 to 4 and the continuation into engine.cont; every
            // clause class reads them from there, so this must happen before call().
            engine.aregs[1] = arg1;
            engine.aregs[2] = arg2;
            engine.aregs[3] = arg3;
            engine.aregs[4] = arg4;
            engine.cont = cont;
            return call();
        }

        public virtual Predicate call()
        {
            engine.setB0();
            // Dispatches on the dereferenced first argument: an unbound variable tries all three
            // clauses, a list tries only the second and third, and the slot routed to the first
            // clause (whose head needs []) gets that clause alone; the two other slots fail at
            // once.
            return engine.switch_on_term(dollar_selectType_4_var, dollar_fail_0, dollar_selectType_4_1, dollar_fail_0, dollar_selectType_4_lis);
        }

        public override int arity()
        {
            return 4;
        }

        public override string ToString()
        {
            return "$select_type(" + this.arg1 + ", " + this.arg2 + ", " + this.arg3 + ", " + this.arg4 + ")";
        }
        internal static readonly Predicate dollar_fail_0 = new dollar_fail_0();
        internal static readonly Predicate dollar_selectType_4_1 = new dollar_selectType_4_1();
        internal static readonly Predicate dollar_selectType_4_2 = new dollar_selectType_4_2();
        internal static readonly Predicate dollar_selectType_4_3 = new dollar_selectType_4_3();
        internal static readonly Predicate dollar_selectType_4_lis = new dollar_selectType_4_lis();
        internal static readonly Predicate dollar_selectType_4_var = new dollar_selectType_4_var();
    }

    internal sealed class dollar_selectType_4_var : dollar_selectType_4
    {
        internal static readonly Predicate dollar_selectType_4_var_1 = new dollar_selectType_4_var_1();

        public override Predicate exec()
        {
            // jtry runs the first clause and leaves var_1 as the alternative, var_1 retries with
            // the second, and var_2 trusts the third, so the clauses are tried in source order.
            return engine.jtry(dollar_selectType_4.dollar_selectType_4_1, dollar_selectType_4_var_1);
        }
    }

    internal sealed class dollar_selectType_4_var_1 : dollar_selectType_4
    {
        internal static readonly Predicate dollar_selectType_4_var_2 = new dollar_selectType_4_var_2();

        public override Predicate exec()
        {
            return engine.retry(dollar_selectType_4.dollar_selectType_4_2, dollar_selectType_4_var_2);
        }
    }

    internal sealed class dollar_selectType_4_var_2 : dollar_selectType_4
    {
        public override Predicate exec()
        {
            return engine.trust(dollar_selectType_4.dollar_selectType_4_3);
        }
    }

    internal sealed class dollar_selectType_4_lis : dollar_selectType_4
    {
        internal static readonly Predicate dollar_selectType_4_lis_1 = new dollar_selectType_4_lis_1();

        public override Predicate exec()
        {
            return engine.jtry(dollar_selectType_4.dollar_selectType_4_2, dollar_selectType_4_lis_1);
        }
    }

    internal sealed class dollar_selectType_4_lis_1 : dollar_selectType_4
    {
        public override Predicate exec()
        {
            return engine.trust(dollar_selectType_4.dollar_selectType_4_3);
        }
    }

    internal sealed class dollar_selectType_4_1 : dollar_selectType_4
    {
        internal static readonly SymbolTerm s1 = SymbolTerm.makeSymbol("[]");

        public override Predicate exec()
        {
            Term x1 = engine.aregs[1].dereference();
            Term x2 = engine.aregs[2].dereference();
            Term x3 = engine.aregs[3].dereference();
            Term x4 = engine.aregs[4].dereference();
            cont = engine.cont;
            // The first clause needs the input to be [] and makes the output [], whatever the type
            // and counter are.
            if (!s1.unify(x1, engine.trail))
            {
                return engine.fail();
            }

            // The neck cut drops the alternatives left for the other clauses, so once an unbound
            // first argument has been bound to [] no longer list is tried on backtracking.
            return s1.unify(x4, engine.trail) ? new dollar_neckCut_0(cont) : engine.fail();
        }

        /*
        $select_type([], _27, _30, []) :- !.
        */

    }

    internal sealed class dollar_selectType_4_2 : dollar_selectType_4
    {
        public override Predicate exec()
        {
            Term x1 = engine.aregs[1].dereference();
            Term x2 = engine.aregs[2].dereference();
            Term x3 = engine.aregs[3].dereference();
            Term x4 = engine.aregs[4].dereference();
            cont = engine.cont;
            Term x5;
            Term x6;
            // An unbound first argument is bound to a new [A|B] cell; any other non-list term
            // fails this clause.
            if (x1.isList())
            {
                x5 = ((ListTerm)x1).car;
                x6 = ((ListTerm)x1).cdr;
            }
            else if (x1.isVariable())
            {
                x5 = engine.makeVariable();
                x6 = engine.makeVariable();
                if (!x1.unify(new ListTerm(x5, x6), engine.trail))
                {
                    return engine.fail();
                }
            }
            else
            {
                return engine.fail();
            }

            Term x7;
            // The output's head must be the current counter D: if the output is already a list its
            // head is unified with x3, and if it is unbound it becomes [D|E].
            if (x4.isList())
            {
                if (!x3.unify(((ListTerm)x4).car, engine.trail))
                {
                    return engine.fail();
                }

                x7 = ((ListTerm)x4).cdr;
            }
            else if (x4.isVariable())
            {
                x7 = engine.makeVariable();
                if (!x4.unify(new ListTerm(x3, x7), engine.trail))
                {
                    return engine.fail();
                }
            }
            else
            {
                return engine.fail();
            }

            Term x8 = engine.makeVariable();
            Term x9 = engine.makeVariable();
            // Goals are built inside-out, so they run as $get_level(F), $match_type(A, C),
            // $cut(F), G is D+1, then the recursive call on the tail with G. For [x, y, z] with
            // counter 1 where only x and z match, the result is [1, 3]: x matches, so 1 is kept; y
            // fails, so the third clause skips it; z matches, so 3 is kept.
            Predicate x10 = new dollar_selectType_4(x6, x2, x9, x7, cont);
            Predicate x11 = new dollar_plus_3(x3, s1, x9, x10);
            Predicate x12 = new dollar_cut_1(x8, x11);
            Predicate x13 = new dollar_matchType_2(x5, x2, x12);
            // x8 is the level F recorded here; cutting to it after the match removes the pending
            // third-clause alternative for this same element.
            return new dollar_getLevel_1(x8, x13);
        }

        /*
        $select_type([A|B], C, D, [D|E]) :-
                  '$get_level'(F),
                  '$match_type'(A, C),
                  '$cut'(F),
                  G is D+1,
                  '$select_type'(B, C, G, E).
        */

        internal static readonly IntegerTerm s1 = new IntegerTerm(1);
    }

    internal sealed class dollar_selectType_4_3 : dollar_selectType_4
    {
        public override Predicate exec()
        {
            Term x1 = engine.aregs[1].dereference();
            Term x2 = engine.aregs[2].dereference();
            Term x3 = engine.aregs[3].dereference();
            Term x4 = engine.aregs[4].dereference();
            cont = engine.cont;
            Term x5;
            if (x1.isList())
            {
                // The third clause skips the head without testing it and only advances the
                // counter; it runs after a failed match in the second clause, or directly when the
                // output is already fixed.
                x5 = ((ListTerm)x1).cdr;
            }
            else if (x1.isVariable())
            {
                x5 = engine.makeVariable();
                if (!x1.unify(new ListTerm(engine.makeVariable(), x5), engine.trail))
                {
                    return engine.fail();
                }
            }
            else
            {
                return engine.fail();
            }

            Term x6 = engine.makeVariable();
            Predicate x7 = new dollar_selectType_4(x5, x2, x6, x4, cont);
            // The counter grows by one for a skipped element too, so the positions stay aligned
            // with the input whether or not an element matched.
            return new dollar_plus_3(x3, s1, x6, x7);
        }

        /*
        $select_type([_|A], B, C, D) :-
                  E is C+1,
                  '$select_type'(A, B, E, D).
        */

        internal static readonly IntegerTerm s1 = new IntegerTerm(1);
    }
}
