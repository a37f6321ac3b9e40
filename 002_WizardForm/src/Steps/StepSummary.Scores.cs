using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using TordaRia.Obvotra.Data;
using TordaRia.Wizard;
using TordaRia.Obvotra.Steps;

namespace TordaRia.Obvotra.Steps
{
	public partial class StepSummary : InteriorStepBase
	{
		/// <summary>
		/// Maps one cell to a number for the total-score sum. A missing column, null, DBNull or
		/// empty text gives 0. The too-cold marker gives NaN. Any other non-numeric text makes
		/// double.Parse throw.
		/// </summary>
		private double GetDoubleFromCell (DataRow row, string columnKey)
		{
			if (!row.Table.Columns.Contains(columnKey))
				return 0;

			object o = row[columnKey];
			
			double val = 0.0;
			if (o != DBNull.Value && o != null)
			{
				if ( o.Equals(StepMaterials.TOO_COLD) )
				{
					return Double.NaN;
				}

				if (o.ToString().Length > 0)
					val = double.Parse(o.ToString());
			}
			return val;
		}
		
		//This method is used to: Return the final product score value for the selected material.
		public double GetFinalProductScoreForMaterial(TordaRia.Obvotra.Data.Material m)
		{
			return GetFinalProductScoreForMaterial(m.ToString());
		}
		//This method is used to: Return the final product score value for the selected material.
		public double GetFinalProductScoreForMaterial(string materialName)
		{
			// Reads the single row that CreateDataForTotalScoreRow builds. Calling this before
			// that row exists throws.
			DataRow dr = _summaryDataset.Summary.Rows[0];
			object cell = dr[materialName];
			if (cell == null || cell == DBNull.Value || cell.ToString().Length == 0)
				return 0;

			if ( cell.Equals(StepMaterials.TOO_COLD) )
			{
				// double.MinValue is the too-cold sentinel here, unlike the NaN returned by
				// GetDoubleFromCell. GetFormattedFinalProductScoreForMaterial turns it back into
				// the marker text.
				return double.MinValue;
			}
			return double.Parse(cell.ToString());
		}
		
		//This method is used to: Return the formatted final product score value for the material passed in.
		public string GetFormattedFinalProductScoreForMaterial(TordaRia.Obvotra.Data.Material m, string formatString)
		{
			return GetFormattedFinalProductScoreForMaterial(m.ToString(), formatString);
		}
		//This method is used to: Return the formatted final product score value for the material passed in.
		public string GetFormattedFinalProductScoreForMaterial(string materialName, string formatString)
		{
			double score = GetFinalProductScoreForMaterial(materialName);
			// Only the too-cold sentinel is replaced with text. An empty cell comes back as 0 and
			// is formatted as a number.
			if (score == double.MinValue)
			{
				return StepMaterials.TOO_COLD;
			}
			
			return score.ToString(formatString);
		}

		//This method is used to: Return the environmnetal score for the material passed in.
		public double GetEnvironmentalScoreForMaterial(string materialName)
		{
			object cell = WeightedEnvironmentalSummaryRow.Cells[materialName].Value;
			if (cell == null || cell == DBNull.Value || cell.ToString().Length == 0)
				return 0;

			return double.Parse(cell.ToString());
		}
		
		//This method is used to: Return the infrastructure score for the material passed in.
		public double GetInfrastructureScoreForMaterial(string materialName)
		{
			object cell = this.WeightedInfrastructureSummaryRow.Cells[materialName].Value;
			if (cell == null || cell == DBNull.Value || cell.ToString().Length == 0)
				return 0;

			return double.Parse(cell.ToString());
		}
		
