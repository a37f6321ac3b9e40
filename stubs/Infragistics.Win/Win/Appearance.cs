// Stand-in for the vendor's control suite (Infragistics.Win): Appearance and FontData, the bag of
// visual settings that controls, grid parts and tools share. It only stores the settings and tells
// its users when one changes; the controls apply what a WinForms property can show.
using System;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// Colours, alignment, image and font of an element. Unset values stay at their
	/// defaults (Color.Empty, Default, null) so that a user applies only what was set.
	/// </summary>
	public class Appearance
	{
		#region Member Variables

		private Color backColor;
		private Color backColor2;
		private Color borderColor;
		private Color foreColor;
		private Color foreColorDisabled;
		private GradientStyle backGradientStyle;
		private GradientAlignment backGradientAlignment;
		private HAlign textHAlign;
		private VAlign textVAlign;
		private TextTrimming textTrimming;
		private Alpha themedElementAlpha;
		private Alpha foregroundAlpha;
		private object image;
		private FontData fontData;

		/// <summary>
		/// Raised when any setting of this appearance or of its FontData changes.
		/// </summary>
		internal event EventHandler Changed;

		#endregion

		#region Constructor

		/// <summary>
		/// Creates an appearance with every setting at its default.
		/// </summary>
		public Appearance()
		{
			this.fontData = new FontData(this);
			this.ResetValues();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Background colour.
		/// </summary>
		public Color BackColor
		{
			get { return this.backColor; }
			set { this.backColor = value; this.NotifyChanged(); }
		}

		/// <summary>
		/// Second colour of a background gradient.
		/// </summary>
		public Color BackColor2
		{
			get { return this.backColor2; }
			set { this.backColor2 = value; this.NotifyChanged(); }
		}

		/// <summary>
		/// Border colour.
		/// </summary>
		public Color BorderColor
		{
			get { return this.borderColor; }
			set { this.borderColor = value; this.NotifyChanged(); }
		}

		/// <summary>
		/// Text colour.
		/// </summary>
		public Color ForeColor
		{
			get { return this.foreColor; }
			set { this.foreColor = value; this.NotifyChanged(); }
		}

		/// <summary>
		/// Text colour while the element is disabled.
		/// </summary>
		public Color ForeColorDisabled
		{
			get { return this.foreColorDisabled; }
			set { this.foreColorDisabled = value; this.NotifyChanged(); }
		}

		/// <summary>
		/// Direction of the background gradient.
		/// </summary>
		public GradientStyle BackGradientStyle
		{
			get { return this.backGradientStyle; }
			set { this.backGradientStyle = value; this.NotifyChanged(); }
		}

		/// <summary>
		/// Area the background gradient is spread over.
		/// </summary>
		public GradientAlignment BackGradientAlignment
		{
			get { return this.backGradientAlignment; }
			set { this.backGradientAlignment = value; this.NotifyChanged(); }
		}

		/// <summary>
		/// Horizontal text alignment.
		/// </summary>
		public HAlign TextHAlign
		{
			get { return this.textHAlign; }
			set { this.textHAlign = value; this.NotifyChanged(); }
		}

		/// <summary>
		/// Vertical text alignment.
		/// </summary>
		public VAlign TextVAlign
		{
			get { return this.textVAlign; }
			set { this.textVAlign = value; this.NotifyChanged(); }
		}

		/// <summary>
		/// How text that does not fit is cut.
		/// </summary>
		public TextTrimming TextTrimming
		{
			get { return this.textTrimming; }
			set { this.textTrimming = value; this.NotifyChanged(); }
		}

		/// <summary>
		/// Transparency of themed parts.
		/// </summary>
		public Alpha ThemedElementAlpha
		{
			get { return this.themedElementAlpha; }
			set { this.themedElementAlpha = value; this.NotifyChanged(); }
		}

		/// <summary>
		/// Transparency of the foreground (text and image).
		/// </summary>
		public Alpha ForegroundAlpha
		{
			get { return this.foregroundAlpha; }
			set { this.foregroundAlpha = value; this.NotifyChanged(); }
		}

		/// <summary>
		/// Image shown with the text (an System.Drawing.Image).
		/// </summary>
		public object Image
		{
			get { return this.image; }
			set { this.image = value; this.NotifyChanged(); }
		}

		/// <summary>
		/// Font settings.
		/// </summary>
		public FontData FontData
		{
			get { return this.fontData; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Returns every setting, font included, to its default.
		/// </summary>
		public void Reset()
		{
			this.ResetValues();
			this.fontData.ResetValues();
			this.NotifyChanged();
		}

		/// <summary>
		/// Returns the font settings to their defaults.
		/// </summary>
		public void ResetFontData()
		{
			this.fontData.ResetValues();
			this.NotifyChanged();
		}

		private void ResetValues()
		{
			this.backColor = Color.Empty;
			this.backColor2 = Color.Empty;
			this.borderColor = Color.Empty;
			this.foreColor = Color.Empty;
			this.foreColorDisabled = Color.Empty;
			this.backGradientStyle = GradientStyle.Default;
			this.backGradientAlignment = GradientAlignment.Default;
			this.textHAlign = HAlign.Default;
			this.textVAlign = VAlign.Default;
			this.textTrimming = TextTrimming.Default;
			this.themedElementAlpha = Alpha.Default;
			this.foregroundAlpha = Alpha.Default;
			this.image = null;
		}

		internal void NotifyChanged()
		{
			if (this.Changed != null)
				this.Changed(this, EventArgs.Empty);
		}

		/// <summary>
		/// The font the FontData settings make of <paramref name="baseFont"/>; the base font
		/// itself when no font setting was made.
		/// </summary>
		internal Font GetFont(Font baseFont)
		{
			FontData data = this.fontData;
			if (data.Name == null && data.SizeInPoints <= 0f
				&& data.Bold == DefaultableBoolean.Default && data.Underline == DefaultableBoolean.Default)
				return baseFont;

			string name = data.Name != null ? data.Name : baseFont.Name;
			float size = data.SizeInPoints > 0f ? data.SizeInPoints : baseFont.SizeInPoints;
			FontStyle style = baseFont.Style;
			if (data.Bold == DefaultableBoolean.True)
				style |= FontStyle.Bold;
			else if (data.Bold == DefaultableBoolean.False)
				style &= ~FontStyle.Bold;
			if (data.Underline == DefaultableBoolean.True)
				style |= FontStyle.Underline;
			else if (data.Underline == DefaultableBoolean.False)
				style &= ~FontStyle.Underline;
			return new Font(name, size, style, GraphicsUnit.Point);
		}

		/// <summary>
		/// The ContentAlignment of TextHAlign and TextVAlign; unset parts are taken from
		/// <paramref name="baseAlignment"/>.
		/// </summary>
		internal ContentAlignment GetTextAlignment(ContentAlignment baseAlignment)
		{
			int column;
			if (this.textHAlign == HAlign.Left)
				column = 0;
			else if (this.textHAlign == HAlign.Center)
				column = 1;
			else if (this.textHAlign == HAlign.Right)
				column = 2;
			else
				column = AlignmentColumn(baseAlignment);

			int row;
			if (this.textVAlign == VAlign.Top)
				row = 0;
			else if (this.textVAlign == VAlign.Middle)
				row = 1;
			else if (this.textVAlign == VAlign.Bottom)
				row = 2;
			else
				row = AlignmentRow(baseAlignment);

			// ContentAlignment values: 1, 2, 4 (top row), 16, 32, 64, 256, 512, 1024.
			return (ContentAlignment)((1 << column) << (row * 4));
		}

		private static int AlignmentColumn(ContentAlignment alignment)
		{
			int value = (int)alignment;
			if ((value & 0x111) != 0)
				return 0;
			if ((value & 0x222) != 0)
				return 1;
			return 2;
		}

		private static int AlignmentRow(ContentAlignment alignment)
		{
			int value = (int)alignment;
			if ((value & 0x007) != 0)
				return 0;
			if ((value & 0x070) != 0)
				return 1;
			return 2;
		}

		#endregion
	}

	/// <summary>
	/// Font settings of an Appearance.
	/// </summary>
	public class FontData
	{
		#region Member Variables

		private Appearance owner;
		private DefaultableBoolean bold;
		private DefaultableBoolean underline;
		private string name;
		private float sizeInPoints;

		#endregion

		#region Constructor

		internal FontData(Appearance owner)
		{
			this.owner = owner;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Whether the text is bold.
		/// </summary>
		public DefaultableBoolean Bold
		{
			get { return this.bold; }
			set { this.bold = value; this.owner.NotifyChanged(); }
		}

		/// <summary>
		/// Bold as its name ("True", "False", "Default").
		/// </summary>
		public string BoldAsString
		{
			get { return this.bold.ToString(); }
			set { this.Bold = (DefaultableBoolean)Enum.Parse(typeof(DefaultableBoolean), value, true); }
		}

		/// <summary>
		/// Underline as its name ("True", "False", "Default").
		/// </summary>
		public string UnderlineAsString
		{
			get { return this.underline.ToString(); }
			set
			{
				this.underline = (DefaultableBoolean)Enum.Parse(typeof(DefaultableBoolean), value, true);
				this.owner.NotifyChanged();
			}
		}

		/// <summary>
		/// Font family name; null leaves the control's font.
		/// </summary>
		public string Name
		{
			get { return this.name; }
			set { this.name = value; this.owner.NotifyChanged(); }
		}

		/// <summary>
		/// Font size in points; 0 leaves the control's size.
		/// </summary>
		public float SizeInPoints
		{
			get { return this.sizeInPoints; }
			set { this.sizeInPoints = value; this.owner.NotifyChanged(); }
		}

		internal DefaultableBoolean Underline
		{
			get { return this.underline; }
		}

		#endregion

		#region Methods

		internal void ResetValues()
		{
			this.bold = DefaultableBoolean.Default;
			this.underline = DefaultableBoolean.Default;
			this.name = null;
			this.sizeInPoints = 0f;
		}

		#endregion
	}
}
