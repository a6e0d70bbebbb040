#pragma warning disable 1591

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using global::System;
	using global::System.ComponentModel;
	using global::System.Diagnostics;
	using global::System.Diagnostics.CodeAnalysis;
	using global::System.Collections;
	using global::System.Collections.Generic;
	using global::Velroren.Production.Engineering.Model.Infrastructure;
	using global::Velroren.Production.Engineering.Model.Infrastructure.Hosting;
	using global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
	using global::Velroren.Production.Engineering.Model.Infrastructure.Data;
	using global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

	/// <summary>
	/// Facade accessor for GLDiagnosticsOperation
	/// </summary>
	[Description("Facade accessor for GLDiagnosticsOperation")]
	[ExcludeFromCodeCoverage]
	public class GLDiagnosticsOperationAccessor : Accessor<GLDiagnosticsOperation, IImplGLDiagnosticsOperation>
	{
		/// <summary>
		/// Event triggered after this entity is created for instances of this accessor
		/// </summary>
		public event EventHandler<DomainObjectEventGroup> Created
		{
			// Forwards to the base accessor's event, so the subscription is held and raised by the
			// base.
			add { base.Created += value; }
			remove { base.Created -= value; }
		}

		/// <summary>
		/// Event triggered after this entity is deleted for instances of this accessor
		/// </summary>
		public event EventHandler<DomainObjectEventGroup> Deleted
		{
			// Same forwarding as Created; removal must go through this accessor or the base to
			// detach.
			add { base.Deleted += value; }
			remove { base.Deleted -= value; }
		}

		/// <summary>
		/// Event triggered after this entity is changed for instances of this accessor
		/// </summary>
		public event EventHandler<DomainObjectEventGroup> Changed
		{
			// Same forwarding as Created.
			add { base.Changed += value; }
			remove { base.Changed -= value; }
		}

		/// <summary>
		/// Private constructor: instances come only from GetInstance or GetFacadeAccessor.
		/// </summary>
		private GLDiagnosticsOperationAccessor(IDomainObjectHost host) : base(host)
		{
		}

		/// <summary>
		/// Gets the types of concrete subtypes of <c>GLDiagnosticsOperation</c> that exist in the hierarchy
		/// one level lower
		/// </summary>
		protected override IList<Type> ImmediateSubtypes => new Type[] {};

		/// <summary>
		/// Returns a new accessor on every call; it is internal, so only this assembly can create
		/// accessors directly.
		/// </summary>
		static internal GLDiagnosticsOperationAccessor GetInstance(IDomainObjectHost host) => new GLDiagnosticsOperationAccessor(host);

		/// <summary>
		/// Return a GLDiagnosticsOperationAccessor instance object using a Host.
		/// </summary>
		/// <param name="host">Domain Object Host</param>
		public static new GLDiagnosticsOperationAccessor GetFacadeAccessor(IDomainObjectHost host) => (GLDiagnosticsOperationAccessor)Accessor<GLDiagnosticsOperation, IImplGLDiagnosticsOperation>.GetFacadeAccessor(host);

		/// <summary>
		/// Gets a <c>ISelectQuery</c> to facilitate query
		/// </summary>
		/// <param name="dataSource">data source</param>
		/// <param name="criteria">Query criteria</param>
		/// <param name="parameterBindings">array that will be populated with the bind parameters, according to the order according of the query construct</param>
		public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings) => base.GetQuery(dataSource, criteria, out parameterBindings);

		/// <summary>
		/// Materializes the GLDiagnosticsOperation given its implementation object from Infrastructure.
		/// </summary>
		public override GLDiagnosticsOperation Materialize(IImplGLDiagnosticsOperation domainObjectImpl) => new GLDiagnosticsOperation(this, domainObjectImpl);

		/// <summary>
		/// Accepts only this accessor's QueryCriteria, so filters meant for design or depth
		/// operations are rejected at compile time.
		/// </summary>
		public ICollection<GLDiagnosticsOperation> Query(INuDataSource dataSource, QueryCriteria criteria) => base.Query(dataSource, criteria);

		/// <summary>
		/// The propertyNames overload passes the property selection to the base unchanged.
		/// </summary>
		public ICollection<GLDiagnosticsOperation> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames) => base.Query(dataSource, criteria, propertyNames);

		/// <summary>
		/// Uses the same criteria type as Query, so a count matches what Query would return for the
		/// same filter.
		/// </summary>
		public int QueryCount(INuDataSource dataSource, QueryCriteria criteria) => base.QueryCount(dataSource, criteria);

		#region QueryCriteria

		/// <summary>
		/// Adds the diagnostics-specific filters to the inherited single-branch operation criteria.
		/// </summary>
		[ExcludeFromCodeCoverage]
		public partial class QueryCriteria : SingleBranchOperationAccessor.QueryCriteria
		{
			/// <summary>
			/// Each field filters the property of the same name. It is a smaller set than the
			/// design criteria, and SurfaceGasPressure appears here but not in the design criteria.
			/// </summary>
			public QueryConstraint<double> OutletPressure;
			public QueryConstraint<double> SurfaceGasTemperature;
			public QueryConstraint<double> SurfaceGasPressure;
			public QueryConstraint<double> TargetInjectionRate;
			public QueryConstraint<double> GasSpecificGravity;
			public QueryConstraint<double> MinValveInjectionDP;
			/// <summary>
			/// Enum constraints for the diagnostics mode, the throttling option and the gradient
			/// type.
			/// </summary>
			public QueryConstraint<GLDiagnosticType> DiagnosticsType;
			public QueryConstraint<Throttling> ThrottlingOption;
			public QueryConstraint<PressureGradientType> PressureGradientType;
		}
		#endregion / QueryCriteria
	}
}
#pragma warning restore 1591
