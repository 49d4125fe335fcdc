/*
 * Checks the C# that dollar_writeCs_2 writes for single compiler instructions. Write points the
 * engine's output at a StringWriter, solves the goal for one instruction or a list of them, and
 * returns the text with line endings normalized. Registers are terms such as s(1), written as s1,
 * and predicates are name/arity terms turned into class names. The last tests run the name
 * conversion predicates directly.
 */
using System.IO;
using TALNEDEX.Psharp.Lang;
using TALNEDEX.Psharp.Predicates;
using Xunit;
using static TALNEDEX.Psharp.Tests.T;

namespace TALNEDEX.Psharp.Tests
{
    public class WriterTests
    {
        readonly Prolog engine = new Prolog();

        /// <summary>
        /// Each call replaces engine.output, so the text holds only this instruction's output. \r\n
        /// becomes \n so that the expected strings match on any platform.
        /// </summary>
        string Write(Term instruction)
        {
            var text = new StringWriter();
            engine.output = text;
            Assert.True(engine.solve(new dollar_writeCs_2(A("user_output"), instruction, null)));
            return text.ToString().Replace("\r\n", "\n");
        }

        static Term Fn(string name, int n) => S("/", A(name), I(n));
        static Term R(string kind, int i) => S(kind, I(i));

        [Fact]
        public void WriteCsWritesAPredicateClassFromItsInstructions()
        {
            // A top label and exec_method give a class whose exec reads arg1 directly.
            // put_static_int(7, s(1)) becomes the static field s1, which the unify then uses.
            var code = L(A("begin_file"), S(":", S("+", Fn("p", 1), A("top")), A("[]")), S("put_static_int", I(7), R("s", 1)),
                S("exec_method", Fn("p", 1), L(L(R("a", 1)), L()), A("top"), L(S("unify", R("s", 1), R("a", 1)), S("execute", A("cont")))),
                A("end_file"));
            Assert.Equal(
                "using TALNEDEX.Psharp.Lang;\n" +
                "namespace TALNEDEX.Psharp.Predicates {\n" +
                "public class P_1 : Predicate {\n" +
                "    public Term arg1;\n\n" +
                "    public P_1(Term a1, Predicate cont) {\n" +
                "        this.arg1 = a1;\n" +
                "        this.cont = cont;\n" +
                "    }\n\n" +
                "    public P_1(){}\n" +
                "    public override void setArgument(Term[] args, Predicate cont) {\n" +
                "        arg1 = args[0];\n" +
                "        this.cont = cont;\n" +
                "    }\n" +
                "    public override int arity() { return 1; }\n" +
                "    public override string ToString() { return \"p(\" + arg1 + \")\"; }\n" +
                "    internal static readonly IntegerTerm s1 = new IntegerTerm(7);\n\n" +
                "    public override Predicate exec() {\n" +
                "        engine.setB0();\n" +
                "        Term a1 = arg1.dereference();\n" +
                "        if (!s1.unify(a1, engine.trail)) return engine.fail();\n" +
                "        return cont;\n" +
                "    }\n" +
                "}\n" +
                "}\n", Write(code));
        }

        [Fact]
        public void ANameBoundThroughAVariableIsWrittenAsTheNameItself()
        {
            // Builds the same clause for any name term, without begin_file and end_file.
            Term Code(Term fn) => L(S(":", S("+", fn, A("top")), A("[]")),
                S("exec_method", fn, L(L(R("a", 1)), L()), A("top"), L(S("unify", R("a", 1), R("a", 1)), S("execute", A("cont")))));
            var direct = Write(Code(Fn("p", 1)));
            var fn = V();
            var text = new StringWriter();
            engine.output = text;
            // fn reaches p/1 only through unification, so the writer must follow the binding to
            // produce the same text as the direct call.
            Assert.True(engine.solve(new dollar_unify_2(fn, Fn("p", 1), new dollar_writeCs_2(A("user_output"), Code(fn), null))));
            Assert.Equal(direct, text.ToString().Replace("\r\n", "\n"));
        }