		//This method is used to: Return a string identifing which material has the highest final score.
		//This will find the dataset column with the highest final value. The column name should be the same as the outgoing 
		//recommendation material name.
		public string GetRecommendation()
		{
			// Starting at 0 means only strictly positive scores can win. If all cells are zero,
			// negative or non-numeric, the result is an empty string.
			double HighestScore = 0.0f;
			DataColumn highestScoreColumn = null;
			DataRow dr = _summaryDataset.Summary.Rows[0];
			if (dr == null)
				return string.Empty;

			//Go through all columns, find the highest value, save the column.
			foreach (DataColumn col in dr.Table.Columns)
			{
				object cellValue = dr[col.Ordinal];
				if (cellValue != null && cellValue != DBNull.Value && cellValue.ToString().Length != 0)
				{
					double colVal = 0.0f;
					try
					{
						// Cells that are not numbers, such as the display text or the too-cold
						// marker, throw FormatException and are skipped.
						colVal = double.Parse(cellValue.ToString());
					}
					catch (FormatException)
					{
						continue;
					}
					// Strict greater-than means that on a tie the earlier column in table order
					// wins.
					if (colVal > HighestScore)
					{
						HighestScore = colVal;
						highestScoreColumn = col;
					}
				}
			}
			
			if (highestScoreColumn == null)
				return string.Empty;
			
			//if we found it return the column name that the highest score is under.
			return highestScoreColumn.ColumnName;
		}

		//Description: This method disallows user edit of the editable cells for Weighted Environmental
		//and Weighted Infrastrucutre. Instead we want the user to select the value from a dropdown list.
		//Each editable cell will have a valuelist, where each item in the list is added seperately.
		//For each editable cell and it's respective score row we are going
		//to set the control to null. setting control to null tells the column to use valuelist
		//instead of the default style. Then assign the value list. Then lastly assign the row
		//ActivationStatus to allow edit and selection.	
		//CreateWeightedEnvironmentScoreCandidateMaterialDropDowns
		private void CreateWeightedEnvironmentScoreCandidateMaterialDropDowns()
		{
		    ValueList editModeValueList = new ValueList();
			// Keying the SortedList by the parsed double removes duplicates and sorts numerically.
			// Inputs "3", "1", "3" give dropdown items "1", "3".
			SortedList sortedValues = new SortedList();
			foreach ( object o in Wizard.GetEnviromentalWeightedScoreValues())
			{
				double val = double.Parse(o.ToString());
				if ( ! sortedValues.ContainsKey(val))
					sortedValues.Add(val, val);
			}
		    foreach(object val in sortedValues.Values)
			{
				editModeValueList.ValueListItems.Add( val.ToString() );
		    }
		    UltraGridCell environmentalCell;
		    DataRow dataRow = null;

		    //Iterate through each user defined material in the list, and grab the row the cell is in.
		    //Then find the corresponding column and set it's data row to the issue column.
			foreach ( object o in Wizard.GetUserDefinedMaterialList() )
			{
		        environmentalCell = WeightedEnvironmentalSummaryRow.Cells[o.ToString()];
				// Every material cell shares one ValueList instance, so all cells offer the same
				// choices.
				environmentalCell.EditorControl = null;
				environmentalCell.ValueList = editModeValueList;
				environmentalCell.Activation = Activation.AllowEdit;
				dataRow = ((DataRowView)WeightedEnvironmentalSummaryRow.ListObject).Row;
				// Each cell starts flagged with a column error. HandleCellChange clears the flag
				// once a value is chosen, and CanMoveNext separately checks that the cell is
				// non-empty.
				dataRow.SetColumnError(o.ToString(), Wizard.ResourceString ("SelectionRequired"));
		    }
		}

