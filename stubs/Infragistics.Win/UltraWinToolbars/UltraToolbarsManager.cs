// Stand-in for the vendor's control suite (Infragistics.Win.UltraWinToolbars): UltraToolbarsManager.
// It shows its toolbars as WinForms ToolStrips in its top dock area and a PopupMenuTool as a control's
// ContextMenuStrip, raises ToolClick when a person clicks a tool (or presses its shortcut) and
// BeforeToolDropdown when the context menu opens.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	#region Events

	/// <summary>
	/// Handles a click on a tool.
	/// </summary>
	public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

	/// <summary>
	/// Handles the opening of a menu.
	/// </summary>
	public delegate void BeforeToolDropdownEventHandler(object sender, BeforeToolDropdownEventArgs e);

	/// <summary>
	/// Arguments of ToolClick.
	/// </summary>
	public class ToolClickEventArgs : EventArgs
	{
		private ToolBase tool;

		internal ToolClickEventArgs(ToolBase tool)
		{
			this.tool = tool;
		}

		/// <summary>
		/// The tool instance clicked.
		/// </summary>
		public ToolBase Tool
		{
			get { return this.tool; }
		}
	}

	/// <summary>
	/// Arguments of BeforeToolDropdown.
	/// </summary>
	public class BeforeToolDropdownEventArgs : EventArgs
	{
		internal BeforeToolDropdownEventArgs()
		{
		}
	}

	#endregion

	/// <summary>
	/// Holds the tools and toolbars of a container and shows them.
	/// </summary>
	public class UltraToolbarsManager : Component, ISupportInitialize
	{
		#region Member Variables

		private RootToolsCollection tools;
		private ToolbarsCollection toolbars;
		private ToolbarSettings toolbarSettings;
		private Appearance appearance;
		private Control dockWithinContainer;
		private DefaultableBoolean alwaysShowMenusExpanded;
		private int designerFlags;
		private int showFullMenusDelay;
		private bool showQuickCustomizeButton = true;
		private ToolbarStyle style;

		// True between BeginInit and EndInit: the tools are shown at EndInit.
		private bool initializing;
		private ArrayList dockAreas;
		// Control -> key of the PopupMenuTool that is its context menu.
		private Hashtable contextMenus;
		private ShortcutFilter shortcutFilter;

		/// <summary>
		/// Raised when a person clicks a tool or presses its shortcut.
		/// </summary>
		public event ToolClickEventHandler ToolClick;

		/// <summary>
		/// Raised when a menu is about to open.
		/// </summary>
		public event BeforeToolDropdownEventHandler BeforeToolDropdown;

		#endregion

		#region Constructor

		/// <summary>
		/// Creates the manager and adds it to <paramref name="container"/>.
		/// </summary>
		public UltraToolbarsManager(IContainer container)
		{
			this.tools = new RootToolsCollection(this);
			this.toolbars = new ToolbarsCollection(this);
			this.toolbarSettings = new ToolbarSettings();
			this.appearance = new Appearance();
			this.dockAreas = new ArrayList();
			this.contextMenus = new Hashtable();
			if (container != null)
				container.Add(this);
		}

		#endregion

		#region Properties

		/// <summary>
		/// The root tools, by key.
		/// </summary>
		public RootToolsCollection Tools
		{
			get { return this.tools; }
		}

		/// <summary>
		/// The toolbars.
		/// </summary>
		public ToolbarsCollection Toolbars
		{
			get { return this.toolbars; }
		}

		/// <summary>
		/// Settings of all toolbars.
		/// </summary>
		public ToolbarSettings ToolbarSettings
		{
			get { return this.toolbarSettings; }
		}

		/// <summary>
		/// Looks of the toolbars and menus (their font).
		/// </summary>
		public Appearance Appearance
		{
			get { return this.appearance; }
			set { this.appearance = value != null ? value : new Appearance(); }
		}

		/// <summary>
		/// The container whose edges the toolbars dock to.
		/// </summary>
		public Control DockWithinContainer
		{
			get { return this.dockWithinContainer; }
			set { this.dockWithinContainer = value; }
		}

		/// <summary>
		/// Whether menus show all their tools at once.
		/// </summary>
		public DefaultableBoolean AlwaysShowMenusExpanded
		{
			get { return this.alwaysShowMenusExpanded; }
			set { this.alwaysShowMenusExpanded = value; }
		}

		/// <summary>
		/// Flags kept for the designer.
		/// </summary>
		public int DesignerFlags
		{
			get { return this.designerFlags; }
			set { this.designerFlags = value; }
		}

		/// <summary>
		/// Delay before a menu shows its rarely used tools, in milliseconds.
		/// </summary>
		public int ShowFullMenusDelay
		{
			get { return this.showFullMenusDelay; }
			set { this.showFullMenusDelay = value; }
		}

		/// <summary>
		/// Whether toolbars show a customize button (they do not here).
		/// </summary>
		public bool ShowQuickCustomizeButton
		{
			get { return this.showQuickCustomizeButton; }
			set { this.showQuickCustomizeButton = value; }
		}

		/// <summary>
		/// The look of the toolbars.
		/// </summary>
		public ToolbarStyle Style
		{
			get { return this.style; }
			set { this.style = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Makes the PopupMenuTool with <paramref name="popupMenuKey"/> the context menu of <paramref name="control"/>.
		/// </summary>
		public void SetContextMenuUltra(Control control, string popupMenuKey)
		{
			this.contextMenus[control] = popupMenuKey;
			if (!this.initializing)
				this.ShowContextMenu(control, popupMenuKey);
		}

		/// <summary>
		/// Removes the shortcut handling.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.shortcutFilter != null)
			{
				Application.RemoveMessageFilter(this.shortcutFilter);
				this.shortcutFilter = null;
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Showing the tools

		/// <summary>
		/// Called by a dock area that is given this manager.
		/// </summary>
		internal void RegisterDockArea(UltraToolbarsDockArea dockArea)
		{
			this.dockAreas.Add(dockArea);
			if (!this.initializing)
				dockArea.ShowToolbars();
		}

		/// <summary>
		/// A ToolStrip showing <paramref name="toolbar"/>.
		/// </summary>
		internal ToolStrip CreateToolStrip(UltraToolbar toolbar)
		{
			ToolStrip strip = new ToolStrip();
			strip.Name = toolbar.Key;
			strip.Text = toolbar.Text;
			strip.Dock = DockStyle.Top;
			strip.Font = this.appearance.GetFont(strip.Font);
			strip.Padding = new Padding(this.toolbarSettings.PaddingLeft, this.toolbarSettings.PaddingTop, 1, 0);
			if (this.toolbarSettings.GrabHandleStyle != GrabHandleStyle.Default)
				strip.GripStyle = ToolStripGripStyle.Hidden;
			this.AddItems(strip.Items, toolbar.Tools, false);
			return strip;
		}

		private void ShowContextMenu(Control control, string popupMenuKey)
		{
			PopupMenuTool popupMenu = this.tools[popupMenuKey] as PopupMenuTool;
			ContextMenuStrip menu = new ContextMenuStrip();
			menu.Font = this.appearance.GetFont(menu.Font);
			this.AddItems(menu.Items, popupMenu.Tools, true);
			menu.Opening += new CancelEventHandler(this.HandleContextMenuOpening);
			control.ContextMenuStrip = menu;
		}

		private void AddItems(ToolStripItemCollection items, ToolsCollection instances, bool inMenu)
		{
			foreach (ToolBase tool in instances)
			{
				if (tool.InstanceProps.IsFirstInGroup && items.Count > 0)
					items.Add(new ToolStripSeparator());

				ToolStripItem item;
				if (inMenu)
					item = new ToolStripMenuItem();
				else
					item = new ToolStripButton();
				item.Name = tool.Key;
				item.Tag = tool;
				item.Click += new EventHandler(this.HandleItemClick);
				tool.SharedProps.AddItem(item);
				items.Add(item);
			}
		}

		private void HandleItemClick(object sender, EventArgs e)
		{
			this.OnToolClick((ToolBase)((ToolStripItem)sender).Tag);
		}

		private void HandleContextMenuOpening(object sender, CancelEventArgs e)
		{
			if (this.BeforeToolDropdown != null)
				this.BeforeToolDropdown(this, new BeforeToolDropdownEventArgs());

			// A separator shows only after a shown tool; the menu opens if any tool shows.
			bool anyShown = false;
			foreach (ToolStripItem item in ((ContextMenuStrip)sender).Items)
			{
				if (item is ToolStripSeparator)
					item.Available = anyShown;
				else if (item.Available)
					anyShown = true;
			}
			e.Cancel = !anyShown;
		}

		private void OnToolClick(ToolBase tool)
		{
			if (this.ToolClick != null)
				this.ToolClick(this, new ToolClickEventArgs(tool));
		}

		#endregion

		#region Shortcuts

		/// <summary>
		/// Clicks the enabled, visible root tool whose shortcut is <paramref name="keys"/>, when the
		/// container is shown in the form that holds the focus (without a window manager, as under Xvfb,
		/// no form is ever the active one).
		/// </summary>
		private bool ProcessShortcut(Keys keys)
		{
			Control container = this.dockWithinContainer;
			if (container == null || !container.Visible || !container.FindForm().ContainsFocus)
				return false;

			foreach (ToolBase tool in this.tools)
			{
				SharedProps props = tool.SharedProps;
				if (props.Shortcut != Shortcut.None && (Keys)props.Shortcut == keys && props.Enabled && props.Visible)
				{
					this.OnToolClick(tool);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Sees the key presses of the application and hands them to the manager as shortcuts.
		/// </summary>
		private class ShortcutFilter : IMessageFilter
		{
			private const int WM_KEYDOWN = 0x100;
			private const int WM_SYSKEYDOWN = 0x104;

			private UltraToolbarsManager manager;

			public ShortcutFilter(UltraToolbarsManager manager)
			{
				this.manager = manager;
			}

			public bool PreFilterMessage(ref Message m)
			{
				if (m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN)
					return false;
				Keys keys = (Keys)((int)m.WParam.ToInt64() & (int)Keys.KeyCode) | Control.ModifierKeys;
				return this.manager.ProcessShortcut(keys);
			}
		}

		#endregion

		#region ISupportInitialize

		void ISupportInitialize.BeginInit()
		{
			this.initializing = true;
		}

		void ISupportInitialize.EndInit()
		{
			this.initializing = false;
			foreach (UltraToolbarsDockArea dockArea in this.dockAreas)
				dockArea.ShowToolbars();
			foreach (DictionaryEntry entry in this.contextMenus)
				this.ShowContextMenu((Control)entry.Key, (string)entry.Value);
			if (this.shortcutFilter == null)
			{
				this.shortcutFilter = new ShortcutFilter(this);
				Application.AddMessageFilter(this.shortcutFilter);
			}
		}

		#endregion
	}
}
