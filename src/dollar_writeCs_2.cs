namespace TALNEDEX.Psharp.Predicates {
    /// <summary>
    /// Matches the clause head against a put_static_str_args/2 term and writes one declaration
    /// line. The line is built from the text "static internal readonly Term[] ", a name derived
    /// from the second head argument, " = " and text derived from the first head argument. The
    /// derived parts are produced by goals that run before the write.
    /// </summary>
    internal sealed class dollar_writeCs_2_11 : dollar_writeCs_2 {
        /// <summary>
        /// Functor the second argument must carry. Head tests compare it with != as a reference, so
        /// they rely on makeSymbol returning the same object for the same name and arity.
        /// </summary>
        internal static readonly Lang.SymbolTerm f1 = Lang.SymbolTerm.makeSymbol("put_static_str_args", 2);
        /// <summary>
        /// Integer passed as the second argument of dollar_writelnStream_3. The sibling classes
        /// pass 4, 8 or 35 in the same position.
        /// </summary>
        internal static readonly Lang.IntegerTerm s2 = new Lang.IntegerTerm(4);
        internal static readonly Lang.SymbolTerm s3 = Lang.SymbolTerm.makeSymbol("static internal readonly Term[] ");
        internal static readonly Lang.SymbolTerm s4 = Lang.SymbolTerm.makeSymbol(" = ");

        /// <summary>
        /// Returns the first goal to run rather than running the body itself. Each goal is built
        /// with the goal that should follow it as its continuation, so the body is built from its
        /// last goal back to its first.
        /// </summary>
        public override Lang.Predicate exec() {
            // Both argument registers are dereferenced before any type test, so a variable already
            // bound to a structure is examined as that structure. cont is saved here because the
            // last goal of the body hands control back to it.
            Lang.Term a1 = engine.aregs[1].dereference(); Lang.Term a2 = engine.aregs[2].dereference(); cont = engine.cont;
            Lang.Term t_TF;
            Lang.Term t_LN;
            Lang.Term t_VE;
            Lang.Term t_VF;
            Lang.Term t_474;
            Lang.Term t_473;
            Lang.Term t_472;
            Lang.Predicate p471;
            Lang.Predicate p470;
            Lang.Predicate p469;
            // Head matching has three outcomes. A structure must already have functor f1. An
            // unbound variable is bound to a new f1 term with fresh arguments. Any other term,
            // such as an atom or a number, fails the clause.
            if (a2.isStructure()) {
                if (f1 != ((Lang.StructureTerm) a2).functor) {
                    return engine.fail();
                }

                // The arguments are kept without dereferencing here because they are only passed
                // on to other goals and never type-tested in this method.
                Lang.Term[] t467 = ((Lang.StructureTerm) a2).args; t_TF = t467[0]; t_LN = t467[1];
            }
            else if (a2.isVariable()) {
                t_TF = engine.makeVariable();
                t_LN = engine.makeVariable();
                Lang.Term[] t468;
                Lang.Term[] t469 = new Lang.Term[2]; t469[0] = t_TF; t469[1] = t_LN; t468 = t469;
                // Unification goes through engine.trail, so the binding of a2 can be undone if the
                // engine backtracks past this clause.
                if (!a2.unify(new Lang.StructureTerm(f1, t468), engine.trail)) {
                    return engine.fail();
                }

            }
            else {
                return engine.fail();
            }
            // VE and VF are still unbound when the output list is built. dollar_createRegName_2
            // and dollar_createStrArgs_2 run earlier in the chain and bind them, so the write sees
            // their values.
            t_VE = engine.makeVariable();
            t_VF = engine.makeVariable();
            // The list is assembled back to front. The result is [s3, VE, s4, VF], i.e. the
            // declaration prefix, the register name, " = ", and the argument text.
            t_474 = new Lang.ListTerm(s4,
                                       t_VF);
            t_473 = new Lang.ListTerm(t_VE,
                                       t_474);
            t_472 = new Lang.ListTerm(s3,
                                       t_473);
            // Last goal of the body. Its continuation is the caller's cont.
            p471 = new dollar_writelnStream_3(a1,
                                               s2,
                                               t_472,
                                               cont);
            // Run order is dollar_neckCut_0, dollar_createRegName_2(LN, VE),
            // dollar_createStrArgs_2(TF, VF), the write, then cont. Reordering the construction so
            // the write runs before either create goal would print unbound variables.
            p470 = new dollar_createStrArgs_2(t_TF,
                                               t_VF,
                                               p471);
            p469 = new dollar_createRegName_2(t_LN,
                                               t_VE,
                                               p470);
            // Only this object is returned, so the chain above is started from it.
            return new dollar_neckCut_0(p469);
        }
    }
}

