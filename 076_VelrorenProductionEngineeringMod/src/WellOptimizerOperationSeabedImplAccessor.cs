/*
 * Supplies well optimizer operation implementations from an OdtDataSource, hooks a removal handler
 * as each accessor is built, and exposes one id lookup through the operation and model-item
 * accessor interfaces. Instances come only from the static Create factory.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
/// <summary>
///     <para>
/// <b>WellOptimizerOperationSeabedImplAccessor</b> is the implementation accessor for 
///     IImplWellOptimizerOperation mapped to the Seabed data store.
///     </para>
/// </summary>
    public partial class WellOptimizerOperationSeabedImplAccessor : ImplAccessor<IImplWellOptimizerOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region Constructors

        /// <summary>
        /// Private, so Create is the only way in; the three dependencies go to the base constructor
        /// unchanged.
        /// </summary>
        private WellOptimizerOperationSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)            : base(dataSource, host, associationService)
        {
            // Subscribing here attaches the handler for the accessor's whole life, before any
            // ImplRemoving event can fire.
            this.ImplRemoving += new EventHandler<ImplDeletingEventArgs<IImplWellOptimizerOperation>>(this.OnImplDeletingHandler_b0);
        }

        #endregion

        #region Properties

        protected override Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType DataModelType 
        {
            get { return UNDERLYING_DATA_MODEL_TYPE; }
        }
        #endregion

        #region Other members

        /// <summary>
        /// Lets other code in the assembly start the removal path; the bool comes straight from
        /// OnImplRemoving.
        /// </summary>
        internal bool RaiseImplRemoving(IImplWellOptimizerOperation impl)
        {
            return this.OnImplRemoving(impl);
        }

        internal static WellOptimizerOperationSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new WellOptimizerOperationSeabedImplAccessor(dataSource, host, associationService);
        }

        /// <summary>
        /// Both explicit implementations return the same GetImpl result, so a lookup by id as a
        /// model item or as an operation yields the well optimizer operation implementation,
        /// upcast.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }

        IImplOperation IAbstractEntityImplAccessor<IImplOperation>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }

        #endregion
    }
}
