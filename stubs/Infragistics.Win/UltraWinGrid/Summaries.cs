// Stand-in for the vendor's grid (Infragistics.Win.UltraWinGrid): summaries of a band. The grid
// computes every summary for each rows collection of the band (the band's rows, each group-by
// row's rows, each parent row's child rows): Sum adds the source column, Custom asks its
// ICustomSummaryCalculator (Begin, Aggregate per row, End), Formula has no value here (no formula
// is evaluated) and shows its DisplayFormat as a label.
using System;
using System.Collections;
using System.Globalization;

namespace Infragistics.Win.UltraWinGrid
{
	#region ICustomSummaryCalculator

	/// <summary>
	/// Computes a custom summary over a rows collection.
	/// </summary>
	public interface ICustomSummaryCalculator
	{
		/// <summary>
		/// Called first, with the rows about to be summarised.
		/// </summary>
		void BeginCustomSummary(SummarySettings summarySettings, RowsCollection rows);

		/// <summary>
		/// Called for each row of the collection.
		/// </summary>
		void AggregateCustomSummary(SummarySettings summarySettings, UltraGridRow row);

		/// <summary>
		/// Called last; returns the summary's value.
		/// </summary>
		object EndCustomSummary(SummarySettings summarySettings, RowsCollection rows);
	}

	#endregion

	#region SummarySettingsCollection

	/// <summary>
	/// The summaries of a band.
	/// </summary>
	public class SummarySettingsCollection
	{
		private UltraGridBand band;
		private ArrayList summaries;

		internal SummarySettingsCollection(UltraGridBand band)
		{
			this.band = band;
			this.summaries = new ArrayList();
		}

		/// <summary>
		/// Adds the designer's summaries.
		/// </summary>
		public void AddRange(SummarySettings[] newSummaries)
		{
			foreach (SummarySettings summary in newSummaries)
			{
				summary.Band = this.band;
				this.summaries.Add(summary);
			}
		}

		/// <summary>
		/// Adds a summary of <paramref name="sourceColumn"/> shown under <paramref name="positionColumn"/>;
		/// a Custom summary is computed by <paramref name="customSummaryCalculator"/>.
		/// </summary>
		public SummarySettings Add(SummaryType summaryType, ICustomSummaryCalculator customSummaryCalculator,
			UltraGridColumn sourceColumn, SummaryPosition summaryPosition, UltraGridColumn positionColumn)
		{
			SummarySettings summary = new SummarySettings(summaryType, customSummaryCalculator, sourceColumn, positionColumn);
			summary.Band = this.band;
			this.summaries.Add(summary);
			return summary;
		}

		internal ArrayList Items
		{
			get { return this.summaries; }
		}
	}

	#endregion

	#region SummarySettings

	/// <summary>
	/// One summary of a band.
	/// </summary>
	public class SummarySettings
	{
		#region Member Variables

		private string key;
		private SummaryType summaryType;
		private string formula;
		private ICustomSummaryCalculator calculator;
		private UltraGridColumn sourceColumn;
		private string sourceColumnKey;
		private UltraGridColumn positionColumn;
		private string positionColumnKey;
		private UltraGridBand band;
		private string displayFormat;
		private SummaryDisplayAreas summaryDisplayArea;
		private Appearance appearance;
		private Appearance groupBySummaryValueAppearance;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates a summary as the designer writes it: of the source column <paramref name="sourceColumnKey"/>,
		/// shown under the column <paramref name="summaryPositionColumnKey"/> (or under the source column).
		/// </summary>
		public SummarySettings(string key, SummaryType summaryType, string formula, string sourceColumnKey,
			int sourceColumnIndex, bool sourceColumnIsInCurrentBand, string sourceBandKey, int sourceBandIndex,
			SummaryPosition summaryPosition, string summaryPositionColumnKey, int summaryPositionColumnIndex,
			bool summaryPositionColumnIsInCurrentBand)
		{
			this.key = key;
			this.summaryType = summaryType;
			this.formula = formula;
			this.sourceColumnKey = sourceColumnKey;
			this.positionColumnKey = summaryPositionColumnKey;
		}

