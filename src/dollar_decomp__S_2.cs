/*
 * Splits a linear-logic formula into stored resources, giving one solution for each branch of a
 * choice. Clauses 1 and 2 open up a choice, and clause 3 pushes a quantifier inside a choice.
 * Clauses 4, 5 and 15 each finish by unifying the second argument with a resource(Head, Body,
 * Vars) term. Those three share one shape: record the cut level on entry, check the head with
 * '$resource_head', cut away the remaining clauses, collect the free variables, and unify. Each
 * step is a goal wrapped around the next one, so the code builds them from the last step back to
 * the first.
 */
using TALNEDEX.Psharp.Lang;

namespace TALNEDEX.Psharp.Predicates
{
    /// <summary>
    /// '$decomp_S'(Formula, R): decomposes a linear-logic resource formula into stored resources
    /// resource(Head, Body, Vars), one for each branch of a choice (&amp;), on backtracking. Vars
    /// are the free variables of the formula that no forall(\(X, ...)) binds. A variable or a
    /// structure tries the fifteen clauses in order, an atom only the bare head of clause 15.
    /// </summary>
    public class dollar_decomp__S_2 : Predicate
    {
        /// <summary>
        /// The formula to split. It is copied into register 1, where every clause reads it.
        /// </summary>
        public Term arg1;
        /// <summary>
        /// The result, unified with a resource term by whichever clause stores one. Clauses 1 to 3
        /// pass it on unchanged.
        /// </summary>
        public Term arg2;
        /// <summary>
        /// Clauses 1 to 3 use this constructor to call the predicate again on part of the formula.
        /// They pass their own continuation, so the resource found further down becomes the answer
        /// of the original call.
        /// </summary>
        public dollar_decomp__S_2(Term arg1, Term arg2, Predicate cont)
        {
            this.arg1 = arg1;
            this.arg2 = arg2;
            this.cont = cont;
        }

        /// <summary>
        /// Used for the shared clause instances below. These read their arguments from registers 1
        /// and 2, not from fields.
        /// </summary>
        public dollar_decomp__S_2()
        {
        }

        public override void setArgument(Term[] args, Predicate cont)
        {
            this.arg1 = args[0];
            this.arg2 = args[1];
            this.cont = cont;
        }

        /// <summary>
        /// Registers 1 and 2 and engine.cont are where every clause reads its input, so they are
        /// filled before dispatch.
        /// </summary>
        public override Predicate exec()
        {
            engine.aregs[1] = arg1;
            engine.aregs[2] = arg2;
            engine.cont = cont;
            return call();
        }

        public virtual Predicate call()
        {
            engine.setB0();
            // The kinds are tested in the order var, int, con, str, lis. An integer or a list
            // fails at once. An atom needs no splitting and goes straight to clause 15. A
            // structure or an unbound formula goes through the whole chain, starting at clause 1.
            return engine.switch_on_term(dollar_decomp__S_2_var, dollar_fail_0, dollar_decomp__S_2_15, dollar_decomp__S_2_var, dollar_fail_0);
        }

        public override int arity()
        {
            return 2;
        }

        public override string ToString()
        {
            return "$decomp_S(" + this.arg1 + ", " + this.arg2 + ")";
        }

        /// <summary>
        /// The target for integers and lists in call, which no clause accepts.
        /// </summary>
        internal static readonly Predicate dollar_fail_0 = new dollar_fail_0();
        internal static readonly Predicate dollar_decomp__S_2_1 = new dollar_decomp__S_2_1();
        internal static readonly Predicate dollar_decomp__S_2_2 = new dollar_decomp__S_2_2();
        internal static readonly Predicate dollar_decomp__S_2_3 = new dollar_decomp__S_2_3();
        internal static readonly Predicate dollar_decomp__S_2_4 = new dollar_decomp__S_2_4();
        internal static readonly Predicate dollar_decomp__S_2_5 = new dollar_decomp__S_2_5();
        internal static readonly Predicate dollar_decomp__S_2_6 = new dollar_decomp__S_2_6();
        internal static readonly Predicate dollar_decomp__S_2_7 = new dollar_decomp__S_2_7();
        internal static readonly Predicate dollar_decomp__S_2_8 = new dollar_decomp__S_2_8();
        internal static readonly Predicate dollar_decomp__S_2_9 = new dollar_decomp__S_2_9();
        internal static readonly Predicate dollar_decomp__S_2_10 = new dollar_decomp__S_2_10();
        internal static readonly Predicate dollar_decomp__S_2_11 = new dollar_decomp__S_2_11();
        internal static readonly Predicate dollar_decomp__S_2_12 = new dollar_decomp__S_2_12();
        internal static readonly Predicate dollar_decomp__S_2_13 = new dollar_decomp__S_2_13();
        internal static readonly Predicate dollar_decomp__S_2_14 = new dollar_decomp__S_2_14();
        internal static readonly Predicate dollar_decomp__S_2_15 = new dollar_decomp__S_2_15();
        /// <summary>
        /// The head of the chain of clause links that call uses for structures and unbound
        /// formulas.
        /// </summary>
        internal static readonly Predicate dollar_decomp__S_2_var = new dollar_decomp__S_2_var();
    }

