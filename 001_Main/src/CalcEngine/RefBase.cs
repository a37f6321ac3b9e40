using System;
using System.Collections;

namespace Infragistics.Win.CalcEngine
{
	#region RefBase

	/// <summary>
	/// Base class of the references of a calculation network. A reference has a name
	/// (<see cref="ElementName"/>), a parent (<see cref="BaseParent"/>) and finds its children by name;
	/// from these it builds its absolute name, resolves reference strings (<see cref="CreateReference"/>)
	/// and tells whether it contains another reference.
	/// </summary>
	public abstract class RefBase : IUltraCalcReference
	{
		#region ReferenceCollection

		/// <summary>
		/// A plain collection of references.
		/// </summary>
		internal class ReferenceCollection : IUltraCalcReferenceCollection
		{
			private ArrayList references;

			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="references">The references, or null for an empty collection.</param>
			internal ReferenceCollection(ArrayList references)
			{
				// A null list becomes an empty one, so enumerating never throws; a list that is
				// passed in is held as it is, so later changes to it show through.
				this.references = references == null ? new ArrayList() : references;
			}

			/// <summary>
			/// Returns an enumerator over the references.
			/// </summary>
			/// <returns>The enumerator.</returns>
			public IEnumerator GetEnumerator()
			{
				return this.references.GetEnumerator();
			}
		}

		#endregion // ReferenceCollection

		#region Member Variables

		private UltraCalcValue value;
		/// <summary>
		/// A new reference counts as visible until told otherwise, so a deferred formula is
		/// calculated for it by default.
		/// </summary>
		private bool recalcVisible = true;
		private RefParser relativeReference;

		// Set by the engine: the reference's formula need only be calculated for the visible items.
		internal bool recalcDeferred;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		protected RefBase()
		{
		}

		#endregion // Constructor

		#region Abstract Members

		/// <summary>
		/// Returns the name of the reference within its parent.
		/// </summary>
		public abstract string ElementName { get; }

		/// <summary>
		/// Returns the object the reference stands for.
		/// </summary>
		public abstract object Context { get; }

		/// <summary>
		/// Returns the parent whose absolute name comes before this reference's name, or null for a root.
		/// </summary>
		public abstract RefBase BaseParent { get; }

		/// <summary>
		/// Returns the child with the given name.
		/// </summary>
		/// <param name="name">The name of the child.</param>
		/// <returns>The child, or an <see cref="UltraCalcReferenceError"/>.</returns>
		public abstract IUltraCalcReference FindItem(string name);

		/// <summary>
		/// Returns the child with the given name selected by a <c>(Name=Value,...)</c> scope.
		/// </summary>
		/// <param name="name">The name of the child.</param>
		/// <param name="index">The text of the scope.</param>
		/// <returns>The child, or an <see cref="UltraCalcReferenceError"/>.</returns>
		public abstract IUltraCalcReference FindItem(string name, string index);

		/// <summary>
		/// Returns the child with the given name at an absolute or relative index.
		/// </summary>
		/// <param name="name">The name of the child.</param>
		/// <param name="index">The index or the offset.</param>
		/// <param name="isRelative">True if <paramref name="index"/> is an offset.</param>
		/// <returns>The child, or an <see cref="UltraCalcReferenceError"/>.</returns>
		public abstract IUltraCalcReference FindItem(string name, int index, bool isRelative);

		/// <summary>
		/// Returns all children with the given name.
		/// </summary>
		/// <param name="name">The name of the children.</param>
		/// <returns>The children, or an <see cref="UltraCalcReferenceError"/>.</returns>
		public abstract IUltraCalcReference FindAll(string name);

		/// <summary>
		/// Returns the summary with the given name.
		/// </summary>
		/// <param name="name">The name of the summary.</param>
		/// <returns>The summary, or an <see cref="UltraCalcReferenceError"/>.</returns>
		public abstract IUltraCalcReference FindSummaryItem(string name);

		#endregion // Abstract Members

		#region Virtual Members

