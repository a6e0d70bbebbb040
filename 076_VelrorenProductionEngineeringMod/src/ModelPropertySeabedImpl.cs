/*
 * Implements an abstract, persisted model-property domain object. Name and PropertyType are read
 * from and written to columns of a root data part, and the Model reference is stored as the
 * target's PUID in the Model_PUID column. The referenced model is loaded lazily through a
 * parameterised select query, kept in a per-instance cache reference, and dropped again when
 * uncached or when the target is deleted. Setting Model rewrites the column and refreshes the
 * property lists of both the old and the new model. Cloning and versioning carry the same columns
 * over to another instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain {
    [
        ExcludeFromCodeCoverage]
    public abstract class ModelPropertySeabedImpl : ModelItemSeabedImpl, IImplModelProperty, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplModelProperty> {

        /// <summary>
        /// The meta model that cachedModelQuery was built against, compared by reference so the
        /// query is rebuilt whenever a different meta model is passed.
        /// </summary>
        private static IModel cachedMetaModel;

        /// <summary>
        /// Built once and shared by all instances: it maps the part name (only String.Empty, the
        /// root part) to columns, each of which maps to a list holding only its own name.
        /// </summary>
        private static IDictionary<String, IDictionary<String, IList<String>>> partToAttributePropertyPairsMap;

        /// <summary>
        /// The last query built by BuildModelQuery. It is reused only while cachedMetaModel matches
        /// the meta model passed in.
        /// </summary>
        private static ISelectQuery cachedModelQuery;

        /// <summary>
        /// Holds the loaded model for this instance. LoadModel fills it, Uncache clears it, and the
        /// Model setter stores a new value in it directly.
        /// </summary>
        private readonly CacheReference<IImplModel> modelReference = new CacheReference<IImplModel>();

        /// <summary>
        /// Turns the string stored in PropertyType_VR back into the enum through EnumHelper.
        /// </summary>
        public static ModelPropertyType ConvertToModelPropertyType(String originalValue) {

            return EnumHelper.
                   FromString<ModelPropertyType>(originalValue);
        }

        /// <summary>
        /// Stores the enum member's name, which the PropertyType setter writes with a length of 64.
        /// </summary>
        public static String ConvertToString(ModelPropertyType originalValue) {

            return originalValue.ToString();
        }

        internal ModelPropertySeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart) {
        }

        internal ModelPropertySeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, params object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs) {
        }

        public override Type InterfaceType {
            get {

                return typeof(IImplModelProperty);
            }
        }

        [Cached]
        public IImplModel Model {
            get {

                return modelReference.Get(LoadModel);
            }
            set {

                // A null value always passes, even when Model is already null. A non-null value
                // passes only if it is a different instance, so reassigning the current model does
                // nothing.
                if (value == null || ((object) value != (object) Model)) {
                    IImplModel oldValue;

                    // The old value must be read before Uncache, because reading Model after that
                    // would run LoadModel again.
                    oldValue = Model;
                    SubscribeToObjectDeleted(value, this, OnModelDeleted);
                    modelReference.Uncache();
                    // The PUID is written only for a good model that has a root part. Any other
                    // value, null included, writes null to Model_PUID.
                    if ((value != null) && ((value.IsGood) && (((AbstractDOGObject)(ModelSeabedImpl) value).GetRootPart(EntityCreateOption.ReadOnly) != null))) {
                        PutColumn(GetRootPart(EntityCreateOption.RegisterForUpdate), "Model_PUID", ((AbstractDOGObject)(ModelSeabedImpl) value).GetRootPart(EntityCreateOption.ReadOnly).GetInt("PUID"));
                    }
                    else {

                        PutColumn(GetRootPart(EntityCreateOption.RegisterForUpdate), "Model_PUID", null);
                    }
                    // Both the old and the new model drop their cached property lists and raise
                    // "Model" change events, so this property leaves one collection and appears in
                    // the other.
                    if (((ModelSeabedImpl) oldValue) != null) {
                        ((ModelSeabedImpl) oldValue).UncacheModelProperties(false);
                        ((AbstractDOGObject)(ModelSeabedImpl) oldValue).RaiseCollectionChanged("Model");
                    }
                    if (((ModelSeabedImpl) value) != null) {
                        ((ModelSeabedImpl) value).UncacheModelProperties(false);
                        ((AbstractDOGObject)(ModelSeabedImpl) value).RaiseCollectionChanged("Model");
                    }

                    // The cache is updated last, so the next get returns value without running a
                    // query.
                    modelReference.Update(value);
                }
            }
        }

        public String Name {
            get {

                return (GetString(GetRootPart(EntityCreateOption.ReadOnly), "Name_DN"));
            }
            set {

                // Writes Name_DN through the root part registered for update, passing 255 as the
                // length.
                PutString(GetRootPart(EntityCreateOption.RegisterForUpdate), "Name_DN", value, false, 255);
            }
        }

        public ModelPropertyType PropertyType {
            get {

                return (ConvertToModelPropertyType(GetString(GetRootPart(EntityCreateOption.ReadOnly), "PropertyType_VR")));
            }
            set {

                PutString(GetRootPart(EntityCreateOption.RegisterForUpdate), "PropertyType_VR", ConvertToString(value), false, 64);
            }
        }

        public override IDataModelType RootModelType {
            get {


                // The root type comes from the type name that ObjectId derives from this object's
                // DurableId.
                return new StringDataModelType(ObjectId.TypeNameOf(DurableId));
            }
        }

        /// <summary>
        /// Static handler: the subscribed object arrives as TargetObject, and the deleted object is
        /// passed on to it.
        /// </summary>
        private static void OnModelDeleted(object sender, ObjectDeletedDispatchedEventArgs e) {

            ((ModelPropertySeabedImpl)(object) e.TargetObject).OnReferencedObjectDeleted(e.DeletedObject, null);
        }

        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> dependents) {
            // The accessor's removing hook can veto the delete before the base class checks the
            // dependents.
            if (!(((ModelPropertySeabedImplAccessor) GetImplAccessor<IImplModelProperty>(DataSource)).executeBaseOnImplRemoving(this))) {
                return false;
            }

            return base.CanDelete(dependents);
        }

        internal override bool Delete() {
            DomainObjectCollection<AbstractDOGObject> seabedImpl;

            // A fresh collection receives the dependents found by CanDelete and is then passed to
            // base.Delete.
            seabedImpl = (DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection());
            if (!(CanDelete(seabedImpl))) {

                return false;
            }

            return base.Delete(seabedImpl);
        }

        bool IEquatable<IImplModelProperty>.Equals(IImplModelProperty other) {

            return this.Equals((object) other);
        }

        /// <summary>
        /// Returns null when there is no root part or Model_PUID is DBNull. Otherwise, for example
        /// with Model_PUID 42, it runs the cached query with 42 bound as the integer PUID parameter
        /// and returns the matching entity.
        /// </summary>
        private IImplModel LoadModel() {
            IImplModel impl;
            Object obj;
            IDictionaryObjectEx part;

            impl = (null);
            obj = (DBNull.Value);
            part = (GetRootPart(EntityCreateOption.ReadOnly));
            if (((IDictionaryObject) part) != null) {

                obj = (((IDictionaryObject)(IDictionaryObjectEx) part).Get("Model_PUID"));
            }
            if (!(DBNull.Value.Equals(obj))) {
                ISelectQuery query;

                query = (null);
                {
                    query = BuildModelQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);

                    if (impl == null) {

                        impl = (QueryEntity<IImplModel>((ISimpleTableReference)(object) query.TableReference, query, new IValueOperand[] {
                                StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(obj, QueryDataTypes.INTEGER, "Model_PUID"))}));
                    }
                }
            }
            // The deletion subscription is made even when impl is null.
            SubscribeToObjectDeleted(impl, this, OnModelDeleted);

            return impl;
        }

        protected override IDictionary<String, IDictionary<String, IList<String>>> GetPartToAttributePropertyPairsMap() {
            if (partToAttributePropertyPairsMap == null) {
                Dictionary<String, IList<String>> dictionary;

                // The capacity of 8 matches the eight columns added below.
                partToAttributePropertyPairsMap = (new Dictionary<string, IDictionary<string, IList<string>>>());
                dictionary = (new Dictionary<String, IList<String>>(8));
                dictionary.Add("Name_DN", new String[] {
                        "Name_DN"});
                dictionary.Add("PropertyType_VR", new String[] {
                        "PropertyType_VR"});
                dictionary.Add("PUID", new String[] {
                        "PUID"});
                dictionary.Add("IMP_LEVEL", new String[] {
                        "IMP_LEVEL"});
                dictionary.Add("WRK_ID", new String[] {
                        "WRK_ID"});
                dictionary.Add("COM_ID", new String[] {
                        "COM_ID"});
                dictionary.Add("WPK_ID", new String[] {
                        "WPK_ID"});
                dictionary.Add("Model_PUID", new String[] {
                        "Model_PUID"});
                partToAttributePropertyPairsMap.Add(String.Empty, dictionary);
            }

            return partToAttributePropertyPairsMap;
        }

        /// <summary>
        /// Builds a select of fourteen attributes (COM_ID, ATTRIBUTE_02 to ATTRIBUTE_13, and PUID)
        /// under alias "A", filtered by PUID equal to parameter 0, with no ordering.
        /// </summary>
        private static ISelectQuery BuildModelQuery(IModel metaModel, IStructuredQueryFactory queryFactory) {
            if (cachedModelQuery != null && (object) metaModel == (object) cachedMetaModel) {
                return cachedModelQuery;
            }
            IEntityDefinition entityDefinition;
            ISimpleTableReference reference;
            IAttributeExpression attributeExpression;

            entityDefinition = (metaModel.GetEntity("EAS_MODEL_PROPERTY"));
            reference = (queryFactory.CreateSimpleTableReference(entityDefinition, "A"));
            attributeExpression = (queryFactory.CreateAttributeExpression(false, false, new IOperand[] {
                    queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("COM_ID"), reference),
                    queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("ATTRIBUTE_02"), reference),
                    queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("ATTRIBUTE_03"), reference),
                    queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("ATTRIBUTE_04"), reference),
                    queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("ATTRIBUTE_05"), reference),
                    queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("ATTRIBUTE_06"), reference),
                    queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("ATTRIBUTE_07"), reference),
                    queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("ATTRIBUTE_08"), reference),
                    queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("ATTRIBUTE_09"), reference),
                    queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("ATTRIBUTE_10"), reference),
                    queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("ATTRIBUTE_11"), reference),
                    queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("ATTRIBUTE_12"), reference),
                    queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("ATTRIBUTE_13"), reference),
                    queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("PUID"), reference)}));
            // Parameter 0 is the slot that LoadModel fills with the value of Model_PUID.
            cachedModelQuery = (queryFactory.CreateSelectQuery(attributeExpression, reference, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("PUID"), reference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "Model_PUID", 0)), (IOrderSpecification[]) (null)));
            cachedMetaModel = (metaModel);

            return cachedModelQuery;
        }

        /// <summary>
        /// Clears the cached model only when the deleted part's state carries the InvalidByParent
        /// flag. deletedObject must be an IDictionaryObjectEx for the cast to succeed.
        /// </summary>
        private void OnReferencedObjectDeleted(Object deletedObject, EventArgs args) {
            IDictionaryObjectEx part;

            part = ((IDictionaryObjectEx) deletedObject);
            if (((part.State & ContextState.InvalidByParent) == ContextState.InvalidByParent)) {

                UncacheReferences(true);
            }
        }

        protected override void OnUncache() {

            base.OnUncache();
            // Dropping the model reference here means the next Model get reloads it from
            // Model_PUID.
            UncacheReferences(false);
        }

        protected override bool SetPartByName(string partName, IDictionaryObjectEx part) {

                // This type has no named parts besides the root, so every part name is rejected.
                return false;
        }

        internal void UncacheReferences(Boolean invalidatedByParent) {

            // After this, Model is loaded again through LoadModel on its next read.
            modelReference.Uncache();
        }

        /// <summary>
        /// implVersion is the copy being filled. The cloning rule for Model_PUID decides how Model
        /// is carried over, and only when this object has a model.
        /// </summary>
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, Object cloningContext, INuDataSource destinationDataSource) {
            ModelPropertySeabedImpl modelPropertyModelPropertyImpl;

            modelPropertyModelPropertyImpl = ((ModelPropertySeabedImpl)(object)implVersion);
            if (modelPropertyModelPropertyImpl == null) {

                return null;
            }
            if (Model != null) {
                ChasingTechnique technique;

                technique = (implVersion.GetCloningRule("Model_PUID", cloningContext));
                // Chaste: the visitor processes the model into the destination, and its result
                // becomes the copy's model.
                if (technique == ChasingTechnique.Chaste) {
                    {
                        modelPropertyModelPropertyImpl.Model = (IImplModel)(visitor.Execute(((ModelSeabedImpl) Model), destinationDataSource));
                    }
                }
                // Resolve: the assignment is deferred to the callback, which sets the copy's model
                // once the visitor resolves it.
                if (technique == ChasingTechnique.Resolve) {
                    {
                        visitor.Resolve(((ModelSeabedImpl) Model), destinationDataSource, obj => modelPropertyModelPropertyImpl.Model = ((ModelSeabedImpl) obj));
                    }
                }
                // NullRefer: the copy gets no model. Any other technique leaves the copy's Model
                // unchanged.
                if (technique == ChasingTechnique.NullRefer) {
                    {
                        modelPropertyModelPropertyImpl.Model = (null);
                    }
                }
            }

            return modelPropertyModelPropertyImpl;
        }

        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, String versionInfo, INuDataSource destinationDataSource) {
            ModelPropertySeabedImpl modelPropertyModelPropertyImpl;

            modelPropertyModelPropertyImpl = (null);
            {
                IDomainObject domainObject;

                // The new object is created through the facade accessor in the destination data
                // source, with no init values, and then unwrapped to its implementation.
                domainObject = ((ModelPropertyAccessor)(ModelPropertyAccessor) Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
                modelPropertyModelPropertyImpl = (ModelPropertySeabedImpl) Accessor.Host.Admin.ToImpl<IImplModelProperty>(domainObject);
            }
            // Without a source root part the new version is returned uncopied. Otherwise
            // VersionInfo_VI is set and the mapped columns except PUID are copied, so the new
            // version points at the same model by its raw PUID.
            if (GetRootPart(EntityCreateOption.ReadOnly) != null) {
                IDictionaryObjectEx part;

                part = (modelPropertyModelPropertyImpl.GetRootPart(EntityCreateOption.RegisterForUpdate));
                part.Set("VersionInfo_VI", versionInfo);
                part.Set("Name_DN", GetRootPart(EntityCreateOption.ReadOnly).Get("Name_DN"));
                part.Set("PropertyType_VR", GetRootPart(EntityCreateOption.ReadOnly).Get("PropertyType_VR"));
                part.Set("Model_PUID", GetRootPart(EntityCreateOption.ReadOnly).Get("Model_PUID"));
                part.Set("IMP_LEVEL", GetRootPart(EntityCreateOption.ReadOnly).Get("IMP_LEVEL"));
                part.Set("WRK_ID", GetRootPart(EntityCreateOption.ReadOnly).Get("WRK_ID"));
                part.Set("COM_ID", GetRootPart(EntityCreateOption.ReadOnly).Get("COM_ID"));
                part.Set("WPK_ID", GetRootPart(EntityCreateOption.ReadOnly).Get("WPK_ID"));
            }

            return modelPropertyModelPropertyImpl;
        }
    }
}
