using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Security.Permissions;

using Infragistics.Shared;

using Infragistics.Win.CalcEngine;
using System.Collections;

namespace Infragistics.Win.UltraWinCalcManager
{
	#region NamedReferencesCollection Class

	// NamedReferencesCollection class
	//
	/// <summary>
	/// Class that contains NamedReference objects.
	/// </summary>
	/// <seealso cref="NamedReference"/>
	[ ListBindable( false ) ]
	public class NamedReferencesCollection : KeyedSubObjectsCollectionBase, IList
	{
		// Store the calc manager instance this collection belongs to
		//
		private IUltraCalcManager calcManager;

		/// <summary>
		/// This is only the starting size of the storage, not a limit on how many named references
		/// can be added.
		/// </summary>
		private int initialCapacity = 5;

		/// <summary>
		/// Insert casts this manager to UltraCalcManager, so another IUltraCalcManager
		/// implementation fails there with InvalidCastException. The manager is also the target of
		/// AddReference and RemoveReference.
		/// </summary>
		internal NamedReferencesCollection( IUltraCalcManager calcManager )
		{
			this.calcManager = calcManager;
		}

		#region BaseClass overrides




		// InitialCapacity

		/// <summary>
		/// Called when the collection needs to know its initial capacity.
		/// </summary>
		protected override int InitialCapacity 
		{
			get { return this.initialCapacity; }
		}




		// IsReadOnly

		/// <summary>
		/// Returns a boolean indicating whether the collection is read only.
		/// </summary>
		public override bool IsReadOnly 
		{
			get { return false; }
		}

		// AllowDuplicateKeys

		/// <summary>
		/// Returns a boolean indicating whether duplicate keys are allowed. Returns false.
		/// </summary>
		public override bool AllowDuplicateKeys 
		{
			get { return false; }
		}




		// AllowEmptyKeys

		/// <summary>
		/// Returns a boolean indicating whether empty keys are allowed. Returns false.
		/// </summary>
		public override bool AllowEmptyKeys 
		{
			get { return false; }
		}






		// OnSubObjectPropChanged

		/// <summary>
		/// Called to indicate that a property has been changed on one of the contained members.
		/// </summary>
		/// <param name="propChange">Information about the change, including which object changed.</param>
		protected override void OnSubObjectPropChanged( Infragistics.Shared.PropChangeInfo propChange )
		{
			// Every change to a contained named reference is forwarded under the NamedReference
			// property id, with the original change info nested inside.
			this.NotifyPropChange( PropertyIds.NamedReference, propChange );
		}




		#endregion BaseClass overrides

		#region NamedReferencesCollection-specific implementation

		#region this[string]

		/// <summary>
		/// Returns the named reference with the specified key.
		/// </summary>
		public NamedReference this[ string namedReferenceKey ]
		{
			get { return (NamedReference)this.GetItem( namedReferenceKey ); }
		}

		#endregion this[string]

		#region this[int]

		/// <summary>
		/// Returns the named reference at the specified index.
		/// </summary>
		public new NamedReference this[ int index ]
		{
			get { return (NamedReference)base.GetItem( index ); }
		}

		#endregion this[int]

		#region CalcManager

		/// <summary>
		/// Returns the <see cref="IUltraCalcManager"/> interface to the owner of the collection.
		/// </summary>
		public IUltraCalcManager CalcManager
		{
			get { return this.calcManager; }
		}

		#endregion CalcManager

		#region Add

		/// <summary>
		/// Adds a named reference to the collection.
		/// </summary>
		/// <param name="namedReferenceKey">The name of the new named reference</param>
		/// <param name="formula">The value that will be assigned to the <see cref="NamedReference.Formula"/> property.</param>
		/// <returns>The <see cref="NamedReference"/> that has been added to the collection.</returns>
		public NamedReference Add( string namedReferenceKey, string formula )
		{
			NamedReference namedReference = new NamedReference( namedReferenceKey, formula);
			this.Add( namedReference );
			return namedReference;
		}

		/// <summary>
		/// Adds a named reference to the collection.
		/// </summary>
		/// <param name="namedReference">The NamedReference to be added to the collection.</param>
		/// <returns>The number of named references in the collection after the operation.</returns>
		public int Add( NamedReference namedReference )
		{
			// Add always appends through Insert, so it shares the parent check, the key generation
			// and the engine registration.
			this.Insert( this.Count, namedReference );
			// This returns the count, not the index: adding to a collection of 3 returns 4.
			return this.Count;
		}

