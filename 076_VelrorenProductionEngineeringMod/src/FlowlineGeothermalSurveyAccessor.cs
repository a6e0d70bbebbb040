/*
 * Exposes typed query, count and materialization entry points for flowline geothermal surveys on
 * top of the generic Accessor base, and each of them forwards straight to the matching base
 * member. Instances are built only by CreateFacadeAccessor, and callers obtain an accessor for a
 * host through GetFacadeAccessor, which casts whatever the base returns. A caller fills a
 * QueryCriteria, which adds a Flowline constraint to the inherited geothermal survey criteria, and
 * passes it with a data source to Query, QueryCount or GetQuery. Materialize wraps an
 * implementation object in the domain type.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Common.Diagnostics;


    /// <summary>
    /// Facade accessor class for type FlowlineGeothermalSurvey
    /// </summary>
    [Description("Facade accessor for FlowlineGeothermalSurvey")]
    [ExcludeFromCodeCoverage]
    public class FlowlineGeothermalSurveyAccessor : Accessor<FlowlineGeothermalSurvey, IImplFlowlineGeothermalSurvey>
    {
        /// <summary>
        /// Raised when a FlowlineGeothermalSurvey is created
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Created
        {
            // Forwards to the base event, so a handler added through this accessor and one added
            // through a base-typed reference land in the same invocation list; Deleted and Changed
            // below forward the same way.
            add { base.Created += value; }
            remove { base.Created -= value; }
        }


        /// <summary>
        /// Raised when a FlowlineGeothermalSurvey is deleted
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Deleted
        {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }


        /// <summary>
        /// Raised when a FlowlineGeothermalSurvey is changed
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }


        /// <summary>
        /// Private, so code outside this class can only obtain a new instance through
        /// CreateFacadeAccessor.
        /// </summary>
        private FlowlineGeothermalSurveyAccessor(IDomainObjectHost host) : base(host) { }


        internal static FlowlineGeothermalSurveyAccessor CreateFacadeAccessor(IDomainObjectHost host)
        {
            // Builds a new accessor on every call; nothing here caches or registers it.
            return new FlowlineGeothermalSurveyAccessor(host);
        }


        public new static FlowlineGeothermalSurveyAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The base hands back the accessor typed as the generic base; the cast yields null if
            // that is null and throws InvalidCastException if the host's accessor for this type
            // pair is some other class.
            return (FlowlineGeothermalSurveyAccessor)Accessor<FlowlineGeothermalSurvey, IImplFlowlineGeothermalSurvey>.GetFacadeAccessor(host);
        }


        /// <summary>
        /// Query Criteria class for FlowlineGeothermalSurvey
        /// </summary>
        [ExcludeFromCodeCoverage]
        public new partial class QueryCriteria : GeothermalSurveyAccessor.QueryCriteria
        {
            /// <summary>
            /// Adds a constraint on the owning flowline to the criteria inherited from geothermal
            /// surveys; being a public field, callers set it directly on the criteria object.
            /// </summary>
            public QueryConstraint<Flowline> Flowline;
        }


        public new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetQuery(
            global::Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, FlowlineGeothermalSurveyAccessor.QueryCriteria criteria,
            out global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] parameterBindings)
        {
            // Hides the base GetQuery so a caller holding this accessor must pass the typed
            // criteria; parameterBindings is whatever the base call assigns.
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }


        public override FlowlineGeothermalSurvey Materialize(IImplFlowlineGeothermalSurvey domainObjectImpl)
        {
            // Each call builds a new FlowlineGeothermalSurvey around the given implementation and
            // this accessor, so two calls with the same implementation give two distinct wrapper
            // objects.
            return new FlowlineGeothermalSurvey(this, domainObjectImpl);
        }


        public new ICollection<FlowlineGeothermalSurvey> Query(INuDataSource dataSource, FlowlineGeothermalSurveyAccessor.QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }


        public new ICollection<FlowlineGeothermalSurvey> Query(INuDataSource dataSource, FlowlineGeothermalSurveyAccessor.QueryCriteria criteria, string[] propertyNames)
        {
            // propertyNames goes to the base unchanged; any effect it has on the result is decided
            // there.
            return base.Query(dataSource, criteria, propertyNames);
        }


        public new int QueryCount(INuDataSource dataSource, FlowlineGeothermalSurveyAccessor.QueryCriteria criteria)
        {
            // Counts with the same typed criteria that Query accepts, by forwarding to the base
            // count.
            return base.QueryCount(dataSource, criteria);
        }


        #region Abstract Property Overrides Getters & Setters


        /// <summary>
        /// Gets the collection of immediate subtypes
        /// </summary>
        protected override IList<System.Type> ImmediateSubtypes
        {
            // Array.Empty returns a shared zero-length array, so this type reports no derived
            // types and the returned list is fixed-size.
            get { return Array.Empty<System.Type>(); }
        }


        #endregion
    }
}
