/*
 * Checks how formulas with linear and intuitionistic implication, choice and quantification are
 * turned into resource terms, and checks the type helpers. Resources collects every answer of the
 * formula predicate by calling solve once and then next until it fails, recording the printed
 * result each time. When a variable and a value are given, a unify goal runs first, so a formula
 * can be built around a variable that is bound only when the query runs.
 */
using System.Collections.Generic;
using TALNEDEX.Psharp.Lang;
using TALNEDEX.Psharp.Predicates;
using Xunit;
using static TALNEDEX.Psharp.Tests.T;

namespace TALNEDEX.Psharp.Tests
{
    public class DecompTests
    {
        readonly Prolog engine = new Prolog();

        /// <summary>The resources of the formula, with the variable bound to the value first when there is one.</summary>
        List<string> Resources(Term formula, VariableTerm bound = null, Term value = null)
        {
            var found = new List<string>();
            var r = V();
            // Resource terms read resource(Head, Body, Variables), as in resource(q,p,[]) for the
            // formula q -<> ... wait, p -<> q.
            Predicate goal = new dollar_decomp__S_2(formula, r, null);
            if (bound != null) goal = new dollar_unify_2(bound, value, goal);
            // r is printed at each answer, before next backtracks and undoes its binding.
            for (bool ok = engine.solve(goal); ok; ok = engine.next()) found.Add(r.ToString());
            return found;
        }

        [Fact]
        public void DecompStoresAResourceImplication()
        {
            Assert.Equal(new[] { "resource(q,p,[])" }, Resources(S("-<>", A("p"), A("q"))));
        }

        [Fact]
        public void SelectTypeGivesThePositionsOfTheElementsOfAType()
        {
            var list = L(V(), I(1), A("foo"), S("f", A("a")), L(A("a")));
            var p = V();
            // Positions start at the given index 1, so the integer, the second element, is at
            // position 2 and the unbound first element is at 1.
            Assert.True(engine.solve(new dollar_selectType_4(list, A("int"), I(1), p, null)));
            Assert.Equal("[2]", p.ToString());
            Assert.True(engine.solve(new dollar_selectType_4(list, A("var"), I(1), p = V(), null)));
            Assert.Equal("[1]", p.ToString());
        }

        [Fact]
        public void ImplicationsAreUncurriedWithIntuitionisticAntecedentsBanged()
        {
            // Nested implications become one body joined by a comma, and each antecedent of => is
            // wrapped in !.
            Assert.Equal(new[] { "resource(c,,(a,b),[])" }, Resources(S("-<>", A("a"), S("-<>", A("b"), A("c")))));
            Assert.Equal(new[] { "resource(c,,(!(a),b),[])" }, Resources(S("=>", A("a"), S("-<>", A("b"), A("c")))));
            Assert.Equal(new[] { "resource(c,,(a,!(b)),[])" }, Resources(S("-<>", A("a"), S("=>", A("b"), A("c")))));
            Assert.Equal(new[] { "resource(c,,(!(a),!(b)),[])" }, Resources(S("=>", A("a"), S("=>", A("b"), A("c")))));
            Assert.Equal(new[] { "resource(h,!(a),[])" }, Resources(S("=>", A("a"), A("h"))));
        }

        [Fact]
        public void ChoiceGivesOneResourcePerBranch()
        {
            Assert.Equal(new[] { "resource(b,a,[])", "resource(c,a,[])" }, Resources(S("-<>", A("a"), S("&", A("b"), A("c")))));
            Assert.Equal(new[] { "resource(b,!(a),[])", "resource(c,!(a),[])" }, Resources(S("=>", A("a"), S("&", A("b"), A("c")))));
            // A choice at the top gives one resource per branch, each with body true.
            Assert.Equal(new[] { "resource(a,true,[])", "resource(b,true,[])" }, Resources(S("&", A("a"), A("b"))));
            var x = V();
            Assert.Equal(new[] { $"resource(p({x}),true,[])", $"resource(q({x}),true,[])" },
                Resources(S("forall", S("\\", x, S("&", S("p", x), S("q", x))))));
        }

        [Fact]
        public void ForallLeavesOutTheQuantifiedVariables()
        {
            var x = V();
            var y = V();
            // The variable bound by forall is left out of the variable list, while the free y is
            // listed; a plain fact lists its variables the same way.
            Assert.Equal(new[] { $"resource(q({x},{y}),p({x}),[{y}])" }, Resources(S("forall", S("\\", x, S("-<>", S("p", x), S("q", x, y))))));
            Assert.Equal(new[] { $"resource(q({x}),!(p({x},{y})),[{y}])" }, Resources(S("forall", S("\\", x, S("=>", S("p", x, y), S("q", x))))));
            Assert.Equal(new[] { $"resource(h({x},{y}),true,[{y}])" }, Resources(S("forall", S("\\", x, S("h", x, y)))));
            Assert.Equal(new[] { $"resource(h({y}),true,[{y}])" }, Resources(S("h", y)));
        }

        [Fact]
        public void APartBoundThroughAVariableIsTakenApartAsThePartItself()
        {
            // outer wraps a formula around a hole, and part shapes what fills it; for forall(x)
            // the part adds the lambda that forall expects.
            var outers = new (System.Func<Term, Term> outer, System.Func<Term, Term> part)[]
            {
                (x => S("-<>", A("a"), x), p => p), (x => S("=>", A("a"), x), p => p),
                (x => S("forall", S("\\", V(), x)), p => p), (x => S("forall", x), p => S("\\", V(), p)),
            };
            foreach (var (outer, part) in outers)
                foreach (var inner in new Term[] { S("-<>", A("b"), A("c")), S("=>", A("b"), A("c")), S("&", A("b"), A("c")), A("h") })
                {
                    var x = V();
                    var direct = Resources(outer(part(inner)));
                    Assert.NotEmpty(direct);
                    // The formula built directly and the one whose part is bound through x at run
                    // time must give the same answers in the same order.
                    Assert.Equal(direct, Resources(outer(x), x, part(inner)));
                }
        }

        [Fact]
        public void ARejectedHeadGivesNoResource()
        {
            // A conjunction head, a $-prefixed head and a bare integer each give no answers.
            Assert.Empty(Resources(S("-<>", A("a"), S(",", A("b"), A("c")))));
            Assert.Empty(Resources(S("forall", S("\\", V(), A("$x")))));
            Assert.Empty(Resources(I(3)));
        }

        public static TheoryData<Term, string> Kinds => new TheoryData<Term, string>
        {
            { V(), "var" }, { I(1), "int" }, { A("[]"), "con" }, { S("f", A("a")), "str" }, { L(A("a")), "lis" }
        };

        [Theory]
        [MemberData(nameof(Kinds))]
        public void MatchTypeTellsTheFiveKindsApart(Term x, string kind)
        {
            var type = V();
            Assert.True(engine.solve(new dollar_matchType_2(x, type, null)));
            Assert.Equal(kind, type.ToString());
            // Each row also checks one wrong kind; str and lis are swapped so that the structure
            // row tests lis rather than itself.
            Assert.False(engine.solve(new dollar_matchType_2(x, A(kind == "str" ? "lis" : "str"), null)));
        }
    }
}
