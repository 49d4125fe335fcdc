/*
 * Writes C# source text for one compiled-predicate instruction, or a list of them, on a stream, as
 * lines at a given indent. The entry class loads the stream and the instruction into argument
 * registers and dispatches on the kind of the stream. The chain of _var classes then tries the
 * thirty-three clause classes in order through jtry, retry and trust, and each clause reads the
 * registers as restored for it. A matching clause writes its lines after a neck cut, while one
 * that does not match calls engine.fail() to reach the next. Nested instructions become new
 * $write_cs goals placed ahead of the clause's continuation.
 */
using System.Collections.Generic;
using System.Linq;
using TALNEDEX.Psharp.Lang;

namespace TALNEDEX.Psharp.Predicates {
    /// <summary>
    /// '$write_cs'(Stream, Instruction): writes the C# text of one instruction on Stream. The
    /// instructions of a predicate, in order, are the C# source of its classes. They are:
    ///   []  [I|Is]                     nothing; each instruction in turn
    ///   begin_file  end_file           using and namespace; the closing of the last class and the namespace
    ///   comment(Clause)                the clause as a comment
    ///   F/N+top:[]                     opens the predicate's class: fields, constructors, setArgument, arity(), ToString()
    ///   F/N+K:[]                       closes the class before, opens the class of clause K or dispatch step K (var, lis, var_1...)
    ///   constructor(F/N)               fields, constructors and setArgument (constructor($res(P, K)): a resource class's)
    ///   put_static_con(Atom, R)  put_static_int(I, R)  put_static_func(F/N, R)
    ///   put_static_list(Car, Cdr, R)  put_static_str_args(Regs, H)  put_static_str(F, H, R)
    ///                                  the static terms of a class, built from static registers
    ///   put_static_pred(Label)         the static instance of a clause or dispatch class, or of fail/0
    ///   call_method(F/N, Switch)       the exec that loads the registers and call(), which dispatches by Switch
    ///   switch_on_term(V, I, C, S, L)  try(L1, L2)  retry(L1, L2)  trust(L)
    ///                                  dispatch and choice among the labels of classes
    ///   exec_method(F/N, [Args, Temps], Label, Code)
    ///                                  an exec: its opening (see '$write_cs_exec'), the statements Code
    /// The statements of an exec body:
    ///   get_list(R, Car, Cdr)  get_str(R, F, Args)   take the term in R apart, or bind an unbound R
    ///   unify(A, B)                    fail unless A and B unify
    ///   put_var(R)  put_list(Car, Cdr, R)  put_str_args(Regs, H)  put_str(F, H, R)
    ///                                  a new variable, list, argument array or structure in R
    ///   put_cont(Goal, C, P)           in P the goal, its arguments registers, with the continuation C
    ///   execute(P)                     returns P, or cont
    ///   cs_code(Text)                  the text as it is
    /// Registers are a(I) for the arguments, x(I) terms, h(I) argument arrays, p(I) goals, s(I) and
    /// f(I) static terms and functors, and cont. Every instruction tries the clauses in order.
    /// </summary>
    public class dollar_writeCs_2 : Predicate {
        /// <summary>
        /// The clause classes inherit these fields but read the instruction from engine.aregs
        /// instead. Only goals built with the three-argument constructor fill them.
        /// </summary>
        public Term arg1;
        public Term arg2;
        /// <summary>
        /// Used by clauses that queue a nested instruction: the stream, the instruction and the
        /// goal to run after it.
        /// </summary>
        public dollar_writeCs_2(Term a1, Term a2, Predicate cont) {
            arg1 = a1;
            arg2 = a2;
            this.cont = cont;
        }
        /// <summary>
        /// The shared clause instances are built through this constructor and leave the fields
        /// unset.
        /// </summary>
        public dollar_writeCs_2() {
        }
        /// <summary>
        /// Takes the two arguments from indexes 0 and 1 of the array.
        /// </summary>
        public override void setArgument(Term[] args, Predicate cont) {
            arg1 = args[0];
            arg2 = args[1];
            this.cont = cont;
        }
        /// <summary>
        /// Register 1 holds the stream and register 2 the instruction. Every clause reads them from
        /// the engine, where each retry restores them.
        /// </summary>
        public override Predicate exec() {
            engine.aregs[1] = arg1;
            engine.aregs[2] = arg2;
            engine.cont = cont;
            return call();
        }
        public virtual Predicate call() {
            // Records the choice-point height before jtry pushes the clause choice point;
            // Prolog.setB0 calls this the level a cut cuts to.
            engine.setB0();
            // The dispatch looks at register 1, the stream. An unbound or atom stream runs the
            // clause chain, while an integer, a list or another structure goes to dollar_fail_0.
            return engine.switch_on_term(dollar_writeCs_2_var, dollar_fail_0, dollar_writeCs_2_var, dollar_fail_0, dollar_fail_0);
        }
        public override int arity() {
            // Two, so jtry saves registers 0 to 2 for this predicate's clauses, which inherit this
            // arity.
            return 2;
        }
        public override string ToString() {
            return "$write_cs(" + arg1 + ", " + arg2 + ")";
        }

        /// <summary>
        /// Interned, so a dereferenced term is the empty list exactly when it is this object. It is
        /// also the tail of every one-line list that line() writes.
        /// </summary>
        internal static readonly SymbolTerm nil = SymbolTerm.makeSymbol("[]");

        /// <summary>The instruction, the second register, taken apart as a head with the functor f does.</summary>
        protected Term[] instruction(SymbolTerm f) {
            return Builtin.args(engine, engine.aregs[2], f);
        }

