/*
 * Exposes WaterTempVelocitySurvey objects through a typed accessor that passes every event
 * subscription, query and count straight to the generic Accessor base. Its public signatures are
 * narrowed to VpcGasLiftValve and to the nested QueryCriteria. The constructor is private, so
 * inside this class only the internal CreateAccessor factory makes instances. Callers outside the
 * assembly reach an accessor through GetFacadeAccessor. Materialize pairs an implementation object
 * with this accessor to build the facade object returned from queries.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Facade accessor for VpcGasLiftValve
    /// </summary>
    [System.ComponentModel.Description("Facade accessor for VpcGasLiftValve")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class VpcGasLiftValveAccessor : Infrastructure.Toolkit.Common.Accessor<VpcGasLiftValve,IImplVpcGasLiftValve>
    {
        #region Events
		/// <summary>
		/// Redeclared with new so the event appears on this typed class. Add and remove forward to
		/// the base event, so handlers attached through either reference land on the same base
		/// event.
		/// </summary>
		public new event System.EventHandler<Infrastructure.Hosting.DomainObjectEventGroup> Created     
		{
			add { base.Created += value; }
			remove { base.Created -= value; }
		}

		/// <summary>
		/// Forwards to the base Deleted event in the same way as Created.
		/// </summary>
		public new event System.EventHandler<Infrastructure.Hosting.DomainObjectEventGroup> Deleted
		{
			add { base.Deleted += value; }
			remove { base.Deleted -= value; }
		}

		/// <summary>
		/// Forwards to the base Changed event in the same way as Created.
		/// </summary>
		public new event System.EventHandler<Infrastructure.Hosting.DomainObjectEventGroup> Changed
		{
			add { base.Changed += value; }
			remove { base.Changed -= value; }
		}
        #endregion

        #region Constructors
        /// <summary>
        /// Private, so CreateAccessor is the only path in this class that builds an instance.
        /// </summary>
        private VpcGasLiftValveAccessor(Infrastructure.Hosting.IDomainObjectHost host) : base(host)
        {            
        }
        #endregion        

        #region Inheritance
        protected override System.Collections.Generic.IList<System.Type> ImmediateSubtypes
        {
            get
            {
                // A fresh empty array is built on each read, telling the base that this type
                // declares no immediate subtypes.
                return new System.Type[0];
            }
        }
        #endregion

        /// <summary>
        /// Internal factory that wraps the private constructor for code in the same assembly.
        /// </summary>
        internal static VpcGasLiftValveAccessor CreateAccessor(Infrastructure.Hosting.IDomainObjectHost host)       
        {
            return new VpcGasLiftValveAccessor(host);            
        }

        /// <summary>
        /// Gets the singleton facade accessor
        /// </summary>
        /// <param name="host">
        /// The domain object host
        /// </param>
        public static VpcGasLiftValveAccessor GetFacadeAccessor(Infrastructure.Hosting.IDomainObjectHost host)
        {
            // The base looks up the accessor for the host. The direct cast throws
            // InvalidCastException if that result is some other accessor type, and passes null
            // through unchanged.
            return (VpcGasLiftValveAccessor)Infrastructure.Toolkit.Common.Accessor<VpcGasLiftValve,IImplVpcGasLiftValve>.GetFacadeAccessor(host);
        }

		public Infrastructure.Toolkit.Query.ISelectQuery GetQuery(Infrastructure.Data.INuDataSource dataSource, VpcGasLiftValveAccessor.QueryCriteria criteria, out Infrastructure.Toolkit.Query.IValueOperand[] parameterBindings)
        {
            // Only the criteria type is narrowed here. The base builds the query and fills
            // parameterBindings in the same call.
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }                                
                
        /// <summary>
        /// Materializes a facade object from the given domain object implementation         
        /// </summary>        
        /// <param name="domainObjectImpl">
        /// The domain object implementation
        /// </param>        
        public override VpcGasLiftValve Materialize(IImplVpcGasLiftValve domainObjectImpl)
        {
            // Hands this accessor to the facade constructor together with the implementation, so
            // the facade is tied to the accessor that produced it.
            return new VpcGasLiftValve(this, domainObjectImpl);
        }


        #region Backwards compatibility
        /// <summary>
        /// Returns whatever collection the base query produces for the criteria.
        /// </summary>
        public System.Collections.Generic.ICollection<VpcGasLiftValve> Query(Infrastructure.Data.INuDataSource dataSource, VpcGasLiftValveAccessor.QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }
        /// <summary>
        /// Same as the two-argument overload, with propertyNames passed to the base unchanged.
        /// </summary>
        public System.Collections.Generic.ICollection<VpcGasLiftValve> Query(Infrastructure.Data.INuDataSource dataSource, VpcGasLiftValveAccessor.QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>
        /// Counts matches through the base without materializing any facade objects.
        /// </summary>
        public int QueryCount(Infrastructure.Data.INuDataSource dataSource, VpcGasLiftValveAccessor.QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }
        #endregion
        #region Criteria
        /// <summary>
        /// A structure containing all the query constraints that can be used to query for VpcGasLiftValve
        /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {       
            /// <summary>
            /// Each field holds a QueryConstraint typed to the value it constrains, as string or
            /// double. These fields add to the ones inherited from ModelItemAccessor.QueryCriteria.
            /// </summary>
            public Infrastructure.Toolkit.Common.QueryConstraint<string> Manufacturer;
            public Infrastructure.Toolkit.Common.QueryConstraint<string> Series;
            public Infrastructure.Toolkit.Common.QueryConstraint<string> ValveType;
            public Infrastructure.Toolkit.Common.QueryConstraint<double> PortSize;
            public Infrastructure.Toolkit.Common.QueryConstraint<double> BellowArea;
            public Infrastructure.Toolkit.Common.QueryConstraint<double> Ptro;
            public Infrastructure.Toolkit.Common.QueryConstraint<string> VpcRawData;
        }
        #endregion
    }
}
