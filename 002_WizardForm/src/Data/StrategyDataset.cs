/*
 * Holds a typed in-memory table of strategies. The constructor adds one table named Strategy, the
 * Strategy property finds it again by that name, and AddStrategyRow appends a row from twelve
 * values. The columns are plain DataColumns, so rows are read by column name or through the five
 * column properties; the seven material columns have no typed accessor.
 */
using System.Data;
using System.Globalization;

namespace TordaRia.Obvotra.Data
{
    /// <summary>
    /// The snow and ice control strategies with the primary (P) and secondary (S)
    /// materials of each, and the user's choice of one (CheckOne).
    /// </summary>
    public class StrategyDataset : DataSet
    {
        public StrategyDataset()
        {
            this.DataSetName = "StrategyDataset";
            // Fixes the culture the dataset uses for comparing and formatting its data to en-US,
            // whatever the machine's current culture, so sorting and filtering behave the same on
            // every machine.
            this.Locale = new CultureInfo("en-US");
            this.Tables.Add(new StrategyDataTable());
        }

        public StrategyDataTable Strategy
        {
            // The cast holds because the constructor adds a StrategyDataTable as the only table
            // under this name.
            get { return (StrategyDataTable)this.Tables["Strategy"]; }
        }

        public class StrategyDataTable : DataTable
        {
            public StrategyDataTable() : base("Strategy")
            {
                // Column order matters: AddStrategyRow passes its values by position, so a column
                // added, removed or moved here must be matched in that method's array.
                this.Columns.Add("Name", typeof(string));
                this.Columns.Add("DisplayName", typeof(string));
                this.Columns.Add("Strategy", typeof(string));
                this.Columns.Add("DisplayStrategy", typeof(string));
                this.Columns.Add("CheckOne", typeof(bool));
                this.Columns.Add("NaCl", typeof(string));
                this.Columns.Add("CaCl2", typeof(string));
                this.Columns.Add("MgCl2", typeof(string));
                this.Columns.Add("CMA", typeof(string));
                this.Columns.Add("KA", typeof(string));
                this.Columns.Add("OrganicMatterFromBiomass", typeof(string));
                this.Columns.Add("Abrasives", typeof(string));
            }

            public DataColumn NameColumn
            {
                get { return this.Columns["Name"]; }
            }

            public DataColumn DisplayNameColumn
            {
                get { return this.Columns["DisplayName"]; }
            }

            public DataColumn StrategyColumn
            {
                get { return this.Columns["Strategy"]; }
            }

            public DataColumn DisplayStrategyColumn
            {
                get { return this.Columns["DisplayStrategy"]; }
            }

            public DataColumn CheckOneColumn
            {
                get { return this.Columns["CheckOne"]; }
            }

            public DataRow AddStrategyRow(string name, string displayName, string strategy, string displayStrategy, bool checkOne, string naCl, string caCl2, string mgCl2, string cma, string ka, string organicMatterFromBiomass, string abrasives)
            {
                // Rows.Add with an object array fills the columns in index order and returns the
                // new row. CheckOne is the only bool column and the rest are strings; a null
                // argument is stored as DBNull.
                return this.Rows.Add(new object[] { name, displayName, strategy, displayStrategy, checkOne, naCl, caCl2, mgCl2, cma, ka, organicMatterFromBiomass, abrasives });
            }
        }
    }
}
