/*
 * Single tests on a head term. Each dereferences its first argument and either returns its
 * continuation, which succeeds, or fails through the engine. None binds a variable or touches the
 * trail, so a passed test leaves the term as it was. A term passes all five when it is bound, is
 * no IntegerTerm, is none of the listed constructs, and has no name starting with $.
 */
using TALNEDEX.Psharp.Lang;

namespace TALNEDEX.Psharp.Predicates
{
    // The five steps of '$resource_head'(H). Each is ( Test -> fail ; true ) on the head H, its
    // first argument; the others are the fresh variables that the step was compiled with (its cut
    // level, a name it reads), which the test itself does not need.

    /// <summary>Step 0: rejects an unbound variable.</summary>
    public class dollar_dummyPlcs__0_2 : Predicate
    {
        /// <summary>
        /// The head under test. arg2, and arg3 where there is one, are kept for ToString but never
        /// read by exec.
        /// </summary>
        public Term arg1;
        public Term arg2;
        public dollar_dummyPlcs__0_2(Term a1, Term a2, Predicate cont) { arg1 = a1; arg2 = a2; this.cont = cont; }
        public dollar_dummyPlcs__0_2() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; this.cont = cont; }
        /// <summary>
        /// Only an unbound variable, after dereferencing, fails. A term that merely contains
        /// variables, such as p(X), passes.
        /// </summary>
        public override Predicate exec() { return arg1.dereference().isVariable() ? engine.fail() : cont; }
        public override int arity() { return 2; }
        public override string ToString() { return "$dummy_plcs_0(" + arg1 + ", " + arg2 + ")"; }
    }

    /// <summary>Step 1: rejects a number.</summary>
    public class dollar_dummyPlcs__1_3 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public Term arg3;
        public dollar_dummyPlcs__1_3(Term a1, Term a2, Term a3, Predicate cont) { arg1 = a1; arg2 = a2; arg3 = a3; this.cont = cont; }
        public dollar_dummyPlcs__1_3() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; arg3 = args[2]; this.cont = cont; }
        /// <summary>
        /// Only IntegerTerm counts as a number here, so every other term, atoms included, passes.
        /// </summary>
        public override Predicate exec() { return arg1.dereference() is IntegerTerm ? engine.fail() : cont; }
        public override int arity() { return 3; }
        public override string ToString() { return "$dummy_plcs_1(" + arg1 + ", " + arg2 + ", " + arg3 + ")"; }
    }

    /// <summary>Step 2: rejects a control construct, (A, B), (A ; B), (A -> B) or \+ A.</summary>
    public class dollar_dummyPlcs__2_3 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public Term arg3;
        public dollar_dummyPlcs__2_3(Term a1, Term a2, Term a3, Predicate cont) { arg1 = a1; arg2 = a2; arg3 = a3; this.cont = cont; }
        public dollar_dummyPlcs__2_3() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; arg3 = args[2]; this.cont = cont; }

        public override Predicate exec()
        {
            // Only the outermost functor is tested: p((A, B)) passes, while (A, B) itself fails.
            // An atom is no StructureTerm and always passes.
            return arg1.dereference() is StructureTerm s && (s.functor == f1 || s.functor == f2 || s.functor == f3 || s.functor == f4) ? engine.fail() : cont;
        }

        public override int arity() { return 3; }
        public override string ToString() { return "$dummy_plcs_2(" + arg1 + ", " + arg2 + ", " + arg3 + ")"; }
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol(",", 2);
        internal static readonly SymbolTerm f2 = SymbolTerm.makeSymbol(";", 2);
        internal static readonly SymbolTerm f3 = SymbolTerm.makeSymbol("->", 2);
        internal static readonly SymbolTerm f4 = SymbolTerm.makeSymbol("\\+", 1);
    }

    /// <summary>Step 3: rejects a linear connective, A -&lt;&gt; B, A =&gt; B, A &amp; B, !A or forall(F).</summary>
    public class dollar_dummyPlcs__3_3 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public Term arg3;
        public dollar_dummyPlcs__3_3(Term a1, Term a2, Term a3, Predicate cont) { arg1 = a1; arg2 = a2; arg3 = a3; this.cont = cont; }
        public dollar_dummyPlcs__3_3() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; arg3 = args[2]; this.cont = cont; }

        public override Predicate exec()
        {
            // As in step 2, only the outermost functor counts, so q(A & B) passes while A & B
            // fails.
            return arg1.dereference() is StructureTerm s && (s.functor == f1 || s.functor == f2 || s.functor == f3 || s.functor == f4 || s.functor == f5) ? engine.fail() : cont;
        }

        public override int arity() { return 3; }
        public override string ToString() { return "$dummy_plcs_3(" + arg1 + ", " + arg2 + ", " + arg3 + ")"; }
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("-<>", 2);
        internal static readonly SymbolTerm f2 = SymbolTerm.makeSymbol("=>", 2);
        internal static readonly SymbolTerm f3 = SymbolTerm.makeSymbol("&", 2);
        internal static readonly SymbolTerm f4 = SymbolTerm.makeSymbol("!", 1);
        internal static readonly SymbolTerm f5 = SymbolTerm.makeSymbol("forall", 1);
    }

    /// <summary>Step 4: rejects a name that starts with $, the system's own predicates.</summary>
    public class dollar_dummyPlcs__4_2 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public dollar_dummyPlcs__4_2(Term a1, Term a2, Predicate cont) { arg1 = a1; arg2 = a2; this.cont = cont; }
        public dollar_dummyPlcs__4_2() { }
        public override void setArgument(Term[] args, Predicate cont) { arg1 = args[0]; arg2 = args[1]; this.cont = cont; }

        public override Predicate exec()
        {
            Term h = arg1.dereference();
            // A structure is judged by the name of its functor and an atom by itself. Anything
            // else, such as a number, gives null and passes.
            SymbolTerm name = h is StructureTerm s ? s.functor : h as SymbolTerm;
            // Example: '$unify'(A, B) fails, and unify(A, B) passes.
            return name != null && name.name.StartsWith("$") ? engine.fail() : cont;
        }

        public override int arity() { return 2; }
        public override string ToString() { return "$dummy_plcs_4(" + arg1 + ", " + arg2 + ")"; }
    }
}
