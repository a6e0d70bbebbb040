/*
 * Gives callers a typed view of ViscosityPoint objects over the generic Accessor base, which does
 * the real work. A caller gets the instance through GetFacadeAccessor and queries with the nested
 * QueryCriteria, whose constraints cover temperature, viscosity and the owning BlackOilFluid.
 * Results come back as ViscosityPoint wrappers that Materialize builds around implementation
 * objects. The events and query methods only forward to the base, so subscriptions and results are
 * the base's own.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.ComponentModel;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    
    
    [Description("Facade accessor for ViscosityPoint")]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class ViscosityPointAccessor : Accessor<
        ViscosityPoint,
        IImplViscosityPoint>
    {
    	
    	/// <summary>
    	/// Adding a handler here attaches it to the base Created event, so it runs whenever the
    	/// base raises that event.
    	/// </summary>
    	public event EventHandler<DomainObjectEventGroup> Created
        {
            add { base.Created += value; }
            // Removal only takes effect when given the same delegate that was added.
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
        
        
        /// <summary>
        /// Private, so instances come only from Create, which is internal to this assembly.
        /// </summary>
        private ViscosityPointAccessor(IDomainObjectHost host)
            : base(host)
        {
        }
        
        /// <summary>
        /// Gets the sequence of subclasses of the object type for which this is a facade.
        /// </summary>
        protected override System.Collections.Generic.IList<Type> ImmediateSubtypes
        {
            // Returns a new empty array on each read: ViscosityPoint has no subtypes for the base
            // to consider, and a caller that changes the array affects no one else.
            get { return new System.Type[] {
                        }; }
        }
#region Factories
        internal static ViscosityPointAccessor Create(IDomainObjectHost host)
        {
            return new ViscosityPointAccessor(host);
        }
#endregion
        /// <summary>
        /// Gets the accessor associated with the specified host.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <returns>
        /// The access, or <see lang="null" />, if no accessor is associated with the host or the host is not associated with a data store.
        /// </returns>
        public static ViscosityPointAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The base lookup returns the generic accessor type, and the cast narrows it. A null
            // result stays null, but an accessor of another class would throw
            // InvalidCastException.
            return (ViscosityPointAccessor)Accessor<ViscosityPoint, IImplViscosityPoint>.GetFacadeAccessor(
                    host);
        }
        
        /// <summary>
        /// Takes the nested QueryCriteria so ViscosityPoint constraints can be set;
        /// parameterBindings is whatever the base assigns alongside the query.
        /// </summary>
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }
        
        /// <summary>
        /// Wraps one implementation object in a ViscosityPoint and passes this accessor so the
        /// wrapper is tied to it.
        /// </summary>
        public override ViscosityPoint Materialize(IImplViscosityPoint domainObjectImpl)
        {
            return new ViscosityPoint(this,
                    domainObjectImpl);
        }
        
        /// <summary>
        /// Runs the criteria through the base query and returns the matches as ViscosityPoint
        /// objects.
        /// </summary>
        public System.Collections.Generic.ICollection<ViscosityPoint> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }
        
        /// <summary>
        /// Same as the two-argument overload, but also passes the property names to the base.
        /// </summary>
        public System.Collections.Generic.ICollection<ViscosityPoint> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }
        
        /// <summary>
        /// Returns the count of objects matching the same criteria, as an int, rather than the
        /// objects themselves.
        /// </summary>
        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }
        
        
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public new partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            /// <summary>
            /// Criterion for Temperature.
            /// </summary>
            public QueryConstraint<double> Temperature;
            
            /// <summary>
            /// Criterion for Viscosity.
            /// </summary>
            public QueryConstraint<double> Viscosity;
            
            /// <summary>
            /// Criterion for BlackOilFluid.
            /// </summary>
            public QueryConstraint<BlackOilFluid> BlackOilFluid;
            
            /// <summary>
            /// A default constructor for objects of type QueryCriteria
            /// </summary>
            public QueryCriteria()
            {
            }
        }
    }
}
