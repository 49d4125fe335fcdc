/*
 * Implements the alternative clauses of the two-argument relation dollar_changeRestOfName_2 as
 * subclasses. Each exec matches the first and second argument lists against a fixed head pattern,
 * then returns the chain of goals that rewrites the rest of the list. Every exec reads argument
 * registers 1 and 2 of the shared engine, saves engine.cont into the inherited cont field, and
 * unifies through engine.trail, returning engine.fail() on the first mismatch. An argument that is
 * already a list is taken apart, while an unbound variable is bound to a freshly built list cell,
 * so either argument may be given or left open. Goal chains are built back to front: the predicate
 * returned runs first, and each goal receives the next one as its continuation, ending in a
 * recursive dollar_changeRestOfName_2 on the two tails and then cont.
 */
using TALNEDEX.Psharp.Lang;

namespace TALNEDEX.Psharp.Predicates {
    /// <summary>
    /// Matches a first argument that is exactly the one-element list [95] and binds or checks the
    /// second argument against the eleven-element code list s22; this clause does not recurse.
    /// </summary>
    internal sealed class dollar_changeRestOfName_2_2 : dollar_changeRestOfName_2 {
        /// <summary>
        /// Code 95, used as the only element of s3 and as the head of s22.
        /// </summary>
        internal static readonly IntegerTerm s1 = new IntegerTerm(95);

        internal static readonly SymbolTerm s2 = SymbolTerm
                .makeSymbol("[]");

        /// <summary>
        /// One-element list holding 95; its empty tail s2 makes any longer first argument fail,
        /// e.g. [95, 97] does not unify with s3.
        /// </summary>
        internal static readonly ListTerm s3 = new ListTerm(s1, s2);

        /// <summary>
        /// The codes in s4 to s11 are the elements from which s22 is built, last cell first.
        /// </summary>
        internal static readonly IntegerTerm s4 = new IntegerTerm(117);

        internal static readonly IntegerTerm s5 = new IntegerTerm(110);

        internal static readonly IntegerTerm s6 = new IntegerTerm(100);

        internal static readonly IntegerTerm s7 = new IntegerTerm(101);

        internal static readonly IntegerTerm s8 = new IntegerTerm(114);

        internal static readonly IntegerTerm s9 = new IntegerTerm(115);

        internal static readonly IntegerTerm s10 = new IntegerTerm(99);

        internal static readonly IntegerTerm s11 = new IntegerTerm(111);

        /// <summary>
        /// The list is built from its last element forward: s12 is [101], and each later field
        /// prepends one code, so s22 ends up as 95, 117, 110, 100, 101, 114, 115, 99, 111, 114,
        /// 101.
        /// </summary>
        internal static readonly ListTerm s12 = new ListTerm(s7, s2);

        internal static readonly ListTerm s13 = new ListTerm(s8, s12);

        internal static readonly ListTerm s14 = new ListTerm(s11, s13);

        internal static readonly ListTerm s15 = new ListTerm(s10, s14);

        internal static readonly ListTerm s16 = new ListTerm(s9, s15);

        internal static readonly ListTerm s17 = new ListTerm(s8, s16);

        internal static readonly ListTerm s18 = new ListTerm(s7, s17);

        internal static readonly ListTerm s19 = new ListTerm(s6, s18);

        internal static readonly ListTerm s20 = new ListTerm(s5, s19);

        internal static readonly ListTerm s21 = new ListTerm(s4, s20);

        internal static readonly ListTerm s22 = new ListTerm(s1, s21);

        public override Predicate exec() {
            // Both argument registers are dereferenced so that the list and variable tests below
            // see the bound value.
            Term t1 = engine.aregs[1].dereference();
            Term t2 = engine.aregs[2].dereference();
            // Saved before any unification so the goal returned at the end can pass the caller's
            // continuation on.
            cont = engine.cont;
            // The first argument is unified with s3, then the second with s22; either failure ends
            // this clause with engine.fail().
            if (!s3.unify(t1, engine.trail)) {
                return engine.fail();
            }
            if (!s22.unify(t2, engine.trail)) {
                return engine.fail();
            }
            // Reached only when both unifications succeed; control moves to dollar_neckCut_0,
            // which is handed cont.
            return new dollar_neckCut_0(cont);
        }
    }

