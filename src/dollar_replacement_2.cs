/*
 * Answers a '$replacement'/2 goal through a chain of shared predicate objects. exec puts both
 * arguments in argument registers 1 and 2 and the continuation in engine.cont, then call
 * dispatches on the first argument's type. For the matching cases, dispatch enters
 * dollar_replacement_2_var, which tries clause 1 and leaves a choice point;
 * dollar_replacement_2_var_1 to dollar_replacement_2_var_20 then advance it one clause at a time
 * until dollar_replacement_2_21 runs last. Each clause object reads the arguments back from the
 * registers and unifies them with its own static symbol and code list. The clause objects and
 * links are static singletons with no arguments of their own, and their cont field is rewritten on
 * every run.
 */
using System.Linq;
using TALNEDEX.Psharp.Lang;
namespace TALNEDEX.Psharp.Predicates
{
    /// <summary>
    /// '$replacement'(Atom, Codes): the spelling, as character codes, of a symbol character that
    /// cannot stand in a class name ('=' is eq, '.' is stop, '$' is dollar_). An unbound first
    /// argument or an atom tries the 21 clauses in order; anything else fails.
    /// </summary>
    public class dollar_replacement_2 : Predicate
    {
        /// <summary>
        /// Goal arguments for an instance built with the two-argument constructor or setArgument,
        /// and exec moves them into the engine registers. The clause and link objects below are
        /// built with the parameterless constructor, so theirs start unset.
        /// </summary>
        public Term arg1;
        public Term arg2;
        /// <summary>
        /// Builds a goal ready to run. cont is what runs after a solution, because exec copies it
        /// to engine.cont, where replace and clause 21 read it back.
        /// </summary>
        public dollar_replacement_2(Term arg1, Term arg2, Predicate cont)
        {
            this.arg1 = arg1;
            this.arg2 = arg2;
            this.cont = cont;
        }

        /// <summary>
        /// Every clause and link subclass here has an implicit constructor that chains to this one,
        /// so those objects get their arguments only through the engine registers.
        /// </summary>
        public dollar_replacement_2()
        {
        }

        /// <summary>
        /// Fills the same fields as the two-argument constructor from an array. It reads only
        /// indices 0 and 1, so args must hold at least two terms, and any extra entries are
        /// ignored.
        /// </summary>
        public override void setArgument(Term[] args, Predicate cont)
        {
            this.arg1 = args[0];
            this.arg2 = args[1];
            this.cont = cont;
        }

        public override Predicate exec()
        {
            // The clauses read back from indices 1 and 2, and index 0 is not used here. Both must
            // be set before call runs.
            engine.aregs[1] = arg1;
            engine.aregs[2] = arg2;
            // replace and clause 21 take the continuation from engine.cont, not from their own
            // cont field, so it has to be stored before dispatch.
            engine.cont = cont;
            return call();
        }

        /// <summary>
        /// Reads none of this object's argument fields and works only on what is already in
        /// registers 1 and 2 and in engine.cont. None of the subclasses here override it.
        /// </summary>
        public virtual Predicate call()
        {
            // This runs before the choice point that dollar_replacement_2_var makes with jtry,
            // because switch_on_term only returns that object for the engine to execute next.
            engine.setB0();
            // The first and third targets both start the clause chain, and the other three go
            // straight to dollar_fail_0 without trying any clause. With an unbound first argument
            // each clause binds it in turn, so backtracking yields all 21 pairs in clause order,
            // '+' first and '$' last.
            return engine.switch_on_term(dollar_replacement_2_var, dollar_fail_0, dollar_replacement_2_var, dollar_fail_0, dollar_fail_0);
        }

        /// <summary>
        /// Matches the two argument registers that exec fills.
        /// </summary>
        public override int arity()
        {
            return 2;
        }

        /// <summary>
        /// Prints the stored argument fields, not the registers, so it shows the goal only on an
        /// instance whose fields were set by the constructor or setArgument.
        /// </summary>
        public override string ToString()
        {
            return "$replacement(" + this.arg1 + ", " + this.arg2 + ")";
        }

