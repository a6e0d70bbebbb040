/*
 * Exposes CurveData domain objects through a thin typed layer over the generic Accessor base.
 * Events, query building, querying and counting all delegate to the base. The only narrowing is
 * that criteria must be this class's nested QueryCriteria. Materialize builds a CurveData that
 * holds this accessor alongside its stored implementation. CreateAccessor is the factory, because
 * the constructor is private, and GetFacadeAccessor returns the accessor the base keeps for a
 * host.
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
    ///     Facade accessor for CurveData
    /// </summary>
    [System.ComponentModel.Description("Facade accessor for CurveData")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class CurveDataAccessor : Accessor<CurveData, IImplCurveData>
    {
        #region Events
        /// <summary>
        /// Hides the inherited event with new and exposes it publicly. Subscriptions go straight
        /// through to base.Created.
        /// </summary>
        new public event EventHandler<DomainObjectEventGroup> Created
        {
            add { base.Created += value; }
            remove { base.Created -= value; }
        }

        /// <summary>
        /// Passes Deleted subscriptions through to the base event.
        /// </summary>
        new public event EventHandler<DomainObjectEventGroup> Deleted
        {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }

        /// <summary>
        /// Passes Changed subscriptions through to the base event.
        /// </summary>
        new public event EventHandler<DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// The private constructor leaves CreateAccessor as the factory within this class; the host
        /// goes to the base as given.
        /// </summary>
        private CurveDataAccessor(IDomainObjectHost host) : base(host)
        {
        }

        #endregion

        #region Accessor

        /// <summary>
        /// Returns a fresh empty array each time, so no immediate subtypes are reported for
        /// CurveData.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get { return new Type[] {}; }
        }

        #endregion Accessor

        #region Internals

        /// <summary>
        /// Creates a separate accessor on every call; it does not reuse one.
        /// </summary>
        internal static CurveDataAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new CurveDataAccessor(host);
        }

        /// <summary>
        /// Casts the base's accessor for the host to CurveDataAccessor. An accessor of a different
        /// class makes the cast throw InvalidCastException, while null stays null.
        /// </summary>
        public static CurveDataAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (CurveDataAccessor)Accessor<CurveData, IImplCurveData>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// Accepts only CurveDataAccessor.QueryCriteria and forwards it; the out parameterBindings
        /// is set by the base.
        /// </summary>
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// Each call wraps the implementation in a new CurveData bound to this accessor.
        /// </summary>
        public override CurveData Materialize(IImplCurveData domainObjectImpl)
        {
            return new CurveData(this, domainObjectImpl);
        }

        public ICollection<CurveData> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query (dataSource, criteria);
        }

        /// <summary>
        /// Overload that additionally forwards propertyNames to the base query.
        /// </summary>
        public ICollection<CurveData> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>
        /// Count counterpart of Query, taking the same criteria type.
        /// </summary>
        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

        #endregion

        #region QueryCriteria

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            #region Fields

            /// <summary>
            /// Numeric curve values, including Torque, are constrained as doubles.
            /// </summary>
            public QueryConstraint<double> Flowrate;
            public QueryConstraint<double> Head;
            public QueryConstraint<double> Efficiency;
            public QueryConstraint<double> Power;
            public QueryConstraint<double> Torque;
            /// <summary>
            /// GenericPumpCatalogData, ESPCatalogData and PCPCatalogData are separate constraints,
            /// one per catalog type a curve can be tied to.
            /// </summary>
            public QueryConstraint<GenericPumpCatalogData> GenericPumpCatalogData;
            public QueryConstraint<ESPCatalogData> ESPCatalogData;
            public QueryConstraint<PCPCatalogData> PCPCatalogData;
            #endregion
        }

        #endregion
    }
}
