/*
 * Chooses a compilation route from the shape of the first argument. [] only runs
 * dollar_generateRootWithRes_4. A one-element list runs that root step and then $compile_one_pred
 * on the same list, and any other term runs the root step and then dollar_compilePred0_5 with the
 * integer 1. The first two clauses commit with dollar_neckCut_0 once their heads match, so the
 * third is reached only when they do not. In the two later clauses a fresh variable links the root
 * step's fourth argument to the next step, which receives this predicate's fourth argument as its
 * last.
 */
using TALNEDEX.Psharp.Lang;
namespace TALNEDEX.Psharp.Predicates {
	/// <remarks>This process has a predicate with 4 arguments:
	/// $compile_pred_with_res/4
	/// </remarks>
	public class dollar_compilePredWithRes_4 : TALNEDEX.Psharp.Lang.Predicate {
		/// <summary>
		/// Argument slots filled by the constructor or setArgument and copied to the engine
		/// registers by exec.
		/// </summary>
		public TALNEDEX.Psharp.Lang.Term arg1;
		public TALNEDEX.Psharp.Lang.Term arg2;
		public TALNEDEX.Psharp.Lang.Term arg3;
		public TALNEDEX.Psharp.Lang.Term arg4;
		public dollar_compilePredWithRes_4(TALNEDEX.Psharp.Lang.Term a1, TALNEDEX.Psharp.Lang.Term a2, TALNEDEX.Psharp.Lang.Term a3, TALNEDEX.Psharp.Lang.Term a4, TALNEDEX.Psharp.Lang.Predicate cont) {
			arg1 = a1;
			arg2 = a2;
			arg3 = a3;
			arg4 = a4;
			this.cont = cont;
		}
		public dollar_compilePredWithRes_4() {
		}
		internal static readonly TALNEDEX.Psharp.Lang.Predicate dollar_compilePredWithRes_4_1 = new TALNEDEX.Psharp.Predicates.dollar_compilePredWithRes_4_1();
		internal static readonly TALNEDEX.Psharp.Lang.Predicate dollar_compilePredWithRes_4_2 = new TALNEDEX.Psharp.Predicates.dollar_compilePredWithRes_4_2();
		internal static readonly TALNEDEX.Psharp.Lang.Predicate dollar_compilePredWithRes_4_3 = new TALNEDEX.Psharp.Predicates.dollar_compilePredWithRes_4_3();
		internal static readonly TALNEDEX.Psharp.Lang.Predicate dollar_compilePredWithRes_4_con = new TALNEDEX.Psharp.Predicates.dollar_compilePredWithRes_4_con();
		internal static readonly TALNEDEX.Psharp.Lang.Predicate dollar_compilePredWithRes_4_lis = new TALNEDEX.Psharp.Predicates.dollar_compilePredWithRes_4_lis();
		internal static readonly TALNEDEX.Psharp.Lang.Predicate dollar_compilePredWithRes_4_var = new TALNEDEX.Psharp.Predicates.dollar_compilePredWithRes_4_var();
		/// <exclude/>
		public override void setArgument(TALNEDEX.Psharp.Lang.Term[] args, TALNEDEX.Psharp.Lang.Predicate cont) {
			arg1 = args[0];
			arg2 = args[1];
			arg3 = args[2];
			arg4 = args[3];
			this.cont = cont;
		}
		/// <exclude/>
		public override TALNEDEX.Psharp.Lang.Predicate exec() {
			// The clause classes take their arguments from engine.aregs and engine.cont, so exec
			// must copy them before call().
			engine.aregs[1] = arg1;
			engine.aregs[2] = arg2;
			engine.aregs[3] = arg3;
			engine.aregs[4] = arg4;
			engine.cont = cont;
			return call();
		}
		/// <exclude/>
		public virtual TALNEDEX.Psharp.Lang.Predicate call() {
			// Dispatch on the first argument: unbound tries clauses 1, 2 and 3; the third term
			// kind tries clause 1 then 3; the fifth tries clause 2 then 3; the second and fourth
			// go to clause 3 alone.
			engine.setB0();
			return engine.switch_on_term(dollar_compilePredWithRes_4_var, dollar_compilePredWithRes_4_3, dollar_compilePredWithRes_4_con, dollar_compilePredWithRes_4_3, dollar_compilePredWithRes_4_lis);
		}
		/// <exclude/>
		public override int arity() {
			return 4;
		}
		public override string ToString() {
			return "$compile_pred_with_res(" + arg1 + ", " + arg2 + ", " + arg3 + ", " + arg4 +  ")";
		}
	}
	#region dollar_compilePredWithRes_4 implementation classes
	/// <summary>
	/// Unbound first argument: jtry, retry and trust run clauses 1, 2 and 3 in turn on
	/// backtracking.
	/// </summary>
	internal sealed class dollar_compilePredWithRes_4_var : dollar_compilePredWithRes_4 {
		public override TALNEDEX.Psharp.Lang.Predicate exec() {
			return engine.jtry(dollar_compilePredWithRes_4.dollar_compilePredWithRes_4_1, dollar_compilePredWithRes_4_var_1);
		}
		internal static readonly TALNEDEX.Psharp.Lang.Predicate dollar_compilePredWithRes_4_var_1 = new TALNEDEX.Psharp.Predicates.dollar_compilePredWithRes_4_var_1();
	}
	internal sealed class dollar_compilePredWithRes_4_var_1 : dollar_compilePredWithRes_4 {
		public override TALNEDEX.Psharp.Lang.Predicate exec() {
			return engine.retry(dollar_compilePredWithRes_4.dollar_compilePredWithRes_4_2, dollar_compilePredWithRes_4_var_2);
		}
		internal static readonly TALNEDEX.Psharp.Lang.Predicate dollar_compilePredWithRes_4_var_2 = new TALNEDEX.Psharp.Predicates.dollar_compilePredWithRes_4_var_2();
	}
	internal sealed class dollar_compilePredWithRes_4_var_2 : dollar_compilePredWithRes_4 {
		public override TALNEDEX.Psharp.Lang.Predicate exec() {
			return engine.trust(dollar_compilePredWithRes_4.dollar_compilePredWithRes_4_3);
		}
	}
	/// <summary>
	/// This entry and the list entry below each try one head-matching clause and keep clause 3 as
	/// the only alternative.
	/// </summary>
	internal sealed class dollar_compilePredWithRes_4_con : dollar_compilePredWithRes_4 {
		public override TALNEDEX.Psharp.Lang.Predicate exec() {
			return engine.jtry(dollar_compilePredWithRes_4.dollar_compilePredWithRes_4_1, dollar_compilePredWithRes_4_con_1);
		}
		internal static readonly TALNEDEX.Psharp.Lang.Predicate dollar_compilePredWithRes_4_con_1 = new TALNEDEX.Psharp.Predicates.dollar_compilePredWithRes_4_con_1();
	}
	internal sealed class dollar_compilePredWithRes_4_con_1 : dollar_compilePredWithRes_4 {
		public override TALNEDEX.Psharp.Lang.Predicate exec() {
			return engine.trust(dollar_compilePredWithRes_4.dollar_compilePredWithRes_4_3);
		}
	}
	internal sealed class dollar_compilePredWithRes_4_lis : dollar_compilePredWithRes_4 {
		public override TALNEDEX.Psharp.Lang.Predicate exec() {
			return engine.jtry(dollar_compilePredWithRes_4.dollar_compilePredWithRes_4_2, dollar_compilePredWithRes_4_lis_1);
		}
		internal static readonly TALNEDEX.Psharp.Lang.Predicate dollar_compilePredWithRes_4_lis_1 = new TALNEDEX.Psharp.Predicates.dollar_compilePredWithRes_4_lis_1();
	}
	internal sealed class dollar_compilePredWithRes_4_lis_1 : dollar_compilePredWithRes_4 {
		public override TALNEDEX.Psharp.Lang.Predicate exec() {
			return engine.trust(dollar_compilePredWithRes_4.dollar_compilePredWithRes_4_3);
		}
	}
	internal sealed class dollar_compilePredWithRes_4_1 : dollar_compilePredWithRes_4 {
		public override TALNEDEX.Psharp.Lang.Predicate exec() {
			TALNEDEX.Psharp.Lang.Term a1 = engine.aregs[1].dereference();
			TALNEDEX.Psharp.Lang.Term a2 = engine.aregs[2].dereference();
			TALNEDEX.Psharp.Lang.Term a3 = engine.aregs[3].dereference();
			TALNEDEX.Psharp.Lang.Term a4 = engine.aregs[4].dereference();
			cont = engine.cont;
			// An unbound first argument is bound to [] here.
			if (!s1.unify(a1, engine.trail)) {
				return engine.fail();
			}
			var t8 = new dollar_generateRootWithRes_4(s1, a2, a3, a4, cont);
			return new dollar_neckCut_0(t8);
		}
		internal static readonly TALNEDEX.Psharp.Lang.SymbolTerm s1 = TALNEDEX.Psharp.Lang.SymbolTerm.makeSymbol("[]");
	}
	internal sealed class dollar_compilePredWithRes_4_2 : dollar_compilePredWithRes_4 {
		public override TALNEDEX.Psharp.Lang.Predicate exec() {
			TALNEDEX.Psharp.Lang.Term a1 = engine.aregs[1].dereference();
			TALNEDEX.Psharp.Lang.Term a2 = engine.aregs[2].dereference();
			TALNEDEX.Psharp.Lang.Term a3 = engine.aregs[3].dereference();
			TALNEDEX.Psharp.Lang.Term a4 = engine.aregs[4].dereference();
			cont = engine.cont;
			TALNEDEX.Psharp.Lang.Term t13;
			// Only a one-element list matches: for [p] t13 is p, while [p, q] fails the [] tail
			// check and falls to clause 3 through the alternative left by the dispatch.
			if (a1.isList()) {
				t13 = ((TALNEDEX.Psharp.Lang.ListTerm)a1).car;
				if (!s1.unify(((TALNEDEX.Psharp.Lang.ListTerm)a1).cdr, engine.trail)) {
					return engine.fail();
				}
			} else if (a1.isVariable()) {
				t13 = engine.makeVariable();
				if (!a1.unify(new TALNEDEX.Psharp.Lang.ListTerm(t13, s1), engine.trail)) {
					return engine.fail();
				}
			} else {
				return engine.fail();
			}
			// t14 and t11 are separate [t13] cells with the same element; t12 carries the root
			// step's fourth argument into the third argument of $compile_one_pred.
			var t14 = new TALNEDEX.Psharp.Lang.ListTerm(t13, s1);
			var t12 = engine.makeVariable();
			var t11 = new TALNEDEX.Psharp.Lang.ListTerm(t13, s1);
			var t9 = new dollar_compileOnePred_4(t11, a2, t12, a4, cont);
			var t7 = new dollar_generateRootWithRes_4(t14, a2, a3, t12, t9);
			return new dollar_neckCut_0(t7);
		}
		internal static readonly TALNEDEX.Psharp.Lang.SymbolTerm s1 = TALNEDEX.Psharp.Lang.SymbolTerm.makeSymbol("[]");
	}
	internal sealed class dollar_compilePredWithRes_4_3 : dollar_compilePredWithRes_4 {
		public override TALNEDEX.Psharp.Lang.Predicate exec() {
			TALNEDEX.Psharp.Lang.Term a1 = engine.aregs[1].dereference();
			TALNEDEX.Psharp.Lang.Term a2 = engine.aregs[2].dereference();
			TALNEDEX.Psharp.Lang.Term a3 = engine.aregs[3].dereference();
			TALNEDEX.Psharp.Lang.Term a4 = engine.aregs[4].dereference();
			cont = engine.cont;
			// Catch-all: for [p, q] the goals are dollar_generateRootWithRes_4([p, q], a2, a3, T)
			// and then dollar_compilePred0_5([p, q], a2, 1, T, a4).
			var t7 = engine.makeVariable();
			var t6 = new dollar_compilePred0_5(a1, a2, s1, t7, a4, cont);
			return new dollar_generateRootWithRes_4(a1, a2, a3, t7, t6);
		}
		/// <summary>
		/// The integer 1 passed as the third argument of dollar_compilePred0_5.
		/// </summary>
		internal static readonly TALNEDEX.Psharp.Lang.IntegerTerm s1 = new TALNEDEX.Psharp.Lang.IntegerTerm(1);
	}
	#endregion
}
