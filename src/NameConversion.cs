/*
 * Rewrites names held as Prolog terms using continuation-passing predicate objects: each exec()
 * does one step and returns the next Predicate to run, and every goal carries the goal to run
 * after it as cont. $change_name checks that the first element of its input list is an atom,
 * relates it through Name_2 to a list that $change_name0 rewrites, relates the result through
 * Name_2 to a new element, and outputs that element in front of the input's unchanged tail.
 * $change_name0 splits the list into head and rest, passes them to $change_start_of_name and
 * $change_rest_of_name, and hands both results to dollar_append_3. $change_rest_of_filename and
 * $change_rest_of_name take their arguments in engine.aregs[1] and [2] and pick clauses through
 * switch_on_term and try/retry/trust chains of static singleton objects.
 */
namespace TALNEDEX.Psharp.Predicates
{
    using TALNEDEX.Psharp.Lang;

    /// <summary>
    /// First clause of $change_name: the input must be a list whose head is an atom; that head is
    /// rewritten and the output is the new head on the same tail.
    /// </summary>
    internal sealed class dollar_changeName_2_1 : dollar_changeName_2
    {
        public override Predicate exec()
        {
            // aregs[1] is the input and aregs[2] the output; both are used only inside the goals
            // built below.
            Term x2 = engine.aregs[1].dereference();
            Term x3 = engine.aregs[2].dereference();

            // The caller's continuation is saved first because the last goal of the chain
            // continues with it.
            this.cont = engine.cont;
            {
                // reg1 receives the level from $get_level, which $cut later goes back to.
                Term reg1 = engine.makeVariable();
                Term reg4;
                Term reg5 = engine.makeVariable();
                Term reg6 = engine.makeVariable();
                // reg4 is the pattern [reg5|reg6] the input must match; reg6 is reused in reg10,
                // so the output keeps the input's tail as is.
                reg4 = new ListTerm(reg5, reg6);
                Term reg7 = engine.makeVariable();
                Term reg8 = engine.makeVariable();
                Term reg9 = engine.makeVariable();
                Term reg10 = new ListTerm(reg9, reg6);
                // Goals are built from last to first, each taking the one built before it as its
                // continuation, so they run in the reverse order: $get_level, eq_stop_stop_2 on
                // the input, $atom, $cut, Name_2, $change_name0, Name_2, eq_stop_stop_2 on the
                // output, then cont. Reordering these constructors changes the order of execution.
                Predicate reg11 = new eq_stop_stop_2(x3, reg10, this.cont);
                Predicate reg12 = new Name_2(reg9, reg8, reg11);
                Predicate reg13 = new dollar_changeName0_2(reg7, reg8, reg12);
                Predicate reg14 = new Name_2(reg5, reg7, reg13);
                // The cut runs once $atom has accepted the head and before any renaming, so a
                // failure later in the chain no longer falls back to alternatives made since reg1
                // was recorded.
                Predicate reg15 = new dollar_cut_1(reg1, reg14);
                Predicate reg16 = new dollar_atom_1(reg5, reg15);
                Predicate reg17 = new eq_stop_stop_2(x2, reg4, reg16);
                // The first goal to run is returned to the engine, which executes it next.
                return new dollar_getLevel_1(reg1, reg17);
            }
        }
    }
    
    /// <summary>
    /// Second clause of $change_name: it writes s1 and a newline and then continues with cont, so
    /// the call succeeds while binding neither argument.
    /// </summary>
    internal sealed class dollar_changeName_2_2 : dollar_changeName_2
    {
        // s1: Invalid Input!, Can not rename

        internal static readonly SymbolTerm s1 = SymbolTerm.makeSymbol("Invalid Input!, Can not rename");

        public override Predicate exec()
        {
            Term reg2 = engine.aregs[1].dereference();
            Term reg3 = engine.aregs[2].dereference();

            this.cont = engine.cont;
            {
                // Write_1 runs first and dollar_nl_0 runs after it, because dollar_nl_0 is its
                // continuation.
                Predicate reg4 = new dollar_nl_0(this.cont);
                return new Write_1(s1, reg4);
            }
        }
    }
    
