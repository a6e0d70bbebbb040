using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Facade accessor for GenericPumpCatalogData
	/// </summary>
	[ExcludeFromCodeCoverage]
	[System.ComponentModel.Description("Facade accessor for GenericPumpCatalogData")]
	public class GenericPumpCatalogDataAccessor : Accessor<GenericPumpCatalogData, IImplGenericPumpCatalogData> 
	{
		/// <summary>
		/// Deletes the specified object and its performance curves from the database.
		/// </summary>
		/// <param name="catalogData">Object to be deleted</param>
		/// <returns>Result of the base accessor's delete.</returns>
		public override bool Delete(GenericPumpCatalogData catalogData) {
			// The curve accessor is resolved from the host registered in the service directory,
			// not from the host this accessor was built with.
			var host = ServiceDirectory.GetService<IDomainObjectHost>();
			var curveDataAccessor = CurveDataAccessor.GetFacadeAccessor(host);

			// The curve collection is read from the record before the transaction opens and is
			// enumerated while its curves are deleted; an empty collection still opens and commits
			// an empty transaction.
			var curveCollection = catalogData.PerformanceCurve;
			// Deleting curves inside one transaction and committing before the base delete means
			// the record is never removed while its curves still exist; if a curve delete throws,
			// the transaction is disposed without Commit and base.Delete is not reached.
			using (var transction = NuDataManager.NewTransaction())
			{
				foreach (var curve in curveCollection)
				{
					// Each curve is locked in this transaction before its delete, so the delete
					// runs against the lock held here.
					transction.Lock(curve);
					curveDataAccessor.Delete(curve);
				}
				transction.Commit();
			}
			// The record's own delete runs after the curve transaction has been committed and is
			// not part of it, so a failure here leaves the curves already gone.
			return base.Delete(catalogData);
		}

		/// <summary>
		/// Object instance created event
		/// </summary>
		public new event EventHandler<DomainObjectEventGroup> Created
		{
			// Forwards to the base event so handlers added through this type and through the base
			// share one invocation list.
			add { base.Created += value; }
			remove { base.Created -= value; }
		}

		/// <summary>
		/// Object instance deleted event
		/// </summary>
		public new event EventHandler<DomainObjectEventGroup> Deleted
		{
			add { base.Deleted += value; }
			remove { base.Deleted -= value; }
		}

		/// <summary>
		/// Object instance changed event
		/// </summary>
		public new event EventHandler<DomainObjectEventGroup> Changed
		{
			add { base.Changed += value; }
			remove { base.Changed -= value; }
		}

        /// <summary>
        /// Construction is private so instances come from CreateAccessor or GetFacadeAccessor, not
        /// from callers directly.
        /// </summary>
        private GenericPumpCatalogDataAccessor(IDomainObjectHost host) : base(host) {}

        /// <summary>
        /// Immediate subtypes accessible through this accessor; there are none.
        /// </summary>
        protected override IList<System.Type> ImmediateSubtypes { get { return new System.Type[] { }; } }

        internal static GenericPumpCatalogDataAccessor CreateAccessor(IDomainObjectHost host) {
            return new GenericPumpCatalogDataAccessor(host);
        }

        #region methods

        /// <summary>
        /// Get facade accessor for use in a hosting environment
        /// </summary>
        public static new GenericPumpCatalogDataAccessor GetFacadeAccessor(IDomainObjectHost host) {
            // The base returns the shared accessor for this domain type; the cast holds only while
            // that accessor is the one produced by CreateAccessor.
            return ((GenericPumpCatalogDataAccessor) (Accessor<GenericPumpCatalogData, IImplGenericPumpCatalogData>.GetFacadeAccessor(host)));
        }

        /// <summary>
        /// Get select query to query this object including its subtype. 
        /// </summary>
        /// <param name="dataSource">Data source</param>
        /// <param name="criteria">Query selection criteria</param>
        /// <param name="parameterBindings">return parameter binding values on teh query</param>
        public new ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings) {
            // Hides the base member to expose the type's own QueryCriteria in the signature; the
            // query and bindings come from the base unchanged.
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>
        /// Materializes an <see cref="IImplGenericPumpCatalogData"/> object.
        /// </summary>
        /// <param name="domainObjectImpl">Object to be materized</param>
        public override GenericPumpCatalogData Materialize(IImplGenericPumpCatalogData domainObjectImpl) {
            // Wraps the implementation object in a new facade bound to this accessor, so each call
            // yields a distinct wrapper.
            return new GenericPumpCatalogData(this, (IDomainObjectImpl) domainObjectImpl);
        }

        /// <summary>
        /// Query <see cref="GenericPumpCatalogData"/> objects meeting some criteria.
        /// </summary>
        /// <param name="dataSource">Data source</param>
        /// <param name="criteria">Query selection criteria</param>
        public new System.Collections.Generic.ICollection<GenericPumpCatalogData> Query(INuDataSource dataSource, QueryCriteria criteria) {
            // Returns the base result as is; the criteria may carry any of the constraints
            // declared below or inherited from the catalog pump criteria.
            return base.Query(dataSource, criteria);
        }

		 /// <summary>
        /// Query <see cref="GenericPumpCatalogData"/> objects meeting some criteria
        /// retrieving only the supplied properties.
        /// </summary>
        /// <param name="dataSource">Data source</param>
        /// <param name="criteria">Query selection criteria</param>
        public new System.Collections.Generic.ICollection<GenericPumpCatalogData> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames) {
            return base.Query(dataSource, criteria, propertyNames);
        }
	   
        /// <summary>
        /// Query database for object SQL COUNT query against this object and subtypes.
        /// </summary>
        /// <param name="dataSource">Data source</param>
        /// <param name="criteria">Query selection criteria</param>
        /// <returns>Return the count of query</returns>
        public new int QueryCount(INuDataSource dataSource, QueryCriteria criteria) {
            // Counts with the same criteria rules as Query, without materializing records.
            return base.QueryCount(dataSource, criteria);
        }

        #endregion methods

        #region Query criteria

        /// <summary>
        /// Query criteria for <see cref="GenericPumpCatalogData"/>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public new partial class QueryCriteria : BaseCatalogPumpDataAccessor.QueryCriteria {
            /// <summary>
            /// Constraints left unset are expected to leave that property unfiltered; the base
            /// constructor sets up the inherited catalog pump constraints.
            /// </summary>
            public QueryCriteria() : base() {}
            /// <summary>
            /// Query constraint.
            /// </summary>
			public QueryConstraint<double> DesignProductionRate;
			/// <summary>
            /// Query constraint.
            /// </summary>
			public QueryConstraint<double> MaxFlowRate;
			/// <summary>
            /// Query constraint.
            /// </summary>
			public QueryConstraint<double> MinFlowRate;
			/// <summary>
            /// Query constraint.
            /// </summary>
			public QueryConstraint<int> NumberStages;
			/// <summary>
            /// Query constraint.
            /// </summary>
			public QueryConstraint<bool> UseViscosityCorrection;
			/// <summary>
            /// Query constraint.
            /// </summary>
			public QueryConstraint<double> GasSeparatorEfficiency;
			/// <summary>
            /// Query constraint.
            /// </summary>
			public QueryConstraint<bool> HasGasSeparator;
			/// <summary>
            /// Query constraint.
            /// </summary>
			public QueryConstraint<int> BaseStages;
			/// <summary>
            /// Query constraint.
            /// </summary>
			public QueryConstraint<double> HeadFactor;
			/// <summary>
            /// Query constraint.
            /// </summary>
			public QueryConstraint<CurveData> PerformanceCurve;
        }

        #endregion Query criteria
	}
}
