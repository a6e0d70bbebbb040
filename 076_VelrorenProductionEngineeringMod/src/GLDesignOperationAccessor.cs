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
	/// Facade accessor for GLDesignOperation
	/// </summary>
	[Description("Facade accessor for GLDesignOperation")]
	[ExcludeFromCodeCoverage]
	public class GLDesignOperationAccessor : Accessor<GLDesignOperation, IImplGLDesignOperation>
	{
		/// <summary>
		/// Event triggered after this entity is created for instances of this accessor
		/// </summary>
		public event EventHandler<DomainObjectEventGroup> Created
		{
			// Adding a handler here adds it to the base accessor's Created event, so this event
			// keeps no handler list of its own.
			add { base.Created += value; }
			// Removal must go to the same base event that the add used; otherwise a handler could
			// be subscribed but never unsubscribed.
			remove { base.Created -= value; }
		}

		/// <summary>
		/// Event triggered after this entity is deleted for instances of this accessor
		/// </summary>
		public event EventHandler<DomainObjectEventGroup> Deleted
		{
			// Deleted forwards to the base event in the same way as Created, so subscribers of
			// either the base or this accessor share one list.
			add { base.Deleted += value; }
			remove { base.Deleted -= value; }
		}

		/// <summary>
		/// Event triggered after this entity is changed for instances of this accessor
		/// </summary>
		public event EventHandler<DomainObjectEventGroup> Changed
		{
			// Changed forwards to the base event in the same way as Created and Deleted.
			add { base.Changed += value; }
			remove { base.Changed -= value; }
		}

		/// <summary>
		/// The constructor is private, so code outside this class gets an instance only through
		/// GetInstance or GetFacadeAccessor.
		/// </summary>
		private GLDesignOperationAccessor(IDomainObjectHost host) : base(host)
		{
		}

		/// <summary>
		/// Gets the types of concrete subtypes of <c>GLDesignOperation</c> that exist in the hierarchy
		/// one level lower
		/// </summary>
		protected override IList<Type> ImmediateSubtypes => new Type[] {};

		/// <summary>
		/// Each call builds a new accessor for the given host; nothing is cached here, so repeated
		/// calls give distinct instances.
		/// </summary>
		static internal GLDesignOperationAccessor GetInstance(IDomainObjectHost host) => new GLDesignOperationAccessor(host);

		/// <summary>
		/// Return a GLDesignOperationAccessor instance object using a Host.
		/// </summary>
		/// <param name="host">Domain Object Host</param>
		public static new GLDesignOperationAccessor GetFacadeAccessor(IDomainObjectHost host) => (GLDesignOperationAccessor)Accessor<GLDesignOperation, IImplGLDesignOperation>.GetFacadeAccessor(host);

		/// <summary>
		/// Gets a <c>ISelectQuery</c> to facilitate query
		/// </summary>
		/// <param name="dataSource">data source</param>
		/// <param name="criteria">Query criteria</param>
		/// <param name="parameterBindings">array that will be populated with the bind parameters, according to the order according of the query construct</param>
		public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings) => base.GetQuery(dataSource, criteria, out parameterBindings);

		/// <summary>
		/// Materializes the GLDesignOperation given its implementation object from Infrastructure.
		/// </summary>
		public override GLDesignOperation Materialize(IImplGLDesignOperation domainObjectImpl) => new GLDesignOperation(this, domainObjectImpl);

		/// <summary>
		/// Typing the criteria as this accessor's nested QueryCriteria means callers must pass that
		/// type or a subclass of it; the query itself is run by the base Accessor.
		/// </summary>
		public ICollection<GLDesignOperation> Query(INuDataSource dataSource, QueryCriteria criteria) => base.Query(dataSource, criteria);

		/// <summary>
		/// This works the same as the two-argument overload, except that propertyNames is passed
		/// unchanged to the base Query.
		/// </summary>
		public ICollection<GLDesignOperation> Query(INuDataSource dataSource, QueryCriteria criteria, string[] propertyNames) => base.Query(dataSource, criteria, propertyNames);

		/// <summary>
		/// Because it takes the same criteria type as Query, one criteria object can be used both
		/// to count results and to fetch them.
		/// </summary>
		public int QueryCount(INuDataSource dataSource, QueryCriteria criteria) => base.QueryCount(dataSource, criteria);

		#region QueryCriteria

		[ExcludeFromCodeCoverage]
		public partial class QueryCriteria : SingleBranchOperationAccessor.QueryCriteria
		{
			/// <summary>
			/// Each field is a public QueryConstraint whose type argument is the type of value it
			/// constrains; the class is partial, so more constraints may be declared in other
			/// parts.
			/// </summary>
			public QueryConstraint<double> OutletPressure;
			public QueryConstraint<double> MaxInjectonTVD;
			public QueryConstraint<double> LiquidLevelTop;
			public QueryConstraint<double> KickoffPressure;
			public QueryConstraint<double> OperatingInjPressure;
			public QueryConstraint<double> UnloadingProdPressure;
			public QueryConstraint<double> OperatingProdPressure;
			public QueryConstraint<double> TargetInjectionRate;
			public QueryConstraint<double> SurfaceGasTemperature;
			public QueryConstraint<double> GasSpecificGravity;
			public QueryConstraint<double> UnloadingGradient;
			public QueryConstraint<double> MinValveSpacing;
			public QueryConstraint<double> MinValveInjectionDP;
			public QueryConstraint<double> MinUnloadingLiqRate;
			public QueryConstraint<double> BracketingSpacing;
			/// <summary>
			/// This constraint and the other bool fields below compare true or false values rather
			/// than numeric ranges.
			/// </summary>
			public QueryConstraint<bool> UseBracketingOption;
			public QueryConstraint<double> LiquidProdRate;
			public QueryConstraint<double> PressureDrop;
			public QueryConstraint<double> LoadingDP;
			public QueryConstraint<double> SurfaceClosePD;
			public QueryConstraint<double> MinSurfaceClosePD;
			public QueryConstraint<double> LocatingDpValve;
			/// <summary>
			/// The doubles from OutletPressure through DischargeCoefficient are separate
			/// constraints, and each is set on its own.
			/// </summary>
			public QueryConstraint<double> TransferFactorpProd;
			public QueryConstraint<double> TransferFactorpProdpInj;
			public QueryConstraint<double> SubtractPFromPtro;
			public QueryConstraint<double> TestRackTemperature;
			public QueryConstraint<double> OperatingValveDP;
			public QueryConstraint<double> SurfaceOffsetDP;
			public QueryConstraint<double> SurfaceOffset;
			public QueryConstraint<double> DischargeCoefficient;
			/// <summary>
			/// The fields from here through TransferGradientDPType are constrained by enum values;
			/// TopUnloadingTempType and OtherUnloadingTempType share the UnloadingTempType enum but
			/// remain independent constraints.
			/// </summary>
			public QueryConstraint<TransferFactorType> TransferFactorType;
			public QueryConstraint<TransferGradientType> TransferGradientType;
			public QueryConstraint<DesignSpacingType> DesignSpacingType;
			public QueryConstraint<DesignMethodType> DesignMethodType;
			public QueryConstraint<UnloadingTempType> TopUnloadingTempType;
			public QueryConstraint<UnloadingTempType> OtherUnloadingTempType;
			public QueryConstraint<PressureGradientType> PressureGradientType;
			public QueryConstraint<ProdPressureCurveType> ProdPressCurveType;
			public QueryConstraint<SolutionPointType> SolutionPointType;
			public QueryConstraint<TopValveLocationType> TopValveLocationType;
			public QueryConstraint<OperatingValvesType> OperatingValvesType;
			public QueryConstraint<NitrogenTemperatureCorrectionType> NitrogenCorrectionType;
			public QueryConstraint<TreatTransferGradientType> TreatTransferGradientType;
			public QueryConstraint<TransferGradientDPType> TransferGradientDPType;
			/// <summary>
			/// String constraints start here and are interleaved with double and bool constraints
			/// down to DesignEngineer.
			/// </summary>
			public QueryConstraint<string> Manufacturer;
			public QueryConstraint<string> Series;
			public QueryConstraint<string> OperatingValveSeries;
			public QueryConstraint<string> ValveType;
			/// <summary>
			/// ValveSize and PortSize are double constraints placed among the string ones, so their
			/// type has to be checked field by field.
			/// </summary>
			public QueryConstraint<double> ValveSize;
			public QueryConstraint<double> PortSize;
			public QueryConstraint<double> MinPortDiamaeter;
			public QueryConstraint<bool> WellAbsorbsFluid;
			public QueryConstraint<bool> OverrideOrificeCd;
			public QueryConstraint<bool> OrificeAtOpValveLoc;
			/// <summary>
			/// Company through DesignEngineer are string constraints, like the valve fields above.
			/// </summary>
			public QueryConstraint<string> Company;
			public QueryConstraint<string> Department;
			public QueryConstraint<string> Field;
			public QueryConstraint<string> WellName;
			public QueryConstraint<string> DesignEngineer;
			/// <summary>
			/// ReportDate is the only DateTime constraint in this criteria class.
			/// </summary>
			public QueryConstraint<DateTime> ReportDate;
		}
		#endregion / QueryCriteria
	}
}
#pragma warning restore 1591
