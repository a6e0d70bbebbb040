/*
 * Maps one user-equipment row, the root part, onto typed properties: text columns, a blob stream,
 * a type enum stored as text, three single fluid links stored as integer IDs, and a Fluids
 * collection gathered from five fluid tables. The links and the collection load lazily through
 * CacheReference and CollectionCache, using static select queries that are rebuilt when the
 * metamodel instance changes. Deletion events from the loaded objects, and OnUncache, clear those
 * caches so the next read queries again. Delete runs CanDelete first, which takes the fluids into
 * the same deletion. ExecuteOnDomainObjectFields and MakeNewVersion fill a new version of the
 * record.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.IO;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// The attribute only tells coverage tools to skip this class and has no effect at run time.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	public class UserEquipmentSeabedImpl : EquipmentSeabedImpl, IImplUserEquipment
	{
		/// <summary>
		/// Both constructors only forward to the base class: this one wraps an existing dictionary
		/// object as the root part, and the next passes an array of initial values on.
		/// </summary>
		internal UserEquipmentSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
			: base(cacheApiInstance, accessor, dataSource, rootPart)
		{
		}

		internal UserEquipmentSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
			: base(cacheApiInstance, accessor, dataSource, initValuePairs)
		{
		}

		/// <summary>
		/// Enum.ToString gives the member name for a defined value and the number as text for an
		/// undefined one, so an undefined value is stored as digits. The UserEquipmentType setter
		/// writes this string.
		/// </summary>
		public static string ConvertToString(UserEquipmentType originalValue)
		{
			return originalValue.ToString();
		}

		/// <summary>
		/// The UserEquipmentType getter uses this inverse of ConvertToString to turn the stored
		/// text back into the enum.
		/// </summary>
		public static UserEquipmentType ConvertToUserEquipmentType(string originalValue)
		{
			return EnumHelper.FromString<UserEquipmentType>(originalValue);
		}

		/// <summary>
		/// Reports the implementation interface this object is handled through; it is the same
		/// interface used for the accessor lookup in CanDelete.
		/// </summary>
		public override Type InterfaceType
		{
			get
			{
				return typeof(IImplUserEquipment);
			}
		}

		/// <summary>
		/// Builds a new StringDataModelType on every call, naming the root entity this object's row
		/// belongs to.
		/// </summary>
		public override IDataModelType RootModelType
		{
			get
			{
				return new StringDataModelType("USER_EQUIPMENT_SEABED");
			}
		}

		/// <summary>
		/// One metamodel reference shared by all eight static query builders in this class. Each
		/// builder stores the metamodel it last built against, and it rebuilds its own query when
		/// that query is null or when the metamodel passed in is a different instance.
		/// </summary>
		private static IModel __QueryMetaModel;
		
		/// <summary>
		/// Holds the loaded black oil fluid. The getter fills it, and the setter, the deletion
		/// handler and OnUncache change or clear it.
		/// </summary>
		private CacheReference<IImplBlackOilFluid> _AssociatedBlackOilFluid = new CacheReference<IImplBlackOilFluid>();
		[Cached]
		public IImplBlackOilFluid AssociatedBlackOilFluid
		{
			get
			{
				// CacheReference.Get receives the lambda, which does the loading: it reads the
				// stored fluid ID, runs the ID query, and subscribes to the fluid's deletion.
				return _AssociatedBlackOilFluid.Get(() =>
				{
					var tempAssociatedBlackOilFluid = default(IImplBlackOilFluid);
					// The value starts as DBNull.Value, so a missing root part is treated the same
					// as an empty link column and no query runs.
					var valueAssociatedBlackOilFluidId = (object)DBNull.Value;
					if (GetRootPart(EntityCreateOption.CreateIfNotExist) != null)
					{
						// This column holds the integer ID of the linked BLACK_OIL_FLUID_SEABED
						// row, and the setter writes the same column.
						valueAssociatedBlackOilFluidId = GetRootPart(EntityCreateOption.CreateIfNotExist).Get("VALUE_ASSOCIATED_BLACK_OIL_FLUID_OI");
					}

					// DBNull.Value is a single shared instance, so this reference comparison on an
					// object variable correctly tells an empty column from a stored ID.
					if (valueAssociatedBlackOilFluidId != DBNull.Value)
					{
						ISelectQuery queryAssociatedBlackOilFluid = null;
						queryAssociatedBlackOilFluid = QueryAssociatedBlackOilFluid(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
						if (tempAssociatedBlackOilFluid == null)
						{
							// The stored ID goes in as an INTEGER value operand and fills
							// parameter 0 of the query's ID predicate. For example, a column
							// holding 42 selects the black oil row whose ID is 42.
							tempAssociatedBlackOilFluid = QueryEntity<IImplBlackOilFluid>(queryAssociatedBlackOilFluid.TableReference as ISimpleTableReference, queryAssociatedBlackOilFluid, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(valueAssociatedBlackOilFluidId, QueryDataTypes.INTEGER, "ID")));
						}
					}
					
					// The static handler is registered with this object as the target, so deleting
					// the loaded fluid clears this cache, not the cache of some other user
					// equipment.
					SubscribeToObjectDeleted(tempAssociatedBlackOilFluid, this, ObjectDelated__AssociatedBlackOilFluid);
					return tempAssociatedBlackOilFluid;
				});
			}

			set
			{
				// A null assignment always goes through, so it rewrites the column even if the
				// link is already empty. A non-null value goes through only when it is a different
				// instance from the current one, and reading the current value here may run the
				// load query.
				if (value == null || !ReferenceEquals(value, this.AssociatedBlackOilFluid))
				{
					var oldValue = this.AssociatedBlackOilFluid;
					// The new value is subscribed before the cache is dropped, so its later
					// deletion is seen by this object.
					SubscribeToObjectDeleted(value, this, ObjectDelated__AssociatedBlackOilFluid);
					_AssociatedBlackOilFluid.Uncache();
				
					// The value must be a BlackOilFluidSeabedImpl, or the cast throws
					// InvalidCastException. Its ID is stored only if it reports IsGood and has a
					// root part; any other case writes null to the column and so removes the link.
					if (value != null && value.IsGood && ((BlackOilFluidSeabedImpl)value).GetRootPart(EntityCreateOption.CreateIfNotExist) != null)
					{
						// The own root part is fetched with DoNotCreate, unlike the getter's
						// CreateIfNotExist, so the setter never creates a root part itself.
						PutColumn(GetRootPart(EntityCreateOption.DoNotCreate), "VALUE_ASSOCIATED_BLACK_OIL_FLUID_OI", ((BlackOilFluidSeabedImpl)value).GetRootPart(EntityCreateOption.CreateIfNotExist).GetInt("ID"));
					}
					else
					{
						PutColumn(GetRootPart(EntityCreateOption.DoNotCreate), "VALUE_ASSOCIATED_BLACK_OIL_FLUID_OI", null);
					}
				
					// Putting the assigned instance into the cache lets the next read return it
					// without querying the ID that was just written.
					_AssociatedBlackOilFluid.Update(value);
				}
			}
		}
		/// <summary>
		/// The static handler recovers the owning instance from TargetObject and hands it the
		/// deleted object as the sender.
		/// </summary>
		private static void ObjectDelated__AssociatedBlackOilFluid(object sender, ObjectDeletedDispatchedEventArgs eventArgs)
		{
			((UserEquipmentSeabedImpl)eventArgs.TargetObject).ObjectDated__AssociatedBlackOilFluid(eventArgs.DeletedObject, null);
		}

		/// <summary>
		/// The sender must be an IDictionaryObjectEx or the cast throws. The flag test uses a bit
		/// mask, so the cache is cleared whenever Deleted is among the state flags, even alongside
		/// other flags.
		/// </summary>
		private void ObjectDated__AssociatedBlackOilFluid(object sender, System.EventArgs eventArargs)
		{
			var rootPart = (IDictionaryObjectEx)sender;
			if ((rootPart.State & DataObjectState.Deleted) == DataObjectState.Deleted)
			{
				UncacheAssociatedBlackOilFluid(true);
			}
		}

		/// <summary>
		/// Dropping the cached fluid makes the next read of AssociatedBlackOilFluid run the ID
		/// query again. OnUncache passes false and the deletion handler passes true.
		/// </summary>
		internal void UncacheAssociatedBlackOilFluid(bool refreshData)
		{
			_AssociatedBlackOilFluid.Uncache();
		}

		/// <summary>
		/// The property is read-only; its stream comes from the VALUE_BLOB_DATA column, and the
		/// getter creates the root part if it is missing.
		/// </summary>
		public System.IO.Stream BlobData 
		{
    		get
    		{
				return GetStream(GetRootPart(EntityCreateOption.CreateIfNotExist), "VALUE_BLOB_DATA");
		    }
		}

		/// <summary>
		/// As with the other text properties, the getter may create the root part, while the setter
		/// works on the existing part fetched with DoNotCreate.
		/// </summary>
		public string UserEquipmentEntryPoint
		{
			get
			{
				return GetString(GetRootPart(EntityCreateOption.CreateIfNotExist), "VALUE_USER_EQUIPMENT_ENTRY_POINT");
			}

			set
			{
				PutString(GetRootPart(EntityCreateOption.DoNotCreate), "VALUE_USER_EQUIPMENT_ENTRY_POINT", value, false, 255);
			}
		}

		public string UserEquipmentSource
		{
			get
			{
				return GetString(GetRootPart(EntityCreateOption.CreateIfNotExist), "VALUE_USER_EQUIPMENT_SOURCE");
			}

			set
			{
				PutString(GetRootPart(EntityCreateOption.DoNotCreate), "VALUE_USER_EQUIPMENT_SOURCE", value, false, 255);
			}
		}

		/// <summary>
		/// The enum is stored as text through the two static converters. The setter passes 64 where
		/// the other text setters pass 255.
		/// </summary>
		public UserEquipmentType UserEquipmentType
		{
			get
			{
				return ConvertToUserEquipmentType(GetString(GetRootPart(EntityCreateOption.CreateIfNotExist), "VALUE_USER_EQUIPMENT_TYPE"));
			}

			set
			{
				PutString(GetRootPart(EntityCreateOption.DoNotCreate), "VALUE_USER_EQUIPMENT_TYPE", ConvertToString(value), false, 64);
			}
		}

		/// <summary>
		/// Builds a select of twelve BLACK_OIL_FLUID_SEABED attributes under the alias
		/// T_BLACK_OIL_SEABED, filtered by ID = parameter 0. The query is built once and reused
		/// until a different metamodel instance is passed in.
		/// </summary>
		private static ISelectQuery QueryAssociatedBlackOilFluid(IModel metamodel, IStructuredQueryFactory queryFactory)
		{
			if (__QueryAssociatedBlackOilFluid == null || !ReferenceEquals(metamodel, __QueryMetaModel))
			{
				var prototypeEntityDef = metamodel.GetEntity("BLACK_OIL_FLUID_SEABED");
				var tableRef = queryFactory.CreateSimpleTableReference(prototypeEntityDef, "T_BLACK_OIL_SEABED");
				var selectExpr = queryFactory.CreateAttributeExpression(false, false,
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_BLACK_OIL_DATA"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_PROPERTIES"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_NAME"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_SOURCE"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_TYPE"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_TIMEST"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_COM_S"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_BLACK_OIL_CORRELATIONS"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("USER_EQUIPMENT_KEEPER_SEABED_OI"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("FLUID_NETWORK_OID"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("FLUID_KEEPER_OID"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("ID"), tableRef)
				);
				// The predicate compares the ID attribute with parameter operand 0, which the
				// getter fills with the stored link ID, so at most the row with that ID matches.
				var queryDefinition = queryFactory.CreateSelectQuery(selectExpr, tableRef,
					queryFactory.CreateBinaryPredicate(
							queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("ID"), tableRef),
							PredicateOperator.EQUAL_TO,
							queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "ID", 0)
					)
				);
				// The query and the metamodel are stored together, so a later call with the same
				// metamodel returns this query without rebuilding it.
				__QueryAssociatedBlackOilFluid = queryDefinition;
				__QueryMetaModel = metamodel;
			}
			return __QueryAssociatedBlackOilFluid;
		}

		private static ISelectQuery __QueryAssociatedBlackOilFluid;

		/// <summary>
		/// Holds the loaded compositional fluid; the getter, setter and handlers follow the black
		/// oil link but use the VALUE_ASSOCIATED_COMPOSITIONAL_FLUID_ column and the compositional
		/// query.
		/// </summary>
		private CacheReference<IImplCompositionalFluid> _AssociatedCompositionalFluid = new CacheReference<IImplCompositionalFluid>();
		[Cached]
		public IImplCompositionalFluid AssociatedCompositionalFluid
		{
			get
			{
				return _AssociatedCompositionalFluid.Get(() =>
				{
					var tempAssociatedCompositionalFluid = default(IImplCompositionalFluid);
					var valueAssociatedCompositionalFluidId = (object)DBNull.Value;
					if (GetRootPart(EntityCreateOption.CreateIfNotExist) != null)
					{
						valueAssociatedCompositionalFluidId = GetRootPart(EntityCreateOption.CreateIfNotExist).Get("VALUE_ASSOCIATED_COMPOSITIONAL_FLUID_");
					}

					if (valueAssociatedCompositionalFluidId != DBNull.Value)
					{
						ISelectQuery queryAssociatedCompositionalFluid = null;
						queryAssociatedCompositionalFluid = QueryAssociatedCompositionalFluid(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
						if (tempAssociatedCompositionalFluid == null)
						{
							// Parameter 0 of the compositional ID query is filled with the stored
							// ID, so the row whose ID equals the column value is loaded.
							tempAssociatedCompositionalFluid = QueryEntity<IImplCompositionalFluid>(queryAssociatedCompositionalFluid.TableReference as ISimpleTableReference, queryAssociatedCompositionalFluid, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(valueAssociatedCompositionalFluidId, QueryDataTypes.INTEGER, "ID")));
						}
					}
					
					SubscribeToObjectDeleted(tempAssociatedCompositionalFluid, this, ObjectDelated__AssociatedCompositionalFluid);
					return tempAssociatedCompositionalFluid;
				});
			}

			set
			{
				// As for the black oil link, null always goes through, while a non-null value goes
				// through only if it is a different instance from the current one.
				if (value == null || !ReferenceEquals(value, this.AssociatedCompositionalFluid))
				{
					var oldValue = this.AssociatedCompositionalFluid;
					SubscribeToObjectDeleted(value, this, ObjectDelated__AssociatedCompositionalFluid);
					_AssociatedCompositionalFluid.Uncache();
				
					// The value must be a CompositionalFluidSeabedImpl or the cast throws. Without
					// IsGood or a root part, the column is set to null.
					if (value != null && value.IsGood && ((CompositionalFluidSeabedImpl)value).GetRootPart(EntityCreateOption.CreateIfNotExist) != null)
					{
						PutColumn(GetRootPart(EntityCreateOption.DoNotCreate), "VALUE_ASSOCIATED_COMPOSITIONAL_FLUID_", ((CompositionalFluidSeabedImpl)value).GetRootPart(EntityCreateOption.CreateIfNotExist).GetInt("ID"));
					}
					else
					{
						PutColumn(GetRootPart(EntityCreateOption.DoNotCreate), "VALUE_ASSOCIATED_COMPOSITIONAL_FLUID_", null);
					}
				
					_AssociatedCompositionalFluid.Update(value);
				}
			}
		}
		/// <summary>
		/// The static handler passes the deletion on to the owning instance, which clears the
		/// compositional cache only when the sender carries the Deleted flag.
		/// </summary>
		private static void ObjectDelated__AssociatedCompositionalFluid(object sender, ObjectDeletedDispatchedEventArgs eventArgs)
		{
			((UserEquipmentSeabedImpl)eventArgs.TargetObject).ObjectDated__AssociatedCompositionalFluid(eventArgs.DeletedObject, null);
		}

		private void ObjectDated__AssociatedCompositionalFluid(object sender, System.EventArgs eventArargs)
		{
			var rootPart = (IDictionaryObjectEx)sender;
			if ((rootPart.State & DataObjectState.Deleted) == DataObjectState.Deleted)
			{
				UncacheAssociatedCompositionalFluid(true);
			}
		}

		/// <summary>
		/// Called by OnUncache with false and by the deletion handler with true, and either way it
		/// drops the cached compositional fluid.
		/// </summary>
		internal void UncacheAssociatedCompositionalFluid(bool refreshData)
		{
			_AssociatedCompositionalFluid.Uncache();
		}
		/// <summary>
		/// Builds a select of ten COMPOSITIONAL_FLUID_SEABED attributes, without the two
		/// black-oil-specific ones, filtered by ID = parameter 0 and cached against the shared
		/// metamodel field.
		/// </summary>
		private static ISelectQuery QueryAssociatedCompositionalFluid(IModel metamodel, IStructuredQueryFactory queryFactory)
		{
			if (__QueryAssociatedCompositionalFluid == null || !ReferenceEquals(metamodel, __QueryMetaModel))
			{
				var prototypeEntityDef = metamodel.GetEntity("COMPOSITIONAL_FLUID_SEABED");
				var tableRef = queryFactory.CreateSimpleTableReference(prototypeEntityDef, "T_COMPOSITIONAL_SEABED");
				var selectExpr = queryFactory.CreateAttributeExpression(false, false,
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_PROPERTIES"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_NAME"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_SOURCE"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_TYPE"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_TIMEST"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_COM_S"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("USER_EQUIPMENT_KEEPER_SEABED_OI"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("FLUID_NETWORK_OID"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("FLUID_KEEPER_OID"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("ID"), tableRef)
				);
				var queryDefinition = queryFactory.CreateSelectQuery(selectExpr, tableRef,
					queryFactory.CreateBinaryPredicate(
							queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("ID"), tableRef),
							PredicateOperator.EQUAL_TO,
							queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "ID", 0)
					)
				);
				__QueryAssociatedCompositionalFluid = queryDefinition;
				__QueryMetaModel = metamodel;
			}
			return __QueryAssociatedCompositionalFluid;
		}

		private static ISelectQuery __QueryAssociatedCompositionalFluid;

		/// <summary>
		/// Holds the loaded MFL fluid; it is handled like the other two links, through the
		/// VALUE_ASSOCIATED_MFL_FLUID_OID column and MFLFluidSeabedImpl.
		/// </summary>
		private CacheReference<IImplMFLFluid> _AssociatedMFLFluid = new CacheReference<IImplMFLFluid>();
		[Cached]
		public IImplMFLFluid AssociatedMFLFluid
		{
			get
			{
				return _AssociatedMFLFluid.Get(() =>
				{
					var tempAssociatedMFLFluid = default(IImplMFLFluid);
					var valueAssociatedMFLFluidId = (object)DBNull.Value;
					if (GetRootPart(EntityCreateOption.CreateIfNotExist) != null)
					{
						valueAssociatedMFLFluidId = GetRootPart(EntityCreateOption.CreateIfNotExist).Get("VALUE_ASSOCIATED_MFL_FLUID_OID");
					}

					if (valueAssociatedMFLFluidId != DBNull.Value)
					{
						ISelectQuery queryAssociatedMFLFluid = null;
						queryAssociatedMFLFluid = QueryAssociatedMFLFluid(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
						if (tempAssociatedMFLFluid == null)
						{
							// Fills parameter 0 of the MFL ID query with the stored column value,
							// so the matching MFL_FLUID_SEABED row is loaded.
							tempAssociatedMFLFluid = QueryEntity<IImplMFLFluid>(queryAssociatedMFLFluid.TableReference as ISimpleTableReference, queryAssociatedMFLFluid, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(valueAssociatedMFLFluidId, QueryDataTypes.INTEGER, "ID")));
						}
					}
					
					SubscribeToObjectDeleted(tempAssociatedMFLFluid, this, ObjectDelated__AssociatedMFLFluid);
					return tempAssociatedMFLFluid;
				});
			}

			set
			{
				if (value == null || !ReferenceEquals(value, this.AssociatedMFLFluid))
				{
					var oldValue = this.AssociatedMFLFluid;
					SubscribeToObjectDeleted(value, this, ObjectDelated__AssociatedMFLFluid);
					_AssociatedMFLFluid.Uncache();
				
					// The value must be an MFLFluidSeabedImpl or the cast throws. Its ID is
					// written only if it is IsGood and has a root part, and otherwise null is
					// written.
					if (value != null && value.IsGood && ((MFLFluidSeabedImpl)value).GetRootPart(EntityCreateOption.CreateIfNotExist) != null)
					{
						PutColumn(GetRootPart(EntityCreateOption.DoNotCreate), "VALUE_ASSOCIATED_MFL_FLUID_OID", ((MFLFluidSeabedImpl)value).GetRootPart(EntityCreateOption.CreateIfNotExist).GetInt("ID"));
					}
					else
					{
						PutColumn(GetRootPart(EntityCreateOption.DoNotCreate), "VALUE_ASSOCIATED_MFL_FLUID_OID", null);
					}
				
					_AssociatedMFLFluid.Update(value);
				}
			}
		}
		private static void ObjectDelated__AssociatedMFLFluid(object sender, ObjectDeletedDispatchedEventArgs eventArgs)
		{
			((UserEquipmentSeabedImpl)eventArgs.TargetObject).ObjectDated__AssociatedMFLFluid(eventArgs.DeletedObject, null);
		}

		private void ObjectDated__AssociatedMFLFluid(object sender, System.EventArgs eventArargs)
		{
			var rootPart = (IDictionaryObjectEx)sender;
			if ((rootPart.State & DataObjectState.Deleted) == DataObjectState.Deleted)
			{
				UncacheAssociatedMFLFluid(true);
			}
		}

		/// <summary>
		/// OnUncache and the MFL deletion handler both call this to drop the cached MFL fluid.
		/// </summary>
		internal void UncacheAssociatedMFLFluid(bool refreshData)
		{
			_AssociatedMFLFluid.Uncache();
		}
		/// <summary>
		/// Builds a select of ten MFL_FLUID_SEABED attributes under the alias T_MFL_SEABED,
		/// filtered by ID = parameter 0.
		/// </summary>
		private static ISelectQuery QueryAssociatedMFLFluid(IModel metamodel, IStructuredQueryFactory queryFactory)
		{
			if (__QueryAssociatedMFLFluid == null || !ReferenceEquals(metamodel, __QueryMetaModel))
			{
				var prototypeEntityDef = metamodel.GetEntity("MFL_FLUID_SEABED");
				var tableRef = queryFactory.CreateSimpleTableReference(prototypeEntityDef, "T_MFL_SEABED");
				var selectExpr = queryFactory.CreateAttributeExpression(false, false,
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_PROPERTIES"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_NAME"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_SOURCE"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_TYPE"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_TIMEST"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_COM_S"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("USER_EQUIPMENT_KEEPER_SEABED_OI"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("FLUID_NETWORK_OID"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("FLUID_KEEPER_OID"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("ID"), tableRef)
				);
				var queryDefinition = queryFactory.CreateSelectQuery(selectExpr, tableRef,
					queryFactory.CreateBinaryPredicate(
							queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("ID"), tableRef),
							PredicateOperator.EQUAL_TO,
							queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "ID", 0)
					)
				);
				__QueryAssociatedMFLFluid = queryDefinition;
				__QueryMetaModel = metamodel;
			}
			return __QueryAssociatedMFLFluid;
		}

		private static ISelectQuery __QueryAssociatedMFLFluid;

		/// <summary>
		/// Holds the combined fluid collection; LoadFluids fills it, UpdateFluidsCache replaces it,
		/// and UncacheFluids clears it.
		/// </summary>
		private CollectionCache<IImplFluid> _Fluids = new CollectionCache<IImplFluid>();
		[Cached]
		public IDomainObjectCollection<IImplFluid> Fluids
		{
			get
			{
				// LoadFluids is passed as the loader, so the five queries run only when the
				// collection cache needs filling.
				return _Fluids.Get(LoadFluids);
			}
		}

		/// <summary>
		/// Runs five queries, one per fluid table, each filtered by USER_EQUIPMENT_KEEPER_SEABED_OI
		/// equal to this row's ID, and appends the results in the order 1 to 5. For example, an
		/// equipment row with ID 7 yields black oil, then compositional, FLUID_TYPE3, MFL and
		/// FLUID_TYPE5 rows whose keeper column is 7.
		/// </summary>
		private DomainObjectCollection<IImplFluid> LoadFluids()
		{
			var TempFluids = DomainObjectCollectionFactory<IImplFluid>.NewCollection();

			var rootPart1 = GetRootPart(EntityCreateOption.CreateIfNotExist);
			object id1 = DBNull.Value;
			if (rootPart1 != null)
			{
				// id1 holds the boxed result of GetInt, so the later (int) unbox requires GetInt
				// to return an int.
				id1 = rootPart1.GetInt("ID");
			}
			DomainObjectCollection<IImplFluid> fluids1 = null;
			// Without a root part, the ID stays DBNull.Value, the query is skipped, and fluids1
			// stays null when it reaches AddRange.
			if (DBNull.Value != id1)
			{
				var query1 = QueryFluids1(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
				// The third argument is true only for a root part that is not new.
				fluids1 = QueryEntities<IImplFluid>((ISimpleTableReference)query1.TableReference, query1, !rootPart1.IsNew,
					StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)id1, QueryDataTypes.INTEGER, "ID")));
				// Each partial result is marked as fully loaded before its items are appended.
				fluids1.CacheState = CollectionCacheState.Full;
			}
			TempFluids.AddRange(fluids1);

			// This block repeats the first against QueryFluids2, which is the compositional table,
			// and reads the same ID from the root part again.
			var rootPart2 = GetRootPart(EntityCreateOption.CreateIfNotExist);
			object id2 = DBNull.Value;
			if (rootPart2 != null)
			{
				id2 = rootPart2.GetInt("ID");
			}
			DomainObjectCollection<IImplFluid> fluids2 = null;
			if (DBNull.Value != id2)
			{
				var query2 = QueryFluids2(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
				fluids2 = QueryEntities<IImplFluid>((ISimpleTableReference)query2.TableReference, query2, !rootPart2.IsNew,
					StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)id2, QueryDataTypes.INTEGER, "ID")));
				fluids2.CacheState = CollectionCacheState.Full;
			}
			TempFluids.AddRange(fluids2);

			// This block uses QueryFluids3, which reads FLUID_TYPE3_SEABED.
			var rootPart3 = GetRootPart(EntityCreateOption.CreateIfNotExist);
			object id3 = DBNull.Value;
			if (rootPart3 != null)
			{
				id3 = rootPart3.GetInt("ID");
			}
			DomainObjectCollection<IImplFluid> fluids3 = null;
			if (DBNull.Value != id3)
			{
				var query3 = QueryFluids3(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
				fluids3 = QueryEntities<IImplFluid>((ISimpleTableReference)query3.TableReference, query3, !rootPart3.IsNew,
					StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)id3, QueryDataTypes.INTEGER, "ID")));
				fluids3.CacheState = CollectionCacheState.Full;
			}
			TempFluids.AddRange(fluids3);

			// This block uses QueryFluids4, which reads the MFL table.
			var rootPart4 = GetRootPart(EntityCreateOption.CreateIfNotExist);
			object id4 = DBNull.Value;
			if (rootPart4 != null)
			{
				id4 = rootPart4.GetInt("ID");
			}
			DomainObjectCollection<IImplFluid> fluids4 = null;
			if (DBNull.Value != id4)
			{
				var query4 = QueryFluids4(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
				fluids4 = QueryEntities<IImplFluid>((ISimpleTableReference)query4.TableReference, query4, !rootPart4.IsNew,
					StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)id4, QueryDataTypes.INTEGER, "ID")));
				fluids4.CacheState = CollectionCacheState.Full;
			}
			TempFluids.AddRange(fluids4);

			// This block uses QueryFluids5, which reads FLUID_TYPE5_SEABED.
			var rootPart5 = GetRootPart(EntityCreateOption.CreateIfNotExist);
			object id5 = DBNull.Value;
			if (rootPart5 != null)
			{
				id5 = rootPart5.GetInt("ID");
			}
			DomainObjectCollection<IImplFluid> fluids5 = null;
			if (DBNull.Value != id5)
			{
				var query5 = QueryFluids5(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
				fluids5 = QueryEntities<IImplFluid>((ISimpleTableReference)query5.TableReference, query5, !rootPart5.IsNew,
					StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)id5, QueryDataTypes.INTEGER, "ID")));
				fluids5.CacheState = CollectionCacheState.Full;
			}
			TempFluids.AddRange(fluids5);

			if (TempFluids != null)
			{
				// The combined collection is marked Full too, so the collection cache treats it as
				// the complete set of fluids.
				TempFluids.CacheState = CollectionCacheState.Full;
			}
			// One deletion subscription covers the whole collection, and the handler clears the
			// entire Fluids cache, so the next read runs all five queries again.
			SubscribeToObjectDeleted(TempFluids, this, ObjectDelated__Fluids);
			return TempFluids;
		}

		/// <summary>
		/// Reads the same table and columns as QueryAssociatedBlackOilFluid, but filters on the
		/// keeper column, so it can return many rows. It is kept in its own static field.
		/// </summary>
		private static ISelectQuery QueryFluids1(IModel metamodel, IStructuredQueryFactory queryFactory)
		{
			if (__QueryFluids1 == null || !ReferenceEquals(metamodel, __QueryMetaModel))
			{
				var prototypeEntityDef = metamodel.GetEntity("BLACK_OIL_FLUID_SEABED");
				var tableRef = queryFactory.CreateSimpleTableReference(prototypeEntityDef, "T_BLACK_OIL_SEABED");
				var selectExpr = queryFactory.CreateAttributeExpression(false, false,
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_BLACK_OIL_DATA"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_PROPERTIES"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_NAME"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_SOURCE"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_TYPE"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_TIMEST"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_COM_S"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_BLACK_OIL_CORRELATIONS"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("USER_EQUIPMENT_KEEPER_SEABED_OI"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("FLUID_NETWORK_OID"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("FLUID_KEEPER_OID"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("ID"), tableRef)
				);
				// Parameter 0 here is filled with this equipment's own ID, not a stored link ID.
				var queryDefinition = queryFactory.CreateSelectQuery(selectExpr, tableRef,
					queryFactory.CreateBinaryPredicate(
							queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("USER_EQUIPMENT_KEEPER_SEABED_OI"), tableRef),
							PredicateOperator.EQUAL_TO,
							queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "ID", 0)
					)
				);
				__QueryFluids1 = queryDefinition;
				__QueryMetaModel = metamodel;
			}
			return __QueryFluids1;
		}

		/// <summary>
		/// Compositional fluids that belong to this equipment, matched through the same keeper
		/// column.
		/// </summary>
		private static ISelectQuery QueryFluids2(IModel metamodel, IStructuredQueryFactory queryFactory)
		{
			if (__QueryFluids2 == null || !ReferenceEquals(metamodel, __QueryMetaModel))
			{
				var prototypeEntityDef = metamodel.GetEntity("COMPOSITIONAL_FLUID_SEABED");
				var tableRef = queryFactory.CreateSimpleTableReference(prototypeEntityDef, "T_COMPOSITIONAL_SEABED");
				var selectExpr = queryFactory.CreateAttributeExpression(false, false,
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_PROPERTIES"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_NAME"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_SOURCE"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_TYPE"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_TIMEST"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_COM_S"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("USER_EQUIPMENT_KEEPER_SEABED_OI"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("FLUID_NETWORK_OID"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("FLUID_KEEPER_OID"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("ID"), tableRef)
				);
				var queryDefinition = queryFactory.CreateSelectQuery(selectExpr, tableRef,
					queryFactory.CreateBinaryPredicate(
							queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("USER_EQUIPMENT_KEEPER_SEABED_OI"), tableRef),
							PredicateOperator.EQUAL_TO,
							queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "ID", 0)
					)
				);
				__QueryFluids2 = queryDefinition;
				__QueryMetaModel = metamodel;
			}
			return __QueryFluids2;
		}

		/// <summary>
		/// Selects nine FLUID_TYPE3_SEABED attributes, with no fluid-properties column, filtered on
		/// the keeper column.
		/// </summary>
		private static ISelectQuery QueryFluids3(IModel metamodel, IStructuredQueryFactory queryFactory)
		{
			if (__QueryFluids3 == null || !ReferenceEquals(metamodel, __QueryMetaModel))
			{
				var prototypeEntityDef = metamodel.GetEntity("FLUID_TYPE3_SEABED");
				var tableRef = queryFactory.CreateSimpleTableReference(prototypeEntityDef, "T_FLUID_TYPE3_SEABED");
				var selectExpr = queryFactory.CreateAttributeExpression(false, false,
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_NAME"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_SOURCE"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_TYPE"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_TIMEST"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_COM_S"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("USER_EQUIPMENT_KEEPER_SEABED_OI"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("FLUID_NETWORK_OID"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("FLUID_KEEPER_OID"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("ID"), tableRef)
				);
				var queryDefinition = queryFactory.CreateSelectQuery(selectExpr, tableRef,
					queryFactory.CreateBinaryPredicate(
							queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("USER_EQUIPMENT_KEEPER_SEABED_OI"), tableRef),
							PredicateOperator.EQUAL_TO,
							queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "ID", 0)
					)
				);
				__QueryFluids3 = queryDefinition;
				__QueryMetaModel = metamodel;
			}
			return __QueryFluids3;
		}

		/// <summary>
		/// MFL fluids that belong to this equipment, with the same ten columns as
		/// QueryAssociatedMFLFluid but filtered on the keeper column.
		/// </summary>
		private static ISelectQuery QueryFluids4(IModel metamodel, IStructuredQueryFactory queryFactory)
		{
			if (__QueryFluids4 == null || !ReferenceEquals(metamodel, __QueryMetaModel))
			{
				var prototypeEntityDef = metamodel.GetEntity("MFL_FLUID_SEABED");
				var tableRef = queryFactory.CreateSimpleTableReference(prototypeEntityDef, "T_MFL_SEABED");
				var selectExpr = queryFactory.CreateAttributeExpression(false, false,
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_PROPERTIES"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_NAME"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_SOURCE"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_TYPE"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_TIMEST"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_COM_S"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("USER_EQUIPMENT_KEEPER_SEABED_OI"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("FLUID_NETWORK_OID"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("FLUID_KEEPER_OID"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("ID"), tableRef)
				);
				var queryDefinition = queryFactory.CreateSelectQuery(selectExpr, tableRef,
					queryFactory.CreateBinaryPredicate(
							queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("USER_EQUIPMENT_KEEPER_SEABED_OI"), tableRef),
							PredicateOperator.EQUAL_TO,
							queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "ID", 0)
					)
				);
				__QueryFluids4 = queryDefinition;
				__QueryMetaModel = metamodel;
			}
			return __QueryFluids4;
		}

		/// <summary>
		/// Selects nine FLUID_TYPE5_SEABED attributes, filtered on the keeper column like the other
		/// four.
		/// </summary>
		private static ISelectQuery QueryFluids5(IModel metamodel, IStructuredQueryFactory queryFactory)
		{
			if (__QueryFluids5 == null || !ReferenceEquals(metamodel, __QueryMetaModel))
			{
				var prototypeEntityDef = metamodel.GetEntity("FLUID_TYPE5_SEABED");
				var tableRef = queryFactory.CreateSimpleTableReference(prototypeEntityDef, "T_FLUID_TYPE5_SEABED");
				var selectExpr = queryFactory.CreateAttributeExpression(false, false,
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_NAME"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_SOURCE"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_TYPE"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_TIMEST"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("VALUE_FLUID_COM_S"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("USER_EQUIPMENT_KEEPER_SEABED_OI"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("FLUID_NETWORK_OID"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("FLUID_KEEPER_OID"), tableRef),
					queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("ID"), tableRef)
				);
				var queryDefinition = queryFactory.CreateSelectQuery(selectExpr, tableRef,
					queryFactory.CreateBinaryPredicate(
							queryFactory.CreateAttributeOperand(prototypeEntityDef.GetAttribute("USER_EQUIPMENT_KEEPER_SEABED_OI"), tableRef),
							PredicateOperator.EQUAL_TO,
							queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "ID", 0)
					)
				);
				__QueryFluids5 = queryDefinition;
				__QueryMetaModel = metamodel;
			}
			return __QueryFluids5;
		}

		/// <summary>
		/// Replaces the cached collection with the given one and registers the Fluids deletion
		/// handler for it. It is virtual, so subclasses can override it.
		/// </summary>
		public virtual void UpdateFluidsCache(IEnumerable<IImplFluid> collection)
		{
			UpdateCollectionCache(_Fluids, collection, ObjectDelated__Fluids);
		}
		/// <summary>
		/// The static handler routes the deletion to the owning instance taken from TargetObject.
		/// </summary>
		private static void ObjectDelated__Fluids(object sender, ObjectDeletedDispatchedEventArgs eventArgs)
		{
			((UserEquipmentSeabedImpl)eventArgs.TargetObject).ObjectDated__Fluids(eventArgs.DeletedObject, null);
		}

		/// <summary>
		/// The whole Fluids cache is cleared when the sender's state includes Deleted, and other
		/// state changes leave it in place.
		/// </summary>
		private void ObjectDated__Fluids(object sender, System.EventArgs eventArargs)
		{
			var rootPart = (IDictionaryObjectEx)sender;
			if ((rootPart.State & DataObjectState.Deleted) == DataObjectState.Deleted)
			{
				UncacheFluids(true);
			}
		}

		/// <summary>
		/// Drops the combined collection, so the next read of Fluids runs LoadFluids again.
		/// </summary>
		internal void UncacheFluids(bool refreshData)
		{
			_Fluids.Uncache();
		}

		/// <summary>
		/// These fields hold one query per fluid table, used by QueryFluids1 to QueryFluids5, and
		/// each is built on first use.
		/// </summary>
		private static ISelectQuery __QueryFluids1;
		private static ISelectQuery __QueryFluids2;
		private static ISelectQuery __QueryFluids3;
		private static ISelectQuery __QueryFluids4;
		private static ISelectQuery __QueryFluids5;

		/// <summary>
		/// Checks run in a fixed order: first the accessor may veto, then every fluid must agree,
		/// and only after that are the fluids locked and queued before the base check runs. If a
		/// fluid refuses, nothing is locked or added, but DoOnImplRemoving has already run.
		/// </summary>
		internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
		{
			// The accessor is fetched with an `as` cast, so the call below needs the registered
			// accessor to be a UserEquipmentSeabedImplAccessor.
			var userEquipmentAccessor = GetImplAccessor<IImplUserEquipment>(DataSource) as UserEquipmentSeabedImplAccessor;
			if(userEquipmentAccessor.DoOnImplRemoving(this) == false)
				return false;
			var txn = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);
			// TrueForAll may load the fluids through LoadFluids. Each fluid must be a
			// FluidSeabedImpl, or the cast throws, and each checks itself against the same
			// objectsToDelete list.
			if (_Fluids.TrueForAll(LoadFluids, impl => ((FluidSeabedImpl)impl).CanDelete(objectsToDelete)))
			{
				_Fluids.ForEach(LoadFluids, obj =>
				             	{
				             		// Each fluid's facade is locked in the current transaction
				             		// before it is added, so the fluids are held for the deletion
				             		// that follows.
				             		txn.Lock(Accessor.Host.Admin.ToFacade(obj));
				             		objectsToDelete.Add((AbstractDOGObject)obj);
				             	});
			}
			else
			{
				return false;
			}
			// The base check runs only after every fluid has been queued, so the fluids come
			// before anything the base class adds.
			return base.CanDelete(objectsToDelete);
		}
		/// <summary>
		/// Collects every object to delete into a new list through CanDelete. It returns false with
		/// nothing deleted if any check fails, and otherwise hands the list to the base Delete.
		/// </summary>
		internal override bool Delete()
		{
			var objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
			if (CanDelete(objectsToDelete) == false)
				return false;
			return base.Delete(objectsToDelete);
		}

		/// <summary>
		/// Typed equality uses the object overload of Equals, so both give the same result.
		/// </summary>
		bool IEquatable<IImplUserEquipment>.Equals(IImplUserEquipment other)
		{
			return this.Equals((object)other);
		}

		/// <summary>
		/// Built once on the first call and then shared by all instances.
		/// </summary>
		private static IDictionary<string, IDictionary<string, IList<string>>> __partToAttributePropertyPairMap;

		/// <summary>
		/// Fills a single outer entry, under the key string.Empty, with seventeen
		/// column-to-property mappings, for example EQUIPMENT_NAME to NAME. Dictionary.Add throws
		/// ArgumentException on a repeated key, so a column listed twice fails on the first call.
		/// </summary>
		protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
		{
			if (__partToAttributePropertyPairMap == null)
			{
				__partToAttributePropertyPairMap = new Dictionary<string, IDictionary<string, IList<string>>>();
				var lookup = new Dictionary<string, IList<string>>(17);
				 lookup.Add("VALUE_USER_EQUIPMENT_TYPE", new string[] { "VALUE_USER_EQUIPMENT_TYPE" });
				 lookup.Add("VALUE_USER_EQUIPMENT_SOURCE", new string[] { "VALUE_USER_EQUIPMENT_SOURCE" });
				 lookup.Add("VALUE_USER_EQUIPMENT_ENTRY_POINT", new string[] { "VALUE_USER_EQUIPMENT_ENTRY_POINT" });
				 lookup.Add("VALUE_BLOB_DATA", new string[] { "VALUE_BLOB_DATA" });
				 lookup.Add("VALUE_USER_EQUIPMENT_COM_S", new string[] { "VALUE_USER_EQUIPMENT_COM_S" });
				 lookup.Add("VALUE_USER_EQUIPMENT_COMMENT", new string[] { "VALUE_USER_EQUIPMENT_COMMENT" });
				 lookup.Add("ID", new string[] { "ID" });
				 lookup.Add("EQUIPMENT_NETWORK_OID", new string[] { "EQUIPMENT_NETWORK_NAME" });
				 lookup.Add("EQUIPMENT_LOCATION_OI", new string[] { "EQUIPMENT_LOCATION_NAME" });
				 lookup.Add("EQUIPMENT_NAME", new string[] { "NAME" });
				 lookup.Add("EQUIPMENT_DESCRIPTION", new string[] { "DESCRIPTION" });
				 lookup.Add("VALUE_ASSOCIATED_BLACK_OIL_FLUID_OI", new string[] { "ASSOCIATED_BLACK_OIL_FLUID_OID" });
				 lookup.Add("VALUE_ASSOCIATED_COMPOSITIONAL_FLUID_", new string[] { "ASSOCIATED_COMPOSITIONAL_FLUID_OID" });
				 lookup.Add("VALUE_ASSOCIATED_MFL_FLUID_OID", new string[] { "ASSOCIATED_MFL_FLUID_OID" });
				 lookup.Add("VALUE_EQUIPMENT_WELL_STRING_OI", new string[] { "EQUIPMENT_WELL_STRING_OID" });
				 lookup.Add("VALUE_EQUIPMENT_LOCATION_OI", new string[] { "EQUIPMENT_LOCATION_OI" });
				 lookup.Add("VALUE_EQUIPMENT_NETWORK_OI", new string[] { "EQUIPMENT_NETWORK_OID" });
				__partToAttributePropertyPairMap.Add(string.Empty, lookup);
			}
			return __partToAttributePropertyPairMap;
		}
		
		/// <summary>
		/// The base class clears its caches first, then this class drops its four caches, so every
		/// link and the collection reload on the next read.
		/// </summary>
		protected override void OnUncache()
		{
			base.OnUncache();
			UncacheAssociatedBlackOilFluid(false);
			UncacheAssociatedCompositionalFluid(false);
			UncacheAssociatedMFLFluid(false);
			UncacheFluids(false);
		}

		
		/// <summary>
		/// Returns false for any part name, so no named part can be attached to this class.
		/// </summary>
		protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
		{
			return false;
		}
		/// <summary>
		/// Fills the new version's links, one reference at a time, by the cloning rule named for
		/// each. A reference is handled only when it is non-null on this object. CloneChildren
		/// copies it through the visitor, ResolveChildrenById assigns it later through a callback,
		/// Detach clears it on the new version, and any other rule leaves the new version
		/// unchanged.
		/// </summary>
		public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
		{
			// A null implVersion gives null from this cast and the method returns null. A version
			// of any other type throws InvalidCastException.
			var implVersionUserEquipment = (UserEquipmentSeabedImpl)implVersion;
			if (implVersionUserEquipment == null)
			{
				return null;
			}
				ChasingTechnique rule;
			if (this.AssociatedBlackOilFluid != null)
			{
				// Cloning rules are looked up on the target version with the property's own name,
				// not on this object.
				rule = implVersion.GetCloningRule("ASSOCIATED_BLACK_OIL_FLUID_OID", cloningContext);
				
				if (rule == ChasingTechnique.CloneChildren)
				{
					var oldValue = (BlackOilFluidSeabedImpl)this.AssociatedBlackOilFluid;
					implVersionUserEquipment.AssociatedBlackOilFluid = (IImplBlackOilFluid)visitor.Execute(oldValue, destinationDataSource);
				}
				if (rule == ChasingTechnique.ResolveChildrenById)
				{
					var oldValue = (BlackOilFluidSeabedImpl)this.AssociatedBlackOilFluid;
					// Resolve receives a callback, so the new version gets its link when the
					// visitor resolves the object in the destination, which is not necessarily
					// during this call.
					visitor.Resolve(oldValue, destinationDataSource, (obj)=>{ implVersionUserEquipment.AssociatedBlackOilFluid = (BlackOilFluidSeabedImpl)obj; });					
				}
				if (rule == ChasingTechnique.Detach)
				{
					implVersionUserEquipment.AssociatedBlackOilFluid = null;
				}
			}
				ChasingTechnique ruleAssociatedCompositionalFluid;
			if (this.AssociatedCompositionalFluid != null)
			{
				// The compositional link gets the same three-way handling as the black oil link.
				ruleAssociatedCompositionalFluid = implVersion.GetCloningRule("ASSOCIATED_COMPOSITIONAL_FLUID_OID", cloningContext);
				
				if (ruleAssociatedCompositionalFluid == ChasingTechnique.CloneChildren)
				{
					var oldValue = (CompositionalFluidSeabedImpl)this.AssociatedCompositionalFluid;
					implVersionUserEquipment.AssociatedCompositionalFluid = (IImplCompositionalFluid)visitor.Execute(oldValue, destinationDataSource);
				}
				if (ruleAssociatedCompositionalFluid == ChasingTechnique.ResolveChildrenById)
				{
					var oldValue = (CompositionalFluidSeabedImpl)this.AssociatedCompositionalFluid;
					visitor.Resolve(oldValue, destinationDataSource, (obj)=>{ implVersionUserEquipment.AssociatedCompositionalFluid = (CompositionalFluidSeabedImpl)obj; });					
				}
				if (ruleAssociatedCompositionalFluid == ChasingTechnique.Detach)
				{
					implVersionUserEquipment.AssociatedCompositionalFluid = null;
				}
			}
				ChasingTechnique ruleAssociatedMFLFluid;
			if (this.AssociatedMFLFluid != null)
			{
				// The MFL link is handled the same way, under its own rule name.
				ruleAssociatedMFLFluid = implVersion.GetCloningRule("ASSOCIATED_MFL_FLUID_OID", cloningContext);
				
				if (ruleAssociatedMFLFluid == ChasingTechnique.CloneChildren)
				{
					var oldValue = (MFLFluidSeabedImpl)this.AssociatedMFLFluid;
					implVersionUserEquipment.AssociatedMFLFluid = (IImplMFLFluid)visitor.Execute(oldValue, destinationDataSource);
				}
				if (ruleAssociatedMFLFluid == ChasingTechnique.ResolveChildrenById)
				{
					var oldValue = (MFLFluidSeabedImpl)this.AssociatedMFLFluid;
					visitor.Resolve(oldValue, destinationDataSource, (obj)=>{ implVersionUserEquipment.AssociatedMFLFluid = (MFLFluidSeabedImpl)obj; });					
				}
				if (ruleAssociatedMFLFluid == ChasingTechnique.Detach)
				{
					implVersionUserEquipment.AssociatedMFLFluid = null;
				}
			}
				ChasingTechnique ruleFluids;
			if (this.Fluids != null)
			{
				// The rule name is used as written. Only CloneChildren is acted on for the
				// collection.
				ruleFluids = implVersion.GetCloningRule("USER_EQUIPMENT_EEPER_SEABEDOID", cloningContext);
				
				if (ruleFluids == ChasingTechnique.CloneChildren)
				{
					// Fluids are visited in ascending Id order, and each must be a FluidSeabedImpl
					// for the foreach cast.
					foreach (FluidSeabedImpl oldValue in this.Fluids.OrderBy(x => x.Id))
					{
						var currentValue = visitor.Execute(oldValue, destinationDataSource);
					}
				}
			}
				ChasingTechnique ruleWellString;
			// WellString, Location and Network use the same three-way rule handling as the fluid
			// links, with casts to their own Seabed classes.
			if (this.WellString != null)
			{
				ruleWellString = implVersion.GetCloningRule("EQUIPMENT_WELL_STRING_OID", cloningContext);
				
				if (ruleWellString == ChasingTechnique.CloneChildren)
				{
					var oldValue = (WellStringSeabedImpl)this.WellString;
					implVersionUserEquipment.WellString = (IImplWellString)visitor.Execute(oldValue, destinationDataSource);
				}
				if (ruleWellString == ChasingTechnique.ResolveChildrenById)
				{
					var oldValue = (WellStringSeabedImpl)this.WellString;
					visitor.Resolve(oldValue, destinationDataSource, (obj)=>{ implVersionUserEquipment.WellString = (WellStringSeabedImpl)obj; });					
				}
				if (ruleWellString == ChasingTechnique.Detach)
				{
					implVersionUserEquipment.WellString = null;
				}
			}
				ChasingTechnique ruleLocation;
			if (this.Location != null)
			{
				ruleLocation = implVersion.GetCloningRule("EQUIPMENT_LOCATION_OI", cloningContext);
				
				if (ruleLocation == ChasingTechnique.CloneChildren)
				{
					var oldValue = (EquipmentLocationSeabedImpl)this.Location;
					implVersionUserEquipment.Location = (IImplEquipmentLocation)visitor.Execute(oldValue, destinationDataSource);
				}
				if (ruleLocation == ChasingTechnique.ResolveChildrenById)
				{
					var oldValue = (EquipmentLocationSeabedImpl)this.Location;
					visitor.Resolve(oldValue, destinationDataSource, (obj)=>{ implVersionUserEquipment.Location = (EquipmentLocationSeabedImpl)obj; });					
				}
				if (ruleLocation == ChasingTechnique.Detach)
				{
					implVersionUserEquipment.Location = null;
				}
			}
				ChasingTechnique ruleNetwork;
			if (this.Network != null)
			{
				ruleNetwork = implVersion.GetCloningRule("EQUIPMENT_NETWORK_OID", cloningContext);
				
				if (ruleNetwork == ChasingTechnique.CloneChildren)
				{
					var oldValue = (NetworkSeabedImpl)this.Network;
					implVersionUserEquipment.Network = (IImplNetwork)visitor.Execute(oldValue, destinationDataSource);
				}
				if (ruleNetwork == ChasingTechnique.ResolveChildrenById)
				{
					var oldValue = (NetworkSeabedImpl)this.Network;
					visitor.Resolve(oldValue, destinationDataSource, (obj)=>{ implVersionUserEquipment.Network = (NetworkSeabedImpl)obj; });					
				}
				if (ruleNetwork == ChasingTechnique.Detach)
				{
					implVersionUserEquipment.Network = null;
				}
			}
			return implVersionUserEquipment;
		}
		
		/// <summary>
		/// Creates an empty user-equipment object in the destination data source and copies raw
		/// column values from this root part into it. The timestamp column gets versionInfo rather
		/// than the old value. Only the listed columns are carried over.
		/// </summary>
		public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
		{
			UserEquipmentSeabedImpl implVersionUserEquipment = null;
			// The facade accessor must be a UserEquipmentAccessor for this cast. The created
			// facade is then turned into its implementation object.
			var domainObject = ((UserEquipmentAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
			implVersionUserEquipment = (UserEquipmentSeabedImpl)Accessor.Host.Admin.ToImpl<IImplUserEquipment>(domainObject);
			if (GetRootPart(EntityCreateOption.CreateIfNotExist) != null)
			{
				// DoNotCreate on the new version's root part relies on Create having produced one;
				// the copies below write raw values with Set, bypassing the typed setters.
				var toQueryParts = implVersionUserEquipment.GetRootPart(EntityCreateOption.DoNotCreate);
				toQueryParts.Set("VALUE_USER_EQUIPMENT_TIMEST", versionInfo);
				toQueryParts.Set("VALUE_BLOB_DATA", GetRootPart(EntityCreateOption.CreateIfNotExist).Get("VALUE_BLOB_DATA"));
				toQueryParts.Set("VALUE_USER_EQUIPMENT_ENTRY_POINT", GetRootPart(EntityCreateOption.CreateIfNotExist).Get("VALUE_USER_EQUIPMENT_ENTRY_POINT"));
				toQueryParts.Set("VALUE_USER_EQUIPMENT_SOURCE", GetRootPart(EntityCreateOption.CreateIfNotExist).Get("VALUE_USER_EQUIPMENT_SOURCE"));
				toQueryParts.Set("VALUE_USER_EQUIPMENT_TYPE", GetRootPart(EntityCreateOption.CreateIfNotExist).Get("VALUE_USER_EQUIPMENT_TYPE"));
				toQueryParts.Set("VALUE_USER_EQUIPMENT_COMMENT", GetRootPart(EntityCreateOption.CreateIfNotExist).Get("VALUE_USER_EQUIPMENT_COMMENT"));
				toQueryParts.Set("VALUE_USER_EQUIPMENT_COM_S", GetRootPart(EntityCreateOption.CreateIfNotExist).Get("VALUE_USER_EQUIPMENT_COM_S"));
				toQueryParts.Set("VALUE_ASSOCIATED_GAS_LIFT_OPERATING_POI", GetRootPart(EntityCreateOption.CreateIfNotExist).Get("VALUE_ASSOCIATED_GAS_LIFT_OPERATING_POI"));
				toQueryParts.Set("VALUE_ASSOCIATED_GAS_LIFT_OPERATING_PO0", GetRootPart(EntityCreateOption.CreateIfNotExist).Get("VALUE_ASSOCIATED_GAS_LIFT_OPERATING_PO0"));
				toQueryParts.Set("EQUIPMENT_LOCATION_OI", GetRootPart(EntityCreateOption.CreateIfNotExist).Get("EQUIPMENT_LOCATION_OI"));
				toQueryParts.Set("EQUIPMENT_NETWORK_OID", GetRootPart(EntityCreateOption.CreateIfNotExist).Get("EQUIPMENT_NETWORK_OID"));
				toQueryParts.Set("EQUIPMENT_TYPE", GetRootPart(EntityCreateOption.CreateIfNotExist).Get("EQUIPMENT_TYPE"));
			}
			return implVersionUserEquipment;
		}


	}
}
