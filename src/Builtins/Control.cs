using TALNEDEX.Psharp.Lang;

namespace TALNEDEX.Psharp.Predicates
{
    /// <summary>fail/0: always fails. Without a continuation it serves as a shared "fail" alternative.</summary>
    public class dollar_fail_0 : Predicate
    {
        public dollar_fail_0(Predicate cont) { this.cont = cont; }
        public dollar_fail_0() { }
        public override void setArgument(Term[] args, Predicate cont) { this.cont = cont; }
        public override Predicate exec() { return engine.fail(); }
        public override int arity() { return 0; }
        public override string ToString() { return "fail"; }
    }

    /// <summary>A cut right after the head: back to the level recorded at predicate entry.</summary>
    public class dollar_neckCut_0 : Predicate
    {
        public dollar_neckCut_0(Predicate cont) { this.cont = cont; }
        public dollar_neckCut_0() { }
        public override void setArgument(Term[] args, Predicate cont) { this.cont = cont; }

        public override Predicate exec()
        {
            engine.cut(engine.getB0());
            return cont;
        }

        public override int arity() { return 0; }
        public override string ToString() { return "$neck_cut"; }
    }

    /// <summary>'$get_level'(L): L is the choice-point level recorded at predicate entry.</summary>
    public class dollar_getLevel_1 : Predicate
    {
        public Term arg1;
        public dollar_getLevel_1(Term a1, Predicate cont) { arg1 = a1; this.cont = cont; }
        public dollar_getLevel_1() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; this.cont = cont; }

        public override Predicate exec()
        {
            return arg1.unify(new IntegerTerm(engine.getB0()), engine.trail) ? cont : engine.fail();
        }

        public override int arity() { return 1; }
        public override string ToString() { return "$get_level(" + arg1 + ")"; }
    }

    /// <summary>'$cut'(L): drops every choice point made since level L.</summary>
    public class dollar_cut_1 : Predicate
    {
        public Term arg1;
        public dollar_cut_1(Term a1, Predicate cont) { arg1 = a1; this.cont = cont; }
        public dollar_cut_1() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; this.cont = cont; }

        public override Predicate exec()
        {
            engine.cut(((IntegerTerm)arg1.dereference()).value);
            return cont;
        }

        public override int arity() { return 1; }
        public override string ToString() { return "$cut(" + arg1 + ")"; }
    }

    /// <summary>
    /// call/1: runs true, a conjunction, or a goal whose clauses are in the clause database (each
    /// matching clause in turn, on backtracking).
    /// </summary>
    public class dollar_call_1 : Predicate
    {
        public Term arg1;
        public dollar_call_1(Term a1, Predicate cont) { arg1 = a1; this.cont = cont; }
        public dollar_call_1() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; this.cont = cont; }

        public override Predicate exec()
        {
            Term goal = arg1.dereference();
            if (goal == SymbolTerm.makeSymbol("true")) return cont;
            if (goal is StructureTerm s && s.functor == SymbolTerm.makeSymbol(",", 2))
                return new dollar_call_1(s.args[0], new dollar_call_1(s.args[1], cont));
            if (engine.clausesOf(goal).Length == 0) return engine.fail();
            Term body = engine.makeVariable();
            return new Clause_2(goal, body, new dollar_call_1(body, cont));
        }

        public override int arity() { return 1; }
        public override string ToString() { return "call(" + arg1 + ")"; }
    }

    /// <summary>
    /// clause/2: Head :- Body for each stored clause whose head unifies with Head, a fresh copy each,
    /// in order on backtracking. A fact has the body true.
    /// </summary>
    public class Clause_2 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public Clause_2(Term a1, Term a2, Predicate cont) { arg1 = a1; arg2 = a2; this.cont = cont; }
        public Clause_2() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; this.cont = cont; }

        public override Predicate exec()
        {
            Term[] clauses = engine.clausesOf(arg1);
            if (clauses.Length == 0) return engine.fail();
            engine.aregs[1] = arg1;
            engine.aregs[2] = arg2;
            engine.cont = cont;
            if (clauses.Length == 1) return new Try(clauses[0]);
            return engine.jtry(new Try(clauses[0]), new Next(clauses, 1));
        }

        public override int arity() { return 2; }
        public override string ToString() { return "clause(" + arg1 + ", " + arg2 + ")"; }

        /// <summary>Unifies the registers with a copy of one clause.</summary>
        sealed class Try : Clause_2
        {
            readonly Term clause;
            public Try(Term clause) { this.clause = clause; }

            public override Predicate exec()
            {
                Term c = clause.copy(new System.Collections.Generic.Dictionary<VariableTerm, Term>());
                Term head = Prolog.headOf(c);
                Term body = ReferenceEquals(head, c) ? SymbolTerm.makeSymbol("true") : ((StructureTerm)c).args[1];
                if (!head.unify(engine.aregs[1], engine.trail) || !body.unify(engine.aregs[2], engine.trail)) return engine.fail();
                return engine.cont;
            }
        }

        /// <summary>The alternative that tries clause i, and leaves the rest for later.</summary>
        sealed class Next : Clause_2
        {
            readonly Term[] clauses;
            readonly int i;
            public Next(Term[] clauses, int i) { this.clauses = clauses; this.i = i; }

            public override Predicate exec()
            {
                if (i == clauses.Length - 1) return engine.trust(new Try(clauses[i]));
                return engine.retry(new Try(clauses[i]), new Next(clauses, i + 1));
            }
        }
    }
}
