/*
 * Checks the predicates that turn Prolog names into class-name form, together with the resource
 * lookups and the head checks used with resources. ChangeName runs the rename on one term and
 * returns the printed result; the expected forms match the naming of classes such as
 * dollar_compilePredWithRes. The theory rows pin the rule for the first character and the clause
 * of the rest-of-name predicate that each pattern reaches.
 */
using System.IO;
using System.Linq;
using TALNEDEX.Psharp.Lang;
using TALNEDEX.Psharp.Predicates;
using Xunit;
using static TALNEDEX.Psharp.Tests.T;

namespace TALNEDEX.Psharp.Tests
{
    public class NameTests
    {
        readonly Prolog engine = new Prolog();

        string ChangeName(Term t)
        {
            var t2 = V();
            Assert.True(engine.solve(new dollar_changeName_2(t, t2, null)));
            return t2.ToString();
        }

        [Fact]
        public void ChangeNameGivesTheClassNameFormAndKeepsTheArguments()
        {
            // The name is converted and the four arguments are kept as they are.
            Assert.Equal("dollar_compilePredWithRes(a,b,c,d)", ChangeName(S("$compile_pred_with_res", A("a"), A("b"), A("c"), A("d"))));
        }

        [Theory]
        [InlineData("write", "Write")]          // a lower-case start becomes upper case
        [InlineData("C", "_C")]                 // an upper-case start gets an underscore
        [InlineData("=..", "eq_stop_stop")]     // a symbol start is spelled
        [InlineData("$x", "dollar_x")]
        public void TheStartOfANameFollowsItsRule(string name, string expected)
        {
            Assert.Equal(expected, ChangeName(A(name)));
        }

        [Theory]
        [InlineData("a", "A")]                  // clause 1: the end
        [InlineData("a_", "A_underscore")]      // clause 2: a last underscore
        [InlineData("ab", "Ab")]                // clause 3: lower case
        [InlineData("a1", "A1")]                // clause 4: digit
        [InlineData("aB", "A_B")]               // clause 5: upper case
        [InlineData("a_b", "AB")]               // clause 6: underscore, lower case
        [InlineData("a_B", "A__B")]             // clause 7: underscore, upper case
        [InlineData("a_1", "A__1")]             // clause 8: underscore, digit
        [InlineData("a_+", "A__plus")]          // clause 9: underscore, symbol
        [InlineData("a+", "A_plus")]            // clause 10: symbol
        [InlineData("a__b", "A__underscoreb")]  // clause 11: two underscores
        public void TheRestOfANameFollowsTheClauseThatMatches(string name, string expected)
        {
            Assert.Equal(expected, ChangeName(A(name)));
        }

        [Theory]
        [InlineData("B", "_B")]                 // clause 5
        [InlineData("_b", "B")]                 // clause 6
        [InlineData("_B", "__B")]               // clause 7
        [InlineData("_1", "__1")]               // clause 8
        [InlineData("_+", "__plus")]            // clause 9
        [InlineData("__", "__underscore")]      // clause 11
        public void CodeListsMadeByAppendAreReadThroughTheirBoundCells(string rest, string converted)
        {
            Term codes = V(), expected = V();
            // Appending to [] yields lists whose cells are reached through variable bindings, so
            // each row checks that the conversion looks through those bindings; the result is also
            // checked against an expected list built the same way.
            Assert.True(engine.solve(new dollar_append_3(Codes(rest), A("[]"), codes, new dollar_append_3(Codes(converted), A("[]"), expected,
                new dollar_changeRestOfName_2(codes, expected, null)))));
        }

        [Fact]
        public void ANumberPrintsTheErrorAndLeavesTheResultUnbound()
        {
            var text = new StringWriter();
            engine.output = text;
            var t2 = V();
            // An integer still succeeds: it prints the message and leaves t2 unbound.
            Assert.True(engine.solve(new dollar_changeName_2(I(12), t2, null)));
            Assert.Equal("Invalid Input!, Can not rename", text.ToString().TrimEnd());
            Assert.True(t2.isVariable());
        }

        [Fact]
        public void ChangeRestOfFilenamePutsASpaceBeforeEachCapital()
        {
            var codes = V();
            // Each capital gets a space before it, so fooBarBaz becomes foo Bar Baz.
            Assert.True(engine.solve(new dollar_changeRestOfFilename_2(Codes("fooBarBaz"), codes, null)));
            Assert.Equal(Codes("foo Bar Baz").ToString(), codes.ToString());
            // Runs the conversion with a result list that was built through append beforehand.
            Assert.True(engine.solve(new dollar_append_3(Codes("foo Bar"), A("[]"), codes = V(), new dollar_changeRestOfFilename_2(Codes("fooBar"), codes, null))));
        }

        [Fact]
        public void ResourceLookUpsRunTheStoredClausesInOrder()
        {
            // Clauses added at run time are tried in the order they were added, giving 1 and then
            // 2.
            engine.addClause(S("$res_counter", I(1)));
            engine.addClause(S("$res_counter", I(2)));
            // The rule for $resource_predicates succeeds because its body $res_counter(2) matches
            // the second fact.
            engine.addClause(S(":-", S("$resource_predicates", A("p"), I(1)), S("$res_counter", I(2))));
            var x = V();
            Assert.True(engine.solve(new dollar_resCounter_1(x, null)));
            Assert.Equal("1", x.ToString());
            Assert.True(engine.next());
            Assert.Equal("2", x.ToString());
            Assert.False(engine.next());
            var y = V();
            Assert.True(engine.solve(new dollar_resourcePredicates_2(x = V(), y, null)));
            Assert.Equal("p 1", x + " " + y);
        }

        [Fact]
        public void ResourceHeadAcceptsAnOrdinaryHead()
        {
            Assert.True(engine.solve(new dollar_resourceHead_1(S("p", V()), null)));
        }

        /// <summary>
        /// A variable, an integer, a conjunction, an implication and a $-prefixed atom are each
        /// refused as a resource head.
        /// </summary>
        public static TheoryData<Term> RejectedHeads => new TheoryData<Term>
        {
            V(), I(3), S(",", A("a"), A("b")), S("-<>", A("a"), A("b")), A("$x")
        };

        [Theory]
        [MemberData(nameof(RejectedHeads))]
        public void ResourceHeadRejectsEachKindOfNonHead(Term head)
        {
            Assert.False(engine.solve(new dollar_resourceHead_1(head, null)));
        }
    }
}
