using System;
using System.Collections;

namespace Infragistics.Win.CalcEngine
{
	#region BuiltInFunctionBase

	/// <summary>
	/// Base class of the functions that come with the engine.
	/// </summary>
	public abstract class BuiltInFunctionBase : UltraCalcFunction
	{
		/// <summary>
		/// Returns the category the formula builder lists the built-in functions under.
		/// </summary>
		public override string Category
		{
			get { return "Built-in"; }
		}

		/// <summary>
		/// Pops the arguments off the stack and returns them in left-to-right order.
		/// </summary>
		/// <param name="numberStack">The stack holding the arguments, the last one on top.</param>
		/// <param name="argumentCount">The number of arguments to pop.</param>
		/// <param name="expandReferences">True to replace each enumerable reference by the values of
		/// the references it stands for, leaving out empty ones, as Excel's aggregates do.</param>
		/// <returns>The arguments.</returns>
		protected UltraCalcValue[] GetArguments(UltraCalcNumberStack numberStack, int argumentCount, bool expandReferences)
		{
			UltraCalcValue[] arguments = new UltraCalcValue[argumentCount];
			// Popping from the last index fills the array back to front, so the argument pushed
			// first ends up at index 0 and the order matches the formula text.
			for (int i = argumentCount - 1; i >= 0; i--)
				arguments[i] = numberStack.Pop();

			if (!expandReferences)
				return arguments;

			ArrayList values = new ArrayList();
			foreach (UltraCalcValue argument in arguments)
			{
				if (argument.IsReference && argument.ToReference().IsEnumerable)
				{
					foreach (IUltraCalcReference reference in argument.ToReference().References)
					{
						UltraCalcValue value = reference.Value;
						// Only items of an enumerable reference are filtered: a null value or an
						// empty cell is left out, so an aggregate over a column with blanks sees
						// only filled cells.
						if (value != null && !value.IsNull)
							values.Add(value);
					}
				}
				else
					values.Add(argument);
			}

			return (UltraCalcValue[])values.ToArray(typeof(UltraCalcValue));
		}
	}

	#endregion // BuiltInFunctionBase
}
