using System;

namespace Infragistics.Win.CalcEngine
{
	#region UltraCalcFunction

	/// <summary>
	/// Base class of every function a formula can call, built-in or user-defined.
	/// </summary>
	public abstract class UltraCalcFunction
	{
		#region Abstract Members

		/// <summary>
		/// Returns the name formulas call the function by.
		/// </summary>
		public abstract string Name { get; }

		/// <summary>
		/// Returns the least number of arguments the function takes.
		/// </summary>
		public abstract int MinArgs { get; }

		/// <summary>
		/// Returns the greatest number of arguments the function takes.
		/// </summary>
		public abstract int MaxArgs { get; }

		/// <summary>
		/// Evaluates the function. The arguments are on the stack, the last one on top.
		/// </summary>
		/// <param name="numberStack">The stack holding the arguments.</param>
		/// <param name="argumentCount">The number of arguments passed.</param>
		/// <returns>The result.</returns>
		protected abstract UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount);

		#endregion // Abstract Members

		#region Virtual Members

		/// <summary>
		/// Returns the category the formula builder lists the function under; null or empty means unassigned.
		/// </summary>
		public virtual string Category
		{
			get { return null; }
		}

		/// <summary>
		/// Returns true if formulas calling the function must be recalculated on every pass.
		/// </summary>
		public virtual bool IsAlwaysDirty
		{
			get { return false; }
		}

		#endregion // Virtual Members

		#region PerformEvaluation

		/// <summary>
		/// The engine's one way to run a function: checks the argument count against
		/// <see cref="MinArgs"/> and <see cref="MaxArgs"/>, calls <see cref="Evaluate"/>, and
		/// then removes whatever arguments the function left on the stack, so the stack is
		/// as it was before the arguments were pushed. A wrong argument count, or an exception
		/// thrown by a conversion inside the function, gives a #VALUE! error value.
		/// The caller pushes the result.
		/// </summary>
		/// <param name="numberStack">The stack holding the arguments, the last one on top.</param>
		/// <param name="argumentCount">The number of arguments pushed for this call.</param>
		/// <returns>The result of the function.</returns>
		internal UltraCalcValue PerformEvaluation(UltraCalcNumberStack numberStack, int argumentCount)
		{
			// This is the stack height below this call's arguments. It is clamped at zero so a
			// count larger than the stack cannot give a negative target. E.g. 5 values with 2
			// arguments give depth 3.
			int depth = Math.Max(0, numberStack.Count - argumentCount);
			UltraCalcValue result;

			if (argumentCount < this.MinArgs || argumentCount > this.MaxArgs)
			{
				result = new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Value,
					"Wrong number of arguments for " + this.Name + "."));
			}
			else
			{
				try
				{
					result = this.Evaluate(numberStack, argumentCount);
				}
				catch (Exception e)
				{
					// Any exception from Evaluate becomes #VALUE! with the exception's message,
					// including a failed Pop and an exception from a custom function.
					result = new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Value, e.Message));
				}
			}

			// Evaluate may pop fewer arguments than it got, e.g. on an early error return. The
			// wrong-count path pops none at all. Dropping down to depth keeps the stack right for
			// the next token.
			while (numberStack.Count > depth)
				numberStack.Pop();

			return result;
		}

		#endregion // PerformEvaluation
	}

	#endregion // UltraCalcFunction
}
