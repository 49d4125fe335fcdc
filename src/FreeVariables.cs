/*
 * Collects the unbound variables of terms and builds variable lists around quantifier parts. All
 * three predicates share one recursive walk, variables(). $free_variables starts it from an empty
 * list, $forall_vars seeds it with an accumulator, and $delete_forall_vars uses it to find the
 * variables to drop. Each exec turns its result into a list term and unifies that with its output
 * argument, and otherwise calls engine.fail() to backtrack.
 */
using System.Collections.Generic;
using System.Linq;
using TALNEDEX.Psharp.Lang;

namespace TALNEDEX.Psharp.Predicates
{
    /// <summary>'$free_variables'(Term, Vars): the distinct unbound variables of Term, in order of first appearance.</summary>
    public class dollar_freeVariables_2 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public dollar_freeVariables_2(Term a1, Term a2, Predicate cont) { arg1 = a1; arg2 = a2; this.cont = cont; }
        public dollar_freeVariables_2() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; this.cont = cont; }

        public override Predicate exec()
        {
            // Starting from an empty list, the walk yields the variables in order of first
            // appearance: for f(X, [Y, X]) the result is [X, Y].
            return Builtin.list(variables(arg1, new List<Term>())).unify(arg2, engine.trail) ? cont : engine.fail();
        }

        public override int arity() { return 2; }
        public override string ToString() { return "$free_variables(" + arg1 + ", " + arg2 + ")"; }

        /// <summary>Adds the unbound variables of t that vars does not hold yet.</summary>
        internal static List<Term> variables(Term t, List<Term> vars)
        {
            t = t.dereference();
            // Contains falls back to reference equality because VariableTerm does not override
            // Equals, so a variable already listed is skipped by identity. Atoms and integers add
            // nothing.
            if (t.isVariable() && !vars.Contains(t)) vars.Add(t);
            else if (t is ListTerm l) { variables(l.car, vars); variables(l.cdr, vars); }
            else if (t is StructureTerm s) foreach (Term a in s.args) variables(a, vars);
            // The list passed in is filled in place and returned, which lets a caller seed it with
            // variables that must not be added again.
            return vars;
        }
    }

    /// <summary>'$forall_vars'(X, Vars, Acc): Vars is Acc with the variables of the quantifier part X added.</summary>
    public class dollar_forallVars_3 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public Term arg3;
        public dollar_forallVars_3(Term a1, Term a2, Term a3, Predicate cont) { arg1 = a1; arg2 = a2; arg3 = a3; this.cont = cont; }
        public dollar_forallVars_3() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; arg3 = args[2]; this.cont = cont; }

        public override Predicate exec()
        {
            List<Term> acc = Builtin.listItems(arg3);
            if (acc == null) return engine.fail();
            // Accumulator items are dereferenced before seeding because the walk compares against
            // dereferenced variables. An entry that is a variable bound to another variable would
            // otherwise not match, and that variable would be listed twice. Acc's variables keep
            // their order and come first.
            var vars = dollar_freeVariables_2.variables(arg1, acc.Select(v => v.dereference()).ToList());
            return Builtin.list(vars).unify(arg2, engine.trail) ? cont : engine.fail();
        }

        public override int arity() { return 3; }
        public override string ToString() { return "$forall_vars(" + arg1 + ", " + arg2 + ", " + arg3 + ")"; }
    }

    /// <summary>
    /// '$delete_forall_vars'(All, Quantified, Rest): All less the variables of Quantified, compared
    /// as the same variable, not by unification.
    /// </summary>
    public class dollar_deleteForallVars_3 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public Term arg3;
        public dollar_deleteForallVars_3(Term a1, Term a2, Term a3, Predicate cont) { arg1 = a1; arg2 = a2; arg3 = a3; this.cont = cont; }
        public dollar_deleteForallVars_3() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; arg3 = args[2]; this.cont = cont; }

        public override Predicate exec()
        {
            List<Term> all = Builtin.listItems(arg1);
            if (all == null) return engine.fail();
            var quantified = dollar_freeVariables_2.variables(arg2, new List<Term>());
            // Each item of All is dereferenced only for the test and is kept as it was in Rest.
            // For All [X, Y, Z] and Quantified g(Y), Rest is [X, Z].
            var rest = all.Where(v => !quantified.Contains(v.dereference()));
            return Builtin.list(rest).unify(arg3, engine.trail) ? cont : engine.fail();
        }

        public override int arity() { return 3; }
        public override string ToString() { return "$delete_forall_vars(" + arg1 + ", " + arg2 + ", " + arg3 + ")"; }
    }
}
