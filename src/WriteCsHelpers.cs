using System.IO;
using System.Linq;
using TALNEDEX.Psharp.Lang;

namespace TALNEDEX.Psharp.Predicates
{
    // The helpers of '$write_cs': each writes a piece of C# text on a stream (the atom
    // user_output), or makes the text of a name.

    /// <summary>'$writeln_stream'(S, Indent, Items): the indent, each item, a newline.</summary>
    public class dollar_writelnStream_3 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public Term arg3;
        public dollar_writelnStream_3(Term a1, Term a2, Term a3, Predicate cont) { arg1 = a1; arg2 = a2; arg3 = a3; this.cont = cont; }
        public dollar_writelnStream_3() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; arg3 = args[2]; this.cont = cont; }

        public override Predicate exec()
        {
            TextWriter s = engine.stream(arg1);
            var items = Builtin.listItems(arg3);
            if (s == null || items == null || !(arg2.dereference() is IntegerTerm n)) return engine.fail();
            s.WriteLine(new string(' ', n.value) + string.Concat(items.Select(t => t.dereference())));
            return cont;
        }

        public override int arity() { return 3; }
        public override string ToString() { return "$writeln_stream(" + arg1 + ", " + arg2 + ", " + arg3 + ")"; }
    }

    /// <summary>'$writel_stream'(S, Items): each item, no newline.</summary>
    public class dollar_writelStream_2 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public dollar_writelStream_2(Term a1, Term a2, Predicate cont) { arg1 = a1; arg2 = a2; this.cont = cont; }
        public dollar_writelStream_2() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; this.cont = cont; }

        public override Predicate exec()
        {
            TextWriter s = engine.stream(arg1);
            var items = Builtin.listItems(arg2);
            if (s == null || items == null) return engine.fail();
            s.Write(string.Concat(items.Select(t => t.dereference())));
            return cont;
        }

        public override int arity() { return 2; }
        public override string ToString() { return "$writel_stream(" + arg1 + ", " + arg2 + ")"; }
    }

    /// <summary>
    /// '$create_class_name'(P, Name): the class of F/N, its name through '$change_name' and its
    /// arity ('$select_type'/4 is dollar_selectType_4); '$res'(F/N, K) is a resource class of F/N,
    /// its class name followed by _res and K.
    /// </summary>
    public class dollar_createClassName_2 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public dollar_createClassName_2(Term a1, Term a2, Predicate cont) { arg1 = a1; arg2 = a2; this.cont = cont; }
        public dollar_createClassName_2() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; this.cont = cont; }

        public override Predicate exec()
        {
            Term p = arg1.dereference();
            string name = p is StructureTerm s && s.functor == res ? of(s.args[0]) + "_res" + s.args[1].dereference() : of(p);
            return name != null && SymbolTerm.makeSymbol(name).unify(arg2, engine.trail) ? cont : engine.fail();
        }

        public override int arity() { return 2; }
        public override string ToString() { return "$create_class_name(" + arg1 + ", " + arg2 + ")"; }
        internal static readonly SymbolTerm res = SymbolTerm.makeSymbol("$res", 2);
        internal static readonly SymbolTerm slash = SymbolTerm.makeSymbol("/", 2);

        /// <summary>The class name of a goal's name and arity; null for a goal that has none.</summary>
        internal static string ofGoal(Term goal)
        {
            goal = goal.dereference();
            Term name = goal is StructureTerm s ? SymbolTerm.makeSymbol(s.functor.name) : goal;
            int arity = goal is StructureTerm g ? g.args.Length : 0;
            return name is SymbolTerm ? of(new StructureTerm(slash, new[] { name, new IntegerTerm(arity) })) : null;
        }

        /// <summary>The class name of F/N; null for anything else.</summary>
        internal static string of(Term p)
        {
            if (!(p.dereference() is StructureTerm s) || s.functor != slash || !(s.args[1].dereference() is IntegerTerm n)) return null;
            Term renamed = new VariableTerm();
            if (!Builtin.once(new dollar_changeName_2(s.args[0], renamed, null), null) || !(renamed.dereference() is SymbolTerm name)) return null;
            return name.name + "_" + n.value;
        }
    }

    /// <summary>
    /// '$create_pred_name'(Label, Name): the static instance of a class of a predicate, F/N+K
    /// ('$select_type'/4+var is dollar_selectType_4_var), or of fail/0, dollar_fail_0.
    /// </summary>
    public class dollar_createPredName_2 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public dollar_createPredName_2(Term a1, Term a2, Predicate cont) { arg1 = a1; arg2 = a2; this.cont = cont; }
        public dollar_createPredName_2() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; this.cont = cont; }

        public override Predicate exec()
        {
            string name = of(arg1);
            return name != null && SymbolTerm.makeSymbol(name).unify(arg2, engine.trail) ? cont : engine.fail();
        }

        /// <summary>The name of the static instance of a label; null for anything else.</summary>
        internal static string of(Term label)
        {
            label = label.dereference();
            if (label.ToString() == "/(fail,0)") return "dollar_fail_0";
            string name = label is StructureTerm s && s.functor == plus ? dollar_createClassName_2.of(s.args[0]) : null;
            return name == null ? null : name + "_" + ((StructureTerm)label).args[1].dereference();
        }

        public override int arity() { return 2; }
        public override string ToString() { return "$create_pred_name(" + arg1 + ", " + arg2 + ")"; }
        internal static readonly SymbolTerm plus = SymbolTerm.makeSymbol("+", 2);
    }

    /// <summary>'$create_reg_name'(Reg, Name): a register s(3) is s3; cont is cont.</summary>
    public class dollar_createRegName_2 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public dollar_createRegName_2(Term a1, Term a2, Predicate cont) { arg1 = a1; arg2 = a2; this.cont = cont; }
        public dollar_createRegName_2() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; this.cont = cont; }
        public override Predicate exec() { return SymbolTerm.makeSymbol(of(arg1)).unify(arg2, engine.trail) ? cont : engine.fail(); }
        public override int arity() { return 2; }
        public override string ToString() { return "$create_reg_name(" + arg1 + ", " + arg2 + ")"; }

        internal static string of(Term reg)
        {
            reg = reg.dereference();
            return reg is StructureTerm s ? s.functor.name + s.args[0].dereference() : reg.ToString();
        }
    }

    /// <summary>
    /// '$create_str_args'(Regs, Items): the array of the registers, new Term[] { s1, s2 };, as the
    /// items that end the line of a declaration.
    /// </summary>
    public class dollar_createStrArgs_2 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public dollar_createStrArgs_2(Term a1, Term a2, Predicate cont) { arg1 = a1; arg2 = a2; this.cont = cont; }
        public dollar_createStrArgs_2() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; this.cont = cont; }

        public override Predicate exec()
        {
            var regs = Builtin.listItems(arg1);
            if (regs == null) return engine.fail();
            string text = "new Term[] { " + string.Join(", ", regs.Select(dollar_createRegName_2.of)) + " };";
            return new ListTerm(SymbolTerm.makeSymbol(text), Builtin.nil).unify(arg2, engine.trail) ? cont : engine.fail();
        }

        public override int arity() { return 2; }
        public override string ToString() { return "$create_str_args(" + arg1 + ", " + arg2 + ")"; }
    }

    /// <summary>Text written for an arity N, as the writers of a class's members do.</summary>
    static class Writer
    {
        /// <summary>Writes text(N) on the stream s; false when s is no stream or n no integer.</summary>
        internal static bool write(Prolog engine, Term s, Term n, System.Func<int, string> text)
        {
            TextWriter w = engine.stream(s);
            if (w == null || !(n.dereference() is IntegerTerm i)) return false;
            w.Write(text(i.value));
            return true;
        }

        /// <summary>The lines made for each number from from to to.</summary>
        internal static string lines(int from, int to, System.Func<int, string> line)
        {
            return string.Concat(Enumerable.Range(from, System.Math.Max(0, to - from + 1)).Select(i => line(i) + "\n"));
        }
    }

    /// <summary>'$wj_public_arg_decl'(S, N): the argument fields, public Term arg1; to argN.</summary>
    public class dollar_wjPublicArgDecl_2 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public dollar_wjPublicArgDecl_2(Term a1, Term a2, Predicate cont) { arg1 = a1; arg2 = a2; this.cont = cont; }
        public dollar_wjPublicArgDecl_2() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; this.cont = cont; }

        public override Predicate exec()
        {
            return Writer.write(engine, arg1, arg2, n => Writer.lines(1, n, i => "    public Term arg" + i + ";")) ? cont : engine.fail();
        }

        public override int arity() { return 2; }
        public override string ToString() { return "$wj_public_arg_decl(" + arg1 + ", " + arg2 + ")"; }
    }

    /// <summary>'$wj_assign_number'(S, N, Prefix, From, Sep): Prefix, a number and Sep, for each number from From to N.</summary>
    public class dollar_wjAssignNumber_5 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public Term arg3;
        public Term arg4;
        public Term arg5;
        public dollar_wjAssignNumber_5(Term a1, Term a2, Term a3, Term a4, Term a5, Predicate cont) { arg1 = a1; arg2 = a2; arg3 = a3; arg4 = a4; arg5 = a5; this.cont = cont; }
        public dollar_wjAssignNumber_5() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; arg3 = args[2]; arg4 = args[3]; arg5 = args[4]; this.cont = cont; }

        public override Predicate exec()
        {
            if (!(arg4.dereference() is IntegerTerm from)) return engine.fail();
            return Writer.write(engine, arg1, arg2, n => Writer.lines(from.value, n, i => arg3.dereference() + i.ToString() + arg5.dereference()).Replace("\n", "")) ? cont : engine.fail();
        }

        public override int arity() { return 5; }
        public override string ToString() { return "$wj_assign_number(" + arg1 + ", " + arg2 + ", " + arg3 + ", " + arg4 + ", " + arg5 + ")"; }
    }

    /// <summary>'$wj_constructor_args'(S, From, N): this.argI = aI; for I from From to N, then this.cont = cont;</summary>
    public class dollar_wjConstructorArgs_3 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public Term arg3;
        public dollar_wjConstructorArgs_3(Term a1, Term a2, Term a3, Predicate cont) { arg1 = a1; arg2 = a2; arg3 = a3; this.cont = cont; }
        public dollar_wjConstructorArgs_3() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; arg3 = args[2]; this.cont = cont; }

        public override Predicate exec()
        {
            if (!(arg2.dereference() is IntegerTerm from)) return engine.fail();
            return Writer.write(engine, arg1, arg3, n => Writer.lines(from.value, n, i => "        this.arg" + i + " = a" + i + ";") + "        this.cont = cont;\n") ? cont : engine.fail();
        }

        public override int arity() { return 3; }
        public override string ToString() { return "$wj_constructor_args(" + arg1 + ", " + arg2 + ", " + arg3 + ")"; }
    }

    /// <summary>'$wj_constructor_args_for_call'(S, From, N): the lines of setArgument, argI+1 = args[I]; from I = From, then this.cont = cont;</summary>
    public class dollar_wjConstructorArgsForCall_3 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public Term arg3;
        public dollar_wjConstructorArgsForCall_3(Term a1, Term a2, Term a3, Predicate cont) { arg1 = a1; arg2 = a2; arg3 = a3; this.cont = cont; }
        public dollar_wjConstructorArgsForCall_3() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; arg3 = args[2]; this.cont = cont; }

        public override Predicate exec()
        {
            if (!(arg2.dereference() is IntegerTerm from)) return engine.fail();
            return Writer.write(engine, arg1, arg3, n => Writer.lines(from.value, n - 1, i => "        arg" + (i + 1) + " = args[" + i + "];") + "        this.cont = cont;\n") ? cont : engine.fail();
        }

        public override int arity() { return 3; }
        public override string ToString() { return "$wj_constructor_args_for_call(" + arg1 + ", " + arg2 + ", " + arg3 + ")"; }
    }

    /// <summary>
    /// '$write_cs_exec'(S, F, N, [Args, Temps], Label): the opening of an exec. For top, the
    /// predicate's own exec, it records the cut level and reads the fields of the argument
    /// registers Args; for a clause K it reads them from engine.aregs, and the continuation from
    /// engine.cont; a dispatch step reads nothing. Temps are declared before the body.
    /// </summary>
    public class dollar_writeCsExec_5 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public Term arg3;
        public Term arg4;
        public Term arg5;
        public dollar_writeCsExec_5(Term a1, Term a2, Term a3, Term a4, Term a5, Predicate cont) { arg1 = a1; arg2 = a2; arg3 = a3; arg4 = a4; arg5 = a5; this.cont = cont; }
        public dollar_writeCsExec_5() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; arg3 = args[2]; arg4 = args[3]; arg5 = args[4]; this.cont = cont; }

        public override Predicate exec()
        {
            var regs = Builtin.listItems(arg4);
            var args = regs == null || regs.Count != 2 ? null : Builtin.listItems(regs[0]);
            var temps = args == null ? null : Builtin.listItems(regs[1]);
            if (temps == null) return engine.fail();
            Term label = arg5.dereference();
            bool top = label.ToString() == "top", clause = label is IntegerTerm;
            string text = "    public override Predicate exec() {\n" + (top ? "        engine.setB0();\n" : "");
            foreach (Term a in args)
            {
                string r = dollar_createRegName_2.of(a), i = r.Substring(1);
                text += "        Term " + r + " = " + (top ? "arg" + i : "engine.aregs[" + i + "]") + ".dereference();\n";
            }
            if (clause) text += "        cont = engine.cont;\n";
            if (temps.Count > 0) text += "        Term " + string.Join(", ", temps.Select(dollar_createRegName_2.of)) + ";\n";
            return Writer.write(engine, arg1, arg3, n => text) ? cont : engine.fail();
        }

        public override int arity() { return 5; }
        public override string ToString() { return "$write_cs_exec(" + arg1 + ", " + arg2 + ", " + arg3 + ", " + arg4 + ", " + arg5 + ")"; }
    }

    /// <summary>
    /// '$dummy_plcs_7'(S, Label): the body of an exec that only returns its continuation, the field
    /// for top, and for a clause the engine's, since no opening has read it.
    /// </summary>
    public class dollar_dummyPlcs__7_2 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public dollar_dummyPlcs__7_2(Term a1, Term a2, Predicate cont) { arg1 = a1; arg2 = a2; this.cont = cont; }
        public dollar_dummyPlcs__7_2() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; this.cont = cont; }

        public override Predicate exec()
        {
            TextWriter s = engine.stream(arg1);
            if (s == null) return engine.fail();
            s.WriteLine(arg2.dereference().ToString() == "top" ? "        return cont;" : "        return engine.cont;");
            return cont;
        }

        public override int arity() { return 2; }
        public override string ToString() { return "$dummy_plcs_7(" + arg1 + ", " + arg2 + ")"; }
    }

    /// <summary>'$write_cs0'(S, Code): the statements of an exec body, each instruction in turn.</summary>
    public class dollar_writeCs0_2 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public dollar_writeCs0_2(Term a1, Term a2, Predicate cont) { arg1 = a1; arg2 = a2; this.cont = cont; }
        public dollar_writeCs0_2() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; this.cont = cont; }
        public override Predicate exec() { return new dollar_writeCs_2(arg1, arg2, cont); }
        public override int arity() { return 2; }
        public override string ToString() { return "$write_cs0(" + arg1 + ", " + arg2 + ")"; }
    }
}