namespace TALNEDEX.Psharp.Predicates {
    internal sealed class dollar_writeCs_2_12 : dollar_writeCs_2 {
        internal static readonly Lang.SymbolTerm f1 = Lang.SymbolTerm.makeSymbol("constructor", 1);
        internal static readonly Lang.SymbolTerm f2 = Lang.SymbolTerm.makeSymbol("$res", 2);
        internal static readonly Lang.IntegerTerm s4 = new Lang.IntegerTerm(4);
        internal static readonly Lang.SymbolTerm s5 = Lang.SymbolTerm.makeSymbol("public ");
        internal static readonly Lang.SymbolTerm s6 = Lang.SymbolTerm.makeSymbol("(){}");
        internal static readonly Lang.SymbolTerm s7 = Lang.SymbolTerm.makeSymbol("[]");
        /// <summary>
        /// One-element list holding "(){}". s7, the symbol [], is used as the list terminator
        /// throughout these classes.
        /// </summary>
        internal static readonly Lang.ListTerm s8 = new Lang.ListTerm(s6, s7);

        public override Lang.Predicate exec() {
            Lang.Term a1 = engine.aregs[1].dereference(); Lang.Term a2 = engine.aregs[2].dereference(); cont = engine.cont;
            Lang.Term t_I;
            Lang.Term t_AG;
            Lang.Term t_BG;
            Lang.Term t_CG;
            Lang.Term t_DG;
            Lang.Term t_485;
            Lang.Predicate p484;
            Lang.Predicate p483;
            Lang.Predicate p482;
            Lang.Predicate p481;
            Lang.Term[] t480;
            Lang.Term[] t482;
            // Same three-way head test as the other clauses, here for constructor/1.
            if (a2.isStructure()) {
                if (f1 != ((Lang.StructureTerm) a2).functor) {
                    return engine.fail();
                }

                Lang.Term[] t478 = ((Lang.StructureTerm) a2).args; t_I = t478[0];
            }
            else if (a2.isVariable()) {
                t_I = engine.makeVariable();
                Lang.Term[] t479;
                Lang.Term[] t480_ = new Lang.Term[1]; t480_[0] = t_I; t479 = t480_;
                if (!a2.unify(new Lang.StructureTerm(f1, t479), engine.trail)) {
                    return engine.fail();
                }

            }
            else {
                return engine.fail();
            }
            // AG receives whatever dollar_getLevel_1 records. dollar_cut_1 is later given that
            // same variable.
            t_AG = engine.makeVariable();
            t482 = new Lang.Term[2]; t482[0] = engine.makeVariable(); t482[1] = engine.makeVariable(); t480 = t482; t_BG = new Lang.StructureTerm(f2, t480);
            t_CG = engine.makeVariable();
            // With t_485 = [CG, "(){}"] and t_DG = ["public ", CG, "(){}"], CG is filled by
            // dollar_createClassName_2 before the write runs.
            t_485 = new Lang.ListTerm(t_CG,
                                       s8);
            t_DG = new Lang.ListTerm(s5,
                                      t_485);
            // The only output of this clause is this one line, written after the class name has
            // been computed.
            p484 = new dollar_writelnStream_3(a1,
                                               s4,
                                               t_DG,
                                               cont);
            p483 = new dollar_createClassName_2(t_I,
                                                 t_CG,
                                                 p484);
            p482 = new dollar_cut_1(t_AG,
                                     p483);
            // Run order is getLevel(AG), unify(I, $res(_, _)), cut(AG), createClassName(I, CG),
            // the write, then cont.
            p481 = new dollar_unify_2(t_I,
                                       t_BG,
                                       p482);
            // First goal of the body. It stores a value in AG for the cut that follows the $res
            // test.
            return new dollar_getLevel_1(t_AG,
                                          p481);
        }
    }
}

