/*
 * Provides typed access to CompressorCurveData domain objects on top of the generic Accessor base,
 * which does the actual work. Each public member forwards to the base. The event wrappers pass
 * handlers through, and the query methods accept only the nested QueryCriteria. Materialize wraps
 * a stored implementation in a CompressorCurveData tied to this accessor. The constructor is
 * private, so instances come from CreateAccessor, and callers fetch the host's accessor through
 * GetFacadeAccessor.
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
    ///     Facade accessor for CompressorCurveData
    /// </summary>
    [System.ComponentModel.Description("Facade accessor for CompressorCurveData")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class CompressorCurveDataAccessor : Accessor<CompressorCurveData, IImplCompressorCurveData>
    {
        #region Events
        /// <summary>
        /// Redeclared with new so the event is a public member of this type. Add and remove forward
        /// straight to the base event, so the base event holds every subscription made here.
        /// </summary>
        new public event EventHandler<DomainObjectEventGroup> Created
        {
            add { base.Created += value; }
            remove { base.Created -= value; }
        }

        /// <summary>
        /// Forwards to the base Deleted event, the same way Created does.
        /// </summary>
        new public event EventHandler<DomainObjectEventGroup> Deleted
        {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }

        /// <summary>
        /// Forwards to the base Changed event; handlers receive a DomainObjectEventGroup instead of
        /// a single object.
        /// </summary>
        new public event EventHandler<DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Private, so code outside the class cannot construct an accessor. The host is handed to
        /// the base unchanged.
        /// </summary>
        private CompressorCurveDataAccessor(IDomainObjectHost host) : base(host)
        {
        }

        #endregion

        #region Accessor

        /// <summary>
        /// Builds a new empty array on every read, reporting no immediate subtypes for
        /// CompressorCurveData.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get { return new Type[] {}; }
        }

        #endregion Accessor

        #region Internals

        /// <summary>
        /// Internal factory around the private constructor; each call creates a new accessor
        /// instead of looking up an existing one.
        /// </summary>
        internal static CompressorCurveDataAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new CompressorCurveDataAccessor(host);
        }

        /// <summary>
        /// Gets the host's accessor from the generic base and casts it. The explicit cast throws
        /// InvalidCastException if the base returns an accessor of another class, and a null result
        /// passes through as null.
        /// </summary>
        public static CompressorCurveDataAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (CompressorCurveDataAccessor)Accessor<CompressorCurveData, IImplCompressorCurveData>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// Narrows the base query builder to this type's QueryCriteria; the base call fills
        /// parameterBindings.
        /// </summary>
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// Creates a new CompressorCurveData around the given implementation and this accessor on
        /// each call.
        /// </summary>
        public override CompressorCurveData Materialize(IImplCompressorCurveData domainObjectImpl)
        {
            return new CompressorCurveData(this, domainObjectImpl);
        }

        public ICollection<CompressorCurveData> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query (dataSource, criteria);
        }

        /// <summary>
        /// Same as the two-argument overload, but also passes propertyNames through to the base.
        /// </summary>
        public ICollection<CompressorCurveData> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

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
            /// Each curve value (flowrate, head, efficiency, power) is constrained as a double.
            /// CompressorCatalogData instead constrains by the related catalog object.
            /// </summary>
            public QueryConstraint<double> Flowrate;
            public QueryConstraint<double> Head;
            public QueryConstraint<double> Efficiency;
            public QueryConstraint<double> Power;
            public QueryConstraint<CompressorCatalogData> CompressorCatalogData;
            #endregion
        }

        #endregion
    }
}
