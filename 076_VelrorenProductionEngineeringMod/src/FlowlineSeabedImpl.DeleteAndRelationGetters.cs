/*
 * Handles cascading deletion of a seabed flowline and loads the related objects that the deletion
 * walks through. CanDelete first lets subscribers veto the removal. It then asks each present
 * override object and each of four survey collections whether it can be deleted, locking every
 * approved object in the current transaction and adding it to a shared collection, before handing
 * over to the base class. Delete builds that collection and performs the base delete only when
 * every check passes. The Get_ loaders read a key from the root dictionary part, query the
 * matching entities by that key and subscribe this flowline to their deletion events.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Common.Radix;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

    using System;

    public partial class FlowlineSeabedImpl : EquipmentSeabedImpl, IImplFlowline
    {
        /// <summary>
        /// Static deletion handler: the flowline to notify is taken from the event's TargetObject,
        /// not from an instance, and the deleted object is forwarded as the sender. The cast throws
        /// InvalidCastException if the target is not a FlowlineSeabedImpl.
        /// Get_BasicDeviationSurveys registers it with this flowline as the target.
        /// </summary>
        private static void OnBasicDeviationSurveyDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((FlowlineSeabedImpl)e.TargetObject).OnBasicDeviationSurveyDeleted(e.DeletedObject, null);
        }

        /// <summary>
        /// Recursive deletion check that fills objectsToDelete with every dependent object that
        /// must go along with this flowline. Any child that refuses makes the whole check return
        /// false at once, so later children and the base class are not consulted.
        /// </summary>
        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
        {
            // Raises the removing notification through the implementation accessor; a false result
            // means the removal was vetoed, and nothing is locked or collected.
            if (!((FlowlineSeabedImplAccessor)GetImplAccessor<IImplFlowline>(DataSource)).RaiseImplRemoving(this))
            {
                return false;
            }

            // The current transaction is fetched once and reused to lock every dependent object
            // approved below.
            var txn = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);

            // The same pattern repeats for each single-valued dependent: the child's own CanDelete
            // runs first with the shared collection, so its dependents are added before it. Only
            // then is the child's facade locked and the child itself added.
            if (Section != null)
            {
                if (((PipeSeabedImpl)Section).CanDelete(objectsToDelete))
                {
                    txn.Lock(Accessor.Host.Admin.ToFacade(Section));
                    objectsToDelete.Add((AbstractDOGObject)Section);
                }
                else
                {
                    return false;
                }
            }

            // The override correlation is optional; when absent, it is skipped rather than treated
            // as a refusal.
            if (OverrideCorrelation != null)
            {
                if (((FlowCorrelationSeabedImpl)OverrideCorrelation).CanDelete(objectsToDelete))
                {
                    txn.Lock(Accessor.Host.Admin.ToFacade(OverrideCorrelation));
                    objectsToDelete.Add((AbstractDOGObject)OverrideCorrelation);
                }
                else
                {
                    return false;
                }
            }

            // The override heat transfer options follow the same check, lock and add sequence as
            // the section.
            if (OverrideTransferOptions != null)
            {
                if (((HeatTransferOptionsSeabedImpl)OverrideTransferOptions).CanDelete(objectsToDelete))
                {
                    txn.Lock(Accessor.Host.Admin.ToFacade(OverrideTransferOptions));
                    objectsToDelete.Add((AbstractDOGObject)OverrideTransferOptions);
                }
                else
                {
                    return false;
                }
            }

            // The override TPA corrosion model follows the same check, lock and add sequence.
            if (OverrideTpaCorrosionModel != null)
            {
                if (((TpaCorrosionModelSeabedImpl)OverrideTpaCorrosionModel).CanDelete(objectsToDelete))
                {
                    txn.Lock(Accessor.Host.Admin.ToFacade(OverrideTpaCorrosionModel));
                    objectsToDelete.Add((AbstractDOGObject)OverrideTpaCorrosionModel);
                }
                else
                {
                    return false;
                }
            }

            // The override De Waard corrosion model follows the same check, lock and add sequence.
            if (OverrideDeWaardCorrosionModel != null)
            {
                if (((DeWaardCorrosionModelSeabedImpl)OverrideDeWaardCorrosionModel).CanDelete(objectsToDelete))
                {
                    txn.Lock(Accessor.Host.Admin.ToFacade(OverrideDeWaardCorrosionModel));
                    objectsToDelete.Add((AbstractDOGObject)OverrideDeWaardCorrosionModel);
                }
                else
                {
                    return false;
                }
            }

            // The override MAOP model is the last single-valued dependent checked before the
            // survey collections.
            if (OverrideMAOPModel != null)
            {
                if (((MAOPModelSeabedImpl)OverrideMAOPModel).CanDelete(objectsToDelete))
                {
                    txn.Lock(Accessor.Host.Admin.ToFacade(OverrideMAOPModel));
                    objectsToDelete.Add((AbstractDOGObject)OverrideMAOPModel);
                }
                else
                {
                    return false;
                }
            }

            // For collections the check and the lock are split into two passes. Every survey must
            // pass CanDelete before any of them is locked or added, so a single refusal leaves
            // this collection untouched. Get_BasicDeviationSurveys is supplied as the collection's
            // loader.
            if (cachedDeviationSurveys.TrueForAll(
                    Get_BasicDeviationSurveys,
                    x =>
                        {
                            return ((BasicDeviationSurveySeabedImpl)x).CanDelete(objectsToDelete);
                        }))
            {
                // Runs only after all deviation surveys agreed; each one is locked and queued for
                // deletion.
                cachedDeviationSurveys.ForEach(
                    Get_BasicDeviationSurveys,
                    x =>
                        {
                            txn.Lock(Accessor.Host.Admin.ToFacade(x));
                            objectsToDelete.Add((AbstractDOGObject)x);
                        });
            }
            else
            {
                return false;
            }

            // Survey points use LoadTopologyPoints as their loader but otherwise follow the same
            // two-pass check and add.
            if (cachedSurveyPoints.TrueForAll(
                    LoadTopologyPoints,
                    x =>
                        {
                            return ((SimpleGeographicSurveySeabedImpl)x).CanDelete(objectsToDelete);
                        }))
            {
                cachedSurveyPoints.ForEach(
                    LoadTopologyPoints,
                    x =>
                        {
                            txn.Lock(Accessor.Host.Admin.ToFacade(x));
                            objectsToDelete.Add((AbstractDOGObject)x);
                        });
            }
            else
            {
                return false;
            }

            // Detailed geographic surveys use Get_DetailedGeographicSurveys as their loader in the
            // same two-pass scheme.
            if (cachedDetailedGeographicSurveys.TrueForAll(
                    Get_DetailedGeographicSurveys,
                    x =>
                        {
                            return ((DetailedGeographicSurveySeabedImpl)x).CanDelete(objectsToDelete);
                        }))
            {
                cachedDetailedGeographicSurveys.ForEach(
                    Get_DetailedGeographicSurveys,
                    x =>
                        {
                            txn.Lock(Accessor.Host.Admin.ToFacade(x));
                            objectsToDelete.Add((AbstractDOGObject)x);
                        });
            }
            else
            {
                return false;
            }

            // Geothermal surveys use Get_GeothermalSurveys as their loader in the same two-pass
            // scheme; this is the last dependent group before the base check.
            if (cachedGeoSurveys.TrueForAll(
                    Get_GeothermalSurveys,
                    x =>
                        {
                            return ((FlowlineGeothermalSurveySeabedImpl)x).CanDelete(objectsToDelete);
                        }))
            {
                cachedGeoSurveys.ForEach(
                    Get_GeothermalSurveys,
                    x =>
                        {
                            txn.Lock(Accessor.Host.Admin.ToFacade(x));
                            objectsToDelete.Add((AbstractDOGObject)x);
                        });
            }
            else
            {
                return false;
            }

            // The base class check runs last, after all of this flowline's own dependents are
            // already in the collection.
            return base.CanDelete(objectsToDelete);
        }

        /// <summary>
        /// Entry point for deleting this flowline. It returns false without deleting anything when
        /// any part of the dependency check refuses.
        /// </summary>
        internal override bool Delete()
        {
            // A fresh collection is created on every call, so nothing gathered by an earlier
            // refused attempt is carried into this one.
            var objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();

            if (CanDelete(objectsToDelete))
            {
                // The base delete receives the full dependency set gathered by CanDelete, not just
                // this object.
                return base.Delete(objectsToDelete);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Deletion handler for the detailed geographic surveys. State is a flag set, so the
        /// Deleted bit is tested with a mask; any other state change reaching this handler leaves
        /// the cache intact.
        /// </summary>
        private void OnRelatedObjectDeleted(object sender, EventArgs e)
        {
            var dictionaryObject = (IDictionaryObjectEx)sender;
            if ((dictionaryObject.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
            {
                UncacheDetailedGeographicSurveys(true);
            }
        }

        /// <summary>
        /// Instance side of the static dispatch handler above; it drops the cached deviation
        /// surveys only once the sender's state carries the Deleted flag.
        /// </summary>
        private void OnBasicDeviationSurveyDeleted(object sender, EventArgs e)
        {
            var dictionaryObject = (IDictionaryObjectEx)sender;
            if ((dictionaryObject.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
            {
                UncacheBasicDeviationSurveys(true);
            }
        }

        /// <summary>
        /// The typed equality routes through object Equals, so both equality paths give the same
        /// answer.
        /// </summary>
        bool IEquatable<IImplFlowline>.Equals(IImplFlowline other)
        {
            return Equals((object)other);
        }

        /// <summary>
        /// Loads the detailed geographic surveys keyed by the root part's DetailedSurveyId. It
        /// returns null when there is no root part or the key is DBNull, and otherwise a collection
        /// marked fully cached.
        /// </summary>
        private DomainObjectCollection<IImplDetailedGeographicSurvey> Get_DetailedGeographicSurveys()
        {
            DomainObjectCollection<IImplDetailedGeographicSurvey> surveys;
            var dictionary = GetRootPart();
            // DBNull.Value is the "no key" marker. It stays in place when the root part is
            // missing, so the dictionary is never dereferenced further down in that case.
            object surveyId = DBNull.Value;
            if (dictionary != null)
            {
                surveyId = dictionary.GetInt("DetailedSurveyId");
            }

            if (DBNull.Value != surveyId)
            {
                var query = SelectDetailedGeographicSurveyById(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                // Branch and temporal contexts are combined only for a root part that is already
                // persisted; a new, unsaved part is queried without them.
                var queryCombinesBranchAndTemporalContexts = dictionary.IsNew == false;
                surveys = QueryEntities<IImplDetailedGeographicSurvey>(
                    (ISimpleTableReference)query.TableReference,
                    query,
                    queryCombinesBranchAndTemporalContexts,
                    AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(
                        AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)surveyId, QueryDataTypes.INTEGER, "GeographicSurvey.Id")));
                // Marking the result fully cached records that it holds the complete set for this
                // key.
                surveys.CacheState = CollectionCacheState.FullyCached;
            }
            else
            {
                surveys = null;
            }

            // The deletion subscription is made on every call, including when surveys is null,
            // with this flowline as the dispatch target.
            SubscribeToObjectDeleted(surveys, this, UncacheDetailedGeographicSurveysOnDeletedDispatched);
            return surveys;
        }

        /// <summary>
        /// Loads the basic deviation surveys in the same way as the detailed surveys, reading the
        /// same DetailedSurveyId key but running the basic deviation survey query.
        /// </summary>
        private DomainObjectCollection<IImplBasicDeviationSurvey> Get_BasicDeviationSurveys()
        {
            DomainObjectCollection<IImplBasicDeviationSurvey> surveys;
            var dictionary = GetRootPart();
            object surveyId = DBNull.Value;
            if (dictionary != null)
            {
                surveyId = dictionary.GetInt("DetailedSurveyId");
            }

            // When the key is present, the id is cast to int and passed as the single INTEGER
            // operand of the query.
            if (DBNull.Value != surveyId)
            {
                var query = SelectBasicDeviationSurveyById(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                var queryCombinesBranchAndTemporalContexts = dictionary.IsNew == false;
                surveys = QueryEntities<IImplBasicDeviationSurvey>(
                    (ISimpleTableReference)query.TableReference,
                    query,
                    queryCombinesBranchAndTemporalContexts,
                    AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(
                        AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)surveyId, QueryDataTypes.INTEGER, "GeographicSurvey.Id")));
                surveys.CacheState = CollectionCacheState.FullyCached;
            }
            else
            {
                surveys = null;
            }

            // Subscribes through the static dispatcher, which calls OnBasicDeviationSurveyDeleted
            // on this flowline.
            SubscribeToObjectDeleted(surveys, this, OnBasicDeviationSurveyDeletedDispatched);
            return surveys;
        }

        /// <summary>
        /// Loads the flowline geothermal surveys by the same key and returns null when the key is
        /// absent.
        /// </summary>
        private DomainObjectCollection<IImplFlowlineGeothermalSurvey> Get_GeothermalSurveys()
        {
            DomainObjectCollection<IImplFlowlineGeothermalSurvey> surveys;
            var dictionary = GetRootPart();
            object surveyId = DBNull.Value;
            if (dictionary != null)
            {
                surveyId = dictionary.GetInt("DetailedSurveyId");
            }

            if (DBNull.Value != surveyId)
            {
                var query = SelectFlowlineGeothermalSurveyById(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                var queryCombinesBranchAndTemporalContexts = dictionary.IsNew == false;
                // This query takes three operands, the two fixed string values followed by the
                // integer survey id, unlike the single-operand survey queries above.
                surveys = QueryEntities<IImplFlowlineGeothermalSurvey>(
                    (ISimpleTableReference)query.TableReference,
                    query,
                    queryCombinesBranchAndTemporalContexts,
                    AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(
                        AbstractDOGObject.StarfishQueryFactory.CreateDataValue("540122")),
                    AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(
                        AbstractDOGObject.StarfishQueryFactory.CreateDataValue("540122")),
                    AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(
                        AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)surveyId, QueryDataTypes.INTEGER, "GeographicSurvey.Id")));
                surveys.CacheState = CollectionCacheState.FullyCached;
            }
            else
            {
                surveys = null;
            }

            SubscribeToObjectDeleted(surveys, this, UncacheFlowlineGeothermalSurveysOnDeletedDispatched);
            return surveys;
        }

        /// <summary>
        /// Resolves the override flow correlation from OverrideCorrelationKey as a single entity.
        /// It returns null when the root part is missing or the key is DBNull.
        /// </summary>
        private IImplFlowCorrelation Get_Correlation()
        {
            IImplFlowCorrelation overrideCorrelation = null;
            object idAsObject = DBNull.Value;
            var dictionaryCacheBasedObject = GetRootPart();
            if (dictionaryCacheBasedObject != null)
            {
                // Get is used rather than GetInt, and the raw value is passed on as an INTEGER
                // operand without a cast.
                idAsObject = dictionaryCacheBasedObject.Get("OverrideCorrelationKey");
            }

            if (idAsObject != DBNull.Value)
            {
                ISelectQuery query = null;
                query = SelectFlowCorrelationById(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                if (overrideCorrelation == null)
                {
                    // The single-entity query takes no branch or temporal context flag, unlike the
                    // collection loaders.
                    overrideCorrelation = QueryEntity<IImplFlowCorrelation>(
                        (ISimpleTableReference)query.TableReference,
                        query,
                        AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(
                            AbstractDOGObject.StarfishQueryFactory.CreateDataValue(idAsObject, QueryDataTypes.INTEGER, "GeographicSurvey.Id")));
                }
            }

            // Subscribes this flowline to the correlation's deletion on every call, including when
            // the result is null.
            SubscribeToObjectDeleted(overrideCorrelation, this, OnOverrideCorrelationDeleted);

            return overrideCorrelation;
        }

        /// <summary>
        /// Resolves the override De Waard corrosion model from DeWaardCorrosionModelId in the same
        /// way as the correlation, returning null when no id is stored.
        /// </summary>
        private IImplDeWaardCorrosionModel Get_OverrideDeWaardCorrosionModel()
        {
            IImplDeWaardCorrosionModel overrideDeWaardCorrosionModel = null;
            object idAsObject = DBNull.Value;
            var dictionaryCacheBasedObject = GetRootPart();
            if (dictionaryCacheBasedObject != null)
            {
                idAsObject = dictionaryCacheBasedObject.Get("DeWaardCorrosionModelId");
            }

            if (idAsObject != DBNull.Value)
            {
                ISelectQuery query = null;
                query = SelectDeWaardCorrosionModelByRid(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                if (overrideDeWaardCorrosionModel == null)
                {
                    overrideDeWaardCorrosionModel = QueryEntity<IImplDeWaardCorrosionModel>(
                        (ISimpleTableReference)query.TableReference,
                        query,
                        AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(
                            AbstractDOGObject.StarfishQueryFactory.CreateDataValue(idAsObject, QueryDataTypes.INTEGER, "GeographicSurvey.Id")));
                }
            }

            // Ties the loaded model's deletion to the dispatch handler registered for this
            // flowline.
            SubscribeToObjectDeleted(overrideDeWaardCorrosionModel, this, UncacheDeWaardCorrosionModelOnDeletedDispatched);

            return overrideDeWaardCorrosionModel;
        }

        /// <summary>
        /// Resolves the override MAOP model from OverrideMAOPModelId by the same single-entity
        /// lookup, returning null when no id is stored.
        /// </summary>
        private IImplMAOPModel Get_OverrideMAOPModel()
        {
            IImplMAOPModel overrideMAOPModel = null;
            object idAsObject = DBNull.Value;
            var dictionaryCacheBasedObject = GetRootPart();
            if (dictionaryCacheBasedObject != null)
            {
                idAsObject = dictionaryCacheBasedObject.Get("OverrideMAOPModelId");
            }

            if (idAsObject != DBNull.Value)
            {
                ISelectQuery query = null;
                query = SelectMAOPModelByRid(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                if (overrideMAOPModel == null)
                {
                    overrideMAOPModel = QueryEntity<IImplMAOPModel>(
                        (ISimpleTableReference)query.TableReference,
                        query,
                        AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(
                            AbstractDOGObject.StarfishQueryFactory.CreateDataValue(idAsObject, QueryDataTypes.INTEGER, "GeographicSurvey.Id")));
                }
            }

            // Ties the loaded MAOP model's deletion to the dispatch handler registered for this
            // flowline, as the other loaders do.
            SubscribeToObjectDeleted(overrideMAOPModel, this, UncacheMAOPModelOnDeletedDispatched);

            return overrideMAOPModel;
        }
    }
}