		/// <summary>
		/// Returns the fully qualified name: <c>//</c> and the name for a root, otherwise the parent's absolute name, <c>/</c> and the name.
		/// </summary>
		public virtual string AbsoluteName
		{
			get
			{
				RefBase parent = this.BaseParent;
				// Escaping keeps a name that contains a slash or parenthesis from splitting into
				// extra tuples when the absolute name is parsed again; an element "A/B" under the
				// root "g" gives "//g/A\/B".
				string name = RefParser.EscapeString(this.ElementName, false);

				if (parent == null)
					return "//" + name;

				// The name is built recursively from the root down, so every call walks the whole
				// parent chain.
				return parent.AbsoluteName + "/" + name;
			}
		}

		/// <summary>
		/// Gets or sets the value of the reference; the engine sets it to the result of the reference's formula.
		/// </summary>
		public virtual UltraCalcValue Value
		{
			get { return this.value; }
			set { this.value = value; }
		}

		/// <summary>
		/// Returns the formula of the reference, or null.
		/// </summary>
		public virtual IUltraCalcFormula Formula
		{
			get { return null; }
		}

		/// <summary>
		/// Returns true if the reference stands for several references.
		/// </summary>
		public virtual bool IsEnumerable
		{
			get { return false; }
		}

		/// <summary>
		/// Returns true if the reference stands for an item of a data source; false for the base class.
		/// </summary>
		public virtual bool IsDataReference
		{
			get { return false; }
		}

		/// <summary>
		/// Gets or sets whether the reference is visible, so that a deferred formula is calculated for it.
		/// </summary>
		public virtual bool RecalcVisible
		{
			get { return this.recalcVisible; }
			set { this.recalcVisible = value; }
		}

		/// <summary>
		/// Returns the references an enumerable reference stands for; an empty collection for the base class.
		/// </summary>
		public virtual IUltraCalcReferenceCollection References
		{
			get { return new ReferenceCollection(null); }
		}

		/// <summary>
		/// Returns true if <paramref name="inReference"/> is this reference or one of its descendants, judged by the absolute names.
		/// </summary>
		/// <param name="inReference">The reference to test.</param>
		/// <returns>True if this reference contains the other.</returns>
		public virtual bool ContainsReference(IUltraCalcReference inReference)
		{
			if (inReference == null)
				return false;

			string name = this.AbsoluteName;
			string otherName = inReference.AbsoluteName;

			// Names compare without regard to case, and a reference always contains itself.
			if (string.Compare(name, otherName, true) == 0)
				return true;

			// The prefix must end at a '/' or '(' boundary: "//g/Col" contains "//g/Col/X" and
			// "//g/Col(3)" but not "//g/Column". The length test also keeps the index into
			// otherName in range.
			return otherName.Length > name.Length
				&& string.Compare(name, otherName.Substring(0, name.Length), true) == 0
				&& (otherName[name.Length] == '/' || otherName[name.Length] == '(');
		}

		/// <summary>
		/// Returns true if this reference is contained in <paramref name="inReference"/>.
		/// </summary>
		/// <param name="inReference">The reference to test.</param>
		/// <returns>True if this reference is a subset of the other.</returns>
		public virtual bool IsSubsetReference(IUltraCalcReference inReference)
		{
			RefBase other = inReference as RefBase;

			// This is ContainsReference with the roles swapped; a reference that is not a RefBase
			// is never a superset.
			return other != null && other.ContainsReference(this);
		}

		/// <summary>
		/// Returns true if <paramref name="inReference"/> has the same parent as this reference.
		/// </summary>
		/// <param name="inReference">The reference to test.</param>
		/// <returns>True if the references are siblings.</returns>
		public virtual bool IsSiblingReference(IUltraCalcReference inReference)
		{
			RefBase other = inReference as RefBase;

			// A root has no parent, so two roots are never siblings, not even of each other.
			if (other == null || other.BaseParent == null || this.BaseParent == null)
				return false;

			return string.Compare(other.BaseParent.AbsoluteName, this.BaseParent.AbsoluteName, true) == 0;
		}

