namespace Velroren.Production.Engineering.Model.StandardDomain {
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

    /// <summary>
    /// The implementation accessor class for models that are backed
    /// by the Seabed data store.
    /// </summary>
    [Description("<b>CalibrationCollectionSeabedImplAccessor</b> is the implementation accessor for "
        + "IImplCalibrationCollection mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public partial class CalibrationCollectionSeabedImplAccessor :
        ImplAccessor<IImplCalibrationCollection>, 
        IAbstractEntityImplAccessor<IImplModelItem> {

        static StringDataModelType DataModel = new StringDataModelType(
            Velroren.Production.Engineering.Model.StandardDomain.CalibrationCollection.EntityTypeName); 
        
        #region Constructors

        ///<summary>
        /// Initializes a new <see cref="CalibrationCollectionSeabedImplAccessor"/> for a data source and host.
        ///</summary>
        ///<param name="dataSource">The data source.</param>
        ///<param name="host">The host.</param>
        ///<param name="associationService">The service that makes associations.</param>
        private CalibrationCollectionSeabedImplAccessor(
            OdtDataSource dataSource,
            IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService) {
            this.ImplRemoving += this.CalibrationCollectionSeabed_ImplRemoving;
        }
        #endregion
    }
}