        /// <summary>The arguments of the part t of an instruction, a structure of the functor f; null for anything else.</summary>
        protected static Term[] parts(Term t, SymbolTerm f) {
            // The functor is compared by identity, so name and arity must both match. A variable
            // or any other term gives null, which the clauses turn into a failure.
            return t.dereference() is StructureTerm s && s.functor == f ? s.args : null;
        }

        protected static string reg(Term r) {
            return dollar_createRegName_2.of(r);
        }

        protected static string regs(IEnumerable<Term> rs) {
            // Register names joined with ", ", as they appear in a C# argument list.
            return string.Join(", ", rs.Select(dollar_createRegName_2.of));
        }

        /// <summary>A C# string literal of the text.</summary>
        protected static string quote(string text) {
            // Backslashes are doubled before quotes are escaped, so a"b becomes "a\"b" and a\b
            // becomes "a\\b".
            return "\"" + text.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        protected static Predicate line(Term s, int indent, string text, Predicate next) {
            // The text travels as one atom in a one-item list, with the indent as an integer term
            // beside it.
            return new dollar_writelnStream_3(s, new IntegerTerm(indent), new ListTerm(SymbolTerm.makeSymbol(text), nil), next);
        }

        /// <summary>The lines at an indent, on the stream s, before next.</summary>
        protected static Predicate lines(Term s, int indent, Predicate next, params string[] text) {
            // Built from the last line back, since each goal takes its successor, so the lines are
            // written in array order and next runs after them.
            for (int i = text.Length - 1; i >= 0; i--) next = line(s, indent, text[i], next);
            return next;
        }

        /// <summary>The clause's result: after the neck cut, the lines at an indent on the stream.</summary>
        protected Predicate lines(int indent, params string[] text) {
            // engine.cont is the continuation restored for this clause. It is held in cont and
            // placed after the last line.
            cont = engine.cont;
            // The stream is register 1, dereferenced. The neck cut comes before any line is
            // written.
            return new dollar_neckCut_0(lines(engine.aregs[1].dereference(), indent, cont, text));
        }

        /// <summary>
        /// One shared instance per clause; these are the targets of jtry, retry and trust in the
        /// _var chain.
        /// </summary>
        internal static readonly Predicate dollar_fail_0 = new dollar_fail_0();
        internal static readonly Predicate dollar_writeCs_2_1 = new dollar_writeCs_2_1();
        internal static readonly Predicate dollar_writeCs_2_2 = new dollar_writeCs_2_2();
        internal static readonly Predicate dollar_writeCs_2_3 = new dollar_writeCs_2_3();
        internal static readonly Predicate dollar_writeCs_2_4 = new dollar_writeCs_2_4();
        internal static readonly Predicate dollar_writeCs_2_5 = new dollar_writeCs_2_5();
        internal static readonly Predicate dollar_writeCs_2_6 = new dollar_writeCs_2_6();
        internal static readonly Predicate dollar_writeCs_2_7 = new dollar_writeCs_2_7();
        internal static readonly Predicate dollar_writeCs_2_8 = new dollar_writeCs_2_8();
        internal static readonly Predicate dollar_writeCs_2_9 = new dollar_writeCs_2_9();
        internal static readonly Predicate dollar_writeCs_2_10 = new dollar_writeCs_2_10();
        internal static readonly Predicate dollar_writeCs_2_11 = new dollar_writeCs_2_11();
        internal static readonly Predicate dollar_writeCs_2_12 = new dollar_writeCs_2_12();
        internal static readonly Predicate dollar_writeCs_2_13 = new dollar_writeCs_2_13();
        internal static readonly Predicate dollar_writeCs_2_14 = new dollar_writeCs_2_14();
        internal static readonly Predicate dollar_writeCs_2_15 = new dollar_writeCs_2_15();
        internal static readonly Predicate dollar_writeCs_2_16 = new dollar_writeCs_2_16();
        internal static readonly Predicate dollar_writeCs_2_17 = new dollar_writeCs_2_17();
        internal static readonly Predicate dollar_writeCs_2_18 = new dollar_writeCs_2_18();
        internal static readonly Predicate dollar_writeCs_2_19 = new dollar_writeCs_2_19();
        internal static readonly Predicate dollar_writeCs_2_20 = new dollar_writeCs_2_20();
        internal static readonly Predicate dollar_writeCs_2_21 = new dollar_writeCs_2_21();
        internal static readonly Predicate dollar_writeCs_2_22 = new dollar_writeCs_2_22();
        internal static readonly Predicate dollar_writeCs_2_23 = new dollar_writeCs_2_23();
        internal static readonly Predicate dollar_writeCs_2_24 = new dollar_writeCs_2_24();
        internal static readonly Predicate dollar_writeCs_2_25 = new dollar_writeCs_2_25();
        internal static readonly Predicate dollar_writeCs_2_26 = new dollar_writeCs_2_26();
        internal static readonly Predicate dollar_writeCs_2_27 = new dollar_writeCs_2_27();
        internal static readonly Predicate dollar_writeCs_2_28 = new dollar_writeCs_2_28();
        internal static readonly Predicate dollar_writeCs_2_29 = new dollar_writeCs_2_29();
        internal static readonly Predicate dollar_writeCs_2_30 = new dollar_writeCs_2_30();
        internal static readonly Predicate dollar_writeCs_2_31 = new dollar_writeCs_2_31();
        internal static readonly Predicate dollar_writeCs_2_32 = new dollar_writeCs_2_32();
        internal static readonly Predicate dollar_writeCs_2_33 = new dollar_writeCs_2_33();
        /// <summary>
        /// The entry of the clause chain for both unbound and atom streams.
        /// </summary>
        internal static readonly Predicate dollar_writeCs_2_var = new dollar_writeCs_2_var();
    }

