/*
 * Gives typed access to FlowControlValve domain objects held by a domain-object host. Static
 * helpers find this class's facade accessor for the host registered with NuSystem, while the
 * instance members pass queries, counts and Created/Deleted/Changed subscriptions straight to the
 * generic Accessor base. Materialize wraps each implementation object in a FlowControlValve bound
 * to this accessor. The nested QueryCriteria adds valve-specific constraints on top of the
 * equipment criteria used to filter those queries.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.System;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    [ExcludeFromCodeCoverage]
    [Description("Facade accessor for FlowControlValve")]
    public class FlowControlValveAccessor : Accessor<FlowControlValve, IImplFlowControlValve>
    {
        /// <summary>
        /// Gets the host from the NuSystem service locator and primes the "ValveCatalogData"
        /// relationship for the given valves, loading the named properties. Cast is lazy, so each
        /// result is only cast while it is enumerated, and an element of another type throws
        /// InvalidCastException at that point.
        /// </summary>
        public static IEnumerable<ValveCatalogData> PrimeCatalogData(IEnumerable<FlowControlValve> objects, params string[] propertyNames)
        {
            return GetFacadeAccessor(NuSystem.GetService<IDomainObjectHost>()).PrimeRelationship(objects, "ValveCatalogData", propertyNames).Cast<ValveCatalogData>();
        }

        /// <summary>
        /// These events only re-expose the base events, so a handler added here is the same
        /// subscription as one added on the base.
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Created
        {
            add
            {
                base.Created += value;
            }
            remove
            {
                base.Created -= value;
            }
        }

        public event EventHandler<DomainObjectEventGroup> Deleted
        {
            add
            {
                base.Deleted += value;
            }
            remove
            {
                base.Deleted -= value;
            }
        }

        public event EventHandler<DomainObjectEventGroup> Changed
        {
            add
            {
                base.Changed += value;
            }
            remove
            {
                base.Changed -= value;
            }
        }

        /// <summary>
        /// The constructor is private, so code outside this class gets instances through Create or
        /// GetFacadeAccessor.
        /// </summary>
        private FlowControlValveAccessor(IDomainObjectHost host)
            : base(host)
        {
        }

        /// <summary>
        /// Returns an empty array, meaning FlowControlValve has no registered subtypes. A new array
        /// is built on each read.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get
            {
                return new Type[0];
            }
        }

        internal static FlowControlValveAccessor Create(IDomainObjectHost host)
        {
            return new FlowControlValveAccessor(host);
        }

        /// <summary>
        /// The base returns the accessor registered for the host. The cast throws
        /// InvalidCastException if that accessor is not a FlowControlValveAccessor.
        /// </summary>
        public static FlowControlValveAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (FlowControlValveAccessor)Accessor<FlowControlValve, IImplFlowControlValve>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// Inside this class, QueryCriteria resolves to the nested valve criteria, so callers can
        /// constrain on valve fields as well as equipment fields.
        /// </summary>
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// Binds the new FlowControlValve to this accessor as well as to its implementation object.
        /// </summary>
        public override FlowControlValve Materialize(IImplFlowControlValve domainObjectImpl)
        {
            return new FlowControlValve(this, domainObjectImpl);
        }

        public ICollection<FlowControlValve> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        public ICollection<FlowControlValve> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>
        /// Takes the same criteria as Query but returns only the number of matches.
        /// </summary>
        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : EquipmentAccessor.QueryCriteria
        {
            /// <summary>
            /// Each field constrains one valve property. A query filters only on the fields a
            /// caller sets.
            /// </summary>
            public QueryConstraint<FCValveSubCriticalCorrelation> SubCriticalEquation;

            public QueryConstraint<double> EquivalentChokeArea;

            public QueryConstraint<double> GasFlowCoefficient;

            public QueryConstraint<bool> IsGeneric;

            public QueryConstraint<double> LiquidFlowCoefficient;

            public QueryConstraint<MaximumFcvFlowRateType> MaxFlowRateType;

            public QueryConstraint<double> MaxGasFlowThroughValve;

            public QueryConstraint<double> MaxLiquidFlowThroughValve;

            public QueryConstraint<double> MaxWaterFlowThroughValve;

            public QueryConstraint<double> MaxMassFlowThroughValve;

            public QueryConstraint<int> NumberOfPorts;

            public QueryConstraint<double> PortDiameter;

            public QueryConstraint<double> PressureDropRatio;

            public QueryConstraint<GenericValveOptions> GenericValveOption;

            public QueryConstraint<bool> CalculateCriticalPressureRatio;

            public QueryConstraint<double> CriticalPressureRatio;

            public QueryConstraint<GasChokeEquation> ChokeEquation;

            public QueryConstraint<string> Manufacturer;

            public QueryConstraint<string> PartNumber;

            public QueryConstraint<bool> SpecifyFlowRate;

            public QueryConstraint<int> ValvePosition;

            public QueryConstraint<string> ValveType;

            /// <summary>
            /// Constrains the related catalog entry rather than a scalar value. This is the same
            /// relationship that PrimeCatalogData loads.
            /// </summary>
            public QueryConstraint<ValveCatalogData> ValveCatalogData;

            public QueryCriteria()
            {
            }
        }
    }
}
