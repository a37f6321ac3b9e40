using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TordaRia.Wizard
{
    /// <summary>
    /// A component that provides support for printing the contents of a multi-page RichTextBox.
    /// </summary>
    public class RichTextPrintDocument : Infragistics.Win.Printing.UltraPrintDocument 
    {
        #region Memeber Variables

        // for print preview and printing
        private const int WM_USER = 0x400;
        /// <summary>
        /// Rich edit messages: EM_FORMATRANGE lays out and measures a range for a device context,
        /// and EM_DISPLAYBAND draws the band last formatted.
        /// </summary>
        private const int EM_FORMATRANGE = (WM_USER + 57);
        private const int EM_DISPLAYBAND = (WM_USER + 51);

        // the RichTextBox we print from, has information of the page setup, and the content we want to print
        private RichTextBox richTextBox;

        // for print preview and printing
        private int currentCharacter;
    
        // used in OnPrintPageBody
        private int nextCharacterToRender;

        // length of the content being printed
        private int textLength;

        #endregion // Memeber Variables

        #region Win DLL imports

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(HandleRef hWnd, int msg, int wParam, IntPtr lParam);

        // for print preview and printing
        // sendmessage of richtextbox(with message EM_FORMATRANGE) will style the richtextbox and calculate the range each time
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(HandleRef hWnd, int msg, IntPtr wParam, IntPtr lParam);

        // format the range we are going to render to the richtextbox
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(HandleRef hWnd, int msg, int wParam, ref FORMATRANGE range);

        // Display a range of the RichTextBox
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(HandleRef hWnd, int msg, int wParam, ref RECT rect);

        // each Logical inch in richtextbox is 1440 TWIPs
        private float twipsPerInchX = 1440;
        private float twipsPerInchY = 1440;

        // Specifies a range of characters in the text associated with a RichTextBox
        // we render a range to the richtextbox from chrg.cpMin to chrg.cpMax(or until the end)
        // if cpMax is -1, the range extends to the end of the text (SDK doc)
        internal struct CHARRANGE {
            public int cpMin;
            public int cpMax;
        }

        // Specifies how to format the text for a range of text when it is to be rendered to an output device
        // such as a printer and provide information to the richtextbox to do the rendering
        internal struct FORMATRANGE {
            /// <summary>
            /// Fields are marshalled in declaration order, so the order here and in RECT and
            /// CHARRANGE must match the native structures.
            /// </summary>
            public IntPtr hdc;                  // Device context used for measuring/rendering text, typically either a printer device context or the device context of a window
            public IntPtr hdcTarget;            // Device context for the device on which the text will ultimately be rendered
            public RECT rc;                     // Size and position of the area within the device to use for rendering. The coordinates are specified in twips
            public RECT rcPage;                 // Size and position of the entire device, or page
            public CHARRANGE chrg;              // Character range to be rendered
        }

        // the Rect for the page or the margin, uses twips
        internal struct RECT {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        #endregion // Win DLL imports

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public RichTextPrintDocument()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="container"></param>
        public RichTextPrintDocument(System.ComponentModel.IContainer container) : base (container)
        {
        }

        #endregion // Constructors

        #region Public Properties

        /// <summary>
        /// Gets or sets RichTextBox to print the contents of.
        /// </summary>
        public RichTextBox RichTextBox
        {
            get 
            { 
                return this.richTextBox;
            }
            set
            {
                // The page positions index into this box's text; swapping the box mid-print would
                // make them point into different text.
                if(this.IsPrinting)
                {
                    throw new InvalidOperationException("Cannot change the 'RichTextBox' during a print operation.");
                }

                this.richTextBox=value;
            }
        }

        #endregion // Public Properties

        #region Protected Methods

        /// <summary>
        /// Begin printing.
        /// </summary>
        protected override void OnBeginPrint(PrintEventArgs e)
        {
            // Base does nothing but raises the BeginPrint event.
            base.OnBeginPrint(e);
            // Reset both positions so every print or preview starts from the first character, even
            // after an earlier run.
            this.currentCharacter=nextCharacterToRender=0;
                                
            // Documents cannot be printed if any of these are true
            if(this.richTextBox == null)
            {
                e.Cancel=true;
            }

            // Save the length of the content since it will be used on page by page basis.
            if(!e.Cancel)
            {
                // Captured once per print; text changed afterwards is not seen by HasMorePages or
                // by the range end.
                this.textLength = this.richTextBox.Text.Length;
            }
        }

        /// <summary>
        /// End printing.
        /// </summary>
        protected override void OnEndPrint(PrintEventArgs e)
        {
            // Base does nothing but raises the EndPrint event.
            base.OnEndPrint(e);
        }

        /// <summary>
        /// Handles print page.
        /// </summary>
        protected override void OnPrintPageBody(PrintPageEventArgs e)
        {
            // Use the common render code
            this.nextCharacterToRender = PrintRichTextPage(e, false);
            // Set HasMorePages accordingly
            e.HasMorePages = (this.nextCharacterToRender < this.textLength);

            // HasMorePages turns false once the returned index reaches textLength; empty text
            // (length 0) yields exactly one page.
            base.OnPrintPageBody(e);
        }

        /// <summary>
        /// Allows the document to set any page settings (orientation, papersize) during printing and prior to print 
        /// preview on a per-page basis.
        /// </summary>
        protected override void OnPagePrinting(Infragistics.Win.Printing.PagePrintingEventArgs e)
        {
            // Base does nothing but raises the PagePrinting event also prepares the PageSettings.
            base.OnPagePrinting(e);

            // If the document says it is cancelling then dont change anything.

            // The page starts rendering at the current character.
            // 
            if(!e.Cancel)
            {
                // Each page attempt starts from the committed position, so a reprinted page
                // renders the same characters again.
                this.nextCharacterToRender = this.currentCharacter;
            }
        }

        /// <summary>
        /// Called after a page has been printed.
        /// </summary>
        protected override void OnPagePrinted(Infragistics.Win.Printing.PagePrintedEventArgs e)
        {

            // Base does nothing but raises the PagePrinted event.
            base.OnPagePrinted(e);

            // Dont dirty the current character if the page needs to be reprinted.
            if(!e.ReprintPage)
            {
                // Commit the position only for a finished page; a page marked for reprint is
                // redone from the same character.
                this.currentCharacter = this.nextCharacterToRender;
            }
            
        }

		/// <summary>
		/// Cleans up any resources being used                        
		/// </summary> 
		protected override void Dispose( bool disposing )
		{
			// If the control being disposed moves along the chain making
			// sure to dereference any event handlers.
			if ( disposing )
			{
				RichTextBox = null;
			} 
            
			// Let the parent handle clean up the rest of the resources.
			base.Dispose( disposing );
		}
        
        #endregion // Protected Methods

        #region Private Methods

        // This routine renders a range of characters from the richTextBox to a graphics surface used
        // for both print preview and printing
        // returns the index of last character that is being printed
        private int PrintRichTextPage(PrintPageEventArgs e, bool measureOnly)
        {
            Graphics g = e.Graphics;
            CHARRANGE cr;
            cr = new CHARRANGE();
            
            // The range runs from the first character not yet printed to the end of the text;
            // EM_FORMATRANGE stops where the margin area is full.
            cr.cpMin = this.currentCharacter;
            cr.cpMax = this.textLength;

            IntPtr hdc;
    		// While the HDC is held the Graphics object must not be used; the finally block
    		// releases it even if a SendMessage call throws.
    		hdc = g.GetHdc();

            try
            {
		        RECT rectMarginBounds;
                RECT rectPageBounds;
                rectMarginBounds = new RECT();											
			
                // Page bounds arrive in hundredths of an inch; dividing by 100 and multiplying by
                // 1440 gives twips, so a 100 margin (1 inch) becomes 1440 and an 850 page width
                // becomes 12240.
                rectMarginBounds.left = (int)(e.MarginBounds.Left / 100f * this.twipsPerInchX);
                rectMarginBounds.top = (int)(e.MarginBounds.Top / 100f * this.twipsPerInchY);
                rectMarginBounds.right = (int)(e.MarginBounds.Right / 100f * this.twipsPerInchX);
                rectMarginBounds.bottom = (int)(e.MarginBounds.Bottom / 100f * this.twipsPerInchY);

                rectPageBounds = new RECT();
            
                rectPageBounds.left = (int)(e.PageBounds.Left / 100f * this.twipsPerInchX);
                rectPageBounds.top = (int)(e.PageBounds.Top / 100f * this.twipsPerInchY);
                rectPageBounds.right = (int)(e.PageBounds.Right / 100f * this.twipsPerInchX);
                rectPageBounds.bottom = (int)(e.PageBounds.Bottom / 100f * this.twipsPerInchY);

			    IntPtr rtfhWnd;
			    // Reading Handle creates the window handle if the box has none yet, which the
			    // messages below need.
			    rtfhWnd = this.richTextBox.Handle;
			    HandleRef hWndRichTextBox;
			    // HandleRef keeps the box and the Graphics reachable until the native call
			    // returns.
			    hWndRichTextBox = new HandleRef(this.richTextBox, rtfhWnd);
			    HandleRef hDCFormat;
			    hDCFormat = new HandleRef(g, hdc);

			    FORMATRANGE fmtRange;
		        fmtRange = new FORMATRANGE();
			
                fmtRange.hdc = hdc;
                // The same DC measures and renders, so line breaks match the output device.
                fmtRange.hdcTarget = hdc;
                fmtRange.chrg = cr;
                fmtRange.rc = rectMarginBounds;
                fmtRange.rcPage = rectPageBounds;

			    int intRes;
			    // wParam 0 formats without drawing; the result is the index of the first character
			    // that did not fit, which becomes the next page's start.
			    intRes = SendMessage(hWndRichTextBox, EM_FORMATRANGE, 0, ref fmtRange);
                if (!measureOnly)
                {
                    SendMessage(hWndRichTextBox, EM_DISPLAYBAND, 0, ref fmtRange.rc);
                }

			    // A null FORMATRANGE frees the layout information the control cached for the
			    // device.
			    SendMessage(hWndRichTextBox, EM_FORMATRANGE, 0, IntPtr.Zero);

			    return intRes;
            }
            finally
            {
			    g.ReleaseHdc(hdc);
            }
        }

        #endregion // Private Methods
    }
}