namespace TALNEDEX.Psharp.Predicates {
    /// <summary>
    /// Matches constructor(H/E) and emits two constructors and a setArgument method. First it runs
    /// dollar_wjPublicArgDecl_2 on E. It then writes an opening "public " line with the class name
    /// and numbered "Term a" parameters followed by "Predicate cont) {", body lines from
    /// dollar_wjConstructorArgs_3, and "}". After that comes a parameterless constructor line. Last
    /// comes a setArgument opening line, body lines from dollar_wjConstructorArgsForCall_3, and
    /// "}". All writes go to the stream in a1.
    /// </summary>
    internal sealed class dollar_writeCs_2_13 : dollar_writeCs_2 {
        internal static readonly Lang.SymbolTerm f1 = Lang.SymbolTerm.makeSymbol("constructor", 1);
        /// <summary>
        /// The constructor argument must be an H/E term. It is tested after the constructor/1
        /// match.
        /// </summary>
        internal static readonly Lang.SymbolTerm f2 = Lang.SymbolTerm.makeSymbol("/", 2);
        internal static readonly Lang.IntegerTerm s4 = new Lang.IntegerTerm(4);
        internal static readonly Lang.SymbolTerm s5 = Lang.SymbolTerm.makeSymbol("public ");
        internal static readonly Lang.SymbolTerm s6 = Lang.SymbolTerm.makeSymbol("(");
        internal static readonly Lang.SymbolTerm s7 = Lang.SymbolTerm.makeSymbol("[]");
        /// <summary>
        /// One-element list ["("]. It ends the opening text of the first constructor line, before
        /// the numbered parameters are appended by separate goals.
        /// </summary>
        internal static readonly Lang.ListTerm s8 = new Lang.ListTerm(s6, s7);
        internal static readonly Lang.SymbolTerm s9 = Lang.SymbolTerm.makeSymbol("Term a");
        internal static readonly Lang.IntegerTerm s10 = new Lang.IntegerTerm(1);
        internal static readonly Lang.SymbolTerm s11 = Lang.SymbolTerm.makeSymbol(", ");
        internal static readonly Lang.SymbolTerm s12 = Lang.SymbolTerm.makeSymbol("Predicate cont) {");
        internal static readonly Lang.SymbolTerm s13 = Lang.SymbolTerm.makeSymbol("}");
        internal static readonly Lang.ListTerm s14 = new Lang.ListTerm(s13, s7);
        internal static readonly Lang.SymbolTerm s15 = Lang.SymbolTerm.makeSymbol("(){}");
        internal static readonly Lang.ListTerm s16 = new Lang.ListTerm(s15, s7);
        /// <summary>
        /// Opening line of the setArgument method. Its body comes from
        /// dollar_wjConstructorArgsForCall_3.
        /// </summary>
        internal static readonly Lang.SymbolTerm s17 = Lang.SymbolTerm.makeSymbol(
                                                        "public override void setArgument(Term[] args, Predicate cont) {");
        internal static readonly Lang.ListTerm s18 = new Lang.ListTerm(s17, s7);
        /// <summary>
        /// Start value 0 passed to dollar_wjConstructorArgsForCall_3. s10 (1) is the start value
        /// for dollar_wjAssignNumber_5 and dollar_wjConstructorArgs_3.
        /// </summary>
        internal static readonly Lang.IntegerTerm s19 = new Lang.IntegerTerm(0);

        public override Lang.Predicate exec() {
            Lang.Term a1 = engine.aregs[1].dereference(); Lang.Term a2 = engine.aregs[2].dereference(); cont = engine.cont;
            Lang.Term t_U;
            Lang.Term t_H;
            Lang.Term t_E;
            Lang.Term t_AA;
            Lang.Term t_BA;
            Lang.Term t_CA;
            Lang.Term t_DA;
            Lang.Term t_513;
            Lang.Term t_509;
            Lang.Predicate p507;
            Lang.Predicate p506;
            Lang.Predicate p505;
            Lang.Predicate p504;
            Lang.Predicate p503;
            Lang.Predicate p502;
            Lang.Predicate p501;
            Lang.Predicate p500;
            Lang.Predicate p499;
            Lang.Predicate p498;
            Lang.Predicate p497;
            Lang.Predicate p496;
            Lang.Predicate p495;
            Lang.Predicate p494;
            Lang.Term[] t487;
            if (a2.isStructure()) {
                if (f1 != ((Lang.StructureTerm) a2).functor) {
                    return engine.fail();
                }

                // Unlike the first-level arguments in the other clauses, U is dereferenced here
                // because it is type-tested next.
                Lang.Term[] t485 = ((Lang.StructureTerm) a2).args; t_U = t485[0].dereference();
            }
            else if (a2.isVariable()) {
                t_U = engine.makeVariable();
                Lang.Term[] t487_;
                Lang.Term[] t488 = new Lang.Term[1]; t488[0] = t_U; t487_ = t488;
                if (!a2.unify(new Lang.StructureTerm(f1, t487_), engine.trail)) {
                    return engine.fail();
                }

            }
            else {
                return engine.fail();
            }
            // Second-level head match on U, with the same three outcomes as the first. A U that is
            // neither a structure nor an unbound variable fails the clause.
            if (t_U.isStructure()) {
                if (f2 != ((Lang.StructureTerm) t_U).functor) {
                    return engine.fail();
                }

                Lang.Term[] t491 = ((Lang.StructureTerm) t_U).args; t_H = t491[0]; t_E = t491[1];
            }
            else if (t_U.isVariable()) {
                t_H = engine.makeVariable();
                t_E = engine.makeVariable();
                Lang.Term[] t492;
                Lang.Term[] t493_ = new Lang.Term[2]; t493_[0] = t_H; t493_[1] = t_E; t492 = t493_;
                // For an unbound U this binds it to H/E with fresh H and E, so an open
                // constructor(_) argument is completed as well as matched.
                if (!t_U.unify(new Lang.StructureTerm(f2, t492), engine.trail)) {
                    return engine.fail();
                }

            }
            else {
                return engine.fail();
            }
            // Rebuilds H/E as a new structure from the matched parts. It is the value given to
            // dollar_createClassName_2, which binds BA.
            t487 = new Lang.Term[2]; t487[0] = t_H; t487[1] = t_E; t_AA = new Lang.StructureTerm(f2, t487);
            t_BA = engine.makeVariable();
            // CA = ["public ", BA, "("] and DA = ["public ", BA, "(){}"] share the variable BA.
            // Once dollar_createClassName_2 binds it, both constructor lines carry the same name.
            t_509 = new Lang.ListTerm(t_BA,
                                       s8);
            t_CA = new Lang.ListTerm(s5,
                                      t_509);
            t_513 = new Lang.ListTerm(t_BA,
                                       s16);
            t_DA = new Lang.ListTerm(s5,
                                      t_513);
            // Last goal in the chain: writes the closing "}" of the setArgument method and then
            // continues with cont.
            p507 = new dollar_writelnStream_3(a1,
                                               s4,
                                               s14,
                                               cont);
            // Writes the setArgument body for the arguments in E, starting the count at 0.
            p506 = new dollar_wjConstructorArgsForCall_3(a1,
                                                          s19,
                                                          t_E,
                                                          p507);
            p505 = new dollar_writelnStream_3(a1,
                                               s4,
                                               s18,
                                               p506);
            p504 = new dollar_writelnStream_3(a1,
                                               s4,
                                               t_DA,
                                               p505);
            p503 = new dollar_nl_1(a1,
                                    p504);
            p502 = new dollar_writelnStream_3(a1,
                                               s4,
                                               s14,
                                               p503);
            // Writes the first constructor's body for the arguments in E, counting from 1, before
            // its closing "}" is written.
            p501 = new dollar_wjConstructorArgs_3(a1,
                                                   s10,
                                                   t_E,
                                                   p502);
            p500 = new dollar_nl_1(a1,
                                    p501);
            // Written without a line ending so that it continues the line begun by
            // dollar_writelStream_2 and the numbered parameters.
            p499 = new Write_2(a1,
                                s12,
                                p500);
            // Given E, the text "Term a", the start number 1 and the separator ", ". It runs
            // between the opening text and "Predicate cont) {", so it supplies the parameter list
            // between them.
            p498 = new dollar_wjAssignNumber_5(a1,
                                                t_E,
                                                s9,
                                                s10,
                                                s11,
                                                p499);
            p497 = new dollar_writelStream_2(a1,
                                              t_CA,
                                              p498);
            // Written with the same integer 4 as the dollar_writelnStream_3 calls. It runs just
            // before the opening text of the first constructor.
            p496 = new dollar_tab_2(a1,
                                     s4,
                                     p497);
            // Must run before every goal that writes CA or DA, because both lists contain BA
            // unbound until this goal binds it.
            p495 = new dollar_createClassName_2(t_AA,
                                                 t_BA,
                                                 p496);
            p494 = new dollar_nl_1(a1,
                                    p495);
            // Run order starts with dollar_neckCut_0, then dollar_wjPublicArgDecl_2(a1, E), then a
            // newline, then the class-name goal. The chain then continues through the writes above
            // in the reverse of their construction order.
            return new dollar_neckCut_0(new dollar_wjPublicArgDecl_2(a1,
                                                                      t_E,
                                                                      p494));
        }
    }
}

