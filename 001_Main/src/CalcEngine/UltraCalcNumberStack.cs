using System;
using System.Collections;

namespace Infragistics.Win.CalcEngine
{
	#region UltraCalcNumberStack

	/// <summary>
	/// The stack of values a formula is evaluated on. Arguments are pushed left to right,
	/// so a function pops its last argument first.
	/// </summary>
	public class UltraCalcNumberStack
	{
		#region Member Variables

		/// <summary>
		/// The top of the stack is the last element, so Push and Pop touch only the end of the
		/// list.
		/// </summary>
		private ArrayList values = new ArrayList();

		#endregion // Member Variables

		#region Properties

		/// <summary>
		/// Returns the number of values on the stack.
		/// </summary>
		public int Count
		{
			get { return this.values.Count; }
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Pushes a value on the stack.
		/// </summary>
		/// <param name="value">The value.</param>
		public void Push(UltraCalcValue value)
		{
			this.values.Add(value);
		}

		/// <summary>
		/// Removes and returns the value on top of the stack.
		/// </summary>
		/// <returns>The value on top of the stack.</returns>
		public UltraCalcValue Pop()
		{
			// Peek throws on an empty stack before anything is removed, so a failed Pop leaves the
			// stack unchanged.
			UltraCalcValue value = this.Peek();
			this.values.RemoveAt(this.values.Count - 1);
			return value;
		}

		/// <summary>
		/// Returns the value on top of the stack without removing it.
		/// </summary>
		/// <returns>The value on top of the stack.</returns>
		public UltraCalcValue Peek()
		{
			if (this.values.Count == 0)
				throw new UltraCalcException("The number stack is empty.");

			// The cast holds because Push is the only way in and accepts only UltraCalcValue.
			return (UltraCalcValue)this.values[this.values.Count - 1];
		}

		#endregion // Methods
	}

	#endregion // UltraCalcNumberStack
}
