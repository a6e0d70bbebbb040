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

    
    
    /// <summary>
    /// Typed front end over Accessor for ValveCoefficient records. Each public member forwards to
    /// the base class, so query and event behaviour is decided there; this type only fixes the
    /// element and criteria types.
    /// </summary>
    [Description("Facade accessor for ValveCoefficient")]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class ValveCoefficientAccessor : Accessor<
        ValveCoefficient,
        IImplValveCoefficient>
    {
    	
    	/// <summary>
    	/// Handlers are stored on the base Created event, so subscribing here or through the base
    	/// reference reaches the same list, and removing through either detaches the handler.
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
        
        
        /// <summary>
        /// Private, so the internal Create factory is the only way to build one and every instance
        /// is tied to a host from the start.
        /// </summary>
        private ValveCoefficientAccessor(IDomainObjectHost host)
            : base(host)
        {
        }
        
        /// <summary>
        /// Gets the sequence of subclasses of the object type for which this is a facade.
        /// </summary>
        protected override System.Collections.Generic.IList<Type> ImmediateSubtypes
        {
            // An empty list declares that ValveCoefficient has no subtypes for this accessor to
            // cover. A new array is built on each call, so a caller that edits the result changes
            // no other caller's copy.
            get { return new System.Type[] {
                        }; }
        }
#region Factories
        internal static ValveCoefficientAccessor Create(IDomainObjectHost host)
        {
            return new ValveCoefficientAccessor(host);
        }
#endregion
        /// <summary>
        /// Gets the accessor associated with the specified host.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <returns>
        /// The access, or <see lang="null" />, if no accessor is associated with the host or the host is not associated with a data store.
        /// </returns>
        public static ValveCoefficientAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // A null result from the base passes through the cast unchanged. A non-null accessor
            // of another type throws InvalidCastException instead of returning null.
            return (ValveCoefficientAccessor)Accessor<ValveCoefficient, IImplValveCoefficient>.GetFacadeAccessor(
                    host);
        }
        
        /// <summary>
        /// Accepts only this type's QueryCriteria, so callers can set only constraints that belong
        /// to ValveCoefficient. The out bindings come straight from the base call.
        /// </summary>
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }
        
        public override ValveCoefficient Materialize(IImplValveCoefficient domainObjectImpl)
        {
            // Each call wraps the given implementation in a new facade bound to this accessor.
            return new ValveCoefficient(this,
                    domainObjectImpl);
        }
        
        public System.Collections.Generic.ICollection<ValveCoefficient> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }
        
        public System.Collections.Generic.ICollection<ValveCoefficient> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }
        
        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }
        
        
        /// <summary>
        /// Hides the inherited nested QueryCriteria and extends the ModelItemAccessor criteria, so
        /// model-item constraints can be combined with the valve fields below.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public new partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            /// <summary>
            /// Criterion for Position.
            /// </summary>
            public QueryConstraint<int> Position;
            
            /// <summary>
            /// Criterion for OpeningArea.
            /// </summary>
            public QueryConstraint<double> OpeningArea;
            
            /// <summary>
            /// Criterion for LiquidFlowCoefficient.
            /// </summary>
            public QueryConstraint<double> LiquidFlowCoefficient;
            
            /// <summary>
            /// Criterion for GasFlowCoefficient.
            /// </summary>
            public QueryConstraint<double> GasFlowCoefficient;
            
            /// <summary>
            /// Criterion for ValveCatalogData.
            /// </summary>
            public QueryConstraint<ValveCatalogData> ValveCatalogData;
            
            /// <summary>
            /// A default constructor for objects of type QueryCriteria
            /// </summary>
            public QueryCriteria()
            {
            }
        }
    }
}