        /// <summary>
        /// Each static instruction writes one field named by its last register. The quote in a"b is
        /// escaped in the C# literal.
        /// </summary>
        public static TheoryData<Term, string> StaticDeclarations => new TheoryData<Term, string>
        {
            { S("put_static_con", A("a\"b"), R("s", 1)), "    internal static readonly SymbolTerm s1 = SymbolTerm.makeSymbol(\"a\\\"b\");\n" },
            { S("put_static_int", I(-3), R("s", 2)), "    internal static readonly IntegerTerm s2 = new IntegerTerm(-3);\n" },
            { S("put_static_func", Fn("f", 2), R("f", 3)), "    internal static readonly SymbolTerm f3 = SymbolTerm.makeSymbol(\"f\", 2);\n" },
            { S("put_static_list", R("s", 1), R("s", 2), R("s", 4)), "    internal static readonly ListTerm s4 = new ListTerm(s1, s2);\n" },
            { S("put_static_str_args", L(R("s", 1), R("s", 2)), R("h", 5)), "    static internal readonly Term[] h5 = new Term[] { s1, s2 };\n" },
            { S("put_static_str", R("f", 3), R("h", 5), R("s", 6)), "    internal static readonly StructureTerm s6 = new StructureTerm(f3, h5);\n" },
            { S("put_static_pred", S("+", Fn("p", 1), A("var"))), "    internal static readonly Predicate P_1_var = new P_1_var();\n" },
        };

        [Theory]
        [MemberData(nameof(StaticDeclarations))]
        public void EachStaticDeclarationIsOneLine(Term instruction, string text)
        {
            Assert.Equal(text, Write(instruction));
        }

        /// <summary>
        /// put_cont names the class from the goal, for example dollar_plus_3 from $plus with three
        /// arguments, and puts the continuation last. cs_code text is copied without indent, and an
        /// empty list writes nothing.
        /// </summary>
        public static TheoryData<Term, string> Statements => new TheoryData<Term, string>
        {
            { S("put_var", R("x", 1)), "        Term x1 = engine.makeVariable();\n" },
            { S("put_list", R("x", 1), R("s", 2), R("x", 3)), "        Term x3 = new ListTerm(x1, s2);\n" },
            { S("put_str_args", L(R("x", 1), R("a", 2)), R("y", 1)), "        Term[] y1 = new Term[] { x1, a2 };\n" },
            { S("put_str", R("f", 1), R("y", 1), R("x", 4)), "        Term x4 = new StructureTerm(f1, y1);\n" },
            { S("unify", R("x", 1), R("a", 2)), "        if (!x1.unify(a2, engine.trail)) return engine.fail();\n" },
            { S("put_cont", S("$plus", R("x", 1), R("s", 2), R("a", 2)), A("cont"), R("p", 1)), "        Predicate p1 = new dollar_plus_3(x1, s2, a2, cont);\n" },
            { S("put_cont", A("$neck_cut"), R("p", 1), R("p", 2)), "        Predicate p2 = new dollar_neckCut_0(p1);\n" },
            { S("execute", R("p", 2)), "        return p2;\n" },
            { S("cs_code", A("return cont;")), "return cont;\n" },
            { L(), "" },
        };

        [Theory]
        [MemberData(nameof(Statements))]
        public void EachStatementOfAnExecBodyIsWritten(Term instruction, string text)
        {
            Assert.Equal(text, Write(instruction));
        }

        [Fact]
        public void HeadArgumentsAreTakenApartOrBound()
        {
            // Index 1 reads the head of a list that is already there. Index 6 goes the other way
            // and unifies a1 with a new list built from x1 and x2.
            var list = Write(S("get_list", R("a", 1), R("x", 1), R("x", 2))).Split('\n');
            Assert.Equal("        if (a1.isList()) {", list[0]);
            Assert.Equal("            x1 = ((ListTerm)a1).car.dereference();", list[1]);
            Assert.Equal("            if (!a1.unify(new ListTerm(x1, x2), engine.trail)) return engine.fail();", list[6]);
            // For a structure, the functor is checked by object identity with f1 before each
            // argument is read into its register.
            var str = Write(S("get_str", R("a", 2), R("f", 1), L(R("x", 3)))).Split('\n');
            Assert.Equal("            if (!object.ReferenceEquals(f1, ((StructureTerm)a2).functor)) return engine.fail();", str[1]);
            Assert.Equal("            x3 = ((StructureTerm)a2).args[0].dereference();", str[2]);
            Assert.Equal("            if (!a2.unify(new StructureTerm(f1, new Term[] { x3 }), engine.trail)) return engine.fail();", str[5]);
        }

