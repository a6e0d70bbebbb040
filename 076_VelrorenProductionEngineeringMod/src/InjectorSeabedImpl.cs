/*
 * Implements the seabed data-model object for an injector. Scalar properties read and write
 * columns of one root part, while the associated black-oil, compositional and MFL fluids and a
 * Fluids collection are loaded lazily through parameterized select queries and kept in
 * per-instance caches. Each select query is built once, stored in a static field and reused while
 * the same metadata model is passed in, and every builder writes the shared queryModel field.
 * Deletion subscriptions on loaded objects drop the matching cache, and OnUncache clears all four
 * caches. CanDelete gathers the Fluids into the delete set inside the current transaction before
 * Delete runs, and MakeNewVersion and ExecuteOnDomainObjectFields copy columns and references onto
 * another version.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using Velroren.Production.Engineering.Model.Infrastructure.Data;
	
	/// <summary>
	/// The class is excluded from code coverage. It extends EquipmentSeabedImpl, which supplies the
	/// root-part access, column get and put helpers, entity queries and delete subscriptions used
	/// throughout. It implements IImplInjector, the type that InterfaceType reports.
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
	public class InjectorSeabedImpl : EquipmentSeabedImpl, IImplInjector
	{
		
		/// <summary>
		/// Holds the metadata model the cached queries were last built against. Every Get...Query
		/// method compares the incoming model with this field by reference. It reuses its own
		/// cached query only when that query is non-null and the models match, and it writes the
		/// model here after rebuilding.
		/// </summary>
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel queryModel;
		
		/// <summary>
		/// Built once by GetPartToAttributePropertyPairsMap and shared by every instance. It maps a
		/// part name to the property-path lists of each column.
		/// </summary>
		private static IDictionary<System.String, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap;
		
		/// <summary>
		/// Cached lookup query for the associated black-oil fluid, filtered on ID equal to integer
		/// parameter 0.
		/// </summary>
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery associatedBlackOilFluidQuery;
		
		/// <summary>
		/// Cached lookup query for the associated compositional fluid over the
		/// "CompositionalFluidSeabed" entity, filtered on ID equal to parameter 0.
		/// </summary>
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery associatedCompositionalFluidQuery;
		
		/// <summary>
		/// Cached lookup query for the associated MFL fluid over the "MFLFluidSeabed" entity,
		/// filtered on ID equal to parameter 0.
		/// </summary>
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery associatedMflFluidQuery;
		
		/// <summary>
		/// First of the five Fluids queries. Each one filters its entity on EquipmentLocationID
		/// equal to parameter 0, and QueryFluids fills that parameter with this injector's ID.
		/// </summary>
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery fluidsQuery1;
		
		/// <summary>
		/// Second Fluids query, over the "CompositionalFluidSeabed" entity.
		/// </summary>
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery fluidsQuery2;
		
		/// <summary>
		/// Third Fluids query, over the "CompositionalFluid" entity.
		/// </summary>
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery fluidsQuery3;
		
		/// <summary>
		/// Fourth Fluids query, over the "MFLFluidSeabed" entity.
		/// </summary>
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery fluidsQuery4;
		
		/// <summary>
		/// Fifth Fluids query, over the "BlackOilFluidSeabed" entity.
		/// </summary>
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery fluidsQuery5;
		
		/// <summary>
		/// Constructor that passes initValuePairs unchanged to the base. This class adds no state
		/// of its own beyond the cache field initializers.
		/// </summary>
		internal InjectorSeabedImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtCacheApi cacheApiInstance, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor accessor, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, object[] initValuePairs) : 
			base(cacheApiInstance, accessor, dataSource, initValuePairs)
		{
		}
		
		/// <summary>
		/// Constructor that hands an already existing root part to the base instead of init values.
		/// </summary>
		internal InjectorSeabedImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtCacheApi cacheApiInstance, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor accessor, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject rootPart) : 
			base(cacheApiInstance, accessor, dataSource, rootPart)
		{
		}
		
		/// <summary>
		/// Holds the associated black-oil fluid once AssociatedBlackOilFluid has been read.
		/// LoadAssociatedBlackOilFluid is its loader. The delete handler, the setter and OnUncache
		/// call Uncache on it so that the next read goes back to the loader.
		/// </summary>
		private CacheReference<IImplBlackOilFluid> associatedBlackOilFluidCache = new CacheReference<IImplBlackOilFluid>();
		
		/// <summary>
		/// Static handler registered through SubscribeToObjectDeleted. It casts e.TargetObject back
		/// to InjectorSeabedImpl, which throws InvalidCastException for any other type. It then
		/// forwards the deleted object to the instance method, passing null event args.
		/// </summary>
		private static void OnAssociatedBlackOilFluidDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((InjectorSeabedImpl)(e.TargetObject)).OnAssociatedBlackOilFluidDeleted(e.DeletedObject, null);
		}
		
		/// <summary>
		/// Reacts to a delete notification only when bit value 8 is set in the deleted object's
		/// State. For any other state the cached fluid is kept.
		/// </summary>
		private void OnAssociatedBlackOilFluidDeleted(object deletedObject, System.EventArgs e)
		{
			// The cast expects deletedObject to implement IDictionaryObjectEx; any other type
			// throws InvalidCastException before State is read.
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx objectExToBeDeleted = ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)(deletedObject));
			// Example: State 9 gives 9 & 8 = 8 and uncaches, while State 4 gives 4 & 8 = 0 and
			// leaves the cache alone.
			if (((((int)(objectExToBeDeleted.State)) & 8) == 8))
			{
				UncacheAssociatedBlackOilFluid(true);
			}
		}
		
		/// <summary>
		/// Clears the cached reference so the next AssociatedBlackOilFluid read calls
		/// LoadAssociatedBlackOilFluid again.
		/// </summary>
		internal void UncacheAssociatedBlackOilFluid(bool deleted)
		{
			associatedBlackOilFluidCache.Uncache();
		}
		
		/// <summary>
		/// Resolves the associated black-oil fluid from the root part's foreign-key column
		/// AssociatedBlackOilFluidID. The result is null when there is no root part or the column
		/// holds DBNull. Otherwise QueryEntity runs the cached select with the key bound as the
		/// integer parameter ParameterQuery0.
		/// </summary>
		private IImplBlackOilFluid LoadAssociatedBlackOilFluid()
		{
			IImplBlackOilFluid entity = null;
			object fkeyObject = System.DBNull.Value;
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart;
			// DBSimpleGet is the option every read in this class passes; every write passes
			// DBUpdate instead.
			rootPart = base.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.DBSimpleGet);
			if ((rootPart != null))
			{
				// The key stays an untyped object and is passed as-is to CreateDataValue with type
				// INTEGER, so the column is expected to hold an integer key.
				fkeyObject = ((Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject)(rootPart)).Get("AssociatedBlackOilFluidID");
			}
			// DBNull marks an unset reference. A missing root part and an empty column both reach
			// this test with DBNull, and both leave entity null.
			if ((fkeyObject != System.DBNull.Value))
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery query = null;
				// The query is shared by all instances. The metamodel of this object's data source
				// decides whether the cached query is reused or rebuilt.
				query = InjectorSeabedImpl.GetAssociatedBlackOilFluidQuery(base.OdtDataSource.StarfishMetaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory);
				if ((entity == null))
				{
					// The single value operand binds fkeyObject under the name ParameterQuery0,
					// which matches the one parameter that the query's ID predicate declares at
					// position 0.
					entity = this.QueryEntity<IImplBlackOilFluid>(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference)(query.TableReference)), query, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] {
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue(fkeyObject, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "ParameterQuery0"))});
				}
			}
			// Subscribing this instance to deletion of the loaded fluid lets
			// OnAssociatedBlackOilFluidDeletedDispatched clear the cache when that fluid is
			// deleted.
			base.SubscribeToObjectDeleted(((Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl)(entity)), ((Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable)(this)), OnAssociatedBlackOilFluidDeletedDispatched);
			return entity;
		}
		
		/// <summary>
		/// Returns the cached select for the associated black-oil fluid, building it when it is
		/// missing or when the model differs from queryModel by reference. The query reads a fixed
		/// list of twelve attributes and filters with ID EQUAL_TO an integer parameter at position
		/// 0.
		/// </summary>
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetAssociatedBlackOilFluidQuery(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
		{
			// Example: after a call with model A, a second call with A returns the stored query. A
			// call with model B rebuilds it and leaves queryModel set to B, so the next call with
			// A to any query getter in this class rebuilds.
			if (((InjectorSeabedImpl.associatedBlackOilFluidQuery != null) 
						&& (model == InjectorSeabedImpl.queryModel)))
			{
				return InjectorSeabedImpl.associatedBlackOilFluidQuery;
			}
			// GetEntity resolves the entity definition by name from the model; every attribute
			// operand below is created from this definition.
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entityContext1 = model.GetEntity("SeabedInjector");
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference0 = queryFactory.CreateSimpleTableReference(entityContext1, "b1upqeje6fl681s7k4wqufdvafdo3l0c");
			// The select list holds twelve attributes with ID last. The same ID attribute is used
			// again as the left side of the filter predicate.
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression Expression = queryFactory.CreateAttributeExpression(false, false, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] {
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("AssociatedCompositionalFluid"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("Temperature"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("OverridesInitialized"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("GLR"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("EquipmentLocationID"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("OGR"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("UseFluidOverrides"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("UseGasRatio"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("FlowrateType"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("LiquidFlowRate"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("GasFlowRate"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("ID"), tableReference0)});
			// Combines the select list, the single table reference and an ID = parameter
			// predicate, with a null order specification, so no result ordering is requested.
			InjectorSeabedImpl.associatedBlackOilFluidQuery = queryFactory.CreateSelectQuery(Expression, ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ITableReference)(tableReference0)), ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional)(queryFactory.CreateBinaryPredicate(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)(queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("ID"), tableReference0))), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)(queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "ParameterQuery0", 0)))))), ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOrderSpecification[])(null)));
			// Recording the model here is what lets the next call with the same model take the
			// early return.
			InjectorSeabedImpl.queryModel = model;
			return InjectorSeabedImpl.associatedBlackOilFluidQuery;
		}
		
		/// <summary>
		/// Cache for AssociatedCompositionalFluid, filled by LoadAssociatedCompositionalFluid and
		/// cleared by UncacheAssociatedCompositionalFluid.
		/// </summary>
		private CacheReference<IImplCompositionalFluid> associatedCompositionalFluidCache = new CacheReference<IImplCompositionalFluid>();
		
		/// <summary>
		/// Same routing as the black-oil handler: e.TargetObject must be an InjectorSeabedImpl, or
		/// the cast throws.
		/// </summary>
		private static void OnAssociatedCompositionalFluidDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((InjectorSeabedImpl)(e.TargetObject)).OnAssociatedCompositionalFluidDeleted(e.DeletedObject, null);
		}
		
		/// <summary>
		/// Uncaches only when bit value 8 is set in State. For example, State 8 or 12 uncaches,
		/// while State 0 or 7 does not.
		/// </summary>
		private void OnAssociatedCompositionalFluidDeleted(object deletedObject, System.EventArgs e)
		{
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx objectExToBeDeleted = ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)(deletedObject));
			if (((((int)(objectExToBeDeleted.State)) & 8) == 8))
			{
				UncacheAssociatedCompositionalFluid(true);
			}
		}
		
		/// <summary>
		/// Drops the cached compositional fluid, so the next read of the property reloads it from
		/// the foreign-key column.
		/// </summary>
		internal void UncacheAssociatedCompositionalFluid(bool deleted)
		{
			associatedCompositionalFluidCache.Uncache();
		}
		
		/// <summary>
		/// Follows the same lookup path as LoadAssociatedBlackOilFluid but reads the
		/// AssociatedCompositionalFluidID column. It returns null when the root part is missing or
		/// the key is DBNull.
		/// </summary>
		private IImplCompositionalFluid LoadAssociatedCompositionalFluid()
		{
			IImplCompositionalFluid entity = null;
			object fkeyObject = System.DBNull.Value;
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart;
			rootPart = base.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.DBSimpleGet);
			if ((rootPart != null))
			{
				fkeyObject = ((Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject)(rootPart)).Get("AssociatedCompositionalFluidID");
			}
			// Only a non-DBNull key runs the query, and the key object is bound as the integer
			// parameter ParameterQuery0.
			if ((fkeyObject != System.DBNull.Value))
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery query = null;
				query = InjectorSeabedImpl.GetAssociatedCompositionalFluidQuery(base.OdtDataSource.StarfishMetaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory);
				if ((entity == null))
				{
					entity = this.QueryEntity<IImplCompositionalFluid>(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference)(query.TableReference)), query, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] {
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue(fkeyObject, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "ParameterQuery0"))});
				}
			}
			// Registers OnAssociatedCompositionalFluidDeletedDispatched for the loaded object so
			// that deleting it clears this cache.
			base.SubscribeToObjectDeleted(((Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl)(entity)), ((Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable)(this)), OnAssociatedCompositionalFluidDeletedDispatched);
			return entity;
		}
		
		/// <summary>
		/// Builds the compositional lookup over the "CompositionalFluidSeabed" entity with ten
		/// attributes and an ID EQUAL_TO parameter 0 filter. The query is reused while the model
		/// matches queryModel.
		/// </summary>
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetAssociatedCompositionalFluidQuery(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
		{
			if (((InjectorSeabedImpl.associatedCompositionalFluidQuery != null) 
						&& (model == InjectorSeabedImpl.queryModel)))
			{
				return InjectorSeabedImpl.associatedCompositionalFluidQuery;
			}
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entityContext1 = model.GetEntity("CompositionalFluidSeabed");
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference0 = queryFactory.CreateSimpleTableReference(entityContext1, "b6tpj95_scj3yr74a70yrpp6kpnedci1");
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression Expression = queryFactory.CreateAttributeExpression(false, false, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] {
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("Temperature"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("OverridesInitialized"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("GLR"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("EquipmentLocationID"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("OGR"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("UseFluidOverrides"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("FlowrateType"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("LiquidFlowRate"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("GasFlowRate"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("ID"), tableReference0)});
			InjectorSeabedImpl.associatedCompositionalFluidQuery = queryFactory.CreateSelectQuery(Expression, ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ITableReference)(tableReference0)), ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional)(queryFactory.CreateBinaryPredicate(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)(queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("ID"), tableReference0))), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)(queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "ParameterQuery0", 0)))))), ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOrderSpecification[])(null)));
			// Overwrites the shared queryModel, which every other query getter in this class also
			// compares against.
			InjectorSeabedImpl.queryModel = model;
			return InjectorSeabedImpl.associatedCompositionalFluidQuery;
		}
		
		/// <summary>
		/// Cache for AssociatedMFLFluid; the property getter hands it LoadAssociatedMflFluid as its
		/// loader.
		/// </summary>
		private CacheReference<IImplMFLFluid> associatedMflFluidCache = new CacheReference<IImplMFLFluid>();
		
		/// <summary>
		/// Static entry point for MFL fluid deletions. It forwards to OnAssociatedMflFluidDeleted
		/// on the InjectorSeabedImpl held in e.TargetObject.
		/// </summary>
		private static void OnAssociatedMflFluidDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((InjectorSeabedImpl)(e.TargetObject)).OnAssociatedMflFluidDeleted(e.DeletedObject, null);
		}
		
		/// <summary>
		/// Resolves the associated MFL fluid from the column spelled AssociatedMFLFluidID. It
		/// returns null when the root part is missing or the column holds DBNull, and otherwise
		/// runs the cached query with that key.
		/// </summary>
		private IImplMFLFluid LoadAssociatedMflFluid()
		{
			IImplMFLFluid entity = null;
			object fkeyObject = System.DBNull.Value;
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart;
			rootPart = base.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.DBSimpleGet);
			if ((rootPart != null))
			{
				fkeyObject = ((Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject)(rootPart)).Get("AssociatedMFLFluidID");
			}
			// A non-DBNull key is required before any query is built or run.
			if ((fkeyObject != System.DBNull.Value))
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery query = null;
				query = InjectorSeabedImpl.GetAssociatedMflFluidQuery(base.OdtDataSource.StarfishMetaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory);
				if ((entity == null))
				{
					entity = this.QueryEntity<IImplMFLFluid>(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference)(query.TableReference)), query, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] {
								Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue(fkeyObject, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "ParameterQuery0"))});
				}
			}
			// Subscribes this instance to deletion of the loaded MFL fluid so that
			// OnAssociatedMflFluidDeleted can drop the cache.
			base.SubscribeToObjectDeleted(((Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl)(entity)), ((Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable)(this)), OnAssociatedMflFluidDeletedDispatched);
			return entity;
		}
		
		/// <summary>
		/// Builds the MFL lookup over the "MFLFluidSeabed" entity with ten attributes and an ID
		/// EQUAL_TO parameter 0 filter. The query is stored in associatedMflFluidQuery under the
		/// shared queryModel rule.
		/// </summary>
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetAssociatedMflFluidQuery(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
		{
			if (((InjectorSeabedImpl.associatedMflFluidQuery != null) 
						&& (model == InjectorSeabedImpl.queryModel)))
			{
				return InjectorSeabedImpl.associatedMflFluidQuery;
			}
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entityContext1 = model.GetEntity("MFLFluidSeabed");
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference0 = queryFactory.CreateSimpleTableReference(entityContext1, "b_j4smgzxoa6bs2fq0fprw5g07kvxkx");
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression Expression = queryFactory.CreateAttributeExpression(false, false, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] {
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("Temperature"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("OverridesInitialized"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("GLR"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("EquipmentLocationID"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("OGR"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("UseFluidOverrides"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("FlowrateType"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("LiquidFlowRate"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("GasFlowRate"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("ID"), tableReference0)});
			InjectorSeabedImpl.associatedMflFluidQuery = queryFactory.CreateSelectQuery(Expression, ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ITableReference)(tableReference0)), ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional)(queryFactory.CreateBinaryPredicate(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)(queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("ID"), tableReference0))), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)(queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "ParameterQuery0", 0)))))), ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOrderSpecification[])(null)));
			// Overwrites the shared queryModel that every query getter in this class reads.
			InjectorSeabedImpl.queryModel = model;
			return InjectorSeabedImpl.associatedMflFluidQuery;
		}
		
		/// <summary>
		/// Uncaches the MFL fluid only for a deleted object whose State has bit value 8 set.
		/// </summary>
		private void OnAssociatedMflFluidDeleted(object deletedObject, System.EventArgs e)
		{
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx objectExToBeDeleted = ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)(deletedObject));
			// Example: State 8 passes because 8 & 8 = 8, while State 2 fails because 2 & 8 = 0.
			if (((((int)(objectExToBeDeleted.State)) & 8) == 8))
			{
				UncacheAssociatedMflFluid(true);
			}
		}
		
		/// <summary>
		/// Clears the cached MFL fluid so the next AssociatedMFLFluid read runs
		/// LoadAssociatedMflFluid.
		/// </summary>
		internal void UncacheAssociatedMflFluid(bool deleted)
		{
			associatedMflFluidCache.Uncache();
		}
		
		/// <summary>
		/// Holds the Fluids collection that LoadFluids fills. The deletion of any one fluid, a call
		/// to UncacheFluids or OnUncache clears the whole collection.
		/// </summary>
		private CollectionCache<IImplFluid> fluidsCache = new CollectionCache<IImplFluid>();
		
		/// <summary>
		/// Static handler for fluid deletions; e.TargetObject must be the subscribing
		/// InjectorSeabedImpl.
		/// </summary>
		private static void OnFluidDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((InjectorSeabedImpl)(e.TargetObject)).OnFluidDeleted(e.DeletedObject, null);
		}
		
		/// <summary>
		/// One deleted fluid with bit value 8 set in State drops the entire cached collection
		/// rather than removing a single item.
		/// </summary>
		private void OnFluidDeleted(object deletedObject, System.EventArgs e)
		{
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx objectExToBeDeleted = ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)(deletedObject));
			if (((((int)(objectExToBeDeleted.State)) & 8) == 8))
			{
				UncacheFluids(true);
			}
		}
		
		/// <summary>
		/// Clears fluidsCache, so the next Fluids read runs LoadFluids and all five queries again.
		/// </summary>
		internal void UncacheFluids(bool deleted)
		{
			fluidsCache.Uncache();
		}
		
		/// <summary>
		/// Builds Fluids by running the five Fluids queries in order 1 to 5 and appending each
		/// result. Items from the "SeabedInjector" query come first and those from
		/// "BlackOilFluidSeabed" come last. Each query matches rows whose EquipmentLocationID
		/// equals this injector's ID.
		/// </summary>
		private DomainObjectCollection<IImplFluid> LoadFluids()
		{
			// Starts from a fresh collection on each load, so nothing from a previous load is
			// carried over.
			DomainObjectCollection<IImplFluid> list = DomainObjectCollectionFactory<IImplFluid>.NewCollection();
			// Passing each query getter as a method group lets QueryFluids call it with the
			// current model, which decides whether that query is rebuilt.
			list.AddRange(QueryFluids(InjectorSeabedImpl.GetFluidsQuery1));
			list.AddRange(QueryFluids(InjectorSeabedImpl.GetFluidsQuery2));
			list.AddRange(QueryFluids(InjectorSeabedImpl.GetFluidsQuery3));
			list.AddRange(QueryFluids(InjectorSeabedImpl.GetFluidsQuery4));
			list.AddRange(QueryFluids(InjectorSeabedImpl.GetFluidsQuery5));
			if ((list != null))
			{
				// Marks the combined collection with CacheState NoObjects, the same state that
				// QueryFluids sets on each partial result.
				list.CacheState = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CollectionCacheState.NoObjects;
			}
			// The collection overload subscribes this instance to deletion of the fluids in the
			// list and routes the notices to OnFluidDeletedDispatched.
			base.SubscribeToObjectDeleted<IImplFluid>(list, this, OnFluidDeletedDispatched);
			return list;
		}
		
		/// <summary>
		/// Runs one Fluids query bound to this object's integer ID. It returns null when there is
		/// no root part, and otherwise returns the query result with CacheState set to NoObjects.
		/// </summary>
		private DomainObjectCollection<IImplFluid> QueryFluids(System.Func<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery> getQuery)
		{
			DomainObjectCollection<IImplFluid> list;
			object Value0;
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx curEntity1;
			// Uses the same DBSimpleGet root part as the other readers. A null root part leaves
			// Value0 as DBNull.
			curEntity1 = base.GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.DBSimpleGet);
			Value0 = System.DBNull.Value;
			if ((curEntity1 != null))
			{
				// The result of GetInt is boxed into Value0 and is unboxed with the (int) cast
				// below.
				Value0 = ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)(curEntity1)).GetInt("ID");
			}
			// With a root part present, this comparison decides whether the query runs at all.
			if ((System.DBNull.Value != Value0))
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery query = null;
				query = getQuery(base.OdtDataSource.StarfishMetaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory);
				// NewObject0 is true exactly when curEntity1.IsNew is false; QueryEntities
				// receives that flag.
				bool NewObject0 = (!(curEntity1.IsNew));
				// Example: for an injector whose ID is 42, the chosen query returns rows of its
				// entity whose EquipmentLocationID is 42.
				list = this.QueryEntities<IImplFluid>(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference)(query.TableReference)), query, NewObject0, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] {
							Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue(((int)(Value0)), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "ParameterQuery0"))});
				// Each partial result is marked NoObjects before LoadFluids appends it.
				list.CacheState = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CollectionCacheState.NoObjects;
			}
			else
			{
				list = null;
			}
			return list;
		}
		
		/// <summary>
		/// Fluids query 1 reads twelve attributes of "SeabedInjector" and filters on
		/// EquipmentLocationID EQUAL_TO parameter 0. It is cached in fluidsQuery1 under the shared
		/// queryModel rule.
		/// </summary>
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetFluidsQuery1(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
		{
			if (((InjectorSeabedImpl.fluidsQuery1 != null) 
						&& (model == InjectorSeabedImpl.queryModel)))
			{
				return InjectorSeabedImpl.fluidsQuery1;
			}
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entityContext1 = model.GetEntity("SeabedInjector");
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference0 = queryFactory.CreateSimpleTableReference(entityContext1, "b1upqeje6fl681s7k4wqufdvafdo3l0c");
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression Expression = queryFactory.CreateAttributeExpression(false, false, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] {
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("AssociatedCompositionalFluid"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("Temperature"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("OverridesInitialized"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("GLR"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("EquipmentLocationID"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("OGR"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("UseFluidOverrides"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("UseGasRatio"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("FlowrateType"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("LiquidFlowRate"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("GasFlowRate"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("ID"), tableReference0)});
			// The predicate compares EquipmentLocationID, not ID, so the injector's ID selects the
			// related rows instead of a single row by key.
			InjectorSeabedImpl.fluidsQuery1 = queryFactory.CreateSelectQuery(Expression, ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ITableReference)(tableReference0)), ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional)(queryFactory.CreateBinaryPredicate(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)(queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("EquipmentLocationID"), tableReference0))), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)(queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "ParameterQuery0", 0)))))), ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOrderSpecification[])(null)));
			// Recording the model lets a later call with the same model return fluidsQuery1
			// directly.
			InjectorSeabedImpl.queryModel = model;
			return InjectorSeabedImpl.fluidsQuery1;
		}
		
		/// <summary>
		/// Fluids query 2 reads ten attributes of "CompositionalFluidSeabed" and uses the same
		/// EquipmentLocationID filter and caching rule.
		/// </summary>
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetFluidsQuery2(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
		{
			if (((InjectorSeabedImpl.fluidsQuery2 != null) 
						&& (model == InjectorSeabedImpl.queryModel)))
			{
				return InjectorSeabedImpl.fluidsQuery2;
			}
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entityContext1 = model.GetEntity("CompositionalFluidSeabed");
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference0 = queryFactory.CreateSimpleTableReference(entityContext1, "b6tpj95_scj3yr74a70yrpp6kpnedci1");
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression Expression = queryFactory.CreateAttributeExpression(false, false, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] {
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("Temperature"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("OverridesInitialized"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("GLR"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("EquipmentLocationID"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("OGR"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("UseFluidOverrides"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("FlowrateType"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("LiquidFlowRate"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("GasFlowRate"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("ID"), tableReference0)});
			// Same EquipmentLocationID = parameter 0 predicate as the other Fluids queries, with
			// no ordering requested.
			InjectorSeabedImpl.fluidsQuery2 = queryFactory.CreateSelectQuery(Expression, ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ITableReference)(tableReference0)), ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional)(queryFactory.CreateBinaryPredicate(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)(queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("EquipmentLocationID"), tableReference0))), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)(queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "ParameterQuery0", 0)))))), ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOrderSpecification[])(null)));
			InjectorSeabedImpl.queryModel = model;
			return InjectorSeabedImpl.fluidsQuery2;
		}
		
		/// <summary>
		/// Fluids query 3 reads nine attributes of "CompositionalFluid" and has no Temperature
		/// column in its select list. It uses the same EquipmentLocationID filter.
		/// </summary>
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetFluidsQuery3(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
		{
			if (((InjectorSeabedImpl.fluidsQuery3 != null) 
						&& (model == InjectorSeabedImpl.queryModel)))
			{
				return InjectorSeabedImpl.fluidsQuery3;
			}
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entityContext1 = model.GetEntity("CompositionalFluid");
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference0 = queryFactory.CreateSimpleTableReference(entityContext1, "bisjz14roxpahibgwh48pgzb_punc3n");
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression Expression = queryFactory.CreateAttributeExpression(false, false, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] {
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("OverridesInitialized"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("GLR"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("EquipmentLocationID"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("OGR"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("UseFluidOverrides"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("FlowrateType"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("LiquidFlowRate"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("GasFlowRate"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("ID"), tableReference0)});
			InjectorSeabedImpl.fluidsQuery3 = queryFactory.CreateSelectQuery(Expression, ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ITableReference)(tableReference0)), ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional)(queryFactory.CreateBinaryPredicate(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)(queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("EquipmentLocationID"), tableReference0))), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)(queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "ParameterQuery0", 0)))))), ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOrderSpecification[])(null)));
			// Rewrites the shared queryModel, which all the query getters compare against.
			InjectorSeabedImpl.queryModel = model;
			return InjectorSeabedImpl.fluidsQuery3;
		}
		
		/// <summary>
		/// Fluids query 4 reads ten attributes of "MFLFluidSeabed" and filters on
		/// EquipmentLocationID, cached in fluidsQuery4.
		/// </summary>
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetFluidsQuery4(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
		{
			if (((InjectorSeabedImpl.fluidsQuery4 != null) 
						&& (model == InjectorSeabedImpl.queryModel)))
			{
				return InjectorSeabedImpl.fluidsQuery4;
			}
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entityContext1 = model.GetEntity("MFLFluidSeabed");
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference0 = queryFactory.CreateSimpleTableReference(entityContext1, "b_j4smgzxoa6bs2fq0fprw5g07kvxkx");
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression Expression = queryFactory.CreateAttributeExpression(false, false, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] {
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("Temperature"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("OverridesInitialized"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("GLR"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("EquipmentLocationID"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("OGR"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("UseFluidOverrides"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("FlowrateType"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("LiquidFlowRate"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("GasFlowRate"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("ID"), tableReference0)});
			InjectorSeabedImpl.fluidsQuery4 = queryFactory.CreateSelectQuery(Expression, ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ITableReference)(tableReference0)), ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional)(queryFactory.CreateBinaryPredicate(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)(queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("EquipmentLocationID"), tableReference0))), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)(queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "ParameterQuery0", 0)))))), ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOrderSpecification[])(null)));
			InjectorSeabedImpl.queryModel = model;
			return InjectorSeabedImpl.fluidsQuery4;
		}
		
		/// <summary>
		/// Fluids query 5 reads nine attributes of "BlackOilFluidSeabed" with the same filter. Its
		/// table reference name is the literal "Table0".
		/// </summary>
		private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetFluidsQuery5(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
		{
			if (((InjectorSeabedImpl.fluidsQuery5 != null) 
						&& (model == InjectorSeabedImpl.queryModel)))
			{
				return InjectorSeabedImpl.fluidsQuery5;
			}
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entityContext1 = model.GetEntity("BlackOilFluidSeabed");
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference0 = queryFactory.CreateSimpleTableReference(entityContext1, "Table0");
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression Expression = queryFactory.CreateAttributeExpression(false, false, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] {
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("OverridesInitialized"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("GLR"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("EquipmentLocationID"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("OGR"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("UseFluidOverrides"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("FlowrateType"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("LiquidFlowRate"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("GasFlowRate"), tableReference0), 
						queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("ID"), tableReference0)});
			InjectorSeabedImpl.fluidsQuery5 = queryFactory.CreateSelectQuery(Expression, ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ITableReference)(tableReference0)), ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional)(queryFactory.CreateBinaryPredicate(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)(queryFactory.CreateAttributeOperand(entityContext1.GetAttribute("EquipmentLocationID"), tableReference0))), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand)(queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "ParameterQuery0", 0)))))), ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOrderSpecification[])(null)));
			// As in every getter, the model is stored so the next call with the same model skips
			// the rebuild.
			InjectorSeabedImpl.queryModel = model;
			return InjectorSeabedImpl.fluidsQuery5;
		}
		
		/// <summary>
		/// Decides whether this injector may be deleted and collects what must go with it into
		/// deleteCandidates. It returns false early when the accessor's ImplRemovingInternal
		/// vetoes. It then requires every Fluid to pass its own CanDelete, then locks and appends
		/// each Fluid, and finally defers to the base check.
		/// </summary>
		internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> deleteCandidates)
		{
			// Alias captured by the lambdas below. It is the caller's collection, so every append
			// is visible to Delete.
			DomainObjectCollection<AbstractDOGObject> objectsToDelete = deleteCandidates;
			// Fetches the accessor for IImplInjector on this data source and casts it to
			// InjectorSeabedImplAccessor. A false result returns before any fluid is loaded.
			if ((!(((InjectorSeabedImplAccessor)(base.GetImplAccessor<IImplInjector>(base.DataSource))).ImplRemovingInternal(this))))
			{
				return false;
			}
			// Gets the current transaction of the default context; the ForEach lambda locks each
			// fluid's facade in it.
			Velroren.Production.Engineering.Model.Infrastructure.Transaction.INuTransaction txn = Velroren.Production.Engineering.Model.Infrastructure.Data.NuDataManager.TransactionManager.GetCurrent(((object)(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtTransactionManager.DefaultCurrentContext)));
			// TrueForAll gets LoadFluids as loader, so an uncached collection is loaded here. Each
			// fluid is checked against the same objectsToDelete, so anything those checks append
			// comes before the fluids themselves.
			if (fluidsCache.TrueForAll(LoadFluids, ((Predicate<IImplFluid>)((impl) => 
			{
				// Each item is cast to FluidSeabedImpl, so a fluid of another concrete type throws
				// InvalidCastException.
				return ((FluidSeabedImpl)(impl)).CanDelete(objectsToDelete);
			}))))
			{
				// Reached only when every fluid passed. ForEach again names LoadFluids as loader
				// and walks the same cached collection.
				fluidsCache.ForEach(LoadFluids, ((Action<IImplFluid>)((obj) => 
				{
					// The lock is taken on the facade that ToFacade returns, not on the impl
					// object.
					txn.Lock(new object[] {
									base.Accessor.Host.Admin.ToFacade(((IDomainObjectImpl)(obj)))});
					// Fluids are appended only after every fluid passed its check.
					objectsToDelete.Add(((AbstractDOGObject)(obj)));
				})));
			}
			else
			{
				// One failing fluid makes the whole injector non-deletable. At this point this
				// method has not locked or appended any fluid.
				return false;
			}
			// The base check receives the collection that now includes the fluids and whatever
			// their checks added.
			return base.CanDelete(objectsToDelete);
		}
		
		/// <summary>
		/// Deletes this injector together with its collected dependents. A fresh collection is
		/// filled by CanDelete and handed to the base Delete, which is skipped when CanDelete
		/// refuses.
		/// </summary>
		internal override bool Delete()
		{
			DomainObjectCollection<AbstractDOGObject> objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
			// Returns false without calling base.Delete; any locks taken during CanDelete belong
			// to the current transaction.
			if ((!(CanDelete(objectsToDelete))))
			{
				return false;
			}
			return base.Delete(objectsToDelete);
		}
		
		/// <summary>
		/// Typed equality forwards to Equals(object), so IImplInjector comparisons follow whatever
		/// object equality this class inherits.
		/// </summary>
		bool System.IEquatable<IImplInjector>.Equals(IImplInjector other)
		{
			return Equals(((object)(other)));
		}
		
		/// <summary>
		/// Cached reference property backed by associatedBlackOilFluidCache; setting it rewrites
		/// the AssociatedBlackOilFluidID column.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CachedAttribute()]
		public IImplBlackOilFluid AssociatedBlackOilFluid
		{
			get
			{
				// The cache gets LoadAssociatedBlackOilFluid as loader, so the foreign-key lookup
				// runs only through that loader.
				return associatedBlackOilFluidCache.Get(LoadAssociatedBlackOilFluid);
			}
			set
			{
				// Null always passes this test, so assigning null always rewrites the column.
				// Assigning the currently stored non-null fluid does nothing. The comparison reads
				// the getter, which may load the current fluid first.
				if (((value == null) 
							|| (value != AssociatedBlackOilFluid)))
				{
					IImplBlackOilFluid existingImpl = AssociatedBlackOilFluid;
					// The new value is subscribed for deletion before the cache is dropped, so
					// deleting it later clears this reference.
					base.SubscribeToObjectDeleted(((Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl)(value)), ((Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable)(this)), OnAssociatedBlackOilFluidDeletedDispatched);
					associatedBlackOilFluidCache.Uncache();
					// The ID is written only when the new value exists, reports IsGood and has a
					// root part; otherwise the column is set to null. Example: a fluid whose root
					// part ID is 17 stores 17 in AssociatedBlackOilFluidID.
					if (((value != null) 
								&& (((IDomainObjectImpl)(value)).IsGood 
								&& (((BlackOilFluidSeabedImpl)(value)).GetRootPart(EntityCreateOption.DBSimpleGet) != null))))
					{
						// value must be a BlackOilFluidSeabedImpl, because both the condition and
						// this line cast it to that type.
						this.PutColumn(this.GetRootPart(EntityCreateOption.DBUpdate), "AssociatedBlackOilFluidID", ((BlackOilFluidSeabedImpl)(value)).GetRootPart(EntityCreateOption.DBSimpleGet).GetInt("ID"));
					}
					else
					{
						this.PutColumn(this.GetRootPart(EntityCreateOption.DBUpdate), "AssociatedBlackOilFluidID", null);
					}
					// Puts the assigned object into the cache, so the getter returns this instance
					// instead of the one loaded from the column.
					associatedBlackOilFluidCache.Update(value);
				}
			}
		}
		
		/// <summary>
		/// Cached reference property backed by associatedCompositionalFluidCache; the setter
		/// rewrites the AssociatedCompositionalFluidID column.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CachedAttribute()]
		public IImplCompositionalFluid AssociatedCompositionalFluid
		{
			get
			{
				return associatedCompositionalFluidCache.Get(LoadAssociatedCompositionalFluid);
			}
			set
			{
				// Same rule as the black-oil setter: null always rewrites the column, and
				// re-assigning the current non-null value is a no-op.
				if (((value == null) 
							|| (value != AssociatedCompositionalFluid)))
				{
					IImplCompositionalFluid existingImpl = AssociatedCompositionalFluid;
					base.SubscribeToObjectDeleted(((Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl)(value)), ((Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable)(this)), OnAssociatedCompositionalFluidDeletedDispatched);
					associatedCompositionalFluidCache.Uncache();
					// Stores the new value's ID only when it is non-null, IsGood and has a root
					// part. A value that is not a CompositionalFluidSeabedImpl fails the cast.
					if (((value != null) 
								&& (((IDomainObjectImpl)(value)).IsGood 
								&& (((CompositionalFluidSeabedImpl)(value)).GetRootPart(EntityCreateOption.DBSimpleGet) != null))))
					{
						this.PutColumn(this.GetRootPart(EntityCreateOption.DBUpdate), "AssociatedCompositionalFluidID", ((CompositionalFluidSeabedImpl)(value)).GetRootPart(EntityCreateOption.DBSimpleGet).GetInt("ID"));
					}
					else
					{
						this.PutColumn(this.GetRootPart(EntityCreateOption.DBUpdate), "AssociatedCompositionalFluidID", null);
					}
					// The cache is refilled with the assigned value after the column write.
					associatedCompositionalFluidCache.Update(value);
				}
			}
		}
		
		/// <summary>
		/// Cached reference property backed by associatedMflFluidCache and the AssociatedMFLFluidID
		/// column.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CachedAttribute()]
		public IImplMFLFluid AssociatedMFLFluid
		{
			get
			{
				return associatedMflFluidCache.Get(LoadAssociatedMflFluid);
			}
			set
			{
				// Null always proceeds, and the current non-null value is ignored; any other value
				// is subscribed, uncached and written.
				if (((value == null) 
							|| (value != AssociatedMFLFluid)))
				{
					IImplMFLFluid existingImpl = AssociatedMFLFluid;
					base.SubscribeToObjectDeleted(((Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl)(value)), ((Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable)(this)), OnAssociatedMflFluidDeletedDispatched);
					associatedMflFluidCache.Uncache();
					// Writes the MFL fluid's root-part ID when it exists, is IsGood and has a root
					// part; otherwise writes null. The value must be an MFLFluidSeabedImpl.
					if (((value != null) 
								&& (((IDomainObjectImpl)(value)).IsGood 
								&& (((MFLFluidSeabedImpl)(value)).GetRootPart(EntityCreateOption.DBSimpleGet) != null))))
					{
						this.PutColumn(this.GetRootPart(EntityCreateOption.DBUpdate), "AssociatedMFLFluidID", ((MFLFluidSeabedImpl)(value)).GetRootPart(EntityCreateOption.DBSimpleGet).GetInt("ID"));
					}
					else
					{
						this.PutColumn(this.GetRootPart(EntityCreateOption.DBUpdate), "AssociatedMFLFluidID", null);
					}
					// The cache holds the assigned instance after the write.
					associatedMflFluidCache.Update(value);
				}
			}
		}
		
		/// <summary>
		/// Read-only collection property. fluidsCache.Get is given LoadFluids, and outside code
		/// changes the cached contents through UpdateFluidsCache or by uncaching.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CachedAttribute()]
		public IDomainObjectCollection<IImplFluid> Fluids
		{
			get
			{
				return fluidsCache.Get(LoadFluids);
			}
		}
		
		/// <summary>
		/// Stored as text in the FlowrateType column. Reads parse it through ConvertToFlowRateType,
		/// and writes store the name that ConvertToString produces.
		/// </summary>
		public FlowRateType FlowrateType
		{
			get
			{
				return InjectorSeabedImpl.ConvertToFlowRateType(this.GetString(this.GetRootPart(EntityCreateOption.DBSimpleGet), "FlowrateType"));
			}
			set
			{
				// Writes the enum's ToString text, so reading it back depends on
				// EnumHelper.FromString accepting that text.
				this.PutString(this.GetRootPart(EntityCreateOption.DBUpdate), "FlowrateType", InjectorSeabedImpl.ConvertToString(value), false, 64);
			}
		}
		
		/// <summary>
		/// Parsing is delegated to EnumHelper.FromString, which decides what empty or unrecognized
		/// text turns into.
		/// </summary>
		public static FlowRateType ConvertToFlowRateType(string originalValue)
		{
			return Velroren.Production.Engineering.Model.StandardDomain.EnumHelper.FromString<FlowRateType>(originalValue);
		}
		
		/// <summary>
		/// Enum ToString gives the member name, and for a value with no named member it gives the
		/// number as text.
		/// </summary>
		public static string ConvertToString(FlowRateType originalValue)
		{
			return originalValue.ToString();
		}
		
		/// <summary>
		/// Stored as a double in the GasFlowRate column and tagged with the "Gas_Flowrate"
		/// measurement name.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Gas_Flowrate")]
		public double GasFlowRate
		{
			get
			{
				return this.GetDouble(this.GetRootPart(EntityCreateOption.DBSimpleGet), "GasFlowRate");
			}
			set
			{
				this.PutDouble(this.GetRootPart(EntityCreateOption.DBUpdate), "GasFlowRate", value, false);
			}
		}
		
		/// <summary>
		/// GLR, GOR and GWR all carry the same "Gas_To_Liquid_Ratio" measurement tag. Each reads
		/// its own double column through DBSimpleGet and writes it through DBUpdate.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Gas_To_Liquid_Ratio")]
		public double GLR
		{
			get
			{
				return this.GetDouble(this.GetRootPart(EntityCreateOption.DBSimpleGet), "GLR");
			}
			set
			{
				this.PutDouble(this.GetRootPart(EntityCreateOption.DBUpdate), "GLR", value, false);
			}
		}
		
		/// <summary>
		/// Double column GOR, tagged "Gas_To_Liquid_Ratio" like GLR.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Gas_To_Liquid_Ratio")]
		public double GOR
		{
			get
			{
				return this.GetDouble(this.GetRootPart(EntityCreateOption.DBSimpleGet), "GOR");
			}
			set
			{
				this.PutDouble(this.GetRootPart(EntityCreateOption.DBUpdate), "GOR", value, false);
			}
		}
		
		/// <summary>
		/// Double column GWR, tagged "Gas_To_Liquid_Ratio" like GLR.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Gas_To_Liquid_Ratio")]
		public double GWR
		{
			get
			{
				return this.GetDouble(this.GetRootPart(EntityCreateOption.DBSimpleGet), "GWR");
			}
			set
			{
				this.PutDouble(this.GetRootPart(EntityCreateOption.DBUpdate), "GWR", value, false);
			}
		}
		
		/// <summary>
		/// Stored as text in the InjectedFluid column and converted to and from FluidType through
		/// the paired converters below.
		/// </summary>
		public FluidType InjectedFluid
		{
			get
			{
				return InjectorSeabedImpl.ConvertToFluidType(this.GetString(this.GetRootPart(EntityCreateOption.DBSimpleGet), "InjectedFluid"));
			}
			set
			{
				this.PutString(this.GetRootPart(EntityCreateOption.DBUpdate), "InjectedFluid", InjectorSeabedImpl.ConvertToString(value), false, 64);
			}
		}
		
		/// <summary>
		/// FluidType parsing goes through the same EnumHelper.FromString as the other enum columns.
		/// </summary>
		public static FluidType ConvertToFluidType(string originalValue)
		{
			return Velroren.Production.Engineering.Model.StandardDomain.EnumHelper.FromString<FluidType>(originalValue);
		}
		
		public static string ConvertToString(FluidType originalValue)
		{
			return originalValue.ToString();
		}
		
		/// <summary>
		/// Reports IImplInjector as the interface type of this impl, the same interface the class
		/// implements.
		/// </summary>
		public override System.Type InterfaceType
		{
			get
			{
				return typeof(IImplInjector);
			}
		}
		
		/// <summary>
		/// LGR, OGR and WGR share the "Liquid_To_Gas_Ratio" measurement tag. Each is a plain double
		/// column.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Liquid_To_Gas_Ratio")]
		public double LGR
		{
			get
			{
				return this.GetDouble(this.GetRootPart(EntityCreateOption.DBSimpleGet), "LGR");
			}
			set
			{
				this.PutDouble(this.GetRootPart(EntityCreateOption.DBUpdate), "LGR", value, false);
			}
		}
		
		/// <summary>
		/// Double column LiquidFlowRate tagged "Liquid_Flowrate". It also appears in the select
		/// lists of every lookup and Fluids query.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Liquid_Flowrate")]
		public double LiquidFlowRate
		{
			get
			{
				return this.GetDouble(this.GetRootPart(EntityCreateOption.DBSimpleGet), "LiquidFlowRate");
			}
			set
			{
				this.PutDouble(this.GetRootPart(EntityCreateOption.DBUpdate), "LiquidFlowRate", value, false);
			}
		}
		
		/// <summary>
		/// Double column MassFlowRate tagged "Mass_Flowrate".
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Mass_Flowrate")]
		public double MassFlowRate
		{
			get
			{
				return this.GetDouble(this.GetRootPart(EntityCreateOption.DBSimpleGet), "MassFlowRate");
			}
			set
			{
				this.PutDouble(this.GetRootPart(EntityCreateOption.DBUpdate), "MassFlowRate", value, false);
			}
		}
		
		/// <summary>
		/// Double column OGR, one of the "Liquid_To_Gas_Ratio" values.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Liquid_To_Gas_Ratio")]
		public double OGR
		{
			get
			{
				return this.GetDouble(this.GetRootPart(EntityCreateOption.DBSimpleGet), "OGR");
			}
			set
			{
				this.PutDouble(this.GetRootPart(EntityCreateOption.DBUpdate), "OGR", value, false);
			}
		}
		
		/// <summary>
		/// Stored as an integer: any nonzero value reads true, and writes store 1 or 0. Example: a
		/// stored 2 reads as true, and writing true back stores 1.
		/// </summary>
		public bool OverridesInitialized
		{
			get
			{
				int Value1;
				Value1 = this.GetInt(this.GetRootPart(EntityCreateOption.DBSimpleGet), "OverridesInitialized");
				bool return0 = false;
				if ((Value1 != 0))
				{
					return0 = true;
				}
				return return0;
			}
			set
			{
				int iValue1 = 0;
				if (value)
				{
					iValue1 = 1;
				}
				this.PutInt(this.GetRootPart(EntityCreateOption.DBUpdate), "OverridesInitialized", iValue1, false);
			}
		}
		
		/// <summary>
		/// Returns a new StringDataModelType named "SeabedInjector" on every read. This is the same
		/// name that Fluids query 1 looks up in the model.
		/// </summary>
		public override Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDataModelType RootModelType
		{
			get
			{
				return new Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType("SeabedInjector");
			}
		}
		
		/// <summary>
		/// Double column Temperature tagged with the "Temperature" measurement name.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Temperature")]
		public double Temperature
		{
			get
			{
				return this.GetDouble(this.GetRootPart(EntityCreateOption.DBSimpleGet), "Temperature");
			}
			set
			{
				this.PutDouble(this.GetRootPart(EntityCreateOption.DBUpdate), "Temperature", value, false);
			}
		}
		
		/// <summary>
		/// Uses the same integer encoding as OverridesInitialized: nonzero reads true, true writes
		/// 1 and false writes 0.
		/// </summary>
		public bool UseFluidOverrides
		{
			get
			{
				int Value2;
				Value2 = this.GetInt(this.GetRootPart(EntityCreateOption.DBSimpleGet), "UseFluidOverrides");
				bool return1 = false;
				if ((Value2 != 0))
				{
					return1 = true;
				}
				return return1;
			}
			set
			{
				int iValue2 = 0;
				if (value)
				{
					iValue2 = 1;
				}
				this.PutInt(this.GetRootPart(EntityCreateOption.DBUpdate), "UseFluidOverrides", iValue2, false);
			}
		}
		
		/// <summary>
		/// Stored as text in UseGasRatio and converted through ConvertToGasOilRatioType and the
		/// GasOilRatioType overload of ConvertToString.
		/// </summary>
		public GasOilRatioType UseGasRatio
		{
			get
			{
				return InjectorSeabedImpl.ConvertToGasOilRatioType(this.GetString(this.GetRootPart(EntityCreateOption.DBSimpleGet), "UseGasRatio"));
			}
			set
			{
				this.PutString(this.GetRootPart(EntityCreateOption.DBUpdate), "UseGasRatio", InjectorSeabedImpl.ConvertToString(value), false, 64);
			}
		}
		
		/// <summary>
		/// Parses UseGasRatio text with EnumHelper.FromString.
		/// </summary>
		public static GasOilRatioType ConvertToGasOilRatioType(string originalValue)
		{
			return Velroren.Production.Engineering.Model.StandardDomain.EnumHelper.FromString<GasOilRatioType>(originalValue);
		}
		
		public static string ConvertToString(GasOilRatioType originalValue)
		{
			return originalValue.ToString();
		}
		
		/// <summary>
		/// Stored as text in UseWaterRatio and converted through the GasWaterRatioType converters.
		/// </summary>
		public GasWaterRatioType UseWaterRatio
		{
			get
			{
				return InjectorSeabedImpl.ConvertToGasWaterRatioType(this.GetString(this.GetRootPart(EntityCreateOption.DBSimpleGet), "UseWaterRatio"));
			}
			set
			{
				this.PutString(this.GetRootPart(EntityCreateOption.DBUpdate), "UseWaterRatio", InjectorSeabedImpl.ConvertToString(value), false, 64);
			}
		}
		
		/// <summary>
		/// Parses UseWaterRatio text with EnumHelper.FromString.
		/// </summary>
		public static GasWaterRatioType ConvertToGasWaterRatioType(string originalValue)
		{
			return Velroren.Production.Engineering.Model.StandardDomain.EnumHelper.FromString<GasWaterRatioType>(originalValue);
		}
		
		public static string ConvertToString(GasWaterRatioType originalValue)
		{
			return originalValue.ToString();
		}
		
		/// <summary>
		/// Double column WaterCut tagged "Water_Cut".
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Water_Cut")]
		public double WaterCut
		{
			get
			{
				return this.GetDouble(this.GetRootPart(EntityCreateOption.DBSimpleGet), "WaterCut");
			}
			set
			{
				this.PutDouble(this.GetRootPart(EntityCreateOption.DBUpdate), "WaterCut", value, false);
			}
		}
		
		/// <summary>
		/// Double column WGR, tagged "Liquid_To_Gas_Ratio" like LGR and OGR.
		/// </summary>
		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("Liquid_To_Gas_Ratio")]
		public double WGR
		{
			get
			{
				return this.GetDouble(this.GetRootPart(EntityCreateOption.DBSimpleGet), "WGR");
			}
			set
			{
				this.PutDouble(this.GetRootPart(EntityCreateOption.DBUpdate), "WGR", value, false);
			}
		}
		
		/// <summary>
		/// Builds the map once and then returns a shared static map from part name to the property
		/// paths of each column. Only one part is registered, keyed by string.Empty, which fits
		/// SetPartByName accepting no named part.
		/// </summary>
		protected override IDictionary<System.String, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
		{
			if ((InjectorSeabedImpl.partToAttributePropertyPairsMap == null))
			{
				IDictionary<System.String, IDictionary<string, IList<string>>> partMap;
				IDictionary<string, IList<string>> attributeMap;
				partMap = new Dictionary<System.String, IDictionary<string, IList<string>>>();
				// Capacity 30 equals the thirty entries added below. Adding a duplicate key would
				// make Dictionary.Add throw.
				attributeMap = new Dictionary<string, IList<string>>(30);
				attributeMap.Add("GasFlowRate", new string[] {
								"GasFlowRate"});
				attributeMap.Add("InjectedFluid", new string[] {
								"InjectedFluid"});
				attributeMap.Add("LiquidFlowRate", new string[] {
								"LiquidFlowRate"});
				attributeMap.Add("MassFlowRate", new string[] {
								"MassFlowRate"});
				attributeMap.Add("Temperature", new string[] {
								"Temperature"});
				attributeMap.Add("FlowrateType", new string[] {
								"FlowrateType"});
				attributeMap.Add("UseGasRatio", new string[] {
								"UseGasRatio"});
				attributeMap.Add("UseWaterRatio", new string[] {
								"UseWaterRatio"});
				attributeMap.Add("GOR", new string[] {
								"GOR"});
				attributeMap.Add("OGR", new string[] {
								"OGR"});
				attributeMap.Add("GLR", new string[] {
								"GLR"});
				attributeMap.Add("LGR", new string[] {
								"LGR"});
				attributeMap.Add("GWR", new string[] {
								"GWR"});
				attributeMap.Add("WGR", new string[] {
								"WGR"});
				attributeMap.Add("WaterCut", new string[] {
								"WaterCut"});
				attributeMap.Add("UseFluidOverrides", new string[] {
								"UseFluidOverrides"});
				attributeMap.Add("OverridesInitialized", new string[] {
								"OverridesInitialized"});
				attributeMap.Add("TotalLiquidFlowRate", new string[] {
								"TotalLiquidFlowRate"});
				attributeMap.Add("RequestedTotalLiquidFlowRate", new string[] {
								"RequestedTotalLiquidFlowRate"});
				attributeMap.Add("ID", new string[] {
								"ID"});
				attributeMap.Add("Name", new string[] {
								"Name"});
				attributeMap.Add("NuLastModified", new string[] {
								"NuLastModified"});
				attributeMap.Add("NumberOfGroups", new string[] {
								"NumberOfGroups"});
				attributeMap.Add("NumberOfChildren", new string[] {
								"NumberOfChildren"});
				// Foreign-key columns map to a path on the related object.
				// AssociatedBlackOilFluidID becomes "AssociatedBlackOilFluid.ID", the same string
				// ExecuteOnDomainObjectFields passes to GetCloningRule.
				attributeMap.Add("AssociatedBlackOilFluidID", new string[] {
								"AssociatedBlackOilFluid.ID"});
				attributeMap.Add("AssociatedCompositionalFluidID", new string[] {
								"AssociatedCompositionalFluid.ID"});
				attributeMap.Add("AssociatedMFLFluidID", new string[] {
								"AssociatedMFLFluid.ID"});
				attributeMap.Add("WellStringID", new string[] {
								"WellString.ID"});
				// The column name and the path differ here: EquipmentLocationID maps to
				// "Location.ID", the key used for the Location cloning rule.
				attributeMap.Add("EquipmentLocationID", new string[] {
								"Location.ID"});
				attributeMap.Add("NetworkID", new string[] {
								"Network.ID"});
				// string.Empty is the name under which the root part's columns are registered.
				partMap.Add(string.Empty, attributeMap);
				// Stored only after every entry has been added, and later calls go straight to the
				// return.
				InjectorSeabedImpl.partToAttributePropertyPairsMap = partMap;
			}
			return InjectorSeabedImpl.partToAttributePropertyPairsMap;
		}
		
		/// <summary>
		/// Clears the base caches first, then the three reference caches and the Fluids collection,
		/// each called with deleted set to false.
		/// </summary>
		protected override void OnUncache()
		{
			base.OnUncache();
			UncacheAssociatedBlackOilFluid(false);
			UncacheAssociatedCompositionalFluid(false);
			UncacheAssociatedMflFluid(false);
			UncacheFluids(false);
		}
		
		/// <summary>
		/// Returns false for every name, because this class keeps all its columns on the root part.
		/// </summary>
		protected override bool SetPartByName(string partName, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx part)
		{
			return false;
		}
		
		/// <summary>
		/// Carries this injector's references over to implVersion using cloning rules. For each
		/// non-null reference it asks implVersion.GetCloningRule with the property path.
		/// ExecuteOnly assigns the result of visitor.Execute at once, ExecuteAndResolve assigns
		/// through a callback passed to visitor.Resolve, DiscardDependency sets the copy's
		/// reference to null, and any other rule leaves the reference unchanged.
		/// </summary>
		public override Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl ExecuteOnDomainObjectFields(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectImplVisitorBase visitor, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl implVersion, object cloningContext, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource destinationDataSource)
		{
			// A direct cast: an implVersion of another type throws, while a null implVersion gives
			// null and takes the early return below.
			Velroren.Production.Engineering.Model.StandardDomain.InjectorSeabedImpl implVersionInjector = ((Velroren.Production.Engineering.Model.StandardDomain.InjectorSeabedImpl)(implVersion));
			if ((implVersionInjector == null))
			{
				return null;
			}
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique chasingRule;
			// Reading the property may run LoadAssociatedBlackOilFluid. A null reference skips the
			// rule lookup entirely.
			if ((this.AssociatedBlackOilFluid != null))
			{
				// The rule is looked up on implVersion with the "...ID" path string that the
				// part-to-attribute map also uses.
				chasingRule = implVersion.GetCloningRule("AssociatedBlackOilFluid.ID", cloningContext);
				if ((chasingRule == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.ExecuteOnly))
				{
					Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluidSeabedImpl clonee = ((Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluidSeabedImpl)(this.AssociatedBlackOilFluid));
					// Execute processes the referenced fluid against the destination source, and
					// its result, cast to IImplBlackOilFluid, becomes the copy's reference through
					// the setter.
					implVersionInjector.AssociatedBlackOilFluid = ((global::Velroren.Production.Engineering.Model.StandardDomain.IImplBlackOilFluid)(visitor.Execute(clonee, destinationDataSource)));
				}
				if ((chasingRule == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.ExecuteAndResolve))
				{
					Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluidSeabedImpl clonee = ((Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluidSeabedImpl)(this.AssociatedBlackOilFluid));
					// The assignment happens inside the callback passed to Resolve rather than on
					// this line.
					visitor.Resolve(clonee, destinationDataSource, obj => implVersionInjector.AssociatedBlackOilFluid = ((Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluidSeabedImpl)(obj)));
				}
				if ((chasingRule == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.DiscardDependency))
				{
					// Discarding goes through the setter, which writes null to the copy's
					// AssociatedBlackOilFluidID column.
					implVersionInjector.AssociatedBlackOilFluid = null;
				}
			}
			// Same three-rule handling for the compositional fluid, under rule key
			// "AssociatedCompositionalFluid.ID".
			if ((this.AssociatedCompositionalFluid != null))
			{
				chasingRule = implVersion.GetCloningRule("AssociatedCompositionalFluid.ID", cloningContext);
				if ((chasingRule == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.ExecuteOnly))
				{
					Velroren.Production.Engineering.Model.StandardDomain.CompositionalFluidSeabedImpl clonee = ((Velroren.Production.Engineering.Model.StandardDomain.CompositionalFluidSeabedImpl)(this.AssociatedCompositionalFluid));
					implVersionInjector.AssociatedCompositionalFluid = ((global::Velroren.Production.Engineering.Model.StandardDomain.IImplCompositionalFluid)(visitor.Execute(clonee, destinationDataSource)));
				}
				if ((chasingRule == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.ExecuteAndResolve))
				{
					Velroren.Production.Engineering.Model.StandardDomain.CompositionalFluidSeabedImpl clonee = ((Velroren.Production.Engineering.Model.StandardDomain.CompositionalFluidSeabedImpl)(this.AssociatedCompositionalFluid));
					visitor.Resolve(clonee, destinationDataSource, obj => implVersionInjector.AssociatedCompositionalFluid = ((Velroren.Production.Engineering.Model.StandardDomain.CompositionalFluidSeabedImpl)(obj)));
				}
				if ((chasingRule == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.DiscardDependency))
				{
					implVersionInjector.AssociatedCompositionalFluid = null;
				}
			}
			// Same three-rule handling for the MFL fluid, under rule key "AssociatedMFLFluid.ID".
			if ((this.AssociatedMFLFluid != null))
			{
				chasingRule = implVersion.GetCloningRule("AssociatedMFLFluid.ID", cloningContext);
				if ((chasingRule == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.ExecuteOnly))
				{
					Velroren.Production.Engineering.Model.StandardDomain.MFLFluidSeabedImpl clonee = ((Velroren.Production.Engineering.Model.StandardDomain.MFLFluidSeabedImpl)(this.AssociatedMFLFluid));
					implVersionInjector.AssociatedMFLFluid = ((global::Velroren.Production.Engineering.Model.StandardDomain.IImplMFLFluid)(visitor.Execute(clonee, destinationDataSource)));
				}
				if ((chasingRule == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.ExecuteAndResolve))
				{
					Velroren.Production.Engineering.Model.StandardDomain.MFLFluidSeabedImpl clonee = ((Velroren.Production.Engineering.Model.StandardDomain.MFLFluidSeabedImpl)(this.AssociatedMFLFluid));
					visitor.Resolve(clonee, destinationDataSource, obj => implVersionInjector.AssociatedMFLFluid = ((Velroren.Production.Engineering.Model.StandardDomain.MFLFluidSeabedImpl)(obj)));
				}
				if ((chasingRule == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.DiscardDependency))
				{
					implVersionInjector.AssociatedMFLFluid = null;
				}
			}
			// Fluids are visited only under ExecuteOnly with rule key "SeabedFluid". Every other
			// rule, including DiscardDependency, does nothing for them here.
			if ((this.Fluids != null))
			{
				chasingRule = implVersion.GetCloningRule("SeabedFluid", cloningContext);
				if ((chasingRule == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.ExecuteOnly))
				{
					// Ordering by Id gives a fixed visit order. For example, fluids with ids 7, 3
					// and 5 are executed as 3, 5, 7.
					System.Collections.Generic.IEnumerator<Velroren.Production.Engineering.Model.StandardDomain.IImplFluid> enumerator = this.Fluids.OrderBy<Velroren.Production.Engineering.Model.StandardDomain.IImplFluid, int>(x => x.Id).GetEnumerator();
					while (enumerator.MoveNext())
					{
						// Each fluid must be a FluidSeabedImpl for this cast. Execute is called
						// once per fluid against destinationDataSource.
						Velroren.Production.Engineering.Model.StandardDomain.FluidSeabedImpl clonee = ((Velroren.Production.Engineering.Model.StandardDomain.FluidSeabedImpl)(enumerator.Current));
						Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl executed = visitor.Execute(clonee, destinationDataSource);
					}
				}
			}
			// WellString, Location and Network are reference properties of this object that follow
			// the same three rules as the fluid references.
			if ((this.WellString != null))
			{
				chasingRule = implVersion.GetCloningRule("WellString.ID", cloningContext);
				if ((chasingRule == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.ExecuteOnly))
				{
					Velroren.Production.Engineering.Model.StandardDomain.WellStringSeabedImpl clonee = ((Velroren.Production.Engineering.Model.StandardDomain.WellStringSeabedImpl)(this.WellString));
					implVersionInjector.WellString = ((global::Velroren.Production.Engineering.Model.StandardDomain.IImplWellString)(visitor.Execute(clonee, destinationDataSource)));
				}
				if ((chasingRule == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.ExecuteAndResolve))
				{
					Velroren.Production.Engineering.Model.StandardDomain.WellStringSeabedImpl clonee = ((Velroren.Production.Engineering.Model.StandardDomain.WellStringSeabedImpl)(this.WellString));
					visitor.Resolve(clonee, destinationDataSource, obj => implVersionInjector.WellString = ((Velroren.Production.Engineering.Model.StandardDomain.WellStringSeabedImpl)(obj)));
				}
				if ((chasingRule == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.DiscardDependency))
				{
					implVersionInjector.WellString = null;
				}
			}
			// Location uses rule key "Location.ID" and casts to EquipmentLocationSeabedImpl.
			if ((this.Location != null))
			{
				chasingRule = implVersion.GetCloningRule("Location.ID", cloningContext);
				if ((chasingRule == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.ExecuteOnly))
				{
					Velroren.Production.Engineering.Model.StandardDomain.EquipmentLocationSeabedImpl clonee = ((Velroren.Production.Engineering.Model.StandardDomain.EquipmentLocationSeabedImpl)(this.Location));
					implVersionInjector.Location = ((global::Velroren.Production.Engineering.Model.StandardDomain.IImplEquipmentLocation)(visitor.Execute(clonee, destinationDataSource)));
				}
				if ((chasingRule == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.ExecuteAndResolve))
				{
					Velroren.Production.Engineering.Model.StandardDomain.EquipmentLocationSeabedImpl clonee = ((Velroren.Production.Engineering.Model.StandardDomain.EquipmentLocationSeabedImpl)(this.Location));
					visitor.Resolve(clonee, destinationDataSource, obj => implVersionInjector.Location = ((Velroren.Production.Engineering.Model.StandardDomain.EquipmentLocationSeabedImpl)(obj)));
				}
				if ((chasingRule == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.DiscardDependency))
				{
					implVersionInjector.Location = null;
				}
			}
			// Network uses rule key "Network.ID" and casts to NetworkSeabedImpl.
			if ((this.Network != null))
			{
				chasingRule = implVersion.GetCloningRule("Network.ID", cloningContext);
				if ((chasingRule == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.ExecuteOnly))
				{
					Velroren.Production.Engineering.Model.StandardDomain.NetworkSeabedImpl clonee = ((Velroren.Production.Engineering.Model.StandardDomain.NetworkSeabedImpl)(this.Network));
					implVersionInjector.Network = ((global::Velroren.Production.Engineering.Model.StandardDomain.IImplNetwork)(visitor.Execute(clonee, destinationDataSource)));
				}
				if ((chasingRule == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.ExecuteAndResolve))
				{
					Velroren.Production.Engineering.Model.StandardDomain.NetworkSeabedImpl clonee = ((Velroren.Production.Engineering.Model.StandardDomain.NetworkSeabedImpl)(this.Network));
					visitor.Resolve(clonee, destinationDataSource, obj => implVersionInjector.Network = ((Velroren.Production.Engineering.Model.StandardDomain.NetworkSeabedImpl)(obj)));
				}
				if ((chasingRule == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.DiscardDependency))
				{
					implVersionInjector.Network = null;
				}
			}
			// Returns the same object that was passed in as implVersion, now holding the rewritten
			// references.
			return implVersionInjector;
		}
		
		/// <summary>
		/// Creates a new injector in destinationDataSource through the facade accessor and copies
		/// this root part's scalar columns onto it, setting Version to versionInfo. No reference-ID
		/// column is copied here; ExecuteOnDomainObjectFields is the method in this class that sets
		/// references on a version.
		/// </summary>
		public override Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl MakeNewVersion(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectImplVisitorBase visitor, string versionInfo, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource destinationDataSource)
		{
			InjectorSeabedImpl newImplVersion = null;
			// The facade accessor is cast to InjectorAccessor, and Create receives an empty init
			// array and true.
			IDomainObject newVersion = ((InjectorAccessor)(this.Accessor.Host.Admin.GetFacadeAccessor(((Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl)(this))))).Create(destinationDataSource, new object[0], true);
			// Converts the created facade back to its impl so that its root part can be written
			// directly.
			newImplVersion = ((InjectorSeabedImpl)(this.Accessor.Host.Admin.ToImpl<IImplInjector>(newVersion)));
			// When this object has no root part, the new version keeps whatever Create produced
			// and Version is not set.
			if ((this.GetRootPart(EntityCreateOption.DBSimpleGet) != null))
			{
				Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx newRootPart;
				newRootPart = newImplVersion.GetRootPart(EntityCreateOption.DBUpdate);
				// Version takes versionInfo instead of a copied value.
				newRootPart.Set("Version", versionInfo);
				// Raw values are moved with Get and Set, bypassing the typed property converters,
				// so enum text and 0/1 flag integers are copied unchanged.
				newRootPart.Set("FlowrateType", this.GetRootPart(EntityCreateOption.DBSimpleGet).Get("FlowrateType"));
				newRootPart.Set("GasFlowRate", this.GetRootPart(EntityCreateOption.DBSimpleGet).Get("GasFlowRate"));
				newRootPart.Set("GLR", this.GetRootPart(EntityCreateOption.DBSimpleGet).Get("GLR"));
				newRootPart.Set("GOR", this.GetRootPart(EntityCreateOption.DBSimpleGet).Get("GOR"));
				newRootPart.Set("GWR", this.GetRootPart(EntityCreateOption.DBSimpleGet).Get("GWR"));
				newRootPart.Set("InjectedFluid", this.GetRootPart(EntityCreateOption.DBSimpleGet).Get("InjectedFluid"));
				newRootPart.Set("LGR", this.GetRootPart(EntityCreateOption.DBSimpleGet).Get("LGR"));
				newRootPart.Set("LiquidFlowRate", this.GetRootPart(EntityCreateOption.DBSimpleGet).Get("LiquidFlowRate"));
				newRootPart.Set("MassFlowRate", this.GetRootPart(EntityCreateOption.DBSimpleGet).Get("MassFlowRate"));
				newRootPart.Set("OGR", this.GetRootPart(EntityCreateOption.DBSimpleGet).Get("OGR"));
				newRootPart.Set("OverridesInitialized", this.GetRootPart(EntityCreateOption.DBSimpleGet).Get("OverridesInitialized"));
				newRootPart.Set("Temperature", this.GetRootPart(EntityCreateOption.DBSimpleGet).Get("Temperature"));
				newRootPart.Set("UseFluidOverrides", this.GetRootPart(EntityCreateOption.DBSimpleGet).Get("UseFluidOverrides"));
				newRootPart.Set("UseGasRatio", this.GetRootPart(EntityCreateOption.DBSimpleGet).Get("UseGasRatio"));
				newRootPart.Set("UseWaterRatio", this.GetRootPart(EntityCreateOption.DBSimpleGet).Get("UseWaterRatio"));
				newRootPart.Set("WaterCut", this.GetRootPart(EntityCreateOption.DBSimpleGet).Get("WaterCut"));
				newRootPart.Set("WGR", this.GetRootPart(EntityCreateOption.DBSimpleGet).Get("WGR"));
				newRootPart.Set("RequestedTotalLiquidFlowRate", this.GetRootPart(EntityCreateOption.DBSimpleGet).Get("RequestedTotalLiquidFlowRate"));
				newRootPart.Set("TotalLiquidFlowRate", this.GetRootPart(EntityCreateOption.DBSimpleGet).Get("TotalLiquidFlowRate"));
				// AdditionalField1 to AdditionalField3, along with TotalLiquidFlowRate,
				// RequestedTotalLiquidFlowRate and NuLastModified, are copied as raw columns with
				// the rest.
				newRootPart.Set("AdditionalField1", this.GetRootPart(EntityCreateOption.DBSimpleGet).Get("AdditionalField1"));
				newRootPart.Set("AdditionalField2", this.GetRootPart(EntityCreateOption.DBSimpleGet).Get("AdditionalField2"));
				newRootPart.Set("NuLastModified", this.GetRootPart(EntityCreateOption.DBSimpleGet).Get("NuLastModified"));
				newRootPart.Set("Name", this.GetRootPart(EntityCreateOption.DBSimpleGet).Get("Name"));
				newRootPart.Set("AdditionalField3", this.GetRootPart(EntityCreateOption.DBSimpleGet).Get("AdditionalField3"));
			}
			return newImplVersion;
		}
		
		/// <summary>
		/// Lets callers push a collection into fluidsCache through the base UpdateCollectionCache.
		/// OnFluidDeletedDispatched is passed along so that deleting one of those fluids is handled
		/// like deleting a loaded one.
		/// </summary>
		public virtual void UpdateFluidsCache(IEnumerable<IImplFluid> collection)
		{
			base.UpdateCollectionCache<IImplFluid>(fluidsCache, collection, OnFluidDeletedDispatched);
		}
	}
}
