/*
 * Holds one typed table named Summary with a display label, an info text and one text column per
 * material. The Summary property returns the table by that name, and AddSummaryRow appends a row
 * from nine values given in column order.
 */
using System.Data;
using System.Globalization;

namespace TordaRia.Obvotra.Data
{
    /// <summary>
    /// The final product score of each material, as text ("Too Cold" or the score).
    /// </summary>
    public class SummaryDataset : DataSet
    {
        public SummaryDataset()
        {
            this.DataSetName = "SummaryDataset";
            this.Locale = new CultureInfo("en-US");
            this.Tables.Add(new SummaryDataTable());
        }

        public SummaryDataTable Summary
        {
            get { return (SummaryDataTable)this.Tables["Summary"]; }
        }

        public class SummaryDataTable : DataTable
        {
            public SummaryDataTable() : base("Summary")
            {
                // AddSummaryRow fills these columns by position, so their order here and in its
                // array must stay matched. The organic column is named OrganicMatter, not
                // OrganicMatterFromBiomass as in the strategy table, so copying values between the
                // two tables by name needs that pair mapped.
                this.Columns.Add("Display", typeof(string));
                this.Columns.Add("Info", typeof(string));
                this.Columns.Add("NaCl", typeof(string));
                this.Columns.Add("CaCl2", typeof(string));
                this.Columns.Add("MgCl2", typeof(string));
                this.Columns.Add("CMA", typeof(string));
                this.Columns.Add("KA", typeof(string));
                this.Columns.Add("OrganicMatter", typeof(string));
                this.Columns.Add("Abrasives", typeof(string));
            }

            public DataColumn DisplayColumn
            {
                get { return this.Columns["Display"]; }
            }

            public DataRow AddSummaryRow(string display, string info, string naCl, string caCl2, string mgCl2, string cma, string ka, string organicMatter, string abrasives)
            {
                // A null argument is stored as DBNull, and the new row is returned so the caller
                // can keep it.
                return this.Rows.Add(new object[] { display, info, naCl, caCl2, mgCl2, cma, ka, organicMatter, abrasives });
            }
        }
    }
}
