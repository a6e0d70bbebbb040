namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    /// <summary>
    /// <para>Owned by Data Model generator. Do not edit.</para>
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class PQCurveSeabedImpl : ModelItemSeabedImpl, IImplPQCurve
    {
        /// <summary>
        /// Model for which the PQList query was built.
        /// </summary>
        private static IModel pqListQueryModel;

        /// <summary>
        /// Map of parts to attribute / property pairs.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap;

        /// <summary>
        /// Cached PQList query.
        /// </summary>
        private static ISelectQuery pqListQuery;

        /// <summary>
        /// Cache of the PQList collection.
        /// </summary>
        private CollectionCache<IImplPQData> pqListCache = new CollectionCache<IImplPQData>();

        /// <summary>
        /// Parameterized constructor.
        /// </summary>
        /// <param name="cacheApiInstance">ODT cache API.</param>
        /// <param name="accessor">Implementation accessor.</param>
        /// <param name="dataSource">Data source instance.</param>
        /// <param name="rootPart">Root part of object.</param>
        internal PQCurveSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        /// <summary>
        /// Parameterized constructor.
        /// </summary>
        /// <param name="cacheApiInstance">ODT cache API.</param>
        /// <param name="accessor">Implementation accessor.</param>
        /// <param name="dataSource">Data source instance.</param>
        /// <param name="initValuePairs">Array with pairs: attribute name + attribute value.</param>
        internal PQCurveSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        /// <summary>
        /// Converts database value to <see cref="FlowRateType"/>.
        /// </summary>
        /// <param name="originalValue">The value in database.</param>
        /// <returns>An instance of type <see langword="enum"/> FlowRateType.</returns>
        public static FlowRateType ConvertToFlowRateType(string originalValue)
        {
            return EnumHelper.FromString<FlowRateType>(originalValue);
        }

        /// <summary>
        /// Converts the <see langword="enum"/> value to a <see langword="string"/> database representation.
        /// </summary>
        /// <param name="originalValue">The <see langword="enum"/> value that will be converted to string.</param>
        /// <returns>The database value.</returns>
        public static string ConvertToString(FlowRateType originalValue)
        {
            return originalValue.ToString();
        }

        #region Attributes

        /// <summary>
        /// Gets and sets the FlowRateType attribute value.
        /// </summary>
        public FlowRateType FlowRateType
        {
            get
            {
                return ConvertToFlowRateType(this.GetString(this.GetRootPart(EntityCreateOption.DoNotCreate), "FL_TYPE"));
            }

            set
            {
                this.PutString(this.GetRootPart(EntityCreateOption.Create), "FL_TYPE", ConvertToString(value), false, 64);
            }
        }

        #endregion

        #region Relationships / Links

        /// <summary>
        /// Gets the ... (PQData) relationship side collection.
        /// <para></para>
        /// <para>owner-short-name: PC</para>
        /// </summary>
        [Cached]
        public IDomainObjectCollection<IImplPQData> PQList
        {
            get
            {
                return this.pqListCache.Get(this.LoadPQList);
            }
        }

        /// <summary>
        /// Loads the PQList collection from the data source.
        /// </summary>
        /// <returns>The loaded collection, or <see langword="null"/> if there is no link value.</returns>
        private DomainObjectCollection<IImplPQData> LoadPQList()
        {
            DomainObjectCollection<IImplPQData> collection;
            IDictionaryObjectEx rootPart = this.GetRootPart(EntityCreateOption.DoNotCreate);

            // The link value is stored in the current object.
            object linkValue1 = DBNull.Value;
            if (rootPart != null)
            {
                linkValue1 = rootPart.GetInt("PC_ID");
            }

            if (linkValue1.Equals(DBNull.Value))
            {
                collection = null;
            }
            else
            {
                ISelectQuery query = PQCurveSeabedImpl.GetPQListQuery(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                collection = this.QueryEntities<IImplPQData>((ISimpleTableReference)query.TableReference, query, !rootPart.IsNew, new IValueOperand[] { AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)linkValue1, QueryDataTypes.INTEGER, "PC_ID")) });
                collection.CacheState = CollectionCacheState.Unloaded;
            }

            this.SubscribeToObjectDeleted(collection, this, PQCurveSeabedImpl.OnPQListObjectDeleted);
            return collection;
        }

        #endregion

        #region Infrastructure

        /// <summary>
        /// See base doc.
        /// </summary>
        public override System.Type InterfaceType
        {
            get
            {
                return typeof(IImplPQCurve);
            }
        }

        /// <summary>
        /// See base doc.
        /// <para></para>
        /// <para>The PQCurveSeabed is a special subtype of <see cref="ModelItemSeabedImpl"/></para>
        /// .
        /// </summary>
        public override IDataModelType RootModelType
        {
            get
            {
                return new StringDataModelType("PQCurveSeabed");
            }
        }

        /// <summary>
        /// Determines whether this instance can delete.
        /// </summary>
        /// <param name="objectsToDelete">The objects to delete.</param>
        /// <returns><see langword="true"/> if this instance can delete; otherwise, <see langword="false"/>.</returns>
        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
        {
            if (!((PQCurveSeabedImplAccessor)(this.GetImplAccessor<IImplPQCurve>(this.DataSource))).CanDelete(this))
            {
                return false;
            }

            var transaction = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);

            if (!this.pqListCache.TrueForAll((Func<DomainObjectCollection<IImplPQData>>)this.LoadPQList, (Predicate<IImplPQData>) ((impl) => ((PQDataSeabedImpl) impl).CanDelete(objectsToDelete))))
            {
                return false;
            }

            this.pqListCache.ForEach((Func<DomainObjectCollection<IImplPQData>>)this.LoadPQList, obj =>
            {
                transaction.Lock(new object[] { this.Accessor.Host.Admin.ToFacade(obj) });
                objectsToDelete.Add((AbstractDOGObject)obj);
            });

            return base.CanDelete(objectsToDelete);
        }

        /// <summary>
        /// Deletes this instance.
        /// </summary>
        /// <returns><see langword="true"/> if this instance could be deleted; otherwise, <see langword="false"/>.</returns>
        internal override bool Delete()
        {
            DomainObjectCollection<AbstractDOGObject> objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();

            if (!this.CanDelete(objectsToDelete))
            {
                return false;
            }

            return base.Delete(objectsToDelete);
        }

        /// <summary>
        /// See <see cref="System.IEquatable{T}.Equals(T)"/>.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns><see langword="true"/> if the current object and <see langword="obj"/>  are equal; otherwise, false.</returns>
        bool IEquatable<IImplPQCurve>.Equals(IImplPQCurve other)
        {
            return this.Equals(other);
        }

        /// <summary>
        /// Defines which part is join with which attribute of object. 
        /// <para></para>
        /// <list type="bullet|number|table">
        ///    <listheader>
        ///      <term>definition format</term>
        ///      <description>description</description>
        ///    </listheader>
        ///    <item>
        ///      <term>[PartName1, [[AttributeName1, [LogicalDBFieldName0, ..., LogicalDBFieldNamei, ..., LogicalDBFieldNameN]1, ..., [AttributeNamej], [LogicalDBFieldName0, ..., LogicalDBFieldNamei, ..., LogicalDBFieldNameN]j, ..., [AttributeNameN, [LogicalDBFieldName0, ..., LogicalDBFieldNamei, ..., LogicalDBFieldNameN]N], PartName2, [[AttributeName1, [LogicalDBFieldName0, ..., LogicalDBFieldNamei, ..., LogicalDBFieldNameN]1, ..., [AttributeNameM], [LogicalDBFieldName0, ..., LogicalDBFieldNamei, ..., LogicalDBFieldNameN]M, ..., [AttributeNameM, [LogicalDBFieldName0, ..., LogicalDBFieldNamei, ..., LogicalDBFieldNameN]M] ... </term>
        ///      <description>Each part is defined with part name (eg. PPROP) where there is an indication of the object part where the required attributes live in. In every part is also defined a list of attributes with which, for this object, belong to that part. Also for each attribute, in this list, is defined the name (eg. FL_PRESS) and the representation in logical model of the attribute (eg. PressFlowLink)</description>
    ///   </item>
    ///   </list>
    /// <para></para>
    /// </summary>
    /// <returns>Json of information that defines where the information of this object is stored. </returns>
		
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (PQCurveSeabedImpl.partToAttributePropertyPairsMap == null)
            {
                PQCurveSeabedImpl.partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();

                Dictionary<string, IList<string>> rootPartAttributes = new Dictionary<string, IList<string>>(6);
                rootPartAttributes.Add("FL_TYPE", new string[] { "FL_TYPE" });
                rootPartAttributes.Add("PC_ID", new string[] { "PC_ID" });
                rootPartAttributes.Add("N_PT", new string[] { "N_PT" });
                rootPartAttributes.Add("OBJECT_VERSION", new string[] { "OBJECT_VERSION" });
                rootPartAttributes.Add("PC_BB", new string[] { "PC_BB" });
                rootPartAttributes.Add("ID", new string[] { "ID" });

                PQCurveSeabedImpl.partToAttributePropertyPairsMap.Add(string.Empty, rootPartAttributes);
            }

            return PQCurveSeabedImpl.partToAttributePropertyPairsMap;
        }

        /// <summary>
        /// See base doc.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
            this.UncacheCollections(false);
        }

        /// <summary>
        /// Returns <see langword="true"/> if you can set the <see cref="IDictionaryObjectEx" /> as "part" 
        /// part by part name, else return <see langword="false"/>.
        /// </summary>
        /// <param name="partName">Name of the part.</param>
        /// <param name="part">The IDictionaryObjectEx object.</param>
        /// <returns><see langword="true"/> if you can set the <see cref="IDictionaryObjectEx" /> as "part" 
        /// part by part name, else return <see langword="false"/>.</returns>
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            return false;
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <param name="forceCachedUnloaded">Not used.</param>
        internal void UncacheCollections(bool forceCachedUnloaded)
        {
            this.pqListCache.Uncache();
        }

        #region Dog visitor and cloning

        /// <summary>
        /// <see cref="DomainObjectImplVisitorBase.Execute"/>
        /// </summary>
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            PQCurveSeabedImpl instance = (PQCurveSeabedImpl)implVersion;

            if (instance == null)
            {
                return null;
            }

            if (this.PQList != null)
            {
                ChasingTechnique chaseRelationship1 = implVersion.GetCloningRule((("PC"+"|"+"PQList" + ":" + VersionableClassCollectionEntry.DOG_EXPORTABLE_ENTRY)), cloningContext);
                if (chaseRelationship1 == ChasingTechnique.ChaseObject)
                {
                    foreach (PQDataSeabedImpl impl in this.PQList.OrderBy(x => ((IImplModelItem)x).Id))
                    {
                        IVersionableImpl returnContent = visitor.Execute(impl, destinationDataSource);
                    }
                }
            }

            return instance;
        }

        /// <summary>
        /// See <see cref="VersionableImplementation.MakeNewVersion"/>.
        /// </summary>
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            PQCurveSeabedImpl versionedInstance = null;

            {

                IDomainObject newVersionContent = ((PQCurveAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
                versionedInstance = (PQCurveSeabedImpl)Accessor.Host.Admin.ToImpl<IImplPQCurve>(newVersionContent);

                if (this.GetRootPart(EntityCreateOption.DoNotCreate) != null)
                {
                    IDictionaryObjectEx newObjectRootPart = versionedInstance.GetRootPart(EntityCreateOption.Create);

                    newObjectRootPart.Set(PartProperties.ObjectVersionInfo, versionInfo);

                    newObjectRootPart.Set("FL_TYPE", this.GetRootPart(EntityCreateOption.DoNotCreate).Get("FL_TYPE"));
	                newObjectRootPart.Set("PC_ID", this.GetRootPart(EntityCreateOption.DoNotCreate).Get("PC_ID"));
	                newObjectRootPart.Set("PC_BB", this.GetRootPart(EntityCreateOption.DoNotCreate).Get("PC_BB"));
	                newObjectRootPart.Set("OBJECT_VERSION", this.GetRootPart(EntityCreateOption.DoNotCreate).Get("OBJECT_VERSION"));
	                newObjectRootPart.Set("N_PT", this.GetRootPart(EntityCreateOption.DoNotCreate).Get("N_PT"));
	                newObjectRootPart.Set("ID", this.GetRootPart(EntityCreateOption.DoNotCreate).Get("ID"));
                }
            }

            return versionedInstance;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Update cache of PQList.
        /// </summary>
        /// <param name="collection">IEnumerable to cache.</param>
        public virtual void UpdatePQListCache(IEnumerable<IImplPQData> collection)
	    {
	        base.UpdateCollectionCache(this.pqListCache, collection, PQCurveSeabedImpl.OnPQListObjectDeleted);
	    }

        /// <summary>
        /// Builds (or returns the cached) query that selects the PQList items.
        /// </summary>
        /// <param name="model">The meta model.</param>
        /// <param name="queryFactory">The query factory.</param>
        /// <returns>The select query.</returns>
        private static ISelectQuery GetPQListQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (PQCurveSeabedImpl.pqListQuery != null && model == PQCurveSeabedImpl.pqListQueryModel)
            {
                return PQCurveSeabedImpl.pqListQuery;
            }

            IEntityDefinition entity = model.GetEntity("PQDataSeabed");
            ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "PQDataSeabed");
            IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, new IOperand[] { queryFactory.CreateAttributeOperand(entity.GetAttribute("PC_ID"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("PC_ID"), table) });
            IConditional condition = queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("PC_ID"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "PC_ID", 0));

            PQCurveSeabedImpl.pqListQuery = queryFactory.CreateSelectQuery(attributes, table, condition, (IOrderSpecification[])null);
            PQCurveSeabedImpl.pqListQueryModel = model;
            return PQCurveSeabedImpl.pqListQuery;
        }

        /// <summary>
        /// Handles the deletion of an object of the PQList collection.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private static void OnPQListObjectDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((PQCurveSeabedImpl)e.TargetObject).OnPQListItemDeleted(e.DeletedObject, null);
        }

        /// <summary>
        /// Uncaches the collections when the deleted part is in deleted state.
        /// </summary>
        /// <param name="deletedObject">The deleted part.</param>
        /// <param name="args">The event arguments.</param>
        private void OnPQListItemDeleted(object deletedObject, EventArgs args)
        {
            IDictionaryObjectEx deletedPart = (IDictionaryObjectEx)deletedObject;
            if ((deletedPart.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
            {
                this.UncacheCollections(true);
            }
        }

        #endregion

        #endregion
    }
}