    /// <summary>
    /// jtry saves registers 0 to 2, the continuation, the trail top and B0 in a new choice point
    /// whose alternative is var_1, then runs clause 1.
    /// </summary>
    internal sealed class dollar_writeCs_2_var : dollar_writeCs_2 {
        internal static readonly Predicate dollar_writeCs_2_var_1 = new dollar_writeCs_2_var_1();

        public override Predicate exec() {
            return engine.jtry(dollar_writeCs_2.dollar_writeCs_2_1, dollar_writeCs_2_var_1);
        }
    }

    /// <summary>
    /// Each retry step restores the saved registers, continuation and B0, points the choice point
    /// at the following step and runs the next clause: var_k runs clause k + 1.
    /// </summary>
    internal sealed class dollar_writeCs_2_var_1 : dollar_writeCs_2 {
        internal static readonly Predicate dollar_writeCs_2_var_2 = new dollar_writeCs_2_var_2();

        public override Predicate exec() {
            return engine.retry(dollar_writeCs_2.dollar_writeCs_2_2, dollar_writeCs_2_var_2);
        }
    }

    /// <summary>
    /// engine.fail() undoes the trail to the choice point's mark before returning one of these
    /// steps. Bindings a failed clause made to the instruction are therefore gone when the next
    /// clause reads it.
    /// </summary>
    internal sealed class dollar_writeCs_2_var_2 : dollar_writeCs_2 {
        internal static readonly Predicate dollar_writeCs_2_var_3 = new dollar_writeCs_2_var_3();

        public override Predicate exec() {
            return engine.retry(dollar_writeCs_2.dollar_writeCs_2_3, dollar_writeCs_2_var_3);
        }
    }

    internal sealed class dollar_writeCs_2_var_3 : dollar_writeCs_2 {
        internal static readonly Predicate dollar_writeCs_2_var_4 = new dollar_writeCs_2_var_4();

        public override Predicate exec() {
            return engine.retry(dollar_writeCs_2.dollar_writeCs_2_4, dollar_writeCs_2_var_4);
        }
    }

    internal sealed class dollar_writeCs_2_var_4 : dollar_writeCs_2 {
        internal static readonly Predicate dollar_writeCs_2_var_5 = new dollar_writeCs_2_var_5();

        public override Predicate exec() {
            return engine.retry(dollar_writeCs_2.dollar_writeCs_2_5, dollar_writeCs_2_var_5);
        }
    }

    internal sealed class dollar_writeCs_2_var_5 : dollar_writeCs_2 {
        internal static readonly Predicate dollar_writeCs_2_var_6 = new dollar_writeCs_2_var_6();

        public override Predicate exec() {
            return engine.retry(dollar_writeCs_2.dollar_writeCs_2_6, dollar_writeCs_2_var_6);
        }
    }

    internal sealed class dollar_writeCs_2_var_6 : dollar_writeCs_2 {
        internal static readonly Predicate dollar_writeCs_2_var_7 = new dollar_writeCs_2_var_7();

        public override Predicate exec() {
            return engine.retry(dollar_writeCs_2.dollar_writeCs_2_7, dollar_writeCs_2_var_7);
        }
    }

    internal sealed class dollar_writeCs_2_var_7 : dollar_writeCs_2 {
        internal static readonly Predicate dollar_writeCs_2_var_8 = new dollar_writeCs_2_var_8();

        public override Predicate exec() {
            return engine.retry(dollar_writeCs_2.dollar_writeCs_2_8, dollar_writeCs_2_var_8);
        }
    }

    internal sealed class dollar_writeCs_2_var_8 : dollar_writeCs_2 {
        internal static readonly Predicate dollar_writeCs_2_var_9 = new dollar_writeCs_2_var_9();

        public override Predicate exec() {
            return engine.retry(dollar_writeCs_2.dollar_writeCs_2_9, dollar_writeCs_2_var_9);
        }
    }

    internal sealed class dollar_writeCs_2_var_9 : dollar_writeCs_2 {
        internal static readonly Predicate dollar_writeCs_2_var_10 = new dollar_writeCs_2_var_10();

        public override Predicate exec() {
            return engine.retry(dollar_writeCs_2.dollar_writeCs_2_10, dollar_writeCs_2_var_10);
        }
    }

    internal sealed class dollar_writeCs_2_var_10 : dollar_writeCs_2 {
        internal static readonly Predicate dollar_writeCs_2_var_11 = new dollar_writeCs_2_var_11();

        public override Predicate exec() {
            return engine.retry(dollar_writeCs_2.dollar_writeCs_2_11, dollar_writeCs_2_var_11);
        }
    }

    internal sealed class dollar_writeCs_2_var_11 : dollar_writeCs_2 {
        internal static readonly Predicate dollar_writeCs_2_var_12 = new dollar_writeCs_2_var_12();

        public override Predicate exec() {
            return engine.retry(dollar_writeCs_2.dollar_writeCs_2_12, dollar_writeCs_2_var_12);
        }
    }

    internal sealed class dollar_writeCs_2_var_12 : dollar_writeCs_2 {
        internal static readonly Predicate dollar_writeCs_2_var_13 = new dollar_writeCs_2_var_13();

        public override Predicate exec() {
            return engine.retry(dollar_writeCs_2.dollar_writeCs_2_13, dollar_writeCs_2_var_13);
        }
    }

