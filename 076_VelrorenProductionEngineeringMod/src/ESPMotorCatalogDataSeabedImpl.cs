namespace Velroren.Production.Engineering.Model.StandardDomain {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

    /// <summary>
    /// Implementation of model concept ESPMotorCatalogData.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class ESPMotorCatalogDataSeabedImpl : ModelItemSeabedImpl, IImplESPMotorCatalogData {
        private static IModel cachedQueryModel;

        private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap;

        private static ISelectQuery cachedMotorCoefficientsQuery;

        private CollectionCache<IImplESPMotorCoefficient> motorCoefficientsCache = new CollectionCache<IImplESPMotorCoefficient>();

        /// <summary>
        /// Initializes a new instance of the ESPMotorCatalogDataSeabedImpl class.
        /// </summary>
        /// <param name="cacheApiInstance">The object data manager this object belongs to.</param>
        /// <param name="accessor">Accessor used to interact with data model.</param>
        /// <param name="dataSource">The data source this object is to be instantiated in.</param>
        /// <param name="rootPart">Root part that describes the ESPMotorCatalogData.</param>
        internal ESPMotorCatalogDataSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) : base(cacheApiInstance, accessor, dataSource, rootPart) {
        }

        /// <summary>
        /// Initializes a new instance of the ESPMotorCatalogDataSeabedImpl class.
        /// This is the constructor that all DOG objects must have for creation purposes.
        /// </summary>
        /// <param name="cacheApiInstance">The object data manager this object belongs to.</param>
        /// <param name="accessor">Accessor used to interact with data model.</param>
        /// <param name="dataSource">The data source this object is to be instantiated in.</param>
        /// <param name="initValuePairs">Array containing attribute-value pairs used to initialize a newly created object.</param>
        internal ESPMotorCatalogDataSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, params object[] initValuePairs) : base(cacheApiInstance, accessor, dataSource, initValuePairs) {
        }

        /// <summary>
        /// Gets or sets the FloorEfficiency.
        /// </summary>
        [UnitMeasurement("Efficiency")]
        public double FloorEfficiency {
            get {
                return this.GetDouble(this.GetRootPart(), "FloorEfficiency");
            }

            set {
                this.PutDouble(this.GetRootPart(EntityCreateOption.Create), "FloorEfficiency", value, false);
            }
        }

        /// <summary>
        /// Gets or sets the FloorPowerFactor.
        /// </summary>
        [UnitMeasurement("Fraction")]
        public double FloorPowerFactor {
            get {
                return this.GetDouble(this.GetRootPart(), "FloorPowerFactor");
            }

            set {
                this.PutDouble(this.GetRootPart(EntityCreateOption.Create), "FloorPowerFactor", value, false);
            }
        }

        /// <summary>
        /// Interface type of implemented model item.
        /// Has to be implemented by subclasses.
        /// </summary>
        public override Type InterfaceType {
            get {
                return typeof(IImplESPMotorCatalogData);
            }
        }
        
        /// <summary>
        /// Gets or sets the Manufacturer.
        /// </summary>
        public string Manufacturer {
            get {
                return this.GetString(this.GetRootPart(), "Manufacturer");
            }

            set {
                this.PutString(this.GetRootPart(EntityCreateOption.Create), "Manufacturer", value, false, 255);
            }
        }

        /// <summary>
        /// Gets the MotorCoefficients.
        /// </summary>
        [Cached]
        public IDomainObjectCollection<IImplESPMotorCoefficient> MotorCoefficients {
            get {
                return this.motorCoefficientsCache.Get(this.OnCollectionReload0);
            }
        }
        
        /// <summary>
        /// Gets or sets the MotorName.
        /// </summary>
        public string MotorName {
            get {
                return this.GetString(this.GetRootPart(), "MotorName");
            }

            set {
                this.PutString(this.GetRootPart(EntityCreateOption.Create), "MotorName", value, false, 255);
            }
        }
        
        /// <summary>
        /// Gets or sets the NPAmperage.
        /// </summary>
        [UnitMeasurement("Electric_Current")]
        public double NPAmperage {
            get {
                return this.GetDouble(this.GetRootPart(), "NPAmperage");
            }

            set {
                this.PutDouble(this.GetRootPart(EntityCreateOption.Create), "NPAmperage", value, false);
            }
        }

        /// <summary>
        /// Gets or sets the NPPower.
        /// </summary>
        [UnitMeasurement("Power")]
        public double NPPower {
            get {
                return this.GetDouble(this.GetRootPart(), "NPPower");
            }

            set {
                this.PutDouble(this.GetRootPart(EntityCreateOption.Create), "NPPower", value, false);
            }
        }
        
        /// <summary>
        /// Gets or sets the NPVoltage.
        /// </summary>
        [UnitMeasurement("Electric_Potential")]
        public double NPVoltage {
            get {
                return this.GetDouble(this.GetRootPart(), "NPVoltage");
            }

            set {
                this.PutDouble(this.GetRootPart(EntityCreateOption.Create), "NPVoltage", value, false);
            }
        }

        /// <summary>
        /// Gets the RootModelType of this model item facade.
        /// The property is used to decide to which part of the repository this model item facade can be persisted.
        /// </summary>
        public override IDataModelType RootModelType {
            get {
                return new StringDataModelType("R_ESP_MOTORS");
            }
        }

        /// <summary>
        /// Method to be called when the event OnObjectDeleted0 happens.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="args">Event parameters.</param>
        private static void OnObjectDeleted0(object sender, ObjectDeletedDispatchedEventArgs args) {
            ((ESPMotorCatalogDataSeabedImpl)args.TargetObject).OnContainingObjectDeleted(args.DeletedObject, null);
        }
        
        /// <summary>
        /// Checks whether this object and its motor coefficients can be deleted and collects them for deletion.
        /// </summary>
        /// <param name="objectsToDelete">Collection receiving the objects to delete.</param>
        /// <returns>True, if the object can be deleted; otherwise false.</returns>
        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete) {
            if (!((ESPMotorCatalogDataSeabedImplAccessor)this.GetImplAccessor<IImplESPMotorCatalogData>(this.DataSource)).OnImplRemoving(this)) {
                return false;
            }

            var txn = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);
            if (this.motorCoefficientsCache.TrueForAll(this.OnCollectionReload0, impl => ((ESPMotorCoefficientSeabedImpl)impl).CanDelete(objectsToDelete))) {
                this.motorCoefficientsCache.ForEach(this.OnCollectionReload0, obj => {
                    txn.Lock(this.Accessor.Host.Admin.ToFacade(obj));
                    objectsToDelete.Add((AbstractDOGObject)obj);
                });
            } else {
                return false;
            }

            return base.CanDelete(objectsToDelete);
        }

        /// <summary>
        /// Deletes this object together with its dependent objects.
        /// </summary>
        /// <returns>True, if the object was deleted; otherwise false.</returns>
        internal override bool Delete() {
            DomainObjectCollection<AbstractDOGObject> objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();

            if (!this.CanDelete(objectsToDelete)) {
                return false;
            }

            return base.Delete(objectsToDelete);
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>true if the current object is equal to the other parameter; otherwise false.</returns>
        bool IEquatable<IImplESPMotorCatalogData>.Equals(IImplESPMotorCatalogData other) {
            return this.Equals((object)other);
        }
        
        /// <summary>
        /// Method to be called when the event OnCollectionReload0 happens.
        /// </summary>
        /// <returns>
        /// Domain hollow objects needed to hold the requested query results.
        /// </returns>
        private DomainObjectCollection<IImplESPMotorCoefficient> OnCollectionReload0() {
            DomainObjectCollection<IImplESPMotorCoefficient> concepts;
            IDictionaryObjectEx part = this.GetRootPart();
            object objectID = DBNull.Value;
            if (part != null) {
                objectID = part.GetInt("ESPMotorID");
            }
            
            if (DBNull.Value.Equals(objectID)) {
                concepts = null;
            } else {
                ISelectQuery query = ESPMotorCatalogDataSeabedImpl.GetMotorCoefficientsQuery(this.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                bool nonEmptyOnly = !part.IsNew;
                concepts = this.QueryEntities<IImplESPMotorCoefficient>((ISimpleTableReference)query.TableReference, query, nonEmptyOnly, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)objectID, QueryDataTypes.INTEGER, "MotorCoefficients")));
                concepts.CacheState = CollectionCacheState.NotCached;
            }

            this.SubscribeToObjectDeleted(concepts, this, ESPMotorCatalogDataSeabedImpl.OnObjectDeleted0);
            return concepts;
        }

        /// <summary>
        /// Gets the part-to-attribute/property-link mapping.
        /// </summary>
        /// <returns>
        /// A dictionary containing the part-to-attribute/property mapping for all parts and attributes.
        /// </returns>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap() {
            if (partToAttributePropertyPairsMap == null) {
                partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
                Dictionary<string, IList<string>> dictionary1 = new Dictionary<string, IList<string>>(12);
                dictionary1.Add("Manufacturer", new string[] {"Manufacturer"});
                dictionary1.Add("MotorName", new string[] {"MotorName"});
                dictionary1.Add("NPPower", new string[] {"NPPower"});
                dictionary1.Add("NPVoltage", new string[] {"NPVoltage"});
                dictionary1.Add("NPAmperage", new string[] {"NPAmperage"});
                dictionary1.Add("FloorEfficiency", new string[] {"FloorEfficiency"});
                dictionary1.Add("FloorPowerFactor", new string[] {"FloorPowerFactor"});
                dictionary1.Add("ESPMotorID", new string[] {"ESPMotorID"});
                dictionary1.Add("AMS_ID", new string[] {"Identity"});
                dictionary1.Add("GUID", new string[] {"Guid"});
                dictionary1.Add("PCKey", new string[] {"PCKey"});
                dictionary1.Add("LMD", new string[] {"LMD"});
                partToAttributePropertyPairsMap.Add(string.Empty, dictionary1);
            }

            return partToAttributePropertyPairsMap;
        }
        
        /// <summary>
        /// Uncaches the data of this object.
        /// </summary>
        protected override void OnUncache() {
            base.OnUncache();
            this.Uncache(false);
        }
        
        /// <summary>
        /// Builds the query for the motor coefficients, reusing the cached one while the model is unchanged.
        /// </summary>
        /// <returns>
        /// A structured query for all concepts being identified by given IModel
        /// </returns>
        private static ISelectQuery GetMotorCoefficientsQuery(IModel model, IStructuredQueryFactory queryFactory) {
            if (cachedMotorCoefficientsQuery != null && model == cachedQueryModel) {
                return cachedMotorCoefficientsQuery;
            }
            
            IEntityDefinition entity = model.GetEntity("MotorCoefficients");
            ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, "T14");
            IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute("LMD"), tableReference), queryFactory.CreateAttributeOperand(entity.GetAttribute("ESPMotorID"), tableReference));
            cachedMotorCoefficientsQuery = queryFactory.CreateSelectQuery(attributes, (ITableReference)tableReference, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("ESPMotorID"), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "MotorCoefficients", 0)), (IOrderSpecification[])null);
            cachedQueryModel = model;
            return cachedMotorCoefficientsQuery;
        }
        
        /// <summary>
        /// Uncaches the collections when the containing object was force-deleted.
        /// </summary>
        /// <param name="sender">The deleted part.</param>
        /// <param name="e">Event data.</param>
        private void OnContainingObjectDeleted(object sender, EventArgs e) {
            IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
            if ((part.State & ItemState.ForceDelete) == ItemState.ForceDelete) {
                this.Uncache(true);
            }
        }
        
        /// <summary>
        /// Sets a part by its name.
        /// </summary>
        /// <param name="partName">Name of the table part.</param>
        /// <param name="part">The part.</param>
        /// <returns>
        /// Always false.
        /// </returns>
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part) {
            return false;
        }
        
        /// <summary>
        /// Uncaches all collections.
        /// </summary>
        internal void Uncache(bool forceDeleteCollection) {
            this.motorCoefficientsCache.Uncache();
        }

        /// <summary>
        /// Executes the passed IDomainObjectImplVisitor on this object.
        /// This results in an invocation of the relevantVisit method on the visitor,
        /// depending on the object type.
        /// </summary>
        /// <param name="visitor">The visitor to execute.</param>
        /// <param name="implVersion">the version of the implementation the visit will be made on (null if not versioned).</param>
        /// <returns>
        /// The instance the visitor was applied on.
        /// </returns>
        /// <remarks>
        /// To maintain the pattern the following constructs are not allowed:
        /// - Calling base.ExecuteOnDomainObjectFields()
        /// - further dispatching to other objects than the <paramref name="visitor"/>
        /// </remarks>
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource) {
            ESPMotorCatalogDataSeabedImpl valueTypedImpl = (ESPMotorCatalogDataSeabedImpl) implVersion;
            if (valueTypedImpl == null) {
                return null;
            }

            if (this.MotorCoefficients != null) {
                ChasingTechnique rule = implVersion.GetCloningRule("OBJECT_LEVEL", cloningContext);
                if (rule == ChasingTechnique.Deep) {
                    var orderedCoefficients = this.MotorCoefficients
                        .OrderBy(x => x.Id);
                    foreach (ESPMotorCoefficientSeabedImpl currentItem in orderedCoefficients) {
                        visitor.Execute(currentItem, destinationDataSource);
                    }
                }
            }

            return valueTypedImpl;
        }
        
        /// <summary>
        /// Creates a new version of the item being versioned.
        /// </summary>
        /// <param name="visitor">Create new version, copy non-related attributes.</param>
        /// <returns>Versioned object.</returns>
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource) {
            ESPMotorCatalogDataSeabedImpl target = null;
            IDomainObject resultDomainObject = ((ESPMotorCatalogDataAccessor)this.Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
            target = (ESPMotorCatalogDataSeabedImpl)this.Accessor.Host.Admin.ToImpl<IImplESPMotorCatalogData>(resultDomainObject);
            IDictionaryObject sourcePart = this.GetRootPart();
            if (sourcePart != null) {
                IDictionaryObjectEx targetPart = target.GetRootPart(EntityCreateOption.Create);
                targetPart.Set("VersionComment", versionInfo);
                targetPart.Set("ESPMotorID", sourcePart.Get("ESPMotorID"));
                targetPart.Set("Manufacturer", sourcePart.Get("Manufacturer"));
                targetPart.Set("MotorName", sourcePart.Get("MotorName"));
                targetPart.Set("NPPower", sourcePart.Get("NPPower"));
                targetPart.Set("NPVoltage", sourcePart.Get("NPVoltage"));
                targetPart.Set("NPAmperage", sourcePart.Get("NPAmperage"));
                targetPart.Set("FloorEfficiency", sourcePart.Get("FloorEfficiency"));
                targetPart.Set("FloorPowerFactor", sourcePart.Get("FloorPowerFactor"));
                targetPart.Set("AMS_ID", sourcePart.Get("AMS_ID"));
                targetPart.Set("GUID", sourcePart.Get("GUID"));
                targetPart.Set("PCKey", sourcePart.Get("PCKey"));
                targetPart.Set("LMD", sourcePart.Get("LMD"));
            }

            return target;
        }
        
        /// <summary>
        /// Updates future version predecessors of the owned collection MotorCoefficients.
        /// </summary>
        public virtual void UpdateMotorCoefficientsCache(IEnumerable<IImplESPMotorCoefficient> collection) {
            base.UpdateCollectionCache(this.motorCoefficientsCache, collection, new ObjectDeletedDispatchedHandler(ESPMotorCatalogDataSeabedImpl.OnObjectDeleted0));
        }
    }
}
