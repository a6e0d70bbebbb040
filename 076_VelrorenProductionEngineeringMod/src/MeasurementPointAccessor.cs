namespace Velroren.Production.Engineering.Model.StandardDomain
{
	#region Using clauses

	using System;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq;
	using System.Collections.Generic;
	using System.Collections;


	using Velroren.Production.Engineering.Model.Infrastructure;
	using Velroren.Production.Engineering.Model.Infrastructure.Data;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using NuSystem = Velroren.Production.Engineering.Model.Infrastructure.System;

	#endregion

	//======================================================================
	/**
	 *	Facade accessor for MeasurementPoint.
	 */
	//======================================================================

	[Description("Facade accessor for MeasurementPoint")]
	[ExcludeFromCodeCoverage]
	public class MeasurementPointAccessor
		: Accessor< MeasurementPoint, IImplMeasurementPoint >
	{
		#region Detault and factory constructors

		private MeasurementPointAccessor(IDomainObjectHost host)
			: base(host)
		{}

		protected override IList< Type > ImmediateSubtypes
		{
			get
			{
				Type[] subtypes = new Type[] {
					typeof(Gauge),
					typeof(NodalMeasurementPoint),
				};
				return subtypes;
			}
		}


		internal static MeasurementPointAccessor GetInstance(IDomainObjectHost host)
		{
			return new MeasurementPointAccessor(host);
		}

		#endregion

		//------------------------------------------------------------------
		/**
		 * Gets the facade accessor associated with the given domain object
		 * host.
		 */

		public new static MeasurementPointAccessor GetFacadeAccessor(IDomainObjectHost host)
		{
			return (MeasurementPointAccessor)Accessor< MeasurementPoint,
				IImplMeasurementPoint >.GetFacadeAccessor(host);
		}

		//------------------------------------------------------------------
		/**
		 *	Gets a query suitable for querying the extent of this domain
		 *	type.
		 *
		 * @return Returns the query as an ISelectQuery object.
		 *
		 * @param dataSource The data source to query.
		 *
		 * @param criteria Specifies particular criteria for the returned
		 * query.
		 *
		 * @param parameterBindings Receives an array of any parameterized
		 * value operands used in the query.
		 */

		public ISelectQuery GetQuery(
			INuDataSource dataSource,
			MeasurementPointAccessor.QueryCriteria criteria,
			out IValueOperand[] parameterBindings
			)
		{
			return base.GetQuery( dataSource, criteria, out parameterBindings );
		}

		//------------------------------------------------------------------
		/**
		 * Converts an unmaterialized domain object implementation bridge
		 * instance to a materialized domain object instance.
		 *
		 * @param domainObjectImpl The unmaterialized domain object
		 * bridge instance.
		 */

		public override MeasurementPoint Materialize(
			IImplMeasurementPoint domainObjectImpl
			)
		{
			if( domainObjectImpl.IsGood )
				throw new InvalidOperationException(
					"Defensive Programming Error - Should only be called for bad, null impl" );

			return new NullMeasurementPoint( this, domainObjectImpl );
		}

		//------------------------------------------------------------------
		/**
		 * Queries the extent of this domain object type.
		 *
		 * @return Returns a collection of materialized domain object instances
		 * satisfying the query criteria.
		 *
		 * @param dataSource The data source to query.
		 *
		 * @param criteria Specifies particular criteria for the returned
		 * query.
		 */

		public ICollection< MeasurementPoint > Query(
			INuDataSource dataSource,
			MeasurementPointAccessor.QueryCriteria criteria
			)
		{
			return base.Query( dataSource, criteria );
		}

		//------------------------------------------------------------------
		/**
		 * Queries the extent of this domain object type.
		 *
		 * @return Returns a collection of materialized domain object instances
		 * satisfying the query criteria.
		 *
		 * @param dataSource The data source to query.
		 *
		 * @param criteria Specifies particular criteria for the returned
		 * query.
		 *
		 * @param propertyNames Specifies the names of the properties to be loaded
		 * in the returned objects.
		 */

		public ICollection< MeasurementPoint > Query(
			INuDataSource dataSource,
			MeasurementPointAccessor.QueryCriteria criteria,
			string[] propertyNames
			)
		{
			return base.Query( dataSource, criteria, propertyNames );
		}

		//------------------------------------------------------------------
		/**
		 * Queries the number of instances of this domain object type.
		 *
		 * @return Returns the number of objects that satisfy the criteria.
		 *
		 * @param dataSource The data source to query.
		 *
		 * @param criteria Specifies particular criteria for the returned
		 * query.
		 */

		public int QueryCount(
			INuDataSource dataSource,
			MeasurementPointAccessor.QueryCriteria criteria
			)
		{
			return base.QueryCount( dataSource, criteria );
		}

		public static IEnumerable<EquipmentLocation> PrimeLocation(
			IEnumerable<MeasurementPoint> objects, string[] propertyNames)
		{
			return GetFacadeAccessor(NuSystem.NuSystem.GetService<IDomainObjectHost>())
				.PrimeRelationship(objects, "Location", propertyNames).Cast<EquipmentLocation>();
		}
		#region Query criteria

		[ExcludeFromCodeCoverage]
		public partial class QueryCriteria
			: NamedItemAccessor.QueryCriteria
		{
			public QueryConstraint< bool > ConnectedToStartEquipment;
			public QueryConstraint< WellString > WellString;
			public QueryConstraint< Connection > ConnectionPoint;
			public QueryConstraint< EquipmentLocation > Location;
		}

		#endregion

		//==================================================================
		/**
		 * Specialization class for representing null instances of the
		 * associated NuObject class.
		 */
		//==================================================================

		private class NullMeasurementPoint
			: MeasurementPoint
		{
            #region Default and factory constructors

            [ExcludeFromCodeCoverage]
            public NullMeasurementPoint(
                IFacadeAccessor accessor,
                Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl )
                : base( accessor, domainObjectImpl )
			{}
			#endregion
		}

	}

}
