using System;
using System.Collections;
using System.Reflection;

namespace Infragistics.Win.CalcEngine
{
	#region UltraCalcFunctionFactory

	/// <summary>
	/// Holds the functions formulas can call, by name: every built-in function and the user-defined
	/// functions added with <see cref="AddFunction"/> or <see cref="AddFunctionLibrary"/>. It also holds
	/// the operator functions, which are not enumerated.
	/// </summary>
	public class UltraCalcFunctionFactory : IEnumerable
	{
		#region Member Variables

		// Function names (lower case) to functions, and the functions in the order they were added.
		private Hashtable functionsByName = new Hashtable();
		/// <summary>
		/// The list keeps insertion order for enumeration. The hashtable, keyed by lower-cased
		/// name, gives case-insensitive lookup.
		/// </summary>
		private ArrayList functions = new ArrayList();

		// UltraCalcOperatorFunction to operator functions.
		private Hashtable operators = new Hashtable();

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Creates a factory holding the built-in functions and operators.
		/// </summary>
		public UltraCalcFunctionFactory()
		{
			// Built-ins go through AddFunction, so each needs a valid name. A built-in whose name
			// clashes with an earlier one is dropped without notice. Because built-ins are added
			// first, a user function reusing a built-in name is rejected.
			Type[] builtInFunctions = new Type[]
			{
				typeof(UltraCalcFunctionACos), typeof(UltraCalcFunctionASin), typeof(UltraCalcFunctionATan),
				typeof(UltraCalcFunctionATan2), typeof(UltraCalcFunctionCos), typeof(UltraCalcFunctionCosh),
				typeof(UltraCalcFunctionSin), typeof(UltraCalcFunctionSinh), typeof(UltraCalcFunctionTan),
				typeof(UltraCalcFunctionTanh),
				typeof(UltraCalcFunctionAnd), typeof(UltraCalcFunctionNot), typeof(UltraCalcFunctionOr),
				typeof(UltraCalcFunctionIf), typeof(UltraCalcFunctionTrue), typeof(UltraCalcFunctionFalse),
				typeof(UltraCalcFunctionAbs), typeof(UltraCalcFunctionCeiling), typeof(UltraCalcFunctionFloor),
				typeof(UltraCalcFunctionInt), typeof(UltraCalcFunctionRound), typeof(UltraCalcFunctionTrunc),
				typeof(UltraCalcFunctionCount), typeof(UltraCalcFunctionMax), typeof(UltraCalcFunctionMin),
				typeof(UltraCalcFunctionProduct),
				typeof(UltraCalcFunctionExp), typeof(UltraCalcFunctionSqrt), typeof(UltraCalcFunctionMod),
				typeof(UltraCalcFunctionPower), typeof(UltraCalcFunctionQuotient), typeof(UltraCalcFunctionPi),
				typeof(UltraCalcFunctionRand),
				typeof(UltraCalcFunctionLower), typeof(UltraCalcFunctionUpper), typeof(UltraCalcFunctionLen),
				typeof(UltraCalcFunctionTrim), typeof(UltraCalcFunctionValue), typeof(UltraCalcFunctionLeft),
				typeof(UltraCalcFunctionRight), typeof(UltraCalcFunctionMid), typeof(UltraCalcFunctionFind),
				typeof(UltraCalcFunctionReplace),
				typeof(UltraCalcFunctionLn), typeof(UltraCalcFunctionLog10), typeof(UltraCalcFunctionLog),
				typeof(UltraCalcFunctionEven), typeof(UltraCalcFunctionOdd),
				typeof(UltraCalcFunctionFV), typeof(UltraCalcFunctionPV), typeof(UltraCalcFunctionPmt),
				typeof(UltraCalcFunctionNPer), typeof(UltraCalcFunctionIPmt), typeof(UltraCalcFunctionPPmt),
				typeof(UltraCalcFunctionSLN), typeof(UltraCalcFunctionSYD), typeof(UltraCalcFunctionNPV),
			};

			foreach (Type type in builtInFunctions)
				this.AddFunction((UltraCalcFunction)Activator.CreateInstance(type));

			// Operators are kept apart because names such as "&", "/" and "=" would fail
			// IsValidName. They are found by the UltraCalcOperatorFunction value, never by name,
			// and are not enumerated.
			this.operators[UltraCalcOperatorFunction.Add] = new UltraCalcFunctionPlus();
			this.operators[UltraCalcOperatorFunction.Subtract] = new UltraCalcFunctionMinus();
			this.operators[UltraCalcOperatorFunction.Multiply] = new UltraCalcFunctionMultiply();
			this.operators[UltraCalcOperatorFunction.Divide] = new UltraCalcFunctionDivide();
			this.operators[UltraCalcOperatorFunction.Equal] = new UltraCalcFunctionEqual();
			this.operators[UltraCalcOperatorFunction.NotEqual] = new UltraCalcFunctionNE();
			this.operators[UltraCalcOperatorFunction.GreaterThanOrEqual] = new UltraCalcFunctionGE();
			this.operators[UltraCalcOperatorFunction.GreaterThan] = new UltraCalcFunctionGT();
			this.operators[UltraCalcOperatorFunction.LessThanOrEqual] = new UltraCalcFunctionLE();
			this.operators[UltraCalcOperatorFunction.LessThan] = new UltraCalcFunctionLT();
			this.operators[UltraCalcOperatorFunction.Concatenate] = new UltraCalcFunctionConcat();
			this.operators[UltraCalcOperatorFunction.Exponent] = new UltraCalcFunctionExpon();
			this.operators[UltraCalcOperatorFunction.Percent] = new UltraCalcFunctionPercent();
			this.operators[UltraCalcOperatorFunction.UnaryMinus] = new UltraCalcFunctionUnaryMinus();
			this.operators[UltraCalcOperatorFunction.UnaryPlus] = new UltraCalcFunctionUnaryPlus();
		}