    internal sealed class dollar_writeCs_2_var_13 : dollar_writeCs_2 {
        internal static readonly Predicate dollar_writeCs_2_var_14 = new dollar_writeCs_2_var_14();

        public override Predicate exec() {
            return engine.retry(dollar_writeCs_2.dollar_writeCs_2_14, dollar_writeCs_2_var_14);
        }
    }

    internal sealed class dollar_writeCs_2_var_14 : dollar_writeCs_2 {
        internal static readonly Predicate dollar_writeCs_2_var_15 = new dollar_writeCs_2_var_15();

        public override Predicate exec() {
            return engine.retry(dollar_writeCs_2.dollar_writeCs_2_15, dollar_writeCs_2_var_15);
        }
    }

    internal sealed class dollar_writeCs_2_var_15 : dollar_writeCs_2 {
        internal static readonly Predicate dollar_writeCs_2_var_16 = new dollar_writeCs_2_var_16();

        public override Predicate exec() {
            return engine.retry(dollar_writeCs_2.dollar_writeCs_2_16, dollar_writeCs_2_var_16);
        }
    }

    internal sealed class dollar_writeCs_2_var_16 : dollar_writeCs_2 {
        internal static readonly Predicate dollar_writeCs_2_var_17 = new dollar_writeCs_2_var_17();

        public override Predicate exec() {
            return engine.retry(dollar_writeCs_2.dollar_writeCs_2_17, dollar_writeCs_2_var_17);
        }
    }

    internal sealed class dollar_writeCs_2_var_17 : dollar_writeCs_2 {
        internal static readonly Predicate dollar_writeCs_2_var_18 = new dollar_writeCs_2_var_18();

        public override Predicate exec() {
            return engine.retry(dollar_writeCs_2.dollar_writeCs_2_18, dollar_writeCs_2_var_18);
        }
    }

    internal sealed class dollar_writeCs_2_var_18 : dollar_writeCs_2 {
        internal static readonly Predicate dollar_writeCs_2_var_19 = new dollar_writeCs_2_var_19();

        public override Predicate exec() {
            return engine.retry(dollar_writeCs_2.dollar_writeCs_2_19, dollar_writeCs_2_var_19);
        }
    }

    internal sealed class dollar_writeCs_2_var_19 : dollar_writeCs_2 {
        internal static readonly Predicate dollar_writeCs_2_var_20 = new dollar_writeCs_2_var_20();

        public override Predicate exec() {
            return engine.retry(dollar_writeCs_2.dollar_writeCs_2_20, dollar_writeCs_2_var_20);
        }
    }

    internal sealed class dollar_writeCs_2_var_20 : dollar_writeCs_2 {
        internal static readonly Predicate dollar_writeCs_2_var_21 = new dollar_writeCs_2_var_21();

        public override Predicate exec() {
            return engine.retry(dollar_writeCs_2.dollar_writeCs_2_21, dollar_writeCs_2_var_21);
        }
    }

    internal sealed class dollar_writeCs_2_var_21 : dollar_writeCs_2 {
        internal static readonly Predicate dollar_writeCs_2_var_22 = new dollar_writeCs_2_var_22();

        public override Predicate exec() {
            return engine.retry(dollar_writeCs_2.dollar_writeCs_2_22, dollar_writeCs_2_var_22);
        }
    }

    internal sealed class dollar_writeCs_2_var_22 : dollar_writeCs_2 {
        internal static readonly Predicate dollar_writeCs_2_var_23 = new dollar_writeCs_2_var_23();

        public override Predicate exec() {
            return engine.retry(dollar_writeCs_2.dollar_writeCs_2_23, dollar_writeCs_2_var_23);
        }
    }

    internal sealed class dollar_writeCs_2_var_23 : dollar_writeCs_2 {
        internal static readonly Predicate dollar_writeCs_2_var_24 = new dollar_writeCs_2_var_24();

        public override Predicate exec() {
            return engine.retry(dollar_writeCs_2.dollar_writeCs_2_24, dollar_writeCs_2_var_24);
        }
    }

    internal sealed class dollar_writeCs_2_var_24 : dollar_writeCs_2 {
        internal static readonly Predicate dollar_writeCs_2_var_25 = new dollar_writeCs_2_var_25();

        public override Predicate exec() {
            return engine.retry(dollar_writeCs_2.dollar_writeCs_2_25, dollar_writeCs_2_var_25);
        }
    }

    internal sealed class dollar_writeCs_2_var_25 : dollar_writeCs_2 {
        internal static readonly Predicate dollar_writeCs_2_var_26 = new dollar_writeCs_2_var_26();

        public override Predicate exec() {
            return engine.retry(dollar_writeCs_2.dollar_writeCs_2_26, dollar_writeCs_2_var_26);
        }
    }

    internal sealed class dollar_writeCs_2_var_26 : dollar_writeCs_2 {
        internal static readonly Predicate dollar_writeCs_2_var_27 = new dollar_writeCs_2_var_27();

        public override Predicate exec() {
            return engine.retry(dollar_writeCs_2.dollar_writeCs_2_27, dollar_writeCs_2_var_27);
        }
    }

    internal sealed class dollar_writeCs_2_var_27 : dollar_writeCs_2 {
        internal static readonly Predicate dollar_writeCs_2_var_28 = new dollar_writeCs_2_var_28();

        public override Predicate exec() {
            return engine.retry(dollar_writeCs_2.dollar_writeCs_2_28, dollar_writeCs_2_var_28);
        }
    }

