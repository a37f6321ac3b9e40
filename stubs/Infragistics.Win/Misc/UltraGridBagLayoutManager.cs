// Stand-in for the vendor's control suite (Infragistics.Win.Misc): UltraGridBagLayoutManager. The
// designer code of 002_WizardForm already places every managed control where the grid-bag layout put
// it at design size, so this manager keeps those positions; it holds the constraints, preferred sizes
// and margins it is given.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Layout;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Lays out the controls of a container by grid-bag constraints (here: as the designer placed them).
	/// </summary>
	public class UltraGridBagLayoutManager : Component, ISupportInitialize
	{
		#region Member Variables

		private Control containerControl;
		private Insets margins;
		private Hashtable constraints;
		private Hashtable preferredSizes;
		private Hashtable includeInLayout;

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

		void ISupportInitialize.EndInit()
		{
		}

		#endregion
	}
}
