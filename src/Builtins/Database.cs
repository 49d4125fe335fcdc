using System.Collections.Generic;
using TALNEDEX.Psharp.Lang;

namespace TALNEDEX.Psharp.Predicates
{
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
                Term c = clause.copy(new Dictionary<VariableTerm, Term>());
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
