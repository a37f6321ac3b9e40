using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Runtime.InteropServices;


namespace TordaRia.Obvotra
{
    /// <summary>
    /// This class provide a visual arrow to indicated where a control is
    /// that the user should act on.  The arrow is shown either until it is
    /// clicked or fades out over a specified length of time.  For example:
    /// 
    /// VisualCueForm vc = new VisualCueForm(ArrowOrientation.Up, new Point(100, 200), Color.Red, 2000);
    /// vc.Show();
    /// </summary>
    public class VisualCueForm : Form
    {
        #region Constants

        private const int ARROW_LENGTH = 50;
        private const int ARROW_WIDTH = 20;

        #endregion // Constants
        
        #region Dll Imports
        
        [DllImport("user32", CharSet = CharSet.Auto, ExactSpelling = true)]
        internal static extern bool ShowWindow(int hWnd, int nCmdShow);
        
        #endregion // Dll Imports

        #region Member Variables

        private Timer timer = new Timer();
        private int duration = 0;
        private ArrowOrientation orientation = ArrowOrientation.Left;
        private System.Drawing.Point tipOfArrow = new Point(0, 0);
        private System.Drawing.Color arrowColor = Color.Empty;
        private System.ComponentModel.Container components = null;

        #endregion // Member Variables

        #region Win Form Designer Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(115, 0);
            this.Name = "VisualCueForm";
            this.Load += new System.EventHandler(this.VisualCueForm_Load);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.VisualCueForm_MouseUp);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.VisualCueForm_Paint);
        }
        #endregion

        #region Constructors
        public VisualCueForm(
            ArrowOrientation orientation, 
            Point tipOfArrow,
            Color arrowColor,
            int duration)
        {
            this.InitializeComponent();
            this.Visible = false;
            this.orientation = orientation;
            this.arrowColor = arrowColor;
            this.duration = duration;
            this.tipOfArrow = tipOfArrow;

            this.StartPosition = FormStartPosition.Manual;
            this.ShowInTaskbar = false;
            this.FormBorderStyle = FormBorderStyle.None;
            // make the background transparent
            this.TransparencyKey = this.BackColor;
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// This hides Form.Show rather than overriding it, so it runs only when called through a
        /// VisualCueForm reference. A call through a Form reference uses the base Show, which
        /// activates the window.
        /// </summary>
        public new void Show()
        {
            this.ShowArrow();
        }
        
        private void ShowArrow()
        {
            this.Visible = false;
            try
            {
                int SW_SHOWNOACTIVATE = 8;
                // SW_SHOWNOACTIVATE shows the arrow without taking focus from the form the user is
                // working in. The fallback base.Show does activate the window.
                VisualCueForm.ShowWindow(this.Handle.ToInt32(), SW_SHOWNOACTIVATE);
            }
            catch (System.Exception)
            {
                // might not be same os, such as XP
                base.Show();
            }
            this.Visible = true;
        }
        
        private void VisualCueForm_Load(object sender, System.EventArgs e)
        {
            // If we were given a duration for the arrow to stay on the screen
			// then start the timer to count that time.
			if (this.duration > 0)
			{
				this.timer.Tick += new EventHandler(OnTimerTick);
				// The opacity drops by 0.1 per tick, so the fade takes about ten ticks over the
				// full duration. For example, 2000 ms gives a 200 ms interval. A duration of zero
				// or less never starts the timer, so the arrow stays until it is clicked.
				this.timer.Interval = this.duration / 10;
				this.timer.Enabled = true;
			}

            // Size and location are set here because StartPosition is Manual, so nothing else
            // places the form.
            this.CalculateLocationAndSize();
            this.Visible = true;
        }
        
        /// <summary>
        /// OnMouseUp.
        /// 
        /// If user clicks on the arrow we will stop animating it and close it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VisualCueForm_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The timer is stopped first so no further tick fires while the form is closing.
            this.timer.Enabled = false;
            this.Close();
        }

        private void VisualCueForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            this.DrawArrow(e.Graphics);
        }

		/// <summary>
		/// This method will continually fade the arrow until it is no longer visible.
		/// At that point it will close it since it is no longer visible.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnTimerTick(object sender, EventArgs e)
		{
			// The test uses <= rather than == because repeated 0.1 steps in double need not land
			// exactly on zero.
			this.Opacity -= 0.1;
			if (this.Opacity <= 0)
			{
				this.timer.Enabled = false;
				this.Close();
			}
		}

		#endregion // Event Handlers

		#region Methods

        private void CalculateLocationAndSize()
        {
            switch (this.orientation)
            {
                case ArrowOrientation.Up:
                    this.Width = VisualCueForm.ARROW_WIDTH;
                    this.Height = VisualCueForm.ARROW_LENGTH;
                    // Width and Height must be set first because the offset reads ClientSize. With
                    // no border, the client size equals the form size. For example, with the tip
                    // at (100,200) and a width of 20, the form's left edge is at 90 and the arrow
                    // extends 50 pixels down from the tip.
                    this.Location = new Point(
                        this.tipOfArrow.X - (this.ClientSize.Width / 2), 
                        this.tipOfArrow.Y);
                    break;
                case ArrowOrientation.Right:
                    this.Width = VisualCueForm.ARROW_LENGTH;
                    this.Height = VisualCueForm.ARROW_WIDTH;
                    this.Location = new Point(
                        this.tipOfArrow.X - this.ClientSize.Width, 
                        this.tipOfArrow.Y - (this.ClientSize.Height / 2));
                    break;
                case ArrowOrientation.Down:
                    this.Width = VisualCueForm.ARROW_WIDTH;
                    this.Height = VisualCueForm.ARROW_LENGTH;
                    this.Location = new Point(
                        this.tipOfArrow.X - (this.ClientSize.Width / 2), 
                        this.tipOfArrow.Y - this.ClientSize.Height);
                    break;
                case ArrowOrientation.Left:
                    this.Width = VisualCueForm.ARROW_LENGTH;
                    this.Height = VisualCueForm.ARROW_WIDTH;
                    this.Location = new Point(
                        this.tipOfArrow.X, 
                        this.tipOfArrow.Y - (this.ClientSize.Height / 2));
                    break;
            }
        }

        #endregion // Methods
        
        #region Private Methods

		/// <summary>
		/// Draws an arrow in the client rectangle of the VisualCueForm readys it to be shown.
		/// </summary>
		/// <param name="grfx"></param>
		private void DrawArrow(Graphics grfx)
		{
			using (Pen p = new Pen(this.arrowColor, 10))
			{
				// The arrow head is drawn at the end point, which the location math places at
				// tipOfArrow.
				p.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
				Point start;
				Point end;

				// Determine where we are going to start and end the arrow.
				switch (this.orientation)
				{
					case ArrowOrientation.Up :
						start = new Point(this.ClientRectangle.Width / 2, this.ClientRectangle.Bottom);
						end = new Point(this.ClientRectangle.Width / 2, this.ClientRectangle.Top);
						break;
					case ArrowOrientation.Right :
						start = new Point(0, this.ClientRectangle.Height / 2);
						end = new Point(this.ClientRectangle.Width, this.ClientRectangle.Height  / 2);
						break;
					case ArrowOrientation.Down :
						start = new Point(this.ClientRectangle.Width / 2, this.ClientRectangle.Top);
						end = new Point(this.ClientRectangle.Width / 2, this.ClientRectangle.Bottom);
						break;
					case ArrowOrientation.Left :
						start = new Point(this.ClientRectangle.Width, this.ClientRectangle.Height / 2);
						end = new Point(0, this.ClientRectangle.Height / 2);
						break;
					// An unknown orientation draws nothing, and CalculateLocationAndSize also
					// leaves the designer size unchanged.
					default:
						return;
				}

				// Backup the original smoothing mode.  This will be used at the end
			    // after the draw of the image.
				SmoothingMode originalMode = grfx.SmoothingMode;

			    // Set the smoothing mode to get nice edges for the arrow.
				grfx.SmoothingMode = SmoothingMode.AntiAlias;

			    // Actually draw the line for the arrow.
				grfx.DrawLine(p, start, end);	

				// Restore the original smoothing mode to the graphic surface.
				grfx.SmoothingMode = originalMode;
			}
		}

		#endregion // Private Methods
    }
}
