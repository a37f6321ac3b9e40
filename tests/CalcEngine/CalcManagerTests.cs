/*
 * Runs UltraCalcManager end to end: named references, TextBox properties and DataGridView columns
 * get formulas, and each test asserts the results, events and recalculation that follow.
 * NewManager gives every test a synchronous manager whose error events write one line each to a
 * shared list, so a test can assert the exact errors raised or that none were. Calc, Result and
 * Cell turn values into invariant-culture text so assertions compare plain strings. NewGrid must
 * run before a grid formula is read, because it attaches the form and opts the grid in before the
 * formula columns are added. TwiceFunction, InitialsFunction and TestFunctionLibrary supply the
 * user-defined functions that the registration and formula-builder tests load.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.CalcEngine;
using Infragistics.Win.UltraWinCalcManager;
using Infragistics.Win.UltraWinCalcManager.FormulaBuilder;
using Xunit;

namespace Tests.CalcEngine
{
	/// <summary>
	/// A user-defined function registered one by one.
	/// </summary>
	public class TwiceFunction : UltraCalcFunction
	{
		public override string Name { get { return "twice"; } }
		/// <summary>
		/// Both bounds are 1, so twice takes exactly one argument.
		/// </summary>
		public override int MinArgs { get { return 1; } }
		public override int MaxArgs { get { return 1; } }

		protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
		{
			double number;
			// When the popped value can't be read as a number, a Value error is returned as the
			// result instead of an exception being thrown.
			if (!numberStack.Pop().ToDouble(out number))
				return new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Value));
			return new UltraCalcValue(number * 2);
		}
	}

	/// <summary>
	/// A user-defined function found in this assembly as a library.
	/// </summary>
	public class InitialsFunction : UltraCalcFunction
	{
		public override string Name { get { return "initials"; } }
		public override int MinArgs { get { return 2; } }
		public override int MaxArgs { get { return 2; } }
		/// <summary>
		/// The category is a group name that the formula builder can list. TwiceFunction gives
		/// none, and it is the function expected among the unassigned ones.
		/// </summary>
		public override string Category { get { return "Text tools"; } }

		protected override UltraCalcValue Evaluate(UltraCalcNumberStack numberStack, int argumentCount)
		{
			// Arguments are pushed left to right, so the last one comes off first:
			// initials("Snow", "Ice") pops "Ice", then "Snow", and returns "SI".
			string last = numberStack.Pop().ToString();
			string first = numberStack.Pop().ToString();
			return new UltraCalcValue(first.Substring(0, 1) + last.Substring(0, 1));
		}
	}

	/// <summary>
	/// The library component: giving it a manager registers the functions of this assembly.
	/// </summary>
	public class TestFunctionLibrary : UltraCalcUserDefinedLibraryBase
	{
	}

	/// <summary>
	/// The calc manager's jobs, run through UltraCalcManager as a program uses it.
	/// </summary>
	public class CalcManagerTests
	{
		#region Helpers

		// A synchronous manager whose error events never show a message box; the events raised are listed in Log.
		private static UltraCalcManager NewManager(ArrayList log)
		{
			UltraCalcManager manager = new UltraCalcManager();
			// In synchronous mode each change is recalculated before the setter returns, so the
			// tests can read results right after a change without pumping messages.
			manager.CalcFrequency = CalcFrequency.Synchronous;
			manager.FormulaSyntaxError += delegate(object sender, FormulaSyntaxErrorEventArgs e)
			{
				e.DisplayErrorMessage = false;
				// Each entry is prefixed with its event kind so tests can compare whole strings,
				// as in "syntax: ...".
				log.Add("syntax: " + e.ErrorDisplayText);
			};
			manager.FormulaCircularityError += delegate(object sender, FormulaCircularityErrorEventArgs e)
			{
				e.DisplayErrorMessage = false;
				log.Add("circularity: " + e.ErrorDisplayText);
			};
			// The reference and calculation handlers log the error code rather than display text,
			// which is why assertions read "calculation: DivideByZero". They leave
			// DisplayErrorMessage alone.
			manager.FormulaReferenceError += delegate(object sender, FormulaCalculationErrorEventArgs e) { log.Add("reference: " + e.ErrorInfo.Code); };
			manager.FormulaCalculationError += delegate(object sender, FormulaCalculationErrorEventArgs e) { log.Add("calculation: " + e.ErrorInfo.Code); };
			return manager;
		}

		private static string Text(UltraCalcValue value)
		{
			// A null value passes through as null. The invariant culture keeps "0.5" from being
			// written as "0,5" under other cultures.
			return value == null ? null : value.ToString(CultureInfo.InvariantCulture);
		}

		private static string Calc(UltraCalcManager manager, string formula)
		{
			return Text(manager.Calculate(formula));
		}

		private static string Result(UltraCalcManager manager, string name)
		{
			// This reads the stored FormulaResult and does not calculate, so it shows whatever the
			// last recalculation left. The manual and suspend tests depend on that.
			return Text(manager.NamedReferences[name].FormulaResult);
		}

		private static string Cell(DataGridView grid, int row, string column)
		{
			// Convert.ToString turns a null cell value into an empty string, which is how a cell
			// that has not been calculated reads as "".
			return Convert.ToString(grid.Rows[row].Cells[column].Value, CultureInfo.InvariantCulture);
		}

		// A grid named "orders" with Price and Qty columns, the given rows, and a Formula column per formula given.
		private static DataGridView NewGrid(Form form, UltraCalcManager manager, double[,] rows, params string[] columnFormulas)
		{
			DataGridView grid = new DataGridView();
			grid.Name = "orders";
			// With no new-row placeholder, the grid holds only the given rows, so row indexes and
			// count(...) see just those.
			grid.AllowUserToAddRows = false;
			form.Controls.Add(grid);
			grid.Columns.Add("Price", "Price");
			grid.Columns.Add("Qty", "Qty");
			for (int i = 0; i < rows.GetLength(0); i++)
				grid.Rows.Add(rows[i, 0], rows[i, 1]);

			// The manager reaches the grid through this form by its Name, as in [//orders/F0(*)].
			manager.ContainingControl = form;
			manager.SetUseInCalcManager(grid, true);
			for (int i = 0; i < columnFormulas.Length; i++)
			{
				// Formula columns are named F0, F1, ... in the order the formulas are passed.
				grid.Columns.Add("F" + i, "F" + i);
				// "#ERR" is what a cell shows when its formula fails, as
				// RangesAndRelativeRowReferences asserts for rows with no neighbour.
				manager.SetColumnCalcSettings(grid.Columns["F" + i], new DataGridViewColumnCalcSettings("#ERR", columnFormulas[i]));
			}
			return grid;
		}

		#endregion // Helpers

		[Fact]
		public void NamedReferencesAreCalculatedAndRecalculatedAlongTheirChain()
		{
			ArrayList log = new ArrayList();
			UltraCalcManager manager = NewManager(log);
			ArrayList changed = new ArrayList();
			manager.NamedReferenceResultChanged += delegate(object sender, NamedReferenceResultChangedEventArgs e) { changed.Add(e.NamedReference.Key); };

			// Tax = 200 * 0.25 = 50 and Total = 200 + 50 = 250, calculated as each reference is
			// added.
			manager.NamedReferences.Add("Base", "200");
			manager.NamedReferences.Add("Rate", "0.25");
			manager.NamedReferences.Add("Tax", "[//Base] * [//Rate]");
			manager.NamedReferences.Add("Total", "[//Base] + [//Tax]");
			Assert.Equal("50", Result(manager, "Tax"));
			Assert.Equal("250", Result(manager, "Total"));

			// The change list is cleared so only the events caused by the new Base are checked.
			changed.Clear();
			// Changing Base recalculates along the chain: Tax = 400 * 0.25 = 100 and Total = 400 +
			// 100 = 500.
			manager.NamedReferences["Base"].Formula = "400";
			Assert.Equal("100", Result(manager, "Tax"));
			Assert.Equal("500", Result(manager, "Total"));
			Assert.True(changed.Contains("Tax"));
			Assert.True(changed.Contains("Total"));
			Assert.Empty(log);

			// A designer or binder removes through the non-generic list.
			((IList)manager.NamedReferences).Remove(manager.NamedReferences["Tax"]);
			// Once Tax is gone, Total refers to a reference that no longer exists and shows #REF!.
			Assert.Equal("#REF!", Result(manager, "Total"));
		}

		[Fact]
		public void CalculateEvaluatesOperatorsFunctionsTextComparisonsAndErrors()
		{
			UltraCalcManager manager = NewManager(new ArrayList());

			Assert.Equal("7", Calc(manager, "1 + 2 * 3"));
			Assert.Equal("9", Calc(manager, "(1 + 2) * 3"));
			// The percent sign divides by 100.
			Assert.Equal("0.5", Calc(manager, "50%"));
			Assert.Equal("9", Calc(manager, "max(3, 7, 5) + abs(-2)"));
			Assert.Equal("3", Calc(manager, "round(pi(), 0)"));
			// Addition binds tighter than &, so 1 + 1 becomes 2 before it is joined to the text.
			Assert.Equal("SNOW: 2", Calc(manager, "upper(\"snow\") & \": \" & 1 + 1"));
			// A doubled quote inside a string literal stands for one quote character.
			Assert.Equal("He said \"hi\"", Calc(manager, "\"He said \"\"hi\"\"\""));
			Assert.Equal("TRUE", Calc(manager, "1 + 1 = 2"));
			// FALSE here means "abc" and "ABC" compare as equal, so text comparison ignores case.
			// != is accepted like <>.
			Assert.Equal("FALSE", Calc(manager, "\"abc\" <> \"ABC\""));
			Assert.Equal("TRUE", Calc(manager, "2 != 3"));
			Assert.Equal("FALSE", Calc(manager, "3 >= 4"));
			Assert.Equal("yes", Calc(manager, "if(2 < 3, \"yes\", \"no\")"));
			Assert.Equal("#DIV/0!", Calc(manager, "1 / 0"));
			Assert.Equal("#VALUE!", Calc(manager, "\"a\" * 2"));
		}

		[Fact]
		public void ControlFormulasFollowTheirSourcesAndShowTheErrorValue()
		{
			ArrayList log = new ArrayList();
			UltraCalcManager manager = NewManager(log);
			Form form = new Form();
			TextBox width = new TextBox(), length = new TextBox(), area = new TextBox();
			form.Controls.AddRange(new Control[] { width, length, area });
			width.Text = "3";
			length.Text = "4";
			manager.ContainingControl = form;

			// Width and Length have no formula, so they are sources whose Text property is read.
			// Area's "n/a" is shown when its calculation fails.
			manager.SetCalcSettings(width, new CalcSettings("Width", null, null, "Text", CalcErrorIconAlignment.Default));
			manager.SetCalcSettings(length, new CalcSettings("Length", null, null, "Text", CalcErrorIconAlignment.Default));
			manager.SetCalcSettings(area, new CalcSettings("Area", "n/a", "[//Width] * [//Length]", "Text", CalcErrorIconAlignment.Default));
			// 3 * 4 = 12 is written straight into Area's Text.
			Assert.Equal("12", area.Text);

			// Editing a source's Text recalculates Area: 3 * 10 = 30.
			length.Text = "10";
			Assert.Equal("30", area.Text);

			// Text that is not a number makes Area fail with InvalidValueType, which is logged as
			// the only error.
			width.Text = "wide";
			Assert.Equal("n/a", area.Text);
			Assert.Equal(new object[] { "calculation: InvalidValueType" }, log.ToArray());

			// A control whose formula is cleared is a source again.
			manager.NamedReferences.Add("Twice", "[//Area] * 2");
			// With its formula cleared, Area's Text becomes an input: 7 * 2 = 14.
			manager.GetCalcSettings(area).Formula = null;
			area.Text = "7";
			Assert.Equal("14", Result(manager, "Twice"));

			// A property that holds null is read as null, not as an error.
			TextBox note = new TextBox();
			form.Controls.Add(note);
			manager.SetCalcSettings(note, new CalcSettings("Note", null, null, "Tag", CalcErrorIconAlignment.Default, typeof(double)));
			// The null Tag counts as zero in the addition, giving 1.
			Assert.Equal("1", Calc(manager, "[//Note] + 1"));
			form.Dispose();
		}

		[Fact]
		public void GridColumnFormulasAreCalculatedPerRowAndOverTheWholeColumn()
		{
			ArrayList log = new ArrayList();
			UltraCalcManager manager = NewManager(log);
			Form form = new Form();
			// The rows are (95, 3) and (0.5, 200). F0 = Price * Qty gives 285 and 100, and F1 =
			// Price + 1.
			DataGridView grid = NewGrid(form, manager, new double[,] { { 95, 3 }, { 0.5, 200 } }, "[Price] * [Qty]", "[Price] + 1");
			manager.NamedReferences.Add("Largest", "max([//orders/F0(*)])");
			manager.NamedReferences.Add("Lines", "count([//orders/F0(*)])");
			Assert.Equal("285", Cell(grid, 0, "F0"));
			Assert.Equal("100", Cell(grid, 1, "F0"));
			Assert.Equal("285", Result(manager, "Largest"));

			// A new row is calculated at once (40 * 10 = 400) and the column-wide Largest and
			// Lines follow it.
			grid.Rows.Add(40, 10);
			Assert.Equal("400", Cell(grid, 2, "F0"));
			Assert.Equal("400", Result(manager, "Largest"));
			Assert.Equal("3", Result(manager, "Lines"));

			// With Qty 1 the row gives 40, so Largest falls back to 285.
			grid.Rows[2].Cells["Qty"].Value = 1;
			Assert.Equal("40", Cell(grid, 2, "F0"));
			Assert.Equal("285", Result(manager, "Largest"));

			// After row 0 is removed the rows are (0.5, 200) and (40, 1): Largest = max(100, 40) =
			// 100 and Lines = 2.
			grid.Rows.RemoveAt(0);
			Assert.Equal("100", Result(manager, "Largest"));
			Assert.Equal("2", Result(manager, "Lines"));
			grid.Rows[1].Cells["Qty"].Value = 5;
			Assert.Equal("200", Cell(grid, 1, "F0"));
			Assert.Equal("200", Result(manager, "Largest"));

			// No formula reads F1, so it is calculated only for the rows shown (DeferredCalculationsEnabled).
			Assert.Equal("", Cell(grid, 0, "F1"));
			// Showing the form and pumping messages lets the grid display its rows, which
			// calculates F1. Row 0 is now the 0.5 row, so it gives 1.5.
			form.Show();
			Application.DoEvents();
			Assert.Equal("1.5", Cell(grid, 0, "F1"));
			Assert.Empty(log);

			ArrayList dirtied = new ArrayList();
			manager.ValueDirtied += delegate(object sender, ValueDirtiedEventArgs e) { dirtied.Add(e.Action); };
			grid.Columns.Add("Note", "Note");
			// Count uses Equals because the actions are boxed enum values.
			Assert.Equal(1, Count(dirtied, ValueDirtiedAction.ReferenceAdded));
			dirtied.Clear();
			grid.Columns.Remove("F0");
			// With two rows in the grid, removing F0 is expected to raise RowReferenceRemoved
			// twice.
			Assert.Equal(2, Count(dirtied, ValueDirtiedAction.RowReferenceRemoved));

			// The setting is each grid's own.
			DataGridView other = new DataGridView();
			form.Controls.Add(other);
			// Turning the setting off for the second grid must leave the first grid's setting on.
			manager.SetUseInCalcManager(other, false);
			Assert.True(manager.GetUseInCalcManager(grid));
			Assert.False(manager.GetUseInCalcManager(other));
			form.Dispose();
		}

		[Fact]
		public void DesignerGeneratedCodeIsCalculatedAtEndInit()
		{
			ArrayList log = new ArrayList();
			UltraCalcManager manager = NewManager(log);
			Form form = new Form();
			TextBox miles = new TextBox(), total = new TextBox();
			form.Controls.AddRange(new Control[] { miles, total });
			miles.Text = "12";
			DataGridView grid = NewGrid(form, manager, new double[,] { { 2, 3 } });
			grid.Columns.Add("Amount", "Amount");
			// Without deferred calculation the Amount column is calculated even though the form is
			// never shown.
			manager.DeferredCalculationsEnabled = false;

			// What the designer writes: each setting rebuilt from the InstanceDescriptor its converter gives.
			((ISupportInitialize)manager).BeginInit();
			manager.NamedReferences.AddRange(new object[] { Designed(new NamedReference("Rate", "[//Miles] * 2", "Costs", null)) });
			manager.SetCalcSettings(miles, (CalcSettings)Designed(new CalcSettings("Miles", null, null, "Text", CalcErrorIconAlignment.Default)));
			manager.SetCalcSettings(total, (CalcSettings)Designed(new CalcSettings("Total", "n/a", "[//Rate] + [//orders/Amount(0)]", "Text", CalcErrorIconAlignment.Default)));
			manager.SetColumnCalcSettings(grid.Columns["Amount"], (DataGridViewColumnCalcSettings)Designed(new DataGridViewColumnCalcSettings("#ERR", "[Price] * [Qty]")));
			// Between BeginInit and EndInit nothing is calculated, so Total is still empty.
			Assert.Equal("", total.Text);
			((ISupportInitialize)manager).EndInit();

			// Expected values: Rate = 12 * 2 = 24, Amount in row 0 = 2 * 3 = 6, and Total = 24 + 6
			// = 30. The Category must survive the round trip through the converter.
			Assert.Equal("Costs", manager.NamedReferences["Rate"].Category);
			Assert.Equal("24", Result(manager, "Rate"));
			Assert.Equal("6", Cell(grid, 0, "Amount"));
			Assert.Equal("30", total.Text);
			Assert.Empty(log);
			form.Dispose();
		}

		private static int Count(ArrayList list, object item)
		{
			int count = 0;
			foreach (object listed in list)
			{
				// Equals compares boxed enum values by value, where == on object would compare
				// references.
				if (listed.Equals(item))
					count++;
			}
			return count;
		}

		private static object Designed(object setting)
		{
			// The setting's TypeConverter turns it into an InstanceDescriptor, the same way a
			// designer serializes it.
			InstanceDescriptor descriptor = (InstanceDescriptor)TypeDescriptor.GetConverter(setting).ConvertTo(setting, typeof(InstanceDescriptor));
			// A complete descriptor can rebuild the object from its constructor call alone.
			Assert.True(descriptor.IsComplete);
			// Invoke builds a new object, so later assertions check only what survived the round
			// trip.
			return descriptor.Invoke();
		}

		[Fact]
		public void AddInInitSyntaxErrorResultAndSettingsMadeBeforeTheyAreAttached()
		{
			ArrayList log = new ArrayList();
			UltraCalcManager manager = NewManager(log);
			((ISupportInitialize)manager).BeginInit();
			// Added inside BeginInit/EndInit, the formula is calculated at EndInit: 3 * 4 = 12.
			manager.NamedReferences.Add("Width", "3 * 4");
			((ISupportInitialize)manager).EndInit();
			Assert.Equal("12", Result(manager, "Width"));

			// Use refers to Broken before Broken exists. Broken is then added with a syntax error.
			manager.NamedReferences.Add("Use", "[//Broken] + 1");
			manager.NamedReferences.Add("Broken", "2 +* 3");
			// A syntax error is stored as an error result that carries the parser's message.
			UltraCalcValue broken = manager.NamedReferences["Broken"].FormulaResult;
			Assert.True(broken.IsError);
			Assert.Contains("Unexpected \"*\"", broken.ToErrorValue().Message);
			// A reference to a formula that failed to parse gives #VALUE!. Once Broken is fixed,
			// Use gives 2 + 3 + 1 = 6.
			Assert.Equal("#VALUE!", Result(manager, "Use"));
			manager.NamedReferences["Broken"].Formula = "2 + 3";
			Assert.Equal("6", Result(manager, "Use"));

			Form form = new Form();
			DataGridView grid = NewGrid(form, manager, new double[,] { { 2, 3 }, { 4, 5 } });
			manager.DeferredCalculationsEnabled = false;
			// The settings are built empty and given a formula before they are attached to the
			// column.
			DataGridViewColumnCalcSettings settings = new DataGridViewColumnCalcSettings();
			settings.Formula = "[Price] + 1";
			// The formula replaces Qty's data with Price + 1, giving 3 and 5.
			manager.SetColumnCalcSettings(grid.Columns["Qty"], settings);
			Assert.Equal("3", Cell(grid, 0, "Qty"));
			Assert.Equal("5", Cell(grid, 1, "Qty"));
			form.Dispose();
		}

		[Fact]
		public void RecalculationFollowsTheCalcFrequencyAndSuspension()
		{
			UltraCalcManager manager = NewManager(new ArrayList());
			int completed = 0;
			ArrayList dirtied = new ArrayList();
			manager.CalculationsCompleted += delegate(object sender, EventArgs e) { completed++; };
			manager.ValueDirtied += delegate(object sender, ValueDirtiedEventArgs e) { dirtied.Add(e.Action); };

			// In manual mode, adding formulas only marks them dirty, so B has no result until
			// ReCalc.
			manager.CalcFrequency = CalcFrequency.Manual;
			manager.NamedReferences.Add("A", "1");
			manager.NamedReferences.Add("B", "[//A] + 1");
			Assert.Null(manager.NamedReferences["B"].FormulaResult);
			Assert.True(dirtied.Contains(ValueDirtiedAction.FormulaAdded));
			// ReCalc is expected to return false, yet it calculates B = 1 + 1 = 2 and raises
			// CalculationsCompleted once.
			Assert.False(manager.ReCalc());
			Assert.Equal("2", Result(manager, "B"));
			Assert.Equal(1, completed);

			manager.CalcFrequency = CalcFrequency.Synchronous;
			// While calculation is suspended, B keeps 2 after A changes. ResumeCalc brings it to 5
			// + 1 = 6.
			manager.SuspendCalc();
			manager.NamedReferences["A"].Formula = "5";
			Assert.Equal("2", Result(manager, "B"));
			manager.ResumeCalc();
			Assert.Equal("6", Result(manager, "B"));
			Assert.True(dirtied.Contains(ValueDirtiedAction.ValueChanged));

			manager.CalcFrequency = CalcFrequency.Asynchronous;
			manager.NamedReferences["A"].Formula = "7";
			// In asynchronous mode B is unchanged right after the edit. The loop pumps messages
			// for at most 10 seconds until CalculationsCompleted fires, and then B is 7 + 1 = 8.
			Assert.Equal("6", Result(manager, "B"));
			int before = completed;
			DateTime end = DateTime.Now.AddSeconds(10);
			while (completed == before && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(5);
			}
			Assert.Equal("8", Result(manager, "B"));
			manager.Dispose();
		}

		[Fact]
		public void UserDefinedFunctionsAreRegisteredSinglyByAssemblyAndByLibraryComponent()
		{
			ArrayList log = new ArrayList();
			UltraCalcManager single = NewManager(log);
			// Before registration, a call to twice is an error value rather than an exception.
			Assert.True(single.Calculate("twice(1)").IsError);
			Assert.True(single.RegisterUserDefinedFunction(new TwiceFunction()));
			// Registering a second function under the same name returns false.
			Assert.False(single.RegisterUserDefinedFunction(new TwiceFunction()));
			Assert.Equal("42", Calc(single, "twice(21)"));

			UltraCalcManager byAssembly = NewManager(log);
			// Passing the assembly loads the function types it holds, among them InitialsFunction.
			Assert.True(byAssembly.RegisterUserDefinedFunctionLibrary(typeof(InitialsFunction).Assembly));
			Assert.Equal("SI", Calc(byAssembly, "initials(\"Snow\", \"Ice\")"));

			UltraCalcManager byComponent = NewManager(log);
			TestFunctionLibrary library = new TestFunctionLibrary();
			library.CalcManager = byComponent;
			// twice(4) = 8 works on this manager only through the library component's
			// registration.
			byComponent.NamedReferences.Add("Doubled", "twice(4)");
			Assert.Equal("8", Result(byComponent, "Doubled"));
			// All three managers share one log, and none of them may have raised an error event.
			Assert.Empty(log);
		}

		[Fact]
		public void ErrorsRaiseTheirEvents()
		{
			ArrayList log = new ArrayList();
			UltraCalcManager manager = NewManager(log);

			manager.NamedReferences.Add("Bad", "1 +* 2");
			// The syntax error is raised as soon as the reference is added, with the parser's
			// message in its text.
			string syntaxError = (string)Assert.Single(log);
			Assert.StartsWith("syntax: ", syntaxError);
			Assert.Contains("Unexpected \"*\"", syntaxError);

			log.Clear();
			manager.NamedReferences.Add("Ping", "[//Pong] + 1");
			// Ping is added first and its own events are cleared, so only the events caused by
			// closing the cycle are counted.
			log.Clear();
			manager.NamedReferences.Add("Pong", "[//Ping] + 1");
			// Adding Pong closes the cycle and raises two events. The first is a circularity
			// event, and Ping's formula text appears in one of them.
			Assert.Equal(2, log.Count);
			Assert.Contains("circularity: ", (string)log[0]);
			Assert.Contains("[//Pong] + 1", log[0] + " " + log[1]);

			log.Clear();
			manager.NamedReferences.Add("Lost", "[//Missing] * 2");
			Assert.Equal("#REF!", Result(manager, "Lost"));
			Assert.Equal(new object[] { "reference: Reference" }, log.ToArray());

			log.Clear();
			// Ratio is added before Lost2 exists, which raises a reference error. Adding Lost2 = 3
			// then makes 3 - 3 = 0, which raises DivideByZero.
			manager.NamedReferences.Add("Ratio", "1 / ([//Lost2] - 3)");
			manager.NamedReferences.Add("Lost2", "3");
			Assert.Equal("#DIV/0!", Result(manager, "Ratio"));
			Assert.Equal(new object[] { "reference: Reference", "calculation: DivideByZero" }, log.ToArray());

			// The error events start enabled, and SetEnabled can turn the group off.
			Assert.True(manager.EventManager.IsEnabled(CalcManagerEventGroups.ErrorEvents));
			manager.EventManager.SetEnabled(CalcManagerEventGroups.ErrorEvents, false);
			Assert.False(manager.EventManager.IsEnabled(CalcManagerEventGroups.ErrorEvents));
		}

		[Fact]
		public void FormulaBuilderInfoListsFunctionsAndReferences()
		{
			UltraCalcManager manager = NewManager(new ArrayList());
			manager.RegisterUserDefinedFunction(new TwiceFunction());
			manager.NamedReferences.Add(new NamedReference("Rate", "0.25", "Costs", null));
			manager.NamedReferences.Add("Note", "\"x\"");
			IFormulaBuilderInfo info = manager;

			Assert.Contains("Built-in", info.GetUniqueFunctionCategories());
			// 57 built-in functions plus the registered twice gives 58.
			Assert.Equal(57, info.GetFunctions("Built-in").Length);
			Assert.Equal(58, info.GetAllFunctions().Length);
			UltraCalcFunction[] unassigned = info.GetUnassignedFunctions();
			Assert.Equal("twice", Assert.Single(unassigned).Name);

			ReferenceNode[] tree = info.GetReferenceTree();
			Assert.Equal(2, tree.Length);
			// The test does not fix the order of the two roots, so the named-reference root is
			// found by its NodeType.
			ReferenceNode named = tree[0].NodeType == ReferenceNodeType.NamedReferenceRoot ? tree[0] : tree[1];
			ArrayList folders = new ArrayList();
			foreach (ReferenceNode folder in named.ChildReferences)
				folders.Add(folder.DisplayNameResolved + ":" + folder.ChildReferences.Length);
			folders.Sort();
			Assert.Equal(3, folders.Count);
			// Each entry is a folder name and its child count. Rate is the one reference in Costs.
			Assert.True(folders.Contains("Costs:1"));
		}

		[Fact]
		public void PrecedenceAndUnaryMinus()
		{
			UltraCalcManager manager = NewManager(new ArrayList());

			// ^ binds before *, and * before +: 4 ^ 2 = 16, 3 * 16 = 48, 48 + 2 = 50.
			Assert.Equal("50", Calc(manager, "2 + 3 * 4 ^ 2"));
			// ^ groups left to right: (2 ^ 3) ^ 2 = 64.
			Assert.Equal("64", Calc(manager, "2 ^ 3 ^ 2"));
			// Unary minus binds tighter than ^: (-2) ^ 2 = 4.
			Assert.Equal("4", Calc(manager, "-2 ^ 2"));
			Assert.Equal("0.5", Calc(manager, "2 ^ -1"));
			Assert.Equal("5", Calc(manager, "10 - 2 - 3"));
			// - and / group left to right: (10 - 2) - 3 = 5 and (12 / 3) / 2 = 2.
			Assert.Equal("2", Calc(manager, "12 / 3 / 2"));
			Assert.Equal("5", Calc(manager, "2 - -3"));
			Assert.Equal("-10", Calc(manager, "-(2 + 3) * 2"));
			Assert.Equal("-0.05", Calc(manager, "-5%"));
			// & binds looser than +, so (1 + 2) & 3 = "33". = binds looser still, so the next line
			// compares "33" with 33 and gives TRUE.
			Assert.Equal("33", Calc(manager, "1 + 2 & 3"));
			Assert.Equal("TRUE", Calc(manager, "1 + 2 & 3 = 33"));
			// An incomplete formula gives an error value rather than throwing.
			Assert.True(manager.Calculate("1 +").IsError);
		}

		[Fact]
		public void RangesAndRelativeRowReferences()
		{
			ArrayList log = new ArrayList();
			UltraCalcManager manager = NewManager(log);
			Form form = new Form();
			manager.DeferredCalculationsEnabled = false;
			// Qty is 10, 20 and 40. F0 subtracts the previous row, F1 reads the next row, F2 uses
			// row index 0, and F3 uses an absolute index.
			DataGridView grid = NewGrid(form, manager, new double[,] { { 1, 10 }, { 2, 20 }, { 3, 40 } },
				"[Qty] - [Qty(-1)]", "[Qty(+1)]", "[Qty(0)]", "[//orders/Qty(2)]");
			manager.NamedReferences.Add("Range", "[//orders/Qty(0)]:[//orders/Qty(2)]");

			// Row 0 has no previous row, so F0 shows #ERR. Row 2 gives 40 - 20 = 20.
			Assert.Equal("#ERR", Cell(grid, 0, "F0"));
			Assert.Equal("20", Cell(grid, 2, "F0"));
			Assert.Equal("40", Cell(grid, 1, "F1"));
			// Row 2 has no next row, so F1 shows #ERR.
			Assert.Equal("#ERR", Cell(grid, 2, "F1"));
			// (0) is row index 0 and not an offset, so every row reads 10.
			Assert.Equal("10", Cell(grid, 2, "F2"));
			Assert.Equal("40", Cell(grid, 0, "F3"));
			// A range built with ':' between two column cells is expected to give #REF!.
			Assert.Equal("#REF!", Result(manager, "Range"));
			// product over all rows: 10 * 20 * 40 = 8000, and 8000 / 400 = 20.
			Assert.Equal("20", Calc(manager, "product([//orders/Qty(*)]) / 400"));

			grid.Rows[0].Cells["Price"].Value = null;
			// With Price empty in row 0, the lookup still finds the row whose Price is 3 and
			// returns its Qty, 40.
			Assert.Equal("40", Calc(manager, "[//orders/Qty(Price=3)]"));
			form.Dispose();
		}

		[Fact]
		public void ErrorsPropagateThroughOperatorsFunctionsAndReferences()
		{
			ArrayList log = new ArrayList();
			UltraCalcManager manager = NewManager(log);
			manager.NamedReferences.Add("Zero", "0");
			manager.NamedReferences.Add("Broken", "10 / [//Zero]");
			manager.NamedReferences.Add("Sum", "[//Broken] + 1");
			manager.NamedReferences.Add("Choice", "if([//Broken] > 1, 1, 2)");
			manager.NamedReferences.Add("Largest", "max(1, [//Broken], 3)");
			manager.NamedReferences.Add("Label", "\"Result: \" & [//Broken]");

			foreach (string name in new string[] { "Broken", "Sum", "Choice", "Largest", "Label" })
				Assert.Equal("#DIV/0!", Result(manager, name));

			// With Zero = 5, Broken = 2: Sum = 3, Choice = 1 since 2 > 1, and Label = "Result: 2".
			manager.NamedReferences["Zero"].Formula = "5";
			Assert.Equal("3", Result(manager, "Sum"));
			Assert.Equal("1", Result(manager, "Choice"));
			Assert.Equal("Result: 2", Result(manager, "Label"));
		}

		[Fact]
		public void FormulasAreCalculatedInDependencyOrder()
		{
			UltraCalcManager manager = NewManager(new ArrayList());
			ArrayList order = new ArrayList();
			((IUltraCalcManager)manager).CalcEngineRecalcValue += delegate(object sender, UltraCalcReferenceEventArgs e) { order.Add(e.Reference.AbsoluteName); };
			manager.CalcFrequency = CalcFrequency.Manual;

			// References are added in reverse dependency order in manual mode, so nothing is
			// calculated until ReCalc.
			manager.NamedReferences.Add("D", "[//C] + [//B]");
			manager.NamedReferences.Add("C", "[//B] * 2");
			manager.NamedReferences.Add("B", "[//A] + 1");
			manager.NamedReferences.Add("A", "1");
			manager.ReCalc();

			// A's constant is not in the logged order. B, C and D come in dependency order: B = 2,
			// C = 4, D = 2 + 4 = 6.
			Assert.Equal(new object[] { "//B", "//C", "//D" }, order.ToArray());
			Assert.Equal("6", Result(manager, "D"));

			order.Clear();
			manager.NamedReferences["A"].Formula = "2";
			manager.ReCalc();
			// With A = 2: B = 3, C = 6 and D = 9, in the same order.
			Assert.Equal(new object[] { "//B", "//C", "//D" }, order.ToArray());
			Assert.Equal("9", Result(manager, "D"));
		}
	}
}
