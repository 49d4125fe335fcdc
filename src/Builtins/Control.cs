using System;
using System.Collections.Generic;
using System.Linq;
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
    /// matching clause in turn, on backtracking). Any other goal is translated as compiled code is,
    /// by '$trans_body' and '$precompile_builtin', and each goal that comes out runs through the
    /// class named after it by '$change_name'; a cut in the goal cuts back to the call, and one in
    /// the body of a stored clause cuts the clauses after it.
    /// </summary>
    public class dollar_call_1 : Predicate
    {
        public Term arg1;
        /// <summary>The level a cut cuts back to, when the goal is a part of a conjunction or a clause body.</summary>
        internal Term level;
        public dollar_call_1(Term a1, Predicate cont) { arg1 = a1; this.cont = cont; }
        public dollar_call_1() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; this.cont = cont; }

        public override Predicate exec()
        {
            Term goal = arg1.dereference();
            if (goal.isVariable()) return engine.fail();
            if (goal == SymbolTerm.makeSymbol("true")) return cont;
            engine.setB0();
            Term cut = level ?? new IntegerTerm(engine.getB0());
            if (goal is StructureTerm s && s.functor == SymbolTerm.makeSymbol(",", 2))
                return new dollar_call_1(s.args[0], new dollar_call_1(s.args[1], cont) { level = cut }) { level = cut };
            if (engine.clausesOf(goal).Length > 0)
            {
                Term body = engine.makeVariable();
                return new Clause_2(goal, body, new dollar_call_1(body, cont) { level = new IntegerTerm(engine.getB0()) });
            }
            Term goals = engine.makeVariable();
            if (!Builtin.once(new dollar_transBody_4(goal, cut, goals, Builtin.nil, null), engine.output)) return engine.fail();
            Predicate code = cont;
            foreach (Term g in Enumerable.Reverse(Builtin.listItems(goals)))
            {
                var steps = dollar_precompileBuiltin_3.runtime(g, engine.output);
                for (int i = steps.Count - 1; i >= 0; i--)
                    if (!resolve(steps[i].dereference(), ref code)) return engine.fail();
            }
            return code;
        }

        static readonly Dictionary<string, Type> classes = new Dictionary<string, Type>();

        /// <summary>
        /// Puts the goal before code: through the clause database, or the class of its name; false
        /// when it has neither.
        /// </summary>
        bool resolve(Term goal, ref Predicate code)
        {
            if (engine.clausesOf(goal).Length > 0)
            {
                code = new dollar_call_1(goal, code);
                return true;
            }
            Term[] args = goal is StructureTerm s ? s.args : new Term[0];
            string name = "TALNEDEX.Psharp.Predicates." + dollar_createClassName_2.ofGoal(goal);
            Type type;
            lock (classes)
                if (!classes.TryGetValue(name, out type))
                    classes[name] = type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(t => t != null);
            if (type == null) return false;
            var p = (Predicate)Activator.CreateInstance(type);
            p.setArgument(args, code);
            code = p;
            return true;
        }

        public override int arity() { return 1; }
        public override string ToString() { return "call(" + arg1 + ")"; }
    }

    /// <summary>'$if_then_else'(C, T, E): T after the first solution of C, or E when C has none.</summary>
    public class dollar_ifThenElse_3 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public Term arg3;
        public dollar_ifThenElse_3(Term a1, Term a2, Term a3, Predicate cont) { arg1 = a1; arg2 = a2; arg3 = a3; this.cont = cont; }
        public dollar_ifThenElse_3() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; arg3 = args[2]; this.cont = cont; }

        public override Predicate exec()
        {
            engine.setB0();
            Term level = new IntegerTerm(engine.getB0());
            return engine.jtry(new dollar_call_1(arg1, new dollar_cut_1(level, new dollar_call_1(arg2, cont))),
                               new Last(new dollar_call_1(arg3, cont)));
        }

        public override int arity() { return 3; }
        public override string ToString() { return "$if_then_else(" + arg1 + ", " + arg2 + ", " + arg3 + ")"; }
    }

    /// <summary>'$or'(A, B): the solutions of A, then those of B.</summary>
    public class dollar_or_2 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public dollar_or_2(Term a1, Term a2, Predicate cont) { arg1 = a1; arg2 = a2; this.cont = cont; }
        public dollar_or_2() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; this.cont = cont; }

        public override Predicate exec()
        {
            return engine.jtry(new dollar_call_1(arg1, cont), new Last(new dollar_call_1(arg2, cont)));
        }

        public override int arity() { return 2; }
        public override string ToString() { return "$or(" + arg1 + ", " + arg2 + ")"; }
    }

    /// <summary>'$not'(G): succeeds, binding nothing, when G has no solution.</summary>
    public class dollar_not_1 : Predicate
    {
        public Term arg1;
        public dollar_not_1(Term a1, Predicate cont) { arg1 = a1; this.cont = cont; }
        public dollar_not_1() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; this.cont = cont; }

        public override Predicate exec()
        {
            engine.setB0();
            Term level = new IntegerTerm(engine.getB0());
            return engine.jtry(new dollar_call_1(arg1, new dollar_cut_1(level, new dollar_fail_0(null))), new Last(cont));
        }

        public override int arity() { return 1; }
        public override string ToString() { return "$not(" + arg1 + ")"; }
    }

    /// <summary>The last alternative of a choice: drops the choice point, then runs its goal.</summary>
    sealed class Last : Predicate
    {
        readonly Predicate goal;
        public Last(Predicate goal) { this.goal = goal; }
        public override Predicate exec() { return engine.trust(goal); }
        public override void setArgument(Term[] args, Predicate cont) { }
        public override int arity() { return 0; }
    }
}
