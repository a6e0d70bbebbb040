/*
 * Gives typed access to ESPMotorCatalogData domain objects of an IDomainObjectHost through the
 * generic Accessor base class. The class is declared partial, and its constructor is private.
 * CreateAccessor builds instances within the assembly, while GetFacadeAccessor asks the base for
 * the host's instance and casts it. Queries take a QueryCriteria extending
 * ModelItemAccessor.QueryCriteria with motor catalog constraints, and every query method passes
 * straight through to the base. Materialize wraps an implementation object in the facade type, and
 * the three events keep their handlers on the base class events.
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
    /// Facade accessor for ESPMotorCatalogData
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("Facade accessor for ESPMotorCatalogData")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
    public partial class ESPMotorCatalogDataAccessor : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<ESPMotorCatalogData, IImplESPMotorCatalogData>
    {
        /// <summary>
        /// Event wrapper for Created event
        /// </summary>
        public event System.EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Hosting.DomainObjectEventGroup> Created
        {
            add
            {
                // The handler is stored on base.Created, so it can be removed here or through the
                // base.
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
                // Works on the same base event as add, so the removal must pass the delegate that
                // was added.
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
                // Mirrors the add accessor and detaches from base.Changed.
                base.Changed -= value;
            }
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            /// <summary>
            /// Manufacturer and MotorName constrain string properties. Each field in this criteria
            /// is typed to the property it constrains.
            /// </summary>
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<string> Manufacturer;
            
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<string> MotorName;
            
            /// <summary>
            /// NPPower, NPVoltage, NPAmperage, FloorEfficiency and FloorPowerFactor all take double
            /// values.
            /// </summary>
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double> NPPower;
            
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double> NPVoltage;
            
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double> NPAmperage;
            
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double> FloorEfficiency;
            
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<double> FloorPowerFactor;
            
            /// <summary>
            /// The only constraint on a related object type: it takes ESPMotorCoefficient values.
            /// </summary>
            public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.QueryConstraint<ESPMotorCoefficient> MotorCoefficients;
        }

        /// <summary>
        /// Private, so instances can only come from CreateAccessor.
        /// </summary>
        private ESPMotorCatalogDataAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host) : 
                base(host)
        {
        }
        
        protected override System.Collections.Generic.IList<System.Type> ImmediateSubtypes
        {
            get
            {
                // No subtypes of ESPMotorCatalogData are reported. A fresh zero-length array is
                // returned on each get.
                return new System.Type[0];
            }
        }
        
        /// <summary>
        /// Internal accessor creator
        /// </summary>
        internal static ESPMotorCatalogDataAccessor CreateAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host)
        {
            // Internal factory and the sole caller of the private constructor.
            return new ESPMotorCatalogDataAccessor(host);
        }
        
        public static ESPMotorCatalogDataAccessor GetFacadeAccessor(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host)
        {
            // Narrows the base result to this class. The cast throws InvalidCastException if the
            // host's accessor has another type, and a null result passes through as null.
            return ((ESPMotorCatalogDataAccessor)(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<ESPMotorCatalogData, IImplESPMotorCatalogData>.GetFacadeAccessor(host)));
        }

        public ISelectQuery GetQuery(INuDataSource dataSource, ESPMotorCatalogDataAccessor.QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            // Accepting only this QueryCriteria keeps the constraints to motor catalog properties
            // and those inherited from ModelItemAccessor.QueryCriteria. The base assigns
            // parameterBindings.
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }
        
        public override ESPMotorCatalogData Materialize(IImplESPMotorCatalogData domainObjectImpl)
        {
            // Binds the new facade object to this accessor and to the implementation it wraps.
            return new ESPMotorCatalogData(this, domainObjectImpl);
        }

        public System.Collections.Generic.ICollection<ESPMotorCatalogData> Query(INuDataSource dataSource, ESPMotorCatalogDataAccessor.QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        public System.Collections.Generic.ICollection<ESPMotorCatalogData> Query(INuDataSource dataSource, ESPMotorCatalogDataAccessor.QueryCriteria criteria, string[] propertyNames)
        {
            // Passes propertyNames to the base unchanged.
            return base.Query(dataSource, criteria, propertyNames);
        }

        public int QueryCount(INuDataSource dataSource, ESPMotorCatalogDataAccessor.QueryCriteria criteria)
        {
            // Returns the base count for the criteria without returning the objects themselves.
            return base.QueryCount(dataSource, criteria);
        }
    }
}
