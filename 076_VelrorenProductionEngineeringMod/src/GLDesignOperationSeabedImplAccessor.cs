/*
 * Gives the Seabed-backed data access for GL design operations on top of the generic ImplAccessor
 * base. Instances come only from the static Create factory, and each one hooks its own
 * OnImplDeleting handler to the ImplRemoving event as soon as it is built. Other code in the
 * assembly can start the removing step through RaiseImplRemoving. Lookups by DurableId through the
 * single-branch-operation, operation and model-item accessor interfaces all go to the one
 * inherited GetImpl.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using Velroren.Production.Engineering.Model.Infrastructure;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
	using Velroren.Production.Engineering.Model.Infrastructure.Data;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
	using System.ComponentModel;
	using System;
	using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// <b>GLDesignOperationSeabedImplAccessor</b> is the implementation accessor for IImplGLDesignOperation mapped to the Seabed data store.
	/// </summary>
	public partial class GLDesignOperationSeabedImplAccessor : ImplAccessor<IImplGLDesignOperation>, IAbstractEntityImplAccessor<IImplSingleBranchOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		/// <summary>
		/// The constructor is private, so Create is the only way in, and every instance has
		/// OnImplDeleting subscribed before anything can raise ImplRemoving.
		/// </summary>
		private GLDesignOperationSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) : base(dataSource, host, associationService) {
			this.ImplRemoving += new EventHandler<ImplDeletingEventArgs<IImplGLDesignOperation>>(this.OnImplDeleting);
		}

		/// <summary>
		/// Reads a static field, so every instance reports the same data model type.
		/// </summary>
		protected override StringDataModelType DataModelType
		{
			get
			{
				return GLDesignOperationSeabedImplAccessor.ms_MassTransferOperationType;
			}
		}
		
		/// <summary>
		/// Passes the base OnImplRemoving result back unchanged, giving internal callers access to
		/// a protected step.
		/// </summary>
		internal bool RaiseImplRemoving(IImplGLDesignOperation impl) {
			return this.OnImplRemoving(impl);
		}

		internal static GLDesignOperationSeabedImplAccessor Create(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtDataSource dataSource, Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectAssociationService<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> associationService) {
			return new GLDesignOperationSeabedImplAccessor(dataSource, host, associationService);
		}
		
		/// <summary>
		/// The three explicit implementations send the same lookup to the inherited GetImpl and
		/// differ only in the interface type they return.
		/// </summary>
		IImplModelItem Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId durableId) {
			return this.GetImpl(durableId);
		}

		IImplOperation Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplOperation>.GetImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId durableId) {
			return this.GetImpl(durableId);
		}

		IImplSingleBranchOperation Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplSingleBranchOperation>.GetImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId durableId) {
			return this.GetImpl(durableId);
		}
	}
}
