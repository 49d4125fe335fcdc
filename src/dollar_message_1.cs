/*
 * Writes a list of terms as one output line. Each item is dereferenced, so a bound variable prints
 * as its value. The items are joined by single spaces, and the goal succeeds without binding
 * anything.
 */
using System.Linq;
using TALNEDEX.Psharp.Lang;

namespace TALNEDEX.Psharp.Predicates
{
    /// <summary>'$message'(Items): the items, separated by spaces, and a newline, on the engine's output.</summary>
    public class dollar_message_1 : Predicate
    {
        public Term arg1;
        public dollar_message_1(Term a1, Predicate cont) { arg1 = a1; this.cont = cont; }
        public dollar_message_1() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; this.cont = cont; }

        public override Predicate exec()
        {
            var items = Builtin.listItems(arg1);
            // A null from Builtin.listItems makes the goal fail before anything is written.
            if (items == null) return engine.fail();
            // string.Join writes each term through its ToString.
            engine.output.WriteLine(string.Join(" ", items.Select(t => t.dereference())));
            return cont;
        }

        public override int arity() { return 1; }
        public override string ToString() { return "$message(" + arg1 + ")"; }
    }
}