namespace TALNEDEX.Psharp.Predicates {
    /// <summary>
    /// Matches exec_method(_, _, E, [execute(cont)]), whose fourth argument is the fixed list
    /// holding execute(cont). It writes a newline, then "public override Predicate exec() {", then
    /// output from dollar_dummyPlcs__7_2 for E, then "}".
    /// </summary>
    internal sealed class dollar_writeCs_2_14 : dollar_writeCs_2 {
        internal static readonly Lang.SymbolTerm f1 = Lang.SymbolTerm.makeSymbol("exec_method", 4);
        internal static readonly Lang.SymbolTerm f2 = Lang.SymbolTerm.makeSymbol("execute", 1);
        internal static readonly Lang.SymbolTerm s3 = Lang.SymbolTerm.makeSymbol("cont");
        internal static readonly Lang.Term[] h12 = new Lang.Term[] { s3 };
        /// <summary>
        /// execute(cont), built once from f2 and s3. s6 wraps it in a one-element list that the
        /// fourth head argument must unify with.
        /// </summary>
        internal static readonly Lang.StructureTerm s4 = new Lang.StructureTerm(f2, h12);
        internal static readonly Lang.SymbolTerm s5 = Lang.SymbolTerm.makeSymbol("[]");
        internal static readonly Lang.ListTerm s6 = new Lang.ListTerm(s4, s5);
        internal static readonly Lang.IntegerTerm s7 = new Lang.IntegerTerm(4);
        internal static readonly Lang.SymbolTerm s8 = Lang.SymbolTerm.makeSymbol("public override Predicate exec() {");
        internal static readonly Lang.ListTerm s9 = new Lang.ListTerm(s8, s5);
        internal static readonly Lang.SymbolTerm s10 = Lang.SymbolTerm.makeSymbol("}");
        internal static readonly Lang.ListTerm s11 = new Lang.ListTerm(s10, s5);

