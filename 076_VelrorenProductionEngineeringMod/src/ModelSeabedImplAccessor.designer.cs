using Velroren.Production.Engineering.Model.Infrastructure;
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using System.Linq;
using System.ComponentModel;
using System.Runtime.Serialization.Json;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.CommonInterfaces;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using System.Linq;
    using System.ComponentModel;
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// <b>ModelSeabedImplAccessor</b> is the implementation accessor for IImplModel mapped to the Seabed data store.
    /// </summary>
    public partial class ModelSeabedImplAccessor : ImplAccessor<IImplModel>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region Private constructor.

        /// <summary>
        /// Private Constructor
        /// </summary>
        /// <param name="dataSource">The data source from which to read and onto which to persist.</param>
        /// <param name="host">The domain object host, so that a reference can be set in each ModelImpl instance.</param>
        /// <param name="associationService">The association service used to update associations</param>
        private ModelSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base((IStructuredDataSource)dataSource, host, associationService)
        {
            this.ImplRemoving += new EventHandler<ImplDeletingEventArgs<IImplModel>>(HandleDeletingImplEvent);
        }

        #endregion // Private constructor.

        #region Factory

        /// <summary>
        /// Creates a new accessor for the given data source, host and association service.
        /// </summary>
        internal static ModelSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new ModelSeabedImplAccessor(dataSource, host, associationService);
        }

        #endregion // Factory

        #region Property Implementation

        /// <summary>
        /// Implements an abstract property in the base class to return the string data type in the intended dictionary
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            get
            {
                return seabedModelsType;
            }
        }

        #endregion // Property Implementation.
        #region Customcode

        /// <summary>
        /// Raises the removing notification for the given impl and returns its result.
        /// </summary>
        internal bool CustomImplRemoving(IImplModel wellImpl)
        {
            return this.OnImplRemoving(wellImpl);
        }
        #endregion // Customcode
        #region IAbstractEntityImplAccessor explicit method retyping
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId key)
        {
            //no real impl, just pass to GetImpl.
            return GetImpl(key);
        }
        #endregion // IAbstractEntityImplAccessor methods.
    }
}
