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
    /// Typed front end for VFPTablesOperation. Every member delegates to the base Accessor, so
    /// results, counts and event timing are whatever the base produces; this class only narrows the
    /// types callers see.
    /// </summary>
    [Description("Facade accessor for VFPTablesOperation")]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class VFPTablesOperationAccessor : Accessor<
        VFPTablesOperation,
        IImplVFPTablesOperation>
    {
    	
    	/// <summary>
    	/// Add and remove go to the base Created event, so there is one shared handler list. A
    	/// handler attached here can be detached through the base, and the reverse.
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
        /// Only Create can call this, which keeps construction inside the assembly and always
        /// supplies a host.
        /// </summary>
        private VFPTablesOperationAccessor(IDomainObjectHost host)
            : base(host)
        {
        }
        
        /// <summary>
        /// Gets the sequence of subclasses of the object type for which this is a facade.
        /// </summary>
        protected override System.Collections.Generic.IList<Type> ImmediateSubtypes
        {
            // Returns a fresh empty array, meaning no VFPTablesOperation subtypes are reported.
            // Callers get their own array, so changing it has no shared effect.
            get { return new System.Type[] {
                        }; }
        }
#region Factories
        internal static VFPTablesOperationAccessor Create(IDomainObjectHost host)
        {
            return new VFPTablesOperationAccessor(host);
        }
#endregion
        /// <summary>
        /// Gets the accessor associated with the specified host.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <returns>
        /// The access, or <see lang="null" />, if no accessor is associated with the host or the host is not associated with a data store.
        /// </returns>
        public static VFPTablesOperationAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            // The base may return null, which the cast lets through. An accessor of some other
            // type registered for the host makes the cast throw.
            return (VFPTablesOperationAccessor)Accessor<VFPTablesOperation, IImplVFPTablesOperation>.GetFacadeAccessor(
                    host);
        }
        
        /// <summary>
        /// Narrows the criteria parameter to this class's QueryCriteria. The query and its
        /// parameter bindings are produced entirely by the base.
        /// </summary>
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }
        
        public override VFPTablesOperation Materialize(IImplVFPTablesOperation domainObjectImpl)
        {
            // Binds the wrapper to this accessor, so objects it returns stay linked to this facade
            // and its host.
            return new VFPTablesOperation(this,
                    domainObjectImpl);
        }
        
        /// <summary>
        /// Returns the base result as is. The optional propertyNames overload below passes its
        /// array through unchanged.
        /// </summary>
        public System.Collections.Generic.ICollection<VFPTablesOperation> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }
        
        public System.Collections.Generic.ICollection<VFPTablesOperation> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }
        
        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }
        
        
        /// <summary>
        /// Hides the base nested type. Because it derives from
        /// SingleBranchOperationAccessor.QueryCriteria, branch-operation constraints are available
        /// together with the table-generation fields here.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public new partial class QueryCriteria : SingleBranchOperationAccessor.QueryCriteria
        {
            /// <summary>
            /// Criterion for RateType.
            /// </summary>
            public QueryConstraint<FlowRateType> RateType;
            
            /// <summary>
            /// Criterion for GLRatioType.
            /// </summary>
            public QueryConstraint<GasOilRatioType> GLRatioType;
            
            /// <summary>
            /// Criterion for GWRatioType.
            /// </summary>
            public QueryConstraint<GasWaterRatioType> GWRatioType;
            
            /// <summary>
            /// Criterion for TableType.
            /// </summary>
            public QueryConstraint<ReservoirTableType> TableType;
            
            /// <summary>
            /// Criterion for TableNumber.
            /// </summary>
            public QueryConstraint<int> TableNumber;
            
            /// <summary>
            /// Criterion for GenerateInjectionTable.
            /// </summary>
            public QueryConstraint<bool> GenerateInjectionTable;
            
            /// <summary>
            /// Criterion for IncludeTemperature.
            /// </summary>
            public QueryConstraint<bool> IncludeTemperature;
            
            /// <summary>
            /// Criterion for UseElevation.
            /// </summary>
            public QueryConstraint<bool> UseElevation;
            
            /// <summary>
            /// Criterion for WellHeadDepth.
            /// </summary>
            public QueryConstraint<double> WellHeadDepth;
            
            /// <summary>
            /// Criterion for LiquidRateCondition.
            /// </summary>
            public QueryConstraint<SensitivityVariable> LiquidRateCondition;
            
            /// <summary>
            /// Criterion for GasRateCondition.
            /// </summary>
            public QueryConstraint<SensitivityVariable> GasRateCondition;
            
            /// <summary>
            /// Criterion for PressureCondition.
            /// </summary>
            public QueryConstraint<SensitivityVariable> PressureCondition;
            
            /// <summary>
            /// Criterion for GLRCondition.
            /// </summary>
            public QueryConstraint<SensitivityVariable> GLRCondition;
            
            /// <summary>
            /// Criterion for GORCondition.
            /// </summary>
            public QueryConstraint<SensitivityVariable> GORCondition;
            
            /// <summary>
            /// Criterion for OGRCondition.
            /// </summary>
            public QueryConstraint<SensitivityVariable> OGRCondition;
            
            /// <summary>
            /// Criterion for LGRCondition.
            /// </summary>
            public QueryConstraint<SensitivityVariable> LGRCondition;
            
            /// <summary>
            /// Criterion for GWRCondition.
            /// </summary>
            public QueryConstraint<SensitivityVariable> GWRCondition;
            
            /// <summary>
            /// Criterion for WGRCondition.
            /// </summary>
            public QueryConstraint<SensitivityVariable> WGRCondition;
            
            /// <summary>
            /// Criterion for WaterCutCondition.
            /// </summary>
            public QueryConstraint<SensitivityVariable> WaterCutCondition;
            
            /// <summary>
            /// A default constructor for objects of type QueryCriteria
            /// </summary>
            public QueryCriteria()
            {
            }
        }
    }
}
