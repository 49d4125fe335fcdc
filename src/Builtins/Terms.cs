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
        public override Predicate exec() { return arg1.unify(arg2, engine.trail) ? cont : engine.fail(); }
        public override int arity() { return 2; }
        public override string ToString() { return "$unify(" + arg1 + ", " + arg2 + ")"; }
    }

    /// <summary>atom(X): X is an atom, [] included.</summary>
    public class dollar_atom_1 : Predicate
    {
        public Term arg1;
        public dollar_atom_1(Term a1, Predicate cont) { arg1 = a1; this.cont = cont; }
        public dollar_atom_1() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; this.cont = cont; }
        public override Predicate exec() { return arg1.dereference() is SymbolTerm ? cont : engine.fail(); }
        public override int arity() { return 1; }
        public override string ToString() { return "$atom(" + arg1 + ")"; }
    }

    /// <summary>nonvar(X).</summary>
    public class dollar_nonvar_1 : Predicate
    {
        public Term arg1;
        public dollar_nonvar_1(Term a1, Predicate cont) { arg1 = a1; this.cont = cont; }
        public dollar_nonvar_1() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; this.cont = cont; }
        public override Predicate exec() { return arg1.dereference().isVariable() ? engine.fail() : cont; }
        public override int arity() { return 1; }
        public override string ToString() { return "$nonvar(" + arg1 + ")"; }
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
                List<Term> items = Builtin.listItems(arg2);
                if (items == null || items.Count == 0) return engine.fail();
                Term f = items[0].dereference();
                if (items.Count == 1) built = f;
                else if (f is SymbolTerm s) built = new StructureTerm(SymbolTerm.makeSymbol(s.name, items.Count - 1), items.Skip(1).ToArray());
                else return engine.fail();
                return t.unify(built, engine.trail) ? cont : engine.fail();
            }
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
            if (t is SymbolTerm || t is IntegerTerm)
                return Builtin.list(t.ToString().Select(c => (Term)new IntegerTerm(c))).unify(arg2, engine.trail) ? cont : engine.fail();
            List<Term> codes = Builtin.listItems(arg2);
            if (!t.isVariable() || codes == null || codes.Any(c => !(c.dereference() is IntegerTerm))) return engine.fail();
            string text = new string(codes.Select(c => (char)((IntegerTerm)c.dereference()).value).ToArray());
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
        internal static readonly SymbolTerm nil = SymbolTerm.makeSymbol("[]");

        /// <summary>The items of a proper list, or null for anything else.</summary>
        internal static List<Term> listItems(Term t)
        {
            var items = new List<Term>();
            for (t = t.dereference(); t is ListTerm l; t = l.cdr.dereference()) items.Add(l.car);
            return t == nil ? items : null;
        }

        internal static Term list(IEnumerable<Term> items, Term tail = null)
        {
            Term r = tail ?? nil;
            foreach (Term t in items.Reverse()) r = new ListTerm(t, r);
            return r;
        }
    }
}