		#endregion // Constructor

		#region Methods

		/// <summary>
		/// Adds a function. Its name must be a valid function name (a letter or underscore, then letters,
		/// digits or underscores) not yet used by another function.
		/// </summary>
		/// <param name="function">The function to add.</param>
		/// <returns>True if the function was added.</returns>
		public bool AddFunction(UltraCalcFunction function)
		{
			if (function == null)
				throw new ArgumentNullException("function");

			string name = function.Name;

			// Names are compared after ToLowerInvariant, so "ATan2" and "atan2" clash. The first
			// one added wins; a later duplicate returns false instead of replacing it.
			if (!UltraCalcFunctionFactory.IsValidName(name) || this.functionsByName.ContainsKey(name.ToLowerInvariant()))
				return false;

			// This is the only place that fills both collections. Keeping both updates together
			// keeps lookup and enumeration in step.
			this.functionsByName[name.ToLowerInvariant()] = function;
			this.functions.Add(function);

			return true;
		}

		/// <summary>
		/// Adds every public, non-abstract class of an assembly that derives from <see cref="UltraCalcFunction"/>
		/// and has a public parameterless constructor.
		/// </summary>
		/// <param name="assembly">The assembly to search.</param>
		/// <returns>True if at least one function was added.</returns>
		public bool AddFunctionLibrary(Assembly assembly)
		{
			if (assembly == null)
				throw new ArgumentNullException("assembly");

			bool added = false;

			// If GetTypes throws because some types cannot be loaded, the exception propagates and
			// no function from the assembly is added.
			foreach (Type type in assembly.GetTypes())
			{
				// Nested public types fail IsPublic and are skipped. Activator.CreateInstance
				// needs the public parameterless constructor checked here.
				if (!type.IsPublic || type.IsAbstract || !typeof(UltraCalcFunction).IsAssignableFrom(type) || type.GetConstructor(Type.EmptyTypes) == null)
					continue;

				// The result is true if any type was added. A library whose names are all invalid
				// or already taken returns false.
				if (this.AddFunction((UltraCalcFunction)Activator.CreateInstance(type)))
					added = true;
			}

			return added;
		}

		/// <summary>
		/// Returns the function with the given name, ignoring case, or null.
		/// </summary>
		/// <param name="name">The name of the function.</param>
		/// <returns>The function or null.</returns>
		public UltraCalcFunction GetFunction(string name)
		{
			if (name == null)
				return null;

			// The Hashtable indexer returns null for a missing key, so an unknown name gives null
			// instead of throwing.
			return (UltraCalcFunction)this.functionsByName[name.ToLowerInvariant()];
		}

		/// <summary>
		/// Returns the function of an operator.
		/// </summary>
		/// <param name="operatorFunction">The operator.</param>
		/// <returns>The operator's function.</returns>
		public UltraCalcFunction GetOperator(UltraCalcOperatorFunction operatorFunction)
		{
			// An operator that was never registered gives null.
			return (UltraCalcFunction)this.operators[operatorFunction];
		}

		/// <summary>
		/// Returns an enumerator over the functions (not the operators), in the order they were added.
		/// </summary>
		/// <returns>The enumerator.</returns>
		public IEnumerator GetEnumerator()
		{
			return this.functions.GetEnumerator();
		}

		#endregion // Methods

		#region Private Methods

		private static bool IsValidName(string name)
		{
			// E.g. "_sum2" is valid, but "2sum", "my-func" and "" are not. char.IsLetter also
			// accepts non-ASCII letters.
			if (name == null || name.Length == 0 || !(char.IsLetter(name[0]) || name[0] == '_'))
				return false;

			foreach (char c in name)
			{
				if (!(char.IsLetterOrDigit(c) || c == '_'))
					return false;
			}

			return true;
		}

		#endregion // Private Methods
	}

	#endregion // UltraCalcFunctionFactory
}
