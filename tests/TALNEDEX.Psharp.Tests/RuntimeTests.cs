/*
 * Runs goals on a Prolog engine and checks bindings, backtracking and output. Each goal object
 * takes its continuation as its last constructor argument, with null ending the chain; solve runs
 * the goal and next asks for the following solution. Color_1 is a hand-written predicate in the
 * shape of the compiled ones, so choice points, first-argument dispatch and cut can be tried on a
 * small, known set of clauses.
 */
using System.IO;
using TALNEDEX.Psharp.Lang;
using TALNEDEX.Psharp.Predicates;
using Xunit;
using static TALNEDEX.Psharp.Tests.T;

namespace TALNEDEX.Psharp.Tests
{
    /// <summary>
    /// color(X) has the clauses red, green and blue; a first argument that is an integer or a list
    /// fails at once, as the compiled predicates of src/ dispatch.
    /// </summary>
    class Color_1 : Predicate
    {
        /// <summary>
        /// Holds the argument from construction or setArgument until exec copies it into register
        /// 1.
        /// </summary>
        public Term arg1;
        public Color_1(Term a1, Predicate cont) { arg1 = a1; this.cont = cont; }
        /// <summary>
        /// The nested clause classes derive from Color_1 and use this constructor, since they take
        /// no arguments.
        /// </summary>
        public Color_1() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; this.cont = cont; }
        public override int arity() => 1;
        /// <summary>
        /// The shared clause instances read their input from engine.aregs[1] and succeed into
        /// engine.cont, so both must be set before the dispatch.
        /// </summary>
        public override Predicate exec() { engine.aregs[1] = arg1; engine.cont = cont; engine.setB0(); return Call(); }
        /// <summary>
        /// Var fills two of the five slots. Besides an unbound argument it takes an atom, which the
        /// Is clauses compare in turn, so color(green) succeeds once.
        /// </summary>
        Predicate Call() => engine.switch_on_term(var, fail, var, str, fail);
        static readonly Predicate fail = new dollar_fail_0(), var = new Var(), str = new Str();
        static readonly Predicate[] clauses = { new Is("red"), new Is("green"), new Is("blue") };
        /// <summary>
        /// jtry runs red and leaves Var1 as the alternative, Var1 runs green and leaves Var2, and
        /// Var2 runs blue with nothing left.
        /// </summary>
        sealed class Var : Color_1 { public override Predicate exec() => engine.jtry(clauses[0], new Var1()); }
        sealed class Var1 : Color_1 { public override Predicate exec() => engine.retry(clauses[1], new Var2()); }
        sealed class Var2 : Color_1 { public override Predicate exec() => engine.trust(clauses[2]); }
        /// <summary>A structure c(N) takes the clauses only through its argument.</summary>
        sealed class Str : Color_1 { public override Predicate exec() => new Color_1(((StructureTerm)engine.aregs[1].dereference()).args[0], engine.cont); }
        sealed class Is : Color_1
        {
            readonly SymbolTerm name;
            public Is(string name) { this.name = A(name); }
            /// <summary>
            /// Unifying through the trail lets backtracking undo the binding before the next clause
            /// is tried. On a clash the engine's failure path replaces the continuation.
            /// </summary>
            public override Predicate exec() => name.unify(engine.aregs[1], engine.trail) ? engine.cont : engine.fail();
        }
    }

    public class RuntimeTests
    {
        /// <summary>
        /// xUnit builds a new RuntimeTests for each test, so every test has its own engine.
        /// </summary>
        readonly Prolog engine = new Prolog();

        [Fact]
        public void ToupperMapsALowerCaseCodeToUpperCase()
        {
            var x = V();
            // 98 is the code of b and 66 that of B.
            Assert.True(engine.solve(new dollar_toupper_2(I(98), x, null)));
            Assert.Equal("66", x.ToString());
        }

        [Fact]
        public void TryRetryTrustGiveTheClausesInOrderAndBacktrackingUndoesBindings()
        {
            var x = V();
            Assert.True(engine.solve(new Color_1(x, null)));
            Assert.Equal("red", x.ToString());
            Assert.True(engine.next());
            Assert.Equal("green", x.ToString());
            Assert.True(engine.next());
            Assert.Equal("blue", x.ToString());
            // After blue no alternative remains, and the trail has undone the last binding.
            Assert.False(engine.next());
            Assert.True(x.isVariable());
        }

        [Fact]
        public void SwitchOnTermDispatchesOnTheKindOfTheFirstArgument()
        {
            Assert.True(engine.solve(new Color_1(A("green"), null)));
            Assert.False(engine.next());
            // An integer or a list is rejected before any clause runs, while c(X) is passed on
            // through its argument.
            Assert.False(engine.solve(new Color_1(I(1), null)));
            Assert.False(engine.solve(new Color_1(L(A("red")), null)));
            var x = V();
            Assert.True(engine.solve(new Color_1(S("c", x), null)));
            Assert.Equal("red", x.ToString());
        }

        [Fact]
        public void CutDropsTheChoicePointsMadeSinceItsLevel()
        {
            var level = V();
            var x = V();
            // '$get_level'(L), color(X), '$cut'(L): only the first color is left.
            Assert.True(engine.solve(new dollar_getLevel_1(level, new Color_1(x, new dollar_cut_1(level, null)))));
            // The cut removes the alternatives that color left, so red is the only answer.
            Assert.Equal("red", x.ToString());
            Assert.False(engine.next());
        }

        [Fact]
        public void UnificationBindsBothWaysAndFailsOnAClash()
        {
            var x = V();
            var y = V();
            Assert.True(engine.solve(new dollar_unify_2(S("f", x, I(2)), S("f", I(1), y), null)));
            Assert.Equal("f(1,2)", S("f", x, y).ToString());
            // x must be unbound after this failure, so no binding from this goal or from the one
            // before stays on it.
            Assert.False(engine.solve(new dollar_unify_2(S("f", x, x), S("f", I(1), I(2)), null)));
            Assert.True(x.isVariable());
        }

        [Fact]
        public void NameWorksBothWays()
        {
            var codes = V();
            Assert.True(engine.solve(new Name_2(A("ab"), codes, null)));
            Assert.Equal("[97,98]", codes.ToString());
            var x = V();
            // Codes that read as a number give an integer, so -12 does and 1a gives an atom.
            Assert.True(engine.solve(new Name_2(x, Codes("-12"), null)));
            Assert.IsType<IntegerTerm>(x.dereference());
            Assert.True(engine.solve(new Name_2(x = V(), Codes("1a"), null)));
            Assert.IsType<SymbolTerm>(x.dereference());
        }

        [Fact]
        public void UnivWorksBothWays()
        {
            var list = V();
            Assert.True(engine.solve(new eq_stop_stop_2(S("f", A("a"), I(1)), list, null)));
            Assert.Equal("[f,a,1]", list.ToString());
            var t = V();
            Assert.True(engine.solve(new eq_stop_stop_2(t, L(A("g"), A("b")), null)));
            Assert.Equal("g(b)", t.ToString());
            // A one-element list gives the bare atom, not a structure with no arguments.
            Assert.True(engine.solve(new eq_stop_stop_2(t = V(), L(A("c")), null)));
            Assert.Equal("c", t.ToString());
        }

        [Fact]
        public void ClauseEnumeratesTheStoredClausesInOrderAndCallRunsTheirBodies()
        {
            engine.addClause(S("p", I(1)));
            // p(2) is stored as a rule with body true, and the fact p(1) is also returned with
            // body true.
            engine.addClause(S(":-", S("p", I(2)), A("true")));
            engine.addClause(S("q", A("x")));
            var x = V();
            var body = V();
            Assert.True(engine.solve(new Clause_2(S("p", x), body, null)));
            Assert.Equal("1 true", x + " " + body);
            Assert.True(engine.next());
            Assert.Equal("2", x.ToString());
            Assert.False(engine.next());
            Assert.True(engine.solve(new dollar_call_1(S(",", S("p", x), S("q", x = V())), null)));
            // No clause for r was added, so the call fails without throwing.
            Assert.False(engine.solve(new dollar_call_1(S("r", x), null)));
        }

        [Fact]
        public void OutputGoesToTheEnginesWriter()
        {
            var text = new StringWriter();
            engine.output = text;
            // The expected text is [a,_] with the variable printed as an underscore and a number,
            // then two spaces from tab, then f(b) and a newline in either form.
            engine.solve(new Write_1(L(A("a"), V()), new dollar_tab_2(A("user_output"), I(2), new Write_2(A("user_output"), S("f", A("b")), new dollar_nl_0(null)))));
            Assert.Matches(@"^\[a,_\d+\]  f\(b\)\r?\n$", text.ToString());
            Assert.True(engine.solve(new dollar_tab_2(A("user_output"), I(-1), null)));
        }
    }
}
