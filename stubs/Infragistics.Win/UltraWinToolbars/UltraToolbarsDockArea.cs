// Stand-in for the vendor's control suite (Infragistics.Win.UltraWinToolbars): UltraToolbarsDockArea,
// a control docked to one edge of the container that shows the manager's toolbars docked there.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The area along one edge of a container where toolbars are docked.
	/// </summary>
	public class UltraToolbarsDockArea : Control
	{
		#region Member Variables

		private UltraToolbarsManager toolbarsManager;
		private DockedPosition dockedPosition;

		#endregion

		#region Constructor

		/// <summary>
		/// Creates a dock area along the top edge.
		/// </summary>
		public UltraToolbarsDockArea()
		{
			this.DockedPosition = DockedPosition.Top;
		}

		#endregion

		#region Properties

		/// <summary>
		/// The manager whose toolbars are shown.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.toolbarsManager; }
			set
			{
				this.toolbarsManager = value;
				if (value != null)
					value.RegisterDockArea(this);
			}
		}

		/// <summary>
		/// The edge the area lies along.
		/// </summary>
		public DockedPosition DockedPosition
		{
			get { return this.dockedPosition; }
			set
			{
				this.dockedPosition = value;
				if (value == DockedPosition.Top)
					this.Dock = DockStyle.Top;
				else if (value == DockedPosition.Bottom)
					this.Dock = DockStyle.Bottom;
				else if (value == DockedPosition.Left)
					this.Dock = DockStyle.Left;
				else
					this.Dock = DockStyle.Right;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Shows the manager's toolbars (all are docked on top).
		/// </summary>
		internal void ShowToolbars()
		{
			for (int i = this.Controls.Count - 1; i >= 0; i--)
				this.Controls[i].Dispose();

			if (this.dockedPosition != DockedPosition.Top)
				return;
			foreach (UltraToolbar toolbar in this.toolbarsManager.Toolbars)
				this.Controls.Add(this.toolbarsManager.CreateToolStrip(toolbar));
		}

		#endregion
	}
}