		#endregion Add

		#region Insert

		/// <summary>
		/// Inserts a <see cref="NamedReference"/> into the collection at a specified index position.
		/// </summary>
		/// <remarks>
		/// <p class="body">Here's an example:<br />
		/// <code>
		/// NamedReference namedRef = new NamedReference("ExampleReference", "1");
		/// this.ultraCalcManager1.NamedReferences.Insert(0, namedRef);
		/// </code>
		/// </p>
		/// </remarks>
		/// <param name="index">The index to insert the NamedReference at.</param>
		/// <param name="namedReference">The NamedReference to insert into the collection.</param>
		public void Insert(int index, NamedReference namedReference)
		{
			// A named reference can belong to one collection only. One that already has a parent
			// is rejected before anything is changed.
			if ((namedReference.ParentCollection != null))
			{
				throw new ArgumentException(SR.GetString("LE_Exception_1"));
			}

			// Null or empty keys are replaced with a generated one, because the collection does
			// not allow empty keys.
			if( null == namedReference.Key || 0 == namedReference.Key.Length)
				namedReference.Key = this.GetNextNamedReferenceKey();

			// This hook is undone in Remove and Clear, so the three must stay paired on the same
			// handler.
			namedReference.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.InternalInsert(index, namedReference);
			// The engine registration below is skipped while the manager is initializing. EndInit
			// creates the proxies of the deferred references once initialization ends.
			this.NotifyPropChange(PropertyIds.Added);

			// While the manager initialises, the proxy is deferred and EndInit adds it.
			if ( ! ( (UltraCalcManager)this.calcManager ).initializing )
				this.calcManager.AddReference(namedReference.CalcReferenceProxy);
		}

		#endregion Insert

		#region Remove

		/// <summary>
		/// Removes a <see cref="NamedReference"/> from the collection.
		/// </summary>
		/// <param name="namedReferenceKey">The unique name of the reference.</param>
		/// <seealso cref="RemoveAt(int)"/>
		public void Remove( string namedReferenceKey )
		{
			this.Remove( this[ namedReferenceKey ] );
		}

		/// <summary>
		/// Removes a <see cref="NamedReference"/> from the collection.
		/// </summary>
		/// <param name="namedReference">The <see cref="NamedReference"/> to be removed.</param>
		/// <seealso cref="RemoveAt(int)"/>
		public void Remove( NamedReference namedReference )
		{
			// An item that isn't in the collection is ignored, so nothing is unhooked or removed
			// from the engine twice.
			if ( this.Contains( namedReference ) )
			{
				namedReference.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                // The proxy leaves the engine while the item is still in the collection.
                // RemoveReference also dirties the calculations and schedules a recalculation.
                this.calcManager.RemoveReference(namedReference.CalcReferenceProxy);

				this.InternalRemove( namedReference );
				this.NotifyPropChange( PropertyIds.Removed );
			}
		}

		// RemoveAt

		/// <summary>
		/// Removes the <see cref="NamedReference"/> at the specified index from the collection.
		/// </summary>
		/// <param name="index">Index of where the <see cref="NamedReference"/> to be removed is located.</param>
		/// <seealso cref="Remove(NamedReference)"/>
		/// <seealso cref="Remove(String)"/>
		public void RemoveAt(int index)
		{
			this.Remove( this[index] );
		}

		#endregion // Remove

		#region Clear

		/// <summary>
		/// Removes all the elements from the <see cref="NamedReferencesCollection"/>.
		/// </summary>
		public void Clear() 
		{
			// Engine references are removed during the enumeration, and the items are dropped only
			// after the loop, so the collection isn't changed while it is being enumerated.
			foreach ( NamedReference namedReference in this )
			{
				namedReference.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                this.calcManager.RemoveReference(namedReference.CalcReferenceProxy);
			}

			this.InternalClear();
			this.NotifyPropChange( PropertyIds.Cleared );
		}

		#endregion Clear


		#region AddRange