    /// <summary>
    /// $change_name0(List, Out): splits List into its first element and the rest, converts each
    /// part separately, and combines the two results into Out. Its arguments live in fields rather
    /// than in engine.aregs.
    /// </summary>
    public class dollar_changeName0_2 : Predicate
    {
        #region Fields

        /// <summary>
        /// The list to rewrite; unless it unifies with a non-empty list, the predicate fails.
        /// </summary>
        public Term arg1;
        /// <summary>
        /// Receives the combined result through dollar_append_3.
        /// </summary>
        public Term arg2;

        #endregion


        /// <summary>
        /// Used when another goal creates this one as a continuation, as $change_name does with its
        /// renamed list.
        /// </summary>
        public dollar_changeName0_2(Term a1, Term a2, Predicate cont) 
        { 
            this.arg1 = a1;
            this.arg2 = a2;
            this.cont = cont;
        }


        /// <summary>
        /// Creates an empty instance that setArgument fills in later.
        /// </summary>
        public dollar_changeName0_2() { }


        /// <summary>
        /// Reads args[0] and args[1]; an array with fewer than two elements throws
        /// IndexOutOfRangeException.
        /// </summary>
        public override void setArgument(Term[] args, Predicate cont) 
        { 
            this.arg1 = args[0];
            this.arg2 = args[1];
            this.cont = cont;
        }

        public override Predicate exec()
        {
            engine.setB0();

            Term x5 = arg1.dereference();
            Term x6 = arg2.dereference();

            // reg3 is [x3|x4]; arg1 is unified with it below, so [] or any other non-list term
            // fails here.
            Term reg3;
            Term x3 = engine.makeVariable();
            Term x4 = engine.makeVariable();
            reg3 = new ListTerm(x3, x4);
            {
                Term x7 = engine.makeVariable();
                Term x8 = engine.makeVariable();
                // Built from last to first, so the goals run as $change_start_of_name(x3, x7),
                // then $change_rest_of_name(x4, x8), then dollar_append_3 with x7, x8 and the
                // output x6.
                Predicate y15 = new dollar_append_3(x7, x8, x6, this.cont);
                Predicate y7 = new dollar_changeRestOfName_2(x4, x8, y15);
                Predicate y2 = new dollar_changeStartOfName_2(x3, x7, y7);
                // Head unification runs before the body. It splits a list and binds an unbound
                // arg1 to a fresh cell.
                return new dollar_unify_2(x5, reg3, y2);
            }
        }


        /// <summary>
        /// The arity is two, matching arg1 and arg2.
        /// </summary>
        public override int arity() { return 2; }

        /// <summary>
        /// Prints the goal under its Prolog name, for example $change_name0([...], _).
        /// </summary>
        public override string ToString()
        {
            return      "$change_name0" +
                "(" +   arg1 + ", " +   arg2 + ")";
        }
    }
    

    /// <summary>
    /// $change_rest_of_filename(In, Out): copies In into Out and puts the integer 32 before each
    /// element that $isupper accepts. An object of this class loads the registers and dispatches to
    /// one of three clauses.
    /// </summary>
    public class dollar_changeRestOfFilename_2 : Predicate
    {
        #region Fields

        public Term arg1;
        public Term arg2;

        #endregion


        public dollar_changeRestOfFilename_2(Term a1, Term a2, Predicate cont) 
        { 
            this.arg1 = a1;
            this.arg2 = a2;
            this.cont = cont;
        }


        public dollar_changeRestOfFilename_2() { }


        public override void setArgument(Term[] args, Predicate cont) 
        { 
            this.arg1 = args[0];
            this.arg2 = args[1];
            this.cont = cont;
        }

        public override Predicate exec()
        {
            // Stores this object as the shared entry, so clause 3 can recurse through
            // entry_code.call() without creating a new object.
            entry_code = this;
            // Clause objects read their arguments only from aregs[1] and aregs[2] and their
            // continuation only from engine.cont, so these must be set before call().
            engine.aregs[1] = arg1;
            engine.aregs[2] = arg2;
            engine.cont = this.cont;

            return call();
        }


