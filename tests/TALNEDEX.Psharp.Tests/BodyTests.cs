/*
 * Checks body translation, builtin precompilation and the running of goals through the call
 * predicate, each against a new Prolog engine. TransBody and Precompile run one translation
 * predicate with a fresh result variable and an empty tail, then return the printed goal list so
 * that tests can compare strings. The call tests run whole queries, use next to ask for more
 * answers, and check that disjunctions give several answers while if-then-else and cut commit to
 * one.
 */
using System.IO;
using TALNEDEX.Psharp.Lang;
using TALNEDEX.Psharp.Predicates;
using Xunit;
using static TALNEDEX.Psharp.Tests.T;

namespace TALNEDEX.Psharp.Tests
{
    public class BodyTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own engine and fresh
        /// variables.
        /// </summary>
        readonly Prolog engine = new Prolog();
        /// <summary>
        /// Level is shared so that expected strings can name it, for example $cut(Level) for a cut
        /// in the body.
        /// </summary>
        readonly VariableTerm X = V(), Y = V(), Z = V(), Level = V();

        string TransBody(Term body)
        {
            var goals = V();
            // Asserting success makes a failed translation fail the test instead of returning
            // text; goals is printed while its binding is still in place.
            Assert.True(engine.solve(new dollar_transBody_4(body, Level, goals, A("[]"), null)));
            return goals.ToString();
        }

        string Precompile(Term goal)
        {
            var goals = V();
            // Returns the word "fails" instead of asserting, so that tests can check that
            // precompilation fails for a goal.
            return engine.solve(new dollar_precompileBuiltin_3(goal, goals, A("[]"), null)) ? goals.ToString() : "fails";
        }

        [Fact]
        public void TransBodyFlattensABodyIntoGoals()
        {
            // The body is (p(X), (!, (c -> t ; e))); the nested conjunctions flatten into three
            // goals, and an if-then-else inside a disjunction becomes a single goal.
            var body = S(",", S("p", X), S(",", A("!"), S(";", S("->", A("c"), A("t")), A("e"))));
            Assert.Equal($"[p({X}),$cut({Level}),$if_then_else(c,t,e)]", TransBody(body));
        }

        [Fact]
        public void PrecompileBuiltinRenamesABuiltinAndFailsForAnyOtherGoal()
        {
            Assert.Equal($"[$unify({X},{Y})]", Precompile(S("=", X, Y)));
            Assert.Equal("fails", Precompile(S("foo", X)));
        }

        /// <summary>
        /// Static because the static TheoryData below embeds G's printed name in an expected
        /// string.
        /// </summary>
        static readonly VariableTerm G = V();

        /// <summary>
        /// Each row pairs a construct with its goals: true and otherwise give none, a bare variable
        /// becomes call, forall(a,b) becomes $not of (a, \+ b), a module prefix, braces or ^ leave
        /// the inner goal alone, and a list stays one goal.
        /// </summary>
        public static TheoryData<Term, string> Constructs => new TheoryData<Term, string>
        {
            { A("true"), "[]" },
            { A("otherwise"), "[]" },
            { G, $"[call({G})]" },
            { S(";", A("a"), A("b")), "[$or(a,b)]" },
            { S("->", A("a"), A("b")), "[$if_then_else(a,b,fail)]" },
            { S("\\+", A("a")), "[$not(a)]" },
            { S("not", A("a")), "[$not(a)]" },
            { S("once", A("a")), "[$if_then_else(a,true,fail)]" },
            { S("ignore", A("a")), "[$if_then_else(a,true,true)]" },
            { S("forall", A("a"), A("b")), "[$not(,(a,\\+(b)))]" },
            { S(":", A("m"), A("a")), "[a]" },
            { S("{}", A("a")), "[a]" },
            { S("^", G, A("a")), "[a]" },
            { L(A("a")), "[[a]]" },
        };

        [Theory]
        [MemberData(nameof(Constructs))]
        public void EachControlConstructHasItsGoals(Term body, string goals)
        {
            Assert.Equal(goals, TransBody(body));
        }

        [Fact]
        public void ANumberGoalPrintsAMessageAndFails()
        {
            var text = new StringWriter();
            engine.output = text;
            Assert.False(engine.solve(new dollar_transBody_4(I(3), Level, V(), A("[]"), null)));
            // TrimEnd drops the line ending written after the message.
            Assert.Equal("illegal goal 3", text.ToString().TrimEnd());
        }

