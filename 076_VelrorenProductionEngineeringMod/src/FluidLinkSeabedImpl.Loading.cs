/*
 * Loads the objects related to this fluid link: one completion model found as an association
 * parent of the root part, two collections of coning points and fluids built from queries keyed on
 * the root part, and one gravel pack found through the root part's stored "ReferencesID" value.
 * Each loader reads the same root part, fetched with EntityCreateOption.CreateIfMissing. Each
 * loader subscribes its result to object-deleted notifications with its own handler before
 * returning it, so the owner is told when a loaded object is deleted.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public abstract partial class FluidLinkSeabedImpl : EquipmentSeabedImpl, IImplFluidLink, IImplEquipment, IImplNamedItem, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNamedItem>, IEquatable<IImplEquipment>, IEquatable<IImplFluidLink>
	{
		/// <summary>
		/// Returns null for no parent and the single parent for exactly one; for more than one it
		/// calls ThrowDataStoreCardinalityError with the expected count 1, and if that call
		/// returns, the result stays null.
		/// </summary>
		private IImplCompletionModel LoadComplete()
		{
			DomainObjectCollection<IImplCompletionModel> domainObjectCollection = GetAssocParents<IImplCompletionModel>(((IDictionaryObjectEx)GetRootPart(EntityCreateOption.CreateIfMissing)), "metaPNComplexAccumulation");
			IImplCompletionModel result = null;
			// A null collection is handled like an empty one, so the result stays null.
			if (domainObjectCollection != null)
			{
				if (domainObjectCollection.Count == 1)
				{
					result = domainObjectCollection[0];
				}
				else if (domainObjectCollection.Count > 1)
				{
					ThrowDataStoreCardinalityError("metaPNComplexAccumulation", 1, domainObjectCollection);
				}
			}
			// The subscription is made on every path, including when result is null.
			SubscribeToObjectDeleted(result, this, OnCompleteDeletedDispatchedHandler);
			return result;
		}

		private DomainObjectCollection<IImplCompletionConingPoint> LoadConingPoints()
		{
			// A fresh collection is built on each call; nothing is reused from an earlier load.
			DomainObjectCollection<IImplCompletionConingPoint> domainObjectCollection = DomainObjectCollectionFactory<IImplCompletionConingPoint>.NewCollection();
			ISelectQuery query = CreateConingPointsQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
			// The query receives two operands, the root part's Type as a string and its integer
			// "ID" column. The third argument is true only when the root part is not new.
			domainObjectCollection.AddRange(QueryEntities<IImplCompletionConingPoint>((ISimpleTableReference)query.TableReference, query, !GetRootPart(EntityCreateOption.CreateIfMissing).IsNew, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(GetRootPart(EntityCreateOption.CreateIfMissing).Type.ToString())), StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("ID")))));
			// The collection is marked Loaded only after AddRange has added the query results.
			domainObjectCollection.CacheState = CollectionCacheState.Loaded;
			// The handler is attached to the collection as a whole rather than to each coning
			// point.
			SubscribeToObjectDeleted(domainObjectCollection, this, OnConingPointsDeletedDispatchedHandler);
			return domainObjectCollection;
		}

		private DomainObjectCollection<IImplFluid> LoadFluids()
		{
			// Five queries share the same operands as the coning point load, and their results are
			// appended in order from the first query to the fifth. Nothing here removes an object
			// that more than one query returns.
			DomainObjectCollection<IImplFluid> domainObjectCollection = DomainObjectCollectionFactory<IImplFluid>.NewCollection();
			ISelectQuery query = CreateFluidsQuery1(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
			domainObjectCollection.AddRange(QueryEntities<IImplFluid>((ISimpleTableReference)query.TableReference, query, !GetRootPart(EntityCreateOption.CreateIfMissing).IsNew, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(GetRootPart(EntityCreateOption.CreateIfMissing).Type.ToString())), StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("ID")))));
			ISelectQuery query2 = CreateFluidsQuery2(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
			domainObjectCollection.AddRange(QueryEntities<IImplFluid>((ISimpleTableReference)query2.TableReference, query2, !GetRootPart(EntityCreateOption.CreateIfMissing).IsNew, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(GetRootPart(EntityCreateOption.CreateIfMissing).Type.ToString())), StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("ID")))));
			ISelectQuery query3 = CreateFluidsQuery3(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
			domainObjectCollection.AddRange(QueryEntities<IImplFluid>((ISimpleTableReference)query3.TableReference, query3, !GetRootPart(EntityCreateOption.CreateIfMissing).IsNew, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(GetRootPart(EntityCreateOption.CreateIfMissing).Type.ToString())), StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("ID")))));
			ISelectQuery query4 = CreateFluidsQuery4(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
			domainObjectCollection.AddRange(QueryEntities<IImplFluid>((ISimpleTableReference)query4.TableReference, query4, !GetRootPart(EntityCreateOption.CreateIfMissing).IsNew, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(GetRootPart(EntityCreateOption.CreateIfMissing).Type.ToString())), StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("ID")))));
			ISelectQuery query5 = CreateFluidsQuery5(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
			domainObjectCollection.AddRange(QueryEntities<IImplFluid>((ISimpleTableReference)query5.TableReference, query5, !GetRootPart(EntityCreateOption.CreateIfMissing).IsNew, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(GetRootPart(EntityCreateOption.CreateIfMissing).Type.ToString())), StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("ID")))));
			// Marked Loaded only after all five result sets are in the collection.
			domainObjectCollection.CacheState = CollectionCacheState.Loaded;
			SubscribeToObjectDeleted(domainObjectCollection, this, OnFluidsDeletedDispatchedHandler);
			return domainObjectCollection;
		}

		private IImplGravelPack LoadReferences()
		{
			IImplGravelPack implGravelPack = null;
			// Starting from DBNull.Value means a null root part is handled the same as an unset
			// "ReferencesID" column: no query is run and null is returned.
			object theVal = DBNull.Value;
			IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.CreateIfMissing);
			if (rootPart != null)
			{
				theVal = rootPart.Get("ReferencesID");
			}
			// For example, with "ReferencesID" holding 42, the query is run with an integer
			// operand of 42 for the "ID" column; with DBNull it is skipped entirely.
			if (theVal != DBNull.Value)
			{
				ISelectQuery query = CreateReferencesQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
				if (implGravelPack == null)
				{
					// The stored value is passed as an INTEGER-typed operand named "ID".
					// QueryEntity returns a single object, not a collection.
					implGravelPack = QueryEntity<IImplGravelPack>((ISimpleTableReference)query.TableReference, query, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(theVal, QueryDataTypes.INTEGER, "ID")));
				}
			}
			// As in the other loaders, the deletion handler is subscribed even when no gravel pack
			// was found.
			SubscribeToObjectDeleted(implGravelPack, this, ReferencesDeletedDispatchedHandler);
			return implGravelPack;
		}
	}
}