        /// <summary>
        /// A single static slot shared by every call. It stays null until some exec() runs, and
        /// clause 3 dereferences it, so clause 3 can run only after an exec() has stored an
        /// instance.
        /// </summary>
        internal static dollar_changeRestOfFilename_2 entry_code = null;

        public virtual Predicate call() 
        {
            engine.setB0();
            // Dispatches on the kind of the first argument. An unbound argument goes to the _var
            // chain, which tries all three clauses. A list goes to the _lis chain, which skips
            // clause 1 because that clause needs []. The third target is clause 1 alone, and the
            // two dollar_fail_0 slots make any other kind of term fail.
            return engine.switch_on_term(
                dollar_changeRestOfFilename_2_var, 
                dollar_fail_0,
                dollar_changeRestOfFilename_2_1,
                dollar_fail_0,
                dollar_changeRestOfFilename_2_lis );
        }


        /// <summary>
        /// The arity is two, matching arg1 and arg2.
        /// </summary>
        public override int arity() { return 2; }

        public override string ToString()
        {
            // Prints the goal under its Prolog name and not under the class name.
            return      "$change_rest_of_filename" +
                "(" +   arg1 + ", " +   arg2 + ")";
        }


        /// <summary>
        /// A shared failing goal for argument kinds that no clause accepts.
        /// </summary>
        internal static readonly Predicate dollar_fail_0 = new dollar_fail_0();

        /// <summary>
        /// Each clause and chain step is a static singleton shared by every call. Each takes its
        /// per-call data from the engine and overwrites its own cont field on every run.
        /// </summary>
        internal static readonly Predicate dollar_changeRestOfFilename_2_1 = new dollar_changeRestOfFilename_2_1();
        internal static readonly Predicate dollar_changeRestOfFilename_2_2 = new dollar_changeRestOfFilename_2_2();
        internal static readonly Predicate dollar_changeRestOfFilename_2_3 = new dollar_changeRestOfFilename_2_3();
        internal static readonly Predicate dollar_changeRestOfFilename_2_lis = new dollar_changeRestOfFilename_2_lis();
        internal static readonly Predicate dollar_changeRestOfFilename_2_var = new dollar_changeRestOfFilename_2_var();
    }



    /// <summary>
    /// Chain for an unbound first argument: it runs clause 1 first and leaves var_1 as the
    /// alternative.
    /// </summary>
    internal sealed class dollar_changeRestOfFilename_2_var : dollar_changeRestOfFilename_2
    {
        internal static readonly Predicate dollar_changeRestOfFilename_2_var_1 = 
            new dollar_changeRestOfFilename_2_var_1();

        public override Predicate exec()
        {
            return engine.jtry(
                dollar_changeRestOfFilename_2_1,
                dollar_changeRestOfFilename_2_var_1);
        }
    }

    /// <summary>
    /// On backtracking it runs clause 2 and leaves var_2 as the next alternative.
    /// </summary>
    internal sealed class dollar_changeRestOfFilename_2_var_1 : dollar_changeRestOfFilename_2
    {
        internal static readonly Predicate dollar_changeRestOfFilename_2_var_2 = 
            new dollar_changeRestOfFilename_2_var_2();

        public override Predicate exec()
        {
            return engine.retry(
                dollar_changeRestOfFilename_2_2,
                dollar_changeRestOfFilename_2_var_2);
        }
    }

    /// <summary>
    /// Last alternative: trust runs clause 3 and leaves no alternative behind, so a final failure
    /// goes back to the caller's choice points.
    /// </summary>
    internal sealed class dollar_changeRestOfFilename_2_var_2 : dollar_changeRestOfFilename_2
    {
        public override Predicate exec()
        {
            return engine.trust(
                dollar_changeRestOfFilename_2_3);
        }
    }
        
        
    /// <summary>
    /// Chain for a list first argument: clause 1 accepts only [], so only clause 2 and then clause
    /// 3 are tried.
    /// </summary>
    internal sealed class dollar_changeRestOfFilename_2_lis : dollar_changeRestOfFilename_2
    {
        internal static readonly Predicate dollar_changeRestOfFilename_2_lis_1 = 
            new dollar_changeRestOfFilename_2_lis_1();