    /// <summary>
    /// Copies one element unchanged: for [E|R1] and [E|R2], where dollar_islower_1 holds for E, it
    /// recurses on R1 and R2.
    /// </summary>
    internal sealed class dollar_changeRestOfName_2_3 : dollar_changeRestOfName_2 {
        public override Predicate exec() {
            Term t1 = engine.aregs[1].dereference();
            Term t2 = engine.aregs[2].dereference();
            cont = engine.cont;

            // t3 is the head element and t4 the tail of the first argument; an unbound first
            // argument is bound to [t3|t4] with fresh variables, and any other term fails.
            Term t3, t4;
            if (t1.isList()) {
                t3 = ((ListTerm)t1).car;
                t4 = ((ListTerm)t1).cdr;
            }
            else if (t1.isVariable()) {
                t3 = engine.makeVariable();
                t4 = engine.makeVariable();
                if (!t1.unify(new ListTerm(t3, t4), engine.trail)) {
                    return engine.fail();
                }
            }
            else {
                return engine.fail();
            }

            Term t5;
            // The second argument must start with the same term t3; its tail t5 is not
            // dereferenced because it is only passed on to the recursive goal.
            if (t2.isList()) {
                if (!t3.unify(((ListTerm)t2).car, engine.trail)) {
                    return engine.fail();
                }
                t5 = ((ListTerm)t2).cdr;
            }
            else if (t2.isVariable()) {
                // An unbound second argument is bound to [t3|t5], so the copied element appears in
                // the output even when only the first list is given.
                t5 = engine.makeVariable();
                if (!t2.unify(new ListTerm(t3, t5), engine.trail)) {
                    return engine.fail();
                }
            }
            else {
                return engine.fail();
            }

            // t6 is shared by dollar_getLevel_1 and dollar_cut_1. Run order is getLevel into t6,
            // the islower test on t3, cut to t6, recursion on t4 and t5, then cont, so the cut is
            // reached only after the test succeeds.
            Term t6 = engine.makeVariable();
            Predicate p4 = new dollar_changeRestOfName_2(t4, t5, cont);
            Predicate p3 = new dollar_cut_1(t6, p4);
            Predicate p2 = new dollar_islower_1(t3, p3);
            return new dollar_getLevel_1(t6, p2);
        }
    }

    /// <summary>
    /// Same head pattern as dollar_changeRestOfName_2_3, [E|R1] to [E|R2], but the copy is gated by
    /// dollar_isdigit_1 on E.
    /// </summary>
    internal sealed class dollar_changeRestOfName_2_4 : dollar_changeRestOfName_2 {
        public override Predicate exec() {
            Term t1 = engine.aregs[1].dereference();
            Term t2 = engine.aregs[2].dereference();
            cont = engine.cont;

            Term t3, t4;
            if (t1.isList()) {
                t3 = ((ListTerm)t1).car;
                t4 = ((ListTerm)t1).cdr;
            }
            else if (t1.isVariable()) {
                t3 = engine.makeVariable();
                t4 = engine.makeVariable();
                if (!t1.unify(new ListTerm(t3, t4), engine.trail)) {
                    return engine.fail();
                }
            }
            else {
                return engine.fail();
            }

            Term t5;
            if (t2.isList()) {
                if (!t3.unify(((ListTerm)t2).car, engine.trail)) {
                    return engine.fail();
                }
                t5 = ((ListTerm)t2).cdr;
            }
            else if (t2.isVariable()) {
                t5 = engine.makeVariable();
                if (!t2.unify(new ListTerm(t3, t5), engine.trail)) {
                    return engine.fail();
                }
            }
            else {
                return engine.fail();
            }

            // Example: a first argument [D, X] with D passing dollar_isdigit_1 gives a second
            // argument [D | T], where T is produced by the recursive call on [X].
            Term t6 = engine.makeVariable();
            Predicate p4 = new dollar_changeRestOfName_2(t4, t5, cont);
            Predicate p3 = new dollar_cut_1(t6, p4);
            Predicate p2 = new dollar_isdigit_1(t3, p3);
            return new dollar_getLevel_1(t6, p2);
        }
    }

