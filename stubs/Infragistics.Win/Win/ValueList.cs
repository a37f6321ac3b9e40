// Stand-in for the vendor's control suite (Infragistics.Win): ValueList, the list of
// data value / display text pairs behind drop-downs (combo editor, grid cells).
using System;
using System.Collections;

namespace Infragistics.Win
{
	/// <summary>
	/// A list of items to choose from.
	/// </summary>
	public class ValueList
	{
		private ValueListItemsCollection valueListItems;

		/// <summary>
		/// Creates an empty list.
		/// </summary>
		public ValueList()
		{
			this.valueListItems = new ValueListItemsCollection(null);
		}

		/// <summary>
		/// The items of the list.
		/// </summary>
		public ValueListItemsCollection ValueListItems
		{
			get { return this.valueListItems; }
		}
	}

	/// <summary>
	/// One choice: the value stored and the text shown.
	/// </summary>
	public class ValueListItem
	{
		private object dataValue;
		private string displayText;

		internal ValueListItem(object dataValue, string displayText)
		{
			this.dataValue = dataValue;
			this.displayText = displayText;
		}

		/// <summary>
		/// The value the item stands for.
		/// </summary>
		public object DataValue
		{
			get { return this.dataValue; }
		}

		/// <summary>
		/// The text shown for the item; the data value's text when none was given.
		/// </summary>
		public string DisplayText
		{
			get
			{
				if (this.displayText != null)
					return this.displayText;
				return this.dataValue == null ? string.Empty : this.dataValue.ToString();
			}
		}

		/// <summary>
		/// The display text (what a list control shows).
		/// </summary>
		public override string ToString()
		{
			return this.DisplayText;
		}
	}

	/// <summary>
	/// The items of a ValueList or of a combo editor.
	/// </summary>
	public class ValueListItemsCollection : IEnumerable
	{
		private ArrayList items;
		// The list control showing the items, if any (a combo editor's own item list).
		private IList shownItems;

		internal ValueListItemsCollection(IList shownItems)
		{
			this.items = new ArrayList();
			this.shownItems = shownItems;
		}

		/// <summary>
		/// Adds an item whose text is the value's text.
		/// </summary>
		public ValueListItem Add(object dataValue)
		{
			return this.Add(dataValue, null);
		}

		/// <summary>
		/// Adds an item with its own display text.
		/// </summary>
		public ValueListItem Add(object dataValue, string displayText)
		{
			ValueListItem item = new ValueListItem(dataValue, displayText);
			this.items.Add(item);
			if (this.shownItems != null)
				this.shownItems.Add(item);
			return item;
		}

		/// <summary>
		/// Number of items.
		/// </summary>
		public int Count
		{
			get { return this.items.Count; }
		}

		/// <summary>
		/// The item at <paramref name="index"/>.
		/// </summary>
		public ValueListItem this[int index]
		{
			get { return (ValueListItem)this.items[index]; }
		}

		/// <summary>
		/// Enumerates the items.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return this.items.GetEnumerator();
		}
	}
}
