/*
 * Gives typed access to ESPCoefficient domain objects of an IDomainObjectHost, on top of the
 * generic Accessor base class. The constructor is private, so instances come only from
 * CreateAccessor, and code outside the assembly reaches the host's instance through
 * GetFacadeAccessor. The query methods take a QueryCriteria of per-property constraints and hand
 * it unchanged to the base class, which returns ESPCoefficient results. Materialize wraps an
 * implementation object in the facade type, and the three events pass subscriptions through to the
 * base class.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Security.Cryptography;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    
    /// <summary>
    /// Facade accessor for ESPCoefficient
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("Facade accessor for ESPCoefficient")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
    public class ESPCoefficientAccessor : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<ESPCoefficient, IImplESPCoefficient>
    {
        /// <summary>
        /// Event wrapper for Created event
        /// </summary>
        public event System.EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Created
        {
            add
            {
                // The handler is added to the base class's Created event, so it can later be
                // removed through this event or through the base one.
                base.Created += value;
            }
            remove
            {
                base.Created -= value;
            }
        }

        /// <summary>
        /// Event wrapper for Deleted event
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
        /// Event wrapper for Changed event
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

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            /// <summary>
            /// Each field constrains one property and is typed to match it. For example,
            /// CoefficientType only takes PumpCoefficientType values, and CatalogData takes an
            /// ESPCatalogData object.
            /// </summary>
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<PumpCoefficientType> CoefficientType;
            
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double> CoefficientValue;
            
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<ESPCatalogData> CatalogData;
        }

        /// <summary>
        /// Private, so only CreateAccessor can construct an accessor.
        /// </summary>
        private ESPCoefficientAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host) : 
                base(host)
        {
        }
        
        protected override System.Collections.Generic.IList<System.Type> ImmediateSubtypes
        {
            get
            {
                // Reports no subtypes. A new zero-length array is returned on each get.
                return new System.Type[0];
            }
        }
        
        /// <summary>
        /// Internal accessor creator
        /// </summary>
        internal static ESPCoefficientAccessor CreateAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host)
        {
            // Internal, so only this assembly can create accessors. Other callers use
            // GetFacadeAccessor.
            return new ESPCoefficientAccessor(host);
        }
        
        public static ESPCoefficientAccessor GetFacadeAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host)
        {
            // Gets the host's accessor from the generic base and casts it to this class. The cast
            // throws InvalidCastException if the host holds a different accessor type, and a null
            // result stays null.
            return ((ESPCoefficientAccessor)(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<ESPCoefficient, IImplESPCoefficient>.GetFacadeAccessor(host)));
        }

        public ISelectQuery GetQuery(INuDataSource dataSource, ESPCoefficientAccessor.QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            // Taking this accessor's QueryCriteria means callers can only pass ESPCoefficient
            // constraints. The base builds the select query and assigns parameterBindings.
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }
        
        public override ESPCoefficient Materialize(IImplESPCoefficient domainObjectImpl)
        {
            // Passes this accessor to the new facade object along with the implementation it
            // wraps.
            return new ESPCoefficient(this, domainObjectImpl);
        }

        public System.Collections.Generic.ICollection<ESPCoefficient> Query(INuDataSource dataSource, ESPCoefficientAccessor.QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        public System.Collections.Generic.ICollection<ESPCoefficient> Query(INuDataSource dataSource, ESPCoefficientAccessor.QueryCriteria criteria, string[] propertyNames)
        {
            // Passes propertyNames through to the base unchanged.
            return base.Query(dataSource, criteria, propertyNames);
        }

        public int QueryCount(INuDataSource dataSource, ESPCoefficientAccessor.QueryCriteria criteria)
        {
            // Returns the base count for the same criteria that Query would use.
            return base.QueryCount(dataSource, criteria);
        }
    }
}