        public override Predicate exec()
        {
            return engine.jtry(        
                dollar_changeRestOfFilename_2_2,
                dollar_changeRestOfFilename_2_lis_1);
        }
    }


    /// <summary>
    /// On backtracking, clause 3 is run as the final alternative.
    /// </summary>
    internal sealed class dollar_changeRestOfFilename_2_lis_1 : dollar_changeRestOfFilename_2
    {
        public override Predicate exec()
        {
            return engine.trust(
                dollar_changeRestOfFilename_2_3);
        }
    }
        
        
    // Example: '$change_rest_of_filename'([], []).

    internal sealed class dollar_changeRestOfFilename_2_1 : dollar_changeRestOfFilename_2
    {
        /// <summary> [] </summary>
        internal static readonly SymbolTerm s1 = SymbolTerm.makeSymbol("[]");

        /// <summary>
        /// Both arguments must be [] or unbound, in which case they are bound to [].
        /// dollar_neckCut_0 then runs before cont and commits to this clause, so the end of the
        /// list gives one answer.
        /// </summary>
        public override Predicate exec()
        {
            Term x2 = engine.aregs[1].dereference();
            Term x3 = engine.aregs[2].dereference();
            this.cont = engine.cont;
            if (!s1.unify(x2, engine.trail)) return engine.fail();
            if (!s1.unify(x3, engine.trail)) return engine.fail();
            return new dollar_neckCut_0(this.cont);
        }
    }


    // Example: '$change_rest_of_filename'([A|B], [32,A|C]) :-
    //                 '$get_level'(D),
    //                 '$isupper'(A),
    //                 '$cut'(D),
    //                 '$change_rest_of_filename'(B, C).

    internal sealed class dollar_changeRestOfFilename_2_2 : dollar_changeRestOfFilename_2
    {
        /// <summary> 32 </summary>
        internal static readonly IntegerTerm s1 = new IntegerTerm(32);


        /// <summary>
        /// Example: for In = [x, Y], where $isupper rejects x and accepts Y, clause 2 fails on x
        /// and clause 3 copies x. Clause 2 then gives [32, Y|C] for Y, and clause 1 binds C to [],
        /// so Out = [x, 32, Y].
        /// </summary>
        public override Predicate exec()
        {
            Term x4 = engine.aregs[1].dereference();
            Term x5 = engine.aregs[2].dereference();
            this.cont = engine.cont;

            Term x6;
            Term x7;
            {
                // Matches In against [x6|x7]: a list is split, an unbound variable is bound to a
                // fresh list cell, and any other term, including [], fails.
                if (x4.isList())
                {
                    x6 = ((ListTerm)x4).car;
                    x7 = ((ListTerm)x4).cdr;
                }
                else if (x4.isVariable())
                {
                    x6 = engine.makeVariable();
                    x7 = engine.makeVariable();
                    if (!x4.unify(new ListTerm(x6, x7), engine.trail)) return engine.fail();
                }
                else return engine.fail();

                Term x8;
                // Out must begin with the integer 32. The binding is recorded on the trail, so
                // backtracking to clause 3 undoes it.
                if (x5.isList())
                {
                    if (!s1.unify(((ListTerm)x5).car, engine.trail)) return engine.fail();
                    // This tail is dereferenced because isList tests it next. x7 and x9 are passed
                    // on without this, since the recursive call dereferences its registers itself.
                    x8 = ((ListTerm)x5).cdr.dereference();
                }
                else if (x5.isVariable())
                {
                    x8 = engine.makeVariable();
                    if (!x5.unify(new ListTerm(s1, x8), engine.trail)) return engine.fail();
                }
                else return engine.fail();

                // The second element of Out must be the same term as the head of In.
                Term x9;
                if (x8.isList())
                {
                    // Unifying here, rather than copying, also works when Out already holds a
                    // bound second element.
                    if (!x6.unify(((ListTerm)x8).car, engine.trail)) return engine.fail();
                    x9 = ((ListTerm)x8).cdr;
                }
                else if (x8.isVariable())
                {
                    x9 = engine.makeVariable();
                    if (!x8.unify(new ListTerm(x6, x9), engine.trail)) return engine.fail();
                }
                else return engine.fail();

                // The body runs as $get_level(x10), $isupper(x6), $cut(x10) and then the recursive
                // call. The head bindings are already made, so a rejected element backtracks into
                // clause 3 with them undone.
                Term x10 = engine.makeVariable();
                // The recursion goes through a new entry object, whose exec resets entry_code, the
                // registers and engine.cont.
                Predicate y16 = new dollar_changeRestOfFilename_2(x7, x9, this.cont);
                // The cut after $isupper commits to this clause, so an accepted element is not
                // also copied unchanged by clause 3 on backtracking.
                Predicate y7 = new dollar_cut_1(x10, y16);
                Predicate y2 = new dollar_isupper_1(x6, y7);
                return new dollar_getLevel_1(x10, y2);
            }
        }
    }


