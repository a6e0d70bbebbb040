/*
 * Gives typed access to CalibrationTestData domain objects held by an IDomainObjectHost, over the
 * generic Accessor base. Its QueryCriteria offers double constraints for Pressure, GOR,
 * OilDensity, OFVF, OilViscosity, GasZFactor, GasViscosity and Weight, plus one on
 * SinglePointCalibration. Callers get the accessor from GetFacadeAccessor and pass filled criteria
 * to Query, QueryCount or GetQuery. Those methods cast the criteria and rely on the base.
 * Materialize turns each implementation object into a CalibrationTestData bound to this accessor,
 * and the events pass subscriptions through to the base.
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

    [System.ComponentModel.Description("Facade accessor for CalibrationTestData")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class CalibrationTestDataAccessor : Accessor<CalibrationTestData, IImplCalibrationTestData>
    {
        /// <summary>
        /// Encapsulates all ways you can specify query criteria for selecting CalibrationTestDatas
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            /// <summary>
            /// Each double-valued property has its own QueryConstraint&lt;double&gt;, so several
            /// fields can be set to filter on more than one property.
            /// </summary>
            public QueryConstraint<double> Pressure;
            public QueryConstraint<double> GOR;
            public QueryConstraint<double> OilDensity;
            public QueryConstraint<double> OFVF;
            public QueryConstraint<double> OilViscosity;
            public QueryConstraint<double> GasZFactor;
            public QueryConstraint<double> GasViscosity;
            public QueryConstraint<double> Weight;
            /// <summary>
            /// This constraint takes a SinglePointCalibration object rather than a number.
            /// </summary>
            public QueryConstraint<SinglePointCalibration> SinglePointCalibration;
        }

        /// <summary>
        /// Private, so code outside the class can obtain an instance only through the static
        /// methods.
        /// </summary>
        private CalibrationTestDataAccessor(IDomainObjectHost host)
            : base(host)
        {
        }

        /// <summary>
        /// Coexistence with proxy
        /// </summary>
        [Eskapade.NotNull]
        internal static CalibrationTestDataAccessor _GetFacadeAccessor([Eskapade.NotNull] IDomainObjectHost host)
        {
            // Builds a new accessor each time it is called, with no caching here.
            return new CalibrationTestDataAccessor(host: host);
        }

        [Eskapade.NotNull]
        public static new CalibrationTestDataAccessor GetFacadeAccessor([Eskapade.NotNull] IDomainObjectHost host)
        {
            // The new modifier hides the base static method so the return type is the concrete
            // accessor; if the base yields any other accessor type, the cast throws.
            return (CalibrationTestDataAccessor)Accessor<CalibrationTestData, IImplCalibrationTestData>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// No immediate subtypes: a new zero-length array is returned on each access.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes { get { return new Type[0]; } }

        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            // The cast is what keeps this call from binding to itself. As a QueryCriteria argument
            // it would select this overload and recurse endlessly, while AbstractQueryCriteria
            // selects the base one.
            return GetQuery(dataSource: dataSource, criteria: (AbstractQueryCriteria) criteria, parameterBindings: out parameterBindings);
        }

        public override CalibrationTestData Materialize(IImplCalibrationTestData domainObjectImpl)
        {
            return new CalibrationTestData(this, domainObjectImpl);
        }

        public new ICollection<CalibrationTestData> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource: dataSource, criteria: (AbstractQueryCriteria) criteria);
        }

        public new ICollection<CalibrationTestData> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            // The property names go to the base as primeProperties.
            return base.Query(dataSource: dataSource, criteria: (AbstractQueryCriteria) criteria, primeProperties: propertyNames);
        }

        public new int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            // Counts matches through the base with the same cast as Query.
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
            // Both add and remove act on the base event, so a handler added here can also be
            // removed through the base.
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }
        
        public new event EventHandler<DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }
    } // class CalibrationTestDataAccessor
} // namespace Velroren.Production.Engineering.Model.StandardDomain