		/// <summary>
		/// Adds a range of NamedReferences
		/// </summary>
		/// <param name="namedReferences">The named references to add.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void AddRange(Object[] namedReferences) 
		{
			// Unlike Insert, this path generates no key, raises no Added notification and never
			// calls AddReference. Each item gets Initialize and a new proxy instead.
			for (int i = 0; i < namedReferences.Length; i++) 
			{
				// An element that is not a NamedReference throws InvalidCastException, and the
				// items before it stay in the collection.
				NamedReference namedReference = ((NamedReference)(namedReferences[i]));

				if ((namedReference.ParentCollection != null))
				{
					throw new ArgumentException(SR.GetString("LE_Exception_1"));
				}

				namedReference.Initialize( this );
				namedReference.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				// Every time the manager is initialized, we need to create the reference proxy.
				// This is done right before the call to the InternalAdd. Some people set this
				// property on the deserialization events, and compiling the formula earlier would
				// break the deserialization code that wants to set the formula after the names are set.
				//
				namedReference.CreateCalcReferenceProxy( );
				
				this.InternalAdd(namedReference);
			}
		}

		#endregion AddRange

		#region Private implementation

		// Helper for generating the next unique key when a user tries to insert a named reference, but
		// hasn't specified the key
		//
		private string GetNextNamedReferenceKey()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			int index = 0;

			// This tries "NamedReference 0", "NamedReference 1" and so on, and returns the first
			// key not yet present. With 0 and 1 taken, it returns "NamedReference 2".
			do
			{
				sb.Length = 0;
				sb.AppendFormat("NamedReference {0}", index);
				index++;
			}
			while(this.Exists(sb.ToString()));

			return sb.ToString();
		}		

		#endregion
		
		#endregion NamedReferencesCollection-specific implementation

		#region IList implementation

		#region Add

		// Add method
		//
		int System.Collections.IList.Add( object namedReference )
		{
			// IList.Add must return the index of the new item. Since Add always appends, that
			// index is the count minus one: a fourth item returns 3.
			return this.Add( (NamedReference)namedReference ) - 1;
		}

		#endregion Add

		#region Insert

		// Insert method
		//
		void System.Collections.IList.Insert( int index, object value )
		{
			this.Insert( index, (NamedReference)value );
		}

		#endregion Insert

		#region Remove

		void IList.Remove( object value )
		{
			this.Remove( (NamedReference)value );
		}

		#endregion Remove

		#region Remaining members

		bool IList.Contains( object value )
		{
			return this.Contains( value );
		}

		int IList.IndexOf( object value )
		{
			return this.IndexOf( value );
		}

		bool IList.IsFixedSize 
		{
			get { return false; }
		}

		object IList.this[int index] 
		{
			get { return this.GetItem( index ); }

			// Items enter only through Add or Insert, so replacing an item by index is not
			// supported, even though the list is not fixed size.
			set { throw new NotSupportedException(); }
		}

		#endregion Remaining members

		#endregion // IList implementation

		#region NamedReferencesCollectionEditor Class


		/// <summary>
		/// Represents an editor for the <see cref="NamedReferencesCollection"/> collection property.
		/// </summary>
		[ PermissionSet( SecurityAction.LinkDemand, Name="FullTrust" ) ]
		[ PermissionSet( SecurityAction.InheritanceDemand, Name="FullTrust" ) ]
		public sealed class NamedReferencesCollectionEditor : System.ComponentModel.Design.CollectionEditor
		{
			/// <summary>
			/// Initialize the new instance of the <see cref="NamedReferencesCollectionEditor"/> class. 
			/// </summary>
			public NamedReferencesCollectionEditor() : base(typeof(NamedReferencesCollection))
			{
			}

			/// <summary>
			/// Overridden. Called on after the instance is destroyed.
			/// </summary>
			/// <param name="instance">The instance to destroy.</param>
			protected override void DestroyInstance(object instance)
			{
				// The item is taken out of the manager's collection after the base destroy. Remove
				// ignores an item that is no longer in the collection.
				base.DestroyInstance(instance);

				// Context.Instance is expected to be the UltraCalcManager whose NamedReferences
				// property is being edited.
				UltraCalcManager calcManager = this.Context.Instance as UltraCalcManager;

				NamedReference namedReference = instance as NamedReference;

				calcManager.NamedReferences.Remove( namedReference );
			}
		}


		#endregion // NamedReferencesCollectionEditor Class
	}

	#endregion NamedReferencesCollection Class
}
