namespace TALNEDEX.Psharp.Predicates {
	/// <remarks>This process has a predicate with 5 arguments:
	/// $compile_clause/5
	/// '$compile_clause'(Clause, Decls, Info, Code, Tail): Code-Tail is the exec body of the
	/// clause (H :- B), Decls its static declarations and Info its registers, [Args, Vars, Temps].
	/// </remarks>
	public class dollar_compileClause_5 : TALNEDEX.Psharp.Lang.Predicate {
		public TALNEDEX.Psharp.Lang.Term arg1;
		public TALNEDEX.Psharp.Lang.Term arg2;
		public TALNEDEX.Psharp.Lang.Term arg3;
		public TALNEDEX.Psharp.Lang.Term arg4;
		public TALNEDEX.Psharp.Lang.Term arg5;
		public dollar_compileClause_5(TALNEDEX.Psharp.Lang.Term a1, TALNEDEX.Psharp.Lang.Term a2, TALNEDEX.Psharp.Lang.Term a3, TALNEDEX.Psharp.Lang.Term a4, TALNEDEX.Psharp.Lang.Term a5, TALNEDEX.Psharp.Lang.Predicate cont) {
			arg1 = a1;
			arg2 = a2;
			arg3 = a3;
			arg4 = a4;
			arg5 = a5;
			this.cont = cont;
		}
		public dollar_compileClause_5() {
		}
		// Each clause instance is typed as its class, so that dollar_compileClause_5_3.s3 in
		// clause 3 names the class's static term.
		internal static readonly dollar_compileClause_5_1 dollar_compileClause_5_1 = new TALNEDEX.Psharp.Predicates.dollar_compileClause_5_1();
		internal static readonly dollar_compileClause_5_2 dollar_compileClause_5_2 = new TALNEDEX.Psharp.Predicates.dollar_compileClause_5_2();
		internal static readonly dollar_compileClause_5_3 dollar_compileClause_5_3 = new TALNEDEX.Psharp.Predicates.dollar_compileClause_5_3();
		internal static readonly TALNEDEX.Psharp.Lang.Predicate dollar_compileClause_5_var = new TALNEDEX.Psharp.Predicates.dollar_compileClause_5_var();
		/// <exclude/>
		public override void setArgument(TALNEDEX.Psharp.Lang.Term[] args, TALNEDEX.Psharp.Lang.Predicate cont) {
			arg1 = args[0];
			arg2 = args[1];
			arg3 = args[2];
			arg4 = args[3];
			arg5 = args[4];
			this.cont = cont;
		}
		/// <exclude/>
		public override TALNEDEX.Psharp.Lang.Predicate exec() {
			engine.aregs[1] = arg1;
			engine.aregs[2] = arg2;
			engine.aregs[3] = arg3;
			engine.aregs[4] = arg4;
			engine.aregs[5] = arg5;
			engine.cont = cont;
			return call();
		}
		/// <exclude/>
		public virtual TALNEDEX.Psharp.Lang.Predicate call() {
			engine.setB0();
			// A structure or an unbound clause tries all three clauses; anything else can only be
			// reported by clause 3.
			return engine.switch_on_term(dollar_compileClause_5_var, dollar_compileClause_5_3, dollar_compileClause_5_3, dollar_compileClause_5_var, dollar_compileClause_5_3);
		}
		/// <exclude/>
		public override int arity() {
			return 5;
		}
		public override string ToString() {
			return "$compile_clause(" + arg1 + ", " + arg2 + ", " + arg3 + ", " + arg4 + ", " + arg5 + ")";
		}
	}
}
