/*
 * Gives a typed facade over the generic Accessor base for GISElevationSettings domain objects.
 * Each public member forwards to the base class: the events pass handlers straight through, the
 * query methods take the nested QueryCriteria type, and Materialize wraps an implementation object
 * in a GISElevationSettings tied to this accessor. The constructor is private, so instances come
 * only from Create or GetFacadeAccessor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;



namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Description("Facade accessor for GISElevationSettings")]
    [ExcludeFromCodeCoverage]
    public class GISElevationSettingsAccessor : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<GISElevationSettings, IImplGISElevationSettings>
    {
        public static void Prime(IEnumerable<GISElevationSettings> objects, List<string> properties)
        {
            // The using block ends the priming scope when the block exits, even if priming throws.
            using (FacadeAccessor.StartPriming())
            {
                // Materializing the sequence once means it is enumerated only a single time; a
                // null sequence throws here.
                var membersList = objects.ToList();
                FacadeAccessor.PrimeProperties(membersList, properties.ToArray());
            }
        }
        /// <summary>
        /// These three events only forward subscriptions to the base events of the same name.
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
        private GISElevationSettingsAccessor(IDomainObjectHost host)
            : base(host)
        {
        }
        protected override IList<Type> ImmediateSubtypes
        {
            get
            {
                // An empty array says this type has no subtypes; a fresh array is returned on each
                // call.
                return new Type[0];
            }
        }
        internal static GISElevationSettingsAccessor Create(IDomainObjectHost host)
        {
            return new GISElevationSettingsAccessor(host);
        }
        public static new GISElevationSettingsAccessor GetFacadeAccessor
            (IDomainObjectHost host)
        {
            // The cast throws InvalidCastException if the base returns an accessor of another type
            // for this host.
            return (GISElevationSettingsAccessor)Accessor<GISElevationSettings, IImplGISElevationSettings>.GetFacadeAccessor(host);
        }
        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            /// <summary>
            /// These hide same-named base criteria members, so they are reached only through this
            /// nested type.
            /// </summary>
            public new QueryConstraint<double> ElevationInterval;
            public new QueryConstraint<int> ElevationMaxPoints;
            public new QueryConstraint<ElevationSourceType> ElevationSourceType;
        }
        /// <summary>
        /// These members hide the base ones with "new" rather than overriding, so a call through a
        /// base-typed reference runs the base version.
        /// </summary>
        public new ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria,
                  out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }
        public override GISElevationSettings Materialize(IImplGISElevationSettings
                  domainObjectImpl)
        {
            // The cast throws InvalidCastException if the implementation object does not also
            // implement IDomainObjectImpl.
            return new GISElevationSettings(this, (IDomainObjectImpl)domainObjectImpl);
        }
        public new ICollection<GISElevationSettings> Query(INuDataSource dataSource,
                  QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }
        public new ICollection<GISElevationSettings> Query(INuDataSource dataSource,
                  QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }
        public new int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }
    }
}
