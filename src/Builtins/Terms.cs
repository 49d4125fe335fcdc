/*
 * Builtins that test, compare, take apart and build terms, plus the static Builtin helpers that
 * other builtins share. Each exec returns cont when the goal holds and engine.fail() otherwise.
 * Bindings go through engine.trail, so backtracking undoes them, while \= binds only on a private
 * trail that it resets at once. ==, \== and compare all rest on Builtin.compare. is_list, =.. and
 * name rest on listItems and list, which convert between proper lists and C# collections.
 */
using System.Collections.Generic;
using System.Linq;
using TALNEDEX.Psharp.Lang;

namespace TALNEDEX.Psharp.Predicates
{
    /// <summary>X = Y.</summary>
    public class dollar_unify_2 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public dollar_unify_2(Term a1, Term a2, Predicate cont) { arg1 = a1; arg2 = a2; this.cont = cont; }
        public dollar_unify_2() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; this.cont = cont; }
        /// <summary>
        /// Bindings go on engine.trail, so they remain in place for cont and are undone on
        /// backtracking.
        /// </summary>
        public override Predicate exec() { return arg1.unify(arg2, engine.trail) ? cont : engine.fail(); }
        public override int arity() { return 2; }
        public override string ToString() { return "$unify(" + arg1 + ", " + arg2 + ")"; }
    }

    /// <summary>A test of one term: it succeeds when the term, dereferenced, holds.</summary>
    public abstract class TypeTest : Predicate
    {
        public Term arg1;
        protected TypeTest(Term a1, Predicate cont) { arg1 = a1; this.cont = cont; }
        protected TypeTest() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; this.cont = cont; }
        /// <summary>
        /// The term is dereferenced first, so a variable bound to 3 passes integer and fails var;
        /// subclasses only supply holds, and no test binds anything.
        /// </summary>
        public override Predicate exec() { return holds(arg1.dereference()) ? cont : engine.fail(); }
        protected abstract bool holds(Term t);
        public override int arity() { return 1; }
    }

    /// <summary>atom(X): X is an atom, [] included.</summary>
    public class dollar_atom_1 : TypeTest
    {
        public dollar_atom_1(Term a1, Predicate cont) : base(a1, cont) { }
        public dollar_atom_1() { }
        /// <summary>
        /// Only a SymbolTerm counts: integers and structures fail, while [] passes because
        /// Builtin.nil is a symbol.
        /// </summary>
        protected override bool holds(Term t) { return t is SymbolTerm; }
        public override string ToString() { return "$atom(" + arg1 + ")"; }
    }

    /// <summary>nonvar(X).</summary>
    public class dollar_nonvar_1 : TypeTest
    {
        public dollar_nonvar_1(Term a1, Predicate cont) : base(a1, cont) { }
        public dollar_nonvar_1() { }
        protected override bool holds(Term t) { return !t.isVariable(); }
        public override string ToString() { return "$nonvar(" + arg1 + ")"; }
    }

    /// <summary>var(X).</summary>
    public class dollar_var_1 : TypeTest
    {
        public dollar_var_1(Term a1, Predicate cont) : base(a1, cont) { }
        public dollar_var_1() { }
        protected override bool holds(Term t) { return t.isVariable(); }
        public override string ToString() { return "$var(" + arg1 + ")"; }
    }

    /// <summary>integer(X).</summary>
    public class dollar_integer_1 : TypeTest
    {
        public dollar_integer_1(Term a1, Predicate cont) : base(a1, cont) { }
        public dollar_integer_1() { }
        protected override bool holds(Term t) { return t is IntegerTerm; }
        public override string ToString() { return "$integer(" + arg1 + ")"; }
    }

    /// <summary>atomic(X): an atom or an integer.</summary>
    public class dollar_atomic_1 : TypeTest
    {
        public dollar_atomic_1(Term a1, Predicate cont) : base(a1, cont) { }
        public dollar_atomic_1() { }
        /// <summary>
        /// Unbound variables and compound terms fail.
        /// </summary>
        protected override bool holds(Term t) { return t is SymbolTerm || t is IntegerTerm; }
        public override string ToString() { return "$atomic(" + arg1 + ")"; }
    }

    /// <summary>compound(X): a structure or a non-empty list.</summary>
    public class dollar_compound_1 : TypeTest
    {
        public dollar_compound_1(Term a1, Predicate cont) : base(a1, cont) { }
        public dollar_compound_1() { }
        protected override bool holds(Term t) { return t.isStructure() || t.isList(); }
        public override string ToString() { return "$compound(" + arg1 + ")"; }
    }

    /// <summary>callable(X): an atom or a structure.</summary>
    public class dollar_callable_1 : TypeTest
    {
        public dollar_callable_1(Term a1, Predicate cont) : base(a1, cont) { }
        public dollar_callable_1() { }
        protected override bool holds(Term t) { return t is SymbolTerm || t.isStructure(); }
        public override string ToString() { return "$callable(" + arg1 + ")"; }
    }

    /// <summary>is_list(X): a proper list.</summary>
    public class dollar_isList_1 : TypeTest
    {
        public dollar_isList_1(Term a1, Predicate cont) : base(a1, cont) { }
        public dollar_isList_1() { }
        /// <summary>
        /// listItems gives null for a partial list such as [a|T] or for a non-list, and an empty
        /// collection for [], so [] counts as a list.
        /// </summary>
        protected override bool holds(Term t) { return Builtin.listItems(t) != null; }
        public override string ToString() { return "$is_list(" + arg1 + ")"; }
    }

    /// <summary>ground(X): X holds no unbound variable.</summary>
    public class dollar_ground_1 : TypeTest
    {
        public dollar_ground_1(Term a1, Predicate cont) : base(a1, cont) { }
        public dollar_ground_1() { }
        protected override bool holds(Term t) { return dollar_freeVariables_2.variables(t, new List<Term>()).Count == 0; }
        public override string ToString() { return "$ground(" + arg1 + ")"; }
    }

    /// <summary>X \= Y: X and Y do not unify; nothing stays bound.</summary>
    public class dollar_notUnifiable_2 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public dollar_notUnifiable_2(Term a1, Term a2, Predicate cont) { arg1 = a1; arg2 = a2; this.cont = cont; }
        public dollar_notUnifiable_2() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; this.cont = cont; }

        public override Predicate exec()
        {
            // A private Trail collects the bindings made by the test, which keeps them off
            // engine.trail.
            var trail = new Trail();
            bool unifies = arg1.unify(arg2, trail);
            // Undoing from 0 resets every binding the test made, whether it succeeded or not: X \=
            // f(Y) with X unbound unifies, is undone, and so fails, leaving X still unbound.
            trail.undo(0);
            return unifies ? engine.fail() : cont;
        }

        public override int arity() { return 2; }
        public override string ToString() { return "$not_unifiable(" + arg1 + ", " + arg2 + ")"; }
    }

    /// <summary>X == Y: the same term, variables compared as the same variable.</summary>
    public class dollar_equalityOfTerm_2 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public dollar_equalityOfTerm_2(Term a1, Term a2, Predicate cont) { arg1 = a1; arg2 = a2; this.cont = cont; }
        public dollar_equalityOfTerm_2() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; this.cont = cont; }
        /// <summary>
        /// No binding is made; two unbound variables compare equal only when their ids match.
        /// </summary>
        public override Predicate exec() { return Builtin.compare(arg1, arg2) == 0 ? cont : engine.fail(); }
        public override int arity() { return 2; }
        public override string ToString() { return "$equality_of_term(" + arg1 + ", " + arg2 + ")"; }
    }

    /// <summary>X \== Y.</summary>
    public class dollar_inequalityOfTerm_2 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public dollar_inequalityOfTerm_2(Term a1, Term a2, Predicate cont) { arg1 = a1; arg2 = a2; this.cont = cont; }
        public dollar_inequalityOfTerm_2() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; this.cont = cont; }
        public override Predicate exec() { return Builtin.compare(arg1, arg2) != 0 ? cont : engine.fail(); }
        public override int arity() { return 2; }
        public override string ToString() { return "$inequality_of_term(" + arg1 + ", " + arg2 + ")"; }
    }

    /// <summary>compare(Order, X, Y): Order is &lt;, = or &gt; as X stands to Y in the standard order.</summary>
    public class dollar_compare_3 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public Term arg3;
        public dollar_compare_3(Term a1, Term a2, Term a3, Predicate cont) { arg1 = a1; arg2 = a2; arg3 = a3; this.cont = cont; }
        public dollar_compare_3() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; arg3 = args[2]; this.cont = cont; }

        public override Predicate exec()
        {
            // Order comes from the sign of compare on X and Y: compare(O, 1, a) gives < because
            // integers sort before atoms. Unifying the symbol with arg1 lets a bound Order act as
            // a check.
            int c = Builtin.compare(arg2, arg3);
            return SymbolTerm.makeSymbol(c < 0 ? "<" : c > 0 ? ">" : "=").unify(arg1, engine.trail) ? cont : engine.fail();
        }

        public override int arity() { return 3; }
        public override string ToString() { return "$compare(" + arg1 + ", " + arg2 + ", " + arg3 + ")"; }
    }

    /// <summary>functor(T, F, N): T has the name F and N arguments; an unbound T is built with fresh ones.</summary>
    public class dollar_functor_3 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public Term arg3;
        public dollar_functor_3(Term a1, Term a2, Term a3, Predicate cont) { arg1 = a1; arg2 = a2; arg3 = a3; this.cont = cont; }
        public dollar_functor_3() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; arg3 = args[2]; this.cont = cont; }

        public override Predicate exec()
        {
            Term t = arg1.dereference();
            if (t.isVariable())
            {
                // Building needs N bound to an integer; an unbound N fails.
                if (!(arg3.dereference() is IntegerTerm n)) return engine.fail();
                Term f = arg2.dereference();
                // N = 0 makes T the F term itself, whether atom or integer: functor(T, 5, 0) binds
                // T to 5.
                if (n.value == 0) return t.unify(f, engine.trail) ? cont : engine.fail();
                if (!(f is SymbolTerm s)) return engine.fail();
                var args = new Term[n.value];
                for (int i = 0; i < args.Length; i++) args[i] = engine.makeVariable();
                // F must be an atom, and the new functor carries N as its arity: functor(T, f, 2)
                // binds T to f(_, _) with two fresh variables.
                return t.unify(new StructureTerm(SymbolTerm.makeSymbol(s.name, args.Length), args), engine.trail) ? cont : engine.fail();
            }
            // Taking apart: a structure gives its name as a bare atom, a list gives '.' and 2, and
            // anything else gives itself and 0.
            Term name = t is StructureTerm st ? SymbolTerm.makeSymbol(st.functor.name) : t.isList() ? SymbolTerm.makeSymbol(".") : t;
            int arity = t is StructureTerm st2 ? st2.args.Length : t.isList() ? 2 : 0;
            return name.unify(arg2, engine.trail) && new IntegerTerm(arity).unify(arg3, engine.trail) ? cont : engine.fail();
        }

        public override int arity() { return 3; }
        public override string ToString() { return "$functor(" + arg1 + ", " + arg2 + ", " + arg3 + ")"; }
    }

    /// <summary>arg(N, T, A): A is the N-th argument of T, counted from 1.</summary>
    public class dollar_arg_3 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public Term arg3;
        public dollar_arg_3(Term a1, Term a2, Term a3, Predicate cont) { arg1 = a1; arg2 = a2; arg3 = a3; this.cont = cont; }
        public dollar_arg_3() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; arg3 = args[2]; this.cont = cont; }

        public override Predicate exec()
        {
            if (!(arg1.dereference() is IntegerTerm n)) return engine.fail();
            Term t = arg2.dereference();
            // A list counts as two arguments, its head and its tail; an atom or integer has none.
            Term[] args = t is StructureTerm s ? s.args : t is ListTerm l ? new[] { l.car, l.cdr } : new Term[0];
            // An N outside 1 to the argument count fails: arg(0, f(a), A) and arg(2, f(a), A) both
            // fail.
            return n.value >= 1 && n.value <= args.Length && args[n.value - 1].unify(arg3, engine.trail) ? cont : engine.fail();
        }

        public override int arity() { return 3; }
        public override string ToString() { return "$arg(" + arg1 + ", " + arg2 + ", " + arg3 + ")"; }
    }

    /// <summary>atom_length(A, N): N is the number of characters of the atom A.</summary>
    public class dollar_atomLength_2 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public dollar_atomLength_2(Term a1, Term a2, Predicate cont) { arg1 = a1; arg2 = a2; this.cont = cont; }
        public dollar_atomLength_2() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; this.cont = cont; }

        public override Predicate exec()
        {
            // The length is the C# string length of the name, in UTF-16 code units; a non-atom
            // fails.
            return arg1.dereference() is SymbolTerm a && new IntegerTerm(a.name.Length).unify(arg2, engine.trail) ? cont : engine.fail();
        }

        public override int arity() { return 2; }
        public override string ToString() { return "$atom_length(" + arg1 + ", " + arg2 + ")"; }
    }

    /// <summary>copy_term(X, Y): Y is X with fresh variables; a variable shared in X stays shared.</summary>
    public class dollar_copyTerm_2 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public dollar_copyTerm_2(Term a1, Term a2, Predicate cont) { arg1 = a1; arg2 = a2; this.cont = cont; }
        public dollar_copyTerm_2() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; this.cont = cont; }

        public override Predicate exec()
        {
            // A new dictionary on each call maps every variable of X to its single copy, so copies
            // made by separate calls share nothing.
            return arg1.copy(new Dictionary<VariableTerm, Term>()).unify(arg2, engine.trail) ? cont : engine.fail();
        }

        public override int arity() { return 2; }
        public override string ToString() { return "$copy_term(" + arg1 + ", " + arg2 + ")"; }
    }

    /// <summary>
    /// T =.. [F|Args]: a structure gives its name and arguments, an atom or integer itself alone, a
    /// list '.' with its head and tail; an unbound T is built from the list.
    /// </summary>
    public class eq_stop_stop_2 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public eq_stop_stop_2(Term a1, Term a2, Predicate cont) { arg1 = a1; arg2 = a2; this.cont = cont; }
        public eq_stop_stop_2() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; this.cont = cont; }

        public override Predicate exec()
        {
            Term t = arg1.dereference();
            Term built;
            if (t.isVariable())
            {
                // Building: the list must be proper and not empty.
                List<Term> items = Builtin.listItems(arg2);
                if (items == null || items.Count == 0) return engine.fail();
                Term f = items[0].dereference();
                // A single item becomes T itself, so [foo] gives foo and [3] gives 3. With more
                // items the head must be an atom, and its name with the count of the rest as arity
                // makes the functor: [f, a, b] gives f(a, b).
                if (items.Count == 1) built = f;
                else if (f is SymbolTerm s) built = new StructureTerm(SymbolTerm.makeSymbol(s.name, items.Count - 1), items.Skip(1).ToArray());
                else return engine.fail();
                return t.unify(built, engine.trail) ? cont : engine.fail();
            }
            // Taking apart: f(a, b) gives [f, a, b], with the name as an atom without arity.
            if (t is StructureTerm st) built = Builtin.list(st.args.Prepend(SymbolTerm.makeSymbol(st.functor.name)));
            else if (t is ListTerm l) built = Builtin.list(new[] { SymbolTerm.makeSymbol("."), l.car, l.cdr });
            else built = Builtin.list(new[] { t });
            return built.unify(arg2, engine.trail) ? cont : engine.fail();
        }

        public override int arity() { return 2; }
        public override string ToString() { return "=..(" + arg1 + ", " + arg2 + ")"; }
    }

    /// <summary>name(X, Codes): the character codes of an atom or integer; codes that read as an integer give one.</summary>
    public class Name_2 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public Name_2(Term a1, Term a2, Predicate cont) { arg1 = a1; arg2 = a2; this.cont = cont; }
        public Name_2() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; this.cont = cont; }

        public override Predicate exec()
        {
            Term t = arg1.dereference();
            // An atom or integer gives the codes of its ToString text, so 12 gives the codes of
            // '1' and '2'.
            if (t is SymbolTerm || t is IntegerTerm)
                return Builtin.list(t.ToString().Select(c => (Term)new IntegerTerm(c))).unify(arg2, engine.trail) ? cont : engine.fail();
            List<Term> codes = Builtin.listItems(arg2);
            // Otherwise X must be unbound and Codes a proper list of integers; anything else
            // fails.
            if (!t.isVariable() || codes == null || codes.Any(c => !(c.dereference() is IntegerTerm))) return engine.fail();
            string text = new string(codes.Select(c => (char)((IntegerTerm)c.dereference()).value).ToArray());
            // Only a leading sign is allowed: "-12" becomes the integer -12. " 12", "1.0", and
            // text past the int range such as "99999999999" all become atoms.
            Term made = int.TryParse(text, System.Globalization.NumberStyles.AllowLeadingSign, null, out int n)
                ? new IntegerTerm(n) : (Term)SymbolTerm.makeSymbol(text);
            return t.unify(made, engine.trail) ? cont : engine.fail();
        }

        public override int arity() { return 2; }
        public override string ToString() { return "name(" + arg1 + ", " + arg2 + ")"; }
    }

    /// <summary>List helpers shared by the builtins.</summary>
    static class Builtin
    {
        /// <summary>
        /// listItems tests the end of a list against this symbol with ==.
        /// </summary>
        internal static readonly SymbolTerm nil = SymbolTerm.makeSymbol("[]");

        /// <summary>
        /// The arguments of t when it is a structure of functor f, as a head takes it apart; an
        /// unbound t is bound to one with fresh arguments. Null for anything else.
        /// </summary>
        internal static Term[] args(Prolog engine, Term t, SymbolTerm f)
        {
            t = t.dereference();
            // A structure with a different functor, whether in name or arity, gives null, as does
            // any other bound term.
            if (t is StructureTerm s) return s.functor == f ? s.args : null;
            if (!t.isVariable()) return null;
            var args = new Term[f.arity];
            for (int i = 0; i < args.Length; i++) args[i] = engine.makeVariable();
            // The binding is recorded on engine.trail, so backtracking undoes it.
            t.unify(new StructureTerm(f, args), engine.trail);
            return args;
        }

        /// <summary>
        /// Runs goal to its first solution on an engine of its own, as a compile-time step does;
        /// the bindings it makes stay.
        /// </summary>
        internal static bool once(Predicate goal, System.IO.TextWriter output)
        {
            // goal runs on a new Prolog instance, not on the caller's engine; a null output falls
            // back to Console.Out.
            return new Prolog { output = output ?? System.Console.Out }.solve(goal);
        }

        /// <summary>The items of a proper list, or null for anything else.</summary>
        internal static List<Term> listItems(Term t)
        {
            var items = new List<Term>();
            // Follows the tail through dereference until it is no longer a ListTerm, collecting
            // the heads as they are, not dereferenced.
            for (t = t.dereference(); t is ListTerm l; t = l.cdr.dereference()) items.Add(l.car);
            // Only a final tail of [] makes a proper list: [a|T] with T unbound, or [a|b], gives
            // null, while [] gives an empty collection.
            return t == nil ? items : null;
        }

        /// <summary>
        /// The standard order of terms: variables (oldest first), then integers, atoms and compound
        /// terms (by arity, name, then arguments); a list is '.'/2.
        /// </summary>
        internal static int compare(Term x, Term y)
        {
            x = x.dereference();
            y = y.dereference();
            int kx = kind(x), ky = kind(y);
            // Terms of different kinds are ordered by kind alone: any variable before any integer,
            // any integer before any atom, and atoms before compound terms.
            if (kx != ky) return kx.CompareTo(ky);
            // Past the kind check both terms are of the same kind, so the casts hold: variables
            // compare by id, integers by value and atoms by ordinal name.
            if (x is VariableTerm vx) return vx.id.CompareTo(((VariableTerm)y).id);
            if (x is IntegerTerm ix) return ix.value.CompareTo(((IntegerTerm)y).value);
            if (x is SymbolTerm sx) return string.CompareOrdinal(sx.name, ((SymbolTerm)y).name);
            Term[] ax = parts(x, out string nx), ay = parts(y, out string ny);
            // Compound terms compare by arity first, then by name in ordinal order, then by
            // arguments left to right until one differs. f(a, b) against g(a) is positive from the
            // arities; f(b) against g(a) is negative from the names, and the arguments are never
            // examined.
            int c = ax.Length != ay.Length ? ax.Length.CompareTo(ay.Length) : string.CompareOrdinal(nx, ny);
            for (int i = 0; c == 0 && i < ax.Length; i++) c = compare(ax[i], ay[i]);
            return c;
        }

        /// <summary>
        /// Anything that is not a variable, an integer or a symbol, a ListTerm included, is kind 3.
        /// </summary>
        static int kind(Term t) { return t.isVariable() ? 0 : t is IntegerTerm ? 1 : t is SymbolTerm ? 2 : 3; }

        static Term[] parts(Term t, out string name)
        {
            // A list takes part as '.'/2 with its head and tail; every other kind-3 term is cast
            // to StructureTerm.
            if (t is ListTerm l) { name = "."; return new[] { l.car, l.cdr }; }
            var s = (StructureTerm)t;
            name = s.functor.name;
            return s.args;
        }

        internal static Term list(IEnumerable<Term> items, Term tail = null)
        {
            // Items are consed from the last onto tail, which defaults to [], so list([a, b], T)
            // gives [a, b | T].
            Term r = tail ?? nil;
            foreach (Term t in items.Reverse()) r = new ListTerm(t, r);
            return r;
        }
    }
}
