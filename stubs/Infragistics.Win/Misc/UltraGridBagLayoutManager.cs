// Stand-in for the vendor's control suite (Infragistics.Win.Misc): UltraGridBagLayoutManager. The
// designer code of 002_WizardForm already places every managed control where the grid-bag layout put
// it at design size, so this manager starts from those positions and, as the container's size comes
// to differ from its design size, shares the difference out to the columns and rows by their weights;
// it holds the constraints, preferred sizes and margins it is given.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Layout;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Lays out the controls of a container by grid-bag constraints (here: from where the designer placed them).
	/// </summary>
	public class UltraGridBagLayoutManager : Component, ISupportInitialize
	{
		#region Member Variables

		private Control containerControl;
		private Insets margins;
		private Hashtable constraints;
		private Hashtable preferredSizes;
		private Hashtable includeInLayout;
		// The container's client size and each control's bounds as the designer placed them.
		private Size designSize;
		private Hashtable designBounds;
		// Per AnchorType: how many halves of its cells' extra width (height) a control that does not fill them moves by.
		private static readonly int[] HalvesX = new int[] { 1, 1, 0, 0, 2, 1, 2 };
		private static readonly int[] HalvesY = new int[] { 1, 0, 0, 1, 2, 2, 1 };

		#endregion

		#region Constructor

		/// <summary>
		/// Creates the manager and adds it to <paramref name="container"/>.
		/// </summary>
		public UltraGridBagLayoutManager(IContainer container)
		{
			this.margins = new Insets();
			this.constraints = new Hashtable();
			this.preferredSizes = new Hashtable();
			this.includeInLayout = new Hashtable();
			this.designBounds = new Hashtable();
			if (container != null)
				container.Add(this);
		}

		#endregion

		#region Properties

		/// <summary>
		/// The control whose child controls are laid out.
		/// </summary>
		public Control ContainerControl
		{
			get { return this.containerControl; }
			set { this.containerControl = value; }
		}

		/// <summary>
		/// Space kept free inside the container's edges.
		/// </summary>
		public Insets Margins
		{
			get { return this.margins; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Sets the constraint of <paramref name="control"/>.
		/// </summary>
		public void SetGridBagConstraint(Control control, GridBagConstraint constraint)
		{
			this.constraints[control] = constraint;
		}

		/// <summary>
		/// Sets the size <paramref name="control"/> would like to have.
		/// </summary>
		public void SetPreferredSize(Control control, Size size)
		{
			this.preferredSizes[control] = size;
		}

		/// <summary>
		/// Sets whether <paramref name="control"/> takes part in the layout.
		/// </summary>
		public void SetIncludeInLayout(Control control, bool include)
		{
			this.includeInLayout[control] = include;
		}

		#endregion

		#region ISupportInitialize

		void ISupportInitialize.BeginInit()
		{
		}

		/// <summary>
		/// Takes the designer's placement as the layout at the container's present (design) size.
		/// </summary>
		void ISupportInitialize.EndInit()
		{
			this.designSize = this.containerControl.ClientSize;
			foreach (Control control in this.constraints.Keys)
				this.designBounds[control] = control.Bounds;
			this.containerControl.Resize += new EventHandler(this.HandleContainerResize);
		}

		#endregion

		#region Layout

		/// <summary>
		/// Shares the container's extra (or missing) width and height out to the columns and rows by
		/// their weights (the largest weight of their controls); a control moves with the cells before
		/// it and stretches with its own cells where it fills them, else it keeps its anchor in them.
		/// </summary>
		private void HandleContainerResize(object sender, EventArgs e)
		{
			Hashtable columnWeights = new Hashtable();
			Hashtable rowWeights = new Hashtable();
			foreach (GridBagConstraint constraint in this.constraints.Values)
			{
				KeepLargest(columnWeights, Math.Max(constraint.OriginX, 0), constraint.WeightX);
				KeepLargest(rowWeights, Math.Max(constraint.OriginY, 0), constraint.WeightY);
			}
			Size size = this.containerControl.ClientSize;
			foreach (DictionaryEntry entry in this.constraints)
			{
				GridBagConstraint constraint = (GridBagConstraint)entry.Value;
				Rectangle bounds = (Rectangle)this.designBounds[entry.Key];
				int column = Math.Max(constraint.OriginX, 0);
				int row = Math.Max(constraint.OriginY, 0);
				int extraX = Share(columnWeights, column, column + constraint.SpanX, size.Width - this.designSize.Width);
				int extraY = Share(rowWeights, row, row + 1, size.Height - this.designSize.Height);
				bounds.X += Share(columnWeights, 0, column, size.Width - this.designSize.Width);
				bounds.Y += Share(rowWeights, 0, row, size.Height - this.designSize.Height);
				if (constraint.Fill == FillType.Horizontal || constraint.Fill == FillType.Both)
					bounds.Width += extraX;
				else
					bounds.X += extraX * HalvesX[(int)constraint.Anchor] / 2;
				if (constraint.Fill == FillType.Vertical || constraint.Fill == FillType.Both)
					bounds.Height += extraY;
				else
					bounds.Y += extraY * HalvesY[(int)constraint.Anchor] / 2;
				((Control)entry.Key).Bounds = bounds;
			}
		}

		private static void KeepLargest(Hashtable weights, int index, float weight)
		{
			if (!weights.ContainsKey(index) || (float)weights[index] < weight)
				weights[index] = weight;
		}

		/// <summary>
		/// The part of <paramref name="extra"/> that falls to the columns (rows) from <paramref name="first"/>
		/// up to <paramref name="end"/>.
		/// </summary>
		private static int Share(Hashtable weights, int first, int end, int extra)
		{
			float total = 0;
			float part = 0;
			foreach (DictionaryEntry entry in weights)
			{
				total += (float)entry.Value;
				if ((int)entry.Key >= first && (int)entry.Key < end)
					part += (float)entry.Value;
			}
			return total == 0 ? 0 : (int)(extra * part / total);
		}

		#endregion
	}
}
