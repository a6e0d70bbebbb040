namespace Velroren.Production.Engineering.Model.StandardDomain {
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

    /// <summary>
    /// The implementation accessor class for models that are backed
    /// by the Seabed data store.
    /// </summary>
    public partial class CalibrationCollectionSeabedImplAccessor :
        ImplAccessor<IImplCalibrationCollection>, 
        IAbstractEntityImplAccessor<IImplModelItem> {

        #region infrastructure methods
        /// <summary>
        /// Returns an instance of the CalibrationCollection's
        /// <see cref="IImplCalibrationCollection"/>.
        /// </summary>
        /// <param name="initValuePairs">The initial set of values.</param>
        /// <returns>The newly-created implementation.</returns>
        protected override IImplCalibrationCollection MakeNewImpl(object[] initValuePairs) {
            return new CalibrationCollectionSeabedImpl(this.Cache, this, this.DataSource, initValuePairs);
        }
        #endregion
    }
}