    internal sealed class dollar_decomp__S_2_var : dollar_decomp__S_2
    {
        internal static readonly Predicate dollar_decomp__S_2_var_1 = new dollar_decomp__S_2_var_1();

        public override Predicate exec()
        {
            // jtry runs clause 1 and leaves var_1 as the alternative to resume on backtracking.
            // Each later link retries one clause and names the next link, so backtracking walks
            // clauses 2 to 15 in order.
            return engine.jtry(dollar_decomp__S_2.dollar_decomp__S_2_1, dollar_decomp__S_2_var_1);
        }
    }
    internal sealed class dollar_decomp__S_2_var_1 : dollar_decomp__S_2
    {
        internal static readonly Predicate dollar_decomp__S_2_var_2 = new dollar_decomp__S_2_var_2();

        public override Predicate exec()
        {
            return engine.retry(dollar_decomp__S_2.dollar_decomp__S_2_2, dollar_decomp__S_2_var_2);
        }
    }
    internal sealed class dollar_decomp__S_2_var_2 : dollar_decomp__S_2
    {
        internal static readonly Predicate dollar_decomp__S_2_var_3 = new dollar_decomp__S_2_var_3();

        public override Predicate exec()
        {
            return engine.retry(dollar_decomp__S_2.dollar_decomp__S_2_3, dollar_decomp__S_2_var_3);
        }
    }
    internal sealed class dollar_decomp__S_2_var_3 : dollar_decomp__S_2
    {
        internal static readonly Predicate dollar_decomp__S_2_var_4 = new dollar_decomp__S_2_var_4();

        public override Predicate exec()
        {
            return engine.retry(dollar_decomp__S_2.dollar_decomp__S_2_4, dollar_decomp__S_2_var_4);
        }
    }
    internal sealed class dollar_decomp__S_2_var_4 : dollar_decomp__S_2
    {
        internal static readonly Predicate dollar_decomp__S_2_var_5 = new dollar_decomp__S_2_var_5();

        public override Predicate exec()
        {
            return engine.retry(dollar_decomp__S_2.dollar_decomp__S_2_5, dollar_decomp__S_2_var_5);
        }
    }
    internal sealed class dollar_decomp__S_2_var_5 : dollar_decomp__S_2
    {
        internal static readonly Predicate dollar_decomp__S_2_var_6 = new dollar_decomp__S_2_var_6();

        public override Predicate exec()
        {
            return engine.retry(dollar_decomp__S_2.dollar_decomp__S_2_6, dollar_decomp__S_2_var_6);
        }
    }
    internal sealed class dollar_decomp__S_2_var_6 : dollar_decomp__S_2
    {
        internal static readonly Predicate dollar_decomp__S_2_var_7 = new dollar_decomp__S_2_var_7();

        public override Predicate exec()
        {
            return engine.retry(dollar_decomp__S_2.dollar_decomp__S_2_7, dollar_decomp__S_2_var_7);
        }
    }
    internal sealed class dollar_decomp__S_2_var_7 : dollar_decomp__S_2
    {
        internal static readonly Predicate dollar_decomp__S_2_var_8 = new dollar_decomp__S_2_var_8();

        public override Predicate exec()
        {
            return engine.retry(dollar_decomp__S_2.dollar_decomp__S_2_8, dollar_decomp__S_2_var_8);
        }
    }
    internal sealed class dollar_decomp__S_2_var_8 : dollar_decomp__S_2
    {
        internal static readonly Predicate dollar_decomp__S_2_var_9 = new dollar_decomp__S_2_var_9();

