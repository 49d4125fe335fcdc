/*
 * Checks the clause and predicate compiler by printing what it produces and comparing strings.
 * Compile and CompilePred run a compile predicate with a Found continuation, which copies the
 * printed results at the moment of success; after that the bindings may be undone. The tests cover
 * the dispatch code for a whole predicate, head matching, cut, builtin bodies, static declarations
 * of ground terms shared across a clause, and the message printed when a clause cannot be
 * compiled.
 */
using System.IO;
using System.Linq;
using TALNEDEX.Psharp.Lang;
using TALNEDEX.Psharp.Predicates;
using Xunit;
using static TALNEDEX.Psharp.Tests.T;

namespace TALNEDEX.Psharp.Tests
{
    public class CompilerTests
    {
        readonly Prolog engine = new Prolog();

        /// <summary>The code, declarations and registers of one clause.</summary>
        (string code, string decls, string info) Compile(Term clause)
        {
            // The argument order of the compile predicate is clause, declarations, register info,
            // code, then the empty tail.
            Term decls = V(), info = V(), code = V();
            string[] found = null;
            // found is filled only if the query reaches Found; asserting success first keeps the
            // indexing below from meeting null.
            Assert.True(engine.solve(new dollar_compileClause_5(clause, decls, info, code, A("[]"), new Found(() => found = new[] { code.ToString(), decls.ToString(), info.ToString() }))));
            return (found[0], found[1], found[2]);
        }

        /// <summary>Reads the answer before the next query undoes it.</summary>
        sealed class Found : Predicate
        {
            /// <summary>
            /// The callback that copies the answer while the bindings are still in place.
            /// </summary>
            readonly System.Action read;
            public Found(System.Action read) { this.read = read; }
            /// <summary>
            /// Returning null ends the chain here, the same as the null continuation used elsewhere
            /// in these tests.
            /// </summary>
            public override Predicate exec() { read(); return null; }
            public override void setArgument(Term[] args, Predicate cont) { }
            public override int arity() => 0;
        }

        /// <summary>
        /// Builds the rule form :-(Head, Body).
        /// </summary>
        static Term Clause(Term head, Term body) => S(":-", head, body);

        [Fact]
        public void CompilePredWithResGivesTheRootThenEachClause()
        {
            // Uses the two append clauses. The root dispatch sends a var first argument to the var
            // chain, [] to clause 1, a list to clause 2, and an integer or structure to fail. In
            // clause 2 the repeated H gives unify(x(3),x(1)).
            Term l = V(), h = V(), t = V(), l2 = V(), r = V();
            var clauses = L(Clause(S("app", A("[]"), l, l), A("true")), Clause(S("app", new ListTerm(h, t), l2, new ListTerm(h, r)), S("app", t, l2, r)));
            var code = V();
            string found = null;
            Assert.True(engine.solve(new dollar_compilePredWithRes_4(clauses, S("/", A("app"), I(3)), code, A("[]"), new Found(() => found = code.ToString()))));
            Assert.StartsWith("[:(+(/(app,3),top),[]),call_method(/(app,3),switch_on_term(+(/(app,3),var),/(fail,0),+(/(app,3),1),/(fail,0),+(/(app,3),2))),", found);
            Assert.Contains("exec_method(/(app,3),[[],[]],var,[try(+(/(app,3),1),+(/(app,3),var_1))])", found);
            Assert.Contains(":(+(/(app,3),2),[])", found);
            Assert.EndsWith("exec_method(/(app,3),[[a(1),a(2),a(3)],[x(1),x(2),x(3),x(4)]],2,[get_list(a(1),x(1),x(2)),get_list(a(3),x(3),x(4)),unify(x(3),x(1)),put_cont(app(x(2),a(2),x(4)),cont,p(1)),execute(p(1))])]", found);
        }

