using System.Drawing;
using System.Windows.Forms;

namespace TordaRia.Wizard
{
	/// <summary>
	/// A thin etched line, two pixels high, separating parts of a form.
	/// </summary>
	public class EtchedLine : System.Windows.Forms.Control
	{
		public EtchedLine()
		{
			// Never takes focus, since it only separates parts of a form.
			this.SetStyle(ControlStyles.Selectable, false);
			// Repaint on resize so the line spans the new width.
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.TabStop = false;
		}

		protected override Size DefaultSize
		{
			get { return new Size(100, 2); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			ControlPaint.DrawBorder3D(e.Graphics, 0, 0, this.Width, 2, Border3DStyle.Etched, Border3DSide.Top);
			base.OnPaint(e);
		}
	}
}