    /// <summary>
    /// Inserts 95 before an element: for [E|R1], where dollar_isupper_1 holds for E, the second
    /// argument becomes [95, E | R2] and the call recurses on R1 and R2.
    /// </summary>
    internal sealed class dollar_changeRestOfName_2_5 : dollar_changeRestOfName_2 {
        /// <summary>
        /// Code 95, placed in front of E in the second argument.
        /// </summary>
        internal static readonly IntegerTerm s1 = new IntegerTerm(95);

        public override Predicate exec() {
            Term t1 = engine.aregs[1].dereference();
            Term t2 = engine.aregs[2].dereference();
            cont = engine.cont;

            Term t3, t4;
            if (t1.isList()) {
                t3 = ((ListTerm)t1).car;
                t4 = ((ListTerm)t1).cdr;
            }
            else if (t1.isVariable()) {
                t3 = engine.makeVariable();
                t4 = engine.makeVariable();
                if (!t1.unify(new ListTerm(t3, t4), engine.trail)) {
                    return engine.fail();
                }
            }
            else {
                return engine.fail();
            }

            Term t5;
            // The second argument must begin with 95; its tail t5 is dereferenced because its
            // shape is tested in the next step.
            if (t2.isList()) {
                if (!s1.unify(((ListTerm)t2).car, engine.trail)) {
                    return engine.fail();
                }
                t5 = ((ListTerm)t2).cdr.dereference();
            }
            else if (t2.isVariable()) {
                t5 = engine.makeVariable();
                if (!t2.unify(new ListTerm(s1, t5), engine.trail)) {
                    return engine.fail();
                }
            }
            else {
                return engine.fail();
            }

            Term t6;
            // The cell after 95 must hold the same term t3 as the first argument's head; t6 is the
            // rest of the second list.
            if (t5.isList()) {
                if (!t3.unify(((ListTerm)t5).car, engine.trail)) {
                    return engine.fail();
                }
                t6 = ((ListTerm)t5).cdr;
            }
            else if (t5.isVariable()) {
                t6 = engine.makeVariable();
                if (!t5.unify(new ListTerm(t3, t6), engine.trail)) {
                    return engine.fail();
                }
            }
            else {
                return engine.fail();
            }

            // Run order is getLevel into t7, isupper on t3, cut to t7, recursion on t4 and t6,
            // then cont. Example: [E, F] with E passing isupper yields [95, E | T], where T comes
            // from recursing on [F].
            Term t7 = engine.makeVariable();
            Predicate p4 = new dollar_changeRestOfName_2(t4, t6, cont);
            Predicate p3 = new dollar_cut_1(t7, p4);
            Predicate p2 = new dollar_isupper_1(t3, p3);
            return new dollar_getLevel_1(t7, p2);
        }
    }

    /// <summary>
    /// Turns 95 followed by an element into a converted element: for [95, E | R1], where
    /// dollar_islower_1 holds for E, the second argument becomes [F | R2], with F related to E by
    /// dollar_toupper_2.
    /// </summary>
    internal sealed class dollar_changeRestOfName_2_6 : dollar_changeRestOfName_2 {
        internal static readonly IntegerTerm s1 = new IntegerTerm(95);

