/*
 * Represents Prolog terms and unifies them, recording each variable binding on a trail. A variable
 * holds its binding in val, and dereference follows chains of bindings to the end. unify binds
 * whichever side is an unbound variable and otherwise passes to unifyBound, which recurses into
 * lists and structures. Symbols are interned by name and arity, so identity decides atom and
 * functor equality. A choice point keeps the trail's top, and undo resets every variable bound
 * since then.
 */
using System.Collections.Generic;
using System.Text;

namespace TALNEDEX.Psharp.Lang
{
    /// <summary>
    /// A Prolog term. Unification binds variables through the trail, so that backtracking can
    /// undo every binding made since a choice point.
    /// </summary>
    public abstract class Term
    {
        public virtual Term dereference() { return this; }

        public bool unify(Term t, Trail trail)
        {
            // After dereferencing, only an unbound variable or a non-variable term is compared.
            // Identical objects, such as the same variable or the same interned symbol, unify at
            // once with no binding.
            Term a = dereference(), b = t.dereference();
            if (ReferenceEquals(a, b)) return true;
            // When both sides are unbound variables, a is bound to b. Every binding goes through
            // bind, so the trail holds it for undo.
            if (a is VariableTerm va) { va.bind(b, trail); return true; }
            if (b is VariableTerm vb) { vb.bind(a, trail); return true; }
            return a.unifyBound(b, trail);
        }

        /// <summary>Unifies two bound terms that are not the same object.</summary>
        protected abstract bool unifyBound(Term t, Trail trail);

        /// <summary>A copy with fresh variables; a variable met twice is copied once.</summary>
        internal abstract Term copy(Dictionary<VariableTerm, Term> map);

        public virtual bool isVariable() { return false; }
        public virtual bool isList() { return false; }
        public virtual bool isStructure() { return false; }
    }

    public class VariableTerm : Term
    {
        static int counter;
        /// <summary>
        /// Interlocked keeps ids distinct across threads; the id only names the variable as _N in
        /// ToString.
        /// </summary>
        internal readonly int id = System.Threading.Interlocked.Increment(ref counter);
        internal Term val;

        public override Term dereference() { return val == null ? this : val.dereference(); }
        /// <summary>
        /// True only while unbound: a bound variable answers false, so callers dereference first.
        /// </summary>
        public override bool isVariable() { return val == null; }

        internal void bind(Term t, Trail trail) { val = t; trail.push(this); }

        protected override bool unifyBound(Term t, Trail trail) { return false; }

        internal override Term copy(Dictionary<VariableTerm, Term> map)
        {
            if (val != null) return val.copy(map);
            // The map gives one fresh variable per original, so sharing is kept: f(X, X) copies to
            // f(V, V) with a single new V.
            if (!map.TryGetValue(this, out Term v)) map[this] = v = new VariableTerm();
            return v;
        }

        public override string ToString() { return val == null ? "_" + id : val.ToString(); }
    }

    /// <summary>An atom, or the functor of a structure; interned by name and arity.</summary>
    public class SymbolTerm : Term
    {
        static readonly Dictionary<(string, int), SymbolTerm> table = new Dictionary<(string, int), SymbolTerm>();
        public readonly string name;
        public readonly int arity;

        SymbolTerm(string name, int arity) { this.name = name; this.arity = arity; }

        public static SymbolTerm makeSymbol(string name) { return makeSymbol(name, 0); }

        public static SymbolTerm makeSymbol(string name, int arity)
        {
            lock (table)
            {
                // The lock keeps interning consistent across threads. Equal name and arity always
                // give the same object, so == and ReferenceEquals act as equality, and foo/0 and
                // foo/2 stay distinct objects.
                if (!table.TryGetValue((name, arity), out SymbolTerm s)) table[(name, arity)] = s = new SymbolTerm(name, arity);
                return s;
            }
        }

        protected override bool unifyBound(Term t, Trail trail) { return false; }
        internal override Term copy(Dictionary<VariableTerm, Term> map) { return this; }
        public override string ToString() { return name; }
    }

    public class IntegerTerm : Term
    {
        public readonly int value;
        public IntegerTerm(int value) { this.value = value; }

        /// <summary>
        /// Integers are not interned, so two IntegerTerm(3) are separate objects and are compared
        /// by value.
        /// </summary>
        protected override bool unifyBound(Term t, Trail trail) { return t is IntegerTerm i && i.value == value; }
        internal override Term copy(Dictionary<VariableTerm, Term> map) { return this; }
        public override string ToString() { return value.ToString(); }
    }

    public class ListTerm : Term
    {
        public Term car;
        public Term cdr;
        public ListTerm(Term car, Term cdr) { this.car = car; this.cdr = cdr; }

        public override bool isList() { return true; }

        protected override bool unifyBound(Term t, Trail trail)
        {
            // Car is unified before cdr. If cdr fails, bindings made by car stay on the trail
            // until engine.fail() undoes them back to the choice point's mark.
            return t is ListTerm l && car.unify(l.car, trail) && cdr.unify(l.cdr, trail);
        }

        internal override Term copy(Dictionary<VariableTerm, Term> map) { return new ListTerm(car.copy(map), cdr.copy(map)); }

        public override string ToString()
        {
            var sb = new StringBuilder("[").Append(car);
            Term t = cdr.dereference();
            for (; t is ListTerm l; t = l.cdr.dereference()) sb.Append(',').Append(l.car);
            // The tail left after following list cells is printed after | unless it is [].
            // ListTerm(1, ListTerm(2, X)) prints as [1,2|_7] when X has id 7.
            if (t != SymbolTerm.makeSymbol("[]")) sb.Append('|').Append(t);
            return sb.Append(']').ToString();
        }
    }

    public class StructureTerm : Term
    {
        public SymbolTerm functor;
        public Term[] args;
        public StructureTerm(SymbolTerm functor, Term[] args) { this.functor = functor; this.args = args; }

        public override bool isStructure() { return true; }

        protected override bool unifyBound(Term t, Trail trail)
        {
            // Functors compare by identity, which includes arity. The loop relies on both argument
            // arrays having args.Length items.
            if (!(t is StructureTerm s) || s.functor != functor) return false;
            for (int i = 0; i < args.Length; i++)
                if (!args[i].unify(s.args[i], trail)) return false;
            return true;
        }

        internal override Term copy(Dictionary<VariableTerm, Term> map)
        {
            var a = new Term[args.Length];
            for (int i = 0; i < a.Length; i++) a[i] = args[i].copy(map);
            return new StructureTerm(functor, a);
        }

        public override string ToString() { return functor.name + "(" + string.Join<Term>(",", args) + ")"; }
    }

    /// <summary>The bindings made since the start, so that backtracking can undo them.</summary>
    public class Trail
    {
        readonly List<VariableTerm> bound = new List<VariableTerm>();

        internal int top { get { return bound.Count; } }
        internal void push(VariableTerm v) { bound.Add(v); }

        internal void undo(int mark)
        {
            // Variables are reset newest first down to the mark and then dropped, so top falls
            // back to mark.
            for (int i = bound.Count - 1; i >= mark; i--) bound[i].val = null;
            bound.RemoveRange(mark, bound.Count - mark);
        }
    }
}
