/*
 * Provides the data-access facade for equipment objects. Static helpers get the accessor
 * registered for a host, prime the location relationship, and delete equipment after first
 * removing data that belongs to specific subtypes. The Query, QueryCount and GetQuery overloads
 * narrow the base signatures to this class's criteria and forward them unchanged. Materialize
 * builds only a placeholder object, and only for impls that are not good.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using JetBrains.Annotations;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.System;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    [ExcludeFromCodeCoverage]
    [Description("Facade accessor for Equipment")]
    public partial class EquipmentAccessor : Accessor<Equipment, IImplEquipment>
    {
        /// <summary>
        /// Prime the Locationrelationship for an enumeration of domain objects.
        /// </summary>
        public static IEnumerable<EquipmentLocation> PrimeLocation(IEnumerable<Equipment> objects, params string[] propertyNames)
        {
            // Resolves the accessor through the host service from NuSystem, then primes the
            // relationship named by Equipment.pnLocation. Cast is deferred, so an element that is
            // not an EquipmentLocation throws InvalidCastException only during enumeration.
            return GetFacadeAccessor(NuSystem.GetService<IDomainObjectHost>()).PrimeRelationship(
                objects, Equipment.pnLocation, propertyNames).Cast<EquipmentLocation>();
        }

        /// <summary>
        /// Keys are exact runtime types, because Delete looks them up with GetType. A type derived
        /// from ESP, for example, finds no entry and gets no child-data cleanup. The static
        /// dictionary is shared by all instances and is only read after initialization.
        /// </summary>
        private static readonly Dictionary<Type, Action<Equipment>> s_deleteFunctions = new Dictionary<Type, Action<Equipment>>
            {
                { typeof(ESP), equipment => ESPAccessor.DeleteChildData(equipment as ESP) },
                { typeof(PCP), equipment => PCPAccessor.DeleteCurveData(equipment as PCP) },
                { typeof(Compressor), equipment => CompressorAccessor.DeleteCompressorData(equipment as Compressor) },
                { typeof(GenericPump), equipment => GenericPumpAccessor.DeleteCurveData(equipment as GenericPump) }
            };

        public override bool Delete(Equipment obj)
        {
            // Subtype cleanup runs before base.Delete, so the dependent data is removed first. A
            // type with no entry, such as Choke, goes straight to base.Delete, whose result is
            // returned whatever the cleanup did.
            if (s_deleteFunctions.ContainsKey(obj.GetType()))
                s_deleteFunctions[obj.GetType()](obj);
            return  base.Delete(obj);
        }

        /// <summary>
        /// The null equipment.
        /// </summary>
        private class NullEquipment : Equipment
        {
            /// <summary>
            /// Materialize creates this placeholder, passing this accessor and the impl it was
            /// given.
            /// </summary>
            [ExcludeFromCodeCoverage]
            public NullEquipment(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
                : base(accessor, domainObjectImpl)
            {
            }
        }

        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : NamedItemAccessor.QueryCriteria
        {
            /// <summary>
            /// Together with the next two fields, adds constraints on the well string, location and
            /// network to the criteria inherited from the named item.
            /// </summary>
            public QueryConstraint<WellString> WellString;
            public QueryConstraint<EquipmentLocation> Location;
            public QueryConstraint<Network> Network;
        }

        /// <summary>
        /// Private, so instances come from CreateAccessor, which takes the host to bind.
        /// </summary>
        private EquipmentAccessor(IDomainObjectHost host)
            : base(host)
        {
        }

        protected override IList<Type> ImmediateSubtypes
        {
            get
            {
                // Builds a new 31-element array on every get, so callers never share one list.
                // Because it is an array, the returned IList is fixed-size, and Add or Remove
                // throws NotSupportedException.
                return
                    new[]
                        {
                            typeof(BoundaryNode), typeof(Choke), typeof(EngineKeywords), typeof(ESP),
                            typeof(FlowControlValve), typeof(Flowline), typeof(FluidLink), typeof(GasLiftInjection),
                            typeof(GenericEquipment), typeof(HeatExchanger), typeof(Injector), typeof(Junction),
                            typeof(MultiphaseBooster), typeof(MultiplierAdder), typeof(Packer), typeof(PCP),
                            typeof(Pump), typeof(RodPump), typeof(SinglephaseSeparator), typeof(Sink),
                            typeof(SlidingSleeve), typeof(Source), typeof(SSSV), typeof(ThreePhaseSeparator),
                            typeof(TubingPlug), typeof(TwoPhaseSeparator), typeof(UserEquipment), typeof(WellHead),
                            typeof(CheckValve), typeof(Comment), typeof(SpotReport)
                        };
            }
        }

        internal static EquipmentAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new EquipmentAccessor(host);
        }

        /// <summary>
        /// Get the facade accessor.
        /// </summary>
        public static new EquipmentAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // Hides the base method to return the derived type. The cast throws
            // InvalidCastException if the accessor registered for the host is not an
            // EquipmentAccessor.
            return (EquipmentAccessor)Accessor<Equipment, IImplEquipment>.GetFacadeAccessor(host);
        }

        /// <summary>
        /// Get a query for the class or a subtype of the class.
        /// </summary>
        public new ISelectQuery GetQuery(INuDataSource dataSource, EquipmentAccessor.QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            // Only narrows the criteria type. Building the query and filling parameterBindings are
            // left to the base.
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        public override Equipment Materialize(IImplEquipment domainObjectImpl)
        {
            // Only not-good impls get the NullEquipment placeholder. For example, an impl with
            // IsGood true throws instead of being wrapped.
            if (domainObjectImpl.IsGood)
            {
                throw new InvalidOperationException("Cannot materialize a good facade with NullEquipment.");
            }

            return new NullEquipment(this, domainObjectImpl);
        }

        /// <summary>
        /// Perform a Query and return a collection of materilized facade objects
        /// </summary>
        public new ICollection<Equipment> Query(INuDataSource dataSource, EquipmentAccessor.QueryCriteria criteria)
        {
            // Forwards unchanged, so the result is whatever collection the base query
            // materializes.
            return base.Query(dataSource, criteria);
        }

        /// <summary>
        /// Perform a Query and return a collection of materialized facade objects
        /// </summary>
        public new ICollection<Equipment> Query(INuDataSource dataSource, EquipmentAccessor.QueryCriteria criteria, params string[] propertyNames)
        {
            // The propertyNames are passed through to the base, which decides which properties to
            // load.
            return base.Query(dataSource, criteria, propertyNames);
        }

        public new int QueryCount(INuDataSource dataSource, EquipmentAccessor.QueryCriteria criteria)
        {
            // Forwards to the base count for the same criteria, without materializing any objects
            // here.
            return base.QueryCount(dataSource, criteria);
        }

    }
}
