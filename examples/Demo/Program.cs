/*
 * Builds terms with small local helpers, hands library predicates to one shared Prolog engine and
 * prints the bindings that come back. Each query gets fresh variables from engine.makeVariable and
 * passes them as output arguments with a null continuation. The variables are read after solve
 * returns. Where a predicate has several answers, solve gives the first and next gives the rest.
 * The last part compiles clause lists with '$write_cs' chained as the continuation, so the
 * generated C# goes to user_output once compilation has bound the code.
 */
using System;
using System.Linq;
using TALNEDEX.Psharp.Lang;
using TALNEDEX.Psharp.Predicates;

// Runs the library's predicates through the engine and prints what comes back.
var engine = new Prolog();
Term A(string name) => SymbolTerm.makeSymbol(name);
// The functor symbol carries the argument count, so S("p", A("a")) has the functor p/1, while
// A("p") is the bare atom.
Term S(string f, params Term[] args) => new StructureTerm(SymbolTerm.makeSymbol(f, args.Length), args);
// Folds from the last item back onto [], so L(a, b) becomes ListTerm(a, ListTerm(b, [])); with no
// items the result is [] itself.
Term L(params Term[] items) => items.Reverse().Aggregate(A("[]"), (t, h) => new ListTerm(h, t));
Term Codes(string s) => L(s.Select(c => (Term)new IntegerTerm(c)).ToArray());
// Reads a code list back from its printed form: the brackets are trimmed, the text is split at
// commas, and each piece is parsed as an integer and cast to a character.
string Text(Term codes) => new string(codes.ToString().Trim('[', ']').Split(',').Select(c => (char)int.Parse(c)).ToArray());

var x = engine.makeVariable();
engine.solve(new dollar_toupper_2(new IntegerTerm(98), x, null));
Console.WriteLine("'$toupper'(98, X): X = " + x);

// Name conversion: the class-name form of a term's name.
foreach (var t in new[] { S("$compile_pred_with_res", A("a"), A("b"), A("c"), A("d")), S("write", A("x")),
                          S("C", new IntegerTerm(1), new IntegerTerm(2), new IntegerTerm(3)), S("=..", A("a"), A("b")), new IntegerTerm(12) })
{
    // A new variable for each term, since x may still hold the binding left by the previous query.
    x = engine.makeVariable();
    engine.solve(new dollar_changeName_2(t, x, null));
    Console.WriteLine("'$change_name'(" + t + ", T): T = " + x);
}
x = engine.makeVariable();
engine.solve(new dollar_changeRestOfFilename_2(Codes("fooBarBaz"), x, null));
Console.WriteLine("'$change_rest_of_filename'(\"fooBarBaz\", X): X = \"" + Text(x) + "\"");

// Resource look-ups: facts stored by the caller, found in order on backtracking.
engine.addClause(S("$res_counter", new IntegerTerm(1)));
engine.addClause(S("$res_counter", new IntegerTerm(2)));
x = engine.makeVariable();
// solve yields the first solution and next resumes after it; each turn prints x as bound at that
// solution, and the loop stops at the first false.
for (bool found = engine.solve(new dollar_resCounter_1(x, null)); found; found = engine.next())
    Console.WriteLine("'$res_counter'(X): X = " + x);
foreach (var h in new[] { S("p", engine.makeVariable()), engine.makeVariable(), new IntegerTerm(3), S(",", A("a"), A("b")), S("-<>", A("a"), A("b")), A("$x") })
    Console.WriteLine("'$resource_head'(" + h + "): " + (engine.solve(new dollar_resourceHead_1(h, null)) ? "accepted" : "rejected"));

// Linear-logic decomposition: the stored resources of a formula, one per branch of a choice.
var X = engine.makeVariable();
var Y = engine.makeVariable();
foreach (var f in new[] { S("-<>", A("p"), A("q")), S("forall", S("\\", X, S("-<>", S("p", X), S("q", X, Y)))),
                          S("-<>", A("a"), S("&", A("b"), A("c"))), S("=>", A("a"), A("h")) })
{
    var r = engine.makeVariable();
    for (bool found = engine.solve(new dollar_decomp__S_2(f, r, null)); found; found = engine.next())
        Console.WriteLine("'$decomp_S'(" + f + ", R): R = " + r);
}
foreach (var type in new[] { "int", "var" })
{
    var p = engine.makeVariable();
    // Rebuilt for each type, so that the unbound first item has not been bound by the previous
    // run.
    var list = L(engine.makeVariable(), new IntegerTerm(1), A("foo"), S("f", A("a")), L(A("a")));
    // Going by the '$select_type' clauses compiled below, P holds the positions of the items that
    // match the type, counted from the start index 1.
    engine.solve(new dollar_selectType_4(list, A(type), new IntegerTerm(1), p, null));
    Console.WriteLine("'$select_type'(" + list + ", " + type + ", 1, P): P = " + p);
}