    internal sealed class dollar_writeCs_2_var_28 : dollar_writeCs_2 {
        internal static readonly Predicate dollar_writeCs_2_var_29 = new dollar_writeCs_2_var_29();

        public override Predicate exec() {
            return engine.retry(dollar_writeCs_2.dollar_writeCs_2_29, dollar_writeCs_2_var_29);
        }
    }

    internal sealed class dollar_writeCs_2_var_29 : dollar_writeCs_2 {
        internal static readonly Predicate dollar_writeCs_2_var_30 = new dollar_writeCs_2_var_30();

        public override Predicate exec() {
            return engine.retry(dollar_writeCs_2.dollar_writeCs_2_30, dollar_writeCs_2_var_30);
        }
    }

    internal sealed class dollar_writeCs_2_var_30 : dollar_writeCs_2 {
        internal static readonly Predicate dollar_writeCs_2_var_31 = new dollar_writeCs_2_var_31();

        public override Predicate exec() {
            return engine.retry(dollar_writeCs_2.dollar_writeCs_2_31, dollar_writeCs_2_var_31);
        }
    }

    internal sealed class dollar_writeCs_2_var_31 : dollar_writeCs_2 {
        internal static readonly Predicate dollar_writeCs_2_var_32 = new dollar_writeCs_2_var_32();

        public override Predicate exec() {
            return engine.retry(dollar_writeCs_2.dollar_writeCs_2_32, dollar_writeCs_2_var_32);
        }
    }

    /// <summary>
    /// The last step pops the choice point before running clause 33, so a failure there goes to the
    /// choice point below this call.
    /// </summary>
    internal sealed class dollar_writeCs_2_var_32 : dollar_writeCs_2 {
        public override Predicate exec() {
            return engine.trust(dollar_writeCs_2.dollar_writeCs_2_33);
        }
    }

    /// <summary>[]: nothing.</summary>
    internal sealed class dollar_writeCs_2_1 : dollar_writeCs_2 {
        internal static readonly SymbolTerm s1 = SymbolTerm.makeSymbol("[]");

        public override Predicate exec() {
            cont = engine.cont;
            // Unifying with [] also binds an unbound instruction, so an unbound instruction is
            // taken as the empty list and writes nothing.
            return s1.unify(engine.aregs[2], engine.trail) ? new dollar_neckCut_0(cont) : engine.fail();
        }
    }

    /// <summary>[I|Is]: I, then Is.</summary>
    internal sealed class dollar_writeCs_2_2 : dollar_writeCs_2 {

        public override Predicate exec() {
            // Both registers are dereferenced once, and the results are reused for the two nested
            // goals.
            Term x1 = engine.aregs[1].dereference();
            Term x2 = engine.aregs[2].dereference();
            cont = engine.cont;
            if (!x2.isList()) return engine.fail();
            // The tail goal is built first because it is the continuation of the head goal. For
            // [begin_file, end_file], the head is written, then the rest, down to [], which writes
            // nothing.
            Predicate p1 = new dollar_writeCs_2(x1, ((ListTerm)x2).cdr, cont);
            return new dollar_neckCut_0(new dollar_writeCs_2(x1, ((ListTerm)x2).car, p1));
        }
    }

    /// <summary>begin_file: what opens the file, its using and its namespace.</summary>
    internal sealed class dollar_writeCs_2_3 : dollar_writeCs_2 {
        internal static readonly SymbolTerm s1 = SymbolTerm.makeSymbol("begin_file");

        public override Predicate exec() {
            // Both lines are at indent 0; the namespace brace stays open until end_file.
            return s1.unify(engine.aregs[2], engine.trail) ? lines(0, "using TALNEDEX.Psharp.Lang;", "namespace TALNEDEX.Psharp.Predicates {") : engine.fail();
        }
    }

    /// <summary>end_file: closes the last class and the namespace.</summary>
    internal sealed class dollar_writeCs_2_4 : dollar_writeCs_2 {
        internal static readonly SymbolTerm s1 = SymbolTerm.makeSymbol("end_file");

        public override Predicate exec() {
            // Two braces: the first closes the last class opened by a label instruction, the
            // second closes the namespace.
            return s1.unify(engine.aregs[2], engine.trail) ? lines(0, "}", "}") : engine.fail();
        }
    }

    /// <summary>comment(Clause): the clause as a comment line.</summary>
    internal sealed class dollar_writeCs_2_5 : dollar_writeCs_2 {
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("comment", 1);

        public override Predicate exec() {
            Term[] x = instruction(f1);
            // The clause term is printed with ToString at indent 4, so its unbound variables
            // appear as _N.
            return x == null ? engine.fail() : lines(4, "// " + x[0].dereference());
        }
    }

    /// <summary>F/N+top:[]: opens the predicate's class, with its fields, constructors, setArgument, arity() and ToString().</summary>
    internal sealed class dollar_writeCs_2_6 : dollar_writeCs_2 {
        /// <summary>
        /// The functors of the parts of (F/N + top) : [], each interned so that parts() can match
        /// it by identity.
        /// </summary>
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol(":", 2);
        internal static readonly SymbolTerm f2 = SymbolTerm.makeSymbol("+", 2);
        internal static readonly SymbolTerm f3 = SymbolTerm.makeSymbol("/", 2);
        internal static readonly SymbolTerm f4 = SymbolTerm.makeSymbol("constructor", 1);

