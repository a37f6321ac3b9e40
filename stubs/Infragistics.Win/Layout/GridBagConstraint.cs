// Stand-in for the vendor's control suite (Infragistics.Win.Layout): the grid-bag constraint of a
// control (cell, span, weights, fill, anchor, insets) and the layout enums, as 002_WizardForm sets them.
using System;

namespace Infragistics.Win.Layout
{
	#region Enums

	/// <summary>
	/// Where a control sits in its cell when it does not fill it.
	/// </summary>
	public enum AnchorType
	{
		Center = 0,
		North = 1,
		NorthWest = 2,
		West = 3,
		SouthEast = 4,
		South = 5,
		Right = 6
	}

	/// <summary>
	/// In which directions a control is stretched to fill its cell.
	/// </summary>
	public enum FillType
	{
		None = 0,
		Horizontal = 1,
		Vertical = 2,
		Both = 3
	}

	/// <summary>
	/// Whether a person may move items of a grid-bag layout.
	/// </summary>
	public enum GridBagLayoutAllowMoving
	{
		None = 0
	}

	/// <summary>
	/// Whether a person may change the spans of items of a grid-bag layout.
	/// </summary>
	public enum GridBagLayoutAllowSpanSizing
	{
		None = 0
	}

	#endregion

	#region Insets

	/// <summary>
	/// Space kept free on each side, in pixels.
	/// </summary>
	public class Insets
	{
		private int left;
		private int right;
		private int top;
		private int bottom;

		internal Insets()
		{
		}

		/// <summary>
		/// Space on the left.
		/// </summary>
		public int Left
		{
			get { return this.left; }
			set { this.left = value; }
		}

		/// <summary>
		/// Space on the right.
		/// </summary>
		public int Right
		{
			get { return this.right; }
			set { this.right = value; }
		}

		/// <summary>
		/// Space above.
		/// </summary>
		public int Top
		{
			get { return this.top; }
			set { this.top = value; }
		}

		/// <summary>
		/// Space below.
		/// </summary>
		public int Bottom
		{
			get { return this.bottom; }
			set { this.bottom = value; }
		}
	}

	#endregion

	#region GridBagConstraint

	/// <summary>
	/// Cell, span, weights, fill, anchor and insets of one control in a grid-bag layout.
	/// </summary>
	public class GridBagConstraint
	{
		private AnchorType anchor;
		private FillType fill;
		private Insets insets;
		private int originX;
		private int originY;
		private int spanX;
		private float weightX;
		private float weightY;

		/// <summary>
		/// Creates a constraint placed after the previous control, one cell wide, not stretched.
		/// </summary>
		public GridBagConstraint()
		{
			this.anchor = AnchorType.Center;
			this.fill = FillType.None;
			this.insets = new Insets();
			this.originX = -1;
			this.originY = -1;
			this.spanX = 1;
		}

		/// <summary>
		/// Where the control sits in its cell.
		/// </summary>
		public AnchorType Anchor
		{
			get { return this.anchor; }
			set { this.anchor = value; }
		}

		/// <summary>
		/// How the control is stretched in its cell.
		/// </summary>
		public FillType Fill
		{
			get { return this.fill; }
			set { this.fill = value; }
		}

		/// <summary>
		/// Space kept free around the control.
		/// </summary>
		public Insets Insets
		{
			get { return this.insets; }
		}

		/// <summary>
		/// Column of the cell (-1: after the previous control).
		/// </summary>
		public int OriginX
		{
			get { return this.originX; }
			set { this.originX = value; }
		}

		/// <summary>
		/// Row of the cell (-1: the previous control's row).
		/// </summary>
		public int OriginY
		{
			get { return this.originY; }
			set { this.originY = value; }
		}

		/// <summary>
		/// Number of columns the control spans.
		/// </summary>
		public int SpanX
		{
			get { return this.spanX; }
			set { this.spanX = value; }
		}

		/// <summary>
		/// Share of extra width the control's column gets.
		/// </summary>
		public float WeightX
		{
			get { return this.weightX; }
			set { this.weightX = value; }
		}

		/// <summary>
		/// Share of extra height the control's row gets.
		/// </summary>
		public float WeightY
		{
			get { return this.weightY; }
			set { this.weightY = value; }
		}
	}

	#endregion
}