		/// <summary>
		/// Parses a reference string and builds the reference it names.
		/// </summary>
		/// <param name="inReference">The reference string.</param>
		/// <returns>The reference, or an <see cref="UltraCalcReferenceError"/>.</returns>
		public virtual IUltraCalcReference CreateReference(string inReference)
		{
			try
			{
				// Parse errors from RefParser and any exception thrown while finding items are
				// turned into an error reference, so callers only have to check for
				// UltraCalcReferenceError.
				return this.BuildReference(new RefParser(inReference), false);
			}
			catch (Exception e)
			{
				return new UltraCalcReferenceError(inReference, e.Message);
			}
		}

		/// <summary>
		/// Creates a reference to the range between two references. The base class has no ranges and returns an error.
		/// </summary>
		/// <param name="fromReference">The first reference of the range.</param>
		/// <param name="toReference">The last reference of the range.</param>
		/// <returns>An <see cref="UltraCalcReferenceError"/>.</returns>
		public virtual IUltraCalcReference CreateRange(string fromReference, string toReference)
		{
			return new UltraCalcReferenceError(fromReference + ":" + toReference, "Ranges are not supported by " + this.AbsoluteName + ".");
		}

		/// <summary>
		/// Resolves a reference read by this reference's formula; the base class returns it unchanged.
		/// </summary>
		/// <param name="inReference">The reference read by the formula.</param>
		/// <param name="referenceType">How to resolve it.</param>
		/// <returns>The resolved reference.</returns>
		public virtual IUltraCalcReference ResolveReference(IUltraCalcReference inReference, ResolveReferenceType referenceType)
		{
			return inReference;
		}

		/// <summary>
		/// Returns the references selected by the scope of <paramref name="scopeRP"/>; the base class returns <see cref="References"/>.
		/// </summary>
		/// <param name="scopeRP">The parsed scope.</param>
		/// <returns>The references.</returns>
		public virtual IUltraCalcReferenceCollection ScopedReferences(RefParser scopeRP)
		{
			return this.References;
		}

		/// <summary>
		/// Returns the root of the reference by following <see cref="BaseParent"/>.
		/// </summary>
		/// <returns>The root.</returns>
		protected virtual RefBase FindRoot()
		{
			RefBase root = this;

			// This ends only if the parent chain has no cycle.
			while (root.BaseParent != null)
				root = root.BaseParent;

			return root;
		}

		/// <summary>
		/// Builds the reference a parsed reference string names: a fully qualified one from the root, whose name
		/// it must carry, a relative one from this reference.
		/// </summary>
		/// <param name="buildRP">The parsed reference.</param>
		/// <param name="forceDataRef">Passed on to <see cref="RefLoop"/>.</param>
		/// <returns>The reference, or an <see cref="UltraCalcReferenceError"/>.</returns>
		protected virtual IUltraCalcReference BuildReference(RefParser buildRP, bool forceDataRef)
		{
			IEnumerator tuples = buildRP.GetEnumerator();

			// A relative reference, including one that starts with "..", is resolved from this
			// reference itself.
			if (!buildRP.IsFullyQualified)
				return this.RefLoop(this, tuples, forceDataRef);

			RefBase root = this.FindRoot();

			// The first tuple of a fully qualified reference must name this reference's own root,
			// compared without regard to case. A reference into another root, or a bare "//" with
			// no tuples, is an error. RefLoop then continues with the tuple after the root.
			if (!tuples.MoveNext() || string.Compare(((RefTuple)tuples.Current).Name, root.ElementName, true) != 0)
				return new UltraCalcReferenceError(buildRP.ToString(), "Invalid reference: " + buildRP.ToString());

			return this.RefLoop(root, tuples, forceDataRef);
		}

		#endregion // Virtual Members

		#region Properties

		/// <summary>
		/// Returns true if the reference is an element of the network itself; false for a
		/// <see cref="RefUnAnchored"/> that carries how a formula named it.
		/// </summary>
		public bool IsAnchored
		{
			// Every reference except a RefUnAnchored counts as anchored.
			get { return !(this is RefUnAnchored); }
		}

		/// <summary>
		/// Returns true if the reference is a range; none of the references of this assembly is.
		/// </summary>
		public bool IsRange
		{
			get { return false; }
		}

