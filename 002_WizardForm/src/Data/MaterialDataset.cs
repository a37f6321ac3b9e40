/*
 * Builds an en-US dataset with one table, Material, whose rows pair display and info text with one
 * string column per material and an integer SortOrder. The table overrides row creation so that
 * its rows are MaterialRow instances, which lets AddMaterialRow return a typed row.
 */
using System;
using System.Data;
using System.Globalization;

namespace TordaRia.Obvotra.Data
{
    /// <summary>
    /// The material information the user enters and the economic values computed from it:
    /// one row per item of information, one text column per material.
    /// </summary>
    public class MaterialDataset : DataSet
    {
        public MaterialDataset()
        {
            this.DataSetName = "MaterialDataset";
            this.Locale = new CultureInfo("en-US");
            this.Tables.Add(new MaterialDataTable());
        }

        public MaterialDataTable Material
        {
            get { return (MaterialDataTable)this.Tables["Material"]; }
        }

        public class MaterialDataTable : DataTable
        {
            public MaterialDataTable() : base("Material")
            {
                this.Columns.Add("Display", typeof(string));
                this.Columns.Add("Info", typeof(string));
                // Material values are stored as text, so any numeric work on them needs a parse
                // first. There is no OrganicMatter column here, unlike the maintenance tables.
                this.Columns.Add("NaCl", typeof(string));
                this.Columns.Add("CaCl2", typeof(string));
                this.Columns.Add("MgCl2", typeof(string));
                this.Columns.Add("CMA", typeof(string));
                this.Columns.Add("KA", typeof(string));
                this.Columns.Add("Abrasives", typeof(string));
                this.Columns.Add("SortOrder", typeof(int));
            }

            public DataColumn DisplayColumn
            {
                get { return this.Columns["Display"]; }
            }

            public DataColumn InfoColumn
            {
                get { return this.Columns["Info"]; }
            }

            public DataColumn AbrasivesColumn
            {
                get { return this.Columns["Abrasives"]; }
            }

            public DataColumn SortOrderColumn
            {
                get { return this.Columns["SortOrder"]; }
            }

            public MaterialRow AddMaterialRow(string display, string info, string naCl, string caCl2, string mgCl2, string cma, string ka, string abrasives, int sortOrder)
            {
                // The cast holds because NewRowFromBuilder below makes every row of this table a
                // MaterialRow. The values map to columns by position.
                return (MaterialRow)this.Rows.Add(new object[] { display, info, naCl, caCl2, mgCl2, cma, ka, abrasives, sortOrder });
            }

            /// <summary>
            /// This must agree with NewRowFromBuilder: DataTable uses this type for its typed row
            /// arrays and the builder method for each new row.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(MaterialRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new MaterialRow(builder);
            }
        }

        public class MaterialRow : DataRow
        {
            /// <summary>
            /// Only this assembly can construct these rows, because the constructor is internal and
            /// needs a DataRowBuilder supplied by the table.
            /// </summary>
            internal MaterialRow(DataRowBuilder builder) : base(builder)
            {
            }
        }
    }
}