        /// <summary>
        /// The body shared by clauses 1 to 20, as clause 21 has it: the first argument must unify
        /// with the symbol and the second with its spelling.
        /// </summary>
        protected Predicate replace(SymbolTerm symbol, Term spelling)
        {
            // Dereferencing first makes a bound variable compare as the term it points to. The
            // registers are read because a clause object's own argument fields are not set.
            Term x1 = engine.aregs[1].dereference();
            Term x2 = engine.aregs[2].dereference();
            // cont is an instance field of a shared singleton, so each run of the clause
            // overwrites it. It is read back only on the success path below.
            cont = engine.cont;
            // The symbol is unified first. For '$replacement'(-, C), clause 1 fails here on '+'
            // against '-' without touching C, and the engine moves on to clause 2.
            if (!symbol.unify(x1, engine.trail))
            {
                return engine.fail();
            }

            // A failure here can leave the first argument bound. Bindings go on engine.trail so
            // they can be undone before the next clause runs. With an unbound first argument and a
            // given code list, each clause binds the symbol and then fails here until the spelling
            // matches.
            if (!spelling.unify(x2, engine.trail))
            {
                return engine.fail();
            }

            // On success the saved continuation goes back to the engine to run next. Any choice
            // point made by the chain remains, so a later failure can still resume at the
            // following clause.
            return cont;
        }

        /// <summary>The code list of a spelling, built once for each clause.</summary>
        protected static Term codes(string text)
        {
            // Starts from the empty list and prepends each element, so the characters must be
            // walked from last to first.
            Term list = SymbolTerm.makeSymbol("[]");
            // Reverse comes from System.Linq. For "lt", the loop first builds ['t'] and then ['l',
            // 't'], each element an IntegerTerm holding the char's UTF-16 code. An empty string
            // returns just [].
            foreach (char c in text.Reverse()) list = new ListTerm(new IntegerTerm(c), list);
            return list;
        }

        /// <summary>
        /// Target of the switch_on_term cases that cannot match any clause.
        /// </summary>
        internal static readonly Predicate dollar_fail_0 = new dollar_fail_0();
        /// <summary>
        /// Static singletons, one per clause in source order. The links refer to them by these
        /// names, so renumbering a clause means updating the matching jtry, retry or trust call.
        /// </summary>
        internal static readonly Predicate dollar_replacement_2_1 = new dollar_replacement_2_1();
        internal static readonly Predicate dollar_replacement_2_2 = new dollar_replacement_2_2();
        internal static readonly Predicate dollar_replacement_2_3 = new dollar_replacement_2_3();
        internal static readonly Predicate dollar_replacement_2_4 = new dollar_replacement_2_4();
        internal static readonly Predicate dollar_replacement_2_5 = new dollar_replacement_2_5();
        internal static readonly Predicate dollar_replacement_2_6 = new dollar_replacement_2_6();
        internal static readonly Predicate dollar_replacement_2_7 = new dollar_replacement_2_7();
        internal static readonly Predicate dollar_replacement_2_8 = new dollar_replacement_2_8();
        internal static readonly Predicate dollar_replacement_2_9 = new dollar_replacement_2_9();
        internal static readonly Predicate dollar_replacement_2_10 = new dollar_replacement_2_10();
        internal static readonly Predicate dollar_replacement_2_11 = new dollar_replacement_2_11();
        internal static readonly Predicate dollar_replacement_2_12 = new dollar_replacement_2_12();
        internal static readonly Predicate dollar_replacement_2_13 = new dollar_replacement_2_13();
        internal static readonly Predicate dollar_replacement_2_14 = new dollar_replacement_2_14();
        internal static readonly Predicate dollar_replacement_2_15 = new dollar_replacement_2_15();
        internal static readonly Predicate dollar_replacement_2_16 = new dollar_replacement_2_16();
        internal static readonly Predicate dollar_replacement_2_17 = new dollar_replacement_2_17();
        internal static readonly Predicate dollar_replacement_2_18 = new dollar_replacement_2_18();
        internal static readonly Predicate dollar_replacement_2_19 = new dollar_replacement_2_19();
        internal static readonly Predicate dollar_replacement_2_20 = new dollar_replacement_2_20();
        internal static readonly Predicate dollar_replacement_2_21 = new dollar_replacement_2_21();
        /// <summary>
        /// Entry of the chain, reached from the first and third switch_on_term targets. It is
        /// declared after the 21 clause objects it leads to.
        /// </summary>
        internal static readonly Predicate dollar_replacement_2_var = new dollar_replacement_2_var();
    }

