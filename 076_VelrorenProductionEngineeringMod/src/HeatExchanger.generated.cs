/*
 * Gives HeatExchanger objects a per-host accessor that wraps implementation objects as facades,
 * answers typed queries and relays create, delete and change events. GetFacadeAccessor fetches the
 * host's accessor from Accessor<HeatExchanger, IImplHeatExchanger> and casts it to this class,
 * while CreateAccessor is the only way to build one, because the constructor is private. Query
 * criteria are built from the nested QueryCriteria, which extends the equipment criteria, so a
 * heat exchanger query can constrain inherited equipment fields as well as its own. Query,
 * QueryCount and GetQuery all pass the criteria to the base unchanged.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.Tracing;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    
    /// <summary>
    /// Facade accessor for HeatExchanger
    /// </summary>
    [System.ComponentModel.Description("Facade accessor for HeatExchanger")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class HeatExchangerAccessor : Accessor<HeatExchanger, IImplHeatExchanger>
    {
        /// <summary>
        /// Subscriptions are forwarded to the base Created event rather than kept here, so this
        /// event and the base event share one handler list.
        /// </summary>
        public event System.EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Created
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
        
        /// <summary>
        /// Deleted handlers are likewise held by the base event; removal goes through the same path
        /// as adding.
        /// </summary>
        public event System.EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Deleted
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
        
        /// <summary>
        /// Changed uses the same forwarding with the same DomainObjectEventGroup argument type.
        /// </summary>
        public event System.EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Changed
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
        /// The constructor is private, so instances can only come from CreateAccessor; the host
        /// goes to the base unchanged.
        /// </summary>
        private HeatExchangerAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host) : 
                base(host)
        {
        }
        
        /// <summary>
        /// An empty array is allocated on every read, which declares that HeatExchanger has no
        /// direct subtypes; as a fixed-size array it rejects Add and Remove through IList.
        /// </summary>
        protected override System.Collections.Generic.IList<System.Type> ImmediateSubtypes
        {
            get
            {
                return new Type[] {
                };
            }
        }
        
        /// <summary>
        /// The internal factory is what the rest of the assembly uses to create the accessor for a
        /// host.
        /// </summary>
        internal static HeatExchangerAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new HeatExchangerAccessor(host);
        }
        
        /// <summary>
        /// Gets the HeatExchangerAccessor for a particular hosting context.
        /// </summary>
        /// <param name="host">a hosting context as an instance of IDomainObjectHost</param>
        /// <returns>the HeatExchangerAccessor for the current hosting context</returns>
        new public static HeatExchangerAccessor GetFacadeAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host)
        {
            // The cast turns the base-typed result into a HeatExchangerAccessor; if the base
            // returned an accessor of another class, the cast would throw InvalidCastException.
            return ((HeatExchangerAccessor)(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<HeatExchanger, IImplHeatExchanger>.GetFacadeAccessor(host)));
        }
        
        /// <summary>
        /// Produces the select query and its parameter bindings without running it; both come from
        /// the base, which must set the out array.
        /// </summary>
        public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetQuery(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, QueryCriteria criteria, out Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }
        
        /// <summary>
        /// Each call makes a fresh HeatExchanger facade around the given implementation object and
        /// passes this accessor to it.
        /// </summary>
        public override HeatExchanger Materialize(IImplHeatExchanger domainObjectImpl)
        {
            return new HeatExchanger(this, domainObjectImpl);
        }
        
        /// <summary>
        /// Taking HeatExchangerAccessor.QueryCriteria means a plain EquipmentAccessor.QueryCriteria
        /// instance is not accepted, even though the nested type derives from it.
        /// </summary>
        public System.Collections.Generic.ICollection<HeatExchanger> Query(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }
        
        /// <summary>
        /// The propertyNames array is passed to the base as given, together with the criteria.
        /// </summary>
        public System.Collections.Generic.ICollection<HeatExchanger> Query(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }
        
        /// <summary>
        /// The count comes from the base for the same criteria; this method builds no facades.
        /// </summary>
        public int QueryCount(Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }
        
        /// <summary>
        /// Defines a criteria for querying HeatExchanger instances.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public partial class QueryCriteria : EquipmentAccessor.QueryCriteria
        {
            
            /// <summary>
            /// The numeric constraints are typed double, so they compare against floating-point
            /// values such as 101.3 rather than integers.
            /// </summary>
            public QueryConstraint<double> DischargePressure;
            
            public QueryConstraint<double> DischargeTemperature;
            
            public QueryConstraint<double> Duty;
            
            public QueryConstraint<double> PressureDrop;
            
            /// <summary>
            /// PressureSpec is constrained by the HeatExchangerPressureSpec type, which is specific
            /// to heat exchangers.
            /// </summary>
            public QueryConstraint<HeatExchangerPressureSpec> PressureSpec;
            
            public QueryConstraint<double> TemperatureDifferential;
            
            /// <summary>
            /// TemperatureSpec uses the equipment-level EquipmentTemperatureSpec type rather than a
            /// heat-exchanger-specific one.
            /// </summary>
            public QueryConstraint<EquipmentTemperatureSpec> TemperatureSpec;
        }
    }
}