        public override Predicate exec()
        {
            return engine.retry(dollar_decomp__S_2.dollar_decomp__S_2_9, dollar_decomp__S_2_var_9);
        }
    }
    internal sealed class dollar_decomp__S_2_var_9 : dollar_decomp__S_2
    {
        internal static readonly Predicate dollar_decomp__S_2_var_10 = new dollar_decomp__S_2_var_10();

        public override Predicate exec()
        {
            return engine.retry(dollar_decomp__S_2.dollar_decomp__S_2_10, dollar_decomp__S_2_var_10);
        }
    }
    internal sealed class dollar_decomp__S_2_var_10 : dollar_decomp__S_2
    {
        internal static readonly Predicate dollar_decomp__S_2_var_11 = new dollar_decomp__S_2_var_11();

        public override Predicate exec()
        {
            return engine.retry(dollar_decomp__S_2.dollar_decomp__S_2_11, dollar_decomp__S_2_var_11);
        }
    }
    internal sealed class dollar_decomp__S_2_var_11 : dollar_decomp__S_2
    {
        internal static readonly Predicate dollar_decomp__S_2_var_12 = new dollar_decomp__S_2_var_12();

        public override Predicate exec()
        {
            return engine.retry(dollar_decomp__S_2.dollar_decomp__S_2_12, dollar_decomp__S_2_var_12);
        }
    }
    internal sealed class dollar_decomp__S_2_var_12 : dollar_decomp__S_2
    {
        internal static readonly Predicate dollar_decomp__S_2_var_13 = new dollar_decomp__S_2_var_13();

        public override Predicate exec()
        {
            return engine.retry(dollar_decomp__S_2.dollar_decomp__S_2_13, dollar_decomp__S_2_var_13);
        }
    }
    internal sealed class dollar_decomp__S_2_var_13 : dollar_decomp__S_2
    {
        internal static readonly Predicate dollar_decomp__S_2_var_14 = new dollar_decomp__S_2_var_14();

        public override Predicate exec()
        {
            return engine.retry(dollar_decomp__S_2.dollar_decomp__S_2_14, dollar_decomp__S_2_var_14);
        }
    }
    internal sealed class dollar_decomp__S_2_var_14 : dollar_decomp__S_2
    {
        public override Predicate exec()
        {
            // trust removes the choice point before the last clause, so clause 15 runs with no
            // alternative left, and its failure fails the call.
            return engine.trust(dollar_decomp__S_2.dollar_decomp__S_2_15);
        }
    }

    /// <summary>
    /// Clause taking the first branch of a choice (A &amp; B); it has no cut, so the second branch,
    /// clause 2, stays open on backtracking.
    /// </summary>
    internal sealed class dollar_decomp__S_2_1 : dollar_decomp__S_2
    {
        public override Predicate exec()
        {
            // Both registers are dereferenced, so a formula bound through a chain of variables is
            // seen as its value.
            Term T2 = engine.aregs[1].dereference();
            Term T3 = engine.aregs[2].dereference();
            // Saved before the recursive goal is built, because that goal takes it as its
            // continuation.
            cont = engine.cont;
            Term T4;
            Term T5;
            if (T2.isStructure())
            {
                // Any other functor fails this clause, and backtracking moves on to clause 2.
                if (!object.ReferenceEquals(f1, ((StructureTerm)T2).functor))
                { return engine.fail(); }
                Term[] T6 = ((StructureTerm)T2).args;
                T4 = T6[0];
                T5 = T6[1];
            }
            else if (T2.isVariable())
            {
                // An unbound formula is bound, through the trail, to & over two fresh variables.
                // The first of them is then decomposed, and backtracking undoes the binding.
                T4 = engine.makeVariable();
                T5 = engine.makeVariable();
                Term[] T7 = { T4, T5 };
                if (!(T2.unify(new StructureTerm(f1, T7), engine.trail)))
                { return engine.fail(); }
            }
            else
            { return engine.fail(); }
            // A tail call on the left branch A, with R passed through. Example: p & q first yields
            // the resource for p. On backtracking, clause 2 yields the resource for q. A nested (p
            // & q) & r yields p, q and r in that order.
            return new dollar_decomp__S_2(T4, T3, cont);
        }

        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("&", 2);
    }