        [Fact]
        public void DispatchAndChoiceNameTheClassesOfTheirLabels()
        {
            // Labels are +(p/1, K), where K is an integer or an atom such as var.
            Term label(object k) => S("+", Fn("p", 1), k is int i ? I(i) : A((string)k));
            // A new label closes the class before it and opens a sealed subclass named after the
            // label.
            Assert.Equal("}\ninternal sealed class P_1_var : P_1 {\n", Write(S(":", label("var"), A("[]"))));
            Assert.Equal("        return engine.jtry(P_1_1, P_1_var_1);\n", Write(S("try", label(1), label("var_1"))));
            Assert.Equal("        return engine.retry(P_1_2, P_1_var_2);\n", Write(S("retry", label(2), label("var_2"))));
            Assert.Equal("        return engine.trust(P_1_3);\n", Write(S("trust", label(3))));
            // call_method copies arg1 and cont into the engine and calls call, which dispatches.
            // fail/0 is written as dollar_fail_0.
            var call = Write(S("call_method", Fn("p", 1), S("switch_on_term", label("var"), Fn("fail", 0), label(1), Fn("fail", 0), label(2))));
            Assert.Contains("        engine.aregs[1] = arg1;\n        engine.cont = cont;\n        return call();\n", call);
            Assert.Contains("        engine.setB0();\n        return engine.switch_on_term(\n                                   P_1_var,\n                                   dollar_fail_0,\n", call);
            // With a numbered label, arguments come from engine.aregs and cont from engine.cont.
            // The second list declares x1 without a value.
            var clause = Write(S("exec_method", Fn("p", 1), L(L(R("a", 1)), L(R("x", 1))), I(2), L(S("put_var", R("x", 2)), S("execute", A("cont")))));
            Assert.Contains("        Term a1 = engine.aregs[1].dereference();\n        cont = engine.cont;\n        Term x1;\n", clause);
            // Here execute cont returns engine.cont, unlike the return cont of the top label.
            Assert.Contains("        return engine.cont;\n", Write(S("exec_method", Fn("p", 1), L(L(), L()), I(2), L(S("execute", A("cont"))))));
        }

        /// <summary>
        /// $ becomes dollar_, a letter after an underscore is upper-cased, a name starting with an
        /// upper-case letter gets a leading _, and =.. becomes eq_stop_stop.
        /// </summary>
        [Theory]
        [InlineData("$select_type", 4, "dollar_selectType_4")]
        [InlineData("Foo", 1, "_Foo_1")]
        [InlineData("=..", 2, "eq_stop_stop_2")]
        public void ClassAndPredicateNamesFollowTheNameConversion(string name, int arity, string className)
        {
            var c = V();
            Assert.True(engine.solve(new dollar_createClassName_2(Fn(name, arity), c, null)));
            Assert.Equal(className, c.ToString());
            var p = V();
            // With a var label, the predicate name is the class name plus _var.
            Assert.True(engine.solve(new dollar_createPredName_2(S("+", Fn(name, arity), A("var")), p, null)));
            Assert.Equal(className + "_var", p.ToString());
        }

        [Fact]
        public void FailAndResourceClassesHaveTheirOwnNames()
        {
            var p = V();
            Assert.True(engine.solve(new dollar_createPredName_2(Fn("fail", 0), p, null)));
            Assert.Equal("dollar_fail_0", p.ToString());
            var c = V();
            // $res(p/1, 2) adds res and the number to the class name.
            Assert.True(engine.solve(new dollar_createClassName_2(S("$res", Fn("p", 1), I(2)), c, null)));
            Assert.Equal("P_1_res2", c.ToString());
        }
    }
}