        public override Predicate exec() {
            Term[] x = instruction(f1);
            Term[] y = x == null ? null : parts(x[0], f2);
            // Matches only (F/N + K) : [] whose K prints as top; the [] test is by identity after
            // dereferencing.
            Term[] z = y == null || y[1].dereference().ToString() != "top" || x[1].dereference() != nil ? null : parts(y[0], f3);
            string name = z == null ? null : dollar_createClassName_2.of(y[0]);
            // N must be an integer term. Otherwise this clause fails, and clause 7, which also
            // accepts the : [] shape, is tried next.
            if (name == null || !(z[1].dereference() is IntegerTerm n)) return engine.fail();
            cont = engine.cont;
            // The same dereferenced stream goes to the nested goal and to every line.
            Term s = engine.aregs[1].dereference();
            string f = z[0].dereference().ToString();
            // For foo/2 this gives the C# expression "foo(" + arg1 + ", " + arg2 + ")"; for foo/0
            // it gives just "foo".
            string text = n.value == 0 ? quote(f) : quote(f + "(") + " + " + string.Join(" + \", \" + ", Enumerable.Range(1, n.value).Select(i => "arg" + i)) + " + \")\"";
            Predicate p2 = line(s, 4, "public override string ToString() { return " + text + "; }", cont);
            Predicate p1 = line(s, 4, "public override int arity() { return " + n.value + "; }", p2);
            // Goals are built back to front. The output is the class header at indent 0, then a
            // nested $write_cs of constructor(F/N), then arity() and ToString() at indent 4.
            p1 = new dollar_writeCs_2(s, new StructureTerm(f4, new Term[] { y[0] }), p1);
            return new dollar_neckCut_0(line(s, 0, "public class " + name + " : Predicate {", p1));
        }
    }

    /// <summary>F/N+K:[]: closes the class before and opens the class of clause or dispatch step K.</summary>
    internal sealed class dollar_writeCs_2_7 : dollar_writeCs_2 {
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol(":", 2);
        internal static readonly SymbolTerm f2 = SymbolTerm.makeSymbol("+", 2);

        public override Predicate exec() {
            Term[] x = instruction(f1);
            // The : [] shape and the + inside are checked as in clause 6, but K is not.
            Term[] y = x == null || x[1].dereference() != nil ? null : parts(x[0], f2);
            // The class name comes from the whole F/N+K and the base class from F/N, so every
            // clause or dispatch class derives from its predicate's class.
            string name = y == null ? null : dollar_createPredName_2.of(x[0]), parent = y == null ? null : dollar_createClassName_2.of(y[0]);
            // The leading } closes the class opened by the previous label instruction, which is
            // why end_file writes two.
            return name == null || parent == null ? engine.fail() : lines(0, "}", "internal sealed class " + name + " : " + parent + " {");
        }
    }

    /// <summary>put_static_con(Atom, R): the static atom R.</summary>
    internal sealed class dollar_writeCs_2_8 : dollar_writeCs_2 {
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("put_static_con", 2);

        public override Predicate exec() {
            Term[] x = instruction(f1);
            // The atom is printed with ToString and quoted, so put_static_con(foo, R) declares a
            // SymbolTerm from makeSymbol("foo").
            return x == null ? engine.fail() : lines(4, "internal static readonly SymbolTerm " + reg(x[1]) + " = SymbolTerm.makeSymbol(" + quote(x[0].dereference().ToString()) + ");");
        }
    }

    /// <summary>put_static_int(I, R): the static integer R.</summary>
    internal sealed class dollar_writeCs_2_9 : dollar_writeCs_2 {
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("put_static_int", 2);

        public override Predicate exec() {
            Term[] x = instruction(f1);
            // The term is written as its ToString prints it, so the integer 3 gives new
            // IntegerTerm(3).
            return x == null ? engine.fail() : lines(4, "internal static readonly IntegerTerm " + reg(x[1]) + " = new IntegerTerm(" + x[0].dereference() + ");");
        }
    }

    /// <summary>put_static_func(F/N, R): the static functor R.</summary>
    internal sealed class dollar_writeCs_2_10 : dollar_writeCs_2 {
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("put_static_func", 2);
        internal static readonly SymbolTerm f2 = SymbolTerm.makeSymbol("/", 2);

        public override Predicate exec() {
            Term[] x = instruction(f1);
            Term[] y = x == null ? null : parts(x[0], f2);
            // For put_static_func(foo/2, R) the line calls makeSymbol("foo", 2), keyed like the
            // interning by name and arity.
            return y == null ? engine.fail() : lines(4, "internal static readonly SymbolTerm " + reg(x[1]) + " = SymbolTerm.makeSymbol(" + quote(y[0].dereference().ToString()) + ", " + y[1].dereference() + ");");
        }
    }

    /// <summary>trust(L): return engine.trust(L);</summary>
    internal sealed class dollar_writeCs_2_19 : dollar_writeCs_2 {
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("trust", 1);

        public override Predicate exec() {
            Term[] x = instruction(f1);
            string name = x == null ? null : dollar_createPredName_2.of(x[0]);
            // Indent 8 is the statement level inside a method body, below class members at 4.
            return name == null ? engine.fail() : lines(8, "return engine.trust(" + name + ");");
        }
    }

    /// <summary>put_static_list(Car, Cdr, R): the static list R.</summary>
    internal sealed class dollar_writeCs_2_20 : dollar_writeCs_2 {
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("put_static_list", 3);

        public override Predicate exec() {
            Term[] x = instruction(f1);
            // Car and Cdr name static fields that must be declared above this one, since C# runs
            // static field initializers in text order.
            return x == null ? engine.fail() : lines(4, "internal static readonly ListTerm " + reg(x[2]) + " = new ListTerm(" + reg(x[0]) + ", " + reg(x[1]) + ");");
        }
    }

