/*
 * Implements a stored emulsion point whose values live as columns of a root dictionary part.
 * Viscosity ratio and watercut are plain numeric columns, and the link to an owning emulsion
 * collection is kept as the "EmulsionCollectionID" foreign key. Reading EmulsionCollection turns
 * that key into an object through a select query held in static fields and rebuilt only when the
 * model changes, then caches the result. Assigning it rewrites the key, invalidates the point
 * caches of both the old and the new collection, and primes the local cache. OnUncache and the
 * deletion of the linked collection clear that cache. Versioning copies root columns into a fresh
 * instance, and the field visitor applies a per-property cloning rule to the collection link.
 */
#pragma warning disable 1591
#pragma warning disable 3013

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Newtonsoft.Json;

    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Common.Radix;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    /// <summary>
    /// Emulsion point data object layered on ModelItemSeabedImpl, which owns the root part,
    /// accessor and data source passed to the constructors.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class EmulsionPointSeabedImpl : ModelItemSeabedImpl, IImplEmulsionPoint
    {
        #region <Constructors>

        /// <summary>
        /// Wraps an existing root part, such as one already loaded from the data source.
        /// </summary>
        internal EmulsionPointSeabedImpl(
            OdtCacheApi cacheApiInstance,
            AbstractImplAccessor accessor,
            INuDataSource dataSource,
            IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        /// <summary>
        /// Builds the object from an array of initial values, which is passed to the base
        /// constructor unchanged.
        /// </summary>
        internal EmulsionPointSeabedImpl(
            OdtCacheApi cacheApiInstance,
            AbstractImplAccessor accessor,
            INuDataSource dataSource,
            object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        #endregion </Constructors>

        #region <Methods>

        #region <Cached>
        /// <summary>
        /// Holds the resolved collection link; Uncache makes the next read run the query again.
        /// </summary>
        private CacheReference<IImplEmulsionCollection> emulsionCollectionCache = new CacheReference<IImplEmulsionCollection>();
        [Cached]
        public IImplEmulsionCollection EmulsionCollection
        {
            get
            {
                // The factory turns the stored foreign key into a collection object; it yields
                // null without querying when there is no root part or the key is DBNull.
                return this.emulsionCollectionCache.Get(() =>
                    {
                        IImplEmulsionCollection emulsionCollection = null;
                        object parentId = DBNull.Value;
                        // DoNotCreateIfAbsent keeps a plain read from creating an empty root part.
                        IDictionaryObjectEx parentPart = this.GetRootPart(EntityCreateOption.DoNotCreateIfAbsent);
                        if (parentPart != null)
                        {
                            parentId = parentPart.Get("EmulsionCollectionID");
                        }

                        // parentId keeps its initial DBNull when there is no root part, so both
                        // cases skip the query.
                        if (parentId != DBNull.Value)
                        {
                            ISelectQuery emulsionCollectionQuery = null;
                            // The query object is shared across instances and rebuilt only when
                            // the model reference differs from the one it was built for.
                            emulsionCollectionQuery = EmulsionPointSeabedImpl.GetComputedTableSelectQuery(
                                this.OdtDataSource.StarfishMetaModel,
                                AbstractDOGObject.StarfishQueryFactory);

                            // The key is bound as an INTEGER value, matching parameter 0 of the
                            // "id = ?" predicate in GetComputedTableSelectQuery.
                            emulsionCollection = this.QueryEntity<IImplEmulsionCollection>(
                                (ISimpleTableReference)emulsionCollectionQuery.TableReference,
                                emulsionCollectionQuery,
                                new IValueOperand[]
                                {
                                    AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(
                                        AbstractDOGObject.StarfishQueryFactory.CreateDataValue(
                                            parentId,
                                            QueryDataTypes.INTEGER,
                                            "Starfish"))
                                });
                        }

                        // Registers the static deletion handler for the resolved collection, so
                        // that deleting it clears this cache.
                        this.SubscribeToObjectDeleted(emulsionCollection, this, EmulsionPointSeabedImpl.EmulsionPointSeabedImpl_ObjectDeleted);

                        return emulsionCollection;
                    });
            }

            set
            {
                // Only a non-null, identical reference short-circuits; assigning null always runs,
                // so the key is cleared. The comparison reads the getter and may therefore run the
                // query.
                if (value != null && (object)value == (object)this.EmulsionCollection)
                {
                    return;
                }

                // The old target is captured before the key column is overwritten; afterwards the
                // getter would resolve the new key instead.
                IImplEmulsionCollection oldLinkTarget = this.EmulsionCollection;
                this.SubscribeToObjectDeleted(value, this, EmulsionPointSeabedImpl.EmulsionPointSeabedImpl_ObjectDeleted);
                this.emulsionCollectionCache.Uncache();
                if (value != null && value.IsGood && ((EmulsionCollectionSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreateIfAbsent) != null)
                {
                    // The stored key is the integer "id" column of the collection's root part.
                    this.PutColumn(this.GetRootPart(EntityCreateOption.CreateIfAbsent), "EmulsionCollectionID", ((EmulsionCollectionSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreateIfAbsent).GetInt("id"));
                }
                else
                {
                    this.PutColumn(this.GetRootPart(EntityCreateOption.CreateIfAbsent), "EmulsionCollectionID", null);
                }

                // Both the collection losing this point and the one gaining it drop their cached
                // point lists and raise "CacheInvalidation", so each list is rebuilt with the
                // current membership.
                if (oldLinkTarget != null)
                {
                    ((EmulsionCollectionSeabedImpl)oldLinkTarget)._uncachePoints(false);
                    ((AbstractDOGObject)oldLinkTarget).RaiseCollectionChanged("CacheInvalidation");
                }

                if (value != null)
                {
                    ((EmulsionCollectionSeabedImpl)value)._uncachePoints(false);
                    ((AbstractDOGObject)value).RaiseCollectionChanged("CacheInvalidation");
                }

                // Priming the cache with the assigned object avoids a query on the next read.
                this.emulsionCollectionCache.Update(value);
            }
        }
        #endregion

        /// <summary>
        /// Reports IImplEmulsionPoint as the interface this implementation serves.
        /// </summary>
        public override Type InterfaceType
        {
            get
            {
                return typeof(IImplEmulsionPoint);
            }
        }

        public override IDataModelType RootModelType
        {
            get
            {
                // A new StringDataModelType naming the "EmulsionPoint" model is created on every
                // call.
                return new StringDataModelType("EmulsionPoint");
            }
        }
        /// <summary>
        /// Maps to the "Viscosity_Ratio" column. The getter never creates the root part; the setter
        /// creates it if absent.
        /// </summary>
        public double ViscosityRatio
        {
            get
            {
                return this.GetDouble(this.GetRootPart(EntityCreateOption.DoNotCreateIfAbsent), "Viscosity_Ratio");
            }

            set
            {
                this.PutDouble(this.GetRootPart(EntityCreateOption.CreateIfAbsent), "Viscosity_Ratio", value, false);
            }
        }

        /// <summary>
        /// The percentage of water in an Oil/Water Mixture.
        /// </summary>
        [UnitMeasurement("Water_Cut")]
        public double Watercut
        {
            get
            {
                return this.GetDouble(this.GetRootPart(EntityCreateOption.DoNotCreateIfAbsent), "Watercut");
            }

            // Creates the root part if needed before storing; false is passed through as
            // PutDouble's last argument, as in ViscosityRatio.
            set
            {
                this.PutDouble(this.GetRootPart(EntityCreateOption.CreateIfAbsent), "Watercut", value, false);
            }
        }

        #region <Event Handlers>
        /// <summary>
        /// Static entry point for deletion dispatch: args.TargetObject is the point that subscribed
        /// and args.DeletedObject becomes the sender of the instance handler.
        /// </summary>
        private static void EmulsionPointSeabedImpl_ObjectDeleted(object sender, ObjectDeletedDispatchedEventArgs args)
        {
            ((EmulsionPointSeabedImpl)args.TargetObject).EmulsionPointSeabedImpl_ObjectDeleted(args.DeletedObject, (EventArgs)null);
        }

        /// <summary>
        /// Clears the link cache only when the sender's state has the DELETED bit set; other state
        /// changes are ignored.
        /// </summary>
        private void EmulsionPointSeabedImpl_ObjectDeleted(object sender, EventArgs e)
        {
            IDictionaryObjectEx dictObject = (IDictionaryObjectEx)sender;
            if ((dictObject.State & DictionaryObjectState.DELETED) == DictionaryObjectState.DELETED)
            {
                this.ForeignKeyValuesModified(true);
            }
        }

        #endregion </Event Handlers>

        /// <summary>
        /// Typed equality defers to this object's Equals(object).
        /// </summary>
        bool IEquatable<IImplEmulsionPoint>.Equals(IImplEmulsionPoint other)
        {
            return this.Equals((object)other);
        }

        /// <summary>
        /// The accessor's OnOwnServiceRemoving check can veto deletion before the base checks run.
        /// </summary>
        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> listedObjToDel)
        {
            if (!((EmulsionPointSeabedImplAccessor)this.GetImplAccessor<IImplEmulsionPoint>(this.DataSource)).OnOwnServiceRemoving(this))
            {
                return false;
            }

            return base.CanDelete(listedObjToDel);
        }

        /// <summary>
        /// The same newly created collection instance is passed to CanDelete and then to
        /// base.Delete; a failed check returns false without deleting.
        /// </summary>
        internal override bool Delete()
        {
            DomainObjectCollection<AbstractDOGObject> listedObjToDel = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            if (!this.CanDelete(listedObjToDel))
            {
                return false;
            }

            return base.Delete(listedObjToDel);
        }

        /// <summary>
        /// Static, so every emulsion point shares one cached query together with the model it was
        /// built against.
        /// </summary>
        private static IModel QueryEntityModel;
        private static ISelectQuery ComputedTableSelectQuery;

        /// <summary>
        /// Builds a query selecting "id" from the emulsion collection entity (alias "TableAlias")
        /// where id equals integer parameter 0, and returns the cached copy when the same model is
        /// passed again.
        /// </summary>
        private static ISelectQuery GetComputedTableSelectQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (EmulsionPointSeabedImpl.ComputedTableSelectQuery != null && model == QueryEntityModel)
            {
                return EmulsionPointSeabedImpl.ComputedTableSelectQuery;
            }

            IEntityDefinition entity = model.GetEntity(StandardDomain.EmulsionCollection.EntityTypeName);
            var tableRef = queryFactory.CreateSimpleTableReference(entity, "TableAlias");
            var attrExpression = queryFactory.CreateAttributeExpression(
                false, false,
                queryFactory.CreateAttributeOperand(entity.GetAttribute("id"), tableRef));
            EmulsionPointSeabedImpl.ComputedTableSelectQuery = queryFactory.CreateSelectQuery(
                attrExpression, tableRef,
                queryFactory.CreateBinaryPredicate(
                                    queryFactory.CreateAttributeOperand(entity.GetAttribute("id"), tableRef),
                                    PredicateOperator.EQUAL_TO,
                                    queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "Starfish", 0)),
                (IOrderSpecification[])null);
            QueryEntityModel = model;
            return EmulsionPointSeabedImpl.ComputedTableSelectQuery;
        }


        /// <summary>
        /// Static map from part name to column name to property names; the empty string key stands
        /// for the root part.
        /// </summary>
        private static System.Collections.Generic.IDictionary<string, System.Collections.Generic.IDictionary<string, System.Collections.Generic.IList<string>>> PartToAttributePropertyPairsMap;

        protected override global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            // Built on the first call and reused for every instance afterwards.
            if (PartToAttributePropertyPairsMap == null)
            {
                PartToAttributePropertyPairsMap = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IDictionary<string, System.Collections.Generic.IList<string>>>();
                var propertyMap = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IList<string>>(8);
                propertyMap.Add("Watercut", new string[] { "Watercut" });
                propertyMap.Add("Viscosity_Ratio", new string[] { "Viscosity_Ratio" });
                propertyMap.Add("id", new string[] { "id" });
                propertyMap.Add(ModelItemSeabedImpl.kPartColumnName, new string[] { ModelItemSeabedImpl.kPartColumnName });
                propertyMap.Add("EmulsionPointSeabedReference", new string[] { "EmulsionPointSeabedReference" });
                propertyMap.Add("ScenarioID", new string[] { "ScenarioID" });
                propertyMap.Add("Name", new string[] { "Name" });
                // The only entry whose property name differs from its column: the foreign key maps
                // to "EmulsionCollectionSeabed", the same name used for the cloning rule lookup.
                propertyMap.Add("EmulsionCollectionID", new string[] { "EmulsionCollectionSeabed" });
                PartToAttributePropertyPairsMap.Add(string.Empty, propertyMap);
            }

            return PartToAttributePropertyPairsMap;
        }
        /// <summary>
        /// Besides the base uncache, the collection link is dropped so it is read again from the
        /// key.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
            this.ForeignKeyValuesModified(false);
        }

        /// <summary>
        /// Always returns false, so no part is attached under any name.
        /// </summary>
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            return false;
        }

        internal void ForeignKeyValuesModified(bool rethrow)
        {
            this.emulsionCollectionCache.Uncache();
        }

        /// <summary>
        /// Returns null only when implVersion is null; a non-null argument of another type makes
        /// the cast throw.
        /// </summary>
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            EmulsionPointSeabedImpl implVersionEmulsionPoint = (EmulsionPointSeabedImpl)implVersion;
            if (implVersionEmulsionPoint == null)
            {
                return null;
            }

            if (this.EmulsionCollection != null)
            {
                // The rule is looked up under "EmulsionCollectionSeabed". Clone assigns the
                // visitor's copy, Resolve assigns through a callback the visitor invokes, and
                // Discard clears the link. Any other rule, or a null source link, leaves the
                // target's link as it is.
                ChasingTechnique chasingTechnique = implVersion.GetCloningRule("EmulsionCollectionSeabed", cloningContext);
                if (chasingTechnique == ChasingTechnique.Clone)
                {
                    EmulsionCollectionSeabedImpl implDomainObjSelEmulsionCollection = (EmulsionCollectionSeabedImpl)this.EmulsionCollection;
                    implVersionEmulsionPoint.EmulsionCollection = (IImplEmulsionCollection)visitor.Execute(implDomainObjSelEmulsionCollection, destinationDataSource);
                }

                if (chasingTechnique == ChasingTechnique.Resolve)
                {
                    EmulsionCollectionSeabedImpl implDomainObjSelEmulsionCollection = (EmulsionCollectionSeabedImpl)this.EmulsionCollection;
                    visitor.Resolve(implDomainObjSelEmulsionCollection, destinationDataSource, (obj) => implVersionEmulsionPoint.EmulsionCollection = (EmulsionCollectionSeabedImpl)obj);
                }

                if (chasingTechnique == ChasingTechnique.Discard)
                {
                    implVersionEmulsionPoint.EmulsionCollection = null;
                }
            }

            return implVersionEmulsionPoint;
        }
        /// <summary>
        /// Creates a new instance through the facade accessor in destinationDataSource. If this
        /// object has a root part, the new one receives versionInfo and a copy of the listed
        /// columns, including "id" and "changeid"; otherwise it is returned with no columns set.
        /// </summary>
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            EmulsionPointSeabedImpl newImplVersion = null;

            IDomainObject newFacadeVersion = ((EmulsionPointAccessor)this.Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
            newImplVersion = (EmulsionPointSeabedImpl)this.Accessor.Host.Admin.ToImpl<IImplEmulsionPoint>(newFacadeVersion);

            if (this.GetRootPart(EntityCreateOption.DoNotCreateIfAbsent) != null)
            {
                IDictionaryObjectEx rootPart = newImplVersion.GetRootPart(EntityCreateOption.CreateIfAbsent);
                rootPart.Set("VersionInfo", versionInfo);
                rootPart.Set("Viscosity_Ratio", this.GetRootPart(EntityCreateOption.DoNotCreateIfAbsent).Get("Viscosity_Ratio"));
                rootPart.Set("Watercut", this.GetRootPart(EntityCreateOption.DoNotCreateIfAbsent).Get("Watercut"));
                rootPart.Set("id", this.GetRootPart(EntityCreateOption.DoNotCreateIfAbsent).Get("id"));
                rootPart.Set("changeid", this.GetRootPart(EntityCreateOption.DoNotCreateIfAbsent).Get("changeid"));
                rootPart.Set("EmulsionPointSeabedReference", this.GetRootPart(EntityCreateOption.DoNotCreateIfAbsent).Get("EmulsionPointSeabedReference"));
                // The foreign key is copied as a raw value; the new version resolves its
                // collection from it on first read.
                rootPart.Set("EmulsionCollectionID", this.GetRootPart(EntityCreateOption.DoNotCreateIfAbsent).Get("EmulsionCollectionID"));
                rootPart.Set("ScenarioID", this.GetRootPart(EntityCreateOption.DoNotCreateIfAbsent).Get("ScenarioID"));
            }

            return newImplVersion;
        }
        #endregion
    }
}