        public override Predicate exec() {
            Term t1 = engine.aregs[1].dereference();
            Term t2 = engine.aregs[2].dereference();
            cont = engine.cont;

            Term t3;
            // The first argument must start with 95; its tail t3 is dereferenced because a second
            // cell is read from it next.
            if (t1.isList()) {
                if (!s1.unify(((ListTerm)t1).car, engine.trail)) {
                    return engine.fail();
                }
                t3 = ((ListTerm)t1).cdr.dereference();
            }
            else if (t1.isVariable()) {
                t3 = engine.makeVariable();
                if (!t1.unify(new ListTerm(s1, t3), engine.trail)) {
                    return engine.fail();
                }
            }
            else {
                return engine.fail();
            }

            Term t4, t5;
            if (t3.isList()) {
                t4 = ((ListTerm)t3).car;
                t5 = ((ListTerm)t3).cdr;
            }
            else if (t3.isVariable()) {
                t4 = engine.makeVariable();
                t5 = engine.makeVariable();
                if (!t3.unify(new ListTerm(t4, t5), engine.trail)) {
                    return engine.fail();
                }
            }
            else {
                return engine.fail();
            }

            // The second argument's head t6 is left open here; dollar_toupper_2 relates it to t4
            // later, rather than head unification.
            Term t6, t7;
            if (t2.isList()) {
                t6 = ((ListTerm)t2).car;
                t7 = ((ListTerm)t2).cdr;
            }
            else if (t2.isVariable()) {
                t6 = engine.makeVariable();
                t7 = engine.makeVariable();
                if (!t2.unify(new ListTerm(t6, t7), engine.trail)) {
                    return engine.fail();
                }
            }
            else {
                return engine.fail();
            }

            // Run order is getLevel into t8, islower on t4, cut to t8, dollar_toupper_2 from t4 to
            // t6, recursion on t5 and t7, then cont; the conversion runs only once the test has
            // passed.
            Term t8 = engine.makeVariable();
            Predicate p5 = new dollar_changeRestOfName_2(t5, t7, cont);
            Predicate p4 = new dollar_toupper_2(t4, t6, p5);
            Predicate p3 = new dollar_cut_1(t8, p4);
            Predicate p2 = new dollar_islower_1(t4, p3);
            return new dollar_getLevel_1(t8, p2);
        }
    }

    /// <summary>
    /// Keeps a 95 before an element and adds another: [95, E | R1], with dollar_isupper_1 holding
    /// for E, gives [95, 95, E | R2].
    /// </summary>
    internal sealed class dollar_changeRestOfName_2_7 : dollar_changeRestOfName_2 {
        internal static readonly IntegerTerm s1 = new IntegerTerm(95);

        public override Predicate exec() {
            Term t1 = engine.aregs[1].dereference();
            Term t2 = engine.aregs[2].dereference();
            cont = engine.cont;

            Term t3;
            if (t1.isList()) {
                if (!s1.unify(((ListTerm)t1).car, engine.trail)) {
                    return engine.fail();
                }
                t3 = ((ListTerm)t1).cdr.dereference();
            }
            else if (t1.isVariable()) {
                t3 = engine.makeVariable();
                if (!t1.unify(new ListTerm(s1, t3), engine.trail)) {
                    return engine.fail();
                }
            }
            else {
                return engine.fail();
            }

            Term t4, t5;
            if (t3.isList()) {
                t4 = ((ListTerm)t3).car;
                t5 = ((ListTerm)t3).cdr;
            }
            else if (t3.isVariable()) {
                t4 = engine.makeVariable();
                t5 = engine.makeVariable();
                if (!t3.unify(new ListTerm(t4, t5), engine.trail)) {
                    return engine.fail();
                }
            }
            else {
                return engine.fail();
            }

            Term t6;
            // The second argument is matched cell by cell as 95, 95, then t4; each intermediate
            // tail is dereferenced because its shape is tested next, and the last tail t8 is not.
            if (t2.isList()) {
                if (!s1.unify(((ListTerm)t2).car, engine.trail)) {
                    return engine.fail();
                }
                t6 = ((ListTerm)t2).cdr.dereference();
            }
            else if (t2.isVariable()) {
                t6 = engine.makeVariable();
                if (!t2.unify(new ListTerm(s1, t6), engine.trail)) {
                    return engine.fail();
                }
            }
            else {
                return engine.fail();
            }

            Term t7;
            if (t6.isList()) {
                if (!s1.unify(((ListTerm)t6).car, engine.trail)) {
                    return engine.fail();
                }
                t7 = ((ListTerm)t6).cdr.dereference();
            }
            else if (t6.isVariable()) {
                t7 = engine.makeVariable();
                if (!t6.unify(new ListTerm(s1, t7), engine.trail)) {
                    return engine.fail();
                }
            }
            else {
                return engine.fail();
            }

            // t4 is the element taken from the first list, so the third cell of the second list
            // must be that same term.
            Term t8;
            if (t7.isList()) {
                if (!t4.unify(((ListTerm)t7).car, engine.trail)) {
                    return engine.fail();
                }
                t8 = ((ListTerm)t7).cdr;
            }
            else if (t7.isVariable()) {
                t8 = engine.makeVariable();
                if (!t7.unify(new ListTerm(t4, t8), engine.trail)) {
                    return engine.fail();
                }
            }
            else {
                return engine.fail();
            }

            // Run order is getLevel into t9, isupper on t4, cut to t9, recursion on t5 and t8,
            // then cont.
            Term t9 = engine.makeVariable();
            Predicate p5 = new dollar_changeRestOfName_2(t5, t8, cont);
            Predicate p4 = new dollar_cut_1(t9, p5);
            Predicate p3 = new dollar_isupper_1(t4, p4);
            Predicate p2 = new dollar_getLevel_1(t9, p3);
            return p2;
        }
    }

