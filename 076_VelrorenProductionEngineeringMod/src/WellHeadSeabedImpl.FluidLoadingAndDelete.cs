/*
 * Part of the well head implementation that keeps lazily loaded fluids, boreholes and a model in
 * step with their stored rows, and deletes a well head together with what it owns. Three handlers
 * drop a cache when the dictionary object behind it enters the Loading state, so the next read
 * queries again. Delete starts an empty collection and lets CanDelete fill it: each owned
 * override, the well stream outlet, every cached borehole and every cached fluid first vets its
 * own deletion, then is locked in the current transaction and added. The load methods read a key
 * from the root part without creating it, query by that key, and subscribe the result to an
 * object-deleted dispatcher.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class WellHeadSeabedImpl : EquipmentSeabedImpl, IImplWellHead, IEquatable<IImplWellHead>
    {
        /// <summary>
        /// Drops the borehole cache with UncacheBoreholes(true) when the sender's State has the
        /// Loading flag. The test is bitwise, so it also fires when other flags are set alongside
        /// Loading; any other state change keeps the cache. A sender that is not an
        /// IDictionaryObjectEx makes the cast throw InvalidCastException.
        /// </summary>
        private void Handle_OdtObjectStateChanged(object sender, EventArgs args)
        {
            IDictionaryObjectEx dictionaryObject1 = (IDictionaryObjectEx)sender;
            if ((dictionaryObject1.State & OdtObjectState.Loading) == OdtObjectState.Loading)
            {
                UncacheBoreholes(true);
            }
        }
        /// <summary>
        /// Same test as the handler above, but a Loading state here clears the fluid cache through
        /// UncacheFluids(true).
        /// </summary>
        private void Handle_SecondaryOdtObjectStateChanged(object sender, System.EventArgs args)
        {
            IDictionaryObjectEx dictionaryObject1 = (IDictionaryObjectEx)sender;
            if ((dictionaryObject1.State & OdtObjectState.Loading) == OdtObjectState.Loading)
            {
                UncacheFluids(true);
            }
        }

        /// <summary>
        /// Returns false at the first part that refuses. Parts checked before that refusal may
        /// already sit in objectsToDelete; Delete returns without using the collection in that
        /// case. Order: accessor veto, the four overrides, the outlet, boreholes, fluids, then the
        /// base class.
        /// </summary>
        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
        {
            // The accessor is asked first; if it refuses, nothing is locked or added.
            if (!((WellHeadSeabedImplAccessor)GetImplAccessor<IImplWellHead>(DataSource)).DeleteWellHeadSeabedImpl(this)) return false;

            // The transaction is fetched once and captured by the lambda, so every marked object
            // is locked in this same transaction.
            INuTransaction txn = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);
            // Locks the facade that the host admin maps impl to, then adds impl itself to the
            // collection; an impl that is not an AbstractDOGObject makes the cast throw.
            Action<IDomainObjectImpl> markForDeletion = impl =>
            {
                txn.Lock(new object[] { Accessor.Host.Admin.ToFacade(impl) });
                objectsToDelete.Add((AbstractDOGObject)impl);
            };

            // Each owned part runs its own CanDelete on the same collection before it is marked,
            // so its dependents are added ahead of it and a refusal from them stops the whole
            // deletion.
            if (OverrideCorrelation != null)
            {
                if (!((FlowCorrelationSeabedImpl)OverrideCorrelation).CanDelete(objectsToDelete)) return false;
                markForDeletion((IDomainObjectImpl)OverrideCorrelation);
            }
            if (OverrideTransferOptions != null)
            {
                if (!((HeatTransferOptionsSeabedImpl)OverrideTransferOptions).CanDelete(objectsToDelete)) return false;
                markForDeletion((IDomainObjectImpl)OverrideTransferOptions);
            }
            if (OverrideTpaCorrosionModel != null)
            {
                if (!((TpaCorrosionModelSeabedImpl)OverrideTpaCorrosionModel).CanDelete(objectsToDelete)) return false;
                markForDeletion((IDomainObjectImpl)OverrideTpaCorrosionModel);
            }
            if (OverrideDeWaardCorrosionModel != null)
            {
                if (!((DeWaardCorrosionModelSeabedImpl)OverrideDeWaardCorrosionModel).CanDelete(objectsToDelete)) return false;
                markForDeletion((IDomainObjectImpl)OverrideDeWaardCorrosionModel);
            }
            // The outlet follows the same check-then-mark pattern as the overrides.
            if (WellStreamOutlet != null)
            {
                if (!((SourceSeabedImpl)WellStreamOutlet).CanDelete(objectsToDelete)) return false;
                markForDeletion((IDomainObjectImpl)WellStreamOutlet);
            }

            // All boreholes are checked before any is marked, so one refusing borehole keeps every
            // borehole out of the collection; LoadBoreholeCache is passed as the cache's loader.
            if (!boreholesCache.TrueForAll(LoadBoreholeCache, impl => ((BoreholeSeabedImpl)impl).CanDelete(objectsToDelete))) return false;
            boreholesCache.ForEach(LoadBoreholeCache, obj => markForDeletion((IDomainObjectImpl)obj));

            // Fluids follow the same two passes as the boreholes, with LoadFluidCache as the
            // loader.
            if (!fluidsCache.TrueForAll(LoadFluidCache, impl => ((FluidSeabedImpl)impl).CanDelete(objectsToDelete))) return false;
            fluidsCache.ForEach(LoadFluidCache, obj => markForDeletion((IDomainObjectImpl)obj));

            // The base class gets the last word and can still veto after all owned parts were
            // added.
            return base.CanDelete(objectsToDelete);
        }

        /// <summary>
        /// Reads the "fluid" value from the root part without creating it. With no root part, or a
        /// DBNull value, no query runs and null is returned. Otherwise the value goes into the id
        /// query as an INTEGER operand named "id"; a value of 42, say, returns the
        /// IImplBlackOilFluid stored under 42. The result, null included, is passed to the
        /// subscription with DispatchObjectDeleted1.
        /// </summary>
        private IImplBlackOilFluid LoadFluid()
        {
            IImplBlackOilFluid result = null;
            ISelectQuery query;
            object surrogateKey = DBNull.Value;
            IDictionaryObjectEx rootPart1 = GetRootPart(EntityCreateOption.DoNotCreate);
            if (rootPart1 != null) { surrogateKey = rootPart1.Get("fluid"); }
            if (surrogateKey != DBNull.Value)
            {
                query = GetIdQueryA(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                if (result == null) { result = QueryEntity<IImplBlackOilFluid>((ISimpleTableReference)query.TableReference, query, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(surrogateKey, QueryDataTypes.INTEGER, "id"))); }
            }
            SubscribeToObjectDeleted((IDomainObjectImpl)result, this, DispatchObjectDeleted1);
            return result;
        }

        /// <summary>
        /// Same steps as LoadFluid, keyed by "compositional_fluid", returning an
        /// IImplCompositionalFluid and subscribing DispatchObjectDeleted2.
        /// </summary>
        private IImplCompositionalFluid LoadCompositionalFluid()
        {
            IImplCompositionalFluid result = null;
            ISelectQuery query;
            object surrogateKey = DBNull.Value;
            IDictionaryObjectEx rootPart1 = GetRootPart(EntityCreateOption.DoNotCreate);
            if (rootPart1 != null) { surrogateKey = rootPart1.Get("compositional_fluid"); }
            if (surrogateKey != DBNull.Value)
            {
                query = GetIdQueryA(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                if (result == null) { result = QueryEntity<IImplCompositionalFluid>((ISimpleTableReference)query.TableReference, query, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(surrogateKey, QueryDataTypes.INTEGER, "id"))); }
            }
            SubscribeToObjectDeleted((IDomainObjectImpl)result, this, DispatchObjectDeleted2);
            return result;
        }

        /// <summary>
        /// Same steps as LoadFluid, keyed by "mfl_fluid", returning an IImplMFLFluid and
        /// subscribing DispatchObjectDeleted3.
        /// </summary>
        private IImplMFLFluid LoadMFLFluid()
        {
            IImplMFLFluid result = null;
            ISelectQuery query;
            object surrogateKey = DBNull.Value;
            IDictionaryObjectEx rootPart1 = GetRootPart(EntityCreateOption.DoNotCreate);
            if (rootPart1 != null) { surrogateKey = rootPart1.Get("mfl_fluid"); }
            if (surrogateKey != DBNull.Value)
            {
                query = GetIdQueryA(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                if (result == null) { result = QueryEntity<IImplMFLFluid>((ISimpleTableReference)query.TableReference, query, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(surrogateKey, QueryDataTypes.INTEGER, "id"))); }
            }
            SubscribeToObjectDeleted((IDomainObjectImpl)result, this, DispatchObjectDeleted3);
            return result;
        }

        /// <summary>
        /// Builds a fresh collection for CanDelete to fill. If CanDelete refuses, false is returned
        /// and base.Delete is never reached; otherwise the base class receives everything that was
        /// collected.
        /// </summary>
        internal override bool Delete()
        {
            DomainObjectCollection<AbstractDOGObject> objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            if (!CanDelete(objectsToDelete)) return false;
            return base.Delete((IDomainObjectCollection<AbstractDOGObject>)objectsToDelete);
        }

        /// <summary>
        /// Explicit interface member that forwards to Equals(object), so both equality paths give
        /// the same answer.
        /// </summary>
        bool IEquatable<IImplWellHead>.Equals(IImplWellHead other)
        {
            return this.Equals((object)other);
        }

        private void Handle_TertiaryOdtObjectStateChanged(object sender, System.EventArgs args)
        {
            IDictionaryObjectEx dictionaryObject1 = (IDictionaryObjectEx)sender;
            if ((dictionaryObject1.State & OdtObjectState.Loading) == OdtObjectState.Loading)
            {
                UncacheModel(true);
            }
        }

        /// <summary>
        /// Keys the query by the root part's own "id" rather than a column that holds a reference.
        /// Without a root part, id stays DBNull and the method returns null, which is still passed
        /// to the subscription with DispatchObjectDeleted4.
        /// </summary>
        private DomainObjectCollection<IImplBorehole> LoadBoreholeCache()
        {
            IDictionaryObjectEx context;
            object id;
            ISelectQuery query;
            DomainObjectCollection<IImplBorehole> result;
            context = GetRootPart(EntityCreateOption.DoNotCreate);

            id = DBNull.Value;
            if (context != null) { id = context.GetInt("id"); }

            if (DBNull.Value == id) { result = null; }
            else
            {
                query = GetIdQueryA(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                // The third argument is !context.IsNew; the cast to Int32 relies on GetInt having
                // returned an int when the value is not DBNull.
                result = QueryEntities<IImplBorehole>((ISimpleTableReference)query.TableReference, query, !context.IsNew, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Int32)id, QueryDataTypes.INTEGER, "id")));
                // Only a queried collection reaches this line, so null results never get a cache
                // state.
                result.CacheState = CollectionCacheState.Loading;
            }
            SubscribeToObjectDeleted<IImplBorehole>(result, this, DispatchObjectDeleted4);
            return result;
        }

        /// <summary>
        /// Fills one collection from five blocks that each run the same steps: read the root part's
        /// "id", query IImplFluid rows by it, mark the partial result Loading, and append it. The
        /// combined collection, not the parts, is then marked and subscribed.
        /// </summary>
        private DomainObjectCollection<IImplFluid> LoadFluidCache()
        {
            // The combined result exists before any block runs and is returned even when no block
            // queried anything.
            DomainObjectCollection<IImplFluid> colResult = DomainObjectCollectionFactory<IImplFluid>.NewCollection();

            {
                IDictionaryObjectEx context;
                object id;
                ISelectQuery query;
                DomainObjectCollection<IImplFluid> result;
                context = GetRootPart(EntityCreateOption.DoNotCreate);

                id = DBNull.Value;
                if (context != null) { id = context.GetInt("id"); }

                if (DBNull.Value == id) { result = null; }
                else
                {
                    query = GetIdQueryA(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                    result = QueryEntities<IImplFluid>((ISimpleTableReference)query.TableReference, query, !context.IsNew, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Int32)id, QueryDataTypes.INTEGER, "id")));
                    result.CacheState = CollectionCacheState.Loading;
                }

                // Items from this block are appended; later blocks add after them, so earlier
                // blocks come first in colResult.
                colResult.AddRange(result);
            }
            {
                IDictionaryObjectEx context;
                object id;
                ISelectQuery query;
                DomainObjectCollection<IImplFluid> result;
                context = GetRootPart(EntityCreateOption.DoNotCreate);

                id = DBNull.Value;
                if (context != null) { id = context.GetInt("id"); }

                if (DBNull.Value == id) { result = null; }
                else
                {
                    query = GetIdQueryA(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                    result = QueryEntities<IImplFluid>((ISimpleTableReference)query.TableReference, query, !context.IsNew, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Int32)id, QueryDataTypes.INTEGER, "id")));
                    result.CacheState = CollectionCacheState.Loading;
                }

                colResult.AddRange(result);
            }
            {
                IDictionaryObjectEx context;
                object id;
                ISelectQuery query;
                DomainObjectCollection<IImplFluid> result;
                context = GetRootPart(EntityCreateOption.DoNotCreate);

                id = DBNull.Value;
                if (context != null) { id = context.GetInt("id"); }

                if (DBNull.Value == id) { result = null; }
                else
                {
                    query = GetIdQueryA(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                    result = QueryEntities<IImplFluid>((ISimpleTableReference)query.TableReference, query, !context.IsNew, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Int32)id, QueryDataTypes.INTEGER, "id")));
                    result.CacheState = CollectionCacheState.Loading;
                }

                colResult.AddRange(result);
            }
            {
                IDictionaryObjectEx context;
                object id;
                ISelectQuery query;
                DomainObjectCollection<IImplFluid> result;
                context = GetRootPart(EntityCreateOption.DoNotCreate);

                id = DBNull.Value;
                if (context != null) { id = context.GetInt("id"); }

                if (DBNull.Value == id) { result = null; }
                else
                {
                    query = GetIdQueryA(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                    result = QueryEntities<IImplFluid>((ISimpleTableReference)query.TableReference, query, !context.IsNew, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Int32)id, QueryDataTypes.INTEGER, "id")));
                    result.CacheState = CollectionCacheState.Loading;
                }

                colResult.AddRange(result);
            }
            {
                IDictionaryObjectEx context;
                object id;
                ISelectQuery query;
                DomainObjectCollection<IImplFluid> result;
                context = GetRootPart(EntityCreateOption.DoNotCreate);

                id = DBNull.Value;
                if (context != null) { id = context.GetInt("id"); }

                if (DBNull.Value == id) { result = null; }
                else
                {
                    query = GetIdQueryA(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                    result = QueryEntities<IImplFluid>((ISimpleTableReference)query.TableReference, query, !context.IsNew, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Int32)id, QueryDataTypes.INTEGER, "id")));
                    result.CacheState = CollectionCacheState.Loading;
                }

                colResult.AddRange(result);
            }
            // The combined collection gets the same Loading state that each partial result
            // received.
            if (colResult != null) { colResult.CacheState = CollectionCacheState.Loading; }
            // Only the combined collection is subscribed, with DispatchObjectDeleted5; the partial
            // results are not subscribed themselves.
            SubscribeToObjectDeleted<IImplFluid>(colResult, this, DispatchObjectDeleted5);
            return colResult;
        }
    }
}
