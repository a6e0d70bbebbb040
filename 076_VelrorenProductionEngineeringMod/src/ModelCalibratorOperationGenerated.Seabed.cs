/*
 * Serves model calibration operation implementations from one data source. The same object also
 * answers lookups typed as the single-branch operation, operation and model item interfaces, and
 * each of these forwards to the inherited GetImpl. It holds a lazily built map from link name to
 * accessors for the data comparison and data matching operation types, which it fetches through
 * the host's admin. Instances come only from the static Create factory, because the constructor is
 * private.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using JetBrains.Annotations;

using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>ModelCalibrationOperationSeabedImplAccessor</b> is the implementation accessor for <see cref="IImplModelCalibrationOperation"/>
    /// mapped to the Seabed data store.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Description("<b>ModelCalibrationOperationSeabedImplAccessor</b> is the implementation accessor for IImplModelCalibrationOperation mapped to the Seabed data store.")]
    public partial class ModelCalibrationOperationSeabedImplAccessor : ImplAccessor<IImplModelCalibrationOperation>, IAbstractEntityImplAccessor<IImplModelCalibrationOperation>, IAbstractEntityImplAccessor<IImplSingleBranchOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region fields
        /// <summary>
        /// Backing field for AssociationMap; it stays null until the property is first read.
        /// </summary>
        private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplModelCalibrationOperation>>> associationMap;
        #endregion

        #region constructors

        /// <summary>
        /// Private, so callers must go through Create; all three arguments pass unchanged to the
        /// base accessor.
        /// </summary>
        private ModelCalibrationOperationSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        { }
        #endregion

        
        #region properties
        
        /// <summary>
        /// One static tag shared by every instance, built from the "ModelCalibrationOperation" type
        /// name.
        /// </summary>
        private static readonly StringDataModelType s_dataModelType = new StringDataModelType("ModelCalibrationOperation");

        protected override StringDataModelType DataModelType
        {
            // Returns the strict data type tag. 
            get { return s_dataModelType; }
        }
        private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplModelCalibrationOperation>>> AssociationMap
        {
            get
            {
                if (this.associationMap == null)
                {
                    // CompareExchange stores the new map only if the field is still null, so
                    // concurrent first readers all return the same map. A thread that loses the
                    // race discards the map it built, which means InitAssociationMap can run more
                    // than once.
                    Interlocked.CompareExchange(ref this.associationMap, InitAssociationMap(), null);
                }
                return this.associationMap;
            }
        }
        
        #endregion
        

        #region methods
        /// <summary>
        /// Gives other types in the assembly access to the protected base OnImplRemoving and
        /// returns its result unchanged.
        /// </summary>
        internal bool OnImplRemovingInternal(IImplModelCalibrationOperation impl)
        {
            return base.OnImplRemoving(impl);
        }

        internal static ModelCalibrationOperationSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new ModelCalibrationOperationSeabedImplAccessor(dataSource, host, associationService);
        }
        
        private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplModelCalibrationOperation>>> InitAssociationMap()
        {
            var map = new Dictionary<string, IList<IAbstractEntityImplAccessor<IImplModelCalibrationOperation>>>();
            // Each link maps to a one-element array. The cast through object compiles whatever
            // GetImplAccessor returns, so an accessor that lacks this interface throws
            // InvalidCastException when the map is built.
            map.Add(CsiConstants.ToolcalCmp, new IAbstractEntityImplAccessor<IImplModelCalibrationOperation>[] { (IAbstractEntityImplAccessor<IImplModelCalibrationOperation>)(object)Host.Admin.GetImplAccessor(DataSource, typeof(IImplDataComparisonOperation)) });
            map.Add(CsiConstants.ToolcalMtc, new IAbstractEntityImplAccessor<IImplModelCalibrationOperation>[] { (IAbstractEntityImplAccessor<IImplModelCalibrationOperation>)(object)Host.Admin.GetImplAccessor(DataSource, typeof(IImplDataMatchingOperation)) });
            return map;
        }

        private IList<IAbstractEntityImplAccessor<IImplModelCalibrationOperation>> GetAssociationAccessorsForLink(string linkName)
        {
            // The first call builds the map. A link name other than the two mapped constants
            // throws KeyNotFoundException.
            return AssociationMap[linkName];
        }
        
        /// <summary>
        /// Each explicit interface implementation forwards to the inherited GetImpl and returns its
        /// result as the wider interface type.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId _id)
        {
            return GetImpl(_id);
        }
        
        IImplOperation IAbstractEntityImplAccessor<IImplOperation>.GetImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId _id)
        {
            return GetImpl(_id);
        }
        
        IImplSingleBranchOperation IAbstractEntityImplAccessor<IImplSingleBranchOperation>.GetImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId _id)
        {
            return GetImpl(_id);
        }

        /// <summary>
        /// Gives callers that hold this accessor through any of its four interface views the same
        /// single lookup path.
        /// </summary>
        IImplModelCalibrationOperation IAbstractEntityImplAccessor<IImplModelCalibrationOperation>.GetImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId _id)
        {
            return GetImpl(_id);
        }
        #endregion        
    }
}