    /// <summary>
    /// Same head pattern as dollar_changeRestOfName_2_7, [95, E | R1] to [95, 95, E | R2], but
    /// gated by dollar_isdigit_1 on E.
    /// </summary>
    internal sealed class dollar_changeRestOfName_2_8 : dollar_changeRestOfName_2 {
        internal static readonly IntegerTerm s1 = new IntegerTerm(95);

        public override Predicate exec() {
            Term t1 = engine.aregs[1].dereference();
            Term t2 = engine.aregs[2].dereference();
            cont = engine.cont;

            Term t3;
            if (t1.isList()) {
                if (!s1.unify(((ListTerm)t1).car, engine.trail)) {
                    return engine.fail();
                }
                t3 = ((ListTerm)t1).cdr.dereference();
            }
            else if (t1.isVariable()) {
                t3 = engine.makeVariable();
                if (!t1.unify(new ListTerm(s1, t3), engine.trail)) {
                    return engine.fail();
                }
            }
            else {
                return engine.fail();
            }

            Term t4, t5;
            if (t3.isList()) {
                t4 = ((ListTerm)t3).car;
                t5 = ((ListTerm)t3).cdr;
            }
            else if (t3.isVariable()) {
                t4 = engine.makeVariable();
                t5 = engine.makeVariable();
                if (!t3.unify(new ListTerm(t4, t5), engine.trail)) {
                    return engine.fail();
                }
            }
            else {
                return engine.fail();
            }

            Term t6;
            if (t2.isList()) {
                if (!s1.unify(((ListTerm)t2).car, engine.trail)) {
                    return engine.fail();
                }
                t6 = ((ListTerm)t2).cdr.dereference();
            }
            else if (t2.isVariable()) {
                t6 = engine.makeVariable();
                if (!t2.unify(new ListTerm(s1, t6), engine.trail)) {
                    return engine.fail();
                }
            }
            else {
                return engine.fail();
            }

            Term t7;
            if (t6.isList()) {
                if (!s1.unify(((ListTerm)t6).car, engine.trail)) {
                    return engine.fail();
                }
                t7 = ((ListTerm)t6).cdr.dereference();
            }
            else if (t6.isVariable()) {
                t7 = engine.makeVariable();
                if (!t6.unify(new ListTerm(s1, t7), engine.trail)) {
                    return engine.fail();
                }
            }
            else {
                return engine.fail();
            }

            Term t8;
            if (t7.isList()) {
                if (!t4.unify(((ListTerm)t7).car, engine.trail)) {
                    return engine.fail();
                }
                t8 = ((ListTerm)t7).cdr;
            }
            else if (t7.isVariable()) {
                t8 = engine.makeVariable();
                if (!t7.unify(new ListTerm(t4, t8), engine.trail)) {
                    return engine.fail();
                }
            }
            else {
                return engine.fail();
            }

            // Example: [95, D, X] with D passing dollar_isdigit_1 gives [95, 95, D | T], where T
            // comes from recursing on [X].
            Term t9 = engine.makeVariable();
            Predicate p5 = new dollar_changeRestOfName_2(t5, t8, cont);
            Predicate p4 = new dollar_cut_1(t9, p5);
            Predicate p3 = new dollar_isdigit_1(t4, p4);
            return new dollar_getLevel_1(t9, p3);
        }
    }

