using System.Data;
using System.Globalization;

namespace TordaRia.Obvotra.Data
{
    /// <summary>
    /// The phase table: one row per whole degree Fahrenheit, and for each material
    /// its BC, EC and MP (user materials' columns are added at run time).
    /// </summary>
    public class PhaseDataDataset : DataSet
    {
        public PhaseDataDataset()
        {
            this.DataSetName = "PhaseDataDataset";
            this.Locale = new CultureInfo("en-US");
            this.Tables.Add(new PhaseDataDataTable());
        }

        public PhaseDataDataTable PhaseData
        {
            get { return (PhaseDataDataTable)this.Tables["PhaseData"]; }
        }

        public class PhaseDataDataTable : DataTable
        {
            /// <summary>
            /// The material columns follow Celsius in the order of the Material enum
            /// (DataManager.PopulatePhaseDataset writes them by ordinal).
            /// </summary>
            public PhaseDataDataTable() : base("PhaseData")
            {
                this.Columns.Add("Fahrenheit", typeof(double));
                this.Columns.Add("Celsius", typeof(double));
                // The order here is NaCl, CaCl2, MgCl2, KA, CMA, which puts KA before CMA, unlike
                // the other tables. Each material gets three columns, so material i's BC sits at
                // index 2 + 3i. For KA (i = 3), BC, EC and MP are at 11, 12 and 13, and the fixed
                // columns end at 16.
                string[] materials = new string[] { "NaCl", "CaCl2", "MgCl2", "KA", "CMA" };
                foreach (string material in materials)
                {
                    // The three extensions must differ, or adding a repeated column name throws
                    // DuplicateNameException.
                    this.Columns.Add(material + DataManager.PHASE_DATA_BC_EXTENSION, typeof(double));
                    this.Columns.Add(material + DataManager.PHASE_DATA_EC_EXTENSION, typeof(double));
                    this.Columns.Add(material + DataManager.PHASE_DATA_MP_EXTENSION, typeof(double));
                }
            }

            public DataColumn FahrenheitColumn
            {
                get { return this.Columns["Fahrenheit"]; }
            }

            public DataColumn CelsiusColumn
            {
                get { return this.Columns["Celsius"]; }
            }
        }
    }
}
