/*
 * Builds an en-US dataset of objectives and their operational objectives, joined by a relation
 * from Objectives.Objective to OperationalObjectives.ParentItem. A child row links to its parent
 * by holding a copy of the parent's Objective text in ParentItem, which
 * AddOperationalObjectivesRow writes. Both tables carry a double Priority. Only Objectives has
 * typed rows and an integer SortOrder.
 */
using System;
using System.Data;
using System.Globalization;

namespace TordaRia.Obvotra.Data
{
    /// <summary>
    /// The agency objectives (table Objectives) and their operational objectives
    /// (table OperationalObjectives, related by ObjectivesOperationalObjectives), with priorities.
    /// </summary>
    public class ObjectivesDataset : DataSet
    {
        public ObjectivesDataset()
        {
            this.DataSetName = "ObjectivesDataset";
            this.Locale = new CultureInfo("en-US");
            this.Tables.Add(new ObjectivesDataTable());
            this.Tables.Add(new OperationalObjectivesDataTable());
            // Both tables must be added before this call, because the typed properties find them
            // by name. The relation also creates a unique constraint on Objective and a foreign
            // key on ParentItem. Duplicate objectives throw, and so does a child whose ParentItem
            // matches no objective. Deleting or renaming an objective cascades to its children.
            this.Relations.Add("ObjectivesOperationalObjectives",
                this.Objectives.ObjectiveColumn, this.OperationalObjectives.ParentItemColumn);
        }

        public ObjectivesDataTable Objectives
        {
            get { return (ObjectivesDataTable)this.Tables["Objectives"]; }
        }

        public OperationalObjectivesDataTable OperationalObjectives
        {
            get { return (OperationalObjectivesDataTable)this.Tables["OperationalObjectives"]; }
        }

        #region Objectives

        public class ObjectivesDataTable : DataTable
        {
            public ObjectivesDataTable() : base("Objectives")
            {
                this.Columns.Add("Display", typeof(string));
                this.Columns.Add("Objective", typeof(string));
                this.Columns.Add("Priority", typeof(double));
                this.Columns.Add("ObjectiveStringLength", typeof(int));
                this.Columns.Add("SortOrder", typeof(int));
            }

            public DataColumn DisplayColumn
            {
                get { return this.Columns["Display"]; }
            }

            public DataColumn ObjectiveColumn
            {
                get { return this.Columns["Objective"]; }
            }

            public DataColumn PriorityColumn
            {
                get { return this.Columns["Priority"]; }
            }

            public DataColumn ObjectiveStringLengthColumn
            {
                get { return this.Columns["ObjectiveStringLength"]; }
            }

            public DataColumn SortOrderColumn
            {
                get { return this.Columns["SortOrder"]; }
            }

            public ObjectivesRow AddObjectivesRow(string display, string objective, double priority, int objectiveStringLength, int sortOrder)
            {
                // The cast holds because NewRowFromBuilder makes each row an ObjectivesRow. Adding
                // a second row with the same Objective throws ConstraintException from the
                // relation's unique constraint.
                return (ObjectivesRow)this.Rows.Add(new object[] { display, objective, priority, objectiveStringLength, sortOrder });
            }

            /// <summary>
            /// This is overridden together with NewRowFromBuilder so that the table builds
            /// ObjectivesRow instances, the type AddOperationalObjectivesRow takes as its parent.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(ObjectivesRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ObjectivesRow(builder);
            }
        }

        public class ObjectivesRow : DataRow
        {
            internal ObjectivesRow(DataRowBuilder builder) : base(builder)
            {
            }
        }

        #endregion

        #region OperationalObjectives

        public class OperationalObjectivesDataTable : DataTable
        {
            public OperationalObjectivesDataTable() : base("OperationalObjectives")
            {
                this.Columns.Add("Display", typeof(string));
                // ParentItem holds a copy of the parent's Objective text, not a row reference. A
                // null ParentItem passes the foreign key and leaves the row with no parent.
                this.Columns.Add("ParentItem", typeof(string));
                this.Columns.Add("Objective", typeof(string));
                this.Columns.Add("Priority", typeof(double));
            }

            public DataColumn DisplayColumn
            {
                get { return this.Columns["Display"]; }
            }

            public DataColumn ParentItemColumn
            {
                get { return this.Columns["ParentItem"]; }
            }

            public DataColumn ObjectiveColumn
            {
                get { return this.Columns["Objective"]; }
            }

            public DataColumn PriorityColumn
            {
                get { return this.Columns["Priority"]; }
            }

            /// <summary>
            /// Adds an operational objective under its parent objective row.
            /// </summary>
            public DataRow AddOperationalObjectivesRow(string display, ObjectivesRow parentObjectivesRowByObjectivesOperationalObjectives, string objective, double priority)
            {
                // The parent row must not be null. Example: a parent whose Objective is "Safety"
                // yields a child whose ParentItem is "Safety", and the relation then pairs the
                // child with that parent.
                object parentItem = parentObjectivesRowByObjectivesOperationalObjectives["Objective"];
                return this.Rows.Add(new object[] { display, parentItem, objective, priority });
            }
        }

        #endregion
    }
}