    /// <summary>
    /// Replaces the element after a 95: for [95, E | R1], the second argument becomes [95, 95 |
    /// T7]. T7 is the value dollar_replacement_2 gives for E, followed by the rewritten rest.
    /// </summary>
    internal sealed class dollar_changeRestOfName_2_9 : dollar_changeRestOfName_2 {
        internal static readonly IntegerTerm s1 = new IntegerTerm(95);

        /// <summary>
        /// Empty-list symbol used to wrap the element E into the one-element list t10.
        /// </summary>
        internal static readonly SymbolTerm s2 = SymbolTerm.makeSymbol("[]");

        public override Predicate exec() {
            Term t1 = engine.aregs[1].dereference();
            Term t2 = engine.aregs[2].dereference();
            cont = engine.cont;

            Term t3;
            if (t1.isList()) {
                if (!s1.unify(((ListTerm)t1).car, engine.trail)) {
                    return engine.fail();
                }
                t3 = ((ListTerm)t1).cdr.dereference();
            }
            else if (t1.isVariable()) {
                t3 = engine.makeVariable();
                if (!t1.unify(new ListTerm(s1, t3), engine.trail)) {
                    return engine.fail();
                }
            }
            else {
                return engine.fail();
            }

            Term t4, t5;
            if (t3.isList()) {
                t4 = ((ListTerm)t3).car;
                t5 = ((ListTerm)t3).cdr;
            }
            else if (t3.isVariable()) {
                t4 = engine.makeVariable();
                t5 = engine.makeVariable();
                if (!t3.unify(new ListTerm(t4, t5), engine.trail)) {
                    return engine.fail();
                }
            }
            else {
                return engine.fail();
            }

            Term t6;
            if (t2.isList()) {
                if (!s1.unify(((ListTerm)t2).car, engine.trail)) {
                    return engine.fail();
                }
                t6 = ((ListTerm)t2).cdr.dereference();
            }
            else if (t2.isVariable()) {
                t6 = engine.makeVariable();
                if (!t2.unify(new ListTerm(s1, t6), engine.trail)) {
                    return engine.fail();
                }
            }
            else {
                return engine.fail();
            }

            Term t7;
            if (t6.isList()) {
                if (!s1.unify(((ListTerm)t6).car, engine.trail)) {
                    return engine.fail();
                }
                // t7, the rest after the two leading 95 cells, is not dereferenced since it is
                // only passed to dollar_append_3.
                t7 = ((ListTerm)t6).cdr;
            }
            else if (t6.isVariable()) {
                t7 = engine.makeVariable();
                if (!t6.unify(new ListTerm(s1, t7), engine.trail)) {
                    return engine.fail();
                }
            }
            else {
                return engine.fail();
            }

            // t8 holds the level for the cut, t9 the term Name_2 relates to the one-element list
            // [E], t11 the value dollar_replacement_2 relates to t9, and t12 the rewritten rest of
            // the first list.
            Term t8 = engine.makeVariable();
            Term t9 = engine.makeVariable();
            Term t10 = new ListTerm(t4, s2);
            Term t11 = engine.makeVariable();
            Term t12 = engine.makeVariable();
            // Run order is getLevel into t8, Name_2 on t9 and [E], dollar_replacement_2 from t9 to
            // t11, cut to t8, dollar_append_3 of t11 and t12 into t7, recursion on t5 into t12,
            // then cont. t12 is a fresh variable when dollar_append_3 runs, so the recursive call
            // can fill it in afterwards.
            Predicate p7 = new dollar_changeRestOfName_2(t5, t12, cont);
            Predicate p6 = new dollar_append_3(t11, t12, t7, p7);
            Predicate p5 = new dollar_cut_1(t8, p6);
            Predicate p4 = new dollar_replacement_2(t9, t11, p5);
            Predicate p3 = new Name_2(t9, t10, p4);
            return new dollar_getLevel_1(t8, p3);
        }
    }