    /// <summary>put_static_str(F, H, R): the static structure R, of the functor F and the argument array H.</summary>
    internal sealed class dollar_writeCs_2_21 : dollar_writeCs_2 {
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("put_static_str", 3);

        public override Predicate exec() {
            Term[] x = instruction(f1);
            // F and H name a functor and an argument array from earlier static instructions,
            // declared above for the same reason.
            return x == null ? engine.fail() : lines(4, "internal static readonly StructureTerm " + reg(x[2]) + " = new StructureTerm(" + reg(x[0]) + ", " + reg(x[1]) + ");");
        }
    }

    /// <summary>put_static_pred(L): the static instance of the class of label L.</summary>
    internal sealed class dollar_writeCs_2_22 : dollar_writeCs_2 {
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("put_static_pred", 1);

        public override Predicate exec() {
            Term[] x = instruction(f1);
            string name = x == null ? null : dollar_createPredName_2.of(x[0]);
            // The field is named like the class it instantiates, so label L gives internal static
            // readonly Predicate L = new L();.
            return name == null ? engine.fail() : lines(4, "internal static readonly Predicate " + name + " = new " + name + "();");
        }
    }

    /// <summary>call_method(F/N, Switch): the exec that loads the argument registers and calls call(), and call(), which records the cut level and dispatches by Switch.</summary>
    internal sealed class dollar_writeCs_2_23 : dollar_writeCs_2 {
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("call_method", 2);
        internal static readonly SymbolTerm f2 = SymbolTerm.makeSymbol("/", 2);

        public override Predicate exec() {
            Term[] x = instruction(f1);
            Term[] y = x == null ? null : parts(x[0], f2);
            // N sets how many argument registers the generated exec loads.
            if (y == null || !(y[1].dereference() is IntegerTerm n)) return engine.fail();
            // cont is taken before any goal is built because it follows the closing brace of
            // call().
            cont = engine.cont;
            Term s = engine.aregs[1].dereference();
            Predicate p2 = lines(s, 4, cont, "}");
            // The Switch instruction is written by a nested goal, so its lines fall between
            // engine.setB0() and the closing brace of call().
            Predicate p1 = new dollar_writeCs_2(s, x[1], p2);
            // setB0 is written first in call(), so the dispatch that follows starts from the
            // recorded height.
            p1 = lines(s, 4, p1, "public virtual Predicate call() {", "    engine.setB0();");
            // For foo/2 the body reads engine.aregs[1] = arg1; engine.aregs[2] = arg2; engine.cont
            // = cont; return call();, the same shape as this class's own exec.
            var exec = new[] { "public override Predicate exec() {" }.Concat(Enumerable.Range(1, n.value).Select(i => "    engine.aregs[" + i + "] = arg" + i + ";"))
                .Concat(new[] { "    engine.cont = cont;", "    return call();", "}" });
            // The neck cut comes before the exec lines, the first output of this instruction.
            return new dollar_neckCut_0(lines(s, 4, p1, exec.ToArray()));
        }
    }

    /// <summary>
    /// get_list(R, Car, Cdr): takes the list in R apart into Car and Cdr, dereferenced since they
    /// may be taken apart in turn, or binds an unbound R to a new one.
    /// </summary>
    internal sealed class dollar_writeCs_2_24 : dollar_writeCs_2 {
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("get_list", 3);

        public override Predicate exec() {
            Term[] x = instruction(f1);
            // The emitted statements assign Car and Cdr without declaring them, so those registers
            // must already be declared in the exec body. R must hold a dereferenced term, because
            // isList and isVariable are false for a bound variable.
            return x == null ? engine.fail() : lines(8,
                "if (" + reg(x[0]) + ".isList()) {",
                "    " + reg(x[1]) + " = ((ListTerm)" + reg(x[0]) + ").car.dereference();",
                "    " + reg(x[2]) + " = ((ListTerm)" + reg(x[0]) + ").cdr.dereference();",
                "} else if (" + reg(x[0]) + ".isVariable()) {",
                "    " + reg(x[1]) + " = engine.makeVariable();",
                "    " + reg(x[2]) + " = engine.makeVariable();",
                "    if (!" + reg(x[0]) + ".unify(new ListTerm(" + reg(x[1]) + ", " + reg(x[2]) + "), engine.trail)) return engine.fail();",
                "} else return engine.fail();");
        }
    }

    /// <summary>get_str(R, F, Args): takes the structure of functor F in R apart into the registers Args, or binds an unbound R to a new one.</summary>
    internal sealed class dollar_writeCs_2_25 : dollar_writeCs_2 {
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("get_str", 3);

        public override Predicate exec() {
            Term[] x = instruction(f1);
            // The argument registers come as a list; a null item list fails the clause.
            var args = x == null ? null : Builtin.listItems(x[2]);
            if (args == null) return engine.fail();
            string r = reg(x[0]);
            // The functor is compared by reference, which SymbolTerm interning makes a test of
            // name and arity.
            var text = new List<string> { "if (" + r + ".isStructure()) {", "    if (!object.ReferenceEquals(" + reg(x[1]) + ", ((StructureTerm)" + r + ").functor)) return engine.fail();" };
            // Argument i of the structure goes to the i-th register of Args, counting from 0. For
            // get_str(R, F, [A, B]), A takes args[0] and B takes args[1].
            text.AddRange(args.Select((a, i) => "    " + reg(a) + " = ((StructureTerm)" + r + ").args[" + i + "].dereference();"));
            text.Add("} else if (" + r + ".isVariable()) {");
            text.AddRange(args.Select(a => "    " + reg(a) + " = engine.makeVariable();"));
            // In the unbound case the new structure is built from the fresh variables just placed
            // in Args, so those registers and R's arguments are the same variables.
            text.Add("    if (!" + r + ".unify(new StructureTerm(" + reg(x[1]) + ", new Term[] { " + regs(args) + " }), engine.trail)) return engine.fail();");
            // Any other term, such as an atom or an integer, makes the generated exec fail.
            text.Add("} else return engine.fail();");
            return lines(8, text.ToArray());
        }
    }

