// Stand-in for the vendor's control suite (Infragistics.Win.UltraWinToolbars): a toolbar (shown as a
// WinForms ToolStrip in the manager's top dock area), its settings and the manager's toolbar settings.
using System;
using System.Collections;

namespace Infragistics.Win.UltraWinToolbars
{
	#region UltraToolbar

	/// <summary>
	/// A toolbar holding tool instances.
	/// </summary>
	public class UltraToolbar
	{
		#region Member Variables

		private string key;
		private ToolsCollection tools;
		private ToolbarSettingsBase settings;
		private int dockedColumn;
		private int dockedRow;
		private string text;
		private UltraToolbarsManager manager;

		#endregion

		#region Constructor

		/// <summary>
		/// Creates an empty toolbar with the given key.
		/// </summary>
		public UltraToolbar(string key)
		{
			this.key = key;
			this.tools = new ToolsCollection(this, null);
			this.settings = new ToolbarSettingsBase();
		}

		#endregion

		#region Properties

		/// <summary>
		/// The tool instances on the toolbar.
		/// </summary>
		public ToolsCollection Tools
		{
			get { return this.tools; }
		}

		/// <summary>
		/// Settings of this toolbar.
		/// </summary>
		public ToolbarSettingsBase Settings
		{
			get { return this.settings; }
		}

		/// <summary>
		/// Position of the toolbar within its row of the dock area.
		/// </summary>
		public int DockedColumn
		{
			get { return this.dockedColumn; }
			set { this.dockedColumn = value; }
		}

		/// <summary>
		/// Row of the dock area the toolbar lies in.
		/// </summary>
		public int DockedRow
		{
			get { return this.dockedRow; }
			set { this.dockedRow = value; }
		}

		/// <summary>
		/// The toolbar's caption.
		/// </summary>
		public string Text
		{
			get { return this.text; }
			set { this.text = value; }
		}

		internal string Key
		{
			get { return this.key; }
		}

		internal UltraToolbarsManager Manager
		{
			get { return this.manager; }
			set { this.manager = value; }
		}

		#endregion
	}

	#endregion

	#region Settings

	/// <summary>
	/// Settings of one toolbar.
	/// </summary>
	public class ToolbarSettingsBase
	{
		private ToolDisplayStyle toolDisplayStyle;
		private int toolSpacing;

		internal ToolbarSettingsBase()
		{
		}

		/// <summary>
		/// What the tools show (image and text here).
		/// </summary>
		public ToolDisplayStyle ToolDisplayStyle
		{
			get { return this.toolDisplayStyle; }
			set { this.toolDisplayStyle = value; }
		}

		/// <summary>
		/// Space between tools, in pixels.
		/// </summary>
		public int ToolSpacing
		{
			get { return this.toolSpacing; }
			set { this.toolSpacing = value; }
		}
	}

	/// <summary>
	/// Settings of all toolbars of a manager.
	/// </summary>
	public class ToolbarSettings
	{
		#region Member Variables

		private DefaultableBoolean allowCustomize;
		private DefaultableBoolean allowDockBottom;
		private DefaultableBoolean allowDockLeft;
		private DefaultableBoolean allowDockRight;
		private DefaultableBoolean allowDockTop;
		private DefaultableBoolean allowFloating;
		private DefaultableBoolean allowHiding;
		private DefaultableBoolean fillEntireRow;
		private UIElementBorderStyle borderStyleDocked;
		private GrabHandleStyle grabHandleStyle;
		private int paddingLeft;
		private int paddingTop;

		#endregion

		internal ToolbarSettings()
		{
		}

		#region Properties

		/// <summary>
		/// Whether a person may customize the toolbars (they cannot here).
		/// </summary>
		public DefaultableBoolean AllowCustomize
		{
			get { return this.allowCustomize; }
			set { this.allowCustomize = value; }
		}

		/// <summary>
		/// Whether toolbars may be docked at the bottom (they stay on top here).
		/// </summary>
		public DefaultableBoolean AllowDockBottom
		{
			get { return this.allowDockBottom; }
			set { this.allowDockBottom = value; }
		}

		/// <summary>
		/// Whether toolbars may be docked on the left (they stay on top here).
		/// </summary>
		public DefaultableBoolean AllowDockLeft
		{
			get { return this.allowDockLeft; }
			set { this.allowDockLeft = value; }
		}

		/// <summary>
		/// Whether toolbars may be docked on the right (they stay on top here).
		/// </summary>
		public DefaultableBoolean AllowDockRight
		{
			get { return this.allowDockRight; }
			set { this.allowDockRight = value; }
		}

		/// <summary>
		/// Whether toolbars may be docked on top.
		/// </summary>
		public DefaultableBoolean AllowDockTop
		{
			get { return this.allowDockTop; }
			set { this.allowDockTop = value; }
		}

		/// <summary>
		/// Whether toolbars may float (they cannot here).
		/// </summary>
		public DefaultableBoolean AllowFloating
		{
			get { return this.allowFloating; }
			set { this.allowFloating = value; }
		}

		/// <summary>
		/// Whether a person may hide toolbars (they cannot here).
		/// </summary>
		public DefaultableBoolean AllowHiding
		{
			get { return this.allowHiding; }
			set { this.allowHiding = value; }
		}

		/// <summary>
		/// Whether a docked toolbar spans its whole row.
		/// </summary>
		public DefaultableBoolean FillEntireRow
		{
			get { return this.fillEntireRow; }
			set { this.fillEntireRow = value; }
		}

		/// <summary>
		/// Border of docked toolbars.
		/// </summary>
		public UIElementBorderStyle BorderStyleDocked
		{
			get { return this.borderStyleDocked; }
			set { this.borderStyleDocked = value; }
		}

		/// <summary>
		/// Whether docked toolbars show a grab handle.
		/// </summary>
		public GrabHandleStyle GrabHandleStyle
		{
			get { return this.grabHandleStyle; }
			set { this.grabHandleStyle = value; }
		}

		/// <summary>
		/// Space left of the tools, in pixels.
		/// </summary>
		public int PaddingLeft
		{
			get { return this.paddingLeft; }
			set { this.paddingLeft = value; }
		}

		/// <summary>
		/// Space above the tools, in pixels.
		/// </summary>
		public int PaddingTop
		{
			get { return this.paddingTop; }
			set { this.paddingTop = value; }
		}

		#endregion
	}

	#endregion

	#region ToolbarsCollection

	/// <summary>
	/// The toolbars of a manager.
	/// </summary>
	public class ToolbarsCollection : IEnumerable
	{
		private UltraToolbarsManager manager;
		private ArrayList toolbars;

		internal ToolbarsCollection(UltraToolbarsManager manager)
		{
			this.manager = manager;
			this.toolbars = new ArrayList();
		}

		/// <summary>
		/// Adds toolbars.
		/// </summary>
		public void AddRange(UltraToolbar[] toolbars)
		{
			foreach (UltraToolbar toolbar in toolbars)
			{
				toolbar.Manager = this.manager;
				this.toolbars.Add(toolbar);
			}
		}

		/// <summary>
		/// Enumerates the toolbars.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return this.toolbars.GetEnumerator();
		}
	}

	#endregion
}