    /// <summary>
    /// Works like dollar_changeRestOfName_2_9 without a leading 95 in the first list: [E | R1]
    /// gives [95 | T5], with T5 the replacement for E followed by the rewritten rest. No
    /// character-class test precedes the cut.
    /// </summary>
    internal sealed class dollar_changeRestOfName_2_10 : dollar_changeRestOfName_2 {
        internal static readonly IntegerTerm s1 = new IntegerTerm(95);

        internal static readonly SymbolTerm s2 = SymbolTerm.makeSymbol("[]");

        public override Predicate exec() {
            Term t1 = engine.aregs[1].dereference();
            Term t2 = engine.aregs[2].dereference();
            cont = engine.cont;

            Term t3, t4;
            if (t1.isList()) {
                t3 = ((ListTerm)t1).car;
                t4 = ((ListTerm)t1).cdr;
            }
            else if (t1.isVariable()) {
                t3 = engine.makeVariable();
                t4 = engine.makeVariable();
                if (!t1.unify(new ListTerm(t3, t4), engine.trail)) {
                    return engine.fail();
                }
            }
            else {
                return engine.fail();
            }

            Term t5;
            // Only one 95 is required at the front of the second list here, against two in
            // dollar_changeRestOfName_2_9.
            if (t2.isList()) {
                if (!s1.unify(((ListTerm)t2).car, engine.trail)) {
                    return engine.fail();
                }
                t5 = ((ListTerm)t2).cdr;
            }
            else if (t2.isVariable()) {
                t5 = engine.makeVariable();
                if (!t2.unify(new ListTerm(s1, t5), engine.trail)) {
                    return engine.fail();
                }
            }
            else {
                return engine.fail();
            }

            // Run order is getLevel into t6, Name_2 on t7 and [E], dollar_replacement_2 from t7 to
            // t9, cut to t6, dollar_append_3 of t9 and t10 into t5, recursion on t4 into t10, then
            // cont. The cut is reached only if Name_2 and dollar_replacement_2 both succeed.
            Term t6 = engine.makeVariable();
            Term t7 = engine.makeVariable();
            Term t8 = new ListTerm(t3, s2);
            Term t9 = engine.makeVariable();
            Term t10 = engine.makeVariable();
            Predicate p7 = new dollar_changeRestOfName_2(t4, t10, cont);
            Predicate p6 = new dollar_append_3(t9, t10, t5, p7);
            Predicate p5 = new dollar_cut_1(t6, p6);
            Predicate p4 = new dollar_replacement_2(t7, t9, p5);
            Predicate p3 = new Name_2(t7, t8, p4);
            return new dollar_getLevel_1(t6, p3);
        }
    }

    /// <summary>
    /// Matches two 95 codes at the front of both lists: [95, 95 | R1] gives [95, 95 | T6], where T6
    /// is the ten codes of s20 followed by the rewritten rest. This clause has no getLevel or cut
    /// goals.
    /// </summary>
    internal sealed class dollar_changeRestOfName_2_11 : dollar_changeRestOfName_2 {
        internal static readonly IntegerTerm s1 = new IntegerTerm(95);

        /// <summary>
        /// The codes in s2 to s9 are the elements from which s20 is built, last cell first.
        /// </summary>
        internal static readonly IntegerTerm s2 = new IntegerTerm(117);

        internal static readonly IntegerTerm s3 = new IntegerTerm(110);

        internal static readonly IntegerTerm s4 = new IntegerTerm(100);

        internal static readonly IntegerTerm s5 = new IntegerTerm(101);

        internal static readonly IntegerTerm s6 = new IntegerTerm(114);

