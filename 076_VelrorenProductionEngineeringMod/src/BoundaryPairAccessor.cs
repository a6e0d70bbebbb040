using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Facade accessor for BoundaryPair
	/// </summary>
	[Description(@"Facade accessor for BoundaryPair")]
	[ExcludeFromCodeCoverage]
	public partial class BoundaryPairAccessor
		: Accessor<BoundaryPair, IImplBoundaryPair>
	{
		#region Class QueryCriteria

		/// <summary>
		/// Query criteria class for BoundaryPair
		/// </summary>
		[ExcludeFromCodeCoverage]
		public partial class QueryCriteria
			: NamedItemAccessor.QueryCriteria
		{
			#region Fields

			/// <summary>
			/// The UsePQCurve property value constraint to use in the query
			/// </summary>
			public QueryConstraint<System.Boolean> UsePQCurve;
			/// <summary>
			/// The UseGasRatio property value constraint to use in the query
			/// </summary>
			public QueryConstraint<Velroren.Production.Engineering.Model.StandardDomain.GasOilRatioType> UseGasRatio;
			/// <summary>
			/// The UseWaterRatio property value constraint to use in the query
			/// </summary>
			public QueryConstraint<Velroren.Production.Engineering.Model.StandardDomain.GasWaterRatioType> UseWaterRatio;
			/// <summary>
			/// The IsSurfaceCondition property value constraint to use in the query
			/// </summary>
			public QueryConstraint<System.Boolean> IsSurfaceCondition;
			/// <summary>
			/// The Temperature property value constraint to use in the query
			/// </summary>
			public QueryConstraint<System.Double> Temperature;
			/// <summary>
			/// The Pressure property value constraint to use in the query
			/// </summary>
			public QueryConstraint<System.Double> Pressure;
			/// <summary>
			/// The GasFlowRate property value constraint to use in the query
			/// </summary>
			public QueryConstraint<System.Double> GasFlowRate;
			/// <summary>
			/// The LiquidFlowRate property value constraint to use in the query
			/// </summary>
			public QueryConstraint<System.Double> LiquidFlowRate;
			/// <summary>
			/// The MassFlowRate property value constraint to use in the query
			/// </summary>
			public QueryConstraint<System.Double> MassFlowRate;
			/// <summary>
			/// The GOR property value constraint to use in the query
			/// </summary>
			public QueryConstraint<System.Double> GOR;
			/// <summary>
			/// The OGR property value constraint to use in the query
			/// </summary>
			public QueryConstraint<System.Double> OGR;
			/// <summary>
			/// The GLR property value constraint to use in the query
			/// </summary>
			public QueryConstraint<System.Double> GLR;
			/// <summary>
			/// The LGR property value constraint to use in the query
			/// </summary>
			public QueryConstraint<System.Double> LGR;
			/// <summary>
			/// The WaterCut property value constraint to use in the query
			/// </summary>
			public QueryConstraint<System.Double> WaterCut;
			/// <summary>
			/// The GWR property value constraint to use in the query
			/// </summary>
			public QueryConstraint<System.Double> GWR;
			/// <summary>
			/// The WGR property value constraint to use in the query
			/// </summary>
			public QueryConstraint<System.Double> WGR;
			/// <summary>
			/// The FlowRateType property value constraint to use in the query
			/// </summary>
			public QueryConstraint<Velroren.Production.Engineering.Model.StandardDomain.FlowRateType> FlowRateType;
			/// <summary>
			/// The CompletionName property value constraint to use in the query
			/// </summary>
			public QueryConstraint<System.String> CompletionName;
			/// <summary>
			/// The IsBottomCompletion property value constraint to use in the query
			/// </summary>
			public QueryConstraint<System.Boolean> IsBottomCompletion;
			/// <summary>
			/// The CasingHeadPressure property value constraint to use in the query
			/// </summary>
			public QueryConstraint<System.Double> CasingHeadPressure;
			/// <summary>
			/// The LiquidLevel property value constraint to use in the query
			/// </summary>
			public QueryConstraint<System.Double> LiquidLevel;
			/// <summary>
			/// The InjectionRate property value constraint to use in the query
			/// </summary>
			public QueryConstraint<System.Double> InjectionRate;
			/// <summary>
			/// The ESPOperatingFrequency property value constraint to use in the query
			/// </summary>
			public QueryConstraint<System.Double> ESPOperatingFrequency;
			/// <summary>
			/// The PCPOperatingSpeed property value constraint to use in the query
			/// </summary>
			public QueryConstraint<System.Double> PCPOperatingSpeed;
			/// <summary>
			/// The BeanSize property value constraint to use in the query
			/// </summary>
			public QueryConstraint<System.Double> BeanSize;
			/// <summary>
			/// The LastChanged property value constraint to use in the query
			/// </summary>
			public QueryConstraint<System.DateTime> LastChanged;
			/// <summary>
			/// Pressure flow direction
			/// </summary>
			public QueryConstraint<Velroren.Production.Engineering.Model.StandardDomain.FlowDirectionType> FlowDirectionType;
			/// <summary>
			/// The Operation property value constraint to use in the query
			/// </summary>
			public QueryConstraint<Velroren.Production.Engineering.Model.StandardDomain.Operation> Operation;
			/// <summary>
			/// The BoundaryNode property value constraint to use in the query
			/// </summary>
			public QueryConstraint<Velroren.Production.Engineering.Model.StandardDomain.NamedItem> BoundaryNode;
			/// <summary>
			/// The WellStreamNode property value constraint to use in the query
			/// </summary>
			public QueryConstraint<Velroren.Production.Engineering.Model.StandardDomain.Source> WellStreamNode;

			#endregion

			#region Constructors

			/// <summary>
			/// Initializes a new instance of the <see cref="QueryCriteria"/> class.
			/// </summary>
			public QueryCriteria()
			{
			}

			#endregion
		}

		#endregion

		#region Public methods

		#region From BoundaryPairAccessor

		/// <summary>
		/// Helper method to prime the relationship results
		/// </summary>
		/// <param name="objects"> The domain objects of interest</param>
		/// <param name="propertyNames">
		/// The property ids of the relationships to be queried. If it is null, all the relationship will be queried.
		/// </param>
		/// <returns> All the related domain objects</returns>
		public static IEnumerable<Velroren.Production.Engineering.Model.StandardDomain.NamedItem> PrimeBoundaryNode(IEnumerable<Velroren.Production.Engineering.Model.StandardDomain.BoundaryPair> objects, string [] propertyNames)
		{
            return (GetFacadeAccessor(NuSystem.GetService<IDomainObjectHost>()).
				PrimeRelationship(objects, JetBrains.Annotations.dh17u8.mf5ztghr("\x0012", 28841), propertyNames)).
				        Cast<Velroren.Production.Engineering.Model.StandardDomain.NamedItem>();
		}

		/// <summary>
		/// Object deleting facade method.
		/// </summary>
		/// <param name="obj"> </param>
		public override bool Delete(Velroren.Production.Engineering.Model.StandardDomain.BoundaryPair obj)
		{
			return base.Delete(obj);
		}

		#endregion

		#endregion

		#region Events

		/// <summary>
		/// Notify objects created
		/// </summary>
		public event EventHandler<DomainObjectEventGroup> Created
		{
			add { base.Created += value; }
			remove { base.Created -= value; }
		}

		/// <summary>
		/// Notify objects deleted
		/// </summary>
		public event EventHandler<DomainObjectEventGroup> Deleted
		{
			add { base.Deleted += value; }
			remove { base.Deleted -= value; }
		}

		/// <summary>
		/// Notify objects changed
		/// </summary>
		public event EventHandler<DomainObjectEventGroup> Changed
		{
			add { base.Changed += value; }
			remove { base.Changed -= value; }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of <see cref="BoundaryPairAccessor"/>.
		/// </summary>
		/// <param name="host">Domain object host</param>
		private BoundaryPairAccessor(IDomainObjectHost host)
			: base(host)
		{
		}

		#endregion
		
		#region Internal and private methods

		internal static BoundaryPairAccessor CreateAccessor(IDomainObjectHost host)
		{
			return new BoundaryPairAccessor(host);
		}

		#endregion
		
		#region Properties

		/// <summary>None</summary>
		protected override IList<Type> ImmediateSubtypes
		{
			get { return new Type[0]; }
		}

		#endregion

		#region ICustomizableFacadeAccessor support

		/// <summary>
		/// Create a new accessor instance
		/// </summary>
		/// <param name="host"></param>
		/// <returns></returns>
		public new static BoundaryPairAccessor GetFacadeAccessor(IDomainObjectHost host)
		{
			return ((BoundaryPairAccessor) (Accessor<BoundaryPair, IImplBoundaryPair>.GetFacadeAccessor(host)));
		}

		/// <summary>
		/// Gets the query expression
		/// </summary>
		/// <param name="dataSource">The data source</param>
		/// <param name="criteria">The query criteria</param>
		/// <param name="parameterBindings">The parameters to bind to the query expression</param>
		/// <returns>The query expression</returns>
		public new ISelectQuery GetQuery(INuDataSource dataSource, BoundaryPairAccessor.QueryCriteria criteria, out IValueOperand[] parameterBindings)
		{
			return (ISelectQuery) base.GetQuery(dataSource, criteria, out parameterBindings);
		}

		/// <summary>
		/// Materialize a new domain object from impl object
		/// </summary>
		/// <param name="domainObjectImpl">Implementation object</param>
		/// <returns>A corresponding domain object</returns>
		public override BoundaryPair Materialize(IImplBoundaryPair domainObjectImpl)
		{
			return new BoundaryPair(this, domainObjectImpl);
		}

		/// <summary>
		/// Query the data source by the query criteria
		/// </summary>
		/// <param name="dataSource">The data source to query</param>
		/// <param name="criteria">The query criteria</param>
		/// <returns>Query results</returns>
		public new ICollection<BoundaryPair> Query(INuDataSource dataSource, BoundaryPairAccessor.QueryCriteria criteria)
		{
			return (ICollection<BoundaryPair>) base.Query(dataSource, criteria);
		}

		/// <summary>
		/// Query the data source by the query criteria
		/// </summary>
		/// <param name="dataSource">The data source to query</param>
		/// <param name="criteria">The query criteria</param>
		/// <param name="propertyNames">Specifies the reference properties to be included in the query results</param>
		/// <returns>Query results</returns>
		public new ICollection<BoundaryPair> Query(INuDataSource dataSource, BoundaryPairAccessor.QueryCriteria criteria, string[] propertyNames)
		{
			return (ICollection<BoundaryPair>) base.Query(dataSource, criteria, propertyNames);
		}

		/// <summary>
		/// Query the result count from the data source by the query criteria
		/// </summary>
		/// <param name="dataSource">The data source to query</param>
		/// <param name="criteria">The query criteria</param>
		/// <returns>The count of the query results</returns>
		public new int QueryCount(INuDataSource dataSource, BoundaryPairAccessor.QueryCriteria criteria)
		{
			return base.QueryCount(dataSource, criteria);
		}

		#endregion
	}
}
