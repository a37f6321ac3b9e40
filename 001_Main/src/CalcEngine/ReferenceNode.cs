using System;

namespace Infragistics.Win.CalcEngine
{
	#region ReferenceNodeType

	/// <summary>
	/// Kind of a node in the reference tree shown by a formula builder.
	/// </summary>
	public enum ReferenceNodeType
	{
		/// <summary>
		/// A node for a reference (or a folder without a special meaning).
		/// </summary>
		Reference,

		/// <summary>
		/// The root folder of the named references.
		/// </summary>
		NamedReferenceRoot,

		/// <summary>
		/// The root folder of the controls and other objects.
		/// </summary>
		ObjectRoot,

		/// <summary>
		/// The folder holding all named references.
		/// </summary>
		AllCategory,

		/// <summary>
		/// The folder holding the named references without a category.
		/// </summary>
		UnassignedCategory,

		/// <summary>
		/// A folder for one category of named references.
		/// </summary>
		Category,

		/// <summary>
		/// A named reference.
		/// </summary>
		NamedReference,
	}

	#endregion // ReferenceNodeType

	#region ReferenceNode

	/// <summary>
	/// A node of the reference tree shown by a formula builder.
	/// </summary>
	public class ReferenceNode
	{
		#region Member Variables

		/// <summary>
		/// Null for a folder node.
		/// </summary>
		private IUltraCalcReference reference;
		private ReferenceNode[] childReferences;
		private bool isDataReference;
		private string displayName;
		private ReferenceNodeType nodeType;

		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="reference">The reference of the node, or null for a folder.</param>
		/// <param name="childReferences">The child nodes.</param>
		/// <param name="isDataReference">True if the node is a reference usable in a formula.</param>
		public ReferenceNode(IUltraCalcReference reference, ReferenceNode[] childReferences, bool isDataReference)
			: this(reference, childReferences, isDataReference, null)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="reference">The reference of the node, or null for a folder.</param>
		/// <param name="childReferences">The child nodes.</param>
		/// <param name="isDataReference">True if the node is a reference usable in a formula.</param>
		/// <param name="displayName">The text shown for the node, or null to use the reference's name.</param>
		public ReferenceNode(IUltraCalcReference reference, ReferenceNode[] childReferences, bool isDataReference, string displayName)
			: this(reference, childReferences, isDataReference, displayName, ReferenceNodeType.Reference)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="reference">The reference of the node, or null for a folder.</param>
		/// <param name="childReferences">The child nodes.</param>
		/// <param name="isDataReference">True if the node is a reference usable in a formula.</param>
		/// <param name="displayName">The text shown for the node, or null to use the reference's name.</param>
		/// <param name="nodeType">The kind of node.</param>
		public ReferenceNode(IUltraCalcReference reference, ReferenceNode[] childReferences, bool isDataReference, string displayName, ReferenceNodeType nodeType)
		{
			this.reference = reference;
			// The array itself is kept, not a copy, so later changes to its elements by the caller
			// show in the tree.
			this.childReferences = childReferences;
			this.isDataReference = isDataReference;
			this.displayName = displayName;
			// The shorter constructors pass Reference as the kind.
			this.nodeType = nodeType;
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Returns the reference of the node, or null for a folder.
		/// </summary>
		public IUltraCalcReference Reference
		{
			get { return this.reference; }
		}

		/// <summary>
		/// Gets or sets the child nodes.
		/// </summary>
		public ReferenceNode[] ChildReferences
		{
			get { return this.childReferences; }
			// Replaces the whole array; it may be set to null.
			set { this.childReferences = value; }
		}

		/// <summary>
		/// Returns true if the node is a reference usable in a formula.
		/// </summary>
		public bool IsDataReference
		{
			get { return this.isDataReference; }
		}

		/// <summary>
		/// Returns the kind of node.
		/// </summary>
		public ReferenceNodeType NodeType
		{
			get { return this.nodeType; }
		}

		/// <summary>
		/// Returns the text shown for the node: the display name, or else the name of the reference.
		/// </summary>
		public string DisplayNameResolved
		{
			get
			{
				// Only null falls back to the reference; an empty display name is shown as empty.
				if (this.displayName != null)
					return this.displayName;

				// A RefBase shows its own element name rather than its absolute name, so nested
				// nodes get short labels.
				if (this.reference is RefBase)
					return ((RefBase)this.reference).ElementName;

				// Any other reference shows its absolute name.
				if (this.reference != null)
					return this.reference.AbsoluteName;

				// A folder without a display name shows an empty string instead of null.
				return string.Empty;
			}
		}

		#endregion // Properties
	}

	#endregion // ReferenceNode
}