        public override Lang.Predicate exec() {
            Lang.Term a1 = engine.aregs[1].dereference(); Lang.Term a2 = engine.aregs[2].dereference(); cont = engine.cont;
            Lang.Term t_E;
            Lang.Predicate p513;
            Lang.Predicate p512;
            Lang.Predicate p511;
            Lang.Predicate p510;
            if (a2.isStructure()) {
                if (f1 != ((Lang.StructureTerm) a2).functor) {
                    return engine.fail();
                }

                // Only the third argument is kept. The first two are not used by this clause.
                Lang.Term[] t508 = ((Lang.StructureTerm) a2).args; t_E = t508[2];
                // The fourth argument is unified with [execute(cont)] rather than compared by
                // reference. An unbound fourth argument is therefore bound to that list, and any
                // non-matching value fails the clause.
                if (!s6.unify(t508[3],
                               engine.trail)) {
                    return engine.fail();
                }

            }
            else if (a2.isVariable()) {
                t_E = engine.makeVariable();
                Lang.Term[] t509;
                // For an unbound a2 the new head has fresh variables in the unused first two
                // positions and the shared constant list in the fourth.
                Lang.Term[] t510 = new Lang.Term[4]; t510[0] = engine.makeVariable(); t510[1] = engine.makeVariable(); t510[2] = t_E; t510[3] = s6; t509 = t510;
                if (!a2.unify(new Lang.StructureTerm(f1,
                                                      t509),
                               engine.trail)) {
                    return engine.fail();
                }

            }
            else {
                return engine.fail();
            }
            // Writes the closing "}" of the exec method and then continues with cont.
            p513 = new dollar_writelnStream_3(a1,
                                               s7,
                                               s11,
                                               cont);
            // Writes the body for E between the exec opening line and its closing brace.
            p512 = new dollar_dummyPlcs__7_2(a1,
                                              t_E,
                                              p513);
            p511 = new dollar_writelnStream_3(a1,
                                               s7,
                                               s9,
                                               p512);
            p510 = new dollar_nl_1(a1,
                                    p511);
            // Run order is dollar_neckCut_0, a newline, the exec opening line,
            // dollar_dummyPlcs__7_2, the closing line, then cont.
            return new dollar_neckCut_0(p510);
        }
    }
}

namespace TALNEDEX.Psharp.Predicates {
    /// <summary>
    /// Matches exec_method(H/I, C, D, E) with any fourth argument. It writes a newline, then output
    /// from dollar_writeCsExec_5 for H, I, C and D, then dollar_writeCs0_2 output for E, then a
    /// closing "}" line.
    /// </summary>
    internal sealed class dollar_writeCs_2_15 : dollar_writeCs_2 {
        internal static readonly Lang.SymbolTerm f1 = Lang.SymbolTerm.makeSymbol("exec_method", 4);
        internal static readonly Lang.SymbolTerm f2 = Lang.SymbolTerm.makeSymbol("/", 2);
        internal static readonly Lang.IntegerTerm s3 = new Lang.IntegerTerm(4);
        internal static readonly Lang.SymbolTerm s4 = Lang.SymbolTerm.makeSymbol("}");
        internal static readonly Lang.SymbolTerm s5 = Lang.SymbolTerm.makeSymbol("[]");
        internal static readonly Lang.ListTerm s6 = new Lang.ListTerm(s4, s5);

        public override Lang.Predicate exec() {
            Lang.Term a1 = engine.aregs[1].dereference(); Lang.Term a2 = engine.aregs[2].dereference(); cont = engine.cont;
            Lang.Term t_B;
            Lang.Term t_C;
            Lang.Term t_D;
            Lang.Term t_E;
            Lang.Term t_H;
            Lang.Term t_I;
            Lang.Predicate p527;
            Lang.Predicate p526;
            Lang.Predicate p525;
            Lang.Predicate p524;
            if (a2.isStructure()) {
                if (f1 != ((Lang.StructureTerm) a2).functor) {
                    return engine.fail();
                }

                // Only B is dereferenced, since it is the one argument type-tested next. C, D and
                // E are passed through unchanged.
                Lang.Term[] t514 = ((Lang.StructureTerm) a2).args; t_B = t514[0].dereference(); t_C = t514[1]; t_D = t514[2]; t_E = t514[3];
            }
            else if (a2.isVariable()) {
                t_B = engine.makeVariable();
                t_C = engine.makeVariable();
                t_D = engine.makeVariable();
                t_E = engine.makeVariable();
                Lang.Term[] t516;
                Lang.Term[] t517_ = new Lang.Term[4]; t517_[0] = t_B; t517_[1] = t_C; t517_[2] = t_D; t517_[3] = t_E; t516 = t517_;
                if (!a2.unify(new Lang.StructureTerm(f1, t516), engine.trail)) {
                    return engine.fail();
                }

            }
            else {
                return engine.fail();
            }
            // B must be an H/I term or an unbound variable. An unbound B is bound to H/I with
            // fresh parts, and any other term fails the clause.
            if (t_B.isStructure()) {
                if (f2 != ((Lang.StructureTerm) t_B).functor) {
                    return engine.fail();
                }

                Lang.Term[] t522 = ((Lang.StructureTerm) t_B).args; t_H = t522[0]; t_I = t522[1];
            }
            else if (t_B.isVariable()) {
                t_H = engine.makeVariable();
                t_I = engine.makeVariable();
                Lang.Term[] t524;
                Lang.Term[] t525_ = new Lang.Term[2]; t525_[0] = t_H; t525_[1] = t_I; t524 = t525_;
                if (!t_B.unify(new Lang.StructureTerm(f2, t524), engine.trail)) {
                    return engine.fail();
                }

            }
            else {
                return engine.fail();
            }
            // Writes the closing "}" after everything dollar_writeCs0_2 produced for E, then
            // continues with cont.
            p527 = new dollar_writelnStream_3(a1,
                                               s3,
                                               s6,
                                               cont);
            p526 = new dollar_writeCs0_2(a1,
                                          t_E,
                                          p527);
            // Receives the two halves of the H/I term separately, together with C and D.
            p525 = new dollar_writeCsExec_5(a1,
                                             t_H,
                                             t_I,
                                             t_C,
                                             t_D,
                                             p526);
            p524 = new dollar_nl_1(a1,
                                    p525);
            // Run order is dollar_neckCut_0, a newline, dollar_writeCsExec_5, dollar_writeCs0_2,
            // the closing line, then cont.
            return new dollar_neckCut_0(p524);
        }
    }
}