    /// <summary>
    /// Clause taking the second branch of a choice (A &amp; B).
    /// </summary>
    internal sealed class dollar_decomp__S_2_2 : dollar_decomp__S_2
    {
        public override Predicate exec()
        {
            Term T2 = engine.aregs[1].dereference();
            Term T3 = engine.aregs[2].dereference();
            cont = engine.cont;
            Term T4;
            Term T5;
            if (T2.isStructure())
            {
                if (!object.ReferenceEquals(f1, ((StructureTerm)T2).functor))
                { return engine.fail(); }
                Term[] T6 = ((StructureTerm)T2).args;
                T4 = T6[0];
                T5 = T6[1];
            }
            else if (T2.isVariable())
            {
                T4 = engine.makeVariable();
                T5 = engine.makeVariable();
                Term[] T7 = { T4, T5 };
                if (!(T2.unify(new StructureTerm(f1, T7), engine.trail)))
                { return engine.fail(); }
            }
            else
            { return engine.fail(); }
            // The same match as clause 1, but the recursion is on the right branch B. With no cut
            // in either clause, backtracking goes on into the later clauses afterwards.
            return new dollar_decomp__S_2(T5, T3, cont);
        }

        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("&", 2);
    }

    /// <summary>
    /// Clause distributing a quantifier over choice: forall(\(X, A &amp; B)) becomes
    /// forall(\(X, A)) &amp; forall(\(X, B)), which is decomposed again.
    /// </summary>
    internal sealed class dollar_decomp__S_2_3 : dollar_decomp__S_2
    {
        public override Predicate exec()
        {
            Term T2 = engine.aregs[1].dereference();
            Term T3 = engine.aregs[2].dereference();
            cont = engine.cont;
            Term T4;
            Term T5;
            Term T6;
            Term T7;
            Term T8;
            Term T9;
            Term T10;
            Term T11;
            if (T2.isStructure())
            {
                if (!object.ReferenceEquals(f1, ((StructureTerm)T2).functor))
                { return engine.fail(); }
                Term[] T12 = ((StructureTerm)T2).args;
                // The argument of forall is dereferenced because the next step matches it against
                // \.
                T4 = T12[0].dereference();
            }
            else if (T2.isVariable())
            {
                T4 = engine.makeVariable();
                Term[] T13 = { T4 };
                if (!(T2.unify(new StructureTerm(f1, T13), engine.trail)))
                { return engine.fail(); }
            }
            else
            { return engine.fail(); }
            if (T4.isStructure())
            {
                if (!object.ReferenceEquals(f2, ((StructureTerm)T4).functor))
                { return engine.fail(); }
                Term[] T14 = ((StructureTerm)T4).args;
                T5 = T14[0];
                // The body is dereferenced because the next step matches it against &.
                T6 = T14[1].dereference();
            }
            else if (T4.isVariable())
            {
                T5 = engine.makeVariable();
                T6 = engine.makeVariable();
                Term[] T15 = { T5, T6 };
                if (!(T4.unify(new StructureTerm(f2, T15), engine.trail)))
                { return engine.fail(); }
            }
            else
            { return engine.fail(); }
            if (T6.isStructure())
            {
                if (!object.ReferenceEquals(f3, ((StructureTerm)T6).functor))
                { return engine.fail(); }
                Term[] T16 = ((StructureTerm)T6).args;
                T7 = T16[0];
                T8 = T16[1];
            }
            else if (T6.isVariable())
            {
                T7 = engine.makeVariable();
                T8 = engine.makeVariable();
                Term[] T17 = { T7, T8 };
                if (!(T6.unify(new StructureTerm(f3, T17), engine.trail)))
                { return engine.fail(); }
            }
            else
            { return engine.fail(); }
            // Both branches share the quantified X, so each keeps it bound.
            Term[] T18 = { T5, T7 };
            Term[] T19 = { new StructureTerm(f2, T18) };
            // Builds forall(\(X, A)) and then forall(\(X, B)). The very same X term appears in
            // both copies, so neither branch gets a renamed binder.
            T9 = new StructureTerm(f1, T19);
            Term[] T20 = { T5, T8 };
            Term[] T21 = { new StructureTerm(f2, T20) };
            T10 = new StructureTerm(f1, T21);
            Term[] T22 = { T9, T10 };
            T11 = new StructureTerm(f3, T22);
            // The neck cut drops the later clauses for this call before recursing, so the only
            // solutions come from the rewritten formula. Example: forall(\(X, p(X) & q(X))) is
            // decomposed as forall(\(X, p(X))) & forall(\(X, q(X))). Clauses 1 and 2 then split
            // that into two solutions.
            return new dollar_neckCut_0(new dollar_decomp__S_2(T11, T3, cont));
        }

        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("forall", 1);
        internal static readonly SymbolTerm f2 = SymbolTerm.makeSymbol("\\", 2);
        internal static readonly SymbolTerm f3 = SymbolTerm.makeSymbol("&", 2);
    }