        /// <summary>
        /// number maps to $integer, the same runtime goal as integer.
        /// </summary>
        [Theory]
        [InlineData("var", "$var")]
        [InlineData("nonvar", "$nonvar")]
        [InlineData("atom", "$atom")]
        [InlineData("integer", "$integer")]
        [InlineData("number", "$integer")]
        [InlineData("atomic", "$atomic")]
        [InlineData("compound", "$compound")]
        [InlineData("callable", "$callable")]
        [InlineData("is_list", "$is_list")]
        [InlineData("ground", "$ground")]
        public void TypeTestsBecomeTheirRuntimeGoals(string test, string runtime)
        {
            Assert.Equal($"[{runtime}({X})]", Precompile(S(test, X)));
        }

        [Fact]
        public void ComparisonsEvaluateTheirOperandsAndKeepTheirOrder()
        {
            // > and >= swap their operands into $less_than and $less_or_equal; a compound operand
            // of =:= is evaluated into a fresh variable first, so only the prefix of that result
            // is checked.
            Assert.Equal($"[$less_than({X},{Y})]", Precompile(S("<", X, Y)));
            Assert.Equal($"[$less_than({Y},{X})]", Precompile(S(">", X, Y)));
            Assert.Equal($"[$less_or_equal({Y},{X})]", Precompile(S(">=", X, Y)));
            Assert.Equal($"[$arith_not_equal({X},1)]", Precompile(S("=\\=", X, I(1))));
            Assert.Equal($"[$compare(<,{X},{Y})]", Precompile(S("@<", X, Y)));
            Assert.Equal($"[$inequality_of_term({X},{Y})]", Precompile(S("\\==", X, Y)));
            Assert.StartsWith($"[$plus({X},1,", Precompile(S("=:=", S("+", X, I(1)), Y)));
        }

        [Fact]
        public void ArithmeticNestsIntoOneGoalForEachOperation()
        {
            // Z is (X+Y) * -(2): each operation becomes one goal that writes a fresh variable, and
            // the backreferences \1 and \2 check that $times reads those same two variables.
            var goals = Precompile(S("is", Z, S("*", S("+", X, Y), S("-", I(2)))));
            Assert.Matches($@"^\[\$plus\({X},{Y},(_\d+)\),\$minus\(0,2,(_\d+)\),\$times\(\1,\2,{Z}\)\]$", goals);
            // A plain number becomes an addition of 0, and a non-numeric atom makes precompilation
            // fail.
            Assert.Equal($"[$plus(3,0,{Z})]", Precompile(S("is", Z, I(3))));
            Assert.Equal("fails", Precompile(S("is", Z, A("a"))));
        }

        [Fact]
        public void CallRunsTheRuntimeGoalsOfControlConstructsAndArithmetic()
        {
            // (X is 2*3+1, X > 5 -> Y = yes ; Y = no): X becomes 7 and 7 > 5 holds, so Y = yes;
            // next fails because the if-then-else commits to its condition's first answer.
            var goal = S(";", S("->", S(",", S("is", X, S("+", S("*", I(2), I(3)), I(1))), S(">", X, I(5))), S("=", Y, A("yes"))), S("=", Y, A("no")));
            Assert.True(engine.solve(new dollar_call_1(goal, null)));
            Assert.Equal("7 yes", X + " " + Y);
            Assert.False(engine.next());
            // A plain disjunction leaves a choice point, so next gives the second answer, Z = 2.
            Assert.True(engine.solve(new dollar_call_1(S(";", S("=", Z, I(1)), S("=", Z, I(2))), null)));
            Assert.True(engine.next());
            Assert.Equal("2", Z.ToString());
            Assert.False(engine.solve(new dollar_call_1(S("\\+", S("atom", A("a"))), null)));
            // A call to a predicate with no clauses makes solve return false rather than throw.
            Assert.False(engine.solve(new dollar_call_1(S("undefined", A("a")), null)));
        }

        [Fact]
        public void ACutInACalledConjunctionOrAStoredBodyCutsBackToItsCall()
        {
            engine.addClause(S("c", A("a")));
            engine.addClause(S("c", A("b")));
            // c(X), ! keeps only the first answer X = a, so next finds nothing.
            Assert.True(engine.solve(new dollar_call_1(S(",", S("c", X), A("!")), null)));
            Assert.Equal("a", X.ToString());
            Assert.False(engine.next());
            // max(X,Y,X) :- X >= Y, !. max(_,Z,Z). For max(5,3,M) the first clause succeeds and
            // its cut removes the second clause, so next fails.
            engine.addClause(S(":-", S("max", X, Y, X), S(",", S(">=", X, Y), A("!"))));
            engine.addClause(S("max", V(), Z, Z));
            var m = V();
            Assert.True(engine.solve(new dollar_call_1(S("max", I(5), I(3), m), null)));
            Assert.Equal("5", m.ToString());
            Assert.False(engine.next());
        }
    }
}
