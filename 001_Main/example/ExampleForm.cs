/*
 * Shows a form whose total box and grid Amount column are computed by an UltraCalcManager, then
 * writes every computed value to the console. The constructor builds the controls, registers each
 * with the manager, adds a named reference over the Amount column and only then subscribes
 * OnCalculationsCompleted. That handler reads the boxes, grid cells and named reference back, and
 * closes the form when the constructor flag asks for it.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Win.UltraWinCalcManager;

namespace CalcManagerExample
{
	/// <summary>
	/// A form whose values an UltraCalcManager computes: a total from two number boxes, an amount
	/// column of a grid, and a named reference over that column. The computed values are written to
	/// the console whenever the calculations complete.
	/// </summary>
	public class ExampleForm : Form
	{
		#region Member Variables

		private UltraCalcManager calcManager;
		private TextBox priceBox;
		private TextBox quantityBox;
		private TextBox totalBox;
		private DataGridView orders;
		private bool closeWhenCalculated;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Creates the form.
		/// </summary>
		/// <param name="closeWhenCalculated">True to close the form after the first completed calculation.</param>
		public ExampleForm(bool closeWhenCalculated)
		{
			this.closeWhenCalculated = closeWhenCalculated;
			this.Text = "UltraCalcManager example";
			this.ClientSize = new Size(420, 260);

			this.priceBox = this.AddTextBox("price", "12.5", 10);
			this.quantityBox = this.AddTextBox("quantity", "4", 40);
			this.totalBox = this.AddTextBox("total", string.Empty, 70);
			// Total is filled by the formula set below, so the user cannot edit it.
			this.totalBox.ReadOnly = true;

			this.orders = new DataGridView();
			this.orders.Name = "orders";
			this.orders.SetBounds(10, 100, 400, 150);
			// With no blank new row, the grid holds only the three rows below, and the console
			// loop and the Amount(*) maximum cover just those.
			this.orders.AllowUserToAddRows = false;
			this.orders.Columns.Add("Item", "Item");
			this.orders.Columns.Add("Price", "Price");
			this.orders.Columns.Add("Qty", "Qty");
			this.orders.Columns.Add("Amount", "Amount");
			this.orders.Rows.Add("Rock salt", 95.0, 3);
			this.orders.Rows.Add("Brine", 0.12, 2000);
			this.orders.Rows.Add("Sand", 18.0, 10);
			this.Controls.Add(this.orders);

			this.calcManager = new UltraCalcManager();
			this.calcManager.ContainingControl = this;
			this.calcManager.SetCalcSettings(this.priceBox, new CalcSettings("Price", null, null, "Text", CalcErrorIconAlignment.Default));
			this.calcManager.SetCalcSettings(this.quantityBox, new CalcSettings("Quantity", null, null, "Text", CalcErrorIconAlignment.Default));
			// Total's formula multiplies the two references named above; with the starting text,
			// 12.5 * 4 gives 50.
			this.calcManager.SetCalcSettings(this.totalBox, new CalcSettings("Total", "#ERROR", "[//Price] * [//Quantity]", "Text", CalcErrorIconAlignment.Default));
			this.calcManager.SetUseInCalcManager(this.orders, true);
			// Computed per row: 95 * 3 = 285, 0.12 * 2000 = 240, 18 * 10 = 180.
			this.calcManager.SetColumnCalcSettings(this.orders.Columns["Amount"], new DataGridViewColumnCalcSettings(null, "[Price] * [Qty]"));
			// Takes the largest Amount over all rows, which is 285 for the starting rows.
			this.calcManager.NamedReferences.Add("LargestAmount", "max([//orders/Amount(*)])");
			this.calcManager.CalculationsCompleted += new EventHandler(this.OnCalculationsCompleted);
		}

		#endregion // Constructor

		#region Private Methods

		private TextBox AddTextBox(string name, string text, int top)
		{
			Label label = new Label();
			label.Text = name;
			// The label sits 3 pixels lower than its box, and the box's name also serves as the
			// label text.
			label.SetBounds(10, top + 3, 80, 20);
			this.Controls.Add(label);

			TextBox textBox = new TextBox();
			textBox.Name = name;
			textBox.Text = text;
			textBox.SetBounds(100, top, 120, 20);
			this.Controls.Add(textBox);

			return textBox;
		}

		private void OnCalculationsCompleted(object sender, EventArgs e)
		{
			Console.WriteLine("{0} x {1} = {2}", this.priceBox.Text, this.quantityBox.Text, this.totalBox.Text);

			foreach (DataGridViewRow row in this.orders.Rows)
				Console.WriteLine("{0}: {1} x {2} = {3}", row.Cells["Item"].Value, row.Cells["Price"].Value, row.Cells["Qty"].Value, row.Cells["Amount"].Value);

			Console.WriteLine("LargestAmount = {0}", this.calcManager.NamedReferences["LargestAmount"].FormulaResult.ToString(CultureInfo.CurrentCulture));

			// BeginInvoke queues Close, so the form closes after this handler has returned rather
			// than from inside the completed event.
			if (this.closeWhenCalculated)
				this.BeginInvoke(new MethodInvoker(this.Close));
		}

		#endregion // Private Methods
	}
}