// Body translation and builtin precompilation: the goal lists that compiled code is built from.
var level = engine.makeVariable();
var body = S(",", S("p", X), S(",", A("!"), S(";", S("->", S(">", X, new IntegerTerm(1)), A("q")), A("r"))));
var goals = engine.makeVariable();
engine.solve(new dollar_transBody_4(body, level, goals, A("[]"), null));
Console.WriteLine("'$trans_body'(" + body + ", L, Goals, []): Goals = " + goals);
foreach (var g in new[] { S("is", X, S("-", S("+", engine.makeVariable(), engine.makeVariable()), new IntegerTerm(1))), S("=", X, Y), S("atom", X), S("foo", X) })
{
    goals = engine.makeVariable();
    bool ok = engine.solve(new dollar_precompileBuiltin_3(g, goals, A("[]"), null));
    Console.WriteLine("'$precompile_builtin'(" + g + ", Goals, []): " + (ok ? "Goals = " + goals : "fails"));
}

// Clause compilation and the C# writer: the C# source of a predicate, compiled from its clauses
// by '$compile_pred_with_res' into instructions and written by '$write_cs'.
Term Clause(Term head, Term body) => S(":-", head, body);
void Compile(string name, int arity, params Term[] clauses)
{
    var code = engine.makeVariable();
    var fn = S("/", A(name), new IntegerTerm(arity));
    Console.WriteLine("\n// '$compile_pred_with_res'(Clauses, " + fn + ", Code, [end_file]), written with '$write_cs':");
    // '$write_cs' is the continuation, so it runs only after compilation has bound code, and it
    // receives begin_file followed by that list.
    engine.solve(new dollar_compilePredWithRes_4(L(clauses), fn, code, L(A("end_file")),
                 new dollar_writeCs_2(A("user_output"), new ListTerm(A("begin_file"), code), null)));
}
Term[] Vars(int n) => Enumerable.Range(0, n).Select(_ => (Term)engine.makeVariable()).ToArray();
var v = Vars(3);
// Y is (X-97)+65: for 98 this gives 98-97 = 1, then 1+65 = 66.
Compile("$toupper", 2, Clause(S("$toupper", v[0], v[1]), S(",", S("is", v[2], S("-", v[0], new IntegerTerm(97))), S("is", v[1], S("+", v[2], new IntegerTerm(65))))));
var w = Vars(6);
var u = Vars(5);
Compile("$select_type", 4,
    Clause(S("$select_type", A("[]"), engine.makeVariable(), engine.makeVariable(), A("[]")), A("!")),
    Clause(S("$select_type", new ListTerm(w[0], w[1]), w[2], w[3], new ListTerm(w[3], w[4])),
           S(",", S("$match_type", w[0], w[2]), S(",", A("!"), S(",", S("is", w[5], S("+", w[3], new IntegerTerm(1))), S("$select_type", w[1], w[2], w[5], w[4]))))),
    Clause(S("$select_type", new ListTerm(engine.makeVariable(), u[0]), u[1], u[2], u[3]), S(",", S("is", u[4], S("+", u[2], new IntegerTerm(1))), S("$select_type", u[0], u[1], u[4], u[3]))));
var a = Vars(5);
Compile("app", 3, Clause(S("app", A("[]"), a[0], a[0]), A("true")), Clause(S("app", new ListTerm(a[1], a[2]), a[3], new ListTerm(a[1], a[4])), S("app", a[2], a[3], a[4])));
Console.WriteLine();
var bad = Clause(A("p"), new IntegerTerm(3));
// Nothing is printed here, so whatever '$compile_clause' does with a non-callable body is all the
// output shows.
engine.solve(new dollar_compileClause_5(bad, engine.makeVariable(), engine.makeVariable(), engine.makeVariable(), A("[]"), null));
