/*
 * Loads the model's related single objects and child collections on demand, starting from the root
 * dictionary part that base.GetRootPart returns. Each loader reads a key from that root part,
 * treats DBNull as "no link", and otherwise builds a select query from the Starfish meta model and
 * filters it by the key, passed as an INTEGER operand. Single-object loaders use QueryEntity.
 * Collection loaders use QueryEntities, pass whether the root part is already stored, and flag the
 * result as Loaded. Every loader then calls SubscribeToObjectDeleted on what it returns, with its
 * own dispatch handler. The Fluids loader merges the results of five separate queries into one
 * collection.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;
  using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
  using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
  using Velroren.Production.Engineering.Model.Infrastructure.Data;




  public partial class ModelSeabedImpl
  {

        #region Related Collections
        
        /// <summary>
        /// Resolves the heat transfer options through the "HeatTransfer" value held in the root
        /// part. Returns null when there is no root part or the value is DBNull; otherwise returns
        /// the entity that the filtered query finds.
        /// </summary>
        private IImplHeatTransferOptions IImplModel_HeatTransferOptions()
        {
            // Stays null, and is returned as null, whenever no key value is found.
            IImplHeatTransferOptions result = null;

            // DBNull.Value is the absent marker, not null. A missing root part leaves this marker
            // in place, so the check below treats that case the same as a stored DBNull.
            object value = DBNull.Value;
            // Looked up with EntityCreateOption.None; a null answer is handled just below, not
            // treated as an error.
            var dictionaryObjectEx = base.GetRootPart(EntityCreateOption.None);
            if (null != dictionaryObjectEx)
            {
                value = dictionaryObjectEx.Get("HeatTransfer");
            }
            if (value != DBNull.Value)
            {
                ISelectQuery selectQuery = (ISelectQuery)null;

                // The query is rebuilt on every call. Its TableReference is cast to
                // ISimpleTableReference in the next call, so that cast throws InvalidCastException
                // if the query does not select from a simple table.
                selectQuery = CreateHeatTransferOptionsQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                if (result == null)
                {
                    // The raw key is wrapped as an INTEGER data value and passed as the operand
                    // that filters the query. QueryEntity yields a single entity of the requested
                    // interface type.
                    result = QueryEntity<IImplHeatTransferOptions>(
                        (ISimpleTableReference)selectQuery.TableReference,
                        selectQuery,
                        StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(value, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr(@"", 40227))));
                }
            }
            // Reached on every path, including the one where result is still null.
            // DispatchHeatTransferOptionsDeleted is the handler tied to this relation.
            SubscribeToObjectDeleted(result, this, DispatchHeatTransferOptionsDeleted);
            return result;
        }

        /// <summary>
        /// Resolves the MAOP model in the same way, keyed by the "MAOP" value in the root part.
        /// Returns null when that value is absent or DBNull, and registers DispatchMaopModelDeleted
        /// for the returned object.
        /// </summary>
        private IImplMAOPModel IImplModel_MAOP()
        {
            IImplMAOPModel result = null;

            object value = DBNull.Value;
            var dictionaryObjectEx = base.GetRootPart(EntityCreateOption.None);
            if (null != dictionaryObjectEx)
            {
                value = dictionaryObjectEx.Get("MAOP");
            }
            if (value != DBNull.Value)
            {
                ISelectQuery selectQuery = (ISelectQuery)null;

                selectQuery = CreateMAOPModelQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                if (result == null)
                {
                    result = QueryEntity<IImplMAOPModel>(
                        (ISimpleTableReference)selectQuery.TableReference,
                        selectQuery,
                        StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(value, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr(@"", 40227))));
                }
            }

            SubscribeToObjectDeleted(result, this, DispatchMaopModelDeleted);
            return result;
        }

        /// <summary>
        /// Resolves the TPA corrosion model through the "TpaCorrosion" value in the root part,
        /// using the same lookup, DBNull check and integer filter as the heat transfer loader.
        /// DispatchTpaCorrosionModelDeleted is the handler registered for its deletion.
        /// </summary>
        private IImplTpaCorrosionModel IImplModel_TpaCorrosion()
        {
            IImplTpaCorrosionModel result = null;

            object value = DBNull.Value;
            var dictionaryObjectEx = base.GetRootPart(EntityCreateOption.None);
            if (null != dictionaryObjectEx)
            {
                value = dictionaryObjectEx.Get("TpaCorrosion");
            }
            if (value != DBNull.Value)
            {
                ISelectQuery selectQuery = (ISelectQuery)null;

                selectQuery = CreateTpaCorrosionModelQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                if (result == null)
                {
                    result = QueryEntity<IImplTpaCorrosionModel>(
                        (ISimpleTableReference)selectQuery.TableReference,
                        selectQuery,
                        StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(value, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr(@"", 40227))));
                }
            }
            SubscribeToObjectDeleted(result, this, DispatchTpaCorrosionModelDeleted);
            return result;
        }

        /// <summary>
        /// Resolves the risk index limits through the "RiskIndexLimits" value in the root part. It
        /// returns null when that value is DBNull or there is no root part, and registers
        /// DispatchRiskIndexLimits1Deleted for the result.
        /// </summary>
        private IImplRiskIndexLimits IImplModel_RiskIndexLimits()
        {
            IImplRiskIndexLimits result = null;

            object value = DBNull.Value;
            var dictionaryObjectEx = base.GetRootPart(EntityCreateOption.None);
            if (null != dictionaryObjectEx)
            {
                value = dictionaryObjectEx.Get("RiskIndexLimits");
            }
            if (value != DBNull.Value)
            {
                ISelectQuery selectQuery = (ISelectQuery)null;

                selectQuery = CreateRiskIndexLimitsQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                if (result == null)
                {
                    result = QueryEntity<IImplRiskIndexLimits>(
                        (ISimpleTableReference)selectQuery.TableReference,
                        selectQuery,
                        StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(value, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr(@"", 40227))));
                }
            }
            SubscribeToObjectDeleted(result, this, DispatchRiskIndexLimits1Deleted);
            return result;
        }

        /// <summary>
        /// Loads the fluid components that share this model's "RootModel" key. Unlike the
        /// single-object loaders, it reads the key with GetInt and then unboxes it with (int), so
        /// any value that is not DBNull must be a boxed int or the cast throws.
        /// </summary>
        private DomainObjectCollection<IImplFluidComponent> IImplModel_FluidComponents()
        {
            DomainObjectCollection<IImplFluidComponent> result;

            IDictionaryObjectEx rootModelPart = base.GetRootPart(EntityCreateOption.None);

            object rValue = DBNull.Value;

            if (rootModelPart != null)
            {
                // get fk property RootModel
                rValue = rootModelPart.GetInt("RootModel");
            }

            if (DBNull.Value == rValue)
            {
                // With no key, this method returns null instead of an empty collection, so callers
                // must handle null.
                result = null;
            }
            else
            {
                ISelectQuery selectQuery = CreateFluidComponentQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                // isSource is true when the root part is not new, meaning it already exists in
                // storage. rootModelPart cannot be null here, because a null part leaves rValue as
                // DBNull and takes the branch above.
                bool isSource = !rootModelPart.IsNew;
                result = QueryEntities<IImplFluidComponent>(
                    (ISimpleTableReference)selectQuery.TableReference,
                    selectQuery,
                    isSource,
                    StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)rValue, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr(@"", 40227))));
                // Flags the collection as Loaded once the query has filled it.
                result.CacheState = CollectionCacheState.Loaded;
            }

            SubscribeToObjectDeleted<IImplFluidComponent>(result, this, DispatchFluidComponentsDeleted);

            return result;
        }

        /// <summary>
        /// Builds one fluids collection from five queries, each filtered by the same "RootModel"
        /// key. The queries come from CreateFluidQuery, CreateProductQuery, CreateAmbientQuery,
        /// CreateWaterQuery and CreateGasQuery, in that order.
        /// </summary>
        private DomainObjectCollection<IImplFluid> IImplModel_Fluids()
        {
            // Unlike the other collection loaders, result starts as a new empty collection and is
            // never reassigned. This method therefore returns a collection object even when the
            // key is DBNull.
            DomainObjectCollection<IImplFluid> result = DomainObjectCollectionFactory<IImplFluid>.NewCollection();

            IDictionaryObjectEx rootModelPart = base.GetRootPart(EntityCreateOption.None);

            object rValue = DBNull.Value;

            if (rootModelPart != null)
            {
                // get fk property RootModel
                rValue = rootModelPart.GetInt("RootModel");
            }

            // Each setN holds one query's result, or null when the key is DBNull; each is then
            // appended to result.
            DomainObjectCollection<IImplFluid> set1;
            if (DBNull.Value == rValue)
            {
                set1 = null;
            }
            else
            {
                // First block: entities from the fluid query, marked Loaded individually before
                // they are merged.
                ISelectQuery selectQuery = CreateFluidQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                bool isSource = !rootModelPart.IsNew;
                set1 = QueryEntities<IImplFluid>(
                    (ISimpleTableReference)selectQuery.TableReference,
                    selectQuery,
                    isSource,
                    StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)rValue, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr(@"", 40227))));
                set1.CacheState = CollectionCacheState.Loaded;
            }

            // Appends this query's set to the merged result; the same step follows each of the
            // four later queries.
            result.AddRange(set1);

            DomainObjectCollection<IImplFluid> set2;

            // The root part and its key are read again before each query instead of reusing the
            // values from the first block. Each block is therefore self-contained and follows the
            // same DBNull rule.
            rootModelPart = base.GetRootPart(EntityCreateOption.None);

            rValue = DBNull.Value;

            if (rootModelPart != null)
            {
                // get fk property RootModel
                rValue = rootModelPart.GetInt("RootModel");
            }

            if (DBNull.Value == rValue)
            {
                set2 = null;
            }
            else
            {
                // Second block: the product query, still typed as IImplFluid and filtered by the
                // same key.
                ISelectQuery selectQuery = CreateProductQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                bool isSource = !rootModelPart.IsNew;
                set2 = QueryEntities<IImplFluid>(
                    (ISimpleTableReference)selectQuery.TableReference,
                    selectQuery,
                    isSource,
                    StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)rValue, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr(@"", 40227))));
                set2.CacheState = CollectionCacheState.Loaded;
            }

            result.AddRange(set2);

            DomainObjectCollection<IImplFluid> set3;

            rootModelPart = base.GetRootPart(EntityCreateOption.None);

            rValue = DBNull.Value;

            if (rootModelPart != null)
            {
                // get fk property RootModel
                rValue = rootModelPart.GetInt("RootModel");
            }

            if (DBNull.Value == rValue)
            {
                set3 = null;
            }
            else
            {
                // Third block: the ambient query.
                ISelectQuery selectQuery = CreateAmbientQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                bool isSource = !rootModelPart.IsNew;
                set3 = QueryEntities<IImplFluid>(
                    (ISimpleTableReference)selectQuery.TableReference,
                    selectQuery,
                    isSource,
                    StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)rValue, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr(@"", 40227))));
                set3.CacheState = CollectionCacheState.Loaded;
            }

            result.AddRange(set3);

            DomainObjectCollection<IImplFluid> set4;

            rootModelPart = base.GetRootPart(EntityCreateOption.None);

            rValue = DBNull.Value;

            if (rootModelPart != null)
            {
                // get fk property RootModel
                rValue = rootModelPart.GetInt("RootModel");
            }

            if (DBNull.Value == rValue)
            {
                set4 = null;
            }
            else
            {
                // Fourth block: the water query.
                ISelectQuery selectQuery = CreateWaterQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                bool isSource = !rootModelPart.IsNew;
                set4 = QueryEntities<IImplFluid>(
                    (ISimpleTableReference)selectQuery.TableReference,
                    selectQuery,
                    isSource,
                    StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)rValue, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr(@"", 40227))));
                set4.CacheState = CollectionCacheState.Loaded;
            }

            result.AddRange(set4);

            DomainObjectCollection<IImplFluid> set5;

            rootModelPart = base.GetRootPart(EntityCreateOption.None);

            rValue = DBNull.Value;

            if (rootModelPart != null)
            {
                // get fk property RootModel
                rValue = rootModelPart.GetInt("RootModel");
            }

            if (DBNull.Value == rValue)
            {
                set5 = null;
            }
            else
            {
                // Fifth block: the gas query.
                ISelectQuery selectQuery = CreateGasQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                bool isSource = !rootModelPart.IsNew;
                set5 = QueryEntities<IImplFluid>(
                    (ISimpleTableReference)selectQuery.TableReference,
                    selectQuery,
                    isSource,
                    StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)rValue, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr(@"", 40227))));
                set5.CacheState = CollectionCacheState.Loaded;
            }

            result.AddRange(set5);

            if (result != null)
            {
                // Flags the merged collection as Loaded, in addition to the Loaded flag already
                // set on each per-query set.
                result.CacheState = CollectionCacheState.Loaded;
            }
            // The deletion subscription covers the merged collection, not the five intermediate
            // sets.
            SubscribeToObjectDeleted<IImplFluid>(result, this, DispatchFluidsDeleted);
            return result;
        }

        /// <summary>
        /// Loads the GIS bookmarks tied to the "RootModel" key, following the fluid components
        /// pattern. The key is unboxed as int, the result is null when the key is DBNull, and
        /// DispatchGisBookmarkDeleted is registered for the result.
        /// </summary>
        private DomainObjectCollection<IImplGISBookmark> IImplModel_GISBookmarks()
        {
            DomainObjectCollection<IImplGISBookmark> result;

            IDictionaryObjectEx rootModelPart = base.GetRootPart(EntityCreateOption.None);

            object rValue = DBNull.Value;

            if (rootModelPart != null)
            {
                // get fk property RootModel
                rValue = rootModelPart.GetInt("RootModel");
            }

            if (DBNull.Value == rValue)
            {
                result = null;
            }
            else
            {
                ISelectQuery selectQuery = CreateGISBookmarkQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                // True for a root part already in storage; new parts pass false to QueryEntities.
                bool isSource = !rootModelPart.IsNew;
                result = QueryEntities<IImplGISBookmark>(
                    (ISimpleTableReference)selectQuery.TableReference,
                    selectQuery,
                    isSource,
                    StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)rValue, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr(@"", 40227))));
                result.CacheState = CollectionCacheState.Loaded;
            }

            SubscribeToObjectDeleted<IImplGISBookmark>(result, this, DispatchGisBookmarkDeleted);

            return result;
        }

        /// <summary>
        /// Loads the GIS layer properties tied to the "RootModel" key. It returns null when the key
        /// is DBNull, otherwise returns a collection flagged Loaded, and registers
        /// DispatchGisLayerPropertyDeleted on every path.
        /// </summary>
        private DomainObjectCollection<IImplGISLayerProperty> IImplModel_GISLayerProperties()
        {
            DomainObjectCollection<IImplGISLayerProperty> result;

            IDictionaryObjectEx rootModelPart = base.GetRootPart(EntityCreateOption.None);

            object rValue = DBNull.Value;

            if (rootModelPart != null)
            {
                // get fk property RootModel
                rValue = rootModelPart.GetInt("RootModel");
            }

            if (DBNull.Value == rValue)
            {
                result = null;
            }
            else
            {
                ISelectQuery selectQuery = CreateGISLayerPropertyQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                bool isSource = !rootModelPart.IsNew;
                // Same filter as the other collection loaders: the unboxed key is wrapped as an
                // INTEGER value operand.
                result = QueryEntities<IImplGISLayerProperty>(
                    (ISimpleTableReference)selectQuery.TableReference,
                    selectQuery,
                    isSource,
                    StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)rValue, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr(@"", 40227))));
                result.CacheState = CollectionCacheState.Loaded;
            }
            SubscribeToObjectDeleted<IImplGISLayerProperty>(result, this, DispatchGisLayerPropertyDeleted);
            return result;
        }

        #endregion

  }
}
