using System;

namespace Infragistics.Win.CalcEngine
{
	#region RefUnAnchored

	/// <summary>
	/// Wraps a reference of the network so that it can carry how a formula named it
	/// (<see cref="RefBase.RelativeReference"/>, e.g. <c>Column(-1)</c> or <c>//grid/Column(*)</c>)
	/// without changing the shared reference. Everything else is passed to the wrapped reference.
	/// </summary>
	public class RefUnAnchored : RefBase
	{
		#region Member Variables

		/// <summary>
		/// The shared reference of the network; when built from a RefUnAnchored it is that
		/// wrapper's inner reference, never the wrapper itself.
		/// </summary>
		private RefBase wrappedReference;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="wrappedReference">The reference to wrap.</param>
		public RefUnAnchored(RefBase wrappedReference)
		{
			// Wrapping a wrapper takes its inner reference, so there is only ever one level of
			// wrapping; UltraCalcEngine.Unwrap removes one level and relies on this. A null
			// argument is stored as is, and every member below would then throw
			// NullReferenceException.
			RefUnAnchored unAnchored = wrappedReference as RefUnAnchored;

			this.wrappedReference = unAnchored != null ? unAnchored.WrappedReference : wrappedReference;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Returns the wrapped reference.
		/// </summary>
		public RefBase WrappedReference
		{
			get { return this.wrappedReference; }
		}

		#endregion // Properties

		#region Overrides

		/// <summary>
		/// Returns the wrapped reference's name.
		/// </summary>
		public override string ElementName
		{
			get { return this.wrappedReference.ElementName; }
		}

		/// <summary>
		/// Returns the wrapped reference's context.
		/// </summary>
		public override object Context
		{
			get { return this.wrappedReference.Context; }
		}

		/// <summary>
		/// Returns the wrapped reference's parent.
		/// </summary>
		public override RefBase BaseParent
		{
			get { return this.wrappedReference.BaseParent; }
		}

		/// <summary>
		/// Returns the wrapped reference's absolute name.
		/// </summary>
		public override string AbsoluteName
		{
			get { return this.wrappedReference.AbsoluteName; }
		}

		/// <summary>
		/// Gets or sets the wrapped reference's value.
		/// </summary>
		public override UltraCalcValue Value
		{
			get { return this.wrappedReference.Value; }
			// Writes through to the shared reference, so the value is seen by the network and by
			// every other wrapper of it.
			set { this.wrappedReference.Value = value; }
		}

		/// <summary>
		/// Returns the wrapped reference's formula.
		/// </summary>
		public override IUltraCalcFormula Formula
		{
			get { return this.wrappedReference.Formula; }
		}

		/// <summary>
		/// Returns whether the wrapped reference is enumerable.
		/// </summary>
		public override bool IsEnumerable
		{
			get { return this.wrappedReference.IsEnumerable; }
		}

		/// <summary>
		/// Returns whether the wrapped reference is a data reference.
		/// </summary>
		public override bool IsDataReference
		{
			get { return this.wrappedReference.IsDataReference; }
		}

		/// <summary>
		/// Gets or sets whether the wrapped reference is visible.
		/// </summary>
		public override bool RecalcVisible
		{
			get { return this.wrappedReference.RecalcVisible; }
			// Also writes through, so the setting is shared by every wrapper of the same
			// reference.
			set { this.wrappedReference.RecalcVisible = value; }
		}

		/// <summary>
		/// Returns the wrapped reference's references.
		/// </summary>
		public override IUltraCalcReferenceCollection References
		{
			get { return this.wrappedReference.References; }
		}

		/// <summary>
		/// Returns whether the wrapped reference contains the given one.
		/// </summary>
		public override bool ContainsReference(IUltraCalcReference inReference)
		{
			// The answer comes from the wrapped reference alone; nothing this wrapper carries
			// about how a formula named it is consulted.
			return this.wrappedReference.ContainsReference(inReference);
		}

		/// <summary>
		/// Returns whether the wrapped reference is a subset of the given one.
		/// </summary>
		public override bool IsSubsetReference(IUltraCalcReference inReference)
		{
			return this.wrappedReference.IsSubsetReference(inReference);
		}

		/// <summary>
		/// Returns whether the wrapped reference is a sibling of the given one.
		/// </summary>
		public override bool IsSiblingReference(IUltraCalcReference inReference)
		{
			return this.wrappedReference.IsSiblingReference(inReference);
		}

		/// <summary>
		/// Resolves a reference string from the wrapped reference.
		/// </summary>
		public override IUltraCalcReference CreateReference(string inReference)
		{
			// The string is resolved from the wrapped reference's position, not from the text this
			// wrapper was named with.
			return this.wrappedReference.CreateReference(inReference);
		}

		/// <summary>
		/// Creates a range from the wrapped reference.
		/// </summary>
		public override IUltraCalcReference CreateRange(string fromReference, string toReference)
		{
			return this.wrappedReference.CreateRange(fromReference, toReference);
		}

		/// <summary>
		/// Resolves a reference relative to the wrapped reference.
		/// </summary>
		public override IUltraCalcReference ResolveReference(IUltraCalcReference inReference, ResolveReferenceType referenceType)
		{
			return this.wrappedReference.ResolveReference(inReference, referenceType);
		}

		/// <summary>
		/// Returns the wrapped reference's scoped references.
		/// </summary>
		public override IUltraCalcReferenceCollection ScopedReferences(RefParser scopeRP)
		{
			return this.wrappedReference.ScopedReferences(scopeRP);
		}

		/// <summary>
		/// Finds an item of the wrapped reference.
		/// </summary>
		public override IUltraCalcReference FindItem(string name)
		{
			return this.wrappedReference.FindItem(name);
		}

		/// <summary>
		/// Finds an item of the wrapped reference.
		/// </summary>
		public override IUltraCalcReference FindItem(string name, string index)
		{
			return this.wrappedReference.FindItem(name, index);
		}

		/// <summary>
		/// Finds an item of the wrapped reference.
		/// </summary>
		public override IUltraCalcReference FindItem(string name, int index, bool isRelative)
		{
			return this.wrappedReference.FindItem(name, index, isRelative);
		}

		/// <summary>
		/// Finds all items of the wrapped reference.
		/// </summary>
		public override IUltraCalcReference FindAll(string name)
		{
			return this.wrappedReference.FindAll(name);
		}

		/// <summary>
		/// Finds a summary of the wrapped reference.
		/// </summary>
		public override IUltraCalcReference FindSummaryItem(string name)
		{
			return this.wrappedReference.FindSummaryItem(name);
		}

		/// <summary>
		/// Returns true if the other object is, or wraps, a reference equal to the wrapped one.
		/// </summary>
		/// <param name="obj">The object to compare.</param>
		/// <returns>True if equal.</returns>
		public override bool Equals(object obj)
		{
			// The other side is unwrapped too, so two wrappers of one reference are equal, and a
			// wrapper equals the reference it wraps.
			RefUnAnchored other = obj as RefUnAnchored;

			if (other != null)
				obj = other.WrappedReference;

			return this.wrappedReference.Equals(obj);
		}

		/// <summary>
		/// Returns the wrapped reference's hash code.
		/// </summary>
		/// <returns>The hash code.</returns>
		public override int GetHashCode()
		{
			// Hashes like the wrapped reference so that a wrapper and the reference it wraps land
			// on the same key in a Hashtable, as Equals requires.
			return this.wrappedReference.GetHashCode();
		}

		#endregion // Overrides
	}

	#endregion // RefUnAnchored
}
