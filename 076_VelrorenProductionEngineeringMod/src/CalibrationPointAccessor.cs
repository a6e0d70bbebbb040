/*
 * Gives typed access to CalibrationPoint domain objects held by an IDomainObjectHost, over the
 * generic Accessor base. Query criteria can constrain Value, Pressure and Temperature as doubles,
 * and Collection by a CalibrationCollection value. Query, QueryCount and GetQuery cast those
 * criteria to AbstractQueryCriteria and delegate to the base. Materialize builds each
 * CalibrationPoint from its implementation object and this accessor. The Created, Deleted and
 * Changed events keep their handlers on the base events.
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

    [System.ComponentModel.Description("Facade accessor for CalibrationPoint")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class CalibrationPointAccessor : Accessor<CalibrationPoint, IImplCalibrationPoint>
    {
        /// <summary>
        /// Encapsulates all ways you can specify query criteria for selecting CalibrationPoints
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            public QueryConstraint<double> Value;
            public QueryConstraint<double> Pressure;
            public QueryConstraint<double> Temperature;
            /// <summary>
            /// Unlike the numeric fields above, this constraint matches against a
            /// CalibrationCollection object.
            /// </summary>
            public QueryConstraint<CalibrationCollection> Collection;
        }

        /// <summary>
        /// Kept private so construction goes only through _GetFacadeAccessor.
        /// </summary>
        private CalibrationPointAccessor(IDomainObjectHost host)
            : base(host)
        {
        }

        /// <summary>
        /// Coexistence with proxy
        /// </summary>
        [Eskapade.NotNull]
        internal static CalibrationPointAccessor _GetFacadeAccessor([Eskapade.NotNull] IDomainObjectHost host)
        {
            return new CalibrationPointAccessor(host: host);
        }

        [Eskapade.NotNull]
        public static new CalibrationPointAccessor GetFacadeAccessor([Eskapade.NotNull] IDomainObjectHost host)
        {
            // The result comes from the base lookup and is cast down; a non-matching accessor type
            // there fails here with InvalidCastException.
            return (CalibrationPointAccessor)Accessor<CalibrationPoint, IImplCalibrationPoint>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// An empty list means no subtype accessors are declared for CalibrationPoint.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes { get { return new Type[0]; } }

        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            // The AbstractQueryCriteria cast selects the base overload. Without it, overload
            // resolution would pick this method again and loop forever.
            return GetQuery(dataSource: dataSource, criteria: (AbstractQueryCriteria) criteria, parameterBindings: out parameterBindings);
        }

        public override CalibrationPoint Materialize(IImplCalibrationPoint domainObjectImpl)
        {
            // Each call wraps the given implementation in a new CalibrationPoint that keeps a
            // reference to this accessor.
            return new CalibrationPoint(this, domainObjectImpl);
        }

        public new ICollection<CalibrationPoint> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource: dataSource, criteria: (AbstractQueryCriteria) criteria);
        }

        public new ICollection<CalibrationPoint> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource: dataSource, criteria: (AbstractQueryCriteria) criteria, primeProperties: propertyNames);
        }

        public new int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource: dataSource, criteria: (AbstractQueryCriteria) criteria);
        }

        // Events implementation for event proxy
        public new event EventHandler<DomainObjectEventGroup> Created
        {
            // Adding through this accessor puts the handler on the base event, so the base raises
            // it like any other subscriber.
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
    } // class CalibrationPointAccessor
} // namespace Velroren.Production.Engineering.Model.StandardDomain