        internal static readonly IntegerTerm s7 = new IntegerTerm(115);

        internal static readonly IntegerTerm s8 = new IntegerTerm(99);

        internal static readonly IntegerTerm s9 = new IntegerTerm(111);

        internal static readonly SymbolTerm s10 = SymbolTerm
                .makeSymbol("[]");

        /// <summary>
        /// s11 is [101], and each later field prepends one code. s20 is therefore 117, 110, 100,
        /// 101, 114, 115, 99, 111, 114, 101, the same codes as s22 in dollar_changeRestOfName_2_2
        /// after its leading 95.
        /// </summary>
        internal static readonly ListTerm s11 = new ListTerm(s5, s10);

        internal static readonly ListTerm s12 = new ListTerm(s6, s11);

        internal static readonly ListTerm s13 = new ListTerm(s9, s12);

        internal static readonly ListTerm s14 = new ListTerm(s8, s13);

        internal static readonly ListTerm s15 = new ListTerm(s7, s14);

        internal static readonly ListTerm s16 = new ListTerm(s6, s15);

        internal static readonly ListTerm s17 = new ListTerm(s5, s16);

        internal static readonly ListTerm s18 = new ListTerm(s4, s17);

        internal static readonly ListTerm s19 = new ListTerm(s3, s18);

        internal static readonly ListTerm s20 = new ListTerm(s2, s19);

        public override Predicate exec() {
            Term t1 = engine.aregs[1].dereference();
            Term t2 = engine.aregs[2].dereference();
            cont = engine.cont;

            Term t3;
            if (t1.isList()) {
                if (!s1.unify(((ListTerm)t1).car, engine.trail)) {
                    return engine.fail();
                }
                t3 = ((ListTerm)t1).cdr.dereference();
            }
            else if (t1.isVariable()) {
                t3 = engine.makeVariable();
                if (!t1.unify(new ListTerm(s1, t3), engine.trail)) {
                    return engine.fail();
                }
            }
            else {
                return engine.fail();
            }

            // The second cell of the first list must also be 95; t4 is the rest after both codes
            // and is not dereferenced, since it goes straight to the recursive goal.
            Term t4;
            if (t3.isList()) {
                if (!s1.unify(((ListTerm)t3).car, engine.trail)) {
                    return engine.fail();
                }
                t4 = ((ListTerm)t3).cdr;
            }
            else if (t3.isVariable()) {
                t4 = engine.makeVariable();
                if (!t3.unify(new ListTerm(s1, t4), engine.trail)) {
                    return engine.fail();
                }
            }
            else {
                return engine.fail();
            }

            Term t5;
            if (t2.isList()) {
                if (!s1.unify(((ListTerm)t2).car, engine.trail)) {
                    return engine.fail();
                }
                t5 = ((ListTerm)t2).cdr.dereference();
            }
            else if (t2.isVariable()) {
                t5 = engine.makeVariable();
                if (!t2.unify(new ListTerm(s1, t5), engine.trail)) {
                    return engine.fail();
                }
            }
            else {
                return engine.fail();
            }

            // t5 is dereferenced above because this step tests its shape; the final tail t6 is
            // only passed to dollar_append_3.
            Term t6;
            if (t5.isList()) {
                if (!s1.unify(((ListTerm)t5).car, engine.trail)) {
                    return engine.fail();
                }
                t6 = ((ListTerm)t5).cdr;
            }
            else if (t5.isVariable()) {
                t6 = engine.makeVariable();
                if (!t5.unify(new ListTerm(s1, t6), engine.trail)) {
                    return engine.fail();
                }
            }
            else {
                return engine.fail();
            }

            // Run order is dollar_append_3 of s20 and t7 into t6, recursion on t4 into t7, then
            // cont. Example: the first argument [95, 95, E] gives [95, 95, 117, …, 101 | T], where
            // T comes from recursing on [E].
            Term t7 = engine.makeVariable();
            Predicate p4 = new dollar_changeRestOfName_2(t4, t7, cont);
            return new dollar_append_3(s20, t7, t6, p4);
        }
    }
}
