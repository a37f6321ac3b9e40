// Stand-in for the vendor's control suite (Infragistics.Win.Misc): UltraExpandableGroupBox, a WinForms
// GroupBox holding one UltraExpandableGroupBoxPanel with the controls; it stays expanded.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// A captioned box around a panel of controls.
	/// </summary>
	public class UltraExpandableGroupBox : GroupBox, ISupportInitialize
	{
		#region Member Variables

		private Size expandedSize;
		private bool supportThemes = true;

		#endregion

		#region Properties

		/// <summary>
		/// Size of the box when expanded (the box is always expanded here).
		/// </summary>
		public Size ExpandedSize
		{
			get { return this.expandedSize; }
			set { this.expandedSize = value; }
		}

		/// <summary>
		/// Whether the box is drawn with the system theme.
		/// </summary>
		public bool SupportThemes
		{
			get { return this.supportThemes; }
			set { this.supportThemes = value; }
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

	/// <summary>
	/// The panel inside an UltraExpandableGroupBox that holds its controls.
	/// </summary>
	public class UltraExpandableGroupBoxPanel : Panel
	{
	}
}
