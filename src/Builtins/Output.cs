/*
 * Write and newline builtins: each sends text either to engine.output or to the writer that
 * engine.stream finds for a stream term. Each then continues with cont and leaves no choice point.
 * The forms that take a stream fail, writing nothing, when engine.stream returns null, and tab
 * also fails for a non-integer count. Terms are dereferenced first, so a bound variable prints as
 * its value.
 */
using TALNEDEX.Psharp.Lang;

namespace TALNEDEX.Psharp.Predicates
{
    /// <summary>write(X) on the engine's output.</summary>
    public class Write_1 : Predicate
    {
        public Term arg1;
        public Write_1(Term a1, Predicate cont) { arg1 = a1; this.cont = cont; }
        public Write_1() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; this.cont = cont; }

        public override Predicate exec()
        {
            // TextWriter.Write(object) prints the term through its ToString.
            engine.output.Write(arg1.dereference());
            return cont;
        }

        public override int arity() { return 1; }
        public override string ToString() { return "write(" + arg1 + ")"; }
    }

    /// <summary>write(S, X).</summary>
    public class Write_2 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public Write_2(Term a1, Term a2, Predicate cont) { arg1 = a1; arg2 = a2; this.cont = cont; }
        public Write_2() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; this.cont = cont; }

        public override Predicate exec()
        {
            // A null result means the term names no stream; the goal then fails and nothing is
            // written.
            var s = engine.stream(arg1);
            if (s == null) return engine.fail();
            s.Write(arg2.dereference());
            return cont;
        }

        public override int arity() { return 2; }
        public override string ToString() { return "write(" + arg1 + ", " + arg2 + ")"; }
    }

    /// <summary>nl/0 on the engine's output.</summary>
    public class dollar_nl_0 : Predicate
    {
        public dollar_nl_0(Predicate cont) { this.cont = cont; }
        public dollar_nl_0() { }
        public override void setArgument(Term[] args, Predicate cont) { this.cont = cont; }

        public override Predicate exec()
        {
            // WriteLine emits the writer's own line terminator rather than a fixed character.
            engine.output.WriteLine();
            return cont;
        }

        public override int arity() { return 0; }
        public override string ToString() { return "$nl"; }
    }

    /// <summary>nl(S).</summary>
    public class dollar_nl_1 : Predicate
    {
        public Term arg1;
        public dollar_nl_1(Term a1, Predicate cont) { arg1 = a1; this.cont = cont; }
        public dollar_nl_1() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; this.cont = cont; }

        public override Predicate exec()
        {
            var s = engine.stream(arg1);
            if (s == null) return engine.fail();
            s.WriteLine();
            return cont;
        }

        public override int arity() { return 1; }
        public override string ToString() { return "$nl(" + arg1 + ")"; }
    }

    /// <summary>tab(S, N): N spaces, none when N is not above 0.</summary>
    public class dollar_tab_2 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public dollar_tab_2(Term a1, Term a2, Predicate cont) { arg1 = a1; arg2 = a2; this.cont = cont; }
        public dollar_tab_2() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; this.cont = cont; }

        public override Predicate exec()
        {
            var s = engine.stream(arg1);
            // Both checks come before any output, so a failing tab writes nothing at all.
            if (s == null || !(arg2.dereference() is IntegerTerm n)) return engine.fail();
            // Max clamps a negative count to zero, so tab(S, -2) writes nothing instead of
            // throwing, as new string(' ', -2) would.
            s.Write(new string(' ', System.Math.Max(0, n.value)));
            return cont;
        }

        public override int arity() { return 2; }
        public override string ToString() { return "$tab(" + arg1 + ", " + arg2 + ")"; }
    }
}
