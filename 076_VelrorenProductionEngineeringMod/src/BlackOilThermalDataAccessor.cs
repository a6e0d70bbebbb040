/*
 * Gives typed access to BlackOilThermalData objects held by a domain-object host. It re-exposes
 * the base Created, Deleted and Changed events and delegates select building, querying and
 * counting to the generic Accessor base. It materializes every impl as a plain
 * BlackOilThermalData, and its nested criteria add constraints on heat capacities, conductivities,
 * enthalpy method and latent heat.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using System.Diagnostics.CodeAnalysis;
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using System.ComponentModel;

    [Description("Facade accessor for BlackOilThermalData")]
    [ExcludeFromCodeCoverage]
    public class BlackOilThermalDataAccessor : Accessor<BlackOilThermalData, IImplBlackOilThermalData>
    {
        /// <summary>
        /// Forwards to the base event, so handlers attached here are stored and raised by the base
        /// class; removal takes effect only with the same delegate that was added.
        /// </summary>
        public event System.EventHandler<DomainObjectEventGroup> Created
        {
            add { base.Created += value; }
            remove { base.Created -= value; }
        }

        public event System.EventHandler<DomainObjectEventGroup> Deleted
        {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }

        public event System.EventHandler<DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }

        /// <summary>
        /// Private; instances come only from CreateAccessor.
        /// </summary>
        BlackOilThermalDataAccessor(IDomainObjectHost host)
            : base(host)
        {
        }

        protected override IList<System.Type> ImmediateSubtypes
        {
            get
            {
                // Returns an empty array: this accessor reports no direct subtypes of
                // BlackOilThermalData.
                return new System.Type[] { };
            }
        }

        internal static BlackOilThermalDataAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new BlackOilThermalDataAccessor(host);
        }

        public static BlackOilThermalDataAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The cast throws InvalidCastException if the accessor that the host returns is not a
            // BlackOilThermalDataAccessor.
            return (BlackOilThermalDataAccessor)Accessor<BlackOilThermalData, IImplBlackOilThermalData>.GetFacadeAccessor(host);
        }

        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        public override BlackOilThermalData Materialize(IImplBlackOilThermalData domainObjectImpl)
        {
            // There is no IsGood check here, so every impl, good or not, is wrapped in a new
            // BlackOilThermalData owned by this accessor.
            return new BlackOilThermalData(this, domainObjectImpl);
        }

        public ICollection<BlackOilThermalData> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        public ICollection<BlackOilThermalData> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            // propertyNames is passed to the base overload unchanged, together with the typed
            // criteria.
            return base.Query(dataSource, criteria, propertyNames);
        }

        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            // The explicit cast makes the call resolve to the base QueryCount overload that takes
            // AbstractQueryCriteria.
            return base.QueryCount(dataSource, (AbstractQueryCriteria)criteria);
        }

        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            /// <summary>
            /// Numeric constraints, one for each thermal property, each typed as double so a filter
            /// compares against a plain number.
            /// </summary>
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double > GasHeatCapacity;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double > OilHeatCapacity;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double > WaterHeatCapacity;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double > GasConductivity;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double > OilConductivity;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double > WaterConductivity;
            /// <summary>
            /// Constrains the enthalpy method by its EnthalpyCalculationMethod value rather than by
            /// a number.
            /// </summary>
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<EnthalpyCalculationMethod > EnthalpyCalcMethod;
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double > LatentHeatOfVaporization;
        }
    }
}