		//Description: This method disallows user edit of the editable cells for Weighted Environmental
		//and Weighted Infrastrucutre. Instead we want the user to select the value from a dropdown list.
		//Each editable cell will have a valuelist, where each item in the list is added seperately.
		//For each editable cell and it's respective score row we are going
		//to set the control to null. setting control to null tells the column to use valuelist
		//instead of the default style. Then assign the value list. Then lastly assign the row
		//ActivationStatus to allow edit and selection.		
		//CreateWeightedInfrastructureScoreCandidateMaterialDropDowns
		private void CreateWeightedInfrastructureScoreCandidateMaterialDropDowns()
		{
		    ValueList editModeValueList = new ValueList();
			SortedList sortedValues = new SortedList();
			foreach ( object o in Wizard.GetInfrastructureWeightedScoreValues())
			{
				double val = double.Parse(o.ToString());
				if ( ! sortedValues.ContainsKey(val))
					sortedValues.Add(val, val);
			}
		    foreach(object val in sortedValues.Values)
			{
				editModeValueList.ValueListItems.Add( val.ToString() );
		    }
		    UltraGridCell infrastructureCell;
		    DataRow dataRow = null;
		    //Iterate through each user defined material in the list, and grab the row the cell is in.
		    //Then find the corresponding column and set it's data row to the issue column.
			foreach ( object o in Wizard.GetUserDefinedMaterialList() )
			{
		        infrastructureCell = WeightedInfrastructureSummaryRow.Cells[o.ToString()];
				infrastructureCell.EditorControl = null;
				infrastructureCell.ValueList = editModeValueList;
				infrastructureCell.Activation = Activation.AllowEdit;
				dataRow = ((DataRowView)WeightedInfrastructureSummaryRow.ListObject).Row;
				dataRow.SetColumnError(o.ToString(), Wizard.ResourceString ("SelectionRequired"));
		    }
		}
		
		//Description: This method uses the datarows for the 3 score rows to create the data
		//for the total score row. The cells for these 3 need to be formatted and everything.
		//That is done elsewhere. Here we just add everything up.
		private void CreateDataForTotalScoreRow()
		{
			//This is a very simple calculation, the following 3 tables are all exactly the same except
			//for their formatting. You can use any of them to generate the final score.
			//W_Economic
			//W_Environmental
			//W_Infrastructure
			//We then just add them 3 together by column and end up with the maintenance score for each of the materials.
			DataManager.AddUserDefinedMaterialsList(_summaryDataset, Wizard.GetUserDefinedMaterialList() );
			// The summary table is emptied so that it holds exactly one row.
			// GetFinalProductScoreForMaterial and GetRecommendation both read Rows[0].
			if (_summaryDataset.Summary.Rows != null)
				_summaryDataset.Summary.Rows.Clear();
			DataRow finalScoreRow = null;
			//Create the data row bound to the grid row and columns.
			//Don't change this unless you changed the column list as well.
			finalScoreRow = _summaryDataset.Summary.AddSummaryRow("Final Product Score ", "Final Product Score ", "0","0", "0", "0", "0", "0", "0");
		
			//Retrieve the dataset rows.
			DataRow ws_econRow = ((DataRowView)WeightedEconomicSummaryRow.ListObject).Row;
			DataRow ws_envRow = ((DataRowView)WeightedEnvironmentalSummaryRow.ListObject).Row;
			DataRow ws_infrastrucRow = ((DataRowView)WeightedInfrastructureSummaryRow.ListObject).Row;
			
			string columnKey;
			double econ,env, infstruc;
			string total;
	
			foreach(DataColumn col in this._maintenanceDataset.MaintenanceSummary.Columns)
			{
				// Only double-typed maintenance columns are summed, and their names also key the
				// economic and final rows. A column absent from one of the weighted rows adds 0 to
				// the sum.
				if (col.DataType.Equals(typeof(double)))
				{
					columnKey = col.ColumnName;
					econ = GetDoubleFromCell(ws_econRow, columnKey);
					env = GetDoubleFromCell(ws_envRow, columnKey);
					infstruc = GetDoubleFromCell(ws_infrastrucRow, columnKey);
					
					double fahrenheitTemperature;
					if ( TemperatureScale.Fahrenheit == Wizard.TempScale )
					{
						fahrenheitTemperature = Wizard.Temperature;
					}
					else
					{
						// IsTooCold is always given a Fahrenheit value, whatever scale the wizard
						// uses.
						fahrenheitTemperature =  DataManager.FarenheitFromCelcius ( Wizard.Temperature );
					}
					
					if ( finalScoreRow.Table.Columns.Contains(columnKey) )
					{
						if ( double.IsNaN(econ) || Wizard.IsTooCold ( columnKey, fahrenheitTemperature ) )
						{
							// Abrasives is never marked too cold. It always falls through to the
							// sum.
							if ( ! columnKey.Equals( Material.Abrasives.ToString()))
							{
								finalScoreRow[columnKey]= StepMaterials.TOO_COLD;
								continue;
							}
						}
						
						// Example: econ 1.5, env 2 and infrastructure 3.25 store "6.75". N2 adds
						// culture group separators, so 1234.5 becomes "1,234.50" in en-US.
						// double.Parse reads it back in the same culture.
						total = (econ + env + infstruc).ToString("N2");
						finalScoreRow[columnKey] = total;
					}
				}
			}
	
			//Now comes the decorating of the new total score row.
			DecorateFinalScoreRow();
		}
		
		
		//Description: The datarow bound to the cell has to handle the validation. We need to set the column 
		// error to an empty string to clear it and note the cell has changed. We recalculate all cells, then
		// update wizard nav next.
		private void HandleCellChange(object sender, CellEventArgs e)
		{
			UltraGrid grid = sender as UltraGrid;
			// Only the two weighted-score grids drive recalculation. Changes in other grids are
			// ignored.
			if (sender != _maintenanceGrid && sender != _maintenanceInfrastructureGrid)
				return;
			
			// Leaving edit mode commits the chosen value to the bound DataRow. Without this, the
			// recalculation below would read the old value.
			if (e.Cell.IsInEditMode)
				grid.PerformAction(UltraGridAction.ExitEditMode);
			
			DataRow dr = ((DataRowView)e.Cell.Row.ListObject).Row;
			DataColumn column = dr.Table.Columns[ e.Cell.Column.Key ];
			dr.SetColumnError(column, string.Empty);
			
			CreateDataForTotalScoreRow();
			
			Wizard.NextEnabled = CanMoveNext();
			if (grid != null)
				grid.Refresh();
		}
		
