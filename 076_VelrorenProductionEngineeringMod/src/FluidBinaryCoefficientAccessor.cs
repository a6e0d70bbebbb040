/*
 * Typed facade over the generic Accessor base for binary coefficients, built like the flowline
 * geothermal survey accessor: event wrappers that forward to the base events, a private
 * constructor reached through CreateFacadeAccessor, a casting GetFacadeAccessor, and GetQuery,
 * Query and QueryCount forwarding typed criteria to the base. Its QueryCriteria extends the
 * model-item criteria with the coefficient value, the model and the two FluidComponent fields of
 * the pair. Materialize wraps each implementation object in a new FluidBinaryCoefficient, and the
 * type reports no subtypes.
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
    /// Facade accessor class for type FluidBinaryCoefficient
    /// </summary>
    [Description("Facade accessor for FluidBinaryCoefficient")]
    [ExcludeFromCodeCoverage]
    public class FluidBinaryCoefficientAccessor : Accessor<FluidBinaryCoefficient, IImplFluidBinaryCoefficient>
    {
        /// <summary>
        /// Raised when a FluidBinaryCoefficient is created
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Created
        {
            // Forwards to base.Created, so subscriptions through this wrapper and through a base
            // reference share one invocation list; Deleted and Changed below do the same.
            add { base.Created += value; }
            remove { base.Created -= value; }
        }


        /// <summary>
        /// Raised when a FluidBinaryCoefficient is deleted
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Deleted
        {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }


        /// <summary>
        /// Raised when a FluidBinaryCoefficient is changed
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }


        /// <summary>
        /// Private, so new instances come only from CreateFacadeAccessor.
        /// </summary>
        private FluidBinaryCoefficientAccessor(IDomainObjectHost host) : base(host) { }


        internal static FluidBinaryCoefficientAccessor CreateFacadeAccessor(IDomainObjectHost host)
        {
            // Builds a new accessor on every call, with no caching here.
            return new FluidBinaryCoefficientAccessor(host);
        }


        public new static FluidBinaryCoefficientAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // Casts the base result to this class; null stays null, and an accessor of another
            // class for this host throws InvalidCastException.
            return (FluidBinaryCoefficientAccessor)Accessor<FluidBinaryCoefficient, IImplFluidBinaryCoefficient>.GetFacadeAccessor(host);
        }


        /// <summary>
        /// Query Criteria class for FluidBinaryCoefficient
        /// </summary>
        [ExcludeFromCodeCoverage]
        public new partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            /// <summary>
            /// Adds model-item-level constraints on the coefficient value and the model it belongs
            /// to.
            /// </summary>
            public QueryConstraint<double> Coefficient;
            public QueryConstraint<Model> Model;
            /// <summary>
            /// Component1 and Component2 are separate constraints, one per position in the pair, so
            /// a constraint set on one position leaves the other free.
            /// </summary>
            public QueryConstraint<FluidComponent> Component1;
            public QueryConstraint<FluidComponent> Component2;
        }


        public new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetQuery(
            global::Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, FluidBinaryCoefficientAccessor.QueryCriteria criteria,
            out global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] parameterBindings)
        {
            // Hides the base GetQuery so the typed criteria must be passed; parameterBindings is
            // whatever the base call assigns.
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }


        public override FluidBinaryCoefficient Materialize(IImplFluidBinaryCoefficient domainObjectImpl)
        {
            // Each call builds a new FluidBinaryCoefficient around the given implementation and
            // this accessor, so repeated calls give distinct wrappers.
            return new FluidBinaryCoefficient(this, domainObjectImpl);
        }


        public new ICollection<FluidBinaryCoefficient> Query(INuDataSource dataSource, FluidBinaryCoefficientAccessor.QueryCriteria criteria)
        {
            // The two-argument form passes no property-name list to the base.
            return base.Query(dataSource, criteria);
        }


        public new ICollection<FluidBinaryCoefficient> Query(INuDataSource dataSource, FluidBinaryCoefficientAccessor.QueryCriteria criteria, string[] propertyNames)
        {
            // propertyNames is forwarded unchanged; its effect is decided by the base query.
            return base.Query(dataSource, criteria, propertyNames);
        }


        public new int QueryCount(INuDataSource dataSource, FluidBinaryCoefficientAccessor.QueryCriteria criteria)
        {
            // Forwards the typed criteria to the base count.
            return base.QueryCount(dataSource, criteria);
        }


        #region Abstract Property Overrides Getters & Setters


        /// <summary>
        /// Gets the collection of immediate subtypes
        /// </summary>
        protected override IList<System.Type> ImmediateSubtypes
        {
            // Array.Empty returns a shared zero-length array, so no derived types are reported and
            // the list is fixed-size.
            get { return Array.Empty<System.Type>(); }
        }


        #endregion
    }
}
