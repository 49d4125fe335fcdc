/*
 * Splits terms for a ground-term compilation step. With [] as both first and second argument it
 * only unifies the fourth argument with the third. Otherwise the second argument must be a
 * three-element list and the first a four-element list; the last element of the first goes to
 * dollar_pickupGround_3, its result to dollar_genStaticTerms_5, whose output must equal the second
 * list's three items plus one more. The public class holds the four arguments, and exec moves them
 * into engine.aregs[1..4] before call dispatches to the sealed clause classes.
 */
using TALNEDEX.Psharp.Lang;
namespace TALNEDEX.Psharp.Predicates {
	/// <remarks>This process has a predicate with 4 arguments:
	/// $compile_ground/4
	/// </remarks>
	public class dollar_compileGround_4 : TALNEDEX.Psharp.Lang.Predicate {
		public TALNEDEX.Psharp.Lang.Term arg1;
		public TALNEDEX.Psharp.Lang.Term arg2;
		public TALNEDEX.Psharp.Lang.Term arg3;
		public TALNEDEX.Psharp.Lang.Term arg4;
		public dollar_compileGround_4(TALNEDEX.Psharp.Lang.Term a1, TALNEDEX.Psharp.Lang.Term a2, TALNEDEX.Psharp.Lang.Term a3, TALNEDEX.Psharp.Lang.Term a4, TALNEDEX.Psharp.Lang.Predicate cont) {
			arg1 = a1;
			arg2 = a2;
			arg3 = a3;
			arg4 = a4;
			this.cont = cont;
		}
		public dollar_compileGround_4() {
		}
		internal static readonly TALNEDEX.Psharp.Lang.Predicate dollar_compileGround_4_1 = new TALNEDEX.Psharp.Predicates.dollar_compileGround_4_1();
		internal static readonly TALNEDEX.Psharp.Lang.Predicate dollar_compileGround_4_2 = new TALNEDEX.Psharp.Predicates.dollar_compileGround_4_2();
		internal static readonly TALNEDEX.Psharp.Lang.Predicate dollar_compileGround_4_var = new TALNEDEX.Psharp.Predicates.dollar_compileGround_4_var();
		/// <exclude/>
		public override void setArgument(TALNEDEX.Psharp.Lang.Term[] args, TALNEDEX.Psharp.Lang.Predicate cont) {
			// args needs at least four entries; entries 0 to 3 fill arg1 to arg4.
			arg1 = args[0];
			arg2 = args[1];
			arg3 = args[2];
			arg4 = args[3];
			this.cont = cont;
		}
		/// <exclude/>
		public override TALNEDEX.Psharp.Lang.Predicate exec() {
			// The clause classes read only engine.aregs and engine.cont, so these copies must come
			// before call().
			engine.aregs[1] = arg1;
			engine.aregs[2] = arg2;
			engine.aregs[3] = arg3;
			engine.aregs[4] = arg4;
			engine.cont = cont;
			return call();
		}
		/// <exclude/>
		public virtual TALNEDEX.Psharp.Lang.Predicate call() {
			// setB0 runs before the switch pushes any choice point. An unbound first argument and
			// the third term kind reach the var entry, trying clause 1 then 2; the other kinds go
			// straight to clause 2, whose head never checks the first argument.
			engine.setB0();
			return engine.switch_on_term(dollar_compileGround_4_var, dollar_compileGround_4_2, dollar_compileGround_4_var, dollar_compileGround_4_2, dollar_compileGround_4_2);
		}
		/// <exclude/>
		public override int arity() {
			return 4;
		}
		public override string ToString() {
			return "$compile_ground(" + arg1 + ", " + arg2 + ", " + arg3 + ", " + arg4 +  ")";
		}
	}
	#region dollar_compileGround_4 implementation classes
	internal sealed class dollar_compileGround_4_var : dollar_compileGround_4 {
		public override TALNEDEX.Psharp.Lang.Predicate exec() {
			return engine.jtry(dollar_compileGround_4.dollar_compileGround_4_1, dollar_compileGround_4_var_1);
		}
		internal static readonly TALNEDEX.Psharp.Lang.Predicate dollar_compileGround_4_var_1 = new TALNEDEX.Psharp.Predicates.dollar_compileGround_4_var_1();
	}
	internal sealed class dollar_compileGround_4_var_1 : dollar_compileGround_4 {
		public override TALNEDEX.Psharp.Lang.Predicate exec() {
			return engine.trust(dollar_compileGround_4.dollar_compileGround_4_2);
		}
	}
	internal sealed class dollar_compileGround_4_1 : dollar_compileGround_4 {
		public override TALNEDEX.Psharp.Lang.Predicate exec() {
			TALNEDEX.Psharp.Lang.Term a1 = engine.aregs[1].dereference();
			TALNEDEX.Psharp.Lang.Term a2 = engine.aregs[2].dereference();
			TALNEDEX.Psharp.Lang.Term a3 = engine.aregs[3].dereference();
			TALNEDEX.Psharp.Lang.Term a4 = engine.aregs[4].dereference();
			cont = engine.cont;
			// Both the first and second arguments must be [] (unbound ones are bound to []);
			// dollar_neckCut_0 then commits before the fourth argument is unified with the third.
			if (!s1.unify(a1, engine.trail)) {
				return engine.fail();
			}
			if (!s1.unify(a2, engine.trail)) {
				return engine.fail();
			}
			var t7 = new dollar_unify_2(a4, a3, cont);
			return new dollar_neckCut_0(t7);
		}
		internal static readonly TALNEDEX.Psharp.Lang.SymbolTerm s1 = TALNEDEX.Psharp.Lang.SymbolTerm.makeSymbol("[]");
	}
	internal sealed class dollar_compileGround_4_2 : dollar_compileGround_4 {
		public override TALNEDEX.Psharp.Lang.Predicate exec() {
			TALNEDEX.Psharp.Lang.Term a1 = engine.aregs[1].dereference();
			TALNEDEX.Psharp.Lang.Term a2 = engine.aregs[2].dereference();
			TALNEDEX.Psharp.Lang.Term a3 = engine.aregs[3].dereference();
			TALNEDEX.Psharp.Lang.Term a4 = engine.aregs[4].dereference();
			cont = engine.cont;
			TALNEDEX.Psharp.Lang.Term t15;
			TALNEDEX.Psharp.Lang.Term t16;
			// These three steps require a proper three-element list [A, B, C], binding unbound
			// tails to fresh cells; the last tail must be []. Example: [x, y] fails at the third
			// step, and an unbound argument becomes [_, _, _].
			if (a2.isList()) {
				t15 = ((TALNEDEX.Psharp.Lang.ListTerm)a2).car;
				t16 = ((TALNEDEX.Psharp.Lang.ListTerm)a2).cdr.dereference();
			} else if (a2.isVariable()) {
				t15 = engine.makeVariable();
				t16 = engine.makeVariable();
				if (!a2.unify(new TALNEDEX.Psharp.Lang.ListTerm(t15, t16), engine.trail)) {
					return engine.fail();
				}
			} else {
				return engine.fail();
			}
			TALNEDEX.Psharp.Lang.Term t17;
			TALNEDEX.Psharp.Lang.Term t18;
			if (t16.isList()) {
				t17 = ((TALNEDEX.Psharp.Lang.ListTerm)t16).car;
				t18 = ((TALNEDEX.Psharp.Lang.ListTerm)t16).cdr.dereference();
			} else if (t16.isVariable()) {
				t17 = engine.makeVariable();
				t18 = engine.makeVariable();
				if (!t16.unify(new TALNEDEX.Psharp.Lang.ListTerm(t17, t18), engine.trail)) {
					return engine.fail();
				}
			} else {
				return engine.fail();
			}
			TALNEDEX.Psharp.Lang.Term t13;
			if (t18.isList()) {
				t13 = ((TALNEDEX.Psharp.Lang.ListTerm)t18).car;
				if (!s1.unify(((TALNEDEX.Psharp.Lang.ListTerm)t18).cdr, engine.trail)) {
					return engine.fail();
				}
			} else if (t18.isVariable()) {
				t13 = engine.makeVariable();
				if (!t18.unify(new TALNEDEX.Psharp.Lang.ListTerm(t13, s1), engine.trail)) {
					return engine.fail();
				}
			} else {
				return engine.fail();
			}
			// Goals run: first argument = [_, _, _, L]; dollar_pickupGround_3(L, G, []);
			// dollar_genStaticTerms_5(G, first argument, Out, a3, a4); Out = [A, B, C, _]; cont. A
			// first argument that is not a four-element list fails at the first goal.
			var t35 = engine.makeVariable();
			var t33 = new TALNEDEX.Psharp.Lang.ListTerm(t35, s1);
			var t31 = new TALNEDEX.Psharp.Lang.ListTerm(engine.makeVariable(), t33);
			var t29 = new TALNEDEX.Psharp.Lang.ListTerm(engine.makeVariable(), t31);
			var t27 = new TALNEDEX.Psharp.Lang.ListTerm(engine.makeVariable(), t29);
			var t37 = engine.makeVariable();
			var t38 = engine.makeVariable();
			var t45 = new TALNEDEX.Psharp.Lang.ListTerm(engine.makeVariable(), s1);
			var t43 = new TALNEDEX.Psharp.Lang.ListTerm(t13, t45);
			var t41 = new TALNEDEX.Psharp.Lang.ListTerm(t17, t43);
			var t39 = new TALNEDEX.Psharp.Lang.ListTerm(t15, t41);
			var t40 = new dollar_unify_2(t38, t39, cont);
			var t36 = new dollar_genStaticTerms_5(t37, a1, t38, a3, a4, t40);
			var t28 = new dollar_pickupGround_3(t35, t37, s1, t36);
			return new dollar_unify_2(a1, t27, t28);
		}
		internal static readonly TALNEDEX.Psharp.Lang.SymbolTerm s1 = TALNEDEX.Psharp.Lang.SymbolTerm.makeSymbol("[]");
	}
	#endregion
}
