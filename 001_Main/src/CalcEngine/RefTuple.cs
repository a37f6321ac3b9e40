using System;
using System.Globalization;

namespace Infragistics.Win.CalcEngine
{
	#region RefTuple

	/// <summary>
	/// One element of a parsed reference: a name and an optional scope in parentheses,
	/// e.g. <c>Column</c>, <c>Column(*)</c>, <c>Column(-1)</c>, <c>Column(3)</c> or <c>Column(Name=Bob)</c>.
	/// </summary>
	public class RefTuple
	{
		#region RefType

		/// <summary>
		/// The kind of a tuple.
		/// </summary>
		public enum RefType
		{
			/// <summary>
			/// The root element of a fully qualified reference (the tuple after <c>//</c>).
			/// </summary>
			Element,

			/// <summary>
			/// A step to the parent (<c>..</c>).
			/// </summary>
			NavigationScope,

			/// <summary>
			/// A named item below the root.
			/// </summary>
			Cell,
		}

		#endregion // RefType

		#region RefScope

		/// <summary>
		/// The scope given in parentheses after a tuple's name.
		/// </summary>
		public enum RefScope
		{
			/// <summary>
			/// No scope.
			/// </summary>
			Any,

			/// <summary>
			/// <c>(*)</c>: all items.
			/// </summary>
			All,

			/// <summary>
			/// An identifier; not used by this parser.
			/// </summary>
			ID,

			/// <summary>
			/// A scope that is neither a number nor name/value pairs, e.g. <c>(abc)</c>.
			/// </summary>
			Identifier,

			/// <summary>
			/// <c>(n)</c>: the item at an absolute index.
			/// </summary>
			Index,

			/// <summary>
			/// <c>(Name=Value,...)</c>: the item matching the name/value pairs.
			/// </summary>
			Name,

			/// <summary>
			/// <c>(+n)</c> or <c>(-n)</c>: the item at an offset from the current one.
			/// </summary>
			RelativeIndex,

			/// <summary>
			/// The root element given by its site name, without a scope.
			/// </summary>
			SiteName,

			/// <summary>
			/// A summary value; not used by this parser.
			/// </summary>
			SummaryValue,
		}

		#endregion // RefScope

		#region Member Variables

		private string name;
		private RefType type;
		private RefScope scope;
		private int scopeIndex;
		private string scopeID;
		private bool marked;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Creates a tuple from the unescaped name and the text between the parentheses (null if there were none).
		/// </summary>
		/// <param name="name">The unescaped name.</param>
		/// <param name="scopeText">The scope text, or null.</param>
		/// <param name="isRoot">True for the first tuple of a fully qualified reference.</param>
		internal RefTuple(string name, string scopeText, bool isRoot)
		{
			this.name = name;

			// Checked before isRoot, so a ".." in first place is still a navigation step and never
			// becomes the root element.
			if (name == "..")
				this.type = RefType.NavigationScope;
			else if (isRoot)
				this.type = RefType.Element;
			else
				this.type = RefType.Cell;

			// Set before the scope text is read, so a tuple without parentheses keeps SiteName at
			// the root and Any elsewhere.
			this.scope = isRoot ? RefScope.SiteName : RefScope.Any;

			// Null means there were no parentheses at all. An empty "()" is not null: it trims to
			// "", which no branch below matches, so it becomes an Identifier with an empty
			// ScopeID.
			if (scopeText == null)
				return;

			// Surrounding spaces are ignored, so "( * )" is All and "( 3 )" is Index 3.
			string text = scopeText.Trim();
			int number;

			// NumberStyles.None rejects signs and inner spaces, so the sign is stripped first:
			// "-2" gives RelativeIndex with ScopeIndex -2. A lone "+" or "-", "+ 1", or a number
			// too large for an int fails every parse and ends as Identifier, or as Name if it
			// holds '='.
			if (text == "*")
				this.scope = RefScope.All;
			else if (text.Length > 1 && (text[0] == '+' || text[0] == '-') && int.TryParse(text.Substring(1), NumberStyles.None, CultureInfo.InvariantCulture, out number))
			{
				this.scope = RefScope.RelativeIndex;
				// "-0" and "+0" both store 0, so ToString writes either back as "(+0)".
				this.scopeIndex = text[0] == '-' ? -number : number;
			}
			else if (int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out number))
			{
				this.scope = RefScope.Index;
				// Only unsigned text gets here, e.g. "3" gives Index 3, so an Index is never
				// negative.
				this.scopeIndex = number;
			}
			else if (text.IndexOf('=') >= 0)
			{
				this.scope = RefScope.Name;
				// The whole trimmed text is kept; the name/value pairs are not split or checked
				// here.
				this.scopeID = text;
			}
			else
			{
				this.scope = RefScope.Identifier;
				this.scopeID = text;
			}
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Returns the unescaped name.
		/// </summary>
		public string Name
		{
			get { return this.name; }
		}