    /// <summary>
    /// Each link overrides only exec and reuses the registers set by the outer exec. Each link
    /// holds the next link as its own static field, so the chain is built by nested static
    /// initialisation.
    /// </summary>
    internal sealed class dollar_replacement_2_var : dollar_replacement_2
    {
        internal static readonly Predicate dollar_replacement_2_var_1 = new dollar_replacement_2_var_1();

        public override Predicate exec()
        {
            // jtry runs clause 1 now and records dollar_replacement_2_var_1 as the alternative to
            // resume on failure.
            return engine.jtry(dollar_replacement_2.dollar_replacement_2_1, dollar_replacement_2_var_1);
        }
    }

    /// <summary>
    /// Links var_1 to var_19 follow one rule: var_k retries clause k+1 and names var_(k+1) as the
    /// next alternative.
    /// </summary>
    internal sealed class dollar_replacement_2_var_1 : dollar_replacement_2
    {
        internal static readonly Predicate dollar_replacement_2_var_2 = new dollar_replacement_2_var_2();

        public override Predicate exec()
        {
            // retry runs clause 2 and replaces the stored alternative with
            // dollar_replacement_2_var_2, keeping the same choice point.
            return engine.retry(dollar_replacement_2.dollar_replacement_2_2, dollar_replacement_2_var_2);
        }
    }

    internal sealed class dollar_replacement_2_var_2 : dollar_replacement_2
    {
        internal static readonly Predicate dollar_replacement_2_var_3 = new dollar_replacement_2_var_3();

        public override Predicate exec()
        {
            return engine.retry(dollar_replacement_2.dollar_replacement_2_3, dollar_replacement_2_var_3);
        }
    }

    internal sealed class dollar_replacement_2_var_3 : dollar_replacement_2
    {
        internal static readonly Predicate dollar_replacement_2_var_4 = new dollar_replacement_2_var_4();

        public override Predicate exec()
        {
            return engine.retry(dollar_replacement_2.dollar_replacement_2_4, dollar_replacement_2_var_4);
        }
    }

    internal sealed class dollar_replacement_2_var_4 : dollar_replacement_2
    {
        internal static readonly Predicate dollar_replacement_2_var_5 = new dollar_replacement_2_var_5();

        public override Predicate exec()
        {
            return engine.retry(dollar_replacement_2.dollar_replacement_2_5, dollar_replacement_2_var_5);
        }
    }

    internal sealed class dollar_replacement_2_var_5 : dollar_replacement_2
    {
        internal static readonly Predicate dollar_replacement_2_var_6 = new dollar_replacement_2_var_6();

        public override Predicate exec()
        {
            return engine.retry(dollar_replacement_2.dollar_replacement_2_6, dollar_replacement_2_var_6);
        }
    }

    internal sealed class dollar_replacement_2_var_6 : dollar_replacement_2
    {
        internal static readonly Predicate dollar_replacement_2_var_7 = new dollar_replacement_2_var_7();

        public override Predicate exec()
        {
            return engine.retry(dollar_replacement_2.dollar_replacement_2_7, dollar_replacement_2_var_7);
        }
    }

    internal sealed class dollar_replacement_2_var_7 : dollar_replacement_2
    {
        internal static readonly Predicate dollar_replacement_2_var_8 = new dollar_replacement_2_var_8();

        public override Predicate exec()
        {
            return engine.retry(dollar_replacement_2.dollar_replacement_2_8, dollar_replacement_2_var_8);
        }
    }

    internal sealed class dollar_replacement_2_var_8 : dollar_replacement_2
    {
        internal static readonly Predicate dollar_replacement_2_var_9 = new dollar_replacement_2_var_9();

        public override Predicate exec()
        {
            return engine.retry(dollar_replacement_2.dollar_replacement_2_9, dollar_replacement_2_var_9);
        }
    }

    internal sealed class dollar_replacement_2_var_9 : dollar_replacement_2
    {
        internal static readonly Predicate dollar_replacement_2_var_10 = new dollar_replacement_2_var_10();

        public override Predicate exec()
        {
            return engine.retry(dollar_replacement_2.dollar_replacement_2_10, dollar_replacement_2_var_10);
        }
    }

    internal sealed class dollar_replacement_2_var_10 : dollar_replacement_2
    {
        internal static readonly Predicate dollar_replacement_2_var_11 = new dollar_replacement_2_var_11();

        public override Predicate exec()
        {
            return engine.retry(dollar_replacement_2.dollar_replacement_2_11, dollar_replacement_2_var_11);
        }
    }