		/// <summary>
		/// Returns the parsed reference: the <see cref="RelativeReference"/> if set, otherwise the parsed absolute name.
		/// </summary>
		public RefParser ParsedReference
		{
			get
			{
				if (this.relativeReference != null)
					return this.relativeReference;

				// Without a relative reference, the absolute name is parsed again on every call
				// and a new parser is returned each time.
				return new RefParser(this.AbsoluteName);
			}
		}

		/// <summary>
		/// Gets or sets the parsed reference string a formula named this reference by.
		/// </summary>
		public RefParser RelativeReference
		{
			get { return this.relativeReference; }
			set { this.relativeReference = value; }
		}

		/// <summary>
		/// Returns true if the reference's formula is only calculated for the visible items
		/// (see <see cref="UltraCalcEngine.EnableMarkedColumns"/>).
		/// </summary>
		public bool RecalcDeferred
		{
			// There is no setter; the engine writes the internal field directly.
			get { return this.recalcDeferred; }
		}

		#endregion // Properties

		#region RefLoop

		/// <summary>
		/// Walks the remaining tuples from <paramref name="start"/>, finding each tuple's item in the previous one:
		/// <c>..</c> goes to the parent, an index or relative index scope calls the indexed FindItem,
		/// a name/value scope the FindItem taking the scope text, other scopes the FindItem taking the name.
		/// </summary>
		/// <param name="start">The reference to start from.</param>
		/// <param name="tuples">The enumerator over the remaining tuples.</param>
		/// <param name="forceDataRef">Not used by the base class.</param>
		/// <returns>The reference found, or an <see cref="UltraCalcReferenceError"/>.</returns>
		protected IUltraCalcReference RefLoop(RefBase start, IEnumerator tuples, bool forceDataRef)
		{
			IUltraCalcReference current = start;

			while (tuples.MoveNext())
			{
				RefTuple tuple = (RefTuple)tuples.Current;
				RefBase currentBase = current as RefBase;

				// A FindItem may return a reference that is not a RefBase. It is returned
				// unchanged if it is the last step, but any further tuple cannot be resolved from
				// it and gives an error.
				if (currentBase == null)
					return new UltraCalcReferenceError(tuple.ToString(), "Invalid reference: " + tuple.ToString());

				// ".." is handled before the scope switch, so any scope on a navigation tuple is
				// ignored; stepping above a root is an error.
				if (tuple.Type == RefTuple.RefType.NavigationScope)
				{
					current = currentBase.BaseParent;

					if (current == null)
						return new UltraCalcReferenceError(tuple.ToString(), "Invalid reference: " + tuple.ToString());

					continue;
				}

				switch (tuple.Scope)
				{
					case RefTuple.RefScope.Index:
						current = currentBase.FindItem(tuple.Name, tuple.ScopeIndex, false);
						break;
					case RefTuple.RefScope.RelativeIndex:
						current = currentBase.FindItem(tuple.Name, tuple.ScopeIndex, true);
						break;
					case RefTuple.RefScope.Name:
					// Name and Identifier scopes both pass the raw scope text, which the subclass
					// parses itself (e.g. with ParseNameValuePairs).
					case RefTuple.RefScope.Identifier:
						current = currentBase.FindItem(tuple.Name, tuple.ScopeID);
						break;
					case RefTuple.RefScope.SummaryValue:
						current = currentBase.FindSummaryItem(tuple.Name);
						break;
					default:
						current = currentBase.FindItem(tuple.Name);
						break;
				}

				// A null result is reported as an error that names the failing tuple.
				if (current == null)
					return new UltraCalcReferenceError(tuple.ToString(), "Invalid reference: " + tuple.ToString());

				// An error returned by FindItem ends the walk and is passed on unchanged, so its
				// own message is kept.
				if (current is UltraCalcReferenceError)
					return current;
			}

			// With no tuples left, e.g. an empty relative reference, the start reference itself is
			// returned.
			return current;
		}

		#endregion // RefLoop
	}

	#endregion // RefBase
}
