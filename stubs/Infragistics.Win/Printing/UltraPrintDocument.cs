// Stand-in for the vendor's control suite (Infragistics.Win.Printing): UltraPrintDocument, a
// PrintDocument whose pages go through a pipeline - PagePrinting (may cancel), the footer with its
// "[Page #]" replaced, the page body in the area above the footer, then PagePrinted (may reprint).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Infragistics.Win.Printing
{
	#region UltraPrintDocument

	/// <summary>
	/// A print document that prints a footer on each page and leaves the body to
	/// <see cref="OnPrintPageBody"/>.
	/// </summary>
	public class UltraPrintDocument : PrintDocument
	{
		#region Member Variables

		private HeaderFooterPageSection footer;
		private bool isPrinting;
		private int pageNumber;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates a document with an empty footer.
		/// </summary>
		public UltraPrintDocument()
		{
			this.footer = new HeaderFooterPageSection();
		}

		/// <summary>
		/// Creates a document and adds it to <paramref name="container"/>.
		/// </summary>
		public UltraPrintDocument(IContainer container)
			: this()
		{
			if (container != null)
				container.Add(this);
		}

		#endregion

		#region Properties

		/// <summary>
		/// The footer printed at the bottom of each page's margin area.
		/// </summary>
		public HeaderFooterPageSection Footer
		{
			get { return this.footer; }
		}

		/// <summary>
		/// True while a print job (or a preview) runs.
		/// </summary>
		public bool IsPrinting
		{
			get { return this.isPrinting; }
		}

		#endregion

		#region Print pipeline

		/// <summary>
		/// Starts a print job at page 1.
		/// </summary>
		protected override void OnBeginPrint(PrintEventArgs e)
		{
			this.isPrinting = true;
			this.pageNumber = 1;
			base.OnBeginPrint(e);
		}

		/// <summary>
		/// Ends the print job.
		/// </summary>
		protected override void OnEndPrint(PrintEventArgs e)
		{
			base.OnEndPrint(e);
			this.isPrinting = false;
		}

		/// <summary>
		/// Prints one page: PagePrinting, footer, body, PagePrinted.
		/// </summary>
		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			// Mono's printer graphics counts in points, the page bounds in hundredths of an inch;
			// it keeps one Graphics, and so its transform, from page to page.
			if (!this.PrintController.IsPreview)
			{
				e.Graphics.ResetTransform();
				e.Graphics.ScaleTransform(0.72f, 0.72f);
			}
			base.OnPrintPage(e);

			PagePrintingEventArgs printing = new PagePrintingEventArgs();
			this.OnPagePrinting(printing);
			if (printing.Cancel)
			{
				e.Cancel = true;
				e.HasMorePages = false;
				return;
			}

			Rectangle body = e.MarginBounds;
			string footerText = this.footer.TextCenter == null ? string.Empty
				: this.footer.TextCenter.Replace("[Page #]", this.pageNumber.ToString());
			if (footerText.Length > 0)
			{
				Font font = Control.DefaultFont;
				int height = (int)Math.Ceiling(font.GetHeight(e.Graphics));
				// Mono's printer graphics draws no string laid out in a rectangle: draw at a point.
				PointF footerPoint = new PointF(body.Left + body.Width / 2f, body.Bottom);
				using (StringFormat format = new StringFormat())
				{
					format.Alignment = StringAlignment.Center;
					format.LineAlignment = StringAlignment.Far;
					e.Graphics.DrawString(footerText, font, Brushes.Black, footerPoint, format);
				}
				body.Height -= height * 2;
			}

			PrintPageEventArgs bodyArgs = new PrintPageEventArgs(e.Graphics, body, e.PageBounds, e.PageSettings);
			this.OnPrintPageBody(bodyArgs);
			e.HasMorePages = bodyArgs.HasMorePages;
			e.Cancel = bodyArgs.Cancel;

			PagePrintedEventArgs printed = new PagePrintedEventArgs();
			this.OnPagePrinted(printed);
			if (printed.ReprintPage)
				e.HasMorePages = true;
			else
				this.pageNumber++;
		}

		/// <summary>
		/// Prints the body of a page; e.MarginBounds is the area above the footer.
		/// </summary>
		protected virtual void OnPrintPageBody(PrintPageEventArgs e)
		{
		}

		/// <summary>
		/// Called before a page is printed; setting Cancel stops the print job.
		/// </summary>
		protected virtual void OnPagePrinting(PagePrintingEventArgs e)
		{
		}

		/// <summary>
		/// Called after a page was printed; setting ReprintPage prints the same page number again.
		/// </summary>
		protected virtual void OnPagePrinted(PagePrintedEventArgs e)
		{
		}

		#endregion
	}

	#endregion

	#region Page sections and event arguments

	/// <summary>
	/// The text of a page header or footer.
	/// </summary>
	public class HeaderFooterPageSection
	{
		private string textCenter;

		internal HeaderFooterPageSection()
		{
		}

		/// <summary>
		/// Centred text; "[Page #]" stands for the page number.
		/// </summary>
		public string TextCenter
		{
			get { return this.textCenter; }
			set { this.textCenter = value; }
		}
	}

	/// <summary>
	/// Arguments of <see cref="UltraPrintDocument"/>'s OnPagePrinting.
	/// </summary>
	public class PagePrintingEventArgs : CancelEventArgs
	{
		internal PagePrintingEventArgs()
		{
		}
	}

	/// <summary>
	/// Arguments of <see cref="UltraPrintDocument"/>'s OnPagePrinted.
	/// </summary>
	public class PagePrintedEventArgs : EventArgs
	{
		private bool reprintPage;

		internal PagePrintedEventArgs()
		{
		}

		/// <summary>
		/// Whether the page just printed is printed again.
		/// </summary>
		public bool ReprintPage
		{
			get { return this.reprintPage; }
			set { this.reprintPage = value; }
		}
	}

	#endregion
}
