/*
 * Chains the numbered clause predicates of dollar_precompileBuiltin_3 into fixed orders of
 * alternatives. Each class is one link: its exec runs no clause itself but hands the engine one
 * clause to run now, plus the next link to fall back on. The str chain opens with jtry on clause
 * 1, retries clauses 2 to 37, then moves on to 39, 40, 41 and 42 and hands off to str_41. The con
 * chain holds two alternatives: clause 38, then clause 47 under trust. The var links from var_39
 * to var_54 retry clauses 40 to 54 in turn and end with trust on clause 55.
 */
using TALNEDEX.Psharp.Lang;

namespace TALNEDEX.Psharp.Predicates
{
    /// <summary>
    /// Head of the longest chain, and the only str link that uses jtry instead of retry. Every
    /// later str link depends on the choice point opened here, so execution has to enter through
    /// this class and not through str_1 or a later link.
    /// </summary>
    internal sealed class dollar_precompileBuiltin_3_str : dollar_precompileBuiltin_3
    {
        /// <summary>
        /// Runs no clause directly. The result is whatever engine.jtry returns for the pair of
        /// clause 1 and str_1.
        /// </summary>
        public override Predicate exec()
        {
            // The first argument is the clause to attempt now, and the second is where to resume
            // if it fails. jtry is used because this is the first alternative; the retry calls in
            // str_1 onward update a choice point that this call must open first.
            return engine.jtry
                (
                    dollar_precompileBuiltin_3_1,
                    dollar_precompileBuiltin_3_str_1
                );
        }
        /// <summary>
        /// Built once for the str type and shared by every call, so each entry into str falls back
        /// to this same str_1 object. The instance holds no state of its own.
        /// </summary>
        internal static readonly Predicate dollar_precompileBuiltin_3_str_1 = new dollar_precompileBuiltin_3_str_1();
    }

    /// <summary>
    /// Head of a two-alternative chain. Clause 38 is tried first, and clause 47 is the only
    /// fallback, reached through con_1.
    /// </summary>
    internal sealed class dollar_precompileBuiltin_3_con : dollar_precompileBuiltin_3
    {
        /// <summary>
        /// Like str.exec, this only returns what the engine gives back and runs neither clause
        /// itself.
        /// </summary>
        public override Predicate exec()
        {
            // jtry opens the choice point here because con is the first link of its chain. This is
            // the only place in the file that tries clause 38.
            return engine.jtry
                (
                    dollar_precompileBuiltin_3_38,
                    dollar_precompileBuiltin_3_con_1
                );
        }
        /// <summary>
        /// The single fallback link for con, created once and reused on every entry into con.
        /// </summary>
        internal static readonly Predicate dollar_precompileBuiltin_3_con_1 = new dollar_precompileBuiltin_3_con_1();
    }

    /// <summary>
    /// Last link of the con chain, and it declares no field because nothing follows it.
    /// </summary>
    internal sealed class dollar_precompileBuiltin_3_con_1 : dollar_precompileBuiltin_3
    {
        /// <summary>
        /// Reached only if clause 38, tried by con, fails.
        /// </summary>
        public override Predicate exec()
        {
            // trust takes a single clause and no continuation, so once clause 47 is running the
            // con chain has no alternative left. If it fails, the failure passes back to whatever
            // choice point existed before con. Clause 47 is also the clause that var_46 retries.
            return engine.trust
                (
                    dollar_precompileBuiltin_3_47
                );
        }
    }