    internal sealed class dollar_replacement_2_var_11 : dollar_replacement_2
    {
        internal static readonly Predicate dollar_replacement_2_var_12 = new dollar_replacement_2_var_12();

        public override Predicate exec()
        {
            return engine.retry(dollar_replacement_2.dollar_replacement_2_12, dollar_replacement_2_var_12);
        }
    }

    internal sealed class dollar_replacement_2_var_12 : dollar_replacement_2
    {
        internal static readonly Predicate dollar_replacement_2_var_13 = new dollar_replacement_2_var_13();

        public override Predicate exec()
        {
            return engine.retry(dollar_replacement_2.dollar_replacement_2_13, dollar_replacement_2_var_13);
        }
    }

    internal sealed class dollar_replacement_2_var_13 : dollar_replacement_2
    {
        internal static readonly Predicate dollar_replacement_2_var_14 = new dollar_replacement_2_var_14();

        public override Predicate exec()
        {
            return engine.retry(dollar_replacement_2.dollar_replacement_2_14, dollar_replacement_2_var_14);
        }
    }

    internal sealed class dollar_replacement_2_var_14 : dollar_replacement_2
    {
        internal static readonly Predicate dollar_replacement_2_var_15 = new dollar_replacement_2_var_15();

        public override Predicate exec()
        {
            return engine.retry(dollar_replacement_2.dollar_replacement_2_15, dollar_replacement_2_var_15);
        }
    }

    internal sealed class dollar_replacement_2_var_15 : dollar_replacement_2
    {
        internal static readonly Predicate dollar_replacement_2_var_16 = new dollar_replacement_2_var_16();

        public override Predicate exec()
        {
            return engine.retry(dollar_replacement_2.dollar_replacement_2_16, dollar_replacement_2_var_16);
        }
    }

    internal sealed class dollar_replacement_2_var_16 : dollar_replacement_2
    {
        internal static readonly Predicate dollar_replacement_2_var_17 = new dollar_replacement_2_var_17();

        public override Predicate exec()
        {
            return engine.retry(dollar_replacement_2.dollar_replacement_2_17, dollar_replacement_2_var_17);
        }
    }

    internal sealed class dollar_replacement_2_var_17 : dollar_replacement_2
    {
        internal static readonly Predicate dollar_replacement_2_var_18 = new dollar_replacement_2_var_18();

        public override Predicate exec()
        {
            return engine.retry(dollar_replacement_2.dollar_replacement_2_18, dollar_replacement_2_var_18);
        }
    }

    internal sealed class dollar_replacement_2_var_18 : dollar_replacement_2
    {
        internal static readonly Predicate dollar_replacement_2_var_19 = new dollar_replacement_2_var_19();

        public override Predicate exec()
        {
            return engine.retry(dollar_replacement_2.dollar_replacement_2_19, dollar_replacement_2_var_19);
        }
    }

    internal sealed class dollar_replacement_2_var_19 : dollar_replacement_2
    {
        internal static readonly Predicate dollar_replacement_2_var_20 = new dollar_replacement_2_var_20();

        public override Predicate exec()
        {
            return engine.retry(dollar_replacement_2.dollar_replacement_2_20, dollar_replacement_2_var_20);
        }
    }

    /// <summary>
    /// Last link. It has no next-link field because nothing follows clause 21.
    /// </summary>
    internal sealed class dollar_replacement_2_var_20 : dollar_replacement_2
    {
        public override Predicate exec()
        {
            // trust discards the chain's choice point before running clause 21. After '$', nothing
            // of this goal is left to retry, so a failure goes back to whichever choice point came
            // before the goal.
            return engine.trust(dollar_replacement_2.dollar_replacement_2_21);
        }
    }

    /// <summary>
    /// Each clause class pairs one symbol s1 with the code list s2 and defers to replace. Both are
    /// static, so they are built once per class.
    /// </summary>
    internal sealed class dollar_replacement_2_1 : dollar_replacement_2
    {
        internal static readonly SymbolTerm s1 = SymbolTerm.makeSymbol("+");
        /// <summary>
        /// For "plus" this is a four-element list, one IntegerTerm per letter in spelling order.
        /// </summary>
        internal static readonly Term s2 = codes("plus");

        public override Predicate exec()
        {
            return replace(s1, s2);
        }
    }

    internal sealed class dollar_replacement_2_2 : dollar_replacement_2
    {
        internal static readonly SymbolTerm s1 = SymbolTerm.makeSymbol("-");
        internal static readonly Term s2 = codes("minus");

