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
	/// Facade accessor for GLDipOperation
	/// </summary>
	[Description("Facade accessor for GLDipOperation")]
	[ExcludeFromCodeCoverage]
	public class GLDipOperationAccessor : Accessor<GLDipOperation, IImplGLDipOperation>
	{
		/// <summary>
		/// Event triggered after this entity is created for instances of this accessor
		/// </summary>
		public event EventHandler<DomainObjectEventGroup> Created
		{
			// Forwards to the base accessor's event; the base holds the subscription and raises
			// it.
			add { base.Created += value; }
			remove { base.Created -= value; }
		}

		/// <summary>
		/// Event triggered after this entity is deleted for instances of this accessor
		/// </summary>
		public event EventHandler<DomainObjectEventGroup> Deleted
		{
			// Same forwarding as Created.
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
		/// Private: construction goes through GetInstance, which is internal to this assembly.
		/// </summary>
		private GLDipOperationAccessor(IDomainObjectHost host) : base(host)
		{
		}

		/// <summary>
		/// Gets the types of concrete subtypes of <c>GLDipOperation</c> that exist in the hierarchy
		/// one level lower
		/// </summary>
		protected override IList<Type> ImmediateSubtypes => new Type[] {};

		/// <summary>
		/// Returns a new accessor on each call rather than the one the host shares through
		/// GetFacadeAccessor.
		/// </summary>
		static internal GLDipOperationAccessor GetInstance(IDomainObjectHost host) => new GLDipOperationAccessor(host);

		/// <summary>
		/// Return a GLDipOperationAccessor instance object using a Host.
		/// </summary>
		/// <param name="host">Domain Object Host</param>
		public static new GLDipOperationAccessor GetFacadeAccessor(IDomainObjectHost host) => (GLDipOperationAccessor)Accessor<GLDipOperation, IImplGLDipOperation>.GetFacadeAccessor(host);

		/// <summary>
		/// Gets a <c>ISelectQuery</c> to facilitate query
		/// </summary>
		/// <param name="dataSource">data source</param>
		/// <param name="criteria">Query criteria</param>
		/// <param name="parameterBindings">array that will be populated with the bind parameters, according to the order according of the query construct</param>
		public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings) => base.GetQuery(dataSource, criteria, out parameterBindings);

		/// <summary>
		/// Materializes the GLDipOperation given its implementation object from Infrastructure.
		/// </summary>
		public override GLDipOperation Materialize(IImplGLDipOperation domainObjectImpl) => new GLDipOperation(this, domainObjectImpl);

		/// <summary>
		/// Narrows the base query to GLDipOperation criteria.
		/// </summary>
		public ICollection<GLDipOperation> Query(INuDataSource dataSource, QueryCriteria criteria) => base.Query(dataSource, criteria);

		/// <summary>
		/// The propertyNames overload passes the property selection to the base unchanged.
		/// </summary>
		public ICollection<GLDipOperation> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames) => base.Query(dataSource, criteria, propertyNames);

		/// <summary>
		/// Shares the criteria type with Query, so the count and the results line up for the same
		/// filter.
		/// </summary>
		public int QueryCount(INuDataSource dataSource, QueryCriteria criteria) => base.QueryCount(dataSource, criteria);

		#region QueryCriteria

		/// <summary>
		/// Adds the depth-operation filters to the inherited single-branch operation criteria.
		/// </summary>
		[ExcludeFromCodeCoverage]
		public partial class QueryCriteria : SingleBranchOperationAccessor.QueryCriteria
		{
			/// <summary>
			/// The fields reuse names and types from the design criteria, but this is a separate
			/// class, so a design criteria object cannot be passed here.
			/// </summary>
			public QueryConstraint<double> OutletPressure;
			public QueryConstraint<SolutionPointType> SolutionPointType;
			public QueryConstraint<double> OperatingInjPressure;
			public QueryConstraint<double> SurfaceGasTemperature;
			public QueryConstraint<double> TargetInjectionRate;
			public QueryConstraint<double> GasSpecificGravity;
			public QueryConstraint<PressureGradientType> PressureGradientType;
			/// <summary>
			/// Spelled as in the design criteria; the field name must match the stored property
			/// name.
			/// </summary>
			public QueryConstraint<double> MaxInjectonTVD;
			public QueryConstraint<bool> UseBracketingOption;
			public QueryConstraint<double> MinValveInjectionDP;
			public QueryConstraint<double> LiquidProdRate;
			public QueryConstraint<DesignSpacingType> DesignSpacingType;
			public QueryConstraint<NitrogenTemperatureCorrectionType> NitrogenCorrectionType;
		}
		#endregion / QueryCriteria
	}
}
#pragma warning restore 1591
