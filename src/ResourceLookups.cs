/*
 * Three predicates that each turn a call into further goals and return the first of those goals
 * rather than finishing the work themselves. The first two pack their dereferenced arguments into
 * a structure under their own functor. They then hand that structure and a fresh variable to
 * Clause_2, with a dollar_call_1 goal on the same variable as what runs after it. The third chains
 * five dollar_dummyPlcs__ goals over its single argument.
 */
using TALNEDEX.Psharp.Lang;
namespace TALNEDEX.Psharp.Predicates
{
    public class dollar_resCounter_1 : Predicate
    {
        public Term arg1;
        public dollar_resCounter_1(Term arg1, Predicate cont)
        {
            this.arg1 = arg1;
            this.cont = cont;
        }

        /// <summary>
        /// Parameterless form, to be filled later by setArgument; args must then hold at least one
        /// term, since only args[0] is read.
        /// </summary>
        public dollar_resCounter_1()
        {
        }

        public override void setArgument(Term[] args, Predicate cont)
        {
            this.arg1 = args[0];
            this.cont = cont;
        }

        public override Predicate exec()
        {
            engine.setB0();
            Term x1 = arg1.dereference();
            Term x2;
            Term x3;
            // For arg1 bound to 5 this builds $res_counter(5); x3 is the same variable in Clause_2
            // and in dollar_call_1, so a binding made while Clause_2 runs is what dollar_call_1
            // receives.
            x2 = new StructureTerm(f1, new Term[] {x1});
            x3 = engine.makeVariable();
            Predicate x4 = new dollar_call_1(x3, cont);
            return new Clause_2(x2, x3, x4);
        }

        public override int arity()
        {
            return 1;
        }
        /// <summary>
        /// Functor $res_counter with arity 1, created once and shared by every instance; its arity
        /// has to match the one-element array built in exec.
        /// </summary>
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("$res_counter", 1);


        public override string ToString()
        {
            return "$res_counter(" + this.arg1 + ")";
        }
    }

    public class dollar_resourcePredicates_2 : Predicate
    {
        public Term arg1;
        public Term arg2;
        public dollar_resourcePredicates_2(Term arg1, Term arg2, Predicate cont)
        {
            this.arg1 = arg1;
            this.arg2 = arg2;
            this.cont = cont;
        }

        public dollar_resourcePredicates_2()
        {
        }

        public override void setArgument(Term[] args, Predicate cont)
        {
            this.arg1 = args[0];
            this.arg2 = args[1];
            this.cont = cont;
        }

        public override Predicate exec()
        {
            engine.setB0();
            Term x1 = arg1.dereference();
            Term x2 = arg2.dereference();
            Term x3;
            Term x4;
            // Arguments keep their order, so with arg1 = a and arg2 unbound the structure is
            // $resource_predicates(a, X).
            x3 = new StructureTerm(f1, new Term[] {x1, x2});
            x4 = engine.makeVariable();
            Predicate x5 = new dollar_call_1(x4, cont);
            return new Clause_2(x3, x4, x5);
        }

        public override int arity()
        {
            return 2;
        }
        /// <summary>
        /// Functor of arity 2, matching the two-element array built in exec.
        /// </summary>
        internal static readonly SymbolTerm f1 = SymbolTerm.makeSymbol("$resource_predicates", 2);


        public override string ToString()
        {
            return "$resource_predicates(" + this.arg1 + ", " + this.arg2 + ")";
        }
    }

    public class dollar_resourceHead_1 : Predicate
    {
        public Term arg1;
        public dollar_resourceHead_1(Term arg1, Predicate cont)
        {
            this.arg1 = arg1;
            this.cont = cont;
        }

        public dollar_resourceHead_1()
        {
        }

        public override void setArgument(Term[] args, Predicate cont)
        {
            this.arg1 = args[0];
            this.cont = cont;
        }

        public override Predicate exec()
        {
            engine.setB0();
            Term x1 = arg1.dereference();
            // Goals are built from last to first, each taking the next one as its continuation, so
            // they run as __0_2, __1_3, __2_3, __3_3, __4_2 and then cont. All five receive the
            // same dereferenced x1, and every other argument is its own fresh variable shared with
            // no other goal.
            Predicate x2 = new dollar_dummyPlcs__4_2(x1, engine.makeVariable(), cont);
            Predicate x3 = new dollar_dummyPlcs__3_3(x1, engine.makeVariable(), engine.makeVariable(), x2);
            Predicate x4 = new dollar_dummyPlcs__2_3(x1, engine.makeVariable(), engine.makeVariable(), x3);
            Predicate x5 = new dollar_dummyPlcs__1_3(x1, engine.makeVariable(), engine.makeVariable(), x4);
            return new dollar_dummyPlcs__0_2(x1, engine.makeVariable(), x5);
        }

        public override int arity()
        {
            return 1;
        }

        public override string ToString()
        {
            return "$resource_head(" + this.arg1 + ")";
        }
    }

}