    /// <summary>
    /// First var link in this file. It uses retry, not jtry, so it relies on a choice point opened
    /// by an earlier link in the same chain.
    /// </summary>
    internal sealed class dollar_precompileBuiltin_3_var_39 : dollar_precompileBuiltin_3
    {
        /// <summary>
        /// Uses the same shape as every middle link: return engine.retry with a clause and the next
        /// link.
        /// </summary>
        public override Predicate exec()
        {
            // Each var link retries the clause numbered one above its own suffix. For example,
            // var_39 gives clause 40 and var_53 gives clause 54. str_38 also tries clause 40.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_40,
                    dollar_precompileBuiltin_3_var_40
                );
        }
        /// <summary>
        /// Next var link, created once and shared, which takes over if clause 40 fails.
        /// </summary>
        internal static readonly Predicate dollar_precompileBuiltin_3_var_40 = new dollar_precompileBuiltin_3_var_40();
    }

    /// <summary>
    /// Carries the var chain from clause 40 to clause 41.
    /// </summary>
    internal sealed class dollar_precompileBuiltin_3_var_40 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 41, by the suffix-plus-one rule (40 + 1). str_39 tries the same
            // clause.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_41,
                    dollar_precompileBuiltin_3_var_41
                );
        }
        /// <summary>
        /// Fallback if clause 41 fails.
        /// </summary>
        internal static readonly Predicate dollar_precompileBuiltin_3_var_41 = new dollar_precompileBuiltin_3_var_41();
    }

    /// <summary>
    /// Carries the var chain on to clause 42.
    /// </summary>
    internal sealed class dollar_precompileBuiltin_3_var_41 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Clause 42 is where the str chain stops (str_40 also retries 42). From here on, only
            // the var links continue through the higher clause numbers.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_42,
                    dollar_precompileBuiltin_3_var_42
                );
        }
        /// <summary>
        /// Next link, shared across all calls.
        /// </summary>
        internal static readonly Predicate dollar_precompileBuiltin_3_var_42 = new dollar_precompileBuiltin_3_var_42();
    }

    internal sealed class dollar_precompileBuiltin_3_var_42 : dollar_precompileBuiltin_3
    {
        /// <summary>
        /// Same retry pattern, now for clause 43 (42 + 1).
        /// </summary>
        public override Predicate exec()
        {
            // Retries clause 43. Nothing in str or con reaches this clause, so it is tried only by
            // this link.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_43,
                    dollar_precompileBuiltin_3_var_43
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_43 = new dollar_precompileBuiltin_3_var_43();
    }

    internal sealed class dollar_precompileBuiltin_3_var_43 : dollar_precompileBuiltin_3
    {
        /// <summary>
        /// Moves the chain to clause 44.
        /// </summary>
        public override Predicate exec()
        {
            // 43 + 1 gives clause 44, then hands off to var_44.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_44,
                    dollar_precompileBuiltin_3_var_44
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_44 = new dollar_precompileBuiltin_3_var_44();
    }

    internal sealed class dollar_precompileBuiltin_3_var_44 : dollar_precompileBuiltin_3
    {
        /// <summary>
        /// Next step in the sequence, with no branching: one clause and one successor.
        /// </summary>
        public override Predicate exec()
        {
            // Retries clause 45. If it fails, var_45 takes over.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_45,
                    dollar_precompileBuiltin_3_var_45
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_45 = new dollar_precompileBuiltin_3_var_45();
    }

    internal sealed class dollar_precompileBuiltin_3_var_45 : dollar_precompileBuiltin_3
    {
        /// <summary>
        /// Continues to clause 46.
        /// </summary>
        public override Predicate exec()
        {
            // Retries clause 46, and keeps the same choice point alive for var_46.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_46,
                    dollar_precompileBuiltin_3_var_46
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_46 = new dollar_precompileBuiltin_3_var_46();
    }

    internal sealed class dollar_precompileBuiltin_3_var_46 : dollar_precompileBuiltin_3
    {
        /// <summary>
        /// Attempts clause 47.
        /// </summary>
        public override Predicate exec()
        {
            // Clause 47 is the same clause that con_1 trusts. Here it is only a middle
            // alternative, so failing it still leaves clauses 48 to 55 to try.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_47,
                    dollar_precompileBuiltin_3_var_47
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_47 = new dollar_precompileBuiltin_3_var_47();
    }

    internal sealed class dollar_precompileBuiltin_3_var_47 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 48 (47 + 1) before passing on to var_48.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_48,
                    dollar_precompileBuiltin_3_var_48
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_48 = new dollar_precompileBuiltin_3_var_48();
    }

    internal sealed class dollar_precompileBuiltin_3_var_48 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 49, with var_49 as the fallback.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_49,
                    dollar_precompileBuiltin_3_var_49
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_49 = new dollar_precompileBuiltin_3_var_49();
    }

    internal sealed class dollar_precompileBuiltin_3_var_49 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 50. Five more retry links follow before the chain ends.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_50,
                    dollar_precompileBuiltin_3_var_50
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_50 = new dollar_precompileBuiltin_3_var_50();
    }

    internal sealed class dollar_precompileBuiltin_3_var_50 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 51, then hands off to var_51.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_51,
                    dollar_precompileBuiltin_3_var_51
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_51 = new dollar_precompileBuiltin_3_var_51();
    }

    internal sealed class dollar_precompileBuiltin_3_var_51 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 52 (51 + 1).
            return engine.retry
                (
                    dollar_precompileBuiltin_3_52,
                    dollar_precompileBuiltin_3_var_52
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_52 = new dollar_precompileBuiltin_3_var_52();
    }

    internal sealed class dollar_precompileBuiltin_3_var_52 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 53, with var_53 as the fallback.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_53,
                    dollar_precompileBuiltin_3_var_53
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_53 = new dollar_precompileBuiltin_3_var_53();
    }

    internal sealed class dollar_precompileBuiltin_3_var_53 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 54. The only link after this one is var_54, which trusts clause 55
            // and closes the chain.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_54,
                    dollar_precompileBuiltin_3_var_54
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_var_54 = new dollar_precompileBuiltin_3_var_54();
    }

    /// <summary>
    /// Last link of the var chain. Like con_1, it declares no next-link field because trust needs
    /// none.
    /// </summary>
    internal sealed class dollar_precompileBuiltin_3_var_54 : dollar_precompileBuiltin_3
    {
        /// <summary>
        /// Reached only after every var link from var_39 to var_53 has had its clause fail.
        /// </summary>
        public override Predicate exec()
        {
            // Clause 55 follows the suffix-plus-one rule (54 + 1). Because trust passes no
            // continuation, the var chain's choice point ends here, and a failure of clause 55
            // falls back past the whole chain.
            return engine.trust
                (
                    dollar_precompileBuiltin_3_55
                );
        }
    }

    /////////////////////////////////

    internal sealed class dollar_precompileBuiltin_3_str_1 : dollar_precompileBuiltin_3
    {
        /// <summary>
        /// Second str link. It continues the choice point that str opened with jtry.
        /// </summary>
        public override Predicate exec()
        {
            // Each str link from str_1 to str_36 retries the clause one above its suffix. For
            // example, str_1 gives clause 2 and str_36 gives clause 37.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_2,
                    dollar_precompileBuiltin_3_str_2
                );
        }
        /// <summary>
        /// Fallback for clause 2, created once for this type.
        /// </summary>
        internal static readonly Predicate dollar_precompileBuiltin_3_str_2 = new dollar_precompileBuiltin_3_str_2();
    }

    internal sealed class dollar_precompileBuiltin_3_str_2 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 3 (2 + 1), with str_3 as the next alternative.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_3,
                    dollar_precompileBuiltin_3_str_3
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_3 = new dollar_precompileBuiltin_3_str_3();
    }

    internal sealed class dollar_precompileBuiltin_3_str_3 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 4.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_4,
                    dollar_precompileBuiltin_3_str_4
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_4 = new dollar_precompileBuiltin_3_str_4();
    }

    internal sealed class dollar_precompileBuiltin_3_str_4 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 5, continuing the same rule.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_5,
                    dollar_precompileBuiltin_3_str_5
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_5 = new dollar_precompileBuiltin_3_str_5();
    }

    internal sealed class dollar_precompileBuiltin_3_str_5 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 6, then str_6.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_6,
                    dollar_precompileBuiltin_3_str_6
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_6 = new dollar_precompileBuiltin_3_str_6();
    }

    internal sealed class dollar_precompileBuiltin_3_str_6 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 7.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_7,
                    dollar_precompileBuiltin_3_str_7
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_7 = new dollar_precompileBuiltin_3_str_7();
    }

    internal sealed class dollar_precompileBuiltin_3_str_7 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 8, with str_8 as the fallback.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_8,
                    dollar_precompileBuiltin_3_str_8
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_8 = new dollar_precompileBuiltin_3_str_8();
    }

    internal sealed class dollar_precompileBuiltin_3_str_8 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 9.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_9,
                    dollar_precompileBuiltin_3_str_9
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_9 = new dollar_precompileBuiltin_3_str_9();
    }

    internal sealed class dollar_precompileBuiltin_3_str_9 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 10, then str_10.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_10,
                    dollar_precompileBuiltin_3_str_10
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_10 = new dollar_precompileBuiltin_3_str_10();
    }

    internal sealed class dollar_precompileBuiltin_3_str_10 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 11.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_11,
                    dollar_precompileBuiltin_3_str_11
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_11 = new dollar_precompileBuiltin_3_str_11();
    }

    internal sealed class dollar_precompileBuiltin_3_str_11 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 12, then str_12.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_12,
                    dollar_precompileBuiltin_3_str_12
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_12 = new dollar_precompileBuiltin_3_str_12();
    }

    internal sealed class dollar_precompileBuiltin_3_str_12 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 13.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_13,
                    dollar_precompileBuiltin_3_str_13
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_13 = new dollar_precompileBuiltin_3_str_13();
    }

    internal sealed class dollar_precompileBuiltin_3_str_13 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 14, then str_14.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_14,
                    dollar_precompileBuiltin_3_str_14
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_14 = new dollar_precompileBuiltin_3_str_14();
    }

    internal sealed class dollar_precompileBuiltin_3_str_14 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 15.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_15,
                    dollar_precompileBuiltin_3_str_15
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_15 = new dollar_precompileBuiltin_3_str_15();
    }

    internal sealed class dollar_precompileBuiltin_3_str_15 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 16, with str_16 as the fallback.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_16,
                    dollar_precompileBuiltin_3_str_16
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_16 = new dollar_precompileBuiltin_3_str_16();
    }

    internal sealed class dollar_precompileBuiltin_3_str_16 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 17.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_17,
                    dollar_precompileBuiltin_3_str_17
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_17 = new dollar_precompileBuiltin_3_str_17();
    }

    internal sealed class dollar_precompileBuiltin_3_str_17 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 18, then str_18.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_18,
                    dollar_precompileBuiltin_3_str_18
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_18 = new dollar_precompileBuiltin_3_str_18();
    }

    internal sealed class dollar_precompileBuiltin_3_str_18 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 19. This is about the halfway point of the str sequence.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_19,
                    dollar_precompileBuiltin_3_str_19
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_19 = new dollar_precompileBuiltin_3_str_19();
    }

    internal sealed class dollar_precompileBuiltin_3_str_19 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 20, then str_20.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_20,
                    dollar_precompileBuiltin_3_str_20
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_20 = new dollar_precompileBuiltin_3_str_20();
    }

    internal sealed class dollar_precompileBuiltin_3_str_20 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 21.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_21,
                    dollar_precompileBuiltin_3_str_21
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_21 = new dollar_precompileBuiltin_3_str_21();
    }

    internal sealed class dollar_precompileBuiltin_3_str_21 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 22, then str_22.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_22,
                    dollar_precompileBuiltin_3_str_22
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_22 = new dollar_precompileBuiltin_3_str_22();
    }

    internal sealed class dollar_precompileBuiltin_3_str_22 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 23.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_23,
                    dollar_precompileBuiltin_3_str_23
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_23 = new dollar_precompileBuiltin_3_str_23();
    }

    internal sealed class dollar_precompileBuiltin_3_str_23 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 24, then str_24.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_24,
                    dollar_precompileBuiltin_3_str_24
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_24 = new dollar_precompileBuiltin_3_str_24();
    }

    internal sealed class dollar_precompileBuiltin_3_str_24 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 25.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_25,
                    dollar_precompileBuiltin_3_str_25
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_25 = new dollar_precompileBuiltin_3_str_25();
    }

    internal sealed class dollar_precompileBuiltin_3_str_25 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 26, then str_26.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_26,
                    dollar_precompileBuiltin_3_str_26
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_26 = new dollar_precompileBuiltin_3_str_26();
    }

    internal sealed class dollar_precompileBuiltin_3_str_26 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 27.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_27,
                    dollar_precompileBuiltin_3_str_27
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_27 = new dollar_precompileBuiltin_3_str_27();
    }

    internal sealed class dollar_precompileBuiltin_3_str_27 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 28, then str_28.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_28,
                    dollar_precompileBuiltin_3_str_28
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_28 = new dollar_precompileBuiltin_3_str_28();
    }

    internal sealed class dollar_precompileBuiltin_3_str_28 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 29.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_29,
                    dollar_precompileBuiltin_3_str_29
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_29 = new dollar_precompileBuiltin_3_str_29();
    }

    internal sealed class dollar_precompileBuiltin_3_str_29 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 30, then str_30.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_30,
                    dollar_precompileBuiltin_3_str_30
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_30 = new dollar_precompileBuiltin_3_str_30();
    }

    internal sealed class dollar_precompileBuiltin_3_str_30 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 31.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_31,
                    dollar_precompileBuiltin_3_str_31
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_31 = new dollar_precompileBuiltin_3_str_31();
    }

    internal sealed class dollar_precompileBuiltin_3_str_31 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 32, then str_32.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_32,
                    dollar_precompileBuiltin_3_str_32
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_32 = new dollar_precompileBuiltin_3_str_32();
    }

    internal sealed class dollar_precompileBuiltin_3_str_32 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 33.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_33,
                    dollar_precompileBuiltin_3_str_33
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_33 = new dollar_precompileBuiltin_3_str_33();
    }

    internal sealed class dollar_precompileBuiltin_3_str_33 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 34, then str_34.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_34,
                    dollar_precompileBuiltin_3_str_34
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_34 = new dollar_precompileBuiltin_3_str_34();
    }

    internal sealed class dollar_precompileBuiltin_3_str_34 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 35.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_35,
                    dollar_precompileBuiltin_3_str_35
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_35 = new dollar_precompileBuiltin_3_str_35();
    }

    internal sealed class dollar_precompileBuiltin_3_str_35 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 36, then str_36.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_36,
                    dollar_precompileBuiltin_3_str_36
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_36 = new dollar_precompileBuiltin_3_str_36();
    }

    internal sealed class dollar_precompileBuiltin_3_str_36 : dollar_precompileBuiltin_3
    {
        public override Predicate exec()
        {
            // Retries clause 37, the last clause that follows the suffix-plus-one rule in this
            // chain.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_37,
                    dollar_precompileBuiltin_3_str_37
                );
        }
        internal static readonly Predicate dollar_precompileBuiltin_3_str_37 = new dollar_precompileBuiltin_3_str_37();
    }

    /// <summary>
    /// From this link on, the offset changes from one to two.
    /// </summary>
    internal sealed class dollar_precompileBuiltin_3_str_37 : dollar_precompileBuiltin_3
    {
        /// <summary>
        /// Same retry pattern as the links before it. Only the clause number breaks the earlier
        /// sequence.
        /// </summary>
        public override Predicate exec()
        {
            // Goes straight from clause 37 to clause 39 (37 + 2), so clause 38 is not among the
            // str alternatives. Clause 38 is reached only through con's jtry.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_39,
                    dollar_precompileBuiltin_3_str_38
                );
        }
        /// <summary>
        /// Next link, which keeps the two-step offset.
        /// </summary>
        internal static readonly Predicate dollar_precompileBuiltin_3_str_38 = new dollar_precompileBuiltin_3_str_38();
    }

    internal sealed class dollar_precompileBuiltin_3_str_38 : dollar_precompileBuiltin_3
    {
        /// <summary>
        /// Picks up at clause 40.
        /// </summary>
        public override Predicate exec()
        {
            // 38 + 2 gives clause 40, the same clause var_39 retries. From here the str and var
            // chains try identical clauses.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_40,
                    dollar_precompileBuiltin_3_str_39
                );
        }
        /// <summary>
        /// Fallback for clause 40, shared across calls.
        /// </summary>
        internal static readonly Predicate dollar_precompileBuiltin_3_str_39 = new dollar_precompileBuiltin_3_str_39();
    }

    internal sealed class dollar_precompileBuiltin_3_str_39 : dollar_precompileBuiltin_3
    {
        /// <summary>
        /// Retries clause 41 (39 + 2), the same clause as var_40.
        /// </summary>
        public override Predicate exec()
        {
            return engine.retry
                (
                    dollar_precompileBuiltin_3_41,
                    dollar_precompileBuiltin_3_str_40
                );
        }
        /// <summary>
        /// Next str link, which takes over if clause 41 fails.
        /// </summary>
        internal static readonly Predicate dollar_precompileBuiltin_3_str_40 = new dollar_precompileBuiltin_3_str_40();
    }

    internal sealed class dollar_precompileBuiltin_3_str_40 : dollar_precompileBuiltin_3
    {
        /// <summary>
        /// Last str link in this file.
        /// </summary>
        public override Predicate exec()
        {
            // Retries clause 42 (40 + 2), matching var_41. After this, the str chain continues
            // with str_41.
            return engine.retry
                (
                    dollar_precompileBuiltin_3_42,
                    dollar_precompileBuiltin_3_str_41
                );
        }
        /// <summary>
        /// Successor to str_40, created once and reused whenever clause 42 fails.
        /// </summary>
        internal static readonly Predicate dollar_precompileBuiltin_3_str_41 = new dollar_precompileBuiltin_3_str_41();
    }
}
