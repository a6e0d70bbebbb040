using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// ER generated facade access class
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Description("Facade accessor for LocalConstraintItem")]
    public class LocalConstraintItemAccessor : Accessor<LocalConstraintItem, IImplLocalConstraintItem>
    {
        #region Facade Events

        /// <summary>
        /// Forwards to the base Created event. Handlers added here share one list with subscribers
        /// on the base accessor.
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Created
        {
            add { base.Created += value; }
            remove { base.Created -= value; }
        }

        /// <summary>
        /// Forwards to the base Deleted event. Handlers receive a DomainObjectEventGroup.
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Deleted
        {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }

        /// <summary>
        /// Forwards to the base Changed event. The accessor keeps no handler state of its own.
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }

        #endregion Facade Events

        /// <summary>
        /// The constructor is private, so instances can only come from CreateAccessor.
        /// </summary>
        private LocalConstraintItemAccessor(IDomainObjectHost host)
            : base(host) { }

        /// <summary>
        /// An empty list tells the base accessor that LocalConstraintItem has no subtypes to
        /// include. Returning a new array each time keeps callers from modifying a shared list.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get { return new Type[] { }; }
        }
        
        /// <summary>
        /// Constructs an accessor.
        /// </summary>
        internal static LocalConstraintItemAccessor CreateAccessor(IDomainObjectHost host)
        {
            // Creates a new accessor on every call. GetFacadeAccessor returns the one the host
            // holds.
            return new LocalConstraintItemAccessor(host);
        }

        /// <summary>
        /// Returns the facade accessor of the host.
        /// </summary>
        public static LocalConstraintItemAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The cast throws InvalidCastException if the host's accessor for this entity is not a
            // LocalConstraintItemAccessor.
            return (LocalConstraintItemAccessor)Accessor<LocalConstraintItem, IImplLocalConstraintItem>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// Composes the select query according to the criteria.
        /// </summary>
		public ISelectQuery GetQuery(
		    INuDataSource dataSource,
		    QueryCriteria criteria,
		    out IValueOperand[] parameterBindings)
        {
            // Criteria fields come from the nested QueryCriteria together with the inherited
            // NamedItem fields. They include the many Min and Max limit fields such as rates,
            // pressures, power, frequency, speed and bean size, and these are passed on to the
            // base as given. Nothing here checks that a Min constraint lies below its matching
            // Max.
            return base.GetQuery(dataSource, criteria, out parameterBindings);
		}

        #region AbstractFacadeAccessor Concrete Implementation

        /// <summary>
        /// Instantiates a facade interface object from a domain object implementation.
        /// </summary>
        /// <param name="domainObjectImpl">The domain object implementation.</param>
        public override LocalConstraintItem Materialize(IImplLocalConstraintItem domainObjectImpl)
        {
            // Wraps the implementation in a new facade on each call. Do not rely on reference
            // equality between facades for the same item.
            return new LocalConstraintItem(this, domainObjectImpl);
        }
        
        /// <summary>
        /// Queries for facade objects in the data source according to the criteria.
        /// </summary>
        public ICollection<LocalConstraintItem> Query(
            INuDataSource dataSource,
            QueryCriteria criteria)
        {
            // Returns one facade per matching item, built through Materialize.
            return base.Query(dataSource, criteria);
        }
        
        /// <summary>
        /// Queries for facade objects and prefetches specified fields from the database.
        /// </summary>
        public ICollection<LocalConstraintItem> Query(
            INuDataSource dataSource,
            QueryCriteria criteria,
            string[] propertyNames)
        {
            // The propertyNames entries are passed through to the base unchanged to select the
            // prefetched fields; this method does not validate them.
            return base.Query(dataSource, criteria, propertyNames);
        }
        
        /// <summary>
        /// Queries for count of facade objects according to the criteria.
        /// </summary>
        public int QueryCount(
            INuDataSource dataSource,
            QueryCriteria criteria)
        {
            // Counts with the same criteria type as Query, so the count and the fetched items use
            // identical filters.
            return base.QueryCount(dataSource, criteria);
        }

        #endregion AbstractFacadeAccessor Concrete Implementation
        
        /// <summary>
        /// Query criteria for all the properties, including the inherited ones
        /// </summary>
        [ExcludeFromCodeCoverage]
        public new partial class QueryCriteria : NamedItemAccessor.QueryCriteria
        {
            /// <summary>
            /// Gets or sets the constraint for property SiblingWellId
            /// </summary>
            public QueryConstraint<Int32> SiblingWellId;

            /// <summary>
            /// Gets or sets the constraint for property IsControlledWell
            /// </summary>
            public QueryConstraint<bool> IsControlledWell;

            /// <summary>
            /// Gets or sets the constraint for property AlhanatiCheck
            /// </summary>
            public QueryConstraint<bool> AlhanatiCheck;

            /// <summary>
            /// Gets or sets the constraint for property ForceStableFlow
            /// </summary>
            public QueryConstraint<bool> ForceStableFlow;

            /// <summary>
            /// Gets or sets the constraint for property WellMayShutIn
            /// </summary>
            public QueryConstraint<bool> WellMayShutIn;

            /// <summary>
            /// Gets or sets the constraint for property MinGasliftRate
            /// </summary>
            public QueryConstraint<Double> MinGasliftRate;

            /// <summary>
            /// Gets or sets the constraint for property MaxGasliftRate
            /// </summary>
            public QueryConstraint<Double> MaxGasliftRate;

            /// <summary>
            /// Gets or sets the constraint for property MaxChpForGasInjection
            /// </summary>
            public QueryConstraint<Double> MaxChpForGasInjection;

            /// <summary>
            /// Gets or sets the constraint for property MinLiquidRate
            /// </summary>
            public QueryConstraint<Double> MinLiquidRate;

            /// <summary>
            /// Gets or sets the constraint for property MaxLiquidRate
            /// </summary>
            public QueryConstraint<Double> MaxLiquidRate;

            /// <summary>
            /// Gets or sets the constraint for property MinTotalGasRate
            /// </summary>
            public QueryConstraint<Double> MinTotalGasRate;

            /// <summary>
            /// Gets or sets the constraint for property MaxTotalGasRate
            /// </summary>
            public QueryConstraint<Double> MaxTotalGasRate;

            /// <summary>
            /// Gets or sets the constraint for property MaxWaterRate
            /// </summary>
            public QueryConstraint<Double> MaxWaterRate;

            /// <summary>
            /// Gets or sets the constraint for property MaxWellheadTemperature
            /// </summary>
            public QueryConstraint<Double> MaxWellheadTemperature;

            /// <summary>
            /// Gets or sets the constraint for property MaxDrawdownPressure
            /// </summary>
            public QueryConstraint<Double> MaxDrawdownPressure;

            /// <summary>
            /// Gets or sets the constraint for property MinBubblePointPressure
            /// </summary>
            public QueryConstraint<Double> MinBubblePointPressure;

            /// <summary>
            /// Gets or sets the constraint for property MaxEvr
            /// </summary>
            public QueryConstraint<Double> MaxEvr;

            /// <summary>
            /// Gets or sets the constraint for property MaxVelocity
            /// </summary>
            public QueryConstraint<Double> MaxVelocity;

            /// <summary>
            /// Gets or sets the constraint for property MinPower
            /// </summary>
            public QueryConstraint<Double> MinPower;

            /// <summary>
            /// Gets or sets the constraint for property MaxPower
            /// </summary>
            public QueryConstraint<Double> MaxPower;

            /// <summary>
            /// Gets or sets the constraint for property MinFrequency
            /// </summary>
            public QueryConstraint<Double> MinFrequency;

            /// <summary>
            /// Gets or sets the constraint for property MaxFrequency
            /// </summary>
            public QueryConstraint<Double> MaxFrequency;

            /// <summary>
            /// Gets or sets the constraint for property MinSpeed
            /// </summary>
            public QueryConstraint<Double> MinSpeed;

            /// <summary>
            /// Gets or sets the constraint for property MaxSpeed
            /// </summary>
            public QueryConstraint<Double> MaxSpeed;

            /// <summary>
            /// Gets or sets the constraint for property MinBeanSize
            /// </summary>
            public QueryConstraint<Double> MinBeanSize;

            /// <summary>
            /// Gets or sets the constraint for property MaxBeanSize
            /// </summary>
            public QueryConstraint<Double> MaxBeanSize;

            /// <summary>
            /// Gets or sets the constraint for property MaxProducedGasRate
            /// </summary>
            public QueryConstraint<Double> MaxProducedGasRate;

            /// <summary>
            /// Gets or sets the constraint for property MaxInjectionGasRate
            /// </summary>
            public QueryConstraint<Double> MaxInjectionGasRate;

            /// <summary>
            /// Gets or sets the constraint for property MaxGor
            /// </summary>
            public QueryConstraint<Double> MaxGor;

            /// <summary>
            /// Gets or sets the constraint for property MaxCo2
            /// </summary>
            public QueryConstraint<Double> MaxCo2;

            /// <summary>
            /// Gets or sets the constraint for property MaxH2s
            /// </summary>
            public QueryConstraint<Double> MaxH2s;

            /// <summary>
            /// Gets or sets the constraint for property MaxOilRate
            /// </summary>
            public QueryConstraint<Double> MaxOilRate;

            /// <summary>
            /// Gets or sets the constraint for property ConstraintType
            /// </summary>
            public QueryConstraint<OptimizerConstraintTypes> ConstraintType;

            /// <summary>
            /// Gets or sets the constraint for property RegenerateCurves
            /// </summary>
            public QueryConstraint<bool> RegenerateCurves;

            /// <summary>
            /// Gets or sets the constraint for property Operation
            /// </summary>
            public QueryConstraint<WellOptimizerOperation> Operation;
            
            /// <summary>
            /// Gets or sets the constraint for property BoundaryNode
            /// </summary>
            public QueryConstraint<NamedItem> BoundaryNode;
        }
    }
}
