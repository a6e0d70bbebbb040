using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Engine;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Accessor = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<Velroren.Production.Engineering.Model.StandardDomain.NetworkView, Velroren.Production.Engineering.Model.StandardDomain.IImplNetworkView>;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Facade accessor for NetworkView
    /// </summary>
    [ExcludeFromCodeCoverage()]
    [Description("Facade accessor for NetworkView")]
    public class NetworkViewAccessor : Accessor
    {
        public event EventHandler<DomainObjectEventGroup> Created {
            add {
                base.Created += value;
            }
            remove {
                base.Created -= value;
            }
        }
        public event EventHandler<DomainObjectEventGroup> Deleted {
            add {
                base.Deleted += value;
            }
            remove {
                base.Deleted -= value;
            }
        }
        public event EventHandler<DomainObjectEventGroup> Changed {
            add {
                base.Changed += value;
            }
            remove {
                base.Changed -= value;
            }
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        private NetworkViewAccessor(IDomainObjectHost host) : 
                base(host) {
        }
        protected override IList<Type> ImmediateSubtypes {
            get {
                return new Type[] {
                    };
            }
        }
        internal static NetworkViewAccessor Create(IDomainObjectHost host) {
            return new NetworkViewAccessor(host);
        }
        /// <summary>
        /// <para>Gets the facade accessor associated with the specified host object.</para>
        /// </summary>
        /// <param name="host"> The host object. </param>
        /// <returns> the facade accessor </returns>
        public static new NetworkViewAccessor GetFacadeAccessor(IDomainObjectHost host) {
            return ((NetworkViewAccessor)(Accessor.GetFacadeAccessor(host)));
        }
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings) {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }
        public override NetworkView Materialize(IImplNetworkView domainObjectImpl) {
            return new NetworkView(this, domainObjectImpl);
        }
        public ICollection<NetworkView> Query(INuDataSource dataSource, QueryCriteria criteria) {
            return base.Query(dataSource, criteria);
        }
        public ICollection<NetworkView> Query(INuDataSource dataSource, QueryCriteria criteria, String[] propertyNames) {
            return base.Query(dataSource, criteria, propertyNames);
        }
        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria) {
            return base.QueryCount(dataSource, criteria);
        }
        public static IEnumerable<ItemView> PrimeItems(IEnumerable<NetworkView> objects, String[] propertyNames) {
            return GetFacadeAccessor(NuSystem.GetService<IDomainObjectHost>()).PrimeRelationship(objects, "Items", propertyNames).Cast<ItemView>();
        }
        [ExcludeFromCodeCoverage()]
        public new partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            /// <summary>
            /// Query criterion for the property 'Height'.
            /// </summary>
            public QueryConstraint<double> Height;
            /// <summary>
            /// Query criterion for the property 'ViewBottom'.
            /// </summary>
            public QueryConstraint<double> ViewBottom;
            /// <summary>
            /// Query criterion for the property 'ViewLeft'.
            /// </summary>
            public QueryConstraint<double> ViewLeft;
            /// <summary>
            /// Query criterion for the property 'ViewRight'.
            /// </summary>
            public QueryConstraint<double> ViewRight;
            /// <summary>
            /// Query criterion for the property 'ViewTop'.
            /// </summary>
            public QueryConstraint<double> ViewTop;
            /// <summary>
            /// Query criterion for the property 'Width'.
            /// </summary>
            public QueryConstraint<double> Width;
            /// <summary>
            /// Query criterion for the property 'ViewScale'.
            /// </summary>
            public QueryConstraint<double> ViewScale;
            /// <summary>
            /// Query criterion for the property 'Network'.
            /// </summary>
            public QueryConstraint<Network> Network;
            /// <summary>
            /// Query criterion for the derived property 'Folders'.
            /// </summary>
            public QueryConstraint<FolderView> Folders;
            /// <summary>
            /// Query criterion for the derived property 'Items'.
            /// </summary>
            public QueryConstraint<ItemView> Items;
            public QueryCriteria() {
            }
        }
    }
}
