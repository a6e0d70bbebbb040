/*
 * Serves as the facade accessor for SinglePointCalibration domain objects. It gets the accessor
 * instance for a domain object host and passes query, count and event subscription calls through
 * to the generic Accessor base. It also builds SinglePointCalibration wrappers around
 * implementation objects. A static helper primes ten calibration-point relationships for a batch
 * of objects and flattens them into one sequence. The nested QueryCriteria extends the
 * BlackOilCalibration criteria with constraints on this type's modes, correlations, calibration
 * points, factor data and test points.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.System;
    using System.Diagnostics.CodeAnalysis;
    using System.ComponentModel;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    
    [Description("Facade accessor for SinglePointCalibration")]
    [ExcludeFromCodeCoverage()]
    public partial class SinglePointCalibrationAccessor : Accessor<SinglePointCalibration, IImplSinglePointCalibration>
    {
        /// <summary>
        /// Resolves the host from NuSystem and takes its accessor, then calls PrimeRelationship
        /// once for each relationship name. The ten calls run while the array is built. Cast and
        /// SelectMany are deferred, so an element that is not a CalibrationPoint throws
        /// InvalidCastException only when the returned sequence is enumerated.
        /// </summary>
        public static IEnumerable<CalibrationPoint> PrimeCalibrationData(IEnumerable<SinglePointCalibration> objects, params string[] propertyNames)
        {
            SinglePointCalibrationAccessor accessor = GetFacadeAccessor(NuSystem.GetService<IDomainObjectHost>());
            // The declared length of 10 must equal the number of initializers, or the code does
            // not compile. Adding a relationship name means changing both the length and the list.
            IEnumerable<CalibrationPoint>[] result = new IEnumerable<CalibrationPoint>[10] 
            {
                accessor.PrimeRelationship(objects, @"AboveBBPCompressibility", propertyNames).Cast<CalibrationPoint>(),
                accessor.PrimeRelationship(objects, @"AboveBBPDensity", propertyNames).Cast<CalibrationPoint>(),
                accessor.PrimeRelationship(objects, @"AboveBBPOFVF", propertyNames).Cast<CalibrationPoint>(),
                accessor.PrimeRelationship(objects, @"AboveBBPUndersatOilViscosity", propertyNames).Cast<CalibrationPoint>(),
                accessor.PrimeRelationship(objects, @"BelowBBPDensity", propertyNames).Cast<CalibrationPoint>(),
                accessor.PrimeRelationship(objects, @"BelowBBPGasViscosity", propertyNames).Cast<CalibrationPoint>(),
                accessor.PrimeRelationship(objects, @"BelowBBPGasZ", propertyNames).Cast<CalibrationPoint>(),
                accessor.PrimeRelationship(objects, @"BelowBBPLiveOilViscosity", propertyNames).Cast<CalibrationPoint>(),
                accessor.PrimeRelationship(objects, @"BelowBBPOFVF", propertyNames).Cast<CalibrationPoint>(),
                accessor.PrimeRelationship(objects, @"BubblepointSatGas", propertyNames).Cast<CalibrationPoint>(),
            };

            // Concatenates the sequences in array order and removes no duplicates. For example,
            // with two compressibility points and one density point, the result yields the two
            // compressibility points and then the density point. A point reached through two
            // relationships appears twice.
            return result.SelectMany(x => x);
        }

        /// <summary>
        /// Add and remove both go to the base event, so handlers attached here are held and raised
        /// by the base class.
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
        /// Private, so instances come only through _Construct_, and callers reach them through
        /// GetFacadeAccessor.
        /// </summary>
        private SinglePointCalibrationAccessor(IDomainObjectHost host) : base(host)
        {
        }

        /// <summary>
        /// Empty, so this type reports no immediate subtypes to the base accessor. Each read
        /// allocates a new empty array.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
get {
            return new Type[0];
}
        }

        internal static SinglePointCalibrationAccessor _Construct_(IDomainObjectHost host)
        {
            return new SinglePointCalibrationAccessor(host);
        }

        /// <summary>
        /// Hides the base method only to narrow the return type. The cast throws if the base
        /// returns an accessor of another class for this host.
        /// </summary>
        public new static SinglePointCalibrationAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (SinglePointCalibrationAccessor)(Accessor<SinglePointCalibration, IImplSinglePointCalibration>.GetFacadeAccessor(host));
        }

        /// <summary>
        /// Forwards to the base, which fills parameterBindings with the operands for the built
        /// select query.
        /// </summary>
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// Wraps the implementation object together with this accessor, so the new domain object is
        /// bound to this accessor's host.
        /// </summary>
        public override SinglePointCalibration Materialize(IImplSinglePointCalibration domainObjectImpl)
        {
            return new SinglePointCalibration(this, domainObjectImpl);
        }

        public ICollection<SinglePointCalibration> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        /// <summary>
        /// propertyNames is passed on to the base, which decides how to use it for the returned
        /// objects.
        /// </summary>
        public ICollection<SinglePointCalibration> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>
        /// Returns the count from the base, without materializing objects.
        /// </summary>
        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

        [ExcludeFromCodeCoverage()]
        public partial class QueryCriteria : BlackOilCalibrationAccessor.QueryCriteria
        {
            /// <summary>
            /// Each field constrains the property of the same name. The inherited
            /// BlackOilCalibration criteria supply the remaining constraints.
            /// </summary>
            public QueryConstraint<CalibrationMode> CalibrationMode;

            public QueryConstraint<CalibrationType> AboveBBPType;

            public QueryConstraint<CalibrationType> BelowBBPType;

            public QueryConstraint<CalibrationFluidType> CalibrationFluidType;

            public QueryConstraint<bool> UseOilDensity;

            public QueryConstraint<double> TestTemperature;

            public QueryConstraint<OilDensityAboveBubblePointCorrelation> OilFVFAboveBpCorrelation;

            public QueryConstraint<DeadOilViscosityCorrelation> DeadOilViscCorrelation;

            public QueryConstraint<WaterFvfCorrelation> WaterFvfCorrelation;

            public QueryConstraint<WaterViscosityCorrelation> WaterViscosityCorrelation;

            /// <summary>
            /// These ten CalibrationPoint constraints use the same names as the relationships
            /// primed in PrimeCalibrationData.
            /// </summary>
            public QueryConstraint<CalibrationPoint> BubblepointSatGas;

            public QueryConstraint<CalibrationPoint> AboveBBPDensity;

            public QueryConstraint<CalibrationPoint> AboveBBPOFVF;

            public QueryConstraint<CalibrationPoint> AboveBBPUndersatOilViscosity;

            public QueryConstraint<CalibrationPoint> AboveBBPCompressibility;

            public QueryConstraint<CalibrationPoint> BelowBBPDensity;

            public QueryConstraint<CalibrationPoint> BelowBBPOFVF;

            public QueryConstraint<CalibrationPoint> BelowBBPLiveOilViscosity;

            public QueryConstraint<CalibrationPoint> BelowBBPGasViscosity;

            public QueryConstraint<CalibrationPoint> BelowBBPGasZ;

            /// <summary>
            /// Constraints on the CalibrationFactorData references, one field for each named
            /// quantity.
            /// </summary>
            public QueryConstraint<CalibrationFactorData> GorCalibrationFactorData;

            public QueryConstraint<CalibrationFactorData> OilFvfAboveBpCalibrationFactorData;

            public QueryConstraint<CalibrationFactorData> OilFvfAtOrBelowBpCalibrationFactorData;

            public QueryConstraint<CalibrationFactorData> OilViscosityAboveBpCalibrationFactorData;

            public QueryConstraint<CalibrationFactorData> OilViscosityAtOrBelowBpCalibrationFactorData;

            public QueryConstraint<CalibrationFactorData> DeadOilViscosityCalibrationFactorData;

            public QueryConstraint<CalibrationFactorData> GasZCalibrationFactorData;

            public QueryConstraint<CalibrationFactorData> GasViscosityCalibrationFactorData;

            public QueryConstraint<CalibrationFactorData> WaterFvfCalibrationFactorData;

            public QueryConstraint<CalibrationFactorData> WaterViscosityCalibrationFactorData;

            /// <summary>
            /// Constrains the CalibrationTestData referenced through TestDataPoints.
            /// </summary>
            public QueryConstraint<CalibrationTestData> TestDataPoints;
        }
    }
}
