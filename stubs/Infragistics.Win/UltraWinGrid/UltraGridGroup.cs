// Stand-in for the vendor's grid (Infragistics.Win.UltraWinGrid): column groups of a band. They are
// kept as bookkeeping (which columns belong to which group); the grid shows no group headers.
using System;
using System.Collections;

namespace Infragistics.Win.UltraWinGrid
{
	#region UltraGridGroup

	/// <summary>
	/// A named group of columns of a band.
	/// </summary>
	public class UltraGridGroup
	{
		private string key;
		private int groupId;
		private UltraGridBand band;
		private GroupColumnsCollection columns;
		private GroupHeader header;
		private int width;

		/// <summary>
		/// Creates a group; the designer's columns with the same <paramref name="groupId"/> join it.
		/// </summary>
		public UltraGridGroup(string key, int groupId)
		{
			this.key = key;
			this.groupId = groupId;
			this.columns = new GroupColumnsCollection();
			this.header = new GroupHeader();
		}

		/// <summary>
		/// The key of the group.
		/// </summary>
		public string Key
		{
			get { return this.key; }
			set { this.key = value; }
		}

		/// <summary>
		/// The columns of the group.
		/// </summary>
		public GroupColumnsCollection Columns
		{
			get { return this.columns; }
		}

		/// <summary>
		/// The group header.
		/// </summary>
		public GroupHeader Header
		{
			get { return this.header; }
		}

		/// <summary>Width of the group (stored only).</summary>
		public int Width
		{
			get { return this.width; }
			set { this.width = value; }
		}

		internal int GroupId
		{
			get { return this.groupId; }
		}

		internal UltraGridBand Band
		{
			get { return this.band; }
			set { this.band = value; }
		}

		/// <summary>
		/// The widths the group can take: from the sum of its columns' minimum widths to the sum
		/// of their maximum widths (int.MaxValue when a column has none).
		/// </summary>
		public void GetResizeRange(ref int low, ref int high)
		{
			low = 0;
			high = 0;
			foreach (UltraGridColumn column in this.columns)
			{
				low += column.MinWidth;
				if (column.MaxWidth <= 0 || high == int.MaxValue)
					high = int.MaxValue;
				else
					high += column.MaxWidth;
			}
		}
	}

	/// <summary>
	/// The header of a column group.
	/// </summary>
	public class GroupHeader
	{
		private string caption;
		private Appearance appearance;
		private bool isFixed;

		internal GroupHeader()
		{
		}

		/// <summary>Caption of the group (stored only).</summary>
		public string Caption
		{
			get { return this.caption; }
			set { this.caption = value; }
		}

		/// <summary>Look of the header (stored only).</summary>
		public Appearance Appearance
		{
			get
			{
				if (this.appearance == null)
					this.appearance = new Appearance();
				return this.appearance;
			}
			set { this.appearance = value; }
		}

		/// <summary>Whether the header stays in place when scrolling (stored only).</summary>
		public bool Fixed
		{
			get { return this.isFixed; }
			set { this.isFixed = value; }
		}
	}

	#endregion

	#region GroupsCollection

	/// <summary>
	/// The column groups of a band.
	/// </summary>
	public class GroupsCollection
	{
		private UltraGridBand band;
		private ArrayList groups;

		internal GroupsCollection(UltraGridBand band)
		{
			this.band = band;
			this.groups = new ArrayList();
		}

		/// <summary>
		/// Number of groups.
		/// </summary>
		public int Count
		{
			get { return this.groups.Count; }
		}

		/// <summary>
		/// The group with <paramref name="key"/>.
		/// </summary>
		public UltraGridGroup this[string key]
		{
			get
			{
				UltraGridGroup group = this.Find(key);
				if (group == null)
					throw new ArgumentException("Key not found: " + key, "key");
				return group;
			}
		}

		/// <summary>
		/// Whether a group with <paramref name="key"/> exists.
		/// </summary>
		public bool Exists(string key)
		{
			return this.Find(key) != null;
		}

		/// <summary>
		/// Adds an empty group.
		/// </summary>
		public UltraGridGroup Add(string key, string caption)
		{
			UltraGridGroup group = new UltraGridGroup(key, this.groups.Count);
			group.Header.Caption = caption;
			group.Band = this.band;
			this.groups.Add(group);
			return group;
		}

		/// <summary>
		/// Adds the designer's groups, each with the band's columns of its group id.
		/// </summary>
		public void AddRange(UltraGridGroup[] newGroups)
		{
			foreach (UltraGridGroup group in newGroups)
			{
				group.Band = this.band;
				this.groups.Add(group);
				foreach (UltraGridColumn column in this.band.Columns)
				{
					if (column.GroupId == group.GroupId)
						group.Columns.Add(column);
				}
			}
		}

		/// <summary>
		/// Removes the group with <paramref name="key"/>.
		/// </summary>
		public void Remove(string key)
		{
			UltraGridGroup group = this.Find(key);
			if (group != null)
				this.groups.Remove(group);
		}

		internal UltraGridGroup Find(string key)
		{
			foreach (UltraGridGroup group in this.groups)
			{
				if (group.Key == key)
					return group;
			}
			return null;
		}

		/// <summary>
		/// Takes a column that left the band out of every group.
		/// </summary>
		internal void RemoveColumnEverywhere(UltraGridColumn column)
		{
			foreach (UltraGridGroup group in this.groups)
				group.Columns.Remove(column);
		}
	}

	/// <summary>
	/// The columns of a group.
	/// </summary>
	public class GroupColumnsCollection : IEnumerable
	{
		private ArrayList columns;

		internal GroupColumnsCollection()
		{
			this.columns = new ArrayList();
		}

		/// <summary>
		/// Number of columns.
		/// </summary>
		public int Count
		{
			get { return this.columns.Count; }
		}

		/// <summary>
		/// Puts <paramref name="column"/> into the group.
		/// </summary>
		public void Add(UltraGridColumn column)
		{
			if (!this.columns.Contains(column))
				this.columns.Add(column);
		}

		/// <summary>
		/// Enumerates the columns.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return this.columns.ToArray().GetEnumerator();
		}

		internal void Remove(UltraGridColumn column)
		{
			this.columns.Remove(column);
		}
	}

	#endregion
}
