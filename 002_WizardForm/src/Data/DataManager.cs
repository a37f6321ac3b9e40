/*
 * Builds and keeps up the DataSet tables behind the wizard: objectives, materials, phase data,
 * maintenance ratings, strategies and summary columns. Fixed rows come from enum members. Each
 * member's name serves as the key and is passed through StringResources for display text, and the
 * numbers and indicators come from switch statements and literal row arguments. User-defined
 * materials are added as extra columns named after the items of a caller's list; in phase data
 * each name needs three columns formed with the BC, EC and MP suffixes. Phase rows combine
 * caller-supplied BC values with the per-temperature EC tables, so the temperature bounds, the
 * column order and those tables must stay in step.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Collections;
using TordaRia.Obvotra.Data.Conditions;

namespace TordaRia.Obvotra.Data
{
	public class DataManager
	{
		/// <summary>
		/// Joins two indicator letters into one strategy cell, producing "P,S".
		/// </summary>
		private static string COMMA = ",";
		/// <summary>
		/// Links a material name to its phase-data suffix. It is also the character searched for
		/// when a column name is split back into a material name, so suffixes must stay after the
		/// last underscore.
		/// </summary>
		private static string UNDERSCORE = "_";
		/// <summary>
		/// Written into a saturated concentration cell instead of a number when the lookup returns
		/// NaN; among the listed materials only Abrasives does.
		/// </summary>
		public static string NA_VALUE = "N/A";

		/// <summary>
		/// Appended to a material name to form its three phase-data column names, for example NaCl
		/// gives NaCl_BC, NaCl_EC and NaCl_MP.
		/// </summary>
		public static string PHASE_DATA_BC_EXTENSION = UNDERSCORE + "BC";
		public static string PHASE_DATA_EC_EXTENSION = UNDERSCORE + "EC";
		public static string PHASE_DATA_MP_EXTENSION = UNDERSCORE + "MP";

		/// <summary>
		/// Warmest Fahrenheit row of the phase data, included. FarenheitFromCelcius also uses it as
		/// the upper cap of its result.
		/// </summary>
		public static int MAX_TEMP = 30;
		/// <summary>
		/// Excluded lower bound of the phase-data loop, so the coldest row is -76, which is the
		/// coldest temperature any EC table lists.
		/// </summary>
		public static int MIN_TEMP = -77;

		/// <summary>
		/// Every member is static, so an instance carries nothing and is not needed to call them.
		/// </summary>
		public DataManager()
		{
		}


		/// <summary>
		/// Appends objective rows without clearing the tables, so each call adds a further full set
		/// to the same dataset.
		/// </summary>
		public static void PopulateObjectivesDataset(ObjectivesDataset ds)
		{
			AddObjectivesRows( ds );
		}

		/// <summary>
		/// For each Objective it scans every OperationalObjective and adds those whose parent is
		/// that objective, passing objRow so each child row is linked to its parent row.
		/// ParentObjective returns exactly one objective per member, so each operational objective
		/// is added once, under one parent. The child's last column starts at 0.
		/// </summary>
		private static void AddObjectivesRows(ObjectivesDataset ds)
		{
			Objective[] objectives = (Objective[])Enum.GetValues(typeof(Objective));
			OperationalObjective[] operationalObjectives = (OperationalObjective[])Enum.GetValues(typeof(OperationalObjective));

			ObjectivesDataset.ObjectivesRow objRow;
			foreach( Objective obj in objectives )
			{
				// Arguments in order: localized text, enum name as key, minimum priority percent,
				// length of the enum name (4 for Cost), and sort order.
				objRow = ds.Objectives.AddObjectivesRow( StringResources.ResourceString( obj.ToString() ), obj.ToString(), MinimumPriorityPercent( obj ), obj.ToString().Length, SortOrderForObjective( obj ) );

				// add operational objectives
				foreach( OperationalObjective operationalObj in operationalObjectives )
				{
					if( ParentObjective( operationalObj ) == obj )
					{
						ds.OperationalObjectives.AddOperationalObjectivesRow( StringResources.ResourceString( operationalObj.ToString() ), objRow, operationalObj.ToString(), 0 );
					}
				}
			}

			// add the 'Performance Summary' and 'Blank Space' row now
			ds.Objectives.AddObjectivesRow( String.Empty, Guid.NewGuid().ToString(), 0, 0, 0 );
			// This row and the one before take a fresh Guid string as their name, so their keys
			// differ from each other and from the enum names. Their sort orders, 0 and 2, place
			// one before Cost (1) and the other between Cost and Performance (3), both ahead of
			// the remaining objectives at 100.
			ds.Objectives.AddObjectivesRow( String.Empty, Guid.NewGuid().ToString(), 0, 0, 2 );
		}

		/// <summary>
		/// The gaps at 0 and 2 are left for the two spacer rows; all members without a case share
		/// 100 and so have no defined order among themselves here.
		/// </summary>
		private static int SortOrderForObjective(Objective objective)
		{
			switch( objective )
			{
				case Objective.Cost:
					return 1;

				case Objective.Performance:
					return 3;

				default:
					return 100;
			}
		}

		/// <summary>
		/// Six members map to EnvironmentalImpact and four to InfrastructureImpact. Anything else,
		/// including any member added to the enum later, falls through to Cost, and
		/// AddObjectivesRows then lists it under Cost.
		/// </summary>
		public static Objective ParentObjective(OperationalObjective operationalObj)
		{
			switch( operationalObj )
			{
				case OperationalObjective.AquaticLife:
				case OperationalObjective.DrinkingWater:
				case OperationalObjective.AirQuality:
				case OperationalObjective.Vegetation:
				case OperationalObjective.Soil:
				case OperationalObjective.TerrestrialFauna:
					return Objective.EnvironmentalImpact;

				case OperationalObjective.Vehicles:
				case OperationalObjective.MetalInfrastructure:
				case OperationalObjective.ConcreteDegration:
				case OperationalObjective.ConcreteCorrosion:
					return Objective.InfrastructureImpact;

				default:
					return Objective.Cost;
			}
		}

		/// <summary>
		/// Only Performance gets a non-zero minimum, 25.0; the value is stored in each objective
		/// row's priority column.
		/// </summary>
		public static double MinimumPriorityPercent(Objective objective)
		{
			switch( objective )
			{
				case Objective.Performance:
					return 25.0;

				default:
					return 0;
			}
		}

		#region Material Dataset

		/// <summary>
		/// Appends one Material row per MaterialInformation member and then one per
		/// MaterialInformationSummary member. Value cells start empty, except in the saturated
		/// concentration row.
		/// </summary>
		public static void PopulateMaterialDataset(MaterialDataset ds)
		{
			AddMaterialRows( ds );
		}

		/// <summary>
		/// Adds a string column named after the material. DataColumnCollection.Add throws
		/// DuplicateNameException if a column of that name already exists.
		/// </summary>
		public static void AddUserDefinedMaterial(MaterialDataset ds, string materialName)
		{
			ds.Material.Columns.Add( materialName, typeof(string) );
		}

		/// <summary>
		/// Remove throws ArgumentException if the table has no column of that name.
		/// </summary>
		public static void RemoveUserDefinedMaterial(MaterialDataset ds, string materialName)
		{
			ds.Material.Columns.Remove( materialName );
		}

		private static void AddMaterialRows(MaterialDataset ds)
		{
			MaterialInformation[] materialInformation = (MaterialInformation[])Enum.GetValues(typeof(MaterialInformation));

			MaterialDataset.MaterialRow materialInfoRow;
			foreach( MaterialInformation matInfo in materialInformation )
			{
				// The six string.Empty arguments fill the value cells, and the final argument is
				// the row's sort order.
				materialInfoRow = ds.Material.AddMaterialRow( StringResources.ResourceString( matInfo.ToString() ), matInfo.ToString(), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, SortOrderForMaterialInformation( matInfo ) );

				// Only the SaturatedConcentration row gets defaults. They are written into the row
				// just added, so that row's cells are filled at creation.
				if( matInfo == MaterialInformation.SaturatedConcentration )
				{
					AddDefaultSaturatedConcentrations( materialInfoRow );
				}
			}

			// Summary rows share the table and the sort scale with the information rows, so a sort
			// interleaves them: Matrix, Purity, Moisture and Concentration (-1),
			// PurityConcentration (0), CostPerTonne (1), PurchasePricePerDryPound (2),
			// MeltingPotential (3), MPDividedByPurchasePricePerDryPound (4), then everything else
			// at 100.
			MaterialInformationSummary[] materialInformationSummary = (MaterialInformationSummary[])Enum.GetValues(typeof(MaterialInformationSummary));
			foreach( MaterialInformationSummary matSummaryInfo in materialInformationSummary )
			{
				ds.Material.AddMaterialRow( StringResources.ResourceString( matSummaryInfo.ToString() ), matSummaryInfo.ToString(), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, SortOrderForMaterialInfoSummary( matSummaryInfo ) );
			}
		}

		/// <summary>
		/// Writes one cell per Material member, found by the member's name, so the Material table
		/// needs a column for each. Columns[name] returns null for a missing name, and reading
		/// Ordinal on it then throws NullReferenceException.
		/// </summary>
		private static void AddDefaultSaturatedConcentrations(MaterialDataset.MaterialRow matRow)
		{
			Material[] materials = (Material[])Enum.GetValues(typeof(Material));

			int ordinalPos;
			double satConc;
			foreach( Material m in materials )
			{
				ordinalPos = matRow.Table.Columns[m.ToString()].Ordinal;
				satConc = GetMaterialDefaultSaturatedConcentration( m );

				// NaN becomes the N/A text; any other value, including the 0 default, is assigned
				// as a number (for example 26 for NaCl).
				if( !Double.IsNaN( satConc ) )
				{
					matRow[ordinalPos] = satConc;
				}
				else
				{
					matRow[ordinalPos] = NA_VALUE;
				}
			}
		}

		/// <summary>
		/// Fixed defaults per material. Abrasives returns NaN so its cell shows N/A, while any
		/// member without a case gets 0 rather than N/A.
		/// </summary>
		private static double GetMaterialDefaultSaturatedConcentration(Material m)
		{
			switch( m )
			{
				case Material.Abrasives:
					return Double.NaN;

				case Material.CaCl2:
					return 43;

				case Material.CMA:
					return 30;

				case Material.KA:
					return 72;

				case Material.MgCl2:
					return 35;

				case Material.NaCl:
					return 26;

				default:
					return 0;
			}
		}

		/// <summary>
		/// These values sit on the same numeric scale as SortOrderForMaterialInfoSummary, so
		/// changing either set moves the rows of the other kind around them.
		/// </summary>
		private static int SortOrderForMaterialInformation(MaterialInformation materialInformation)
		{
			switch( materialInformation )
			{
				case MaterialInformation.Matrix:
				case MaterialInformation.Purity:
				case MaterialInformation.Moisture:
				case MaterialInformation.Concentration:
					return -1;

				case MaterialInformation.CostPerTonne:
					return 1;

				default:
					return 100;
			}
		}

		/// <summary>
		/// Value 1 is skipped because CostPerTonne holds it, which puts that row between
		/// PurityConcentration and PurchasePricePerDryPound.
		/// </summary>
		private static int SortOrderForMaterialInfoSummary(MaterialInformationSummary materialSummaryInfo)
		{
			switch( materialSummaryInfo )
			{
				case MaterialInformationSummary.PurityConcentration:
					return 0;

				case MaterialInformationSummary.PurchasePricePerDryPound:
					return 2;

				case MaterialInformationSummary.MeltingPotential:
					return 3;

				case MaterialInformationSummary.MPDividedByPurchasePricePerDryPound:
					return 4;

				default:
					return 100;
			}
		}

		#endregion

		#region PhaseData Dataset

		/// <summary>
		/// Returns true only when every listed material has a phase column and the table holds no
		/// user-material column for a name missing from the list. A null dataset, a null list or an
		/// empty list all return false, so an empty list is never reported as up to date, even for
		/// a table with no user columns.
		/// </summary>
		public static bool IsUserMaterialListIsUpToDate(PhaseDataDataset ds, ArrayList userMaterialNames)
		{
			if( ds == null || userMaterialNames == null || userMaterialNames.Count == 0 )
			{
				return false;
			}

			// first check to make sure that all the user defined materials are in the PhaseData table
			foreach( object o in userMaterialNames )
			{
				// Only the _BC column is tested for each name, so a material whose _EC or _MP
				// column is absent still passes this step.
				if( !ds.PhaseData.Columns.Contains( o.ToString() + PHASE_DATA_BC_EXTENSION ) )
				{
					return false;
				}
			}

			StringCollection basePhaseDataColumnNames = GetBasePhaseDataColumnNames();
			string colName;
			int pos;

			// now check to make sure that we don't have any user materials in the PhaseData table that aren't in the userMaterialNames list
			foreach( DataColumn dc in ds.PhaseData.Columns )
			{
				// Any column not in the fixed schema is treated as belonging to a user material.
				if( !basePhaseDataColumnNames.Contains( dc.ColumnName ) )
				{
					colName = dc.ColumnName;
					// Splitting at the last underscore keeps names that contain underscores
					// intact: "Road_Salt_EC" yields "Road_Salt". A column with no underscore is
					// compared whole.
					pos = dc.ColumnName.LastIndexOf( UNDERSCORE );

					if( pos != -1 )
					{
						colName = colName.Substring( 0, pos );
					}

					// ArrayList.Contains compares with Equals, so an item matches only if it
					// equals the trimmed string, as a string item holding the same text does.
					if( !userMaterialNames.Contains( colName ) )
					{
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Lists the fixed-schema column names: three suffixed names for every Material member,
		/// Abrasives included, and one name per TemperatureScale member. Callers use it to tell
		/// user-material columns apart. A new collection is built on each call, so changes to it do
		/// not carry over.
		/// </summary>
		public static StringCollection GetBasePhaseDataColumnNames()
		{
			Material[] materials = (Material[])Enum.GetValues(typeof(Material));
			TemperatureScale[] temperatureScales = (TemperatureScale[])Enum.GetValues(typeof(TemperatureScale));

			StringCollection sc = new StringCollection();

			foreach( Material m in materials )
			{
				sc.Add( m.ToString() + PHASE_DATA_BC_EXTENSION );
				sc.Add( m.ToString() + PHASE_DATA_EC_EXTENSION );
				sc.Add( m.ToString() + PHASE_DATA_MP_EXTENSION );
			}

			foreach( TemperatureScale ts in temperatureScales )
			{
				sc.Add( ts.ToString() );
			}

			return sc;
		}


		/// <summary>
		/// Makes the PhaseData columns match the list. It first adds any missing BC, EC and MP
		/// double columns for each name, then drops every user-material column whose base name is
		/// not in the list. There is no null check: a null dataset or list throws
		/// NullReferenceException. An empty list removes all user-material columns.
		/// </summary>
		public static void SynchronizeUserDefinedMaterialsList(PhaseDataDataset ds, ArrayList userMaterialNames)
		{
			// go ahead and create the material columns if they don't already exist
			foreach( object o in userMaterialNames )
			{
				// Each suffix is checked on its own, so a partly created set of three is completed
				// without duplicating the columns that already exist.
				if( !ds.PhaseData.Columns.Contains( o.ToString() + PHASE_DATA_BC_EXTENSION ) )
				{
					ds.PhaseData.Columns.Add( o.ToString() + PHASE_DATA_BC_EXTENSION, typeof(double) );
				}
				if( !ds.PhaseData.Columns.Contains( o.ToString() + PHASE_DATA_EC_EXTENSION ) )
				{
					ds.PhaseData.Columns.Add( o.ToString() + PHASE_DATA_EC_EXTENSION, typeof(double) );
				}
				if( !ds.PhaseData.Columns.Contains( o.ToString() + PHASE_DATA_MP_EXTENSION ) )
				{
					ds.PhaseData.Columns.Add( o.ToString() + PHASE_DATA_MP_EXTENSION, typeof(double) );
				}
			}

			// now remove columns from PhaseData that have been deleted
			StringCollection basePhaseDataColumnNames = GetBasePhaseDataColumnNames();
			// Columns are collected first and removed after the loop, because removing from the
			// collection while foreach enumerates it throws InvalidOperationException.
			ArrayList columnsToRemove = new ArrayList();

			string colName;
			int pos;

			foreach( DataColumn dc in ds.PhaseData.Columns )
			{
				if( !basePhaseDataColumnNames.Contains( dc.ColumnName ) )
				{
					colName = dc.ColumnName;
					// This is the same last-underscore split as in IsUserMaterialListIsUpToDate,
					// so the two methods agree on which columns are in excess.
					pos = dc.ColumnName.LastIndexOf( UNDERSCORE );

					if( pos != -1 )
					{
						colName = colName.Substring( 0, pos );
					}

					if( !userMaterialNames.Contains( colName ) )
					{
						columnsToRemove.Add( dc );
					}
				}
			}

			if( columnsToRemove.Count > 0 )
			{
				foreach( object o in columnsToRemove )
				{
					ds.PhaseData.Columns.Remove( (DataColumn)o );
				}
			}
		}

		#endregion

		#region Maintenance Dataset

		/// <summary>
		/// Reads the names from a newly built MaintenanceDataset, so the result is the design-time
		/// schema of MaintenanceSummary and never includes columns added at run time to some other
		/// instance.
		/// </summary>
		public static StringCollection GetMaintenanceDataColumnNames()
		{
			MaintenanceDataset ds = new MaintenanceDataset();
			StringCollection sc = new StringCollection();

			foreach( DataColumn dc in ds.MaintenanceSummary.Columns )
			{
				sc.Add( dc.ColumnName );
			}

			return sc;
		}

		/// <summary>
		/// Adds a double column to MaintenanceSummary for each missing name. Existing columns are
		/// left as they are, and no column is removed, so names dropped from the list keep their
		/// columns.
		/// </summary>
		public static void AddUserDefinedMaterialsList(MaintenanceDataset ds, ArrayList userMaterialNames)
		{
			// go ahead and create the material columns if they don't already exist
			foreach( object o in userMaterialNames )
			{
				if( !ds.MaintenanceSummary.Columns.Contains( o.ToString() ) )
				{
					ds.MaintenanceSummary.Columns.Add( o.ToString(), typeof(double) );
				}
			}
		}


		#endregion

		#region Shared Code: Temperature conversion routines

		/// <summary>
		/// Done entirely in double arithmetic; for example 14°F gives (14 - 32) * 5 / 9 = -10°C.
		/// </summary>
		public static double CelciusFromFarenheit(double tempInFarenheit)
		{
			return( (tempInFarenheit - 32) * 5 / 9 );
		}

		/// <summary>
		/// The result is capped at MAX_TEMP, with no lower bound: 0°C gives 32°F, which becomes 30,
		/// while -10°C gives 14 unchanged.
		/// </summary>
		public static double FarenheitFromCelcius(double tempInCelcius)
		{
			double tempInFarenheit = tempInCelcius * 9 / 5 + 32;

			return( tempInFarenheit > MAX_TEMP ? MAX_TEMP : tempInFarenheit );
		}

		#endregion

		#region PhaseData Dataset

		/// <summary>
		/// Rebuilds PhaseData with one row per whole degree Fahrenheit from MAX_TEMP down to
		/// MIN_TEMP + 1, which is 107 rows with the default bounds. Each row holds both
		/// temperatures and, per material, BC, EC and MP. bcValues must hold a boxed double under
		/// every material name except Abrasives: a missing key unboxes null and throws
		/// NullReferenceException, and a boxed int throws InvalidCastException.
		/// </summary>
		public static void PopulatePhaseDataset(PhaseDataDataset ds, Hashtable bcValues)
		{
			// Removes the earlier rows and commits the table, so only the rows added below are
			// pending as changes.
			ds.PhaseData.Rows.Clear();
			ds.PhaseData.AcceptChanges();

			Material[] materials = (Material[])Enum.GetValues(typeof(Material));

			for( int t = MAX_TEMP; t > MIN_TEMP; t-- )
			{
				// Sized to the full column count. Cells of user-material columns added after the
				// base columns get no value here and stay null in the array.
				object[] rowData = new object[ds.PhaseData.Columns.Count];
				rowData[ds.PhaseData.FahrenheitColumn.Ordinal] = t;
				rowData[ds.PhaseData.CelsiusColumn.Ordinal] = CelciusFromFarenheit( t );

				// Material values are placed by position. The first slot is one past the Celsius
				// column, and each material except Abrasives takes three consecutive slots (BC,
				// EC, MP) in enum order. The table's column order must match: with Celsius at
				// ordinal 1, the first material fills ordinals 2, 3 and 4.
				int matIndex = 1;
				int matDataStartPos = ds.PhaseData.CelsiusColumn.Ordinal;
				double bcPercent;
				double ecPercent;
				double mP;

				foreach( Material m in materials )
				{
					// Abrasives is skipped and takes no slots in the row.
					if( m != Material.Abrasives )
					{
						bcPercent = (double)bcValues[m.ToString()];
						ecPercent = GetECPercentForMaterial( m, t );
						rowData[matDataStartPos+matIndex++] = bcPercent;

						// A temperature outside a material's EC table yields NaN, which is stored
						// as DBNull so the cell reads as empty.
						if( Double.IsNaN( ecPercent ) )
						{
							rowData[matDataStartPos+matIndex++] = DBNull.Value;
						}
						else
						{
							rowData[matDataStartPos+matIndex++] = ecPercent;
						}

						// For example, bc 23 with ec 9.6 (NaCl at 20°F) gives 23 / 9.6 - 1 ≈ 1.40.
						mP = GetMP( bcPercent, ecPercent );

						if( Double.IsNaN( mP ) )
						{
							rowData[matDataStartPos+matIndex++] = DBNull.Value;
						}
						else
						{
							rowData[matDataStartPos+matIndex++] = mP;
						}
					}
				}

				ds.PhaseData.Rows.Add( rowData );
			}
		}

		/// <summary>
		/// Returns bc divided by ec, minus one. A NaN ec carries through the division to a NaN
		/// result, which PopulatePhaseDataset stores as DBNull.
		/// </summary>
		private static double GetMP(double bc, double ec)
		{
			if( bc == Double.NaN || ec == Double.NaN )
			{
				return Double.NaN;
			}

			return( bc/ec - 1 );
		}

		/// <summary>
		/// Gives a fixed BC percentage for five materials and 0 for any other member.
		/// </summary>
		private static double GetBCPercentForMaterial(Material material)
		{
			switch( material )
			{
				case Material.NaCl:
					return 23;

				case Material.MgCl2:
					return 30;

				case Material.KA:
					return 50;

				case Material.CMA:
					return 25;

				case Material.CaCl2:
					return 32;

				default:
					return 0;
			}
		}

		/// <summary>
		/// Looks up the EC value by exact whole degree Fahrenheit, with no interpolation between
		/// entries. Each material's table runs from 30 down to its own lowest entry, and any
		/// temperature outside that range returns NaN. A material with no table, Abrasives among
		/// them, always gets NaN.
		/// </summary>
		private static double GetECPercentForMaterial(Material material, int farenheit)
		{
			switch( material )
			{
				// NaCl entries run from 30 down to -6.
				case Material.NaCl:
				{
					switch( farenheit )
					{
						case 30:
							return 2.0;

						case 29:
							return 3.0;

						case 28:
							return 4.0;

						case 27:
							return 5.0;

						case 26:
							return 6.0;

						case 25:
							return 7.0;

						case 24:
							return 7.5;

						case 23:
							return 8.0;

						case 22:
							return 8.5;

						case 21:
							return 9.0;

						case 20:
							return 9.6;

						case 19:
							return 10.3;

						case 18:
							return 10.9;

						case 17:
							return 11.4;

						case 16:
							return 11.9;

						case 15:
							return 12.4;

						case 14:
							return 12.9;

						case 13:
							return 13.4;

						case 12:
							return 14.2;

						case 11:
							return 14.8;

						case 10:
							return 15.3;

						case 9:
							return 15.8;

						case 8:
							return 16.4;

						case 7:
							return 17;

						case 6:
							return 17.5;

						case 5:
							return 18;

						case 4:
							return 18.5;

						case 3:
							return 18.9;

						case 2:
							return 19.4;

						case 1:
							return 19.8;

						case 0:
							return 20.3;

						case -1:
							return 20.7;

						case -2:
							return 21.2;

						case -3:
							return 21.6;

						case -4:
							return 22;

						case -5:
							return 22.8;

						case -6:
							return 23.3;
					}

					// no data for higher or lower temperatures
					return Double.NaN;
				}
				// CaCl2 entries run from 30 down to -59, the widest range after KA.
				case Material.CaCl2:
				{
					switch( farenheit )
					{
						case 30:
							return 2.0;

						case 29:
							return 3.0;

						case 28:
							return 4.0;

						case 27:
							return 5.0;

						case 26:
							return 5.7;

						case 25:
							return 6.4;

						case 24:
							return 7.0;

						case 23:
							return 8.0;

						case 22:
							return 9.0;

						case 21:
							return 9.5;

						case 20:
							return 10.0;

						case 19:
							return 10.5;

						case 18:
							return 11.0;

						case 17:
							return 11.5;

						case 16:
							return 12.0;

						case 15:
							return 12.5;

						case 14:
							return 13.0;

						case 13:
							return 13.5;

						case 12:
							return 14.0;

						case 11:
							return 14.5;

						case 10:
							return 15.3;

						case 9:
							return 15.6;

						case 8:
							return 16.0;

						case 7:
							return 16.3;

						case 6:
							return 16.7;

						case 5:
							return 17.0;

						case 4:
							return 17.3;

						case 3:
							return 17.8;

						case 2:
							return 18.2;

						case 1:
							return 18.5;

						case 0:
							return 18.7;

						case -1:
							return 19.0;

						case -2:
							return 19.3;

						case -3:
							return 19.7;

						case -4:
							return 20.0;

						case -5:
							return 20.3;

						case -6:
							return 20.5;

						case -7:
							return 20.8;

						case -8:
							return 21.0;

						case -9:
							return 21.3;

						case -10:
							return 21.5;

						case -11:
							return 21.8;

						case -12:
							return 22.0;

						case -13:
							return 22.3;

						case -14:
							return 22.5;

						case -15:
							return 22.8;

						case -16:
							return 23.0;

						case -17:
							return 23.3;

						case -18:
							return 23.5;

						case -19:
							return 23.8;

						case -20:
							return 24.0;

						case -21:
							return 24.2;

						case -22:
							return 24.4;

						case -23:
							return 24.6;

						case -24:
							return 24.8;

						case -25:
							return 25.0;

						case -26:
							return 25.2;

						case -27:
							return 25.3;

						case -28:
							return 25.5;

						case -29:
							return 25.7;

						case -30:
							return 25.8;

						case -31:
							return 26.0;

						case -32:
							return 26.2;

						case -33:
							return 26.3;

						case -34:
							return 26.5;

						case -35:
							return 26.6;

						case -36:
							return 26.8;

						case -37:
							return 26.9;

						case -38:
							return 27.1;

						case -39:
							return 27.2;

						case -40:
							return 27.4;

						case -41:
							return 27.5;

						case -42:
							return 27.6;

						case -43:
							return 27.8;

						case -44:
							return 27.9;

						case -45:
							return 28.1;

						case -46:
							return 28.2;

						case -47:
							return 28.3;

						case -48:
							return 28.4;

						case -49:
							return 28.6;

						case -50:
							return 28.7;

						case -51:
							return 28.7;

						case -52:
							return 28.8;

						case -53:
							return 28.9;

						case -54:
							return 29.1;

						case -55:
							return 29.2;

						case -56:
							return 29.3;

						case -57:
							return 29.4;

						case -58:
							return 29.5;

						case -59:
							return 29.6;
					}

					// no data for higher or lower temperatures
					return Double.NaN;
				}
				// MgCl2 entries run from 30 down to -25.
				case Material.MgCl2:
				{
					switch( farenheit )
					{
						case 30:
							return 1.7;

						case 29:
							return 2.6;

						case 28:
							return 3.5;

						case 27:
							return 4.4;

						case 26:
							return 5.3;

						case 25:
							return 6.0;

						case 24:
							return 6.7;

						case 23:
							return 7.3;

						case 22:
							return 8.1;

						case 21:
							return 8.6;

						case 20:
							return 9.0;

						case 19:
							return 9.5;

						case 18:
							return 10.0;

						case 17:
							return 10.4;

						case 16:
							return 10.8;

						case 15:
							return 11.1;

						case 14:
							return 11.4;

						case 13:
							return 11.9;

						case 12:
							return 12.3;

						case 11:
							return 12.7;

						case 10:
							return 13.1;

						case 9:
							return 13.4;

						case 8:
							return 13.7;

						case 7:
							return 13.9;

						case 6:
							return 14.2;

						case 5:
							return 14.5;

						case 4:
							return 14.8;

						case 3:
							return 15.2;

						case 2:
							return 15.5;

						case 1:
							return 15.8;

						case 0:
							return 16.1;

						case -1:
							return 16.3;

						case -2:
							return 16.6;

						case -3:
							return 16.8;

						case -4:
							return 17.1;

						case -5:
							return 17.4;

						case -6:
							return 17.6;

						case -7:
							return 17.8;

						case -8:
							return 18.1;

						case -9:
							return 18.3;

						case -10:
							return 18.5;

						case -11:
							return 18.7;

						case -12:
							return 19.0;

						case -13:
							return 19.2;

						case -14:
							return 19.4;

						case -15:
							return 19.6;

						case -16:
							return 19.8;

						case -17:
							return 20.0;

						case -18:
							return 20.2;

						case -19:
							return 20.4;

						case -20:
							return 20.6;

						case -21:
							return 20.8;

						case -22:
							return 20.9;

						case -23:
							return 21.1;

						case -24:
							return 21.6;

						case -25:
							return 22;
					}
						// no data for higher or lower temperatures
					return Double.NaN;
				}
				// KA has the widest range, from 30 down to -76, which matches the coldest row
				// PopulatePhaseDataset produces.
				case Material.KA:
				{
					switch( farenheit )
					{
						case 30:
							return 5.0;

						case 29:
							return 6.0;

						case 28:
							return 7.0;

						case 27:
							return 8.0;

						case 26:
							return 9.0;

						case 25:
							return 10.0;

						case 24:
							return 11.0;

						case 23:
							return 12.0;

						case 22:
							return 13.0;

						case 21:
							return 13.5;

						case 20:
							return 14.0;

						case 19:
							return 15.0;

						case 18:
							return 16.0;

						case 17:
							return 16.5;

						case 16:
							return 17.0;

						case 15:
							return 17.5;

						case 14:
							return 18.0;

						case 13:
							return 19.0;

						case 12:
							return 19.5;

						case 11:
							return 20.0;

						case 10:
							return 20.5;

						case 9:
							return 21.0;

						case 8:
							return 21.5;

						case 7:
							return 22.0;

						case 6:
							return 22.5;

						case 5:
							return 23.0;

						case 4:
							return 23.5;

						case 3:
							return 24.0;

						case 2:
							return 24.5;

						case 1:
							return 25.0;

						case 0:
							return 25.5;

						case -1:
							return 25.9;

						case -2:
							return 26.3;

						case -3:
							return 27.7;

						case -4:
							return 28.1;

						case -5:
							return 28.6;

						case -6:
							return 29.0;

						case -7:
							return 28.4;

						case -8:
							return 28.8;

						case -9:
							return 29.2;

						case -10:
							return 29.6;

						case -11:
							return 30.0;

						case -12:
							return 30.4;

						case -13:
							return 30.7;

						case -14:
							return 31.1;

						case -15:
							return 31.5;

						case -16:
							return 31.8;

						case -17:
							return 32.2;

						case -18:
							return 32.6;

						case -19:
							return 32.9;

						case -20:
							return 33.3;

						case -21:
							return 33.6;

						case -22:
							return 34.0;

						case -23:
							return 34.3;

						case -24:
							return 34.7;

						case -25:
							return 35.0;

						case -26:
							return 35.3;

						case -27:
							return 35.7;

						case -28:
							return 36.0;

						case -29:
							return 36.3;

						case -30:
							return 36.7;

						case -31:
							return 37.0;

						case -32:
							return 37.3;

						case -33:
							return 37.7;

						case -34:
							return 38.0;

						case -35:
							return 38.3;

						case -36:
							return 38.7;

						case -37:
							return 39.0;

						case -38:
							return 39.3;

						case -39:
							return 39.7;

						case -40:
							return 40.0;

						case -41:
							return 40.3;

						case -42:
							return 40.6;

						case -43:
							return 40.9;

						case -44:
							return 41.3;

						case -45:
							return 41.6;

						case -46:
							return 41.9;

						case -47:
							return 42.2;

						case -48:
							return 42.5;

						case -49:
							return 42.8;

						case -50:
							return 43.1;

						case -51:
							return 43.4;

						case -52:
							return 43.8;

						case -53:
							return 44.1;

						case -54:
							return 44.4;

						case -55:
							return 44.7;

						case -56:
							return 45.0;

						case -57:
							return 45.3;

						case -58:
							return 45.5;

						case -59:
							return 45.8;

						case -60:
							return 46.0;

						case -61:
							return 46.3;

						case -62:
							return 46.5;

						case -63:
							return 46.8;

						case -64:
							return 47.0;

						case -65:
							return 47.3;

						case -66:
							return 47.5;

						case -67:
							return 47.8;

						case -68:
							return 48.0;

						case -69:
							return 48.3;

						case -70:
							return 48.5;

						case -71:
							return 48.8;

						case -72:
							return 49.0;

						case -73:
							return 49.3;

						case -74:
							return 49.5;

						case -75:
							return 49.8;

						case -76:
							return 50.0;
					}

					// no data for higher or lower temperatures
					return Double.NaN;
				}
				// CMA has the narrowest range, from 30 down to 2, so below 2°F its EC and MP cells
				// are DBNull.
				case Material.CMA:
				{
					switch( farenheit )
					{
						case 30:
							return 5.0;

						case 29:
							return 6.0;

						case 28:
							return 7.0;

						case 27:
							return 8.0;

						case 26:
							return 9.0;

						case 25:
							return 10.0;

						case 24:
							return 11.0;

						case 23:
							return 11.9;

						case 22:
							return 12.7;

						case 21:
							return 13.5;

						case 20:
							return 14.4;

						case 19:
							return 15.0;

						case 18:
							return 15.8;

						case 17:
							return 16.5;

						case 16:
							return 17.2;

						case 15:
							return 17.7;

						case 14:
							return 18.3;

						case 13:
							return 18.8;

						case 12:
							return 19.4;

						case 11:
							return 19.9;

						case 10:
							return 20.6;

						case 9:
							return 21.3;

						case 8:
							return 21.8;

						case 7:
							return 22.3;

						case 6:
							return 22.8;

						case 5:
							return 23.3;

						case 4:
							return 23.8;

						case 3:
							return 24.3;

						case 2:
							return 24.8;
					}

					// no data for higher or lower temperatures
					return Double.NaN;
				}
				// Any material without a table, Abrasives included, gets NaN at every temperature.
				default:
					return Double.NaN;
			}
		}

		#endregion

		#region Maintenance Dataset

		/// <summary>
		/// Appends rows in call order, so the Maintenance table holds the conditions grouped by
		/// operational objective in this sequence, followed by the MaintenanceSummary rows. Nothing
		/// is cleared first.
		/// </summary>
		public static void PopulateMaintenanceDataset(MaintenanceDataset ds)
		{
			AddAcquaticLifeRows( ds );
			AddDrinkingWaterRows( ds );
			AddAirQualityRows( ds );
			AddVegetationRows( ds );
			AddSoilRows( ds );
			AddTerrestrialFaunaRows( ds );
			AddVehicleRows( ds );
			AddMetalInfrastructureRows( ds );
			AddConcreteMatrixRows( ds );
			AddConcreteReinforcingRows( ds );
			AddMaintenanceSummaryRows( ds );
		}

		/// <summary>
		/// Adds one summary row per OperationalObjective, each with all seven values at 5, then the
		/// total and weighted rows. The final argument is a sort key: the objective's own name for
		/// the ordinary rows, and a Z-prefixed name for the rest.
		/// </summary>
		private static void AddMaintenanceSummaryRows(MaintenanceDataset ds)
		{
			OperationalObjective[] operationObjectives = (OperationalObjective[])Enum.GetValues( typeof(OperationalObjective) );
			foreach( OperationalObjective opObj in operationObjectives )
			{
				ds.MaintenanceSummary.AddMaintenanceSummaryRow( string.Empty, string.Empty, opObj.ToString(), 5, 5, 5, 5, 5, 5, 5, opObj.ToString() );
			}

			// The "Z" prefix makes an ascending sort on the key place these rows after the
			// objective names used here; ZEnvironment… sorts before ZInfrastructure…. Totals start
			// at 0.
			ds.MaintenanceSummary.AddMaintenanceSummaryRow( StringResources.ResourceString( SummaryInfo.EnvironmentalTotalScore.ToString() ), SummaryInfo.EnvironmentalTotalScore.ToString(), SummaryInfo.EnvironmentalTotalScore.ToString(), 0, 0, 0, 0, 0, 0, 0, "Z" + SummaryInfo.EnvironmentalTotalScore );
			ds.MaintenanceSummary.AddMaintenanceSummaryRow( StringResources.ResourceString( SummaryInfo.InfrastructureTotalScore.ToString() ), SummaryInfo.InfrastructureTotalScore.ToString(), SummaryInfo.InfrastructureTotalScore.ToString(), 0, 0, 0, 0, 0, 0, 0, "Z" + SummaryInfo.InfrastructureTotalScore );

			// MaxScore carries 5 in every value, like the objective rows. Its "ZZ" prefix sorts it
			// after both single-Z totals.
			ds.MaintenanceSummary.AddMaintenanceSummaryRow( StringResources.ResourceString( SummaryInfo.MaxScore.ToString() ), SummaryInfo.MaxScore.ToString(), SummaryInfo.MaxScore.ToString(), 5, 5, 5, 5, 5, 5, 5, "ZZ" + SummaryInfo.MaxScore );

			// Prefixes "ZZZ" and "ZZZZ" put the two weighted rows last, with environment before
			// infrastructure, since "ZZZW…" sorts ahead of "ZZZZ…".
			ds.MaintenanceSummary.AddMaintenanceSummaryRow( StringResources.ResourceString( SummaryInfo.WeightedEnvironmentScore.ToString() ), SummaryInfo.WeightedEnvironmentScore.ToString(), SummaryInfo.WeightedEnvironmentScore.ToString(), 0, 0, 0, 0, 0, 0, 0, "ZZZ" + SummaryInfo.WeightedEnvironmentScore );
			ds.MaintenanceSummary.AddMaintenanceSummaryRow( StringResources.ResourceString( SummaryInfo.WeightedInfrastructureScore.ToString() ), SummaryInfo.WeightedInfrastructureScore.ToString(), SummaryInfo.WeightedInfrastructureScore.ToString(), 0, 0, 0, 0, 0, 0, 0, "ZZZZ" + SummaryInfo.WeightedInfrastructureScore );
		}

		/// <summary>
		/// Each call adds one condition row: localized objective text, objective key, localized
		/// condition text, condition key, a false flag, then seven integer values in the table's
		/// column order. This objective has twenty conditions.
		/// </summary>
		private static void AddAcquaticLifeRows(MaintenanceDataset ds)
		{
			// create all combinations
			ds.Maintenance.AddMaintenanceRow( StringResources.ResourceString( OperationalObjective.AquaticLife.ToString() ), OperationalObjective.AquaticLife.ToString(), StringResources.ResourceString( AquaticLifeCondition.SmallColdwaterStreamCoarseSubstrate.ToString() ), AquaticLifeCondition.SmallColdwaterStreamCoarseSubstrate.ToString(),				false, 4, 4, 4, 2, 2, 1, 1 );
			ds.Maintenance.AddMaintenanceRow( StringResources.ResourceString( OperationalObjective.AquaticLife.ToString() ), OperationalObjective.AquaticLife.ToString(), StringResources.ResourceString( AquaticLifeCondition.SmallColdwaterStreamFineSubstrate.ToString() ), AquaticLifeCondition.SmallColdwaterStreamFineSubstrate.ToString(),					false, 4, 4, 4, 2, 2, 1, 5 );
			ds.Maintenance.AddMaintenanceRow( StringResources.ResourceString( OperationalObjective.AquaticLife.ToString() ), OperationalObjective.AquaticLife.ToString(), StringResources.ResourceString( AquaticLifeCondition.SmallWarmwaterStreamCoarseSubstrate.ToString() ), AquaticLifeCondition.SmallWarmwaterStreamCoarseSubstrate.ToString(),				false, 4, 4, 4, 2, 2, 1, 1 );
			ds.Maintenance.AddMaintenanceRow( StringResources.ResourceString( OperationalObjective.AquaticLife.ToString() ), OperationalObjective.AquaticLife.ToString(), StringResources.ResourceString( AquaticLifeCondition.SmallWarmwaterStreamFineSubstrate.ToString() ), AquaticLifeCondition.SmallWarmwaterStreamFineSubstrate.ToString(),					false, 4, 4, 4, 2, 2, 1, 5 );
			ds.Maintenance.AddMaintenanceRow( StringResources.ResourceString( OperationalObjective.AquaticLife.ToString() ), OperationalObjective.AquaticLife.ToString(), StringResources.ResourceString( AquaticLifeCondition.IntermediateColdwaterStreamCoarseSubstrate.ToString() ), AquaticLifeCondition.IntermediateColdwaterStreamCoarseSubstrate.ToString(),		false, 5, 5, 5, 3, 3, 2, 1 );
			ds.Maintenance.AddMaintenanceRow( StringResources.ResourceString( OperationalObjective.AquaticLife.ToString() ), OperationalObjective.AquaticLife.ToString(), StringResources.ResourceString( AquaticLifeCondition.IntermediateColdwaterStreamFineSubstrate.ToString() ), AquaticLifeCondition.IntermediateColdwaterStreamFineSubstrate.ToString(),		false, 5, 5, 5, 3, 3, 2, 5 );
			ds.Maintenance.AddMaintenanceRow( StringResources.ResourceString( OperationalObjective.AquaticLife.ToString() ), OperationalObjective.AquaticLife.ToString(), StringResources.ResourceString( AquaticLifeCondition.IntermediateWarmwaterStreamCoarseSubstrate.ToString() ), AquaticLifeCondition.IntermediateWarmwaterStreamCoarseSubstrate.ToString(),		false, 5, 5, 5, 3, 3, 2, 1 );
			ds.Maintenance.AddMaintenanceRow( StringResources.ResourceString( OperationalObjective.AquaticLife.ToString() ), OperationalObjective.AquaticLife.ToString(), StringResources.ResourceString( AquaticLifeCondition.IntermediateWarmwaterStreamFineSubstrate.ToString() ), AquaticLifeCondition.IntermediateWarmwaterStreamFineSubstrate.ToString(),			false, 5, 5, 5, 3, 3, 2, 5 );
			ds.Maintenance.AddMaintenanceRow( StringResources.ResourceString( OperationalObjective.AquaticLife.ToString() ), OperationalObjective.AquaticLife.ToString(), StringResources.ResourceString( AquaticLifeCondition.LargeColdwaterStreamCoarseSubstrate.ToString() ), AquaticLifeCondition.LargeColdwaterStreamCoarseSubstrate.ToString(),				false, 5, 5, 5, 4, 4, 3, 3 );
			ds.Maintenance.AddMaintenanceRow( StringResources.ResourceString( OperationalObjective.AquaticLife.ToString() ), OperationalObjective.AquaticLife.ToString(), StringResources.ResourceString( AquaticLifeCondition.LargeColdwaterStreamFineSubstrate.ToString() ), AquaticLifeCondition.LargeColdwaterStreamFineSubstrate.ToString(),					false, 5, 5, 5, 4, 4, 3, 5 );
			ds.Maintenance.AddMaintenanceRow( StringResources.ResourceString( OperationalObjective.AquaticLife.ToString() ), OperationalObjective.AquaticLife.ToString(), StringResources.ResourceString( AquaticLifeCondition.LargeWarmwaterStreamCoarseSubstrate.ToString() ), AquaticLifeCondition.LargeWarmwaterStreamCoarseSubstrate.ToString(),				false, 5, 5, 5, 4, 4, 3, 3 );
			ds.Maintenance.AddMaintenanceRow( StringResources.ResourceString( OperationalObjective.AquaticLife.ToString() ), OperationalObjective.AquaticLife.ToString(), StringResources.ResourceString( AquaticLifeCondition.LargeWarmwaterStreamFineSubstrate.ToString() ), AquaticLifeCondition.LargeWarmwaterStreamFineSubstrate.ToString(),					false, 5, 5, 5, 4, 4, 3, 5 );
			ds.Maintenance.AddMaintenanceRow( StringResources.ResourceString( OperationalObjective.AquaticLife.ToString() ), OperationalObjective.AquaticLife.ToString(), StringResources.ResourceString( AquaticLifeCondition.WetlandNutrientPoor.ToString() ), AquaticLifeCondition.WetlandNutrientPoor.ToString(),											false, 3, 3, 3, 3, 3, 1, 1 );
			ds.Maintenance.AddMaintenanceRow( StringResources.ResourceString( OperationalObjective.AquaticLife.ToString() ), OperationalObjective.AquaticLife.ToString(), StringResources.ResourceString( AquaticLifeCondition.WetlandNutrientRich.ToString() ), AquaticLifeCondition.WetlandNutrientRich.ToString(),												false, 3, 3, 3, 3, 3, 3, 1 );
			ds.Maintenance.AddMaintenanceRow( StringResources.ResourceString( OperationalObjective.AquaticLife.ToString() ), OperationalObjective.AquaticLife.ToString(), StringResources.ResourceString( AquaticLifeCondition.SmallLakeNutrientPoor.ToString() ), AquaticLifeCondition.SmallLakeNutrientPoor.ToString(),										false, 2, 2, 2, 3, 3, 1, 5 );
			ds.Maintenance.AddMaintenanceRow( StringResources.ResourceString( OperationalObjective.AquaticLife.ToString() ), OperationalObjective.AquaticLife.ToString(), StringResources.ResourceString( AquaticLifeCondition.SmallLakeNutrientRich.ToString() ), AquaticLifeCondition.SmallLakeNutrientRich.ToString(),												false, 2, 2, 2, 4, 4, 3, 5 );
			ds.Maintenance.AddMaintenanceRow( StringResources.ResourceString( OperationalObjective.AquaticLife.ToString() ), OperationalObjective.AquaticLife.ToString(), StringResources.ResourceString( AquaticLifeCondition.IntermediateLakeNutrientPoor.ToString() ), AquaticLifeCondition.IntermediateLakeNutrientPoor.ToString(),								false, 4, 4, 4, 4, 4, 1, 5 );
			ds.Maintenance.AddMaintenanceRow( StringResources.ResourceString( OperationalObjective.AquaticLife.ToString() ), OperationalObjective.AquaticLife.ToString(), StringResources.ResourceString( AquaticLifeCondition.IntermediateLakeNutrientRich.ToString() ), AquaticLifeCondition.IntermediateLakeNutrientRich.ToString(),										false, 4, 4, 4, 5, 5, 4, 5 );
			ds.Maintenance.AddMaintenanceRow( StringResources.ResourceString( OperationalObjective.AquaticLife.ToString() ), OperationalObjective.AquaticLife.ToString(), StringResources.ResourceString( AquaticLifeCondition.LargeLakeNutrientPoor.ToString() ), AquaticLifeCondition.LargeLakeNutrientPoor.ToString(),										false, 5, 5, 5, 5, 5, 3, 5 );
			ds.Maintenance.AddMaintenanceRow( StringResources.ResourceString( OperationalObjective.AquaticLife.ToString() ), OperationalObjective.AquaticLife.ToString(), StringResources.ResourceString( AquaticLifeCondition.LargeLakeNutrientRich.ToString() ), AquaticLifeCondition.LargeLakeNutrientRich.ToString(),												false, 5, 5, 5, 5, 5, 5, 5 );
		}


		/// <summary>
		/// Three vegetation conditions, following the same argument layout as the aquatic rows.
		/// </summary>
		private static void AddVegetationRows(MaintenanceDataset ds)
		{
			ds.Maintenance.AddMaintenanceRow( StringResources.ResourceString( OperationalObjective.Vegetation.ToString() ), OperationalObjective.Vegetation.ToString(), StringResources.ResourceString( VegetationCondition.ProtectedVegetationWithin10mOfTheRoadway.ToString() ), VegetationCondition.ProtectedVegetationWithin10mOfTheRoadway.ToString(),									false, 1, 3, 3, 5, 5, 5, 5 );
			ds.Maintenance.AddMaintenanceRow( StringResources.ResourceString( OperationalObjective.Vegetation.ToString() ), OperationalObjective.Vegetation.ToString(), StringResources.ResourceString( VegetationCondition.AgriculturalLandsWithin10mOfTheRoadway.ToString() ), VegetationCondition.AgriculturalLandsWithin10mOfTheRoadway.ToString(),								false, 1, 3, 3, 5, 5, 5, 5 );
			ds.Maintenance.AddMaintenanceRow( StringResources.ResourceString( OperationalObjective.Vegetation.ToString() ), OperationalObjective.Vegetation.ToString(), StringResources.ResourceString( VegetationCondition.AestheticObjectives.ToString() ), VegetationCondition.AestheticObjectives.ToString(),													false, 1, 3, 3, 5, 5, 5, 3 );
		}

		/// <summary>
		/// A single soil condition row.
		/// </summary>
		private static void AddSoilRows(MaintenanceDataset ds)
		{
			ds.Maintenance.AddMaintenanceRow( StringResources.ResourceString( OperationalObjective.Soil.ToString() ), OperationalObjective.Soil.ToString(), StringResources.ResourceString( SoilCondition.PoorSoilStructureWithin10mOfTheRoadway.ToString() ), SoilCondition.PoorSoilStructureWithin10mOfTheRoadway.ToString(),													false, 2, 4, 4, 5, 5, 5, 5 );
		}

		/// <summary>
		/// Two terrestrial fauna conditions, which differ only in their first value.
		/// </summary>
		private static void AddTerrestrialFaunaRows(MaintenanceDataset ds)
		{
			ds.Maintenance.AddMaintenanceRow( StringResources.ResourceString( OperationalObjective.TerrestrialFauna.ToString() ), OperationalObjective.TerrestrialFauna.ToString(), StringResources.ResourceString( TerrestrialFaunaCondition.PotentialForEffectsOnTerrestrialSpecies.ToString() ), TerrestrialFaunaCondition.PotentialForEffectsOnTerrestrialSpecies.ToString(),		false, 4, 4, 4, 5, 5, 5, 5 );
			ds.Maintenance.AddMaintenanceRow( StringResources.ResourceString( OperationalObjective.TerrestrialFauna.ToString() ), OperationalObjective.TerrestrialFauna.ToString(), StringResources.ResourceString( TerrestrialFaunaCondition.RoadkillForMammalsOrBirdsIsAConcern.ToString() ), TerrestrialFaunaCondition.RoadkillForMammalsOrBirdsIsAConcern.ToString(),			false, 2, 4, 4, 5, 5, 5, 5 );
		}

		/// <summary>
		/// A single vehicle condition row.
		/// </summary>
		private static void AddVehicleRows(MaintenanceDataset ds)
		{
			ds.Maintenance.AddMaintenanceRow( StringResources.ResourceString( OperationalObjective.Vehicles.ToString() ), OperationalObjective.Vehicles.ToString(), StringResources.ResourceString( VehicleCondition.Vehicles.ToString() ), VehicleCondition.Vehicles.ToString(),																										false, 1, 1, 1, 4, 4, 5, 1 );
		}

		/// <summary>
		/// Two metal infrastructure conditions with identical values.
		/// </summary>
		private static void AddMetalInfrastructureRows(MaintenanceDataset ds)
		{
			ds.Maintenance.AddMaintenanceRow( StringResources.ResourceString( OperationalObjective.MetalInfrastructure.ToString() ), OperationalObjective.MetalInfrastructure.ToString(), StringResources.ResourceString( MetalInfrastructureCondition.SteelBridges.ToString() ), MetalInfrastructureCondition.SteelBridges.ToString(),							false, 1, 1, 1, 4, 4, 5, 5 );
			ds.Maintenance.AddMaintenanceRow( StringResources.ResourceString( OperationalObjective.MetalInfrastructure.ToString() ), OperationalObjective.MetalInfrastructure.ToString(), StringResources.ResourceString( MetalInfrastructureCondition.OtherMetalInfrastructureOfConcern.ToString() ), MetalInfrastructureCondition.OtherMetalInfrastructureOfConcern.ToString(),	false, 1, 1, 1, 4, 4, 5, 5 );
		}

		/// <summary>
		/// A single row, stored under the ConcreteDegration objective.
		/// </summary>
		private static void AddConcreteMatrixRows(MaintenanceDataset ds)
		{
			ds.Maintenance.AddMaintenanceRow( StringResources.ResourceString( OperationalObjective.ConcreteDegration.ToString() ), OperationalObjective.ConcreteDegration.ToString(), StringResources.ResourceString( ConcreteMatrixCondition.ConcretePavementAndStructures.ToString() ), ConcreteMatrixCondition.ConcretePavementAndStructures.ToString(),				false, 4, 3, 3, 3, 4, 5, 5 );
		}

		/// <summary>
		/// A single row, stored under the ConcreteCorrosion objective.
		/// </summary>
		private static void AddConcreteReinforcingRows(MaintenanceDataset ds)
		{
			ds.Maintenance.AddMaintenanceRow( StringResources.ResourceString( OperationalObjective.ConcreteCorrosion.ToString() ), OperationalObjective.ConcreteCorrosion.ToString(),  StringResources.ResourceString( ConcreteReinforcingCondition.ReinforcingSteelBar.ToString() ), ConcreteReinforcingCondition.ReinforcingSteelBar.ToString(),					false, 1, 1, 1, 5, 5, 5, 5 );
		}

		/// <summary>
		/// A single drinking water condition row.
		/// </summary>
		private static void AddDrinkingWaterRows(MaintenanceDataset ds)
		{
			ds.Maintenance.AddMaintenanceRow( StringResources.ResourceString( OperationalObjective.DrinkingWater.ToString() ), OperationalObjective.DrinkingWater.ToString(), StringResources.ResourceString( DrinkingWaterCondition.ShallowGroundwaterUsedForDrinking.ToString() ), DrinkingWaterCondition.ShallowGroundwaterUsedForDrinking.ToString(), false, 3, 5, 5, 4, 4, 3, 5 );
		}

		/// <summary>
		/// Two air quality conditions with identical values.
		/// </summary>
		private static void AddAirQualityRows(MaintenanceDataset ds)
		{
			ds.Maintenance.AddMaintenanceRow( StringResources.ResourceString( OperationalObjective.AirQuality.ToString() ), OperationalObjective.AirQuality.ToString(), StringResources.ResourceString( AirQualityCondition.ExistingAirQualityProblemRelevantToParticulateMatter.ToString() ), AirQualityCondition.ExistingAirQualityProblemRelevantToParticulateMatter.ToString(), false, 5, 5, 5, 5, 5, 5, 1 );
			ds.Maintenance.AddMaintenanceRow( StringResources.ResourceString( OperationalObjective.AirQuality.ToString() ), OperationalObjective.AirQuality.ToString(), StringResources.ResourceString( AirQualityCondition.PoorAirDispersionClosedAirShed.ToString() ), AirQualityCondition.PoorAirDispersionClosedAirShed.ToString(),	false, 5, 5, 5, 5, 5, 5, 1 );
		}

		#endregion

		#region Strategy Dataset

		/// <summary>
		/// Appends three deicing rows, three anti-icing rows and two abrasive rows, in that order,
		/// without clearing the table first.
		/// </summary>
		public static void PopulateStrategyDataset(StrategyDataset ds)
		{
			AddDeicingRows( ds );
			AddAntiIcingRows( ds );
			AddAbrasiveUseRows( ds );
		}

		private static void AddDeicingRows(StrategyDataset ds)
		{
			// Arguments: strategy key, display text, type key, type display text, a false flag,
			// then seven indicator cells, each holding "P", "S", "P,S" or an empty string.
			ds.Strategy.AddStrategyRow( Strategy.Deicing.ToString(), StringResources.ResourceString( Strategy.Deicing.ToString() ), StrategyType.SolidOnly.ToString(),		StringResources.ResourceString( StrategyType.SolidOnly.ToString() ),		false, StrategyIndicator.P.ToString(), StrategyIndicator.P.ToString(), StrategyIndicator.P.ToString(), StrategyIndicator.P.ToString(), String.Empty,						String.Empty,						String.Empty );
			ds.Strategy.AddStrategyRow( Strategy.Deicing.ToString(), StringResources.ResourceString( Strategy.Deicing.ToString() ), StrategyType.LiquidOnly.ToString(),		StringResources.ResourceString( StrategyType.LiquidOnly.ToString() ),		false, StrategyIndicator.P.ToString(), StrategyIndicator.P.ToString(), StrategyIndicator.P.ToString(), StrategyIndicator.P.ToString(), StrategyIndicator.P.ToString(),		StrategyIndicator.S.ToString(),		String.Empty );
			// COMMA joins the first cell's two letters, so it reads "P,S".
			ds.Strategy.AddStrategyRow( Strategy.Deicing.ToString(), StringResources.ResourceString( Strategy.Deicing.ToString() ), StrategyType.PreWetSolid.ToString(),		StringResources.ResourceString( StrategyType.PreWetSolid.ToString() ),		false, StrategyIndicator.P.ToString() + COMMA + StrategyIndicator.S.ToString(), StrategyIndicator.S.ToString(), StrategyIndicator.S.ToString(), StrategyIndicator.S.ToString(), StrategyIndicator.S.ToString(), StrategyIndicator.S.ToString(), String.Empty );
		}

		/// <summary>
		/// Each anti-icing row repeats the indicator pattern of the matching deicing row; only the
		/// strategy key and its text differ.
		/// </summary>
		private static void AddAntiIcingRows(StrategyDataset ds)
		{
			ds.Strategy.AddStrategyRow( Strategy.AntiIcing.ToString(), StringResources.ResourceString( Strategy.AntiIcing.ToString() ), StrategyType.SolidOnly.ToString(),		StringResources.ResourceString( StrategyType.SolidOnly.ToString() ),		false, StrategyIndicator.P.ToString(), StrategyIndicator.P.ToString(), StrategyIndicator.P.ToString(), StrategyIndicator.P.ToString(), String.Empty,						String.Empty,						String.Empty );
			ds.Strategy.AddStrategyRow( Strategy.AntiIcing.ToString(), StringResources.ResourceString( Strategy.AntiIcing.ToString() ), StrategyType.LiquidOnly.ToString(),		StringResources.ResourceString( StrategyType.LiquidOnly.ToString() ),		false, StrategyIndicator.P.ToString(), StrategyIndicator.P.ToString(), StrategyIndicator.P.ToString(), StrategyIndicator.P.ToString(), StrategyIndicator.P.ToString(),		StrategyIndicator.S.ToString(),		String.Empty );
			ds.Strategy.AddStrategyRow( Strategy.AntiIcing.ToString(), StringResources.ResourceString( Strategy.AntiIcing.ToString() ), StrategyType.PreWetSolid.ToString(),		StringResources.ResourceString( StrategyType.PreWetSolid.ToString() ),		false, StrategyIndicator.P.ToString() + COMMA + StrategyIndicator.S.ToString(), StrategyIndicator.S.ToString(), StrategyIndicator.S.ToString(), StrategyIndicator.S.ToString(), StrategyIndicator.S.ToString(), StrategyIndicator.S.ToString(), String.Empty );
		}

		/// <summary>
		/// Only these rows fill the last indicator column, with "P" in both. The earlier rows leave
		/// that column empty, and AbrasiveOnly leaves its other six cells empty.
		/// </summary>
		private static void AddAbrasiveUseRows(StrategyDataset ds)
		{
			ds.Strategy.AddStrategyRow( Strategy.AbrasiveUse.ToString(), StringResources.ResourceString( Strategy.AbrasiveUse.ToString() ), StrategyType.AbrasiveOnly.ToString(),		StringResources.ResourceString( StrategyType.AbrasiveOnly.ToString() ),		false, String.Empty,					String.Empty,					String.Empty,					String.Empty,					String.Empty,					String.Empty,				StrategyIndicator.P.ToString() );
			ds.Strategy.AddStrategyRow( Strategy.AbrasiveUse.ToString(), StringResources.ResourceString( Strategy.AbrasiveUse.ToString() ), StrategyType.PreWetAbrasive.ToString(),		StringResources.ResourceString( StrategyType.PreWetAbrasive.ToString() ),	false, StrategyIndicator.S.ToString(),	StrategyIndicator.S.ToString(),	StrategyIndicator.S.ToString(),	StrategyIndicator.S.ToString(),	StrategyIndicator.S.ToString(), StrategyIndicator.S.ToString(), StrategyIndicator.P.ToString() );
		}

		#endregion

		#region Summary Dataset

		/// <summary>
		/// Adds a string column for each missing name, unlike the maintenance version, which adds
		/// double columns. No column is ever removed here.
		/// </summary>
		public static void AddUserDefinedMaterialsList(SummaryDataset ds, ArrayList userMaterialNames)
		{
			// go ahead and create the material columns if they don't already exist
			foreach( object o in userMaterialNames )
			{
				if( !ds.Summary.Columns.Contains( o.ToString() ) )
				{
					ds.Summary.Columns.Add( o.ToString(), typeof(string) );
				}
			}
		}

		#endregion
	}
}
