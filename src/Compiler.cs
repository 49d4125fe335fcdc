using System.Collections.Generic;
using System.Linq;
using TALNEDEX.Psharp.Lang;

namespace TALNEDEX.Psharp.Predicates
{
    // The steps of the clause compiler that '$compile_pred_with_res' and '$compile_clause' call.
    // What they produce are the instructions that '$write_cs' writes (the list at the top of
    // dollar_writeCs_2).

    /// <summary>'C'(S0, X, S): the grammar terminal, S0 = [X|S].</summary>
    public class _C_3 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public Term arg3;
        public _C_3(Term a1, Term a2, Term a3, Predicate cont) { arg1 = a1; arg2 = a2; arg3 = a3; this.cont = cont; }
        public _C_3() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; arg3 = args[2]; this.cont = cont; }
        public override Predicate exec() { return arg1.unify(new ListTerm(arg2, arg3), engine.trail) ? cont : engine.fail(); }
        public override int arity() { return 3; }
        public override string ToString() { return "C(" + arg1 + ", " + arg2 + ", " + arg3 + ")"; }
    }

    /// <summary>
    /// '$transform'((H :- B), (H :- Goals)): the body as a list of goals through '$trans_body'. A
    /// cut cuts to the level read by '$get_level' first; a body that starts with the only cut
    /// has '$neck_cut' in its place.
    /// </summary>
    public class dollar_transform_2 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public dollar_transform_2(Term a1, Term a2, Predicate cont) { arg1 = a1; arg2 = a2; this.cont = cont; }
        public dollar_transform_2() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; this.cont = cont; }

        public override Predicate exec()
        {
            Term[] clause = Builtin.args(engine, arg1, neck);
            Term level = engine.makeVariable(), translated = engine.makeVariable();
            if (clause == null || !Builtin.once(new dollar_transBody_4(clause[1], level, translated, Builtin.nil, null), engine.output)) return engine.fail();
            List<Term> goals = Builtin.listItems(translated);
            Term cut = new StructureTerm(SymbolTerm.makeSymbol("$cut", 1), new[] { level });
            bool uses(IEnumerable<Term> gs) => gs.Any(g => dollar_freeVariables_2.variables(g, new List<Term>()).Contains(level.dereference()));
            if (goals.Count > 0 && Builtin.compare(goals[0], cut) == 0 && !uses(goals.Skip(1)))
                goals[0] = SymbolTerm.makeSymbol("$neck_cut");
            else if (uses(goals))
                goals.Insert(0, new StructureTerm(SymbolTerm.makeSymbol("$get_level", 1), new[] { level }));
            return new StructureTerm(neck, new[] { clause[0], Builtin.list(goals) }).unify(arg2, engine.trail) ? cont : engine.fail();
        }

        public override int arity() { return 2; }
        public override string ToString() { return "$transform(" + arg1 + ", " + arg2 + ")"; }
        internal static readonly SymbolTerm neck = SymbolTerm.makeSymbol(":-", 2);
    }

    /// <summary>
    /// '$precompile'(Head, Goals, Instrs): get(Arg, a(I)) for each argument of the head, then
    /// call(G) for each goal, a builtin goal as the runtime goals of '$precompile_builtin'.
    /// </summary>
    public class dollar_precompile_3 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public Term arg3;
        public dollar_precompile_3(Term a1, Term a2, Term a3, Predicate cont) { arg1 = a1; arg2 = a2; arg3 = a3; this.cont = cont; }
        public dollar_precompile_3() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; arg3 = args[2]; this.cont = cont; }

        public override Predicate exec()
        {
            Term head = arg1.dereference();
            List<Term> goals = Builtin.listItems(arg2);
            if (goals == null || !(head is SymbolTerm || head.isStructure())) return engine.fail();
            var instrs = new List<Term>();
            Term[] args = head is StructureTerm s ? s.args : new Term[0];
            for (int i = 0; i < args.Length; i++) instrs.Add(Compiling.make("get", args[i], Compiling.reg("a", i + 1)));
            foreach (Term g in goals) instrs.AddRange(dollar_precompileBuiltin_3.runtime(g, engine.output).Select(r => Compiling.make("call", r)));
            return Builtin.list(instrs).unify(arg3, engine.trail) ? cont : engine.fail();
        }

        public override int arity() { return 3; }
        public override string ToString() { return "$precompile(" + arg1 + ", " + arg2 + ", " + arg3 + ")"; }
    }

    /// <summary>
    /// '$compile_chunks'(Instrs, Alloc, Code, Tail): the exec body of the instructions of
    /// '$precompile', in Code-Tail. A head argument is taken apart (get_list, get_str) or unified;
    /// the arguments of the goals are built (put_var, put_list, put_str), then the goals are
    /// chained from the last, whose continuation is cont, and the first returned. Constants and
    /// ground terms are left to static registers. Alloc is [Args, Vars, Temps, Terms]: the
    /// argument registers, those of the clause's variables, the registers the body assigns
    /// before use, and term(T, R) or func(F/N, R) for each static register R.
    /// </summary>
    public class dollar_compileChunks_4 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public Term arg3;
        public Term arg4;
        public dollar_compileChunks_4(Term a1, Term a2, Term a3, Term a4, Predicate cont) { arg1 = a1; arg2 = a2; arg3 = a3; arg4 = a4; this.cont = cont; }
        public dollar_compileChunks_4() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; arg3 = args[2]; arg4 = args[3]; this.cont = cont; }

        public override Predicate exec()
        {
            List<Term> instrs = Builtin.listItems(arg1);
            if (instrs == null) return engine.fail();
            var c = new Chunks();
            var goals = new List<Term>();
            foreach (Term i in instrs.Select(t => t.dereference()))
            {
                var s = (StructureTerm)i;
                if (s.functor.name == "get") { c.args.Add(s.args[1]); c.get(s.args[0], s.args[1]); }
                else goals.Add(c.goal(s.args[0]));
            }
            Term next = SymbolTerm.makeSymbol("cont");
            for (int k = goals.Count - 1, p = 1; k >= 0; k--, p++)
            {
                Term reg = Compiling.reg("p", p);
                c.code.Add(Compiling.make("put_cont", goals[k], next, reg));
                next = reg;
            }
            c.code.Add(Compiling.make("execute", next));
            Term alloc = Builtin.list(new[] { Builtin.list(c.args), Builtin.list(c.vars.Values), Builtin.list(c.temps), Builtin.list(c.terms) });
            return alloc.unify(arg2, engine.trail) && Builtin.list(c.code, arg4).unify(arg3, engine.trail) ? cont : engine.fail();
        }

        public override int arity() { return 4; }
        public override string ToString() { return "$compile_chunks(" + arg1 + ", " + arg2 + ", " + arg3 + ", " + arg4 + ")"; }

        /// <summary>The code of one clause as it is made: its registers, statements and static terms.</summary>
        sealed class Chunks
        {
            internal readonly Dictionary<Term, Term> vars = new Dictionary<Term, Term>();
            internal readonly List<Term> args = new List<Term>(), temps = new List<Term>(), code = new List<Term>(), terms = new List<Term>();
            int x, y;

            /// <summary>The code that matches the term t of the head with the register reg.</summary>
            internal void get(Term t, Term reg)
            {
                t = t.dereference();
                if (t.isVariable())
                {
                    if (vars.TryGetValue(t, out Term seen)) code.Add(Compiling.make("unify", reg, seen));
                    else vars[t] = reg;
                }
                else if (ground(t)) code.Add(Compiling.make("unify", term(t), reg));
                else if (t is ListTerm l)
                {
                    Term car = temp(), cdr = temp();
                    code.Add(Compiling.make("get_list", reg, car, cdr));
                    get(l.car, car);
                    get(l.cdr, cdr);
                }
                else
                {
                    var s = (StructureTerm)t;
                    Term[] regs = s.args.Select(a => temp()).ToArray();
                    code.Add(Compiling.make("get_str", reg, functor(s), Builtin.list(regs)));
                    for (int i = 0; i < regs.Length; i++) get(s.args[i], regs[i]);
                }
            }

            /// <summary>The register that holds the term t of a goal, with the code that builds it.</summary>
            Term put(Term t)
            {
                t = t.dereference();
                if (t.isVariable())
                {
                    if (vars.TryGetValue(t, out Term seen)) return seen;
                    Term v = vars[t] = Compiling.reg("x", ++x);
                    code.Add(Compiling.make("put_var", v));
                    return v;
                }
                if (ground(t)) return term(t);
                Term r;
                if (t is ListTerm l)
                {
                    Term car = put(l.car), cdr = put(l.cdr);
                    code.Add(Compiling.make("put_list", car, cdr, r = Compiling.reg("x", ++x)));
                    return r;
                }
                var s = (StructureTerm)t;
                Term args = Builtin.list(s.args.Select(put).ToList()), h = Compiling.reg("y", ++y);
                code.Add(Compiling.make("put_str_args", args, h));
                code.Add(Compiling.make("put_str", functor(s), h, r = Compiling.reg("x", ++x)));
                return r;
            }

            /// <summary>The goal with registers for its arguments.</summary>
            internal Term goal(Term g)
            {
                g = g.dereference();
                return g is StructureTerm s ? new StructureTerm(s.functor, s.args.Select(put).ToArray()) : g;
            }

            Term temp()
            {
                Term r = Compiling.reg("x", ++x);
                temps.Add(r);
                return r;
            }

            /// <summary>A static register, not yet named, for a constant or a ground term.</summary>
            Term term(Term t)
            {
                Term r = new VariableTerm();
                terms.Add(Compiling.make("term", t, r));
                return r;
            }

            Term functor(StructureTerm s)
            {
                Term r = new VariableTerm();
                terms.Add(Compiling.make("func", Compiling.make("/", SymbolTerm.makeSymbol(s.functor.name), new IntegerTerm(s.args.Length)), r));
                return r;
            }

            static bool ground(Term t) { return dollar_freeVariables_2.variables(t, new List<Term>()).Count == 0; }
        }
    }

    /// <summary>
    /// '$pickup_ground'(Terms, Grounds, Tail): the static registers of Terms, each term once: a
    /// register of a term met before is the same register.
    /// </summary>
    public class dollar_pickupGround_3 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public Term arg3;
        public dollar_pickupGround_3(Term a1, Term a2, Term a3, Predicate cont) { arg1 = a1; arg2 = a2; arg3 = a3; this.cont = cont; }
        public dollar_pickupGround_3() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; arg3 = args[2]; this.cont = cont; }

        public override Predicate exec()
        {
            List<Term> terms = Builtin.listItems(arg1);
            if (terms == null) return engine.fail();
            var once = new List<StructureTerm>();
            foreach (StructureTerm t in terms.Select(t => t.dereference()))
            {
                StructureTerm seen = once.FirstOrDefault(o => o.functor == t.functor && Builtin.compare(o.args[0], t.args[0]) == 0);
                if (seen == null) once.Add(t);
                else if (!seen.args[1].unify(t.args[1], engine.trail)) return engine.fail();
            }
            return Builtin.list(once, arg3).unify(arg2, engine.trail) ? cont : engine.fail();
        }

        public override int arity() { return 3; }
        public override string ToString() { return "$pickup_ground(" + arg1 + ", " + arg2 + ", " + arg3 + ")"; }
    }

    /// <summary>
    /// '$gen_static_terms'(Grounds, Alloc, Out, Decls, Tail): names the static registers of
    /// Grounds, s(I) for terms, f(I) for functors and h(I) for argument arrays, and declares them
    /// in Decls-Tail, each part of a term before the term and once. Out is Alloc with its
    /// registers named.
    /// </summary>
    public class dollar_genStaticTerms_5 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public Term arg3;
        public Term arg4;
        public Term arg5;
        public dollar_genStaticTerms_5(Term a1, Term a2, Term a3, Term a4, Term a5, Predicate cont) { arg1 = a1; arg2 = a2; arg3 = a3; arg4 = a4; arg5 = a5; this.cont = cont; }
        public dollar_genStaticTerms_5() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; arg3 = args[2]; arg4 = args[3]; arg5 = args[4]; this.cont = cont; }

        public override Predicate exec()
        {
            List<Term> grounds = Builtin.listItems(arg1);
            if (grounds == null) return engine.fail();
            var g = new Statics();
            foreach (StructureTerm t in grounds.Select(t => t.dereference()))
            {
                Term reg = t.functor.name == "func" ? g.functor(t.args[0]) : g.declare(t.args[0]);
                if (!reg.unify(t.args[1], engine.trail)) return engine.fail();
            }
            return arg2.unify(arg3, engine.trail) && Builtin.list(g.decls, arg5).unify(arg4, engine.trail) ? cont : engine.fail();
        }

        /// <summary>The static registers named so far, of terms and of functors, and their declarations.</summary>
        sealed class Statics
        {
            readonly List<(Term term, Term reg)> terms = new List<(Term, Term)>(), functors = new List<(Term, Term)>();
            internal readonly List<Term> decls = new List<Term>();
            int n;

            internal Term declare(Term t)
            {
                t = t.dereference();
                var seen = terms.FirstOrDefault(d => Builtin.compare(d.term, t) == 0);
                if (seen.reg != null) return seen.reg;
                Term r;
                if (t is ListTerm l)
                {
                    Term car = declare(l.car), cdr = declare(l.cdr);
                    decls.Add(Compiling.make("put_static_list", car, cdr, r = Compiling.reg("s", ++n)));
                }
                else if (t is StructureTerm s)
                {
                    Term f = functor(Compiling.make("/", SymbolTerm.makeSymbol(s.functor.name), new IntegerTerm(s.args.Length)));
                    Term args = Builtin.list(s.args.Select(declare).ToList()), h = Compiling.reg("h", ++n);
                    decls.Add(Compiling.make("put_static_str_args", args, h));
                    decls.Add(Compiling.make("put_static_str", f, h, r = Compiling.reg("s", ++n)));
                }
                else decls.Add(Compiling.make(t is IntegerTerm ? "put_static_int" : "put_static_con", t, r = Compiling.reg("s", ++n)));
                terms.Add((t, r));
                return r;
            }

            internal Term functor(Term fn)
            {
                var seen = functors.FirstOrDefault(d => Builtin.compare(d.term, fn) == 0);
                if (seen.reg != null) return seen.reg;
                Term r = Compiling.reg("f", ++n);
                decls.Add(Compiling.make("put_static_func", fn, r));
                functors.Add((fn, r));
                return r;
            }
        }

        public override int arity() { return 5; }
        public override string ToString() { return "$gen_static_terms(" + arg1 + ", " + arg2 + ", " + arg3 + ", " + arg4 + ", " + arg5 + ")"; }
    }

    /// <summary>
    /// '$gather_static_res_pred'(Code, Decls): the static instances that the code's choice
    /// instructions (try, retry, trust) name, each once; [] when there are none.
    /// </summary>
    public class dollar_gatherStaticResPred_2 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public dollar_gatherStaticResPred_2(Term a1, Term a2, Predicate cont) { arg1 = a1; arg2 = a2; this.cont = cont; }
        public dollar_gatherStaticResPred_2() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; this.cont = cont; }

        public override Predicate exec()
        {
            List<Term> code = Builtin.listItems(arg1);
            if (code == null) return engine.fail();
            var labels = new List<Term>();
            foreach (Term i in code.Select(t => t.dereference()))
                if (i is StructureTerm s && (s.functor.name == "try" || s.functor.name == "retry" || s.functor.name == "trust"))
                    labels.AddRange(s.args.Where(l => !labels.Any(seen => Builtin.compare(seen, l) == 0)));
            return Builtin.list(labels.Select(l => Compiling.make("put_static_pred", l))).unify(arg2, engine.trail) ? cont : engine.fail();
        }

        public override int arity() { return 2; }
        public override string ToString() { return "$gather_static_res_pred(" + arg1 + ", " + arg2 + ")"; }
    }

    /// <summary>
    /// '$generate_root_with_res'(Clauses, F/N, Code, Tail): the predicate's own class, when the
    /// clauses are not one (the class of one clause is its own). Its call() dispatches on the
    /// kind of the first argument to the clauses whose first head argument can match it: to
    /// fail/0, to one clause, or to the dispatch classes K, K_1, ... that try them in order, the
    /// first with try and the last with trust. It holds the static instances of the clause and
    /// dispatch classes.
    /// </summary>
    public class dollar_generateRootWithRes_4 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public Term arg3;
        public Term arg4;
        public dollar_generateRootWithRes_4(Term a1, Term a2, Term a3, Term a4, Predicate cont) { arg1 = a1; arg2 = a2; arg3 = a3; arg4 = a4; this.cont = cont; }
        public dollar_generateRootWithRes_4() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; arg3 = args[2]; arg4 = args[3]; this.cont = cont; }

        static readonly string[] kinds = { "var", "int", "con", "str", "lis" };

        public override Predicate exec()
        {
            List<Term> clauses = Builtin.listItems(arg1);
            Term[] p = Builtin.args(engine, arg2, dollar_createClassName_2.slash);
            if (clauses == null || p == null || !(p[1].dereference() is IntegerTerm n)) return engine.fail();
            var code = new List<Term>();
            if (clauses.Count != 1)
            {
                var root = new Root(arg2);
                var all = Enumerable.Range(1, clauses.Count).ToList();
                Term dispatch;
                if (clauses.Count == 0) dispatch = Compiling.make("cs_code", SymbolTerm.makeSymbol("        return engine.fail();"));
                else if (n.value == 0)
                {
                    root.target("var", all);
                    dispatch = root.choice("var", all, 0);
                }
                else
                {
                    var targets = new Term[kinds.Length];
                    for (int k = 0; k < kinds.Length; k++)
                    {
                        var tried = all.Where(i => k == 0 || kind(clauses[i - 1]) == "var" || kind(clauses[i - 1]) == kinds[k]).ToList();
                        targets[k] = tried.Count == clauses.Count && k > 0 ? targets[0] : root.target(kinds[k], tried);
                    }
                    dispatch = Compiling.make("switch_on_term", targets);
                }
                code.Add(Compiling.make(":", root.label(SymbolTerm.makeSymbol("top")), Builtin.nil));
                code.Add(Compiling.make("call_method", arg2, dispatch));
                code.AddRange(all.Select(i => Compiling.make("put_static_pred", root.label(new IntegerTerm(i)))));
                code.AddRange(root.statics.Select(l => Compiling.make("put_static_pred", l)));
                code.AddRange(root.chains);
            }
            return Builtin.list(code, arg4).unify(arg3, engine.trail) ? cont : engine.fail();
        }

        /// <summary>The static instances and dispatch classes of the class of F/N, as they are made.</summary>
        sealed class Root
        {
            internal readonly List<Term> statics = new List<Term>(), chains = new List<Term>();
            readonly Term fn;
            internal Root(Term fn) { this.fn = fn; }

            internal Term label(Term k) { return Compiling.make("+", fn, k); }

            static Term key(string name, int j) { return SymbolTerm.makeSymbol(j == 0 ? name : name + "_" + j); }

            Term step(string name, int j) { return label(key(name, j)); }

            /// <summary>Where a call of this kind goes: fail/0, the one clause it can match, or the first of a chain.</summary>
            internal Term target(string name, List<int> tried)
            {
                if (tried.Count == 0)
                {
                    Term fail = Compiling.make("/", SymbolTerm.makeSymbol("fail"), new IntegerTerm(0));
                    if (!statics.Any(l => Builtin.compare(l, fail) == 0)) statics.Insert(0, fail);
                    return fail;
                }
                if (tried.Count == 1) return label(new IntegerTerm(tried[0]));
                for (int j = 0; j < tried.Count; j++)
                {
                    statics.Add(step(name, j));
                    chains.Add(Compiling.make(":", step(name, j), Builtin.nil));
                    chains.Add(Compiling.make("exec_method", fn, Builtin.list(new[] { Builtin.nil, Builtin.nil }), key(name, j), Builtin.list(new[] { choice(name, tried, j) })));
                }
                return step(name, 0);
            }

            /// <summary>The choice of step j of a chain: try the first clause, retry the next ones, trust the last.</summary>
            internal Term choice(string name, List<int> tried, int j)
            {
                Term clause = label(new IntegerTerm(tried[j]));
                if (j == tried.Count - 1) return Compiling.make("trust", clause);
                return Compiling.make(j == 0 ? "try" : "retry", clause, step(name, j + 1));
            }
        }

        /// <summary>The kind of the first head argument of a clause (H :- B), or of a fact H, which '$compile_clause' reports.</summary>
        static string kind(Term clause)
        {
            Term head = Prolog.headOf(clause);
            Term a = ((StructureTerm)head).args[0].dereference();
            return a.isVariable() ? "var" : a is IntegerTerm ? "int" : a is SymbolTerm ? "con" : a.isList() ? "lis" : "str";
        }

        public override int arity() { return 4; }
        public override string ToString() { return "$generate_root_with_res(" + arg1 + ", " + arg2 + ", " + arg3 + ", " + arg4 + ")"; }
    }

    /// <summary>
    /// '$compile_pred0'(Clauses, F/N, K, Code, Tail): each clause, numbered from K, as the class
    /// of clause K: its label, the clause as a comment, its static declarations and its exec.
    /// </summary>
    public class dollar_compilePred0_5 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public Term arg3;
        public Term arg4;
        public Term arg5;
        public dollar_compilePred0_5(Term a1, Term a2, Term a3, Term a4, Term a5, Predicate cont) { arg1 = a1; arg2 = a2; arg3 = a3; arg4 = a4; arg5 = a5; this.cont = cont; }
        public dollar_compilePred0_5() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; arg3 = args[2]; arg4 = args[3]; arg5 = args[4]; this.cont = cont; }

        public override Predicate exec()
        {
            List<Term> clauses = Builtin.listItems(arg1);
            if (clauses == null || !(arg3.dereference() is IntegerTerm k)) return engine.fail();
            // The goals compile each clause in turn; the code is built from the last clause back.
            Predicate goals = cont;
            Term code = arg5;
            for (int i = clauses.Count - 1; i >= 0; i--)
            {
                Term number = new IntegerTerm(k.value + i);
                Term copy = engine.makeVariable(), decls = engine.makeVariable(), gathered = engine.makeVariable();
                Term args = engine.makeVariable(), temps = engine.makeVariable(), body = engine.makeVariable();
                Term info = Builtin.list(new[] { args, engine.makeVariable(), temps });
                code = Builtin.list(new[]
                {
                    Compiling.make(":", Compiling.make("+", arg2, number), Builtin.nil),
                    Compiling.make("comment", copy), gathered, decls,
                    Compiling.make("exec_method", arg2, Builtin.list(new[] { args, temps }), number, body)
                }, code);
                goals = new dollar_copyTerm_2(clauses[i], copy,
                    new dollar_compileClause_5(clauses[i], decls, info, body, Builtin.nil, new dollar_gatherStaticResPred_2(body, gathered, goals)));
            }
            return code.unify(arg4, engine.trail) ? goals : engine.fail();
        }

        public override int arity() { return 5; }
        public override string ToString() { return "$compile_pred0(" + arg1 + ", " + arg2 + ", " + arg3 + ", " + arg4 + ", " + arg5 + ")"; }
    }

    /// <summary>Terms that the compiler's steps make.</summary>
    static class Compiling
    {
        internal static Term make(string name, params Term[] args)
        {
            return new StructureTerm(SymbolTerm.makeSymbol(name, args.Length), args);
        }

        internal static Term reg(string kind, int i) { return make(kind, new IntegerTerm(i)); }
    }
}