    // Example: '$change_rest_of_filename'([A|B], [A|C]) :-
    //                 '$change_rest_of_filename'(B, C).

    internal sealed class dollar_changeRestOfFilename_2_3 : dollar_changeRestOfFilename_2
    {
        /// <summary>
        /// Copies one element unchanged, taking In = [A|B] to Out = [A|C], and then recurses on B
        /// and C.
        /// </summary>
        public override Predicate exec()
        {
            Term x5 = engine.aregs[1].dereference();
            Term x6 = engine.aregs[2].dereference();
            this.cont = engine.cont;
            Term x7;
            Term x8;
            // [] and any other non-list, non-variable first argument fail here; only clause 1
            // handles [].
            if (x5.isList())
            {
                x7 = ((ListTerm)x5).car;
                x8 = ((ListTerm)x5).cdr;
            }
            else if (x5.isVariable())
            {
                x7 = engine.makeVariable();
                x8 = engine.makeVariable();
                if (!x5.unify(new ListTerm(x7, x8), engine.trail)) return engine.fail();
            }
            else return engine.fail();

            Term x9;
            if (x6.isList())
            {
                // If Out is already a list, its head must unify with A.
                if (!x7.unify(((ListTerm)x6).car, engine.trail)) return engine.fail();
                x9 = ((ListTerm)x6).cdr;
            }
            else if (x6.isVariable())
            {
                x9 = engine.makeVariable();
                if (!x6.unify(new ListTerm(x7, x9), engine.trail)) return engine.fail();
            }
            else return engine.fail();
            // Tail call: the tails are loaded into the registers and control jumps straight to the
            // shared entry's call() with the same cont, so no new Predicate is created for each
            // copied element.
            engine.aregs[1] = x8;
            engine.aregs[2] = x9;
            engine.cont = this.cont;
            return dollar_changeRestOfFilename_2.entry_code.call();
        }
    }
 
    

    /// <summary>
    /// $change_rest_of_name(In, Out): the entry object of an eleven-clause predicate that uses the
    /// same register passing and dispatch as $change_rest_of_filename. It has no entry_code slot,
    /// so its exec always runs call() on itself.
    /// </summary>
    public class dollar_changeRestOfName_2 : Predicate
    {
        #region Fields

        public Term arg1;
        public Term arg2;

        #endregion


        public dollar_changeRestOfName_2(Term a1, Term a2, Predicate cont) 
        { 
            this.arg1 = a1;
            this.arg2 = a2;
            this.cont = cont;
        }


        public dollar_changeRestOfName_2() { }


        public override void setArgument(Term[] args, Predicate cont) 
        { 
            this.arg1 = args[0];
            this.arg2 = args[1];
            this.cont = cont;
        }


        /// <summary>
        /// Fields are copied into the registers before call(), because the clause objects read only
        /// the registers and engine.cont.
        /// </summary>
        public override Predicate exec()
        {
            engine.aregs[1] = arg1;
            engine.aregs[2] = arg2;
            engine.cont = this.cont;
            return call();
        }


