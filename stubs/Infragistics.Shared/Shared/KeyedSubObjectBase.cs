// Stand-in for the vendor's framework (Infragistics.Shared). Written from what 001 calls;
// it is not the vendor's code.
using System;

namespace Infragistics.Shared
{
	/// <summary>
	/// A sub-object with a key, held by a <see cref="KeyedSubObjectsCollectionBase"/>.
	/// </summary>
	public abstract class KeyedSubObjectBase : SubObjectBase
	{
		#region Member Variables

		private string key;
		private KeyedSubObjectsCollectionBase primaryCollection;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="KeyedSubObjectBase"/>.
		/// </summary>
		/// <param name="key">The key, or null.</param>
		protected KeyedSubObjectBase( string key )
		{
			this.key = key;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// The key by which the collection finds this object. While the object is in a collection,
		/// a new key must satisfy that collection's key rules.
		/// </summary>
		public virtual string Key
		{
			get { return this.key; }
			set
			{
				if ( this.primaryCollection != null )
					this.primaryCollection.ValidateKey( this, value );

				this.key = value;
			}
		}

		/// <summary>
		/// The collection that holds this object, or null.
		/// </summary>
		public KeyedSubObjectsCollectionBase PrimaryCollection
		{
			get { return this.primaryCollection; }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Called after this object was added to a collection.
		/// </summary>
		/// <param name="primaryCollection">The collection.</param>
		protected virtual void OnAddedToCollection( KeyedSubObjectsCollectionBase primaryCollection )
		{
			this.primaryCollection = primaryCollection;
		}

		/// <summary>
		/// Called after this object was removed from a collection.
		/// </summary>
		/// <param name="primaryCollection">The collection.</param>
		protected virtual void OnRemovedFromCollection( KeyedSubObjectsCollectionBase primaryCollection )
		{
			if ( this.primaryCollection == primaryCollection )
				this.primaryCollection = null;
		}

		internal void AddedToCollection( KeyedSubObjectsCollectionBase collection )
		{
			this.OnAddedToCollection( collection );
		}

		internal void RemovedFromCollection( KeyedSubObjectsCollectionBase collection )
		{
			this.OnRemovedFromCollection( collection );
		}

		#endregion Methods
	}
}