namespace TALNEDEX.Psharp.Predicates {
    /// <summary>
    /// Matches switch_on_term(B, C, D, E, F). Each of the five arguments is turned into a name by
    /// dollar_createPredName_2, and a multi-line return statement is written. The first line is
    /// "return engine.switch_on_term(" under integer 8, followed by one line per name under integer
    /// 35. The first four names are followed by "," and the last is not. A final ");" line is
    /// written under 35.
    /// </summary>
    internal sealed class dollar_writeCs_2_16 : dollar_writeCs_2 {
        internal static readonly Lang.SymbolTerm f1 = Lang.SymbolTerm.makeSymbol("switch_on_term", 5);
        /// <summary>
        /// Integer 8 goes with the opening line only. Every following line of the statement uses s6
        /// (35).
        /// </summary>
        internal static readonly Lang.IntegerTerm s2 = new Lang.IntegerTerm(8);
        internal static readonly Lang.SymbolTerm s3 = Lang.SymbolTerm.makeSymbol("return engine.switch_on_term(");
        internal static readonly Lang.SymbolTerm s4 = Lang.SymbolTerm.makeSymbol("[]");
        internal static readonly Lang.ListTerm s5 = new Lang.ListTerm(s3, s4);
        internal static readonly Lang.IntegerTerm s6 = new Lang.IntegerTerm(35);
        internal static readonly Lang.SymbolTerm s7 = Lang.SymbolTerm.makeSymbol(",");
        /// <summary>
        /// Shared tail [","]. Four separate lists reuse it, so each of the first four names is
        /// followed by a comma on its own line.
        /// </summary>
        internal static readonly Lang.ListTerm s8 = new Lang.ListTerm(s7, s4);
        internal static readonly Lang.SymbolTerm s9 = Lang.SymbolTerm.makeSymbol(");");
        internal static readonly Lang.ListTerm s10 = new Lang.ListTerm(s9, s4);