        public virtual Predicate call() 
        {
            engine.setB0();
            // An unbound first argument tries all eleven clauses and a list tries clauses 2 to 11.
            // The third target takes clause 1 alone, and the two dollar_fail_0 slots reject any
            // other kind of term.
            return engine.switch_on_term(
                dollar_changeRestOfName_2_var, 
                dollar_fail_0, 
                dollar_changeRestOfName_2_1,
                dollar_fail_0,
                dollar_changeRestOfName_2_lis );
        }


        /// <summary>
        /// The arity is two, matching arg1 and arg2.
        /// </summary>
        public override int arity() { return 2; }

        public override string ToString()
        {
            return      "$change_rest_of_name" +
                "(" +   arg1 + ", " +   arg2 + ")";
        }


        internal static readonly Predicate dollar_fail_0 = new dollar_fail_0();

        /// <summary>
        /// One static singleton per clause and per chain step, shared by every call.
        /// </summary>
        internal static readonly Predicate dollar_changeRestOfName_2_1 = new dollar_changeRestOfName_2_1();
        internal static readonly Predicate dollar_changeRestOfName_2_2 = new dollar_changeRestOfName_2_2();
        internal static readonly Predicate dollar_changeRestOfName_2_3 = new dollar_changeRestOfName_2_3();
        internal static readonly Predicate dollar_changeRestOfName_2_4 = new dollar_changeRestOfName_2_4();
        internal static readonly Predicate dollar_changeRestOfName_2_5 = new dollar_changeRestOfName_2_5();
        internal static readonly Predicate dollar_changeRestOfName_2_6 = new dollar_changeRestOfName_2_6();
        internal static readonly Predicate dollar_changeRestOfName_2_7 = new dollar_changeRestOfName_2_7();
        internal static readonly Predicate dollar_changeRestOfName_2_8 = new dollar_changeRestOfName_2_8();
        internal static readonly Predicate dollar_changeRestOfName_2_9 = new dollar_changeRestOfName_2_9();
        internal static readonly Predicate dollar_changeRestOfName_2_10 = new dollar_changeRestOfName_2_10();
        internal static readonly Predicate dollar_changeRestOfName_2_11 = new dollar_changeRestOfName_2_11();
        internal static readonly Predicate dollar_changeRestOfName_2_lis = new dollar_changeRestOfName_2_lis();
        internal static readonly Predicate dollar_changeRestOfName_2_var = new dollar_changeRestOfName_2_var();
    }


    /// <summary>
    /// The var chain runs clause 1 first, and each retry step moves on by one clause until var_10
    /// trusts clause 11, so the clauses are tried in order from 1 to 11.
    /// </summary>
    internal sealed class dollar_changeRestOfName_2_var : dollar_changeRestOfName_2
    {
        internal static readonly Predicate dollar_changeRestOfName_2_var_1 = 
            new dollar_changeRestOfName_2_var_1();

        public override Predicate exec()
        {
            return engine.jtry(
                dollar_changeRestOfName_2_1,
                dollar_changeRestOfName_2_var_1);
        }
    }

    /// <summary>
    /// Each var_N step runs clause N+1 and leaves var_N+1 as the alternative.
    /// </summary>
    internal sealed class dollar_changeRestOfName_2_var_1 : dollar_changeRestOfName_2
    {
        internal static readonly Predicate dollar_changeRestOfName_2_var_2 =
            new dollar_changeRestOfName_2_var_2();

        public override Predicate exec()
        {
            return engine.retry(
                dollar_changeRestOfName_2_2,
                dollar_changeRestOfName_2_var_2);
        }
    }

    internal sealed class dollar_changeRestOfName_2_var_2 : dollar_changeRestOfName_2
    {
        internal static readonly Predicate dollar_changeRestOfName_2_var_3 = 
            new dollar_changeRestOfName_2_var_3();

        public override Predicate exec()
        {
            return engine.retry(
                dollar_changeRestOfName_2_3,
                dollar_changeRestOfName_2_var_3);
        }
    }

    internal sealed class dollar_changeRestOfName_2_var_3 : dollar_changeRestOfName_2
    {
        internal static readonly Predicate dollar_changeRestOfName_2_var_4 = 
            new dollar_changeRestOfName_2_var_4();

