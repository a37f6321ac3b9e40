// Stand-in for the vendor's control suite (Infragistics.Win.Misc): UltraLabel, a WinForms Label
// that shows what its Appearance sets (image, colours, font, text alignment).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// A label whose looks come from an Appearance.
	/// </summary>
	public class UltraLabel : Label
	{
		#region Member Variables

		private Appearance appearance;
		private UIElementBorderStyle borderStyleInner;
		// The label's own (or inherited) font and the font the appearance makes of it.
		private Font ownFont;
		private Font shownFont;

		#endregion

		#region Constructor

		/// <summary>
		/// Creates a label with a default appearance.
		/// </summary>
		public UltraLabel()
		{
			this.Appearance = new Appearance();
		}

		#endregion

		#region Properties

		/// <summary>
		/// The label's looks; later changes to it are shown too.
		/// </summary>
		public Appearance Appearance
		{
			get { return this.appearance; }
			set
			{
				if (this.appearance != null)
					this.appearance.Changed -= new EventHandler(this.HandleAppearanceChanged);
				this.appearance = value != null ? value : new Appearance();
				this.appearance.Changed += new EventHandler(this.HandleAppearanceChanged);
				this.ApplyAppearance();
			}
		}

		/// <summary>
		/// The label's font with the appearance's FontData settings applied.
		/// </summary>
		public override Font Font
		{
			get
			{
				Font font = base.Font;
				if (font != this.ownFont || this.shownFont == null)
				{
					this.ownFont = font;
					this.shownFont = this.appearance == null ? font : this.appearance.GetFont(font);
				}
				return this.shownFont;
			}
			set { base.Font = value; }
		}

		/// <summary>
		/// Border drawn inside the label (shown with the Label's BorderStyle).
		/// </summary>
		public UIElementBorderStyle BorderStyleInner
		{
			get { return this.borderStyleInner; }
			set
			{
				this.borderStyleInner = value;
				if (value == UIElementBorderStyle.Inset)
					this.BorderStyle = BorderStyle.Fixed3D;
				else if (value == UIElementBorderStyle.Solid || value == UIElementBorderStyle.Dotted)
					this.BorderStyle = BorderStyle.FixedSingle;
				else
					this.BorderStyle = BorderStyle.None;
			}
		}

		#endregion

		#region Appearance

		private void HandleAppearanceChanged(object sender, EventArgs e)
		{
			this.ApplyAppearance();
		}

		private void ApplyAppearance()
		{
			Appearance app = this.appearance;

			if (app.BackColor.IsEmpty)
				this.ResetBackColor();
			else
				this.BackColor = app.BackColor;

			if (app.ForeColor.IsEmpty)
				this.ResetForeColor();
			else
				this.ForeColor = app.ForeColor;

			this.shownFont = null;
			this.Invalidate();

			// The image sits on the left; a label without its own horizontal alignment then
			// centres its text, which keeps the text clear of the image.
			this.Image = app.Image as Image;
			this.ImageAlign = ContentAlignment.MiddleLeft;
			this.TextAlign = app.GetTextAlignment(this.Image == null ? ContentAlignment.TopLeft : ContentAlignment.TopCenter);
		}

		#endregion

		#region Painting

		/// <summary>
		/// Draws the image, and the text clipped at the label's edges as the vendor's label draws it:
		/// Mono's Label leaves out every line that does not fit whole, which blanked a 16-px label and
		/// cut a 32-px one to one line at 9.75 pt.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			if (this.Image != null)
				this.DrawImage(e.Graphics, this.Image, this.ClientRectangle, this.ImageAlign);
			// ContentAlignment: 0x222 the centred ones, 0x444 the right ones; 0x10.. middle, 0x100.. bottom.
			int align = (int)this.TextAlign;
			using (StringFormat format = new StringFormat())
			using (SolidBrush brush = new SolidBrush(this.Enabled ? this.ForeColor : SystemColors.GrayText))
			{
				format.Alignment = (align & 0x222) != 0 ? StringAlignment.Center : (align & 0x444) != 0 ? StringAlignment.Far : StringAlignment.Near;
				format.LineAlignment = align >= 0x100 ? StringAlignment.Far : align >= 0x10 ? StringAlignment.Center : StringAlignment.Near;
				e.Graphics.DrawString(this.Text, this.Font, brush, this.ClientRectangle, format);
			}
		}

		#endregion
	}
}