    /// <summary>unify(A, B): fails unless the terms in A and B unify.</summary>
    internal sealed class dollar_writeCs_2_26 : dollar_writeCs_2 {
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("unify", 2);

        public override Predicate exec() {
            Term[] x = instruction(f1);
            // A failed unification returns engine.fail() from the generated exec, which backtracks
            // to the last choice point.
            return x == null ? engine.fail() : lines(8, "if (!" + reg(x[0]) + ".unify(" + reg(x[1]) + ", engine.trail)) return engine.fail();");
        }
    }

    /// <summary>put_var(R): a new variable in R.</summary>
    internal sealed class dollar_writeCs_2_27 : dollar_writeCs_2 {
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("put_var", 1);

        public override Predicate exec() {
            Term[] x = instruction(f1);
            // This declares a new local, so a register introduced by put_var, put_list or put_str
            // can appear only once per exec body. C# rejects a second declaration in the same
            // scope.
            return x == null ? engine.fail() : lines(8, "Term " + reg(x[0]) + " = engine.makeVariable();");
        }
    }

    /// <summary>put_list(Car, Cdr, R): a new list in R.</summary>
    internal sealed class dollar_writeCs_2_28 : dollar_writeCs_2 {
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("put_list", 3);

        public override Predicate exec() {
            Term[] x = instruction(f1);
            // Car and Cdr are registers that must already hold the parts, so both are set before
            // this line.
            return x == null ? engine.fail() : lines(8, "Term " + reg(x[2]) + " = new ListTerm(" + reg(x[0]) + ", " + reg(x[1]) + ");");
        }
    }

    /// <summary>put_str_args(Args, H): the argument array H of a new structure.</summary>
    internal sealed class dollar_writeCs_2_29 : dollar_writeCs_2 {
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("put_str_args", 2);

        public override Predicate exec() {
            Term[] x = instruction(f1);
            if (x == null) return engine.fail();
            cont = engine.cont;
            // A fresh variable that stands for the rest of the line.
            Term text = engine.makeVariable();
            // The written text is a list whose head is the declaration prefix and whose tail is
            // the still unbound variable text.
            Predicate p1 = new dollar_writelnStream_3(engine.aregs[1].dereference(), new IntegerTerm(8), new ListTerm(SymbolTerm.makeSymbol("Term[] " + reg(x[1]) + " = "), text), cont);
            // $create_str_args gets text as its second argument and runs first, with the writeln
            // goal as its continuation.
            return new dollar_neckCut_0(new dollar_createStrArgs_2(x[0], text, p1));
        }
    }

    /// <summary>put_str(F, H, R): a new structure in R, of the functor F and the argument array H.</summary>
    internal sealed class dollar_writeCs_2_30 : dollar_writeCs_2 {
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("put_str", 3);

        public override Predicate exec() {
            Term[] x = instruction(f1);
            // H must come from an earlier put_str_args in the same exec, which declares it as a
            // Term[] local.
            return x == null ? engine.fail() : lines(8, "Term " + reg(x[2]) + " = new StructureTerm(" + reg(x[0]) + ", " + reg(x[1]) + ");");
        }
    }

    /// <summary>put_cont(Goal, C, P): in P, the goal whose arguments are registers, with the continuation C.</summary>
    internal sealed class dollar_writeCs_2_31 : dollar_writeCs_2 {
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("put_cont", 3);

        public override Predicate exec() {
            Term[] x = instruction(f1);
            // A null instruction leaves g null, and the clause fails below.
            Term g = x == null ? null : x[0].dereference();
            // An atom goal has no arguments, so only the continuation register is passed to its
            // constructor.
            Term[] args = g is StructureTerm s ? s.args : new Term[0];
            string name = g == null ? null : dollar_createClassName_2.ofGoal(g);
            // The continuation C is appended after the goal's arguments. put_cont(foo(A, B), C, P)
            // gives a line declaring P as a new goal object built from the registers of A, B and
            // C, in that order.
            return name == null ? engine.fail() : lines(8, "Predicate " + reg(x[2]) + " = new " + name + "(" + regs(args.Append(x[1])) + ");");
        }
    }

    /// <summary>execute(P): returns the goal in P, or the continuation cont.</summary>
    internal sealed class dollar_writeCs_2_32 : dollar_writeCs_2 {
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("execute", 1);

        public override Predicate exec() {
            Term[] x = instruction(f1);
            // The returned goal goes back to the engine's run loop, which calls its exec next.
            return x == null ? engine.fail() : lines(8, "return " + reg(x[0]) + ";");
        }
    }

    /// <summary>cs_code(Text): the text as it is.</summary>
    internal sealed class dollar_writeCs_2_33 : dollar_writeCs_2 {
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("cs_code", 1);

        public override Predicate exec() {
            Term[] x = instruction(f1);
            // The text is written at indent 0 and unchanged, so it carries its own indentation. As
            // the trusted last clause, its failure passes to the choice point below this call.
            return x == null ? engine.fail() : lines(0, x[0].dereference().ToString());
        }
    }
}
