// Stand-in for the vendor's grid (Infragistics.Win.UltraWinGrid): the key-to-action mappings the grid
// performs for keys that its KeyDown handlers leave unhandled, and the switch for all grid events.
using System;
using System.Collections;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	#region GridKeyActionMappings

	/// <summary>
	/// The key mappings of a grid: by default Tab moves to the next cell and Shift+Tab to the
	/// previous one.
	/// </summary>
	public class GridKeyActionMappings : IEnumerable
	{
		private ArrayList mappings;

		internal GridKeyActionMappings()
		{
			this.mappings = new ArrayList();
			this.mappings.Add(new GridKeyActionMapping(Keys.Tab, UltraGridAction.NextCell,
				UltraGridState.None, UltraGridState.None, SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt, SpecialKeys.None));
			this.mappings.Add(new GridKeyActionMapping(Keys.Tab, UltraGridAction.PrevCell,
				UltraGridState.None, UltraGridState.None, SpecialKeys.Ctrl | SpecialKeys.Alt, SpecialKeys.Shift));
		}

		/// <summary>
		/// Adds a mapping.
		/// </summary>
		public void Add(GridKeyActionMapping mapping)
		{
			this.mappings.Add(mapping);
		}

		/// <summary>
		/// Enumerates the mappings (a snapshot, so mappings may be added meanwhile).
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return this.mappings.ToArray().GetEnumerator();
		}

		/// <summary>
		/// The first mapping of <paramref name="keyData"/> (key and modifiers) that applies in
		/// <paramref name="state"/>, or null.
		/// </summary>
		internal GridKeyActionMapping Find(Keys keyData, UltraGridState state)
		{
			Keys keyCode = keyData & Keys.KeyCode;
			SpecialKeys special = SpecialKeys.None;
			if ((keyData & Keys.Shift) != 0)
				special |= SpecialKeys.Shift;
			if ((keyData & Keys.Control) != 0)
				special |= SpecialKeys.Ctrl;
			if ((keyData & Keys.Alt) != 0)
				special |= SpecialKeys.Alt;

			foreach (GridKeyActionMapping mapping in this.mappings)
			{
				if (mapping.KeyCode == keyCode
					&& (mapping.SpecialKeysRequired & special) == mapping.SpecialKeysRequired
					&& (mapping.SpecialKeysDisallowed & special) == 0
					&& (mapping.StateRequired & state) == mapping.StateRequired
					&& (mapping.StateDisallowed & state) == 0)
					return mapping;
			}
			return null;
		}
	}

	#endregion

	#region GridKeyActionMapping

	/// <summary>
	/// A key, the action it performs and the states and modifier keys it requires or excludes.
	/// </summary>
	public class GridKeyActionMapping
	{
		private Keys keyCode;
		private UltraGridAction actionCode;
		private UltraGridState stateDisallowed;
		private UltraGridState stateRequired;
		private SpecialKeys specialKeysDisallowed;
		private SpecialKeys specialKeysRequired;

		/// <summary>
		/// Creates a mapping.
		/// </summary>
		public GridKeyActionMapping(Keys keyCode, UltraGridAction actionCode, UltraGridState stateDisallowed,
			UltraGridState stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired)
		{
			this.keyCode = keyCode;
			this.actionCode = actionCode;
			this.stateDisallowed = stateDisallowed;
			this.stateRequired = stateRequired;
			this.specialKeysDisallowed = specialKeysDisallowed;
			this.specialKeysRequired = specialKeysRequired;
		}

		/// <summary>The key.</summary>
		public Keys KeyCode
		{
			get { return this.keyCode; }
		}

		/// <summary>The action performed.</summary>
		public UltraGridAction ActionCode
		{
			get { return this.actionCode; }
		}

		/// <summary>States in which the mapping does not apply.</summary>
		public UltraGridState StateDisallowed
		{
			get { return this.stateDisallowed; }
		}

		/// <summary>States the mapping needs.</summary>
		public UltraGridState StateRequired
		{
			get { return this.stateRequired; }
		}

		/// <summary>Modifier keys with which the mapping does not apply.</summary>
		public SpecialKeys SpecialKeysDisallowed
		{
			get { return this.specialKeysDisallowed; }
		}

		/// <summary>Modifier keys the mapping needs.</summary>
		public SpecialKeys SpecialKeysRequired
		{
			get { return this.specialKeysRequired; }
		}
	}

	#endregion

	#region GridEventManager

	/// <summary>
	/// Switches the grid's events on and off.
	/// </summary>
	public class GridEventManager
	{
		private bool allEventsEnabled = true;

		internal GridEventManager()
		{
		}

		/// <summary>
		/// False suppresses every grid event (the grid still does its work).
		/// </summary>
		public bool AllEventsEnabled
		{
			get { return this.allEventsEnabled; }
			set { this.allEventsEnabled = value; }
		}
	}

	#endregion
}