        public override Predicate exec()
        {
            return engine.retry(
                dollar_changeRestOfName_2_4,
                dollar_changeRestOfName_2_var_4);
        }
    }

    internal sealed class dollar_changeRestOfName_2_var_4 : dollar_changeRestOfName_2
    {
        internal static readonly Predicate dollar_changeRestOfName_2_var_5 = 
            new dollar_changeRestOfName_2_var_5();

        public override Predicate exec()
        {
            return engine.retry(
                dollar_changeRestOfName_2_5,
                dollar_changeRestOfName_2_var_5);
        }
    }

    internal sealed class dollar_changeRestOfName_2_var_5 : dollar_changeRestOfName_2
    {
        internal static readonly Predicate dollar_changeRestOfName_2_var_6 = 
            new dollar_changeRestOfName_2_var_6();

        public override Predicate exec()
        {
            return engine.retry(
                dollar_changeRestOfName_2_6, 
                dollar_changeRestOfName_2_var_6);
        }
    }


    internal sealed class dollar_changeRestOfName_2_var_6 : dollar_changeRestOfName_2
    {
        internal static readonly Predicate dollar_changeRestOfName_2_var_7 = 
            new dollar_changeRestOfName_2_var_7();

        public override Predicate exec()
        {
            return engine.retry(
                dollar_changeRestOfName_2_7, 
                dollar_changeRestOfName_2_var_7);
        }
    }

    internal sealed class dollar_changeRestOfName_2_var_7 : dollar_changeRestOfName_2
    {
        internal static readonly Predicate dollar_changeRestOfName_2_var_8 = 
            new dollar_changeRestOfName_2_var_8();

        public override Predicate exec()
        {
            return engine.retry(
                dollar_changeRestOfName_2_8,
                dollar_changeRestOfName_2_var_8);
        }
    }


    internal sealed class dollar_changeRestOfName_2_var_8 : dollar_changeRestOfName_2
    {
        internal static readonly Predicate dollar_changeRestOfName_2_var_9 = 
            new dollar_changeRestOfName_2_var_9();

        public override Predicate exec()
        {
            return engine.retry(
                dollar_changeRestOfName_2_9, 
                dollar_changeRestOfName_2_var_9);
        }
    }

    internal sealed class dollar_changeRestOfName_2_var_9 : dollar_changeRestOfName_2
    {
        internal static readonly Predicate dollar_changeRestOfName_2_var_10 = 
            new dollar_changeRestOfName_2_var_10();

        public override Predicate exec()
        {
            return engine.retry(
                dollar_changeRestOfName_2_10, 
                dollar_changeRestOfName_2_var_10);
        }
    }

    /// <summary>
    /// Final step for an unbound argument: clause 11 is trusted and no alternative is left.
    /// </summary>
    internal sealed class dollar_changeRestOfName_2_var_10 : dollar_changeRestOfName_2
    {
        public override Predicate exec()
        {
            return engine.trust(
                dollar_changeRestOfName_2_11);
        }
    }




    /// <summary>
    /// The lis chain starts at clause 2 because clause 1 accepts only [], and it steps through to
    /// clause 11.
    /// </summary>
    internal sealed class dollar_changeRestOfName_2_lis : dollar_changeRestOfName_2
    {
        internal static readonly Predicate dollar_changeRestOfName_2_lis_1 = 
            new dollar_changeRestOfName_2_lis_1();

        public override Predicate exec()
        {
            return engine.jtry(        
                dollar_changeRestOfName_2_2, 
                dollar_changeRestOfName_2_lis_1);
        }
    }

    /// <summary>
    /// Each lis_N step runs clause N+2 and leaves lis_N+1 as the alternative.
    /// </summary>
    internal sealed class dollar_changeRestOfName_2_lis_1 : dollar_changeRestOfName_2
    {
        internal static readonly Predicate dollar_changeRestOfName_2_lis_2 = 
            new dollar_changeRestOfName_2_lis_2();

        public override Predicate exec()
        {
            return engine.retry(
                dollar_changeRestOfName_2_3,
                dollar_changeRestOfName_2_lis_2);
        }
    }

