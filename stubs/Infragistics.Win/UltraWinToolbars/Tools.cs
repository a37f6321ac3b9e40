// Stand-in for the vendor's control suite (Infragistics.Win.UltraWinToolbars): tools and their
// collections. A manager's root tool owns the SharedProps (caption, enabled, visible, shortcut,
// image); every instance of a tool with the same key on a toolbar or menu shares them, and the
// ToolStrip items showing the instances follow every change.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolBase

	/// <summary>
	/// A tool: a root tool of the manager, or an instance of it on a toolbar or menu.
	/// </summary>
	public class ToolBase
	{
		#region Member Variables

		private string key;
		private SharedProps sharedProps;
		private InstanceProps instanceProps;
		// The manager of a root tool, or the collection an instance was added to.
		private UltraToolbarsManager manager;
		private ToolsCollection ownerTools;

		#endregion

		#region Constructor

		internal ToolBase(string key)
		{
			this.key = key;
			this.sharedProps = new SharedProps();
			this.instanceProps = new InstanceProps();
		}

		#endregion

		#region Properties

		/// <summary>
		/// The tool's key, the same for the root tool and its instances.
		/// </summary>
		public string Key
		{
			get { return this.key; }
		}

		/// <summary>
		/// Properties shared by the root tool and all its instances.
		/// </summary>
		public SharedProps SharedProps
		{
			get
			{
				UltraToolbarsManager toolManager = this.Manager;
				ToolBase root = toolManager == null ? null : toolManager.Tools[this.key];
				if (root != null && root != this)
					return root.sharedProps;
				return this.sharedProps;
			}
		}

		/// <summary>
		/// Properties of this instance only.
		/// </summary>
		public InstanceProps InstanceProps
		{
			get { return this.instanceProps; }
		}

		internal UltraToolbarsManager Manager
		{
			get
			{
				if (this.manager != null)
					return this.manager;
				return this.ownerTools == null ? null : this.ownerTools.Manager;
			}
			set { this.manager = value; }
		}

		internal ToolsCollection OwnerTools
		{
			set { this.ownerTools = value; }
		}

		#endregion
	}

	/// <summary>
	/// A tool clicked like a button.
	/// </summary>
	public class ButtonTool : ToolBase
	{
		/// <summary>
		/// Creates a button tool with the given key.
		/// </summary>
		public ButtonTool(string key)
			: base(key)
		{
		}
	}

	/// <summary>
	/// A tool that drops down a menu of tools (here: the context menu of a control).
	/// </summary>
	public class PopupMenuTool : ToolBase
	{
		private ToolsCollection tools;

		/// <summary>
		/// Creates a menu tool with the given key.
		/// </summary>
		public PopupMenuTool(string key)
			: base(key)
		{
			this.tools = new ToolsCollection(null, this);
		}

		/// <summary>
		/// The tools on the menu.
		/// </summary>
		public ToolsCollection Tools
		{
			get { return this.tools; }
		}
	}

	#endregion

	#region SharedProps / InstanceProps / AppearancesSmall

	/// <summary>
	/// Properties shared by all instances of a tool.
	/// </summary>
	public class SharedProps
	{
		#region Member Variables

		private string caption;
		private bool enabled = true;
		private bool visible = true;
		private ToolDisplayStyle displayStyle;
		private Shortcut shortcut;
		private AppearancesSmall appearancesSmall;
		// The ToolStrip items showing instances of the tool.
		private ArrayList items;

		#endregion

		#region Constructor

		internal SharedProps()
		{
			this.items = new ArrayList();
			this.appearancesSmall = new AppearancesSmall();
			this.appearancesSmall.Appearance.Changed += new EventHandler(this.HandleAppearanceChanged);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Text shown on the tool.
		/// </summary>
		public string Caption
		{
			get { return this.caption; }
			set { this.caption = value; this.Update(); }
		}

		/// <summary>
		/// Whether the tool can be clicked.
		/// </summary>
		public bool Enabled
		{
			get { return this.enabled; }
			set { this.enabled = value; this.Update(); }
		}

		/// <summary>
		/// Whether the tool is shown.
		/// </summary>
		public bool Visible
		{
			get { return this.visible; }
			set { this.visible = value; this.Update(); }
		}

		/// <summary>
		/// What the tool shows (image and text here).
		/// </summary>
		public ToolDisplayStyle DisplayStyle
		{
			get { return this.displayStyle; }
			set { this.displayStyle = value; }
		}

		/// <summary>
		/// Key combination that clicks the tool.
		/// </summary>
		public Shortcut Shortcut
		{
			get { return this.shortcut; }
			set { this.shortcut = value; this.Update(); }
		}

		/// <summary>
		/// Looks of the tool at small size (its image).
		/// </summary>
		public AppearancesSmall AppearancesSmall
		{
			get { return this.appearancesSmall; }
		}

		#endregion

		#region Items

		/// <summary>
		/// Shows the tool's properties on <paramref name="item"/> from now on.
		/// </summary>
		internal void AddItem(ToolStripItem item)
		{
			this.items.Add(item);
			this.ApplyTo(item);
		}

		private void HandleAppearanceChanged(object sender, EventArgs e)
		{
			this.Update();
		}

		private void Update()
		{
			foreach (ToolStripItem item in this.items)
				this.ApplyTo(item);
		}

		private void ApplyTo(ToolStripItem item)
		{
			item.Text = this.caption;
			item.Enabled = this.enabled;
			item.Available = this.visible;
			item.Image = this.appearancesSmall.Appearance.Image as Image;
			item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
			ToolStripMenuItem menuItem = item as ToolStripMenuItem;
			if (menuItem != null)
				menuItem.ShortcutKeys = (Keys)this.shortcut;
		}

		#endregion
	}

	/// <summary>
	/// Properties of one instance of a tool.
	/// </summary>
	public class InstanceProps
	{
		private bool isFirstInGroup;

		internal InstanceProps()
		{
		}

		/// <summary>
		/// Whether a separator goes before the tool.
		/// </summary>
		public bool IsFirstInGroup
		{
			get { return this.isFirstInGroup; }
			set { this.isFirstInGroup = value; }
		}
	}

	/// <summary>
	/// The appearance of a tool at small size.
	/// </summary>
	public class AppearancesSmall
	{
		private Appearance appearance;

		internal AppearancesSmall()
		{
			this.appearance = new Appearance();
		}

		/// <summary>
		/// The appearance (its Image is the tool's image).
		/// </summary>
		public Appearance Appearance
		{
			get { return this.appearance; }
		}
	}

	#endregion

	#region Collections

	/// <summary>
	/// The root tools of a manager, by key.
	/// </summary>
	public class RootToolsCollection : IEnumerable
	{
		private UltraToolbarsManager manager;
		private ArrayList tools;

		internal RootToolsCollection(UltraToolbarsManager manager)
		{
			this.manager = manager;
			this.tools = new ArrayList();
		}

		/// <summary>
		/// Adds root tools.
		/// </summary>
		public void AddRange(ToolBase[] tools)
		{
			foreach (ToolBase tool in tools)
			{
				tool.Manager = this.manager;
				this.tools.Add(tool);
			}
		}

		/// <summary>
		/// The root tool with <paramref name="key"/>, or null.
		/// </summary>
		public ToolBase this[string key]
		{
			get
			{
				foreach (ToolBase tool in this.tools)
				{
					if (tool.Key == key)
						return tool;
				}
				return null;
			}
		}

		/// <summary>
		/// Enumerates the root tools.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return this.tools.GetEnumerator();
		}
	}

	/// <summary>
	/// The tool instances on a toolbar or menu.
	/// </summary>
	public class ToolsCollection : IEnumerable
	{
		private UltraToolbar ownerToolbar;
		private PopupMenuTool ownerMenu;
		private ArrayList tools;

		internal ToolsCollection(UltraToolbar ownerToolbar, PopupMenuTool ownerMenu)
		{
			this.ownerToolbar = ownerToolbar;
			this.ownerMenu = ownerMenu;
			this.tools = new ArrayList();
		}

		/// <summary>
		/// Adds tool instances.
		/// </summary>
		public void AddRange(ToolBase[] tools)
		{
			foreach (ToolBase tool in tools)
			{
				tool.OwnerTools = this;
				this.tools.Add(tool);
			}
		}

		/// <summary>
		/// Enumerates the tool instances.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return this.tools.GetEnumerator();
		}

		internal UltraToolbarsManager Manager
		{
			get
			{
				if (this.ownerToolbar != null)
					return this.ownerToolbar.Manager;
				return this.ownerMenu.Manager;
			}
		}
	}

	#endregion
}
