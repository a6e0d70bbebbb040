/*
 * Gives typed access to WaterTempVelocitySurvey domain objects by forwarding each member to the
 * generic Accessor base. The three events, GetQuery, both Query overloads and QueryCount only
 * relay to base members, with parameters narrowed to this type's nested QueryCriteria.
 * Construction is limited to the internal CreateAccessor factory, and external callers obtain an
 * accessor from GetFacadeAccessor. Materialize turns each implementation object into a facade
 * bound to this accessor.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Facade accessor for WaterTempVelocitySurvey
    /// </summary>
    [System.ComponentModel.Description("Facade accessor for WaterTempVelocitySurvey")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class WaterTempVelocitySurveyAccessor : Infrastructure.Toolkit.Common.Accessor<WaterTempVelocitySurvey,IImplWaterTempVelocitySurvey>
    {
        #region Events
		/// <summary>
		/// The new modifier exposes the base event on this class. Subscribing or unsubscribing here
		/// acts directly on base.Created.
		/// </summary>
		public new event System.EventHandler<Infrastructure.Hosting.DomainObjectEventGroup> Created     
		{
			add { base.Created += value; }
			remove { base.Created -= value; }
		}

		/// <summary>
		/// Relays subscriptions to base.Deleted exactly as Created does.
		/// </summary>
		public new event System.EventHandler<Infrastructure.Hosting.DomainObjectEventGroup> Deleted
		{
			add { base.Deleted += value; }
			remove { base.Deleted -= value; }
		}

		/// <summary>
		/// Relays subscriptions to base.Changed exactly as Created does.
		/// </summary>
		public new event System.EventHandler<Infrastructure.Hosting.DomainObjectEventGroup> Changed
		{
			add { base.Changed += value; }
			remove { base.Changed -= value; }
		}
        #endregion

        #region Constructors
        /// <summary>
        /// Not callable from outside this class; instances come from CreateAccessor.
        /// </summary>
        private WaterTempVelocitySurveyAccessor(Infrastructure.Hosting.IDomainObjectHost host) : base(host)
        {            
        }
        #endregion        

        #region Inheritance
        protected override System.Collections.Generic.IList<System.Type> ImmediateSubtypes
        {
            get
            {
                // A new zero-length array on every read means no immediate subtypes are reported
                // to the base.
                return new System.Type[0];
            }
        }
        #endregion

        /// <summary>
        /// Assembly-internal route to the private constructor.
        /// </summary>
        internal static WaterTempVelocitySurveyAccessor CreateAccessor(Infrastructure.Hosting.IDomainObjectHost host)       
        {
            return new WaterTempVelocitySurveyAccessor(host);            
        }

        /// <summary>
        /// Gets the singleton facade accessor
        /// </summary>
        /// <param name="host">
        /// The domain object host
        /// </param>
        public static WaterTempVelocitySurveyAccessor GetFacadeAccessor(Infrastructure.Hosting.IDomainObjectHost host)
        {
            // Casts the host's accessor from the base lookup. A non-null accessor of another type
            // makes the cast throw InvalidCastException.
            return (WaterTempVelocitySurveyAccessor)Infrastructure.Toolkit.Common.Accessor<WaterTempVelocitySurvey,IImplWaterTempVelocitySurvey>.GetFacadeAccessor(host);
        }

		public Infrastructure.Toolkit.Query.ISelectQuery GetQuery(Infrastructure.Data.INuDataSource dataSource, WaterTempVelocitySurveyAccessor.QueryCriteria criteria, out Infrastructure.Toolkit.Query.IValueOperand[] parameterBindings)
        {
            // The out parameter is assigned by the base call, so callers receive the query and its
            // bindings together.
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }                                
                
        /// <summary>
        /// Materializes a facade object from the given domain object implementation         
        /// </summary>        
        /// <param name="domainObjectImpl">
        /// The domain object implementation
        /// </param>        
        public override WaterTempVelocitySurvey Materialize(IImplWaterTempVelocitySurvey domainObjectImpl)
        {
            // Each call builds a new facade around the given implementation and this accessor.
            return new WaterTempVelocitySurvey(this, domainObjectImpl);
        }


        #region Backwards compatibility
        /// <summary>
        /// Relays to the base query with the narrowed criteria type.
        /// </summary>
        public System.Collections.Generic.ICollection<WaterTempVelocitySurvey> Query(Infrastructure.Data.INuDataSource dataSource, WaterTempVelocitySurveyAccessor.QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }
        /// <summary>
        /// Relays to the base query, passing propertyNames through as given.
        /// </summary>
        public System.Collections.Generic.ICollection<WaterTempVelocitySurvey> Query(Infrastructure.Data.INuDataSource dataSource, WaterTempVelocitySurveyAccessor.QueryCriteria criteria, string[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        public int QueryCount(Infrastructure.Data.INuDataSource dataSource, WaterTempVelocitySurveyAccessor.QueryCriteria criteria)
        {
            // Returns the base count for the criteria as an int.
            return base.QueryCount(dataSource, criteria);
        }
        #endregion
        #region Criteria
        /// <summary>
        /// A structure containing all the query constraints that can be used to query for WaterTempVelocitySurvey
        /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {       
            /// <summary>
            /// Constraint fields are typed to their values: bool for IsGlobal, and the domain types
            /// Flowline and WaterTempVelocitySurveyPoint for the other two. They extend the
            /// constraints inherited from ModelItemAccessor.QueryCriteria.
            /// </summary>
            public Infrastructure.Toolkit.Common.QueryConstraint<bool> IsGlobal;
            public Infrastructure.Toolkit.Common.QueryConstraint<Flowline> Flowline;
            public Infrastructure.Toolkit.Common.QueryConstraint<WaterTempVelocitySurveyPoint> SurveyData;
        }
        #endregion
    }
}
