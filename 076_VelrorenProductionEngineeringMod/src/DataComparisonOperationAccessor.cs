/*
 * Offers typed access to DataComparisonOperation domain objects over the generic Accessor base,
 * forwarding every call to it. Subscriptions to Created, Deleted and Changed pass through to the
 * base events. Queries, counts and query building take only the nested QueryCriteria. That class
 * declares no fields of its own, so every constraint it offers comes from
 * ModelCalibrationOperationAccessor.QueryCriteria. Instances are built by CreateAccessor and
 * fetched per host through GetFacadeAccessor.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    ///     Facade accessor for DataComparisonOperation
    /// </summary>
    [System.ComponentModel.Description("Facade accessor for DataComparisonOperation")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class DataComparisonOperationAccessor : Accessor<DataComparisonOperation, IImplDataComparisonOperation>
    {
        #region Events
        /// <summary>
        /// Uses new to expose the inherited event publicly; add and remove delegate to
        /// base.Created.
        /// </summary>
        new public event EventHandler<DomainObjectEventGroup> Created
        {
            add { base.Created += value; }
            remove { base.Created -= value; }
        }

        /// <summary>
        /// Delegates Deleted subscriptions to the base event.
        /// </summary>
        new public event EventHandler<DomainObjectEventGroup> Deleted
        {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }

        /// <summary>
        /// Delegates Changed subscriptions to the base event.
        /// </summary>
        new public event EventHandler<DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// The constructor is private, so accessors are created through CreateAccessor.
        /// </summary>
        private DataComparisonOperationAccessor(IDomainObjectHost host) : base(host)
        {
        }

        #endregion

        #region Accessor

        /// <summary>
        /// Each read returns a new empty array, reporting no immediate subtypes for
        /// DataComparisonOperation.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get { return new Type[] {}; }
        }

        #endregion Accessor

        #region Internals

        /// <summary>
        /// Returns a new accessor on each call.
        /// </summary>
        internal static DataComparisonOperationAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new DataComparisonOperationAccessor(host);
        }

        /// <summary>
        /// Casts the base's accessor for the host. An accessor of a different class makes the cast
        /// throw InvalidCastException, while null passes through.
        /// </summary>
        public static DataComparisonOperationAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (DataComparisonOperationAccessor)Accessor<DataComparisonOperation, IImplDataComparisonOperation>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// Forwards to the base builder; the base call assigns parameterBindings.
        /// </summary>
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// Wraps the implementation and this accessor in a new DataComparisonOperation on every
        /// call.
        /// </summary>
        public override DataComparisonOperation Materialize(IImplDataComparisonOperation domainObjectImpl)
        {
            return new DataComparisonOperation(this, domainObjectImpl);
        }

        public ICollection<DataComparisonOperation> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query (dataSource, criteria);
        }

        /// <summary>
        /// Also forwards propertyNames to the base query unchanged.
        /// </summary>
        public ICollection<DataComparisonOperation> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>
        /// Count for the same criteria type, returned as is from the base.
        /// </summary>
        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

        #endregion

        #region QueryCriteria

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public partial class QueryCriteria : ModelCalibrationOperationAccessor.QueryCriteria
        {
            #region Fields
            #endregion
        }

        #endregion
    }
}