        [Fact]
        public void CompileClauseGivesTheExecBodyOfAClause()
        {
            var x = V();
            // p(X) :- q(X): the body goal becomes a continuation over register a(1) and then runs;
            // the three info lists give registers a(1), a(1) and none.
            var (code, decls, info) = Compile(Clause(S("p", x), S("q", x)));
            Assert.Equal("[put_cont(q(a(1)),cont,p(1)),execute(p(1))]", code);
            Assert.Equal("[]", decls);
            Assert.Equal("[[a(1)],[a(1)],[]]", info);
            // A $CS body passes its C# text through unchanged as cs_code.
            Assert.Equal("[cs_code(return cont;)]", Compile(Clause(A("p"), S("$CS", A("return cont;")))).code);
        }

        /// <summary>The instructions of a predicate's clauses, from '$compile_pred_with_res'; null when it fails.</summary>
        string CompilePred(Term fn, params Term[] clauses)
        {
            var code = V();
            string found = null;
            engine.solve(new dollar_compilePredWithRes_4(L(clauses), fn, code, A("[]"), new Found(() => found = code.ToString())));
            return found;
        }

        [Fact]
        public void ACSClauseIsItsCodeAloneAsTheOnlyClauseOrOneOfMany()
        {
            // A lone clause is labelled top; as the first of two clauses it is labelled 1.
            Assert.Contains("exec_method(/(p,0),[[],[]],top,[cs_code(return cont;)])", CompilePred(S("/", A("p"), I(0)), Clause(A("p"), S("$CS", A("return cont;")))));
            Assert.Contains("exec_method(/(q,1),[[],[]],1,[cs_code(return cont;)])",
                CompilePred(S("/", A("q"), I(1)), Clause(S("q", A("a")), S("$CS", A("return cont;"))), Clause(S("q", V()), A("true"))));
        }

        [Fact]
        public void CompileGroundDeclaresTheStaticTermsEachOnce()
        {
            Term r1 = V(), r2 = V(), r3 = V(), info = V(), decls = V();
            // Only the fourth list holds term(Value, Register) pairs; the atom a appears twice but
            // gets one declaration, s(1), and f(a) is built from functor f(2) and argument list
            // h(3) into s(4), all from one numbering.
            var alloc = L(L(), L(), L(), L(S("term", A("a"), r1), S("term", A("a"), r2), S("term", S("f", A("a")), r3)));
            Assert.True(engine.solve(new dollar_compileGround_4(alloc, info, decls, A("[]"), null)));
            Assert.Equal("[put_static_con(a,s(1)),put_static_func(/(f,1),f(2)),put_static_str_args([s(1)],h(3)),put_static_str(f(2),h(3),s(4))]", decls.ToString());
            Assert.Equal("s(1) s(1) s(4) [[],[],[]]", $"{r1} {r2} {r3} {info}");
            Term args = V();
            // append first makes info a three-element list with an unbound head; compileGround
            // then binds that head to the first allocation list [1], which shows that info may be
            // partly built beforehand.
            Assert.True(engine.solve(new dollar_append_3(L(args, V()), L(V()), info = V(), new dollar_compileGround_4(L(L(I(1)), L(), L(), L()), info, V(), A("[]"), null))));
            Assert.Equal("[1]", args.ToString());
        }

        [Fact]
        public void EachKindOfHeadArgumentIsMatched()
        {
            Term x = V(), h = V(), t = V(), y = V();
            // Head p(X, a, [H|T], f(Y), X): the first X needs no code, the atom is unified with
            // static s(1), the list and structure are taken apart into x registers, and the second
            // X is unified with a(1). The body true becomes execute(cont).
            var (code, decls, _) = Compile(Clause(S("p", x, A("a"), new ListTerm(h, t), S("f", y), x), A("true")));
            Assert.Equal("[unify(s(1),a(2)),get_list(a(3),x(1),x(2)),get_str(a(4),f(2),[x(3)]),unify(a(5),a(1)),execute(cont)]", code);
            Assert.Equal("[put_static_con(a,s(1)),put_static_func(/(f,1),f(2))]", decls);
        }