    /// <summary>
    /// Clause storing an intuitionistic implication (A =&gt; H) as resource(H, !A, Vars), with Vars
    /// the free variables of [A, H].
    /// </summary>
    internal sealed class dollar_decomp__S_2_4 : dollar_decomp__S_2
    {
        public override Predicate exec()
        {
            Term T2 = engine.aregs[1].dereference();
            Term T3 = engine.aregs[2].dereference();
            cont = engine.cont;
            Term T4;
            Term T5;
            Term T6;
            Term T7;
            Term T8;
            Term T9;
            Term T10;
            if (T2.isStructure())
            {
                if (!object.ReferenceEquals(f1, ((StructureTerm)T2).functor))
                { return engine.fail(); }
                Term[] T11 = ((StructureTerm)T2).args;
                // A is the antecedent. H is the head that the resource is stored under.
                T4 = T11[0];
                T5 = T11[1];
            }
            else if (T2.isVariable())
            {
                T4 = engine.makeVariable();
                T5 = engine.makeVariable();
                Term[] T12 = { T4, T5 };
                if (!(T2.unify(new StructureTerm(f1, T12), engine.trail)))
                { return engine.fail(); }
            }
            else
            { return engine.fail(); }
            // T6 receives the cut level that '$get_level' records when the chain starts. The later
            // '$cut' cuts back to that level.
            T6 = engine.makeVariable();
            // Builds the list [A, H] from its tail back, so the free variables of both sides are
            // collected in one pass.
            T8 = new ListTerm(T5, s2);
            T7 = new ListTerm(T4, T8);
            T9 = engine.makeVariable();
            Term[] T13 = { T4 };
            // The body of the resource is !A, the antecedent marked with !.
            T10 = new StructureTerm(f4, T13);
            Term[] T14 = { T5, T10, T9 };
            // The last step unifies R with resource(H, !A, Vars) and goes on to the caller.
            // Example: (p(Y) => q(Y)) gives resource(q(Y), !(p(Y)), Vars), with Vars holding Y.
            Predicate T15 = new dollar_unify_2(T3, new StructureTerm(f3, T14), cont);
            Predicate T16 = new dollar_freeVariables_2(T7, T9, T15);
            // The cut comes after the head check and commits to this clause. Later clauses are
            // never tried for the same implication.
            Predicate T17 = new dollar_cut_1(T6, T16);
            // The head is checked before the cut, so a rejected head leaves the later clauses
            // open, as clause 13 does.
            Predicate T18 = new dollar_resourceHead_1(T5, T17);
            // At run time the chain goes: get level, check head, cut, collect variables, unify.
            // That is the reverse of the order in which it is built.
            return new dollar_getLevel_1(T6, T18);
        }

        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("=>", 2);
        internal static readonly SymbolTerm s2 = SymbolTerm.makeSymbol("[]");
        internal static readonly SymbolTerm f3 = SymbolTerm.makeSymbol("resource", 3);
        internal static readonly SymbolTerm f4 = SymbolTerm.makeSymbol("!", 1);
    }

