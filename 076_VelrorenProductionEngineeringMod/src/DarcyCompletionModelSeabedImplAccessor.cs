#region Using Directives

using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

#endregion

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	#region Code Regions

	#region Using Directives

	using System;

	#endregion

	/// <summary>
	/// <b>DarcyCompletionModelSeabedImplAccessor</b> is the implementation accessor for IImplDarcyCompletionModel mapped to the Seabed data store.
	/// </summary>
	public partial class DarcyCompletionModelSeabedImplAccessor : ImplAccessor<IImplDarcyCompletionModel>, IAbstractEntityImplAccessor<IImplCompletionModel>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		#region Constructor

        /// <summary>
        /// Initializes a new instance of <see cref="DarcyCompletionModelSeabedImplAccessor"/>
        /// </summary>
        /// <param name="dataSource">The OdtDataSource.</param>
        /// <param name="host">The IDomainObjectHost.</param>
        /// <param name="associationService">The IDomainObjectAssociationService.</param>
		private DarcyCompletionModelSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) :
			base(dataSource, host, associationService)
		{
			// Subscribe in the constructor so that every instance, including each one made by the
			// factory, routes its own removal events to AfterImplRemoving. The handler is attached
			// once per instance and never detached here.
			ImplRemoving += new EventHandler<ImplDeletingEventArgs<IImplDarcyCompletionModel>>(AfterImplRemoving);
		}

        #endregion

		#region Properties

		/// <summary>
		/// Gets the data model type of the Impl type wrapped by this ImplAccessor class.
		/// </summary>
		/// <returns>
		/// A StringDataModelType instance.
		/// </returns>
		protected override StringDataModelType DataModelType 
		{
			get
			{
				// Always returns the same stored type value; the base class uses it to identify
				// the records this accessor maps.
				return ms_DataModelType; 
			} 
		}

        #endregion


		#region Methods

		private static readonly StringDataModelType ms_DataModelType = new StringDataModelType("DarcyCompletionModel");

		// A removal that the facade's deleting handlers refuse is cancelled.
		private void AfterImplRemoving(object sender, ImplDeletingEventArgs<IImplDarcyCompletionModel> e)
		{
			DarcyCompletionModel facade = Host.Admin.ToFacade<DarcyCompletionModel>(e.Impl);
			Accessor<DarcyCompletionModel, IImplDarcyCompletionModel> accessor = (Accessor<DarcyCompletionModel, IImplDarcyCompletionModel>)Host.Admin.GetFacadeAccessor(e.Impl);
			if (facade != null && !accessor.OnFacadeDeleting(facade))
			{
				e.SetCancelled();
			}
		}

		/// <summary>
        /// Calls the base implementation of OnImplRemoving for the given implementation.
        /// </summary>
        /// <param name="impl">The implementation in the DOG data store that is being deleted by the IDomainObjectHost.</param>
		internal bool CallBaseOnImplRemoving(IImplDarcyCompletionModel impl)
		{
			// OnImplRemoving is not callable from other types, so this wrapper lets code in the
			// same assembly reach the base removal logic. The base result is passed back
			// unchanged.
			return OnImplRemoving(impl);
		}

		#endregion

		#region Factory Methods

        /// <summary>
        /// The constructor is private, so this factory is the only way to create an accessor from
        /// outside the class. Each call returns a new instance with its own removal subscription.
        /// </summary>
        internal static DarcyCompletionModelSeabedImplAccessor Create(OdtDataSource odtdsource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationservice)
        {
            return new DarcyCompletionModelSeabedImplAccessor(odtdsource, host, associationservice);
        }

		#endregion


		#region Explicit Interface Implementation

		/// <summary>
		/// Gets the ImplModelItem for the DOG defined by the DurableId.
		/// </summary>
		/// <param name="durableId">The DOG id of the ModelItem for which the Impl should be returned.</param>
		/// <returns>The IImplModelItem for the item with the given DurableId.</returns>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId)
		{
			// Both explicit GetImpl implementations delegate to the same typed lookup. This
			// compiles because the Darcy impl converts implicitly to IImplModelItem, so callers
			// that only know the general model item type still get the Darcy record.
			return GetImpl(durableId);
		}

		/// <summary>
		/// Gets the ImplCompletionModel for the DOG defined by the DurableId.
		/// </summary>
		/// <param name="durableId">The DOG id of the CompletionModel for which the Impl should be returned.</param>
		/// <returns>The IImplCompletionModel for the item with the given DurableId.</returns>
		IImplCompletionModel IAbstractEntityImplAccessor<IImplCompletionModel>.GetImpl(DurableId durableId)
		{
			// Same lookup as the model item form, returned as the completion model view of the
			// Darcy impl.
			return GetImpl(durableId);
		}

		#endregion
	}

	#endregion
}
