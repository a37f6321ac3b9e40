// Stand-in for the vendor's grid (Infragistics.Win.UltraWinGrid): column filters. A row whose cell
// values do not meet the filters of its band is not shown; it stays in the Rows collection.
using System;
using System.Collections;
using System.Globalization;

namespace Infragistics.Win.UltraWinGrid
{
	#region ColumnFiltersCollection

	/// <summary>
	/// The column filters of a band, one per column key.
	/// </summary>
	public class ColumnFiltersCollection
	{
		private UltraGridBand band;
		private Hashtable filters;

		internal ColumnFiltersCollection(UltraGridBand band)
		{
			this.band = band;
			this.filters = new Hashtable();
		}

		/// <summary>
		/// The filter of the column <paramref name="key"/> (made when first asked for).
		/// </summary>
		public ColumnFilter this[string key]
		{
			get
			{
				ColumnFilter filter = (ColumnFilter)this.filters[key];
				if (filter == null)
				{
					filter = new ColumnFilter(this);
					this.filters[key] = filter;
				}
				return filter;
			}
		}

		/// <summary>
		/// Removes the conditions of every filter.
		/// </summary>
		public void ClearAllFilters()
		{
			this.filters.Clear();
			this.NotifyChanged();
		}

		/// <summary>
		/// Whether <paramref name="row"/> meets every filter of the band.
		/// </summary>
		internal bool Passes(UltraGridRow row)
		{
			foreach (DictionaryEntry entry in this.filters)
			{
				string key = (string)entry.Key;
				if (!this.band.Columns.Exists(key))
					continue;
				if (!((ColumnFilter)entry.Value).Passes(row.Cells[key].Value))
					return false;
			}
			return true;
		}

		internal void NotifyChanged()
		{
			UltraGrid grid = this.band.Grid;
			if (grid != null)
				grid.RequestRebuild();
		}
	}

	#endregion

	#region ColumnFilter

	/// <summary>
	/// The conditions on one column's values, joined by And or Or.
	/// </summary>
	public class ColumnFilter
	{
		private ColumnFiltersCollection owner;
		private FilterLogicalOperator logicalOperator;
		private FilterConditionsCollection filterConditions;

		internal ColumnFilter(ColumnFiltersCollection owner)
		{
			this.owner = owner;
			this.filterConditions = new FilterConditionsCollection(owner);
		}

		/// <summary>
		/// How the conditions combine.
		/// </summary>
		public FilterLogicalOperator LogicalOperator
		{
			get { return this.logicalOperator; }
			set { this.logicalOperator = value; this.owner.NotifyChanged(); }
		}

		/// <summary>
		/// The conditions.
		/// </summary>
		public FilterConditionsCollection FilterConditions
		{
			get { return this.filterConditions; }
		}

		internal bool Passes(object value)
		{
			if (this.filterConditions.Items.Count == 0)
				return true;

			bool isAnd = this.logicalOperator == FilterLogicalOperator.And;
			foreach (FilterCondition condition in this.filterConditions.Items)
			{
				bool met = condition.IsMet(value);
				if (isAnd && !met)
					return false;
				if (!isAnd && met)
					return true;
			}
			return isAnd;
		}
	}

	#endregion

	#region FilterConditionsCollection

	/// <summary>
	/// The conditions of a column filter.
	/// </summary>
	public class FilterConditionsCollection
	{
		private ColumnFiltersCollection owner;
		private ArrayList conditions;

		internal FilterConditionsCollection(ColumnFiltersCollection owner)
		{
			this.owner = owner;
			this.conditions = new ArrayList();
		}

		/// <summary>
		/// Adds the condition "value <paramref name="comparisionOperator"/> <paramref name="compareValue"/>";
		/// values are compared as texts (an enum operand by its name), ignoring case.
		/// </summary>
		public void Add(FilterComparisionOperator comparisionOperator, object compareValue)
		{
			this.conditions.Add(new FilterCondition(comparisionOperator, compareValue));
			this.owner.NotifyChanged();
		}

		internal ArrayList Items
		{
			get { return this.conditions; }
		}
	}

	/// <summary>
	/// One comparison of a column filter.
	/// </summary>
	internal class FilterCondition
	{
		private FilterComparisionOperator comparisionOperator;
		private string compareText;

		internal FilterCondition(FilterComparisionOperator comparisionOperator, object compareValue)
		{
			this.comparisionOperator = comparisionOperator;
			this.compareText = TextOf(compareValue);
		}

		internal bool IsMet(object value)
		{
			bool equal = string.Compare(TextOf(value), this.compareText, true, CultureInfo.InvariantCulture) == 0;
			return this.comparisionOperator == FilterComparisionOperator.Equals ? equal : !equal;
		}

		private static string TextOf(object value)
		{
			if (value == null || value == DBNull.Value)
				return string.Empty;
			return Convert.ToString(value, CultureInfo.CurrentCulture);
		}
	}

	#endregion
}