        public override Predicate exec()
        {
            return replace(s1, s2);
        }
    }

    internal sealed class dollar_replacement_2_3 : dollar_replacement_2
    {
        internal static readonly SymbolTerm s1 = SymbolTerm.makeSymbol("*");
        internal static readonly Term s2 = codes("star");

        public override Predicate exec()
        {
            return replace(s1, s2);
        }
    }

    internal sealed class dollar_replacement_2_4 : dollar_replacement_2
    {
        internal static readonly SymbolTerm s1 = SymbolTerm.makeSymbol("/");
        internal static readonly Term s2 = codes("slash");

        public override Predicate exec()
        {
            return replace(s1, s2);
        }
    }

    internal sealed class dollar_replacement_2_5 : dollar_replacement_2
    {
        /// <summary>
        /// The C# literal "\\" is a single backslash, so the symbol is the one-character atom \.
        /// </summary>
        internal static readonly SymbolTerm s1 = SymbolTerm.makeSymbol("\\");
        internal static readonly Term s2 = codes("backslash");

        public override Predicate exec()
        {
            return replace(s1, s2);
        }
    }

    internal sealed class dollar_replacement_2_6 : dollar_replacement_2
    {
        internal static readonly SymbolTerm s1 = SymbolTerm.makeSymbol("^");
        internal static readonly Term s2 = codes("hat");

        public override Predicate exec()
        {
            return replace(s1, s2);
        }
    }

    internal sealed class dollar_replacement_2_7 : dollar_replacement_2
    {
        internal static readonly SymbolTerm s1 = SymbolTerm.makeSymbol("<");
        internal static readonly Term s2 = codes("lt");

        public override Predicate exec()
        {
            return replace(s1, s2);
        }
    }

    internal sealed class dollar_replacement_2_8 : dollar_replacement_2
    {
        internal static readonly SymbolTerm s1 = SymbolTerm.makeSymbol(">");
        internal static readonly Term s2 = codes("gt");

        public override Predicate exec()
        {
            return replace(s1, s2);
        }
    }

    internal sealed class dollar_replacement_2_9 : dollar_replacement_2
    {
        /// <summary>
        /// A goal '$replacement'('=', C) passes the symbol check here after clauses 1 to 8 fail on
        /// theirs, and it binds C to the two codes of "eq".
        /// </summary>
        internal static readonly SymbolTerm s1 = SymbolTerm.makeSymbol("=");
        internal static readonly Term s2 = codes("eq");

        public override Predicate exec()
        {
            return replace(s1, s2);
        }
    }

    internal sealed class dollar_replacement_2_10 : dollar_replacement_2
    {
        internal static readonly SymbolTerm s1 = SymbolTerm.makeSymbol("~");
        internal static readonly Term s2 = codes("tilde");

        public override Predicate exec()
        {
            return replace(s1, s2);
        }
    }

    internal sealed class dollar_replacement_2_11 : dollar_replacement_2
    {
        internal static readonly SymbolTerm s1 = SymbolTerm.makeSymbol(":");
        internal static readonly Term s2 = codes("colon");

        public override Predicate exec()
        {
            return replace(s1, s2);
        }
    }

    internal sealed class dollar_replacement_2_12 : dollar_replacement_2
    {
        /// <summary>
        /// The atom '.' comes after ':' and before '?'. This order only matters for the order of
        /// answers when the first argument is unbound.
        /// </summary>
        internal static readonly SymbolTerm s1 = SymbolTerm.makeSymbol(".");
        internal static readonly Term s2 = codes("stop");

        public override Predicate exec()
        {
            return replace(s1, s2);
        }
    }

    internal sealed class dollar_replacement_2_13 : dollar_replacement_2
    {
        internal static readonly SymbolTerm s1 = SymbolTerm.makeSymbol("?");
        internal static readonly Term s2 = codes("question");

        public override Predicate exec()
        {
            return replace(s1, s2);
        }
    }

    internal sealed class dollar_replacement_2_14 : dollar_replacement_2
    {
        internal static readonly SymbolTerm s1 = SymbolTerm.makeSymbol("@");
        internal static readonly Term s2 = codes("at");

        public override Predicate exec()
        {
            return replace(s1, s2);
        }
    }

