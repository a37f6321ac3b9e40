// Stand-in for the vendor's control suite (Infragistics.Win.Printing): UltraPrintPreviewDialog, a
// form with a WinForms PrintPreviewControl showing the pages of its Document.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Infragistics.Win.Printing
{
	#region ZoomMode

	/// <summary>
	/// How the preview scales the pages.
	/// </summary>
	public enum ZoomMode
	{
		/// <summary>A page as wide as the preview area.</summary>
		PageWidth = 0
	}

	#endregion

	#region PreviewSettings

	/// <summary>
	/// Settings of the preview area.
	/// </summary>
	public class PreviewSettings
	{
		private ZoomMode zoomMode;

		internal PreviewSettings()
		{
		}

		/// <summary>
		/// How the pages are scaled.
		/// </summary>
		public ZoomMode ZoomMode
		{
			get { return this.zoomMode; }
			set { this.zoomMode = value; }
		}
	}

	#endregion

	#region UltraPrintPreviewDialog

	/// <summary>
	/// A dialog previewing a print document.
	/// </summary>
	public class UltraPrintPreviewDialog : Form
	{
		#region Member Variables

		// Space the preview control keeps around a page, in pixels.
		private const int PAGE_BORDER = 10;

		private PrintPreviewControl previewControl;
		private PreviewSettings previewSettings;
		private bool thumbnailAreaVisible = true;
		private PrintController documentController;

		#endregion

		#region Constructor

		/// <summary>
		/// Creates the dialog and adds it to <paramref name="container"/>.
		/// </summary>
		public UltraPrintPreviewDialog(IContainer container)
		{
			if (container != null)
				container.Add(this);

			this.previewSettings = new PreviewSettings();
			this.previewControl = new PrintPreviewControl();
			this.previewControl.Dock = DockStyle.Fill;
			this.Controls.Add(this.previewControl);

			this.Text = "Print Preview";
			this.Size = new Size(800, 600);
			this.StartPosition = FormStartPosition.CenterParent;
			this.ShowInTaskbar = false;
		}

		#endregion

		#region Properties

		/// <summary>
		/// The document previewed.
		/// </summary>
		public PrintDocument Document
		{
			get { return this.previewControl.Document; }
			set
			{
				// Mono's preview control leaves its preview controller on the document: give the
				// document back the controller it had, so that it prints to the printer again.
				if (this.previewControl.Document != null)
					this.previewControl.Document.PrintController = this.documentController;
				this.documentController = value == null ? null : value.PrintController;
				// It also prints through a controller with a status dialog that the document already has
				// (PrintDialog's, to the printer): leave the document none, so that it puts its own in.
				if (value != null)
					value.PrintController = null;
				this.previewControl.Document = value;
			}
		}

		/// <summary>
		/// Settings of the preview area.
		/// </summary>
		public PreviewSettings PreviewSettings
		{
			get { return this.previewSettings; }
		}

		/// <summary>
		/// Whether page thumbnails are shown beside the preview (they are not shown here).
		/// </summary>
		public bool ThumbnailAreaVisible
		{
			get { return this.thumbnailAreaVisible; }
			set { this.thumbnailAreaVisible = value; }
		}

		#endregion

		#region Zoom

		/// <summary>
		/// Scales the pages to the preview's width whenever the dialog is laid out.
		/// </summary>
		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			if (this.previewSettings.ZoomMode != ZoomMode.PageWidth || this.Document == null)
				return;

			int pageWidth = this.Document.DefaultPageSettings.Bounds.Width;
			float dpi;
			using (Graphics graphics = this.previewControl.CreateGraphics())
			{
				dpi = graphics.DpiX;
			}
			int available = this.previewControl.ClientSize.Width - 2 * PAGE_BORDER - SystemInformation.VerticalScrollBarWidth;
			if (pageWidth > 0 && available > 0)
			{
				this.previewControl.AutoZoom = false;
				this.previewControl.Zoom = available / (pageWidth * dpi / 100.0);
			}
		}

		#endregion
	}

	#endregion
}
