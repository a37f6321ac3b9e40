// Stand-in for the vendor's control suite (Infragistics.Win): the UI element tree that controls
// build of their visible parts (for hit testing and draw filters), the draw-filter interface and
// the drawing parameters handed to it.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win
{
	#region UIElement

	/// <summary>
	/// A visible part of a control, with its bounds and the parts inside it.
	/// </summary>
	public class UIElement
	{
		#region Member Variables

		private UIElement parent;
		private Rectangle rect;
		private ArrayList childElements;

		#endregion

		#region Constructor

		/// <summary>
		/// Creates an element inside <paramref name="parent"/> (null for the control's main element).
		/// </summary>
		internal UIElement(UIElement parent, Rectangle rect)
		{
			this.parent = parent;
			this.rect = rect;
			this.childElements = new ArrayList();
			if (parent != null)
				parent.childElements.Add(this);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Bounds of the element in the control's client coordinates.
		/// </summary>
		public Rectangle Rect
		{
			get { return this.rect; }
			internal set { this.rect = value; }
		}

		/// <summary>
		/// The visible part of the element: its bounds cut by those of its ancestors.
		/// </summary>
		public Rectangle ClipRect
		{
			get
			{
				Rectangle clip = this.rect;
				UIElement ancestor = this.parent;
				while (ancestor != null)
				{
					clip.Intersect(ancestor.rect);
					ancestor = ancestor.parent;
				}
				return clip;
			}
		}

		internal UIElement Parent
		{
			get { return this.parent; }
		}

		internal ArrayList ChildElements
		{
			get { return this.childElements; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// The innermost element at <paramref name="point"/>, or null when the point is outside this one.
		/// </summary>
		public UIElement ElementFromPoint(Point point)
		{
			if (!this.rect.Contains(point))
				return null;

			// Later children lie on top of earlier ones.
			for (int i = this.childElements.Count - 1; i >= 0; i--)
			{
				UIElement found = ((UIElement)this.childElements[i]).ElementFromPoint(point);
				if (found != null)
					return found;
			}
			return this;
		}

		/// <summary>
		/// This element or the nearest one around it that is a <paramref name="type"/>, else null.
		/// </summary>
		public UIElement GetAncestor(Type type)
		{
			UIElement element = this;
			while (element != null)
			{
				if (type.IsInstanceOfType(element))
					return element;
				element = element.parent;
			}
			return null;
		}

		/// <summary>
		/// This element or the first one inside it (depth first) that is a <paramref name="type"/>, else null.
		/// </summary>
		public UIElement GetDescendant(Type type)
		{
			if (type.IsInstanceOfType(this))
				return this;

			foreach (UIElement child in this.childElements)
			{
				UIElement found = child.GetDescendant(type);
				if (found != null)
					return found;
			}
			return null;
		}

		#endregion
	}

	#endregion

	#region DependentTextUIElement

	/// <summary>
	/// The element that shows a text of its parent element.
	/// </summary>
	public class DependentTextUIElement : UIElement
	{
		private string text;

		internal DependentTextUIElement(UIElement parent, Rectangle rect, string text)
			: base(parent, rect)
		{
			this.text = text;
		}

		/// <summary>
		/// The text shown.
		/// </summary>
		public string Text
		{
			get { return this.text; }
		}
	}

	#endregion

	#region IUIElementDrawFilter

	/// <summary>
	/// Takes over phases of drawing elements of a control.
	/// </summary>
	public interface IUIElementDrawFilter
	{
		/// <summary>
		/// The phases of drawing the element in <paramref name="drawParams"/> that the filter wants to see.
		/// </summary>
		DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams);

		/// <summary>
		/// Called for each phase asked for; returning true skips the control's own drawing of that phase.
		/// </summary>
		bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams);
	}

	#endregion

	#region UIElementDrawParams

	/// <summary>
	/// What a draw filter draws with: the element, the graphics, its font and text colour.
	/// </summary>
	public struct UIElementDrawParams
	{
		private UIElement element;
		private Graphics graphics;
		private Font font;
		private Color foreColor;

		internal UIElementDrawParams(UIElement element, Graphics graphics, Font font, Color foreColor)
		{
			this.element = element;
			this.graphics = graphics;
			this.font = font;
			this.foreColor = foreColor;
		}

		/// <summary>
		/// The element being drawn.
		/// </summary>
		public UIElement Element
		{
			get { return this.element; }
		}

		/// <summary>
		/// Draws the borders of <paramref name="rect"/> on the given sides, within <paramref name="clipRect"/>.
		/// </summary>
		public void DrawBorders(UIElementBorderStyle borderStyle, Border3DSide sides, Color borderColor, Rectangle rect, Rectangle clipRect)
		{
			if (this.graphics == null || borderStyle == UIElementBorderStyle.None)
				return;

			Region oldClip = this.graphics.Clip;
			this.graphics.SetClip(clipRect, CombineMode.Intersect);
			using (Pen pen = new Pen(borderColor))
			{
				if (borderStyle == UIElementBorderStyle.Dotted)
					pen.DashStyle = DashStyle.Dot;

				int right = rect.Right - 1;
				int bottom = rect.Bottom - 1;
				if ((sides & Border3DSide.Left) != 0)
					this.graphics.DrawLine(pen, rect.Left, rect.Top, rect.Left, bottom);
				if ((sides & Border3DSide.Top) != 0)
					this.graphics.DrawLine(pen, rect.Left, rect.Top, right, rect.Top);
				if ((sides & Border3DSide.Right) != 0)
					this.graphics.DrawLine(pen, right, rect.Top, right, bottom);
				if ((sides & Border3DSide.Bottom) != 0)
					this.graphics.DrawLine(pen, rect.Left, bottom, right, bottom);
			}
			this.graphics.Clip = oldClip;
		}

		/// <summary>
		/// Draws <paramref name="text"/> in <paramref name="rect"/>, vertically centred.
		/// </summary>
		public void DrawString(Rectangle rect, string text, bool hotkeyPrefix, bool vertical)
		{
			if (this.graphics == null)
				return;

			TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis;
			if (!hotkeyPrefix)
				flags |= TextFormatFlags.NoPrefix;
			TextRenderer.DrawText(this.graphics, text, this.font, rect, this.foreColor, flags);
		}
	}

	#endregion
}
