/*
 * Loads the case-related collections of a network entity (flow correlations, network views, pipes,
 * zones) and its single model, and releases them all when the entity is uncached. Each loader
 * reads a foreign key from the root part fetched with EntityCreateOption.Load. If no key is found
 * it yields null; otherwise it runs a select query with the key bound as a parameter through
 * QueryEntities or QueryEntity. Every loader then subscribes its result to deletion through
 * SubscribeToObjectDeleted with a relation-specific handler. The static Create*Query factories
 * build their select queries once and keep them in static fields, reusing them while the same
 * model is passed in. GetPartToAttributePropertyPairsMap builds its attribute-to-property map on
 * the first call only.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// An Implementation entity to serve as the base type for all network types.
    /// </summary>
    public partial class NetworkSeabedImpl : ModelItemSeabedImpl, IImplNetwork
    {
        /// <summary>
        /// Loads the flow correlations of the network's case.
        /// </summary>
        /// <returns>The resulting value</returns>
        private DomainObjectCollection<IImplFlowCorrelation> LoadFlowCorrelations()
        {
            DomainObjectCollection<IImplFlowCorrelation> result;
            // The root part supplies the CaseId foreign key, and its IsNew flag decides whether
            // the collection is read from the store.
            IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.Load);

            object caseId = DBNull.Value;

            #region Foreign key
            // A null root part leaves caseId as DBNull.Value, so the else branch below, which
            // dereferences rootPart, only runs when rootPart is non-null.
            if (null != rootPart)
                caseId = rootPart.GetInt("CaseId");
            // Without a case key there is nothing to filter on, so the relation is left null
            // rather than an empty collection.
            if (DBNull.Value == caseId)
                result = null;
            else
            {
                ISelectQuery query = CreateFlowCorrelationQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                // For a root part whose IsNew is true, false is passed, so QueryEntities is asked
                // not to load from the store; for an existing root part, true is passed.
                bool loadFromStore = !rootPart.IsNew;
                // The single value operand fills the query's parameter 0; for example, a CaseId of
                // 42 yields a filter of CaseId equal to 42.
                result = this.QueryEntities<IImplFlowCorrelation>((ISimpleTableReference)query.TableReference, query, loadFromStore, new IValueOperand[] { StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)caseId, QueryDataTypes.INTEGER, "CaseId")) });
                // The cache state is set only on a freshly queried collection, because the null
                // branch has no collection to mark.
                result.CacheState = CollectionCacheState.Standard;
            }
            #endregion

            // The subscription is made on both paths, so result may be null here when no CaseId
            // was found.
            SubscribeToObjectDeleted(result, this, OnFlowCorrelationDeleted);

            return result;
        }

        /// <summary>
        /// Loads the model of the network.
        /// </summary>
        /// <returns>The resulting value</returns>
        private IImplModel LoadModel()
        {
            IImplModel result = null;
            object modelId = DBNull.Value;
            // The ModelId attribute is read with Get, so the key stays an untyped object and is
            // passed to the query as it is.
            IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.Load);

            #region Understand query parameters
            if (null != rootPart)
                modelId = rootPart.Get("ModelId");
            #endregion

            object foreignKey = DBNull.Value;
            // With no ModelId the query is skipped and result stays null, which is still passed to
            // SubscribeToObjectDeleted below.
            if (modelId != DBNull.Value)
            {
                #region Foreign key
                foreignKey = modelId; 
                #endregion

                if (result == null)
                {
                    ISelectQuery query = null;

                    // CreateCaseQuery returns a cached query when one exists for the same model,
                    // so this call does not rebuild the query on each load.
                    query = CreateCaseQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                    // QueryEntity returns a single entity, and unlike the collection loaders it
                    // takes no load-from-store flag; foreignKey is bound to parameter 0 as an
                    // INTEGER.
                    result = this.QueryEntity<IImplModel>((ISimpleTableReference)query.TableReference, query, new IValueOperand[] { StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(foreignKey, QueryDataTypes.INTEGER, "CaseId")) });
                }
            }

            // OnModelDeleted is attached whether or not a model was found.
            SubscribeToObjectDeleted(result, this, OnModelDeleted);

            return result;
        }

        /// <summary>
        /// Loads the network views of the network's case.
        /// </summary>
        /// <returns>The resulting value</returns>
        private DomainObjectCollection<IImplNetworkView> LoadNetworkViews()
        {
            DomainObjectCollection<IImplNetworkView> result;
            // The same pattern as LoadFlowCorrelations, filtered by CaseId against the NetworkView
            // query built by CreateNetworkViewQuery.
            IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.Load);

            object caseId = DBNull.Value;

            #region Foreign key
            if (null != rootPart)
                caseId = rootPart.GetInt("CaseId");
            if (DBNull.Value == caseId)
                result = null;
            else
            {
                ISelectQuery query = CreateNetworkViewQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                // For a root part whose IsNew is true, false is passed, so the views are not
                // requested from the store.
                bool loadFromStore = !rootPart.IsNew;
                result = this.QueryEntities<IImplNetworkView>((ISimpleTableReference)query.TableReference, query, loadFromStore, new IValueOperand[] { StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)caseId, QueryDataTypes.INTEGER, "CaseId")) });
                result.CacheState = CollectionCacheState.Standard;
            }
            #endregion

            // OnNetworkViewDeleted is attached even when result is null because no CaseId was
            // present.
            SubscribeToObjectDeleted(result, this, OnNetworkViewDeleted);

            return result;
        }

        /// <summary>
        /// Gets the part to attribute property pairs map.
        /// </summary>
        /// <returns>The resulting value</returns>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            // The map is built only on the first call; later calls return the same dictionary
            // stored in s_propertyMappings.
            if (s_propertyMappings == null) // NOSONAR
            {
                s_propertyMappings = new Dictionary<string, IDictionary<string, IList<string>>>(); // NOSONAR
                // The capacity of 7 matches the seven attribute entries added below.
                Dictionary<string, IList<string>> map = new Dictionary<string, IList<string>>(7); // NOSONAR
                // Each attribute maps to a list holding one property of the same name.
                map.Add("Name", new string[] { "Name" }); // NOSONAR
                map.Add("CaseId", new string[] { "CaseId" }); // NOSONAR
                map.Add("Active", new string[] { "Active" }); // NOSONAR
                map.Add("Description", new string[] { "Description" }); // NOSONAR
                map.Add("HistoryComment", new string[] { "HistoryComment" }); // NOSONAR
                map.Add("HistoryUser", new string[] { "HistoryUser" }); // NOSONAR
                map.Add("ModelId", new string[] { "ModelId" }); // NOSONAR
                // All seven pairs are stored under the string.Empty part key, so the root part is
                // the only part described.
                s_propertyMappings.Add(string.Empty, map); // NOSONAR
            }
            return s_propertyMappings; // NOSONAR
        }

        /// <summary>
        /// Loads the pipes of the network's case.
        /// </summary>
        /// <returns>The resulting value</returns>
        private DomainObjectCollection<IImplPipe> LoadPipes()
        {
            DomainObjectCollection<IImplPipe> result;
            IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.Load);

            object caseId = DBNull.Value;

            #region Foreign key
            if (null != rootPart)
                caseId = rootPart.GetInt("CaseId");
            if (DBNull.Value == caseId)
                result = null;
            else
            {
                ISelectQuery query = CreatePipeQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                bool loadFromStore = !rootPart.IsNew;
                // Three value operands are passed: the literal "PIPE" twice, then the integer
                // CaseId. They are listed in the positional order of the parameters in the query
                // built by CreatePipeQuery.
                result = this.QueryEntities<IImplPipe>((ISimpleTableReference)query.TableReference, query, loadFromStore, new IValueOperand[] { StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue("PIPE")), StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue("PIPE")), StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)caseId, QueryDataTypes.INTEGER, "CaseId")) });
                result.CacheState = CollectionCacheState.Standard;
            }
            #endregion

            // OnPipeDeleted is attached on both paths, including when result is null.
            SubscribeToObjectDeleted(result, this, OnPipeDeleted);

            return result;
        }

        /// <summary>
        /// Loads the zones of the network's case.
        /// </summary>
        /// <returns>The resulting value</returns>
        private DomainObjectCollection<IImplZone> LoadZones()
        {
            DomainObjectCollection<IImplZone> result;
            IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.Load);

            object caseId = DBNull.Value;

            #region Foreign key
            if (null != rootPart)
                caseId = rootPart.GetInt("CaseId");
            if (DBNull.Value == caseId)
                result = null;
            else
            {
                ISelectQuery query = CreateZoneQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                bool loadFromStore = !rootPart.IsNew;
                // The zones are filtered by CaseId alone, with a single value operand.
                result = this.QueryEntities<IImplZone>((ISimpleTableReference)query.TableReference, query, loadFromStore, new IValueOperand[] { StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)caseId, QueryDataTypes.INTEGER, "CaseId")) });
                result.CacheState = CollectionCacheState.Standard;
            }
            #endregion

            // Zone deletions are routed to OnZoneDeletedDispatched.
            SubscribeToObjectDeleted(result, this, OnZoneDeletedDispatched);

            return result;
        }

        /// <summary>
        /// Executed when the entity is uncached and clears out the cached values.
        /// </summary>
        protected override void OnUncache()
        {
            // The base class is uncached first; then each cached relation, including connections
            // and equipment, is cleared through its handler with false.
            base.OnUncache();
            OnFlowCorrelationObjectsDeleted(false);
            OnModelObjectDeleted(false);
            OnNetworkViewObjectsDeleted(false);
            OnPipeObjectsDeleted(false);
            OnZoneObjectsDeleted(false);
            OnConnectionObjectsDeleted(false);
            OnEquipmentObjectsDeleted(false);
        }

        /// <summary>
        /// Builds a select query over the Case entity, aliased T0, filtered by CaseId equal to
        /// integer parameter 0.
        /// </summary>
        private static ISelectQuery CreateCaseQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            // A cached query is reused only when the model passed in equals the one in cif9kb1n,
            // which each of these query factories overwrites.
            if (wjkfl8f5snnvi9lh4i8 != null && model == cif9kb1n)
                return wjkfl8f5snnvi9lh4i8;
            IEntityDefinition entity = model.GetEntity("Case");
            ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, "T0");
            // Fourteen Case attributes are selected, from HistoryComment through CaseId.
            IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, new IOperand[] { queryFactory.CreateAttributeOperand(entity.GetAttribute("HistoryComment"), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute("Icon"), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute("Name"), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute("Oid"), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute("Active"), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute("HistoryDate"), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute("Colour"), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute("HistoryRevision"), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute("HistoryStatus"), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute("HistoryTaskReference"), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute("HistoryUser"), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute("MultiViewCaseBoolean"), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute("NetworkCaseId"), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute("CaseId"), tableReference) });
            // The predicate compares CaseId with parameter index 0, which the first value operand
            // of the caller fills.
            wjkfl8f5snnvi9lh4i8 = queryFactory.CreateSelectQuery(attributes, tableReference, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("CaseId"), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "CaseId", 0)), null);
            // Recording the model makes later calls with the same model return the cached query at
            // the top of the method.
            cif9kb1n = model;
            return wjkfl8f5snnvi9lh4i8;
        }

        /// <summary>
        /// Builds a select query over the Model entity that returns ModelImpl and CaseId.
        /// </summary>
        private static ISelectQuery CreateModelQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (cagb81vdac14hcj2ycx != null && model == cif9kb1n)
                return cagb81vdac14hcj2ycx;
            IEntityDefinition entity = model.GetEntity("Model");
            ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, "T0");
            IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, new IOperand[] { queryFactory.CreateAttributeOperand(entity.GetAttribute("ModelImpl"), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute("CaseId"), tableReference) });
            // The filter compares ModelImpl with integer parameter 0, which is labelled "CaseId".
            cagb81vdac14hcj2ycx = queryFactory.CreateSelectQuery(attributes, tableReference, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("ModelImpl"), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "CaseId", 0)), null);
            // This sets the same model field that the other two factories use for their own cache
            // checks.
            cif9kb1n = model;
            return cagb81vdac14hcj2ycx;
        }

        /// <summary>
        /// Builds the NetworkView select query used by LoadNetworkViews, cached like the other
        /// factories.
        /// </summary>
        private static ISelectQuery CreateNetworkViewQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (qguu413srsbqzpxl9eb != null && model == cif9kb1n)
                return qguu413srsbqzpxl9eb;
            IEntityDefinition entity = model.GetEntity("NetworkView");
            ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, "T0");
            // Four attributes are selected: NetworkViewImpl1, CaseId, Active and NetworkViewId.
            IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, new IOperand[] { queryFactory.CreateAttributeOperand(entity.GetAttribute("NetworkViewImpl1"), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute("CaseId"), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute("Active"), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute("NetworkViewId"), tableReference) });
            // Views are matched on CaseId equal to integer parameter 0, the value that
            // LoadNetworkViews binds.
            qguu413srsbqzpxl9eb = queryFactory.CreateSelectQuery(attributes, tableReference, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("CaseId"), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "CaseId", 0)), null);
            cif9kb1n = model;
            return qguu413srsbqzpxl9eb;
        }
    }
}
