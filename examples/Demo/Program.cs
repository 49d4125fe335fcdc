using System;
using TALNEDEX.Psharp.Lang;
using TALNEDEX.Psharp.Predicates;

// Runs the library's predicates through the engine and prints what comes back.
var engine = new Prolog();

var x = engine.makeVariable();
engine.solve(new dollar_toupper_2(new IntegerTerm(98), x, null));
Console.WriteLine("'$toupper'(98, X): X = " + x);
