using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.CalcEngine;
using Infragistics.Win.Design;

namespace Infragistics.Win.UltraWinCalcManager
{
	#region UltraCalcManagerDesigner Class

	/// <summary>
	/// Designer for the UltraCalcManager component.
	/// Includes smarttag support.
	/// </summary>
	[PermissionSet(SecurityAction.InheritanceDemand, Name = "FullTrust"), PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
	public class UltraCalcManagerDesigner : Infragistics.Shared.UltraComponentDesigner
	{
		#region Member Variables

		/// <summary>
		/// Built on first read of ActionLists and reused afterwards.
		/// </summary>
		DesignerActionListCollection actionLists;

		#endregion // Member Variables

		#region Initialize

		/// <summary>
		/// Initializes the designer with the specified component.
		/// </summary>
		/// <param name="component">The component.</param>
		public override void Initialize(IComponent component)
		{
			base.Initialize(component);

			// Hook the load complete event since we'll need to
			// initialize the calc managers designers after
			// all have been loaded (i.e. initialize won't know
			// which is last to be loaded).
			//
			if (this.GetService(typeof(IDesignerHost)) is IDesignerHost host)
			{
				// If the manager is added after loading, every other component already exists, so
				// participants can be registered now. During a load that is not yet true, so
				// registration waits for LoadComplete.
				if (!host.Loading)
				{
					InitializeCalcManagerDesignInfo();
					// Hooked only after the initial pass, so components loaded with the host are
					// registered by InitializeCalcManagerDesignInfo rather than by
					// OnComponentAdded.
					HookComponentChangeService();
				}
				else
					host.LoadComplete += new EventHandler(OnDesignerHostLoadComplete);
			}
		}

		#endregion //Initialize

		#region HookComponentChangeService

		private void HookComponentChangeService()
		{
			// Hook the component change service so that added, removed
			// and renamed components are tracked.
			//
			if (this.GetService(typeof(IComponentChangeService)) is IComponentChangeService change)
			{
				change.ComponentAdded += new ComponentEventHandler(OnComponentAdded);
				change.ComponentRemoved += new ComponentEventHandler(OnComponentRemoved);
				change.ComponentRename += new ComponentRenameEventHandler(OnComponentRename);
			}
		}

		#endregion // HookComponentChangeService

		#region Dispose

		/// <summary>
		/// Disposes of the resources (other than memory) used by the <see cref="T:System.ComponentModel.Component"></see>.
		/// </summary>
		/// <param name="disposing">Indicates whether objects contained by this instance are disposed.</param>
		protected override void Dispose(bool disposing)
		{
			// unhook the change service
			//
			if (this.GetService(typeof(IComponentChangeService)) is IComponentChangeService change)
			{
				// A new delegate instance still unhooks the handler, because delegate equality
				// compares target and method. If the handlers were never hooked, removing them
				// does nothing.
				change.ComponentAdded -= new ComponentEventHandler(OnComponentAdded);
				change.ComponentRemoved -= new ComponentEventHandler(OnComponentRemoved);
				change.ComponentRename -= new ComponentRenameEventHandler(OnComponentRename);
			}

			base.Dispose(disposing);
		}

		#endregion // Dispose

		#region OnComponentAdded
		private void OnComponentAdded(object sender, ComponentEventArgs e)
		{
			if (e.Component is IUltraCalcParticipant calcParticipant)
			{
				// If the newly added component is one of our CalcParticipants, try to make
				// sure the CalcReference has been created. When the root control's handle
				// exists, the registration is delayed so that the participant can recreate
				// its reference first.
				UltraCalcManager calcManager = this.Component as UltraCalcManager;

				// With a live handle, BeginInvoke queues the assignment on the root control's
				// thread to run after the current message. Without a handle nothing can be queued,
				// so the manager is assigned at once.
				if ((calcManager.DesignerHost.RootComponent is Control) && ((Control)calcManager.DesignerHost.RootComponent).IsHandleCreated)
					// Add delegate to BeginInvoke call queue.
					((Control)calcManager.DesignerHost.RootComponent).BeginInvoke(new DelayRegisterCalcParticipantEventHandler(this.DelayRegisterCalcParticipant), new object[] { calcParticipant });
				else
					calcParticipant.CalcManager = this.Component as IUltraCalcManager;
			}
			else if (e.Component is UltraCalcUserDefinedLibraryBase userDefined)
			{
				// Register the user defined library with the calc manager.
				userDefined.CalcManager = this.Component as UltraCalcManager;
			}
		}

		/// <summary>
		/// Its signature must match DelayRegisterCalcParticipant so that BeginInvoke can pass the
		/// participant as its single argument.
		/// </summary>
		private delegate void DelayRegisterCalcParticipantEventHandler(IUltraCalcParticipant calcParticipant);

		private void DelayRegisterCalcParticipant(IUltraCalcParticipant calcParticipant)
		{
			calcParticipant.CalcManager = this.Component as IUltraCalcManager;
		}
		#endregion // OnComponentAdded

		#region OnComponentRemoved
		private void OnComponentRemoved(object sender, ComponentEventArgs e)
		{
			// A removed participant is detached from the manager.
			if (e.Component is IUltraCalcParticipant calcParticipant)
				calcParticipant.CalcManager = null;
		}
		#endregion // OnComponentRemoved

		#region OnComponentRename
		private void OnComponentRename(object sender, ComponentRenameEventArgs e)
		{
			// if we are renaming a calc setting component, destroy the reference proxy and create another because
			// the new alias will be the new name for the component
			//
			if (this.Component is UltraCalcManager calcManager)
			{
				// A component tracked in CalcSettingsHashTable only has its proxy rebuilt. The
				// return keeps RecreateReference from also running on it, even if it is a
				// participant too.
				if (calcManager.CalcSettingsHashTable.ContainsKey(e.Component))
				{
					// Make the CalcSettings recreate the reference proxy.
					//
					CalcSettings calcSettings = (CalcSettings)calcManager.CalcSettingsHashTable[e.Component];
					calcSettings.CreateCalcReferenceProxy();

					return;
				}
			}

			if (e.Component is IUltraCalcParticipant calcParticipant)
				calcParticipant.RecreateReference();
		}
		#endregion // OnComponentRename

		#region OnDesignerHostLoadComplete
		private void OnDesignerHostLoadComplete(object sender, EventArgs e)
		{
			IDesignerHost host = sender as IDesignerHost;

			// Unhooked first so this handler runs only once, on the first LoadComplete after
			// Initialize.
			host.LoadComplete -= new EventHandler(OnDesignerHostLoadComplete);

			InitializeCalcManagerDesignInfo();
			HookComponentChangeService();
		}
		#endregion // OnDesignerHostLoadComplete

		#region InitializeCalcManagerDesignInfo
		// Assign the calc manager prop for all IUltraCalcParticipant components
		private void InitializeCalcManagerDesignInfo()
		{
			IDesignerHost host = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
			// There should only be one calc manager in the container.
			//
			IContainer container = host.Container;
			ComponentCollection components = container.Components;

			// ------------------------------------------------------------------------
			// Look for any other calc managers. If a calc manager exists, throw
			// an exception.
			//
			foreach ( object c in components )
			{
				// This check runs before any assignment, so a second manager in the container
				// throws before any participant is pointed at this one.
				if ( c is IUltraCalcManager && c != this.Component )
					throw new InvalidOperationException( SR.GetString( "LE_Exception_18" ) );
			}
            // ------------------------------------------------------------------------

            foreach (object o in components)
			{
				// The participant test comes first, so a component that is both a participant and
				// a user-defined library is only registered as a participant.
				if (o is IUltraCalcParticipant)
					((IUltraCalcParticipant)o).CalcManager = this.Component as IUltraCalcManager;
				else if (o is UltraCalcUserDefinedLibraryBase)
				{
					// Register the user defined library with the calc manager.
					((UltraCalcUserDefinedLibraryBase)o).CalcManager = this.Component as IUltraCalcManager;
				}
			}
		}
		#endregion // InitializeCalcManagerDesignInfo

		#region ActionLists
		/// <summary>
		/// Returns the <see cref="System.ComponentModel.Design.DesignerActionListCollection"/> associated with this Designer.
		/// </summary>
		public override DesignerActionListCollection ActionLists
		{
			get
			{
				if (this.actionLists == null)
				{
					actionLists = new DesignerActionListCollection();
					actionLists.Add(new UltraCalcManagerActionList(this.Component as UltraCalcManager));
				}

				return actionLists;
			}
		}

		/// <include file='doc/UltraCalcManagerDesigner.xml' path='docs/class[@name="UltraCalcManagerDesigner.UltraCalcManagerActionList"]/*' />
		[PermissionSet( SecurityAction.InheritanceDemand, Name = "FullTrust" ), PermissionSet( SecurityAction.LinkDemand, Name = "FullTrust" )]
		public class UltraCalcManagerActionList : UltraActionListBase<UltraCalcManager>
		{
			/// <summary>
			/// Constructor of the ActionList
			/// </summary>
			/// <param name="product">The product associated with the action list</param>
			public UltraCalcManagerActionList(UltraCalcManager product)
				: base(product)
			{
				
			}

			#region Category/Action Creation Overrides

			/// <summary>
			/// Used to define the items in the action list
			/// </summary>
			/// <param name="actionItems">DesignerActionItemCollection to be displayed </param>
			protected override void CreateActionItems(DesignerActionItemCollection actionItems)
			{
				// The first name passed here must match a public property of this action list.
				// GetValue and SetValue read and write the product property with the same name.
				this.AddActionPropertyItem(actionItems, "CalcFrequency", SR.GetString("UltraCalcManagerActionList_P_CalcFrequency_DisplayName"), "CalcFrequency");
				this.AddActionPropertyItem(actionItems, "ErrorIcon", SR.GetString("UltraCalcManagerActionList_P_ErrorIcon_DisplayName"), "ErrorIcon");
				this.AddActionPropertyItem(actionItems, "ErrorIconAlignment", SR.GetString("UltraCalcManagerActionList_P_ErrorIconAlignment_DisplayName"), "ErrorIconAlignment");
				// "EditNamedReferences" must match the public method below, because the designer
				// action item looks the method up by name.
				this.AddActionMethodItem(actionItems, this, "EditNamedReferences", SR.GetString("UltraCalcManagerActionList_M_EditNamedReferences_DisplayName"), this.GetCategory("NamedReferences"), SR.GetString("UltraCalcManagerActionList_M_EditNamedReferences_Description"));
			}

			#endregion

			#region Category/Action Items

			/// <summary>
			/// CalculateFrequency property.
			/// </summary>
			public CalcFrequency CalcFrequency
			{
				get
				{
					// Value-type properties go through GetValueTypeValue and reference types such
					// as Icon through GetReferenceTypeValue.
					return this.GetValueTypeValue<CalcFrequency>("CalcFrequency");
				}
				set
				{
					this.SetValue("CalcFrequency", value);
				}
			}

			/// <summary>
			/// ErrorIcon property.
			/// </summary>
			public Icon ErrorIcon
			{
				get
				{
					return this.GetReferenceTypeValue<Icon>("ErrorIcon");
				}
				set
				{
					this.SetValue("ErrorIcon", value);
				}
			}

			/// <summary>
			/// ErrorIconAlignment property.
			/// </summary>
			public CalcErrorIconAlignment ErrorIconAlignment
			{
				get
				{
					return this.GetValueTypeValue<CalcErrorIconAlignment>("ErrorIconAlignment");
				}
				set
				{
					this.SetValue("ErrorIconAlignment", value);
				}
			}

		#endregion

			#region CategoryAction Methods

			/// <summary>
			/// Opens the named references editor.
			/// </summary>
			public void EditNamedReferences()
			{
				this.ShowUITypeEditor("NamedReferences");
			}

			#endregion CategoryAction Methods
		}
		#endregion //ActionLists
	}

	#endregion // UltraCalcManagerDesigner Class
}
