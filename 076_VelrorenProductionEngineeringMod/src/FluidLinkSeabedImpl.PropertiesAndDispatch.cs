/*
 * Stores a seabed fluid link's settings as named fields on its root data part and builds the
 * database queries that read those fields back. Every property getter reads from GetRootPart().
 * Every setter first calls GetRootPart with CreateOrUpdate, so writing a value also creates the
 * root part when it is missing. Flags are kept as integers, ratio choices as strings, and
 * measurements as doubles. Static dispatchers hand deletion events to instance handlers, and three
 * static builders keep their queries cached in fields that are tied to the model they were built
 * against.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using Velroren.Production.Common.Diagnostics;

	using Velroren.Production.Engineering.Model.Infrastructure.Data;
	using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

	using System.Data.Common;
	using System.Diagnostics.CodeAnalysis;

	public abstract partial class FluidLinkSeabedImpl
	{
		#region document definition

		/// <summary>
		/// A new StringDataModelType is built on every access from the type name that
		/// ObjectId.TypeNameOf derives from DurableId, so callers should not expect the same
		/// instance each time.
		/// </summary>
		public override IDataModelType RootModelType { get { return new StringDataModelType(ObjectId.TypeNameOf(DurableId)); } }

		/// <summary>
		/// Gets a value indicating whether the fluid link is taking its values from fluid overrides or from its referenced fluid
		/// </summary>
		public bool UseFluidOverrides
		{
			// Any stored integer other than 0 reads as true, so a value of 2 written by other code
			// still counts as on; the setter below only ever writes 1 or 0.
			get { return GetInt(GetRootPart(), "USE_FLUID_OVERRIDES") != 0; }
			// CreateOrUpdate makes sure the root part exists before the write, whereas the
			// getter's plain GetRootPart() call does not request creation.
			set { PutInt(GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateOrUpdate), "USE_FLUID_OVERRIDES", value ? 1 : 0, false); }
		}

		/// <summary>
		/// Gets or sets a flag indicating whether X0 data points should be included in the model
		/// </summary>
		public bool UseTestData
		{
			// Uses the same 0/1 integer encoding as UseFluidOverrides, with nonzero read back as
			// true.
			get { return GetInt(GetRootPart(), "USE_TEST_DATA") != 0; }
			set { PutInt(GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateOrUpdate), "USE_TEST_DATA", value ? 1 : 0, false); }
		}

		/// <summary>
		/// Indicates if overrides are initialized
		/// </summary>
		public bool OverridesInitialized
		{
			// Encoded the same way as the other flags; unlike them, OVERRIDES_INITIALIZED is not
			// among the columns that GetFluidLinkSeabedQuery__FLUID_LINK_ID selects.
			get { return GetInt(GetRootPart(), "OVERRIDES_INITIALIZED") != 0; }
			set { PutInt(GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateOrUpdate), "OVERRIDES_INITIALIZED", value ? 1 : 0, false); }
		}

		/// <summary>
		/// Gets a value indicating how this FluidLink defines its WGR value.
		/// For example, as an Override, or a referenced Fluid's GLR
		/// </summary>
		public GasWaterRatioType UseWaterRatio
		{
			// The field holds text, and ConvertToGasWaterRatioType maps it back to the enum, so
			// the stored string must stay in the form that ConvertToString produces in the setter.
			get { return ConvertToGasWaterRatioType(this.GetString(GetRootPart(), "USE_WATER_RATIO")); }
			// The value is written as the string from ConvertToString, so the getter and setter
			// rely on these two conversions round-tripping.
			set { PutString(GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateOrUpdate), "USE_WATER_RATIO", ConvertToString(value), false, 64); }
		}

		/// <summary>
		/// Gets a value indicating how this FluidLink defines its GLR value.
		/// For example, as an Override, or a referenced Fluid's GLR
		/// </summary>
		public GasOilRatioType UseGasRatio
		{
			// Like UseWaterRatio, this maps a stored string through ConvertToGasOilRatioType, so
			// renaming enum members or strings on one side breaks reading values already saved.
			get { return ConvertToGasOilRatioType(this.GetString(GetRootPart(), "USE_GAS_RATIO")); }
			set { PutString(GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateOrUpdate), "USE_GAS_RATIO", ConvertToString(value), false, 64); }
		}

		/// <summary>
		/// Gets a value indicating whether X0 coning data should be modelled via modifier
		/// </summary>
		public bool UseConingData
		{
			// Stored in the USE_CONING field, not a field named after the property, which matters
			// when matching it to the query column lists below.
			get { return GetInt(GetRootPart(), "USE_CONING") != 0; }
			set { PutInt(GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateOrUpdate), "USE_CONING", value ? 1 : 0, false); }
		}

		/// <summary>
		/// The UnitMeasurement attribute tags the quantity kind as Pressure, while the accessor
		/// itself stores and returns the raw double without any conversion.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Pressure")]
		public double ReservoirPressure
		{
			get { return GetDouble(GetRootPart(), "RESERVOIR_PRESSURE"); }
			set { PutDouble(GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateOrUpdate), "RESERVOIR_PRESSURE", value, false); }
		}

		/// <summary>
		/// Tagged as Temperature and, like ReservoirPressure, passed through to the
		/// RESERVOIR_TEMPERATURE field unchanged.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Temperature")]
		public double ReservoirTemperature
		{
			get { return GetDouble(GetRootPart(), "RESERVOIR_TEMPERATURE"); }
			set { PutDouble(GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateOrUpdate), "RESERVOIR_TEMPERATURE", value, false); }
		}

		/// <summary>
		/// The water cut
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Water_Cut")]
		public double WaterCut
		{
			// An unset field is returned by GetDouble as whatever that method yields for missing
			// data; nothing here substitutes a default.
			get { return GetDouble(GetRootPart(), "WATER_CUT"); }
			set { PutDouble(GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateOrUpdate), "WATER_CUT", value, false); }
		}

		/// <summary>
		/// The water-gas ratio
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Liquid_To_Gas_Ratio")]
		public double WGR
		{
			// The property name, the field name and the query column all use the same name, WGR.
			get { return GetDouble(GetRootPart(), "WGR"); }
			set { PutDouble(GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateOrUpdate), "WGR", value, false); }
		}
		#endregion

		#region relationships

		/// <summary>
		/// The collection is not stored on the root part; it comes from completionTestPointsCache.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Cached]
		public IDomainObjectCollection<IImplCompletionTestPoint> TestData
		{
			// AquireCompletionTestPoints is passed as a delegate rather than called, so when
			// loading happens is left to the cache's Get.
			get { return completionTestPointsCache.Get(AquireCompletionTestPoints); }
		}
		#endregion

		#region event dispatching

		/// <summary>
		/// Each dispatcher is static and takes its instance from args.TargetObject, so a target
		/// that is not a FluidLinkSeabedImpl throws InvalidCastException at the cast. Every
		/// dispatcher forwards only the deleted object and passes null as the second argument.
		/// </summary>
		static private void DispatchTestDataDeleted(object sender, ObjectDeletedDispatchedEventArgs args) { ((FluidLinkSeabedImpl)args.TargetObject).OnTestDataDeleted(args.DeletedObject, null); }

		/// <summary>
		/// Follows the same pattern as DispatchTestDataDeleted and routes to
		/// OnRelationship2Deleted.
		/// </summary>
		static private void DispatchRelationship2Deleted(object sender, ObjectDeletedDispatchedEventArgs args) { ((FluidLinkSeabedImpl)args.TargetObject).OnRelationship2Deleted(args.DeletedObject, null); }

		static private void DispatchRelationship3Deleted(object sender, ObjectDeletedDispatchedEventArgs args) { ((FluidLinkSeabedImpl)args.TargetObject).OnRelationship3Deleted(args.DeletedObject, null); }

		static private void DispatchRelationship4Deleted(object sender, ObjectDeletedDispatchedEventArgs args) { ((FluidLinkSeabedImpl)args.TargetObject).OnRelationship4Deleted(args.DeletedObject, null); }

		static private void DispatchRelationship5Deleted(object sender, ObjectDeletedDispatchedEventArgs args) { ((FluidLinkSeabedImpl)args.TargetObject).OnRelationship5Deleted(args.DeletedObject, null); }

		static private void DispatchRelationship6Deleted(object sender, ObjectDeletedDispatchedEventArgs args) { ((FluidLinkSeabedImpl)args.TargetObject).OnRelationship6Deleted(args.DeletedObject, null); }

		/// <summary>
		/// The last of the seven dispatchers; any new relationship needs its own static method of
		/// this shape.
		/// </summary>
		static private void DispatchRelationship7Deleted(object sender, ObjectDeletedDispatchedEventArgs args) { ((FluidLinkSeabedImpl)args.TargetObject).OnRelationship7Deleted(args.DeletedObject, null); }

		#endregion

		#region queries

		/// <summary>
		/// Builds a query that selects only ID from ENTITY_A, filtered by ID equal to a single
		/// integer parameter named FLUID_LINK_ID.
		/// </summary>
		static private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetIdQuery__FLUID_LINK_ID(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel targetModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
		{
			// Returns the cached query when it exists and the model equals cachedQueryModel. The
			// other two builders also set that field, so it reflects whichever builder ran last,
			// not necessarily this one.
			if (idQuery != null && targetModel == cachedQueryModel) return idQuery;
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity = targetModel.GetEntity("ENTITY_A");
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "TABLE_A");
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression selectExpression = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute("ID"), table));
			// The WHERE clause compares ID with the FLUID_LINK_ID parameter at index 0, so callers
			// bind the link's id to that parameter.
			idQuery = queryFactory.CreateSelectQuery(selectExpression, table, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("ID"), table), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "FLUID_LINK_ID", 0)), null);
			// The model is recorded only after the query is fully built, so an exception thrown
			// during building leaves the earlier model in place.
			cachedQueryModel = targetModel;
			return idQuery;
		}

		/// <summary>
		/// Selects twelve columns from ENTITY_B: ATTRIBUTE_B1, the nine fields that the properties
		/// above persist except OVERRIDES_INITIALIZED, ATTRIBUTE_B2, and ID last. It is filtered
		/// the same way as the id query.
		/// </summary>
		static private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetExtendedQuery__FLUID_LINK_ID(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel targetModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
		{
			// The cache test uses the shared cachedQueryModel field, the same as
			// GetIdQuery__FLUID_LINK_ID.
			if (extendedQuery != null && targetModel == cachedQueryModel) return extendedQuery;
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity = targetModel.GetEntity("ENTITY_B");
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "TABLE_B");
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression selectExpression = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute("ATTRIBUTE_B1"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("RESERVOIR_PRESSURE"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("RESERVOIR_TEMPERATURE"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("USE_WATER_RATIO"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("USE_GAS_RATIO"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("USE_FLUID_OVERRIDES"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("USE_TEST_DATA"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("ATTRIBUTE_B2"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("USE_CONING"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("WATER_CUT"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("WGR"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("ID"), table));
			extendedQuery = queryFactory.CreateSelectQuery(selectExpression, table, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("ID"), table), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "FLUID_LINK_ID", 0)), null);
			cachedQueryModel = targetModel;
			return extendedQuery;
		}

		/// <summary>
		/// Selects from FLUID_LINK_SEABED the columns for every property in this file except
		/// OVERRIDES_INITIALIZED, followed by ID. That is ten columns, filtered by ID equal to the
		/// FLUID_LINK_ID parameter.
		/// </summary>
		static private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetFluidLinkSeabedQuery__FLUID_LINK_ID(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel targetModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
		{
			if (fluidLinkSeabedQuery != null && targetModel == cachedQueryModel) return fluidLinkSeabedQuery;
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity_FLUID_LINK_SEABED_ = targetModel.GetEntity("FLUID_LINK_SEABED");
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference table_FLUID_LINK_SEABED_ = queryFactory.CreateSimpleTableReference(entity_FLUID_LINK_SEABED_, "FLUID_LINK_SEABED");
			// Adding a persisted property here means adding its column to this list, and to the
			// extended query, if the queries are to return it.
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression selectExpression = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity_FLUID_LINK_SEABED_.GetAttribute("RESERVOIR_PRESSURE"), table_FLUID_LINK_SEABED_), queryFactory.CreateAttributeOperand(entity_FLUID_LINK_SEABED_.GetAttribute("RESERVOIR_TEMPERATURE"), table_FLUID_LINK_SEABED_), queryFactory.CreateAttributeOperand(entity_FLUID_LINK_SEABED_.GetAttribute("USE_WATER_RATIO"), table_FLUID_LINK_SEABED_), queryFactory.CreateAttributeOperand(entity_FLUID_LINK_SEABED_.GetAttribute("USE_GAS_RATIO"), table_FLUID_LINK_SEABED_), queryFactory.CreateAttributeOperand(entity_FLUID_LINK_SEABED_.GetAttribute("USE_FLUID_OVERRIDES"), table_FLUID_LINK_SEABED_), queryFactory.CreateAttributeOperand(entity_FLUID_LINK_SEABED_.GetAttribute("USE_TEST_DATA"), table_FLUID_LINK_SEABED_), queryFactory.CreateAttributeOperand(entity_FLUID_LINK_SEABED_.GetAttribute("USE_CONING"), table_FLUID_LINK_SEABED_), queryFactory.CreateAttributeOperand(entity_FLUID_LINK_SEABED_.GetAttribute("WATER_CUT"), table_FLUID_LINK_SEABED_), queryFactory.CreateAttributeOperand(entity_FLUID_LINK_SEABED_.GetAttribute("WGR"), table_FLUID_LINK_SEABED_), queryFactory.CreateAttributeOperand(entity_FLUID_LINK_SEABED_.GetAttribute("ID"), table_FLUID_LINK_SEABED_));
			// Like the other two builders, this caches the result in a static field, so the query
			// is shared by all instances.
			fluidLinkSeabedQuery = queryFactory.CreateSelectQuery(selectExpression, table_FLUID_LINK_SEABED_, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity_FLUID_LINK_SEABED_.GetAttribute("ID"), table_FLUID_LINK_SEABED_), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "FLUID_LINK_ID", 0)), null);
			cachedQueryModel = targetModel;
			return fluidLinkSeabedQuery;
		}
		#endregion
	}
}