        public override Lang.Predicate exec() {
            Lang.Term a1 = engine.aregs[1].dereference(); Lang.Term a2 = engine.aregs[2].dereference(); cont = engine.cont;
            Lang.Term t_B;
            Lang.Term t_C;
            Lang.Term t_D;
            Lang.Term t_E;
            Lang.Term t_F;
            Lang.Term t_G;
            Lang.Term t_H;
            Lang.Term t_I;
            Lang.Term t_J;
            Lang.Term t_K;
            Lang.Term t_L;
            Lang.Term t_593;
            Lang.Term t_592;
            Lang.Term t_591;
            Lang.Term t_588;
            Lang.Predicate p587;
            Lang.Predicate p586;
            Lang.Predicate p585;
            Lang.Predicate p584;
            Lang.Predicate p583;
            Lang.Predicate p582;
            Lang.Predicate p581;
            Lang.Predicate p580;
            Lang.Predicate p579;
            Lang.Predicate p578;
            Lang.Predicate p577;
            if (a2.isStructure()) {
                if (f1 != ((Lang.StructureTerm) a2).functor) {
                    return engine.fail();
                }

                // The five arguments are passed on without dereferencing because they are only
                // handed to dollar_createPredName_2.
                Lang.Term[] t528 = ((Lang.StructureTerm) a2).args; t_B = t528[0]; t_C = t528[1]; t_D = t528[2]; t_E = t528[3]; t_F = t528[4];
            }
            else if (a2.isVariable()) {
                t_B = engine.makeVariable();
                t_C = engine.makeVariable();
                t_D = engine.makeVariable();
                t_E = engine.makeVariable();
                t_F = engine.makeVariable();
                Lang.Term[] t530;
                Lang.Term[] t531_ = new Lang.Term[5]; t531_[0] = t_B; t531_[1] = t_C; t531_[2] = t_D; t531_[3] = t_E; t531_[4] = t_F; t530 = t531_;
                if (!a2.unify(new Lang.StructureTerm(f1, t530), engine.trail)) {
                    return engine.fail();
                }

            }
            else {
                return engine.fail();
            }
            t_G = engine.makeVariable();
            t_H = engine.makeVariable();
            t_I = engine.makeVariable();
            t_J = engine.makeVariable();
            t_K = engine.makeVariable();
            // G, H, I, J and K are the names derived from B, C, D, E and F in that order. Each
            // list holds one unbound name and is filled before any write runs.
            t_L = new Lang.ListTerm(t_G,
                                     s8);
            t_591 = new Lang.ListTerm(t_H,
                                       s8);
            t_592 = new Lang.ListTerm(t_I,
                                       s8);
            t_593 = new Lang.ListTerm(t_J,
                                       s8);
            // The last name ends with s4, the [] terminator, instead of s8. No comma follows it,
            // so the ");" line closes the argument list cleanly.
            t_588 = new Lang.ListTerm(t_K,
                                       s4);
            // Last write, the closing ");" line. It is constructed first because the chain is
            // built back to front.
            p587 = new dollar_writelnStream_3(a1,
                                               s6,
                                               s10,
                                               cont);
            p586 = new dollar_writelnStream_3(a1,
                                               s6,
                                               t_588,
                                               p587);
            p585 = new dollar_writelnStream_3(a1,
                                               s6,
                                               t_593,
                                               p586);
            p584 = new dollar_writelnStream_3(a1,
                                               s6,
                                               t_592,
                                               p585);
            p583 = new dollar_writelnStream_3(a1,
                                               s6,
                                               t_591,
                                               p584);
            p582 = new dollar_writelnStream_3(a1,
                                               s6,
                                               t_L,
                                               p583);
            // Opening line of the statement. It runs after all five createPredName goals and
            // before the five name lines.
            p581 = new dollar_writelnStream_3(a1,
                                               s2,
                                               s5,
                                               p582);
            // Each createPredName goal binds one name variable. Together they run B to G, C to H,
            // D to I, E to J and F to K, all before the first write.
            p580 = new dollar_createPredName_2(t_F,
                                                t_K,
                                                p581);
            p579 = new dollar_createPredName_2(t_E,
                                                t_J,
                                                p580);
            p578 = new dollar_createPredName_2(t_D,
                                                t_I,
                                                p579);
            p577 = new dollar_createPredName_2(t_C,
                                                t_H,
                                                p578);
            // The chain starts with dollar_neckCut_0 and then converts B, so the conversions run
            // in argument order before any output.
            return new dollar_neckCut_0(new dollar_createPredName_2(t_B,
                                                                     t_G,
                                                                     p577));
        }
    }
}

namespace TALNEDEX.Psharp.Predicates {
    internal sealed class dollar_writeCs_2_17 : dollar_writeCs_2 {
        /// <summary>
        /// Matches try(B, C). It converts B and C into names D and E and writes one line: "return
        /// engine.jtry(", D, ", ", E, ");".
        /// </summary>
        internal static readonly Lang.SymbolTerm f1 = Lang.SymbolTerm.makeSymbol("try", 2);
        internal static readonly Lang.IntegerTerm s2 = new Lang.IntegerTerm(8);
        internal static readonly Lang.SymbolTerm s3 = Lang.SymbolTerm.makeSymbol("return engine.jtry(");
        internal static readonly Lang.SymbolTerm s4 = Lang.SymbolTerm.makeSymbol(", ");
        internal static readonly Lang.SymbolTerm s5 = Lang.SymbolTerm.makeSymbol(");");
        internal static readonly Lang.SymbolTerm s6 = Lang.SymbolTerm.makeSymbol("[]");
        internal static readonly Lang.ListTerm s7 = new Lang.ListTerm(s5, s6);

