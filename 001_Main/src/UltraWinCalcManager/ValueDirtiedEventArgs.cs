using System;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// Arguments class used for the <see cref="UltraCalcManager.ValueDirtied"/> event.
	/// </summary>
	/// <seealso cref="CalcManagerEventIds.ValueDirtied">CalcManagerEventIds.ValueDirtied</seealso>
	/// <seealso cref="ValueDirtiedEventHandler">ValueDirtiedEventHandler</seealso>
	public class ValueDirtiedEventArgs : EventArgs
	{
		// member variables
		//
		object context;
		/// <summary>
		/// Both fields are set only in the constructor, so the arguments never change after
		/// creation.
		/// </summary>
		ValueDirtiedAction action;

		/// <summary>
		/// Initializes a new instance of the <see cref="ValueDirtiedEventArgs"/> class.
		/// </summary>
		/// <param name="context">The object whose reference caused the dirtying.</param>
		/// <param name="action">What caused the dirtying.</param>
		public ValueDirtiedEventArgs( object context, ValueDirtiedAction action )
		{
			// Stored as given, with no null check, so Context can be null.
			this.context = context;
			this.action = action;
		}

		/// <summary>
		/// Returns the object whose reference caused the dirtying (a NamedReference, a control, a DataGridView, a column or a cell).
		/// </summary>
		public object Context { get { return this.context; } }

		/// <summary>
		/// Returns what caused the dirtying.
		/// </summary>
		public ValueDirtiedAction Action { get { return this.action; } }
	}
}
