using System;
using System.Collections.Generic;
using System.IO;

namespace TALNEDEX.Psharp.Lang
{
    /// <summary>
    /// The engine: argument registers, the continuation, the trail, the choice-point stack and the
    /// clause database. solve() runs a goal to its first solution, next() asks for another one.
    /// </summary>
    public class Prolog
    {
        [ThreadStatic] internal static Prolog current;

        public Term[] aregs = new Term[256];
        public Predicate cont;
        public Trail trail = new Trail();
        /// <summary>The engine's output: the stream user_output, and write/1.</summary>
        public TextWriter output = Console.Out;

        class ChoicePoint
        {
            internal Term[] regs;
            internal Predicate cont, alt;
            internal int trailMark, b0;
        }

        readonly List<ChoicePoint> stack = new List<ChoicePoint>();
        readonly Dictionary<(string, int), List<Term>> database = new Dictionary<(string, int), List<Term>>();
        int B0;
        bool failed;

        public VariableTerm makeVariable() { return new VariableTerm(); }

        /// <summary>Records the choice-point height at predicate entry, the level a cut cuts to.</summary>
        public void setB0() { B0 = stack.Count; }
        internal int getB0() { return B0; }

        /// <summary>Drops every choice point above the given height.</summary>
        internal void cut(int level)
        {
            if (stack.Count > level) stack.RemoveRange(level, stack.Count - level);
        }

        /// <summary>Picks the code for the kind of the first argument register.</summary>
        public Predicate switch_on_term(Predicate var, Predicate @int, Predicate con, Predicate str, Predicate lis)
        {
            Term t = aregs[1].dereference();
            if (t.isVariable()) return var;
            if (t is IntegerTerm) return @int;
            if (t is SymbolTerm) return con;
            return t.isList() ? lis : str;
        }

        /// <summary>Pushes a choice point whose alternative is next, then runs p.</summary>
        public Predicate jtry(Predicate p, Predicate next)
        {
            var regs = new Term[p.arity() + 1];
            Array.Copy(aregs, regs, regs.Length);
            stack.Add(new ChoicePoint { regs = regs, cont = cont, alt = next, trailMark = trail.top, b0 = B0 });
            return p;
        }

        /// <summary>Restores the state of the last choice point, makes next its alternative, runs p.</summary>
        public Predicate retry(Predicate p, Predicate next)
        {
            restore().alt = next;
            return p;
        }

        /// <summary>Restores the state of the last choice point, pops it, runs p.</summary>
        public Predicate trust(Predicate p)
        {
            restore();
            stack.RemoveAt(stack.Count - 1);
            return p;
        }

        ChoicePoint restore()
        {
            ChoicePoint cp = stack[stack.Count - 1];
            Array.Copy(cp.regs, aregs, cp.regs.Length);
            cont = cp.cont;
            B0 = cp.b0;
            return cp;
        }

        /// <summary>Undoes the bindings made since the last choice point and returns its alternative.</summary>
        public Predicate fail()
        {
            ChoicePoint cp = stack[stack.Count - 1];
            trail.undo(cp.trailMark);
            return cp.alt;
        }

        /// <summary>
        /// Runs goal until its first solution, reached where a continuation is null; false when it
        /// has none.
        /// </summary>
        public bool solve(Predicate goal)
        {
            stack.Clear();
            trail.undo(0);
            stack.Add(new ChoicePoint { regs = new Term[0], alt = new Stop(), trailMark = 0 });
            B0 = stack.Count;
            return run(goal);
        }

        /// <summary>Backtracks into the last goal solved for its next solution; false when there is none.</summary>
        public bool next() { return run(fail()); }

        bool run(Predicate code)
        {
            Prolog outer = current;
            current = this;
            try
            {
                failed = false;
                while (code != null) code = code.exec();
                return !failed;
            }
            finally { current = outer; }
        }

        /// <summary>Ends a run that has failed: the alternative when every choice has.</summary>
        sealed class Stop : Predicate
        {
            public override Predicate exec() { current.failed = true; return null; }
            public override void setArgument(Term[] args, Predicate cont) { }
            public override int arity() { return 0; }
        }

        /// <summary>Adds a clause (H :- B), or a fact H, to the clause database.</summary>
        public void addClause(Term clause)
        {
            var key = keyOf(headOf(clause));
            if (!database.TryGetValue(key, out List<Term> list)) database[key] = list = new List<Term>();
            list.Add(clause);
        }

        /// <summary>The stored clauses of the predicate of head, in order, as they are now.</summary>
        internal Term[] clausesOf(Term head)
        {
            return database.TryGetValue(keyOf(head), out List<Term> list) ? list.ToArray() : new Term[0];
        }

        internal static Term headOf(Term clause)
        {
            clause = clause.dereference();
            return clause is StructureTerm s && s.functor == SymbolTerm.makeSymbol(":-", 2) ? s.args[0].dereference() : clause;
        }

        static (string, int) keyOf(Term head)
        {
            head = head.dereference();
            if (head is StructureTerm s) return (s.functor.name, s.args.Length);
            return head is SymbolTerm a ? (a.name, 0) : (null, -1);
        }

        /// <summary>The writer of a stream term: user_output is the engine's output.</summary>
        internal TextWriter stream(Term s)
        {
            return s.dereference() == SymbolTerm.makeSymbol("user_output") ? output : null;
        }
    }
}
