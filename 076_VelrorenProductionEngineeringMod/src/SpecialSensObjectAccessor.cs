/*
 * Gives typed access to SpecialSensObject domain objects on top of the generic Accessor base
 * class. Every event, query and count member passes straight to the base, narrowing the criteria
 * type to the nested QueryCriteria and the results to SpecialSensObject. The constructor is
 * private, so new instances come only from the internal Create factory. Elsewhere,
 * GetFacadeAccessor returns the accessor the base holds for a host, cast to this type. Materialize
 * wraps an implementation object in a SpecialSensObject bound to this accessor, and QueryCriteria
 * adds filter fields to those inherited from NamedItemAccessor.QueryCriteria.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    
    
    /// <summary>
    /// Facade accessor for SpecialSensObject
    /// </summary>
    [Description("Facade accessor for SpecialSensObject")]
    [ExcludeFromCodeCoverageAttribute()]
    public class SpecialSensObjectAccessor : Accessor<SpecialSensObject, IImplSpecialSensObject>
    {
        
        /// <summary>
        /// Re-declares the base Created event on this type; add and remove hand each handler to the
        /// base event, so subscribing here is the same as subscribing on the base.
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
        
        /// <summary>
        /// Same pass-through as Created, for deletions.
        /// </summary>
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
        
        /// <summary>
        /// Same pass-through as Created, for changes.
        /// </summary>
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
        /// Private, so code outside this class can only build an instance through Create.
        /// </summary>
        private SpecialSensObjectAccessor(IDomainObjectHost host) : 
                base(host)
        { }

        /// <summary>
        /// Builds a new empty array on each call, telling the base that SpecialSensObject has no
        /// derived domain types.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get { return new Type[0]; }
        }

        internal static SpecialSensObjectAccessor Create(IDomainObjectHost host)
        {
            return new SpecialSensObjectAccessor(host);
        }
        
        /// <summary>
        /// Get the accessor attached to this host
        /// </summary>
        public static new SpecialSensObjectAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The explicit cast throws InvalidCastException if the base returns an accessor of
            // another type for this host; a null result passes the cast and is returned as null.
            return ((SpecialSensObjectAccessor)(Accessor<SpecialSensObject, IImplSpecialSensObject>.GetFacadeAccessor(host)));
        }
        
        /// <summary>
        /// Get query object from search criteria. 
        /// </summary>
        public new ISelectQuery GetQuery(INuDataSource dataSource, SpecialSensObjectAccessor.QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            // The base call sets parameterBindings before returning, as the out parameter
            // requires.
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        public override SpecialSensObject Materialize(IImplSpecialSensObject domainObjectImpl)
        {
            // Each call creates a new wrapper, so two calls with the same implementation object
            // give two distinct SpecialSensObject instances.
            return new SpecialSensObject(this, domainObjectImpl);
        }
        
        /// <summary>
        /// Get Domain Objects based on search criteria.
        /// </summary>
        public new ICollection<SpecialSensObject> Query(INuDataSource dataSource, SpecialSensObjectAccessor.QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }
        
        /// <summary>
        /// Customized Get for Domain Object Querying, which selects only the specified properties.  Which may result in performance gain.
        /// </summary>
        public new ICollection<SpecialSensObject> Query(INuDataSource dataSource, SpecialSensObjectAccessor.QueryCriteria criteria, string[] propertyNames)
        {
            // The propertyNames array goes to the base unchanged, and the base decides which
            // properties are selected.
            return base.Query(dataSource, criteria, propertyNames);
        }
        
        /// <summary>
        /// Get Domain Objects Count based on search criteria.
        /// </summary>
        public new int QueryCount(INuDataSource dataSource, SpecialSensObjectAccessor.QueryCriteria criteria)
        {
            // Takes the same criteria as Query but returns only the count.
            return base.QueryCount(dataSource, criteria);
        }

        [ExcludeFromCodeCoverageAttribute()]
        public partial class QueryCriteria : NamedItemAccessor.QueryCriteria
        {
            
            /// <summary>
            /// Each field below constrains one property of the same name and value type.
            /// </summary>
            public QueryConstraint<SpecialSensObjectType> SensitivityType;
            
            public QueryConstraint<VariableType> SystemVarType;
            
            /// <summary>
            /// The pressure, rate, temperature and gravity constraints from here on all compare
            /// double values.
            /// </summary>
            public QueryConstraint<double> InletPressure;
            
            public QueryConstraint<double> OutletPressure;
            
            public QueryConstraint<double> GasFlowRate;
            
            public QueryConstraint<double> LiquidFlowRate;
            
            public QueryConstraint<double> MassFlowRate;
            
            public QueryConstraint<double> SurfaceGasTemperature;
            
            public QueryConstraint<double> SurfaceGasPressure;
            
            public QueryConstraint<double> TargetInjectionRate;
            
            public QueryConstraint<double> MinValveInjectionDP;
            
            public QueryConstraint<double> GasSpecificGravity;
            
            public QueryConstraint<double> MinimumInjectionRate;
            
            public QueryConstraint<double> MaximumInjectionRate;
            
            /// <summary>
            /// Filters on the related Fluid domain object rather than on a scalar value.
            /// </summary>
            public QueryConstraint<Fluid> Fluid;
        }
    }
}