		/// <summary>
		/// Returns the kind of tuple.
		/// </summary>
		public RefType Type
		{
			get { return this.type; }
		}

		/// <summary>
		/// Returns the scope.
		/// </summary>
		public RefScope Scope
		{
			get { return this.scope; }
		}

		/// <summary>
		/// Returns the index of an <see cref="RefScope.Index"/> scope or the offset of a <see cref="RefScope.RelativeIndex"/> scope.
		/// </summary>
		public int ScopeIndex
		{
			get { return this.scopeIndex; }
		}

		/// <summary>
		/// Returns the text of a <see cref="RefScope.Name"/> or <see cref="RefScope.Identifier"/> scope.
		/// </summary>
		public string ScopeID
		{
			get { return this.scopeID; }
		}

		/// <summary>
		/// Gets or sets whether the tuple is marked, which makes a column tuple stand for the whole column.
		/// </summary>
		public bool Marked
		{
			get { return this.marked; }
			set { this.marked = value; }
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Returns true if this tuple names the same item as <paramref name="tuple"/> and selects at least the items it selects.
		/// </summary>
		/// <param name="tuple">The tuple to test.</param>
		/// <returns>True if this tuple contains the other.</returns>
		public bool Contains(RefTuple tuple)
		{
			// Names match ignoring case with the invariant culture; a null tuple is never
			// contained.
			if (tuple == null || string.Compare(this.name, tuple.name, true, CultureInfo.InvariantCulture) != 0)
				return false;

			switch (this.scope)
			{
				// No scope, (*) and the root's site name select everything, so they contain any
				// scope of the same name.
				case RefScope.Any:
				case RefScope.All:
				case RefScope.SiteName:
					return true;
				// Index and RelativeIndex never contain each other, even with the same number:
				// Column(3) does not contain Column(+3).
				case RefScope.Index:
				case RefScope.RelativeIndex:
					return tuple.scope == this.scope && tuple.scopeIndex == this.scopeIndex;
				// Name, Identifier and the unused kinds compare the raw scope text ignoring case,
				// so "(Name=Bob)" matches "(name=bob)" but not "(Name = Bob)".
				default:
					return tuple.scope == this.scope && string.Compare(tuple.scopeID, this.scopeID, true, CultureInfo.InvariantCulture) == 0;
			}
		}

		/// <summary>
		/// Returns true if <paramref name="tuple"/> contains this tuple.
		/// </summary>
		/// <param name="tuple">The tuple to test.</param>
		/// <returns>True if this tuple is a subset of the other.</returns>
		public bool IsSubset(RefTuple tuple)
		{
			return tuple != null && tuple.Contains(this);
		}

		/// <summary>
		/// Returns the tuple as it is written in a reference, with its scope.
		/// </summary>
		/// <returns>The escaped name followed by the scope in parentheses, if any.</returns>
		public override string ToString()
		{
			// ".." is written unescaped so it still reads back as a navigation step.
			string text = this.type == RefType.NavigationScope ? this.name : RefParser.EscapeString(this.name, false);

			switch (this.scope)
			{
				case RefScope.All:
					return text + "(*)";
				case RefScope.Index:
					return text + "(" + this.scopeIndex.ToString(CultureInfo.InvariantCulture) + ")";
				case RefScope.RelativeIndex:
					// The sign is always written so the text parses back as RelativeIndex: offset
					// 2 gives "(+2)", not "(2)".
					return text + "(" + (this.scopeIndex < 0 ? "-" : "+") + Math.Abs(this.scopeIndex).ToString(CultureInfo.InvariantCulture) + ")";
				case RefScope.Name:
				case RefScope.Identifier:
					return text + "(" + this.scopeID + ")";
				// Any, SiteName and the unused kinds write no parentheses.
				default:
					return text;
			}
		}

		#endregion // Methods
	}

	#endregion // RefTuple
}