        [Fact]
        public void ACutCutsToTheLevelOfTheClause()
        {
            var x = V();
            // Continuations are built in reverse order of execution, so execute(p(4)) first saves
            // the level into x(1) through $get_level, then runs q, $cut(x(1)) and r.
            Assert.Equal("[put_var(x(1)),put_cont(r,cont,p(1)),put_cont($cut(x(1)),p(1),p(2)),put_cont(q(a(1)),p(2),p(3)),put_cont($get_level(x(1)),p(3),p(4)),execute(p(4))]",
                Compile(Clause(S("p", x), S(",", S("q", x), S(",", A("!"), A("r"))))).code);
            // A cut at the start of the body needs no saved level and becomes $neck_cut.
            Assert.Equal("[put_cont(q,cont,p(1)),put_cont($neck_cut,p(1),p(2)),execute(p(2))]", Compile(Clause(A("p"), S(",", A("!"), A("q")))).code);
        }

        [Fact]
        public void ABuiltinGoalBecomesItsRuntimeGoalsWithItsTermsBuilt()
        {
            Term x = V(), y = V(), z = V();
            // Y is X+1 becomes $plus(a(1), s(1), a(2)) with the constant 1 declared as s(1); the
            // arguments of q are built at run time because they contain variables.
            var (code, decls, _) = Compile(Clause(S("p", x, y), S(",", S("is", y, S("+", x, I(1))), S("q", S("f", z, x), new ListTerm(z, A("[]"))))));
            Assert.Equal("[put_var(x(1)),put_str_args([x(1),a(1)],y(1)),put_str(f(2),y(1),x(2)),put_list(x(1),s(3),x(3)),"
                + "put_cont(q(x(2),x(3)),cont,p(1)),put_cont($plus(a(1),s(1),a(2)),p(1),p(2)),execute(p(2))]", code);
            Assert.Equal("[put_static_int(1,s(1)),put_static_func(/(f,2),f(2)),put_static_con([],s(3))]", decls);
        }

        [Fact]
        public void AGroundTermIsDeclaredOnceWhereverItStands()
        {
            // [1,2] in the head and in the body share s(5), and its tail [2], s(4), is reused
            // inside f([2]) without a second declaration.
            var (code, decls, _) = Compile(Clause(S("p", L(I(1), I(2))), S("q", L(I(1), I(2)), S("f", L(I(2))))));
            Assert.Equal("[unify(s(5),a(1)),put_cont(q(s(5),s(8)),cont,p(1)),execute(p(1))]", code);
            Assert.Equal("[put_static_int(1,s(1)),put_static_int(2,s(2)),put_static_con([],s(3)),put_static_list(s(2),s(3),s(4)),put_static_list(s(1),s(4),s(5)),"
                + "put_static_func(/(f,1),f(6)),put_static_str_args([s(4)],h(7)),put_static_str(f(6),h(7),s(8))]", decls);
        }

        [Fact]
        public void AClauseThatCannotBeCompiledIsReportedAndFails()
        {
            var text = new StringWriter();
            engine.output = text;
            // A body of 3 cannot be compiled, so a message naming the clause is printed and the
            // query fails.
            Assert.False(engine.solve(new dollar_compileClause_5(Clause(A("p"), I(3)), V(), V(), V(), A("[]"), null)));
            Assert.EndsWith("compilation of :-(p,3) failed", text.ToString().TrimEnd());
            // Facts given without :- cannot be compiled as clauses here, so the whole predicate
            // fails and the message names the first one.
            Assert.Null(CompilePred(S("/", A("p"), I(1)), S("p", A("a")), S("p", A("b"))));
            Assert.EndsWith("compilation of p(a) failed", text.ToString().TrimEnd());
        }
    }
}
