/*
 * Gives typed access to CalibrationFactorData domain objects held by an IDomainObjectHost, over
 * the generic Accessor base. A caller gets the instance from GetFacadeAccessor, sets constraints
 * on Min, Max or Factor in a QueryCriteria, and passes it to Query, QueryCount or GetQuery. Each
 * of these casts the criteria to AbstractQueryCriteria and hands the work to the base. Materialize
 * wraps the implementation objects the base produces, and the three events only forward
 * subscriptions to the base.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;

    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    [System.ComponentModel.Description("Facade accessor for CalibrationFactorData")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class CalibrationFactorDataAccessor : Accessor<CalibrationFactorData, IImplCalibrationFactorData>
    {
        /// <summary>
        /// Encapsulates all ways you can specify query criteria for selecting CalibrationFactorDatas
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            /// <summary>
            /// Each numeric property has one QueryConstraint&lt;double&gt; field, so a filter is
            /// set by assigning the field for that property.
            /// </summary>
            public QueryConstraint<double> Min;
            public QueryConstraint<double> Max;
            public QueryConstraint<double> Factor;
        }

        /// <summary>
        /// Private, so instances come only from the static factory methods below.
        /// </summary>
        private CalibrationFactorDataAccessor(IDomainObjectHost host)
            : base(host)
        {
        }

        /// <summary>
        /// Coexistence with proxy
        /// </summary>
        [Eskapade.NotNull]
        internal static CalibrationFactorDataAccessor _GetFacadeAccessor([Eskapade.NotNull] IDomainObjectHost host)
        {
            // Creates a fresh accessor on each call and does not go through the base lookup that
            // GetFacadeAccessor uses.
            return new CalibrationFactorDataAccessor(host: host);
        }

        /// <summary>
        /// Hides the base static method so callers get the concrete type; the cast throws
        /// InvalidCastException if the base returns an accessor of another type.
        /// </summary>
        [Eskapade.NotNull]
        public static new CalibrationFactorDataAccessor GetFacadeAccessor([Eskapade.NotNull] IDomainObjectHost host)
        {
            return (CalibrationFactorDataAccessor)Accessor<CalibrationFactorData, IImplCalibrationFactorData>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// Returns a new empty array on each call, which says CalibrationFactorData has no
        /// immediate subtypes.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes { get { return new Type[0]; } }

        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            // Without the cast, the call would resolve back to this same overload and recurse
            // without end; the cast makes it bind to the overload taking AbstractQueryCriteria.
            return GetQuery(dataSource: dataSource, criteria: (AbstractQueryCriteria) criteria, parameterBindings: out parameterBindings);
        }

        public override CalibrationFactorData Materialize(IImplCalibrationFactorData domainObjectImpl)
        {
            return new CalibrationFactorData(this, domainObjectImpl);
        }

        public new ICollection<CalibrationFactorData> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource: dataSource, criteria: (AbstractQueryCriteria) criteria);
        }

        public new ICollection<CalibrationFactorData> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            // propertyNames is passed on as primeProperties.
            return base.Query(dataSource: dataSource, criteria: (AbstractQueryCriteria) criteria, primeProperties: propertyNames);
        }

        public new int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource: dataSource, criteria: (AbstractQueryCriteria) criteria);
        }

        // Events implementation for event proxy
        public new event EventHandler<DomainObjectEventGroup> Created
        {
            add { base.Created += value; }
            remove { base.Created -= value; }
        }

        public new event EventHandler<DomainObjectEventGroup> Deleted
        {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }
        
        public new event EventHandler<DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }
    } // class CalibrationFactorDataAccessor
} // namespace Velroren.Production.Engineering.Model.StandardDomain