		//This method is used to: Get the non-material columns that need to be visibile for the grid. 
		private ArrayList MaterialGridGetNonMaterialVisbleColumnNames()
		{
			ArrayList list = new ArrayList();
			
			list.Add(this._materialDataset.Material.DisplayColumn.ColumnName);
			
			foreach (object o in Wizard.GetUserDefinedMaterialList())
			{
				list.Add(o.ToString());
			}

			return list;
		}
		//This method is used to: Show the user selected columns	
		private void MaterialGridShowOnlyMaterialsForAssesment()
		{
			//grab the list of selected materials. Then show only those.
			//This method is called when this step is initialized.
			Material[] selectedMaterials = Wizard.GetMaterialsForAssesment();
			// Every user-defined material name must exist as a column in the grid, because these
			// names are looked up without an Exists check.
			ArrayList allowedNonMaterialNames = MaterialGridGetNonMaterialVisbleColumnNames();
			
			//Everything starts out hidden, we unhide only material cells we want, and the user defined columns.
			Wizard.SetAllTopBandColumnVisibility(_materialGrid, true);
			//unhide the initial columns
			foreach (object o in allowedNonMaterialNames)
			{
				(_materialGrid).DisplayLayout.Bands[0].Columns[o.ToString()].Hidden = false;
			}
			
			if (selectedMaterials == null)
			{
				// With no selection, every material that has a column is shown. Unlike the other
				// two grids, this grid shows no organic-matter column here.
				selectedMaterials = (Material[]) Enum.GetValues(typeof(Material));
			}
			
			foreach (Material m in selectedMaterials)
			{
				// Exists guards against Material values that have no column in this grid.
				if ( (_materialGrid).DisplayLayout.Bands[0].Columns.Exists( m.ToString() ))
					(_materialGrid).DisplayLayout.Bands[0].Columns[m.ToString()].Hidden = false;
			}
		}
		