    internal sealed class dollar_replacement_2_15 : dollar_replacement_2
    {
        internal static readonly SymbolTerm s1 = SymbolTerm.makeSymbol("#");
        internal static readonly Term s2 = codes("sharp");

        public override Predicate exec()
        {
            return replace(s1, s2);
        }
    }

    internal sealed class dollar_replacement_2_16 : dollar_replacement_2
    {
        internal static readonly SymbolTerm s1 = SymbolTerm.makeSymbol("&");
        internal static readonly Term s2 = codes("and");

        public override Predicate exec()
        {
            return replace(s1, s2);
        }
    }

    internal sealed class dollar_replacement_2_17 : dollar_replacement_2
    {
        internal static readonly SymbolTerm s1 = SymbolTerm.makeSymbol("!");
        internal static readonly Term s2 = codes("bang");

        public override Predicate exec()
        {
            return replace(s1, s2);
        }
    }

    internal sealed class dollar_replacement_2_18 : dollar_replacement_2
    {
        internal static readonly SymbolTerm s1 = SymbolTerm.makeSymbol(",");
        internal static readonly Term s2 = codes("comma");

        public override Predicate exec()
        {
            return replace(s1, s2);
        }
    }

    internal sealed class dollar_replacement_2_19 : dollar_replacement_2
    {
        internal static readonly SymbolTerm s1 = SymbolTerm.makeSymbol(";");
        internal static readonly Term s2 = codes("semicolon");

        public override Predicate exec()
        {
            return replace(s1, s2);
        }
    }

    internal sealed class dollar_replacement_2_20 : dollar_replacement_2
    {
        internal static readonly SymbolTerm s1 = SymbolTerm.makeSymbol("|");
        internal static readonly Term s2 = codes("bar");

        public override Predicate exec()
        {
            return replace(s1, s2);
        }
    }

    /// <summary>
    /// Repeats replace's steps inline rather than calling it, with s1 as the symbol and the
    /// prebuilt list s15 as the spelling.
    /// </summary>
    internal sealed class dollar_replacement_2_21 : dollar_replacement_2
    {
        public override Predicate exec()
        {
            Term x1 = engine.aregs[1].dereference();
            Term x2 = engine.aregs[2].dereference();
            // This also writes the shared singleton's cont field, which is read back only when
            // both unifications succeed.
            cont = engine.cont;
            if (!s1.unify(x1, engine.trail))
            {
                return engine.fail();
            }

            // s15 is the head of the list, so the whole seven-element list is compared. Unifying
            // with a tail such as s9 would test only its last element.
            if (!s15.unify(x2, engine.trail))
            {
                return engine.fail();
            }

            return cont;
        }

        internal static readonly SymbolTerm s1 = SymbolTerm.makeSymbol("$");
        /// <summary>
        /// s2 to s7 are the integer elements of the spelling, s8 is the empty list, and s9 to s15
        /// cons them from the back. s4 is used twice, by s12 and s13.
        /// </summary>
        internal static readonly IntegerTerm s2 = new IntegerTerm(100);
        internal static readonly IntegerTerm s3 = new IntegerTerm(111);
        internal static readonly IntegerTerm s4 = new IntegerTerm(108);
        internal static readonly IntegerTerm s5 = new IntegerTerm(97);
        internal static readonly IntegerTerm s6 = new IntegerTerm(114);
        internal static readonly IntegerTerm s7 = new IntegerTerm(95);
        internal static readonly SymbolTerm s8 = SymbolTerm.makeSymbol("[]");
        /// <summary>
        /// Each ListTerm puts one element in front of the list before it: s9 is [s7], s10 is [s6,
        /// s7], and so on.
        /// </summary>
        internal static readonly ListTerm s9 = new ListTerm(s7, s8);
        internal static readonly ListTerm s10 = new ListTerm(s6, s9);
        internal static readonly ListTerm s11 = new ListTerm(s5, s10);
        internal static readonly ListTerm s12 = new ListTerm(s4, s11);
        internal static readonly ListTerm s13 = new ListTerm(s4, s12);
        internal static readonly ListTerm s14 = new ListTerm(s3, s13);
        /// <summary>
        /// The finished list is [s2, s3, s4, s4, s5, s6, s7]. Static initialisers run in text
        /// order, so each ListTerm finds its tail already built. Moving a line above its tail would
        /// leave that tail null.
        /// </summary>
        internal static readonly ListTerm s15 = new ListTerm(s2, s14);
    }
}