    /// <summary>
    /// Clause storing a quantified head forall(\(X, H)) as resource(H, true, Vars), where Vars are
    /// the free variables of H less those that X binds.
    /// </summary>
    internal sealed class dollar_decomp__S_2_5 : dollar_decomp__S_2
    {
        public override Predicate exec()
        {
            Term T2 = engine.aregs[1].dereference();
            Term T3 = engine.aregs[2].dereference();
            cont = engine.cont;
            Term T4;
            Term T5;
            Term T6;
            Term T7;
            Term T8;
            Term T9;
            Term T10;
            Term T11;
            if (T2.isStructure())
            {
                if (!object.ReferenceEquals(f1, ((StructureTerm)T2).functor))
                { return engine.fail(); }
                Term[] T12 = ((StructureTerm)T2).args;
                // Dereferenced because the next step matches it against \ to find the binder and
                // the head.
                T4 = T12[0].dereference();
            }
            else if (T2.isVariable())
            {
                T4 = engine.makeVariable();
                Term[] T13 = { T4 };
                if (!(T2.unify(new StructureTerm(f1, T13), engine.trail)))
                { return engine.fail(); }
            }
            else
            { return engine.fail(); }
            if (T4.isStructure())
            {
                if (!object.ReferenceEquals(f2, ((StructureTerm)T4).functor))
                { return engine.fail(); }
                Term[] T14 = ((StructureTerm)T4).args;
                T5 = T14[0];
                T6 = T14[1];
            }
            else if (T4.isVariable())
            {
                T5 = engine.makeVariable();
                T6 = engine.makeVariable();
                Term[] T15 = { T5, T6 };
                if (!(T4.unify(new StructureTerm(f2, T15), engine.trail)))
                { return engine.fail(); }
            }
            else
            { return engine.fail(); }
            // The cut level for this clause, filled by '$get_level' when the chain starts.
            T7 = engine.makeVariable();
            // The list [H]: free variables are taken from the head alone.
            T8 = new ListTerm(T6, s3);
            T9 = engine.makeVariable();
            T10 = engine.makeVariable();
            T11 = engine.makeVariable();
            // The body is true, so the stored resource carries no condition.
            Term[] T16 = { T6, s4, T11 };
            Predicate T17 = new dollar_unify_2(T3, new StructureTerm(f5, T16), cont);
            // Removes from T9, the free variables of H, those listed in T10, the variables the
            // binder names. What remains, T11, becomes the Vars of the resource.
            Predicate T18 = new dollar_deleteForallVars_3(T9, T10, T11, T17);
            // Gathers into T10 the variables that the binder X names, passing [] as the third
            // argument. Example: forall(\(Y, p(Y, Z))) is stored as resource(p(Y, Z), true, Vars),
            // with Vars holding Z only.
            Predicate T19 = new dollar_forallVars_3(T5, T10,
                s3, T18);
            Predicate T20 = new dollar_freeVariables_2(T8, T9, T19);
            Predicate T21 = new dollar_cut_1(T7, T20);
            // A body under the quantifier, such as B -<> H, is no head, so clauses 12 and 14
            // still get it.
            Predicate T22 = new dollar_resourceHead_1(T6, T21);
            // At run time: get level, check H, cut, collect free variables, collect the bound
            // ones, delete them, and unify.
            return new dollar_getLevel_1(T7, T22);
        }

        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("forall", 1);
        internal static readonly SymbolTerm f2 = SymbolTerm.makeSymbol("\\", 2);
        internal static readonly SymbolTerm s3 = SymbolTerm.makeSymbol("[]");
        internal static readonly SymbolTerm s4 = SymbolTerm.makeSymbol("true");
        internal static readonly SymbolTerm f5 = SymbolTerm.makeSymbol("resource", 3);
    }

    /// <summary>
    /// Base clause storing a bare head H as resource(H, true, Vars), with Vars the free variables
    /// of H.
    /// </summary>
    internal sealed class dollar_decomp__S_2_15 : dollar_decomp__S_2
    {
        public override Predicate exec()
        {
            // Any term can arrive here. An atom comes straight from call with no choice point;
            // anything else arrives after clauses 1 to 14 have been tried.
            Term T2 = engine.aregs[1].dereference();
            Term T3 = engine.aregs[2].dereference();
            cont = engine.cont;
            Term T4;
            Term T5;
            // T4 holds the cut level. T5 will hold the free variables.
            T4 = engine.makeVariable();
            T5 = engine.makeVariable();
            // Builds resource(H, true, Vars), where H is the whole formula.
            Term[] T6 = { T2, s1, T5 };
            Predicate T7 = new dollar_unify_2(T3, new StructureTerm(f2, T6), cont);
            Predicate T8 = new dollar_freeVariables_2(T2, T5, T7);
            // After the head check, the cut leaves no choice point behind, however this clause was
            // reached.
            Predicate T9 = new dollar_cut_1(T4, T8);
            // A head that '$resource_head' rejects, such as an unbound variable, a number or a
            // connective, fails here. That fails the whole call, because no clause follows.
            Predicate T10 = new dollar_resourceHead_1(T2, T9);
            // Example: p(Y, a) gives resource(p(Y, a), true, Vars), with Vars holding Y. An atom
            // such as go gives resource(go, true, Vars), with no variables in Vars.
            return new dollar_getLevel_1(T4, T10);
        }

        internal static readonly SymbolTerm s1 = SymbolTerm.makeSymbol("true");
        internal static readonly SymbolTerm f2 = SymbolTerm.makeSymbol("resource", 3);
    }
}
