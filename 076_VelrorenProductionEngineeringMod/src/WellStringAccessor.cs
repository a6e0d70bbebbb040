/*
 * Gives typed access to WellString domain objects through the shared accessor machinery of its
 * generic base. The static prime methods resolve the domain-object host from the system service
 * locator, get the facade accessor for that host, ask it to load a named relationship for a batch
 * of well strings, and cast the results to the related type. Instance members mostly forward to
 * the base and narrow return types to WellString. The nested criteria class adds the constraints a
 * well string query can filter on.
 */
using System;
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
    #pragma warning disable 1591

    /// <summary>
    /// Facade accessor for WellString
    /// </summary>
    [Description("Facade accessor for WellString")]
    [ExcludeFromCodeCoverage]
    public class WellStringAccessor : Accessor<WellString, IImplWellString>
    {
        #region Custom Methods

        /// <summary>
        /// Loads the related equipment for all the given well strings in one call, selected by
        /// relationship name, and propertyNames chooses which properties of the related objects are
        /// filled. The name must match the relationship as the base knows it, and Cast throws
        /// InvalidCastException during enumeration if an element is not Equipment.
        /// </summary>
        public static IEnumerable<Equipment> PrimeDownholeEquipment(IEnumerable<WellString> objects, params string[] propertyNames)
        {
            return GetFacadeAccessor(Velroren.Production.Engineering.Model.Infrastructure.System.NuSystem.GetService<IDomainObjectHost>())
                       .PrimeRelationship(objects, "DownholeEquipment", propertyNames).Cast<Equipment>();
        }

        /// <summary>
        /// Same pattern as the equipment priming, over the Sections relationship, yielding
        /// TubingSection objects.
        /// </summary>
        public static IEnumerable<TubingSection> PrimeSections(IEnumerable<WellString> objects, params string[] propertyNames)
        {
            return GetFacadeAccessor(Velroren.Production.Engineering.Model.Infrastructure.System.NuSystem.GetService<IDomainObjectHost>())
                       .PrimeRelationship(objects, "Sections", propertyNames).Cast<TubingSection>();
        }

        /// <summary>
        /// Same pattern over the Measurements relationship, yielding MeasurementPoint objects.
        /// </summary>
        public static IEnumerable<MeasurementPoint> PrimeMeasurements(IEnumerable<WellString> objects, params string[] propertyNames)
        {
            return GetFacadeAccessor(Velroren.Production.Engineering.Model.Infrastructure.System.NuSystem.GetService<IDomainObjectHost>())
                       .PrimeRelationship(objects, "Measurements", propertyNames).Cast<MeasurementPoint>();
        }

        #endregion

        #region Event handling

        /// <summary>
        /// Re-exposes the base event: add and remove pass the handler straight to the base, so it
        /// is stored and raised there and this class keeps no handler list.
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Created
        {
            add { base.Created += value; }
            remove { base.Created -= value; }
        }

        public event EventHandler<DomainObjectEventGroup> Deleted
        {
            add { base.Deleted += value; }
            remove { base.Deleted -= value; }
        }

        public event EventHandler<DomainObjectEventGroup> Changed
        {
            add { base.Changed += value; }
            remove { base.Changed -= value; }
        }

        #endregion

        /// <summary>
        /// Private, so instances come only from CreateAccessor; the host is handed to the base
        /// constructor.
        /// </summary>
        private WellStringAccessor(IDomainObjectHost host) : base(host) {}

        /// <summary>
        /// The empty array tells the base that WellString has no immediate subtypes.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get { return new Type[] { }; }
        }

        internal static WellStringAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new WellStringAccessor(host);
        }

        public static WellStringAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The base returns the accessor for the host typed as the generic base class, and this
            // cast throws InvalidCastException if that object is not a WellStringAccessor.
            return (WellStringAccessor)Accessor<WellString,IImplWellString>.GetFacadeAccessor(host);
        }

        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria,
                                    out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// Wraps the implementation object in a new WellString bound to this accessor, creating a
        /// fresh facade object on each call.
        /// </summary>
        public override WellString Materialize(IImplWellString domainObjectImpl)
        {
            return new WellString(this, domainObjectImpl);
        }

        /// <summary>
        /// Inside this class, QueryCriteria names the nested criteria type, so these hiding
        /// overloads take well-string criteria and pass them to the base unchanged.
        /// </summary>
        public new ICollection<WellString> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        public new ICollection<WellString> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        public new int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

        [ExcludeFromCodeCoverage] // for suppressing test coverage analysis of stubbable code

        public new partial class QueryCriteria : NamedItemAccessor.QueryCriteria
        {
            /// <summary>
            /// Each field constrains one well string property or relationship, on top of the
            /// named-item constraints this partial criteria class inherits.
            /// </summary>
            public QueryConstraint<string> OutletEquipmentId;
            public QueryConstraint<TubingSectionsType> TubingSectionsType;
            public QueryConstraint<FlowDirectionType> FlowDirectionType;
            public QueryConstraint<CheckValveOptions> CheckValveSetting;
            public QueryConstraint<Borehole> Borehole;
            public QueryConstraint<Source> StreamOutlet;
            public QueryConstraint<Equipment> DownholeEquipment;
            public QueryConstraint<MeasurementPoint> Measurements;
            public QueryConstraint<TubingSection> Sections;
        }

    }
}
#pragma warning restore 1591