		internal SummarySettings(SummaryType summaryType, ICustomSummaryCalculator calculator,
			UltraGridColumn sourceColumn, UltraGridColumn positionColumn)
		{
			this.summaryType = summaryType;
			this.calculator = calculator;
			this.sourceColumn = sourceColumn;
			this.positionColumn = positionColumn;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Key of the summary.
		/// </summary>
		public string Key
		{
			get { return this.key; }
			set { this.key = value; }
		}

		/// <summary>
		/// The column summarised (null for a label).
		/// </summary>
		public UltraGridColumn SourceColumn
		{
			get
			{
				if (this.sourceColumn != null)
					return this.sourceColumn;
				if (this.sourceColumnKey == null || this.band == null)
					return null;
				return this.band.Columns.Find(this.sourceColumnKey);
			}
		}

		/// <summary>
		/// Format of the shown value; {0} is the value.
		/// </summary>
		public string DisplayFormat
		{
			get { return this.displayFormat; }
			set { this.displayFormat = value; }
		}

		/// <summary>
		/// Where the summary is shown.
		/// </summary>
		public SummaryDisplayAreas SummaryDisplayArea
		{
			get { return this.summaryDisplayArea; }
			set { this.summaryDisplayArea = value; }
		}

		/// <summary>Look of the summary (stored only).</summary>
		public Appearance Appearance
		{
			get
			{
				if (this.appearance == null)
					this.appearance = new Appearance();
				return this.appearance;
			}
			set { this.appearance = value; }
		}

		/// <summary>Look of the summary in group-by rows (stored only).</summary>
		public Appearance GroupBySummaryValueAppearance
		{
			get { return this.groupBySummaryValueAppearance; }
			set { this.groupBySummaryValueAppearance = value; }
		}

		internal UltraGridBand Band
		{
			get { return this.band; }
			set { this.band = value; }
		}

		internal bool IsCustom
		{
			get { return this.summaryType == SummaryType.Custom; }
		}

		/// <summary>
		/// The column the value is shown under: the position column, else the source column.
		/// </summary>
		internal UltraGridColumn PositionColumn
		{
			get
			{
				if (this.positionColumn != null)
					return this.positionColumn;
				if (this.positionColumnKey != null && this.band != null && this.band.Columns.Exists(this.positionColumnKey))
					return this.band.Columns[this.positionColumnKey];
				return this.SourceColumn;
			}
		}

		#endregion

		#region Computing

		/// <summary>
		/// Computes the summary over <paramref name="rows"/>.
		/// </summary>
		internal object Calculate(RowsCollection rows)
		{
			if (this.summaryType == SummaryType.Custom)
			{
				this.calculator.BeginCustomSummary(this, rows);
				foreach (UltraGridRow row in rows)
					this.calculator.AggregateCustomSummary(this, row);
				return this.calculator.EndCustomSummary(this, rows);
			}
			if (this.summaryType == SummaryType.Sum && this.SourceColumn != null)
			{
				double sum = 0;
				this.AddValues(rows, ref sum);
				return sum;
			}
			return null;
		}

		private void AddValues(RowsCollection rows, ref double sum)
		{
			UltraGridColumn column = this.SourceColumn;
			foreach (UltraGridRow row in rows)
			{
				if (row.Cells == null)
				{
					this.AddValues(row.GroupRows, ref sum);
					continue;
				}
				object value = row.Cells[column].Value;
				if (value != null && value != DBNull.Value && value.ToString().Length > 0)
					sum += Convert.ToDouble(value, CultureInfo.CurrentCulture);
			}
		}

		/// <summary>
		/// The text shown for <paramref name="value"/>.
		/// </summary>
		internal string FormatValue(object value)
		{
			string format = this.displayFormat == null || this.displayFormat.Length == 0 ? "{0}" : this.displayFormat;
			return string.Format(CultureInfo.CurrentCulture, format, value);
		}

		#endregion
	}

	#endregion
}
