/*
 * Builds an en-US dataset with two fixed-shape tables. In Maintenance, each row holds a
 * condition's group and display texts, an Exists flag and one integer score per material. In
 * MaintenanceSummary, each row holds display and info text, a condition group, one double per
 * material and a sort key. Rows are added by position through the Add...Row methods, so each
 * method's argument order is tied to the order in which its table's constructor adds columns.
 */
using System.Data;
using System.Globalization;

namespace TordaRia.Obvotra.Data
{
    /// <summary>
    /// The maintenance area conditions with each material's score (table Maintenance) and
    /// the scores summed up per operational objective (table MaintenanceSummary).
    /// </summary>
    public class MaintenanceDataset : DataSet
    {
        public MaintenanceDataset()
        {
            this.DataSetName = "MaintenanceDataset";
            // The tables set no locale of their own, so they take this one for string comparison,
            // sorting and expression evaluation whatever the machine's culture is.
            this.Locale = new CultureInfo("en-US");
            this.Tables.Add(new MaintenanceDataTable());
            this.Tables.Add(new MaintenanceSummaryDataTable());
        }

        public MaintenanceDataTable Maintenance
        {
            // Looks the table up by name and casts it. This gives null if the table was removed,
            // and throws InvalidCastException if another DataTable type was put under the same
            // name.
            get { return (MaintenanceDataTable)this.Tables["Maintenance"]; }
        }

        public MaintenanceSummaryDataTable MaintenanceSummary
        {
            get { return (MaintenanceSummaryDataTable)this.Tables["MaintenanceSummary"]; }
        }

        #region Maintenance

        public class MaintenanceDataTable : DataTable
        {
            public MaintenanceDataTable() : base("Maintenance")
            {
                // The order of these Add calls fixes the positions AddMaintenanceRow fills, so
                // inserting or moving a column shifts every later value.
                this.Columns.Add("GroupDisplay", typeof(string));
                this.Columns.Add("ConditionGroup", typeof(string));
                this.Columns.Add("ConditionsDisplay", typeof(string));
                this.Columns.Add("Conditions", typeof(string));
                this.Columns.Add("Exists", typeof(bool));
                // Material scores are whole numbers in this table, while the summary table keeps
                // the same material names as doubles.
                this.Columns.Add("NaCl", typeof(int));
                this.Columns.Add("CaCl2", typeof(int));
                this.Columns.Add("MgCl2", typeof(int));
                this.Columns.Add("CMA", typeof(int));
                this.Columns.Add("KA", typeof(int));
                this.Columns.Add("OrganicMatter", typeof(int));
                this.Columns.Add("Abrasives", typeof(int));
            }

            public DataColumn GroupDisplayColumn
            {
                get { return this.Columns["GroupDisplay"]; }
            }

            public DataColumn ConditionGroupColumn
            {
                get { return this.Columns["ConditionGroup"]; }
            }

            public DataColumn ConditionsDisplayColumn
            {
                get { return this.Columns["ConditionsDisplay"]; }
            }

            public DataColumn ConditionsColumn
            {
                get { return this.Columns["Conditions"]; }
            }

            public DataColumn ExistsColumn
            {
                get { return this.Columns["Exists"]; }
            }

            public DataColumn OrganicMatterColumn
            {
                get { return this.Columns["OrganicMatter"]; }
            }

            public DataColumn AbrasivesColumn
            {
                get { return this.Columns["Abrasives"]; }
            }

            public DataRow AddMaintenanceRow(string groupDisplay, string conditionGroup, string conditionsDisplay, string conditions, bool exists, int naCl, int caCl2, int mgCl2, int cma, int ka, int organicMatter, int abrasives)
            {
                // Rows.Add maps the array to columns by position and converts each value to its
                // column's type. A value that does not convert throws ArgumentException, and no
                // row is added.
                return this.Rows.Add(new object[] { groupDisplay, conditionGroup, conditionsDisplay, conditions, exists, naCl, caCl2, mgCl2, cma, ka, organicMatter, abrasives });
            }
        }

        #endregion

        #region MaintenanceSummary

        public class MaintenanceSummaryDataTable : DataTable
        {
            public MaintenanceSummaryDataTable() : base("MaintenanceSummary")
            {
                this.Columns.Add("Display", typeof(string));
                this.Columns.Add("Info", typeof(string));
                this.Columns.Add("ConditionGroup", typeof(string));
                // These are double, so a value such as 3.5 is kept here where the Maintenance
                // table's int columns could not hold it.
                this.Columns.Add("NaCl", typeof(double));
                this.Columns.Add("CaCl2", typeof(double));
                this.Columns.Add("MgCl2", typeof(double));
                this.Columns.Add("CMA", typeof(double));
                this.Columns.Add("KA", typeof(double));
                this.Columns.Add("OrganicMatter", typeof(double));
                this.Columns.Add("Abrasives", typeof(double));
                // SortOrder is text here, though it is int in MaterialDataset and
                // ObjectivesDataset, so sorting on it compares strings: "10" sorts before "2".
                this.Columns.Add("SortOrder", typeof(string));
            }

            public DataColumn DisplayColumn
            {
                get { return this.Columns["Display"]; }
            }

            public DataColumn InfoColumn
            {
                get { return this.Columns["Info"]; }
            }

            public DataColumn ConditionGroupColumn
            {
                get { return this.Columns["ConditionGroup"]; }
            }

            public DataColumn SortOrderColumn
            {
                get { return this.Columns["SortOrder"]; }
            }

            public DataRow AddMaintenanceSummaryRow(string display, string info, string conditionGroup, double naCl, double caCl2, double mgCl2, double cma, double ka, double organicMatter, double abrasives, string sortOrder)
            {
                // The arguments follow the constructor's column order, with sortOrder last after
                // the seven material values.
                return this.Rows.Add(new object[] { display, info, conditionGroup, naCl, caCl2, mgCl2, cma, ka, organicMatter, abrasives, sortOrder });
            }
        }

        #endregion
    }
}
