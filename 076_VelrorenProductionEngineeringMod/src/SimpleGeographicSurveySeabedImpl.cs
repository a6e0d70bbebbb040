/*
 * Backs a survey entity whose stored root part holds a FlowlineOID column that links it to at most
 * one flowline. Reads of Flowline go through a per-instance cache reference that calls
 * LoadFlowline on a miss; LoadFlowline reads the OID from the root part and fetches the flowline
 * with a select query that is built once and kept in static fields. The setter writes the OID
 * column, asks both the old and the new flowline to rebuild their survey collections, and then
 * refreshes the cache. A deletion subscription on the loaded or assigned flowline clears that
 * cache once the flowline carries the Deleted state, and the versioning methods copy root-part
 * columns and apply cloning rules to the flowline link.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using StndDomainObjectCollection = global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollection<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject>;
    using StndDomainObjectCollectionFactory = global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollectionFactory<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject>;

    #region SimpleGeographicSurveySeabed
    /// <summary> SimpleGeographicSurvey entity logic implementation </summary>
    [ExcludeFromCodeCoverage]
    public class SimpleGeographicSurveySeabedImpl : GeographicSurveySeabedImpl, IImplSimpleGeographicSurvey
    {
        /// <summary>
        /// Static and shared by every instance: the query model that cachedFlowlineQuery was last
        /// built against, compared by reference in GetFlowlineQuery.
        /// </summary>
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel cachedQueryModel;
        /// <summary>
        /// Built lazily by GetPartToAttributePropertyPairsMap and shared by all instances; maps a
        /// part name to a map from property name to stored attribute names.
        /// </summary>
        private static IDictionary<string, System.Collections.Generic.IDictionary<string, System.Collections.Generic.IList<string>>> partToAttributePropertyPairsMap;
        /// <summary>
        /// Select query for one row by OID, rebuilt only when a different query model instance is
        /// passed to GetFlowlineQuery.
        /// </summary>
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery cachedFlowlineQuery;
        /// <summary>
        /// Per-instance cache of the linked flowline; Get runs LoadFlowline on a miss, and Uncache
        /// forces the next read to reload from the FlowlineOID column.
        /// </summary>
        private global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CacheReference<IImplFlowline> flowlineReference = new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CacheReference<IImplFlowline>();

        /// <summary>
        /// Both constructors only pass their arguments to the base class, one with initial value
        /// pairs and one with an existing root part.
        /// </summary>
        internal SimpleGeographicSurveySeabedImpl (OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, global::Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal SimpleGeographicSurveySeabedImpl (OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, global::Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        [Cached]
        public IImplFlowline Flowline
        {
            get
            {
                // On a cache miss this calls LoadFlowline, so the first read after an uncache
                // queries by the stored FlowlineOID.
                return flowlineReference.Get(LoadFlowline);
            }
            set
            {
                // Assigning the instance that is already linked does nothing, but assigning null
                // always runs the body, so clearing an empty link still rewrites the column and
                // notifies.
                if (value == null || !ReferenceEquals(value, this.Flowline))
                {
                    // The old value must be read before the column is overwritten, because after
                    // Uncache and PutColumn the getter would load the new flowline and the old one
                    // could no longer be notified.
                    IImplFlowline valuebeforeassignment = this.Flowline;
                    SubscribeToObjectDeleted(value, this, OnFlowlineDeletedDispatched);
                    // Dropping the cached value here keeps the previous flowline from being served
                    // between the column write and the Update below.
                    flowlineReference.Uncache();
                    // Only a flowline that reports IsGood and already has a root part supplies an
                    // OID; in every other case, including null, the column is set to null, so a
                    // flowline with IsGood false unlinks the survey.
                    if (value != null && value.IsGood && ((AbstractDOGObject)(FlowlineSeabedImpl)value).GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.Optional) != null)
                    {
                        PutColumn(GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.None), @"FlowlineOID", ((AbstractDOGObject)(FlowlineSeabedImpl)value).GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.Optional).GetInt(@"OID"));
                    }
                    else
                    {
                        PutColumn(GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.None), @"FlowlineOID", null);
                    }
                    // The previously linked flowline rebuilds its survey collection and raises a
                    // change under the interface name, so its list no longer shows this survey.
                    if ((FlowlineSeabedImpl) valuebeforeassignment != null)
                    {
                        ((FlowlineSeabedImpl) valuebeforeassignment).UncacheSimpleGeographicSurveys(false);
                        ((FlowlineSeabedImpl) valuebeforeassignment).RaiseCollectionChanged(@"IImplGeographicSurvey");
                    }
                    // The newly linked flowline does the same, so it now lists this survey.
                    if ((FlowlineSeabedImpl) value != null)
                    {
                        ((FlowlineSeabedImpl) value).UncacheSimpleGeographicSurveys(false);
                        ((FlowlineSeabedImpl) value).RaiseCollectionChanged(@"IImplGeographicSurvey");
                    }
                    // The cache is refilled with the assigned value only after the column write,
                    // so the cache and the stored OID agree.
                    flowlineReference.Update(value);
                }
            }
        }

        public override Type InterfaceType
        {
            get
            {
                return typeof(IImplSimpleGeographicSurvey);
            }
        }

        /// <summary>
        /// Each read creates a new model type object for the name SimpleGeographicSurveySeabed.
        /// </summary>
        public override global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDataModelType RootModelType
        {
            get
            {
                return new global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType(@"SimpleGeographicSurveySeabed");
            }
        }

        /// <summary>
        /// The handler is static and recovers the survey from e.TargetObject, so one delegate
        /// serves every instance; it passes the deleted object on as the sender of
        /// OnFlowlineDeleted.
        /// </summary>
        static void OnFlowlineDeletedDispatched (object sender, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ObjectDeletedDispatchedEventArgs e)
        {
            ((SimpleGeographicSurveySeabedImpl) e.TargetObject).OnFlowlineDeleted(e.DeletedObject, null);
        }

        internal override bool CanDelete(StndDomainObjectCollection deletingObjects)
        {
            // The accessor for this entity type can veto deletion before the base class rules are
            // checked.
            if (!((SimpleGeographicSurveySeabedImplAccessor) GetImplAccessor<IImplSimpleGeographicSurvey>(DataSource)).CanDelete(this))
            {
                return false;
            }

            return base.CanDelete(deletingObjects);
        }

        internal override bool Delete()
        {
            // A fresh collection is passed to CanDelete, and the same collection is then handed to
            // base.Delete.
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollection<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> deletingObjects = StndDomainObjectCollectionFactory.NewCollection();
            if (!CanDelete(deletingObjects))
            {
                return false;
            }

            return base.Delete(deletingObjects);
        }
        /// <summary> Equals operator for [SimpleGeographicSurvey] entity impl</summary>
        bool System.IEquatable<IImplSimpleGeographicSurvey>.Equals(IImplSimpleGeographicSurvey other)
        {
            // Typed equality gives the same result as the object Equals override, including for a
            // null argument.
            return Equals((object) other);
        }

        /// <summary>
        /// Returns null when there is no root part or the FlowlineOID column holds DBNull;
        /// otherwise it looks up the flowline by that OID.
        /// </summary>
        IImplFlowline LoadFlowline ()
        {
            IImplFlowline flowline = null;
            // DBNull is the marker for no link, so a missing root part and a stored null OID take
            // the same path.
            object flowlineOid = global::System.DBNull.Value;
            global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart = GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.Optional);
            if (rootPart != null)
            {
                flowlineOid = rootPart.Get("FlowlineOID");
            }
            if (!Equals(flowlineOid, global::System.DBNull.Value))
            {
                global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery query = null;
                // The query is shared across instances; only the OID operand passed to QueryEntity
                // differs per call.
                query = GetFlowlineQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                if (flowline == null)
                {
                    // The stored OID is bound as an INTEGER value named OID, which fills the OID
                    // equality test built in GetFlowlineQuery.
                    flowline = (IImplFlowline) QueryEntity<IImplFlowline>((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference) query.TableReference, query, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(flowlineOid, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, @"OID")));
                }
            }

            // Every load subscribes to the deletion of whatever it loaded, so a flowline deleted
            // later clears this cache through OnFlowlineDeleted.
            SubscribeToObjectDeleted(flowline, this, OnFlowlineDeletedDispatched);
            return flowline;
        }

        protected override IDictionary<string, System.Collections.Generic.IDictionary<string, System.Collections.Generic.IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            // The map is filled on the first call only; later calls return the same static
            // instance.
            if (partToAttributePropertyPairsMap == null)
            {
                partToAttributePropertyPairsMap = new Dictionary<string, System.Collections.Generic.IDictionary<string, System.Collections.Generic.IList<string>>>();
                // The capacity of 13 matches the thirteen root-part entries added below.
                System.Collections.Generic.Dictionary<string, System.Collections.Generic.IList<string>> rootPartMap = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IList<string>>(13);
                rootPartMap.Add(@"DateVersion", new string[] { @"DateVersion" });
                rootPartMap.Add(@"DatumElevation", new string[] { @"DatumElevation" });
                rootPartMap.Add(@"OID", new string[] { @"OID" });
                rootPartMap.Add(@"SwitchAzimuthToWellSide", new string[] { @"SwitchAzimuthToWellSide" });
                rootPartMap.Add(@"IsLocked", new string[] { @"IsLocked" });
                rootPartMap.Add(@"CategoryKey", new string[] { @"CategoryKey" });
                rootPartMap.Add(@"Remarks", new string[] { @"Remarks" });
                rootPartMap.Add(@"VersionInfo", new string[] { @"VersionInfo" });
                rootPartMap.Add(@"FlowlineOID", new string[] { @"FlowlineOID" });
                rootPartMap.Add(@"IsDeleted", new string[] { @"IsDeleted" });
                // Here and for Flowline below, the property name differs from the stored attribute
                // name; FLOWLINESEABED is also the cloning-rule key used in
                // ExecuteOnDomainObjectFields.
                rootPartMap.Add(@"HandleOfDependentObj", new string[] { @"dependentobj" });
                rootPartMap.Add(@"IsVersionable", new string[] { @"IsVersionable" });
                rootPartMap.Add(@"Flowline", new string[] { @"FLOWLINESEABED" });
                // The empty string key stands for the root part.
                partToAttributePropertyPairsMap.Add(string.Empty, rootPartMap);
            }

            return partToAttributePropertyPairsMap;
        }

        protected override void OnUncache()
        {
            // The base class uncaches first, then the flowline link is dropped so the next
            // Flowline read queries again.
            base.OnUncache();
            UncacheFlowline(false);
        }

        /// <summary>
        /// Builds a select on the entity SIMPLE_GE_SURVEY_SEABED, aliased t1, returning ten
        /// attributes, with the predicate OID equal to parameter 0 of type INTEGER.
        /// </summary>
        static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetFlowlineQuery(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
        {
            // The reference check means that passing a different model instance rebuilds the query
            // and overwrites both static fields; passing the same instance reuses the stored
            // query.
            if (cachedFlowlineQuery == null || !ReferenceEquals(model, cachedQueryModel))
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entity = model.GetEntity(@"SIMPLE_GE_SURVEY_SEABED");
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, @"t1");
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute(@"SWITCH_AZIMUTH_TO_WELL_SIDE"), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(@"DATE_VERSION"), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(@"DATUM_ELEVATION"), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(@"IS_DELETED"), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(@"IS_LOCKED"), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(@"IS_VERSIONABLE"), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(@"CATEGORY_KEY"), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(@"REMARKS"), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(@"FLOWLINE_OID"), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute(@"OID"), tableReference));
                cachedFlowlineQuery = queryFactory.CreateSelectQuery(attributes, tableReference, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute(@"OID"), tableReference), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, @"OID", 0)), null);
                cachedQueryModel = model;
            }

            return cachedFlowlineQuery;
        }

        void OnFlowlineDeleted (object sender, EventArgs e)
        {
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx deletedObject = (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx) sender;
            // Only a sender whose State includes the Deleted flag clears the cache; other state
            // changes raised through the same event leave the cached flowline in place.
            if ((deletedObject.State & global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ObjectState.Deleted) == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ObjectState.Deleted)
            {
                UncacheFlowline(true);
            }
        }

        protected override bool SetPartByName(string partName, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx part)
        {
            // Returns false for any part name, so no named part can be attached to this entity.
            return false;
        }

        internal void UncacheFlowline(bool isDeleted)
        {
            // Only the cached reference is cleared; the FlowlineOID column is left as it is, so
            // the next read reloads from the stored OID.
            flowlineReference.Uncache();
        }

        /// <summary>
        /// Applies the cloning rule for the flowline link to the target version; a null implVersion
        /// returns null, and a non-null one of another type makes the cast throw an
        /// InvalidCastException.
        /// </summary>
        public override Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl ExecuteOnDomainObjectFields(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectImplVisitorBase visitor, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl implVersion, object cloningContext, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource destinationDataSource)
        {
            SimpleGeographicSurveySeabedImpl implVersionSimpleGeographicSurvey = (SimpleGeographicSurveySeabedImpl) implVersion;
            if (implVersionSimpleGeographicSurvey == null)
            {
                return null;
            }

            // When the source has no flowline, the target's link is left untouched whatever the
            // rule is.
            if (this.Flowline != null)
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique chasingTechnique = implVersion.GetCloningRule(@"FLOWLINESEABED", cloningContext);
                // Duplicate links the target to the object the visitor returns for the flowline in
                // the destination data source.
                if (chasingTechnique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Duplicate)
                {
                    FlowlineSeabedImpl flowline = (FlowlineSeabedImpl) this.Flowline;
                    implVersionSimpleGeographicSurvey.Flowline = (IImplFlowline) visitor.Execute(flowline, destinationDataSource);
                }

                // Track defers the link: the callback sets the target's Flowline once the visitor
                // resolves the counterpart flowline.
                if (chasingTechnique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Track)
                {
                    FlowlineSeabedImpl flowline = (FlowlineSeabedImpl) this.Flowline;
                    visitor.Resolve(flowline, destinationDataSource, delegate (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl resolvedFlowline)
                    {
                        implVersionSimpleGeographicSurvey.Flowline = (FlowlineSeabedImpl) resolvedFlowline;
                    } );
                }

                // Set_null clears the target's link; any other rule value leaves the target's
                // flowline as it was.
                if (chasingTechnique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Set_null)
                {
                    implVersionSimpleGeographicSurvey.Flowline = null;
                }
            }

            return implVersionSimpleGeographicSurvey;
        }

        public override Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl MakeNewVersion(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectImplVisitorBase visitor, string versionInfo, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource destinationDataSource)
        {
            SimpleGeographicSurveySeabedImpl newVersion = null;
            // The new object is created through the facade accessor in the destination data source
            // with no initial values and is then converted to its implementation.
            Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObject domainObject = ((SimpleGeographicSurveyAccessor) Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
            newVersion = (SimpleGeographicSurveySeabedImpl) Accessor.Host.Admin.ToImpl<IImplSimpleGeographicSurvey>(domainObject);
            // Without a source root part, the new version keeps the values it was created with and
            // only the new object is returned.
            if (GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.Optional) != null)
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx newRootPart = newVersion.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.None);
                // VersionInfo comes from the argument, and every other column below is read from
                // this object's root part; FlowlineOID is not among the copied columns.
                newRootPart.Set(@"VersionInfo", versionInfo);
                // Copying OID gives the new version the same OID as the source row.
                newRootPart.Set(@"OID", GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.Optional).Get(@"OID"));
                newRootPart.Set(@"DateVersion", GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.Optional).Get(@"DateVersion"));
                newRootPart.Set(@"IsLocked", GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.Optional).Get(@"IsLocked"));
                newRootPart.Set(@"DatumElevation", GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.Optional).Get(@"DatumElevation"));
                newRootPart.Set(@"Azimuth", GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.Optional).Get(@"Azimuth"));
                newRootPart.Set(@"InclinationType", GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.Optional).Get(@"InclinationType"));
                newRootPart.Set(@"SlotRecovery", GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.Optional).Get(@"SlotRecovery"));
                newRootPart.Set(@"IsDeleted", GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.Optional).Get(@"IsDeleted"));
                newRootPart.Set(@"SwitchAzimuthToWellSide", GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.Optional).Get(@"SwitchAzimuthToWellSide"));
                newRootPart.Set(@"IsSplittable", GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.Optional).Get(@"IsSplittable"));
                newRootPart.Set(@"Remarks", GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.Optional).Get(@"Remarks"));
                newRootPart.Set(@"CategoryKey", GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.Optional).Get(@"CategoryKey"));
            }

            return newVersion;
        }
    }
    #endregion
}
