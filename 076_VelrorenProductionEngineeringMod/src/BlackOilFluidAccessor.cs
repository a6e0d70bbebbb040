/*
 * Exposes BlackOilFluid domain objects through a typed facade over the generic Accessor base. The
 * static Prime methods look up the IDomainObjectHost service and fetch that host's facade
 * accessor. They then ask it to load a named relationship for a batch of fluids and cast the
 * results to the related type. Instance members forward to the base: event add/remove, and queries
 * and counts that take a fluid-specific criteria type. Materialize wraps an implementation object
 * in a BlackOilFluid bound to this accessor.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Description("Facade accessor for BlackOilFluid")]
    [ExcludeFromCodeCoverage]
    public partial class BlackOilFluidAccessor : Accessor<BlackOilFluid, IImplBlackOilFluid>
    {
        /// <summary>
        /// Loads the CalibrationData relationship for the given fluids, passing propertyNames
        /// through unchanged to PrimeRelationship. The host lookup and priming run at call time,
        /// but Cast is deferred. An element that is not a BlackOilCalibration therefore throws
        /// InvalidCastException only when the result is enumerated.
        /// </summary>
        public static IEnumerable<BlackOilCalibration> PrimeCalibrationData(IEnumerable<BlackOilFluid> objects, params string[] propertyNames)
        {
            return GetFacadeAccessor(global::Velroren.Production.Engineering.Model.Infrastructure.System.NuSystem.GetService<IDomainObjectHost>()).PrimeRelationship(objects, "CalibrationData", propertyNames).Cast<BlackOilCalibration>();
        }

        /// <summary>
        /// Same pattern as PrimeCalibrationData; the string literal selects the relationship and
        /// has the same name as the EmulsionData criteria field below.
        /// </summary>
        public static IEnumerable<EmulsionCollection> PrimeEmulsionData(IEnumerable<BlackOilFluid> objects, params string[] propertyNames)
        {
            return GetFacadeAccessor(global::Velroren.Production.Engineering.Model.Infrastructure.System.NuSystem.GetService<IDomainObjectHost>()).PrimeRelationship(objects, "EmulsionData", propertyNames).Cast<EmulsionCollection>();
        }

        /// <summary>
        /// Same pattern for the ThermalData relationship, with results cast to BlackOilThermalData.
        /// </summary>
        public static IEnumerable<BlackOilThermalData> PrimeThermalData(IEnumerable<BlackOilFluid> objects, params string[] propertyNames)
        {
            return GetFacadeAccessor(global::Velroren.Production.Engineering.Model.Infrastructure.System.NuSystem.GetService<IDomainObjectHost>()).PrimeRelationship(objects, "ThermalData", propertyNames).Cast<BlackOilThermalData>();
        }

        /// <summary>
        /// Created, Deleted and Changed only forward add and remove to the base events, so the base
        /// class stores and raises the handlers; nothing here filters or wraps them.
        /// </summary>
        public event global::System.EventHandler<DomainObjectEventGroup> Created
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

        public event global::System.EventHandler<DomainObjectEventGroup> Deleted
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

        public event global::System.EventHandler<DomainObjectEventGroup> Changed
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
        /// Private, so instances come only from the internal Create factory.
        /// </summary>
        private BlackOilFluidAccessor(IDomainObjectHost host) : base(host)
        {
        }

        protected override global::System.Collections.Generic.IList<global::System.Type> ImmediateSubtypes
        {
            get
            {
                // No subtypes: an empty array, newly allocated on each read.
                return new global::System.Type[0];
            }
        }

        internal static BlackOilFluidAccessor Create(IDomainObjectHost host)
        {
            return new BlackOilFluidAccessor(host);
        }

        /// <summary>
        /// Hides the base lookup so callers get the concrete type; the cast throws
        /// InvalidCastException if the base returns an accessor of another type.
        /// </summary>
        public static new BlackOilFluidAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (BlackOilFluidAccessor)Accessor<BlackOilFluid, IImplBlackOilFluid>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// These hiding members narrow the criteria parameter to this class's QueryCriteria and
        /// delegate unchanged to the base, so callers can use the black-oil fields; the base fills
        /// parameterBindings.
        /// </summary>
        public new ISelectQuery GetQuery(INuDataSource dataSource, BlackOilFluidAccessor.QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// Pairs the implementation object with this accessor in a BlackOilFluid wrapper, with a
        /// new wrapper made on every call.
        /// </summary>
        public override BlackOilFluid Materialize(IImplBlackOilFluid domainObjectImpl)
        {
            return new BlackOilFluid(this, domainObjectImpl);
        }

        public new ICollection<BlackOilFluid> Query(INuDataSource dataSource, BlackOilFluidAccessor.QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        public new ICollection<BlackOilFluid> Query(INuDataSource dataSource, BlackOilFluidAccessor.QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        public new int QueryCount(INuDataSource dataSource, BlackOilFluidAccessor.QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : FluidAccessor.QueryCriteria
        {
            /// <summary>
            /// One constraint per queryable black-oil value, added to the fields inherited from
            /// FluidAccessor.QueryCriteria; the last four are typed by other domain types rather
            /// than numbers, flags or enums.
            /// </summary>
            public QueryConstraint<double> API;
            public QueryConstraint<double> CO2Fraction;
            public QueryConstraint<double> COFraction;
            public QueryConstraint<double> GasSpecificGravity;
            public QueryConstraint<double> GLR;
            public QueryConstraint<double> GOR;
            public QueryConstraint<GasOilRatioType> UseGasRatio;
            public QueryConstraint<GasWaterRatioType> UseWaterRatio;
            public QueryConstraint<double> GWR;
            public QueryConstraint<double> H2Fraction;
            public QueryConstraint<double> H2SFraction;
            public QueryConstraint<double> N2Fraction;
            public QueryConstraint<double> WaterCut;
            public QueryConstraint<double> WaterSpecificGravity;
            public QueryConstraint<double> DeadOilDensity;
            public QueryConstraint<bool> UseDeadOilDensity;
            public QueryConstraint<DeadOilViscosityCorrelation> DeadOilViscosityCorr;
            public QueryConstraint<double> DeadOilTemperature1;
            public QueryConstraint<double> DeadOilTemperature2;
            public QueryConstraint<double> DeadOilViscosity1;
            public QueryConstraint<double> DeadOilViscosity2;
            public QueryConstraint<LiveOilViscosityCorrelation> LiveOilViscosityCorr;
            public QueryConstraint<EmulsionViscosityMethod> LiquidViscosityCalc;
            public QueryConstraint<bool> UseBraunerUllmanEquation;
            public QueryConstraint<double> UserWatercutCutOff;
            public QueryConstraint<double> UndersaturatedOilViscosityParA;
            public QueryConstraint<double> UndersaturatedOilViscosityParB;
            public QueryConstraint<UndersaturatedOilViscosityCorrelation> UndersaturatedOilViscosityCorr;
            public QueryConstraint<double> VandUserk1;
            public QueryConstraint<double> VandUserk2;
            public QueryConstraint<double> Richardsonkoiw;
            public QueryConstraint<double> Richardsonkwio;
            public QueryConstraint<double> OGR;
            public QueryConstraint<double> LGR;
            public QueryConstraint<double> WGR;
            /// <summary>
            /// CalibrationData, ThermalData and EmulsionData share their names with the
            /// relationships primed by the static methods above.
            /// </summary>
            public QueryConstraint<BlackOilCalibration> CalibrationData;
            public QueryConstraint<BlackOilThermalData> ThermalData;
            public QueryConstraint<EmulsionCollection> EmulsionData;
            public QueryConstraint<ViscosityPoint> ViscosityData;
        }
    }
}
