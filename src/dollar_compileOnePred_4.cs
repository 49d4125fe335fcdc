/*
 * Compiles the single clause held in a one-element list. It copies the clause, then runs five _C_3
 * goals whose first and third arguments are chained from this predicate's third argument to its
 * fourth. It then compiles the original clause with $compile_clause, passes the resulting code to
 * dollar_gatherStaticResPred_2, and finally binds the register list. There is one clause, so exec
 * does its own head match on its fields and uses no switch.
 */
using TALNEDEX.Psharp.Lang;
namespace TALNEDEX.Psharp.Predicates {
	/// <remarks>This process has a predicate with 4 arguments:
	/// $compile_one_pred/4
	/// </remarks>
	public class dollar_compileOnePred_4 : TALNEDEX.Psharp.Lang.Predicate {
		public TALNEDEX.Psharp.Lang.Term arg1;
		public TALNEDEX.Psharp.Lang.Term arg2;
		public TALNEDEX.Psharp.Lang.Term arg3;
		public TALNEDEX.Psharp.Lang.Term arg4;
		public dollar_compileOnePred_4(TALNEDEX.Psharp.Lang.Term a1, TALNEDEX.Psharp.Lang.Term a2, TALNEDEX.Psharp.Lang.Term a3, TALNEDEX.Psharp.Lang.Term a4, TALNEDEX.Psharp.Lang.Predicate cont) {
			arg1 = a1;
			arg2 = a2;
			arg3 = a3;
			arg4 = a4;
			this.cont = cont;
		}
		public dollar_compileOnePred_4() {
		}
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
			engine.setB0();
			TALNEDEX.Psharp.Lang.Term a1 = arg1.dereference();
			TALNEDEX.Psharp.Lang.Term a2 = arg2.dereference();
			TALNEDEX.Psharp.Lang.Term a3 = arg3.dereference();
			TALNEDEX.Psharp.Lang.Term a4 = arg4.dereference();
			TALNEDEX.Psharp.Lang.Term t6;
			// The first argument must be exactly [Clause]: a longer list fails on the [] tail
			// check, and an unbound one is bound to [Clause] with a fresh Clause.
			if (a1.isList()) {
				t6 = ((TALNEDEX.Psharp.Lang.ListTerm)a1).car;
				if (!s1.unify(((TALNEDEX.Psharp.Lang.ListTerm)a1).cdr, engine.trail)) {
					return engine.fail();
				}
			} else if (a1.isVariable()) {
				t6 = engine.makeVariable();
				if (!a1.unify(new TALNEDEX.Psharp.Lang.ListTerm(t6, s1), engine.trail)) {
					return engine.fail();
				}
			} else {
				return engine.fail();
			}
			// The terms built here are comment(Copy), (Name + top) : [] and exec_method(Name, [R1,
			// R3], top, Code), where Name is the second argument; R1, R3 and Code are still
			// unbound.
			var t46 = engine.makeVariable();
			var t56 = new TALNEDEX.Psharp.Lang.Term[1];
			t56[0] = t46;
			var t59 = new TALNEDEX.Psharp.Lang.StructureTerm(f2, t56);
			var t52 = engine.makeVariable();
			var t67 = new TALNEDEX.Psharp.Lang.Term[2];
			t67[0] = a2;
			t67[1] = s6;
			var t76 = new TALNEDEX.Psharp.Lang.StructureTerm(f5, t67);
			var t81 = new TALNEDEX.Psharp.Lang.Term[2];
			t81[0] = t76;
			t81[1] = s1;
			var t57 = new TALNEDEX.Psharp.Lang.StructureTerm(f4, t81);
			var t48 = engine.makeVariable();
			var t50 = engine.makeVariable();
			var t51 = engine.makeVariable();
			var t49 = engine.makeVariable();
			var t60 = engine.makeVariable();
			var t75 = engine.makeVariable();
			var t72 = engine.makeVariable();
			var t68 = new TALNEDEX.Psharp.Lang.ListTerm(t75, s1);
			var t66 = new TALNEDEX.Psharp.Lang.ListTerm(t72, t68);
			var t61 = engine.makeVariable();
			var t69 = new TALNEDEX.Psharp.Lang.Term[4];
			t69[0] = a2;
			t69[1] = t66;
			t69[2] = s6;
			t69[3] = t61;
			var t53 = new TALNEDEX.Psharp.Lang.StructureTerm(f9, t69);
			var t62 = engine.makeVariable();
			var t74 = new TALNEDEX.Psharp.Lang.ListTerm(t75, s1);
			var t71 = new TALNEDEX.Psharp.Lang.ListTerm(engine.makeVariable(), t74);
			var t65 = new TALNEDEX.Psharp.Lang.ListTerm(t72, t71);
			// Goal order: dollar_copyTerm_2(Clause, Copy); five _C_3 calls threading a3 -> t52 ->
			// t48 -> t50 -> t60 -> a4; $compile_clause(Clause, t51, Regs, Code, []);
			// dollar_gatherStaticResPred_2(Code, t49); Regs = [R1, _, R3]; cont. t51 and t49 enter
			// the _C_3 chain before the later goals use them. Example: if $compile_clause leaves
			// Regs as [[], [], []], the exec_method term gets [[], []].
			var t70 = new dollar_unify_2(t62, t65, cont);
			var t45 = new dollar_gatherStaticResPred_2(t61, t49, t70);
			var t44 = new dollar_compileClause_5(t6, t51, t62, t61, s1, t45);
			var t43 = new _C_3(t60, t53, a4, t44);
			var t42 = new _C_3(t50, t51, t60, t43);
			var t41 = new _C_3(t48, t49, t50, t42);
			var t40 = new _C_3(t52, t57, t48, t41);
			var t39 = new _C_3(a3, t59, t52, t40);
			return new dollar_copyTerm_2(t6, t46, t39);
		}
		/// <exclude/>
		public override int arity() {
			return 4;
		}
		public override string ToString() {
			return "$compile_one_pred(" + arg1 + ", " + arg2 + ", " + arg3 + ", " + arg4 +  ")";
		}
		internal static readonly TALNEDEX.Psharp.Lang.SymbolTerm s1 = TALNEDEX.Psharp.Lang.SymbolTerm.makeSymbol("[]");
		internal static readonly TALNEDEX.Psharp.Lang.SymbolTerm f2 = TALNEDEX.Psharp.Lang.SymbolTerm.makeSymbol("comment", 1);
		internal static readonly TALNEDEX.Psharp.Lang.SymbolTerm f4 = TALNEDEX.Psharp.Lang.SymbolTerm.makeSymbol(":", 2);
		internal static readonly TALNEDEX.Psharp.Lang.SymbolTerm f5 = TALNEDEX.Psharp.Lang.SymbolTerm.makeSymbol("+", 2);
		internal static readonly TALNEDEX.Psharp.Lang.SymbolTerm s6 = TALNEDEX.Psharp.Lang.SymbolTerm.makeSymbol("top");
		internal static readonly TALNEDEX.Psharp.Lang.SymbolTerm f9 = TALNEDEX.Psharp.Lang.SymbolTerm.makeSymbol("exec_method", 4);
	}
}