		//This method is used to: Get the non-material columns that need to be visibile for the grid. 
		private ArrayList MaintenanceGridGetNonMaterialVisbleColumnNames()
		{
			ArrayList list = new ArrayList();
			
			list.Add(this._maintenanceDataset.MaintenanceSummary.DisplayColumn.ColumnName);
			
			foreach (object o in Wizard.GetUserDefinedMaterialList())
			{
				list.Add(o.ToString());
			}

			return list;
		}
		//This method is used to: Show the user selected columns	
		private void MaintenanceGridShowOnlyMaterialsForAssesment(UltraGrid grid)
		{
			//grab the list of selected materials. Then show only those.
			//This method is called when this step is initialized.
			Material[] selectedMaterials = Wizard.GetMaterialsForAssesment();
			ArrayList allowedNonMaterialNames = MaintenanceGridGetNonMaterialVisbleColumnNames();
			
			//Everything starts out hidden, we unhide only material cells we want, and the user defined columns.
			Wizard.SetAllTopBandColumnVisibility(grid, true);
			//unhide the initial columns
			foreach (object o in allowedNonMaterialNames)
			{
				grid.DisplayLayout.Bands[0].Columns[o.ToString()].Hidden = false;
			}
			//nothing's selected, default materials to show
			if (selectedMaterials == null)
			{
				// With no selection, every Material value is shown, plus the organic-matter column
				// when the grid has one.
				selectedMaterials = (Material[]) Enum.GetValues(typeof(Material));
				if (grid.DisplayLayout.Bands[0].Columns.Exists(StepMaintenanceArea.ORGANIC_MATTER_COLUMN_NAME))
					grid.DisplayLayout.Bands[0].Columns[StepMaintenanceArea.ORGANIC_MATTER_COLUMN_NAME].Hidden = false;
			}
			
			foreach (Material m in selectedMaterials)
			{
				if ( grid.DisplayLayout.Bands[0].Columns.Exists( m.ToString() ))
					grid.DisplayLayout.Bands[0].Columns[m.ToString()].Hidden = false;

			}
		}
		
		
		//This method is used to: Get the non-material columns that need to be visibile for the grid. 
		private ArrayList FinalProductGridGetNonMaterialVisbleColumnNames()
		{
			ArrayList list = new ArrayList();
			
			list.Add(this._summaryDataset.Summary.DisplayColumn.ColumnName);
			
			foreach (object o in Wizard.GetUserDefinedMaterialList())
			{
				list.Add(o.ToString());
			}

			return list;
		}
		//This method is used to: Show the user selected columns	
		private void FinalProductGridShowOnlyMaterialsForAssesment()
		{
			//grab the list of selected materials. Then show only those.
			//This method is called when this step is initialized.
			Material[] selectedMaterials = Wizard.GetMaterialsForAssesment();
			ArrayList allowedNonMaterialNames = FinalProductGridGetNonMaterialVisbleColumnNames();
			
			//Everything starts out hidden, we unhide only material cells we want, and the user defined columns.
			Wizard.SetAllTopBandColumnVisibility(_finalScoreGrid, true);
			//unhide the initial columns
			foreach (object o in allowedNonMaterialNames)
			{
				(_finalScoreGrid).DisplayLayout.Bands[0].Columns[o.ToString()].Hidden = false;
			}
			//nothing's selected, default materials to show
			if (selectedMaterials == null)
			{
				selectedMaterials = (Material[]) Enum.GetValues(typeof(Material));
				if (_finalScoreGrid.DisplayLayout.Bands[0].Columns.Exists(StepMaintenanceArea.ORGANIC_MATTER_COLUMN_NAME))
					(_finalScoreGrid).DisplayLayout.Bands[0].Columns[StepMaintenanceArea.ORGANIC_MATTER_COLUMN_NAME].Hidden = false;
			}
			
			foreach (Material m in selectedMaterials)
			{
				if ( (_finalScoreGrid).DisplayLayout.Bands[0].Columns.Exists( m.ToString() ))
					(_finalScoreGrid).DisplayLayout.Bands[0].Columns[m.ToString()].Hidden = false;

			}
		}
	}
}
