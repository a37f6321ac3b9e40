// Stand-in for the vendor's framework (Infragistics.Shared). Written from what 001 calls;
// it is not the vendor's code.
using System;
using System.Collections;
using System.Globalization;

namespace Infragistics.Shared
{
	/// <summary>
	/// An ordered collection of <see cref="KeyedSubObjectBase"/> objects, reached by index or by key.
	/// Keys are compared without regard to case. Whether empty and duplicate keys are accepted is
	/// decided by <see cref="AllowEmptyKeys"/> and <see cref="AllowDuplicateKeys"/>.
	/// Derived classes add and remove items through the Internal methods.
	/// </summary>
	public abstract class KeyedSubObjectsCollectionBase : SubObjectBase, ICollection
	{
		#region Member Variables

		private ArrayList list;

		#endregion Member Variables

		#region Virtual Properties

		/// <summary>
		/// The number of items room is made for when the collection is first used.
		/// </summary>
		protected virtual int InitialCapacity
		{
			get { return 10; }
		}

		/// <summary>
		/// Whether the collection is read only.
		/// </summary>
		public virtual bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// Whether two items may have the same key.
		/// </summary>
		public virtual bool AllowDuplicateKeys
		{
			get { return false; }
		}

		/// <summary>
		/// Whether an item may have a null or empty key.
		/// </summary>
		public virtual bool AllowEmptyKeys
		{
			get { return true; }
		}

		#endregion Virtual Properties

		#region Properties

		/// <summary>
		/// The number of items in the collection.
		/// </summary>
		public int Count
		{
			get { return this.list == null ? 0 : this.list.Count; }
		}

		private ArrayList List
		{
			get
			{
				if ( this.list == null )
					this.list = new ArrayList( this.InitialCapacity );

				return this.list;
			}
		}

		#endregion Properties

		#region Lookup

		/// <summary>
		/// Returns the item at the specified index.
		/// </summary>
		/// <param name="index">The index.</param>
		public object this[ int index ]
		{
			get { return this.GetItem( index ); }
		}

		/// <summary>
		/// Returns the item at the specified index.
		/// </summary>
		/// <param name="index">The index.</param>
		protected object GetItem( int index )
		{
			return this.List[ index ];
		}

		/// <summary>
		/// Returns the item with the specified key.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <exception cref="ArgumentException">No item has the key.</exception>
		protected object GetItem( string key )
		{
			int index = this.IndexOfKey( key );

			if ( index < 0 )
				throw new ArgumentException( "No item with the key '" + key + "' exists in the collection.", "key" );

			return this.List[ index ];
		}

		/// <summary>
		/// Returns whether an item has the specified key.
		/// </summary>
		/// <param name="key">The key.</param>
		public bool Exists( string key )
		{
			return this.IndexOfKey( key ) >= 0;
		}

		/// <summary>
		/// Returns whether the collection holds the specified item.
		/// </summary>
		/// <param name="item">The item.</param>
		public bool Contains( object item )
		{
			return this.list != null && this.list.Contains( item );
		}

		/// <summary>
		/// Returns the index of the specified item, or -1.
		/// </summary>
		/// <param name="item">The item.</param>
		public int IndexOf( object item )
		{
			return this.list == null ? -1 : this.list.IndexOf( item );
		}

		private int IndexOfKey( string key )
		{
			if ( key == null || key.Length == 0 || this.list == null )
				return -1;

			for ( int i = 0; i < this.list.Count; i++ )
			{
				if ( KeysMatch( ( (KeyedSubObjectBase)this.list[ i ] ).Key, key ) )
					return i;
			}

			return -1;
		}

		private static bool KeysMatch( string key1, string key2 )
		{
			return key1 != null && 0 == string.Compare( key1, key2, true, CultureInfo.InvariantCulture );
		}

		#endregion Lookup

		#region Internal Add, Insert, Remove and Clear

		/// <summary>
		/// Adds an item at the end of the collection.
		/// </summary>
		/// <param name="item">The item.</param>
		protected void InternalAdd( KeyedSubObjectBase item )
		{
			this.InternalInsert( this.Count, item );
		}

		/// <summary>
		/// Inserts an item at the specified index, after checking its key against the key rules.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="item">The item.</param>
		/// <exception cref="ArgumentException">The key is empty or already used and the collection does not allow it.</exception>
		protected void InternalInsert( int index, KeyedSubObjectBase item )
		{
			this.ValidateKey( item, item.Key );

			this.List.Insert( index, item );
			item.AddedToCollection( this );
		}

		/// <summary>
		/// Removes an item from the collection.
		/// </summary>
		/// <param name="item">The item.</param>
		protected void InternalRemove( KeyedSubObjectBase item )
		{
			int index = this.IndexOf( item );

			if ( index < 0 )
				return;

			this.list.RemoveAt( index );
			item.RemovedFromCollection( this );
		}

		/// <summary>
		/// Removes every item from the collection.
		/// </summary>
		protected void InternalClear( )
		{
			if ( this.list == null )
				return;

			object[] items = this.list.ToArray( );
			this.list.Clear( );

			foreach ( KeyedSubObjectBase item in items )
				item.RemovedFromCollection( this );
		}

		/// <summary>
		/// Checks a key that an item of this collection is to have against the key rules.
		/// </summary>
		internal void ValidateKey( KeyedSubObjectBase item, string key )
		{
			if ( key == null || key.Length == 0 )
			{
				if ( ! this.AllowEmptyKeys )
					throw new ArgumentException( "An item of this collection must have a key.", "key" );

				return;
			}

			if ( this.AllowDuplicateKeys )
				return;

			int index = this.IndexOfKey( key );

			if ( index >= 0 && this.list[ index ] != item )
				throw new ArgumentException( "An item with the key '" + key + "' already exists in the collection.", "key" );
		}

		#endregion Internal Add, Insert, Remove and Clear

		#region ICollection

		/// <summary>
		/// Returns an enumerator over the items, in order.
		/// </summary>
		public IEnumerator GetEnumerator( )
		{
			return this.List.GetEnumerator( );
		}

		/// <summary>
		/// Copies the items to an array.
		/// </summary>
		/// <param name="array">The array.</param>
		/// <param name="index">The index in the array at which copying begins.</param>
		public void CopyTo( Array array, int index )
		{
			this.List.CopyTo( array, index );
		}

		/// <summary>
		/// Returns false: the collection is not synchronized.
		/// </summary>
		public bool IsSynchronized
		{
			get { return false; }
		}

		/// <summary>
		/// The object to lock on to synchronize access to the collection.
		/// </summary>
		public object SyncRoot
		{
			get { return this; }
		}

		#endregion ICollection
	}
}
