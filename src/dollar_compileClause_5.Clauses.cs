/*
 * Three alternative clauses for compiling one clause term, each reading five arguments from
 * engine.aregs[1..5] and saving engine.cont as its continuation. The first takes a body already
 * wrapped as '$CS'(Code) when the second and third arguments are [] and [[], [], []]. The second
 * runs the clause through dollar_transform_2, dollar_precompile_3, dollar_compileChunks_4 and
 * $compile_ground. The third reports the clause with dollar_message_1 and fails. Both compiling
 * clauses end with dollar_cut_1 on the level that dollar_getLevel_1 took on entry, a Prolog cut
 * that drops the later clauses only after their goals have succeeded.
 */
namespace TALNEDEX.Psharp.Predicates {
	/// <summary>
	/// jtry, retry and trust in these three classes run clause 1 first, then clauses 2 and 3 in
	/// turn on backtracking; trust leaves no alternative after clause 3.
	/// </summary>
	internal sealed class dollar_compileClause_5_var : dollar_compileClause_5 {
		public override TALNEDEX.Psharp.Lang.Predicate exec() {
			return engine.jtry(dollar_compileClause_5.dollar_compileClause_5_1, dollar_compileClause_5_var_1);
		}
		internal static readonly TALNEDEX.Psharp.Lang.Predicate dollar_compileClause_5_var_1 = new TALNEDEX.Psharp.Predicates.dollar_compileClause_5_var_1();
	}
	internal sealed class dollar_compileClause_5_var_1 : dollar_compileClause_5 {
		public override TALNEDEX.Psharp.Lang.Predicate exec() {
			return engine.retry(dollar_compileClause_5.dollar_compileClause_5_2, dollar_compileClause_5_var_2);
		}
		internal static readonly TALNEDEX.Psharp.Lang.Predicate dollar_compileClause_5_var_2 = new TALNEDEX.Psharp.Predicates.dollar_compileClause_5_var_2();
	}
	internal sealed class dollar_compileClause_5_var_2 : dollar_compileClause_5 {
		public override TALNEDEX.Psharp.Lang.Predicate exec() {
			return engine.trust(dollar_compileClause_5.dollar_compileClause_5_3);
		}
	}
	internal sealed class dollar_compileClause_5_1 : dollar_compileClause_5 {
		public override TALNEDEX.Psharp.Lang.Predicate exec() {
			TALNEDEX.Psharp.Lang.Term a1 = engine.aregs[1].dereference();
			TALNEDEX.Psharp.Lang.Term a2 = engine.aregs[2].dereference();
			TALNEDEX.Psharp.Lang.Term a3 = engine.aregs[3].dereference();
			TALNEDEX.Psharp.Lang.Term a4 = engine.aregs[4].dereference();
			TALNEDEX.Psharp.Lang.Term a5 = engine.aregs[5].dereference();
			cont = engine.cont;
			TALNEDEX.Psharp.Lang.Term t12;
			// Head (_ :- Body): a structure must have functor :-/2 and t12 takes its body; an
			// unbound argument is bound to a new :- term with a fresh body; any other term fails.
			if (a1.isStructure()) {
				if (f1 != ((TALNEDEX.Psharp.Lang.StructureTerm)a1).functor) {
					return engine.fail();
				}
				var i3 = ((TALNEDEX.Psharp.Lang.StructureTerm)a1).args;
				t12 = i3[1];
			} else if (a1.isVariable()) {
				t12 = engine.makeVariable();
				var t15 = new TALNEDEX.Psharp.Lang.Term[2];
				t15[0] = engine.makeVariable();
				t15[1] = t12;
				if (!a1.unify(new TALNEDEX.Psharp.Lang.StructureTerm(f1, t15), engine.trail)) {
					return engine.fail();
				}
			} else {
				return engine.fail();
			}
			// The declarations must be [] and the registers [[], [], []], no arguments, variables or
			// temporaries, the shape that the callers read; otherwise this clause is skipped.
			if (!s2.unify(a2, engine.trail)) {
				return engine.fail();
			}
			if (!s6.unify(a3, engine.trail)) {
				return engine.fail();
			}
			// t13 holds the level for the later cut, and t16 the code inside '$CS'/1, shared by
			// the pattern and the cs_code/1 term passed on.
			var t13 = engine.makeVariable();
			var t16 = engine.makeVariable();
			var t18 = new TALNEDEX.Psharp.Lang.Term[1];
			t18[0] = t16;
			var t20 = new TALNEDEX.Psharp.Lang.StructureTerm(f3, t18);
			var t22 = new TALNEDEX.Psharp.Lang.Term[1];
			t22[0] = t16;
			var t24 = new TALNEDEX.Psharp.Lang.StructureTerm(f5, t22);
			// Goals are built last to first, each holding the next as its continuation, so they
			// run: level, dollar_nonvar_1 on Body, Body = '$CS'(Code), cut, _C_3(a4,
			// cs_code(Code), a5), cont. For (h :- '$CS'(X)) the last goal before cont is _C_3(a4,
			// cs_code(X), a5).
			var t25 = new _C_3(a4, t24, a5, cont);
			var t26 = new dollar_cut_1(t13, t25);
			var t27 = new dollar_unify_2(t12, t20, t26);
			var t28 = new dollar_nonvar_1(t12, t27);
			return new dollar_getLevel_1(t13, t28);
		}
		internal static readonly TALNEDEX.Psharp.Lang.SymbolTerm f1 = TALNEDEX.Psharp.Lang.SymbolTerm.makeSymbol(":-", 2);
		internal static readonly TALNEDEX.Psharp.Lang.SymbolTerm s2 = TALNEDEX.Psharp.Lang.SymbolTerm.makeSymbol("[]");
		internal static readonly TALNEDEX.Psharp.Lang.SymbolTerm f3 = TALNEDEX.Psharp.Lang.SymbolTerm.makeSymbol("$CS", 1);
		internal static readonly TALNEDEX.Psharp.Lang.SymbolTerm f5 = TALNEDEX.Psharp.Lang.SymbolTerm.makeSymbol("cs_code", 1);
		/// <summary>
		/// The list [[], [], []] built from s2, which must stay declared above it because C# runs
		/// static initializers in textual order.
		/// </summary>
		internal static readonly TALNEDEX.Psharp.Lang.ListTerm s6 = new TALNEDEX.Psharp.Lang.ListTerm(s2, new TALNEDEX.Psharp.Lang.ListTerm(s2, new TALNEDEX.Psharp.Lang.ListTerm(s2, s2)));
	}
	internal sealed class dollar_compileClause_5_2 : dollar_compileClause_5 {
		public override TALNEDEX.Psharp.Lang.Predicate exec() {
			TALNEDEX.Psharp.Lang.Term a1 = engine.aregs[1].dereference();
			TALNEDEX.Psharp.Lang.Term a2 = engine.aregs[2].dereference();
			TALNEDEX.Psharp.Lang.Term a3 = engine.aregs[3].dereference();
			TALNEDEX.Psharp.Lang.Term a4 = engine.aregs[4].dereference();
			TALNEDEX.Psharp.Lang.Term a5 = engine.aregs[5].dereference();
			cont = engine.cont;
			TALNEDEX.Psharp.Lang.Term t15;
			TALNEDEX.Psharp.Lang.Term t17;
			// Same head match as clause 1, but t15 keeps the head as well as t17 the body.
			if (a1.isStructure()) {
				if (f1 != ((TALNEDEX.Psharp.Lang.StructureTerm)a1).functor) {
					return engine.fail();
				}
				var i6 = ((TALNEDEX.Psharp.Lang.StructureTerm)a1).args;
				t15 = i6[0];
				t17 = i6[1];
			} else if (a1.isVariable()) {
				t15 = engine.makeVariable();
				t17 = engine.makeVariable();
				var t19 = new TALNEDEX.Psharp.Lang.Term[2];
				t19[0] = t15;
				t19[1] = t17;
				if (!a1.unify(new TALNEDEX.Psharp.Lang.StructureTerm(f1, t19), engine.trail)) {
					return engine.fail();
				}
			} else {
				return engine.fail();
			}
			// Goals run: level; dollar_transform_2 from (Head :- Body) to (H2 :- B2);
			// dollar_precompile_3(H2, B2, t29); dollar_compileChunks_4(t29, t30, a4, a5);
			// $compile_ground(t30, a3, a2, []); cut; cont. The ground step takes the registers
			// before the declarations, the reverse of this predicate's order.
			var t16 = engine.makeVariable();
			var t22 = new TALNEDEX.Psharp.Lang.Term[2];
			t22[0] = t15;
			t22[1] = t17;
			var t23 = new TALNEDEX.Psharp.Lang.StructureTerm(f1, t22);
			var t24 = engine.makeVariable();
			var t25 = engine.makeVariable();
			var t27 = new TALNEDEX.Psharp.Lang.Term[2];
			t27[0] = t24;
			t27[1] = t25;
			var t28 = new TALNEDEX.Psharp.Lang.StructureTerm(f1, t27);
			var t29 = engine.makeVariable();
			var t30 = engine.makeVariable();
			// With the cut placed last, a failure anywhere before it lets the message clause run.
			var t31 = new dollar_cut_1(t16, cont);
			var t32 = new dollar_compileGround_4(t30, a3, a2, s4, t31);
			var t33 = new dollar_compileChunks_4(t29, t30, a4, a5, t32);
			var t34 = new dollar_precompile_3(t24, t25, t29, t33);
			var t35 = new dollar_transform_2(t23, t28, t34);
			return new dollar_getLevel_1(t16, t35);
		}
		internal static readonly TALNEDEX.Psharp.Lang.SymbolTerm f1 = TALNEDEX.Psharp.Lang.SymbolTerm.makeSymbol(":-", 2);
		internal static readonly TALNEDEX.Psharp.Lang.SymbolTerm s4 = TALNEDEX.Psharp.Lang.SymbolTerm.makeSymbol("[]");
	}
	internal sealed class dollar_compileClause_5_3 : dollar_compileClause_5 {
		public override TALNEDEX.Psharp.Lang.Predicate exec() {
			TALNEDEX.Psharp.Lang.Term a1 = engine.aregs[1].dereference();
			TALNEDEX.Psharp.Lang.Term a2 = engine.aregs[2].dereference();
			TALNEDEX.Psharp.Lang.Term a3 = engine.aregs[3].dereference();
			TALNEDEX.Psharp.Lang.Term a4 = engine.aregs[4].dereference();
			TALNEDEX.Psharp.Lang.Term a5 = engine.aregs[5].dereference();
			cont = engine.cont;
			// Builds [compilation, of, Clause, failed]; for foo :- bar the message term is
			// [compilation, of, (foo :- bar), failed].
			var t10 = new TALNEDEX.Psharp.Lang.ListTerm(a1, s5);
			var t11 = new TALNEDEX.Psharp.Lang.ListTerm(s2, t10);
			var t12 = new TALNEDEX.Psharp.Lang.ListTerm(s1, t11);
			var t13 = new dollar_unify_2(a5, a4, cont);
			var t14 = new dollar_fail_0(t13);
			return new dollar_message_1(t12, t14);
		}
		internal static readonly TALNEDEX.Psharp.Lang.SymbolTerm s1 = TALNEDEX.Psharp.Lang.SymbolTerm.makeSymbol("compilation");
		internal static readonly TALNEDEX.Psharp.Lang.SymbolTerm s2 = TALNEDEX.Psharp.Lang.SymbolTerm.makeSymbol("of");
		internal static readonly TALNEDEX.Psharp.Lang.SymbolTerm s3 = TALNEDEX.Psharp.Lang.SymbolTerm.makeSymbol("failed");
		internal static readonly TALNEDEX.Psharp.Lang.SymbolTerm s4 = TALNEDEX.Psharp.Lang.SymbolTerm.makeSymbol("[]");
		internal static readonly TALNEDEX.Psharp.Lang.ListTerm s5 = new TALNEDEX.Psharp.Lang.ListTerm(dollar_compileClause_5_3.s3, dollar_compileClause_5_3.s4);
	}
}