        public override Lang.Predicate exec() {
            Lang.Term a1 = engine.aregs[1].dereference(); Lang.Term a2 = engine.aregs[2].dereference(); cont = engine.cont;
            Lang.Term t_B;
            Lang.Term t_C;
            Lang.Term t_D;
            Lang.Term t_E;
            Lang.Term t_F;
            Lang.Term t_G;
            Lang.Term t_H;
            Lang.Term t_I;
            Lang.Predicate p552;
            Lang.Predicate p551;
            Lang.Predicate p550;
            if (a2.isStructure()) {
                if (f1 != ((Lang.StructureTerm) a2).functor) {
                    return engine.fail();
                }

                // Both arguments are used only as inputs to dollar_createPredName_2, so they are
                // not dereferenced here.
                Lang.Term[] t543 = ((Lang.StructureTerm) a2).args; t_B = t543[0]; t_C = t543[1];
            }
            else if (a2.isVariable()) {
                t_B = engine.makeVariable();
                t_C = engine.makeVariable();
                Lang.Term[] t545;
                Lang.Term[] t546_ = new Lang.Term[2]; t546_[0] = t_B; t546_[1] = t_C; t545 = t546_;
                if (!a2.unify(new Lang.StructureTerm(f1, t545), engine.trail)) {
                    return engine.fail();
                }

            }
            else {
                return engine.fail();
            }
            // D and E are unbound when the output list is built. The two createPredName goals bind
            // them before the write runs.
            t_D = engine.makeVariable();
            t_E = engine.makeVariable();
            // Built back to front. The finished list is [s3, D, s4, E, s5], i.e. the call prefix,
            // the first name, ", ", the second name and ");".
            t_I = new Lang.ListTerm(t_E,
                                     s7);
            t_H = new Lang.ListTerm(s4,
                                     t_I);
            t_G = new Lang.ListTerm(t_D,
                                     t_H);
            t_F = new Lang.ListTerm(s3,
                                     t_G);
            // The line is written with integer 8, the same value used for the opening line of the
            // switch_on_term statement.
            p552 = new dollar_writelnStream_3(a1,
                                               s2,
                                               t_F,
                                               cont);
            p551 = new dollar_createPredName_2(t_C,
                                                t_E,
                                                p552);
            // Run order is dollar_neckCut_0, createPredName(B, D), createPredName(C, E), the
            // write, then cont.
            p550 = new dollar_createPredName_2(t_B,
                                                t_D,
                                                p551);
            return new dollar_neckCut_0(p550);
        }
    }
}

namespace TALNEDEX.Psharp.Predicates {
    /// <summary>
    /// Matches retry(B, C) and writes "return engine.retry(", D, ", ", E, ");". The structure is
    /// the same as the try/2 clause, and only the call prefix differs.
    /// </summary>
    internal sealed class dollar_writeCs_2_18 : dollar_writeCs_2 {
        internal static readonly Lang.SymbolTerm f1 = Lang.SymbolTerm.makeSymbol("retry", 2);
        internal static readonly Lang.IntegerTerm s2 = new Lang.IntegerTerm(8);
        /// <summary>
        /// The only text that differs from the try/2 clause. Everything else in the line is built
        /// the same way.
        /// </summary>
        internal static readonly Lang.SymbolTerm s3 = Lang.SymbolTerm.makeSymbol("return engine.retry(");
        internal static readonly Lang.SymbolTerm s4 = Lang.SymbolTerm.makeSymbol(", ");
        internal static readonly Lang.SymbolTerm s5 = Lang.SymbolTerm.makeSymbol(");");
        internal static readonly Lang.SymbolTerm s6 = Lang.SymbolTerm.makeSymbol("[]");
        internal static readonly Lang.ListTerm s7 = new Lang.ListTerm(s5, s6);

        public override Lang.Predicate exec() {
            Lang.Term a1 = engine.aregs[1].dereference(); Lang.Term a2 = engine.aregs[2].dereference(); cont = engine.cont;
            Lang.Term t_B;
            Lang.Term t_C;
            Lang.Term t_D;
            Lang.Term t_E;
            Lang.Term t_F;
            Lang.Term t_G;
            Lang.Term t_H;
            Lang.Term t_I;
            Lang.Predicate p569;
            Lang.Predicate p568;
            Lang.Predicate p567;
            if (a2.isStructure()) {
                if (f1 != ((Lang.StructureTerm) a2).functor) {
                    return engine.fail();
                }

                Lang.Term[] t560 = ((Lang.StructureTerm) a2).args; t_B = t560[0]; t_C = t560[1];
            }
            else if (a2.isVariable()) {
                t_B = engine.makeVariable();
                t_C = engine.makeVariable();
                Lang.Term[] t562;
                Lang.Term[] t563_ = new Lang.Term[2]; t563_[0] = t_B; t563_[1] = t_C; t562 = t563_;
                if (!a2.unify(new Lang.StructureTerm(f1, t562), engine.trail)) {
                    return engine.fail();
                }

            }
            else {
                return engine.fail();
            }
            // Fresh name variables that the createPredName goals bind before the write reads the
            // list.
            t_D = engine.makeVariable();
            t_E = engine.makeVariable();
            t_I = new Lang.ListTerm(t_E,
                                     s7);
            t_H = new Lang.ListTerm(s4,
                                     t_I);
            t_G = new Lang.ListTerm(t_D,
                                     t_H);
            t_F = new Lang.ListTerm(s3,
                                     t_G);
            // Written with integer 8 after both names are bound, then control passes to cont.
            p569 = new dollar_writelnStream_3(a1,
                                               s2,
                                               t_F,
                                               cont);
            p568 = new dollar_createPredName_2(t_C,
                                                t_E,
                                                p569);
            p567 = new dollar_createPredName_2(t_B,
                                                t_D,
                                                p568);
            return new dollar_neckCut_0(p567);
        }
    }
}