    internal sealed class dollar_changeRestOfName_2_lis_2 : dollar_changeRestOfName_2
    {
        internal static readonly Predicate dollar_changeRestOfName_2_lis_3 = 
            new dollar_changeRestOfName_2_lis_3();

        public override Predicate exec()
        {
            return engine.retry(
                dollar_changeRestOfName_2_4,
                dollar_changeRestOfName_2_lis_3);
        }
    }

    internal sealed class dollar_changeRestOfName_2_lis_3 : dollar_changeRestOfName_2
    {
        internal static readonly Predicate dollar_changeRestOfName_2_lis_4 = 
            new dollar_changeRestOfName_2_lis_4();

        public override Predicate exec()
        {
            return engine.retry(
                dollar_changeRestOfName_2_5,
                dollar_changeRestOfName_2_lis_4);
        }
    }

    internal sealed class dollar_changeRestOfName_2_lis_4 : dollar_changeRestOfName_2
    {
        internal static readonly Predicate dollar_changeRestOfName_2_lis_5 = 
            new dollar_changeRestOfName_2_lis_5();

        public override Predicate exec()
        {
            return engine.retry(
                dollar_changeRestOfName_2_6, 
                dollar_changeRestOfName_2_lis_5);
        }
    }


    internal sealed class dollar_changeRestOfName_2_lis_5 : dollar_changeRestOfName_2
    {
        internal static readonly Predicate dollar_changeRestOfName_2_lis_6 = 
            new dollar_changeRestOfName_2_lis_6();

        public override Predicate exec()
        {
            return engine.retry(
                dollar_changeRestOfName_2_7, 
                dollar_changeRestOfName_2_lis_6);
        }
    }

    internal sealed class dollar_changeRestOfName_2_lis_6 : dollar_changeRestOfName_2
    {
        internal static readonly Predicate dollar_changeRestOfName_2_lis_7 = 
            new dollar_changeRestOfName_2_lis_7();

        public override Predicate exec()
        {
            return engine.retry(
                dollar_changeRestOfName_2_8,
                dollar_changeRestOfName_2_lis_7);
        }
    }


    internal sealed class dollar_changeRestOfName_2_lis_7 : dollar_changeRestOfName_2
    {
        internal static readonly Predicate dollar_changeRestOfName_2_lis_8 = 
            new dollar_changeRestOfName_2_lis_8();

        public override Predicate exec()
        {
            return engine.retry(
                dollar_changeRestOfName_2_9, 
                dollar_changeRestOfName_2_lis_8);
        }
    }

    internal sealed class dollar_changeRestOfName_2_lis_8 : dollar_changeRestOfName_2
    {
        internal static readonly Predicate dollar_changeRestOfName_2_lis_9 = 
            new dollar_changeRestOfName_2_lis_9();

        public override Predicate exec()
        {
            return engine.retry(
                dollar_changeRestOfName_2_10, 
                dollar_changeRestOfName_2_lis_9);
        }
    }

    /// <summary>
    /// Final step for a list argument: clause 11 is trusted and no alternative is left.
    /// </summary>
    internal sealed class dollar_changeRestOfName_2_lis_9 : dollar_changeRestOfName_2
    {
        public override Predicate exec()
        {
            return engine.trust(dollar_changeRestOfName_2_11);
        }
    }


    // Example: '$change_rest_of_name'([],[]).

    internal sealed class dollar_changeRestOfName_2_1 : dollar_changeRestOfName_2
    {
        /// <summary> [] </summary>
        internal static readonly SymbolTerm s1 = SymbolTerm.makeSymbol("[]");

        /// <summary>
        /// Clause 1: both arguments must be [] or become []. The neck cut then commits, so once an
        /// unbound argument has matched here the other ten clauses are not tried on backtracking.
        /// </summary>
        public override Predicate exec()
        {
            Term x2 = engine.aregs[1].dereference();
            Term x3 = engine.aregs[2].dereference();
            this.cont = engine.cont;
            if (!s1.unify(x2, engine.trail)) return engine.fail();
            if (!s1.unify(x3, engine.trail)) return engine.fail();
            return new dollar_neckCut_0(this.cont);
        }
    }
}
