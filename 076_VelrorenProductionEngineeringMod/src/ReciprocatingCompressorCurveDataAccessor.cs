/*
 * Gives typed access to ReciprocatingCompressorCurveData objects by wrapping the generic Accessor
 * base, and every public member forwards to that base. The events are passed straight through to
 * the base. The query methods cast the nested QueryCriteria to AbstractQueryCriteria before
 * delegating. Because the constructor is private, instances come only from CreateAccessor, or from
 * GetFacadeAccessor, which fetches the host's accessor through the base static and downcasts it.
 * Materialize wraps an implementation object in a facade object bound to this accessor.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    /// <summary>
    /// Facade accessor for ReciprocatingCompressorCurveData
    /// </summary>
    [Description("Facade accessor for ReciprocatingCompressorCurveData")]
    [ExcludeFromCodeCoverage]
    public class ReciprocatingCompressorCurveDataAccessor : Accessor<ReciprocatingCompressorCurveData, IImplReciprocatingCompressorCurveData>
    {
        /// <summary>
        /// Adding or removing a handler here does the same on the base event, so subscribers on
        /// either type receive the same notifications.
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Created { add { base.Created += value; } remove { base.Created -= value; } }
        public event EventHandler<DomainObjectEventGroup> Deleted { add { base.Deleted += value; } remove { base.Deleted -= value; } }
        public event EventHandler<DomainObjectEventGroup> Changed { add { base.Changed += value; } remove { base.Changed -= value; } }

        /// <summary>
        /// A class member with no access modifier is private, so outside code must use
        /// CreateAccessor or GetFacadeAccessor.
        /// </summary>
        ReciprocatingCompressorCurveDataAccessor(IDomainObjectHost host)
            : base(host)
        {
        }
        
        /// <summary>
        /// An empty array declares no immediate subtypes, and a new array is built on each read.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes => new Type[]{
            };

        internal static ReciprocatingCompressorCurveDataAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new ReciprocatingCompressorCurveDataAccessor(host);
        }
        
        /// <summary>
        /// Get the facade accessor
        /// </summary>
        public static new ReciprocatingCompressorCurveDataAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The base static returns the accessor typed as the generic base; the downcast throws
            // InvalidCastException if the host's accessor is not this type.
            return ((ReciprocatingCompressorCurveDataAccessor)(((Accessor<ReciprocatingCompressorCurveData,IImplReciprocatingCompressorCurveData>)(Accessor<ReciprocatingCompressorCurveData, IImplReciprocatingCompressorCurveData>.GetFacadeAccessor(host)))));
        }

        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            // The cast lets the typed criteria reach the base; a null criteria passes through the
            // cast unchanged, and the base assigns parameterBindings.
            return base.GetQuery(dataSource, ((AbstractQueryCriteria)(criteria)), out parameterBindings);
        }

        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            /// <summary>
            /// Each field constrains one queryable property of the curve data when a query is built
            /// from this criteria.
            /// </summary>
            public QueryConstraint<double> Pressure;
            public QueryConstraint<ReciprocatingCompressorCatalogData> ReciprocatingCompressorCatalogData;
            public QueryConstraint<ReciprocatingCompressorCurveDataItem> PerformanceCurve;
        }

        /// <summary>
        /// Create a facade object for an a ReciprocatingCompressorCurveData
        /// </summary>
        public override ReciprocatingCompressorCurveData Materialize(IImplReciprocatingCompressorCurveData domainObjectImpl)
        {
            // Both arguments are cast to the interfaces the facade constructor takes; the second
            // cast throws if the implementation object does not also implement IDomainObjectImpl.
            return new ReciprocatingCompressorCurveData(((IFacadeAccessor)(this)), ((IDomainObjectImpl)(domainObjectImpl)));
        }

        /// <summary>
        /// Query the database and return a collection of ReciprocatingCompressorCurveData objects
        /// </summary>
        public System.Collections.Generic.ICollection<ReciprocatingCompressorCurveData> Query(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, ((AbstractQueryCriteria)(criteria)));
        }

        /// <summary>
        /// Query the database and return a collection of ReciprocatingCompressorCurveData objects
        /// </summary>
        public System.Collections.Generic.ICollection<ReciprocatingCompressorCurveData> Query(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            // The property name array goes to the base unchanged, alongside the cast criteria.
            return base.Query(dataSource, ((AbstractQueryCriteria)(criteria)), propertyNames);
        }

        public int QueryCount(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, QueryCriteria criteria)
        {
            // Takes the same criteria as Query but returns the base's count as an int.
            return base.QueryCount(dataSource, ((AbstractQueryCriteria)(criteria)));
        }
    }
}
