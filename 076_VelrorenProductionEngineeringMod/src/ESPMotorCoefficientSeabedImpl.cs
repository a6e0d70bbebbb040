/*
 * Implements a persisted motor coefficient record on top of a dictionary "root part". The scalar
 * values are read from the root part when it can be loaded and written to it after creating it if
 * needed. The catalog-data link is stored only as an integer id column. A statically cached select
 * query turns that id back into an object when the link is read. The resolved object is held in
 * catalogDataCache, which is cleared on uncache or when the linked object reports deletion. Clone
 * and version helpers copy this state into another instance in a destination data source.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Data;


// ===================================================================================================
// PERSISTENT CLASS: STANDARDDOMAIN.ESPMOTORCOEFFICIENT (root entity: DATAMODEL.Entity.ESPMotorCoefficient)
// ===================================================================================================
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;

    // ██████████████████   IMPLEMENTATION CLASS   ██████████████████
    [ExcludeFromCodeCoverage]
    public class ESPMotorCoefficientSeabedImpl : ModelItemSeabedImpl, IImplESPMotorCoefficient
    {
        /// <summary>
        /// Both constructors only forward to the base class: this one supplies initial name/value
        /// pairs, the other wraps an already existing root part.
        /// </summary>
        internal ESPMotorCoefficientSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            :
            base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal ESPMotorCoefficientSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            :
            base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        [CachedAttribute]
        public IImplESPMotorCatalogData ESPMotorCatalogData
        {
            get
            {
                // The cache is given LoadESPMotorCatalogData as its loader, so the id column is
                // resolved through the query only through that callback.
                return catalogDataCache.Get(LoadESPMotorCatalogData);
            }
            // Stores the linked catalog row's integer id key in this object's ESPMotorCatalogData
            // column, then notifies both the previous and the new catalog objects. Reassigning the
            // same non-null object returns at once; assigning null always runs and writes null to
            // the column.
            set
            {
                // SAME OBJECT IS PERSISTED - EXIT assignment function
                if (value != null && ReferenceEquals(value, this.ESPMotorCatalogData))
                    return;
                {
                    // The previous link must be read before catalogDataCache.Uncache below, or the
                    // getter could no longer return the object that is being replaced.
                    var oldValue = this.ESPMotorCatalogData;
                    // Registers for the new object's deletion so that CatalogDataDeleted can drop
                    // the cached reference; the loader subscribes the same way.
                    SubscribeToObjectDeleted(value, this, OnCatalogDataObjectDeleted);
                    catalogDataCache.Uncache();                    
                    // The direct cast means any implementation other than
                    // ESPMotorCatalogDataSeabedImpl throws InvalidCastException. A value that is
                    // not good, or that has no loadable root part, is stored as a null column just
                    // like a null assignment.
                    if (value != null && value.IsGood && ((ESPMotorCatalogDataSeabedImpl)value).GetRootPart(EntityCreateOption.Load) != null)
                    {
                        PutColumn(GetRootPart(EntityCreateOption.Create), PropertyNames.ESPMotorCatalogData, ((ESPMotorCatalogDataSeabedImpl)value).GetRootPart(EntityCreateOption.Load).GetInt(DefinedTerms.ESPMotorCatalogDataIdKey));
                    }
                    else
                    {
                        PutColumn(GetRootPart(EntityCreateOption.Create), PropertyNames.ESPMotorCatalogData, null);
                    }
					// The old and the new catalog objects are each uncached and raise a change for
					// their ESPMotorCoefficient collection, so both sides of the moved link
					// refresh.
					if (oldValue != null)	
                {
                    (oldValue as ESPMotorCatalogDataSeabedImpl).Uncache(false);
					(oldValue as ESPMotorCatalogDataSeabedImpl).RaiseCollectionChanged(PropertyNames.ESPMotorCoefficient);
				}
					if (value != null)	
						{
							(value as ESPMotorCatalogDataSeabedImpl).Uncache(false);
							(value as ESPMotorCatalogDataSeabedImpl).RaiseCollectionChanged(PropertyNames.ESPMotorCoefficient);
}
					// Filling the cache with the assigned value after the column is written lets
					// the next read skip the database query.
					catalogDataCache.Update(value);
                }


            }
        }


        //----------------------------------
        public override Type InterfaceType
        {
            get
            {
                return typeof(IImplESPMotorCoefficient);
            }
        }
        /// <summary>
        /// The getter loads the root part and the setter creates it if it is missing;
        /// CoefficientIndex, EFFValue and PFValue follow the same pattern, and the trailing false
        /// is passed unchanged to every Put call.
        /// </summary>
        [UnitMeasurement("Dimensionless")]
        public double AMPValue
        {
            get
            {
                return GetDouble(GetRootPart(EntityCreateOption.Load), PropertyNames.AMPValue);
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), PropertyNames.AMPValue, value, false);
            }
        }

        public int CoefficientIndex
        {
            get
            {
                return GetInt(GetRootPart(EntityCreateOption.Load), PropertyNames.CoefficientIndex);
            }
            set
            {
                PutInt(GetRootPart(EntityCreateOption.Create), PropertyNames.CoefficientIndex, value, false);
            }
        }
        [UnitMeasurement("Dimensionless")]
        public double EFFValue
        {
            get
            {
                return GetDouble(GetRootPart(EntityCreateOption.Load), PropertyNames.EFFValue);
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), PropertyNames.EFFValue, value, false);
            }
        }
        [UnitMeasurement("Dimensionless")]
        public double PFValue
        {
            get
            {
                return GetDouble(GetRootPart(EntityCreateOption.Load), PropertyNames.PFValue);
            }
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Create), PropertyNames.PFValue, value, false);
            }
        }

        #region MODEL TYPE SECTION
        /// <summary>
        /// A new StringDataModelType is built on every access rather than being cached.
        /// </summary>
        public override IDataModelType RootModelType
        {
            get
            {
                return new StringDataModelType(EntityNames.ESPMotorCoefficient);
            }
        }
        #endregion // of MODEL TYPE SECTION



        #region INITIALIZATION SECTION
        /// <summary>
        /// This map is static, so one instance is shared by every ESPMotorCoefficientSeabedImpl; it
        /// is built on the first call and reused afterwards.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap;
        // MAIN ROOT part name: Entity.ESPMotorCoefficient
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (partToAttributePropertyPairsMap == null)
            {
                partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
                // The capacity of 10 matches the ten entries added below.
                Dictionary<string, IList<string>> orm = new Dictionary<string, IList<string>>(10); // size according to the count of the attributes + framework elements + static stereotypes
                // The four scalar properties and the catalog id key map to attributes of the same
                // name.
                orm.Add(PropertyNames.CoefficientIndex, new string[] { PropertyNames.CoefficientIndex });
                orm.Add(PropertyNames.AMPValue, new string[] { PropertyNames.AMPValue });
                orm.Add(PropertyNames.PFValue, new string[] { PropertyNames.PFValue });
                orm.Add(PropertyNames.EFFValue, new string[] { PropertyNames.EFFValue });
                orm.Add(DefinedTerms.ESPMotorCatalogDataIdKey, new string[] { DefinedTerms.ESPMotorCatalogDataIdKey });
                // Relationship properties map to the datamodel's id terms instead, for example
                // Column maps to CoefficientMatrixColumnId.
                orm.Add(PropertyNames.mbCurveLine, new string[] { Datamodel.DefinedTerms.CurveLineId });
                orm.Add(PropertyNames.Curve, new string[] { Datamodel.DefinedTerms.CurveId });
                orm.Add(PropertyNames.Column, new string[] { Datamodel.DefinedTerms.CoefficientMatrixColumnId });
                orm.Add(PropertyNames.DomainOwnership, new string[] { Datamodel.DefinedTerms.ModelDomainTypeId });
                orm.Add(PropertyNames.ESPMotorCatalogData, new string[] { Datamodel.DefinedTerms.ESPMotorCatalogDataId });
                // The whole mapping lives under a single entry whose key is string.Empty, which
                // stands for the root part.
                partToAttributePropertyPairsMap.Add(string.Empty, orm);
            }
            return partToAttributePropertyPairsMap;
        }
        #endregion // of INITIALIZATION SECTION

        #region QUERY ENTITIES SECTION
        /// <summary>
        /// The query is cached together with the model it was built against, and both are static
        /// and shared by all instances.
        /// </summary>
        private static ISelectQuery catalogDataQuery;
        private static IModel catalogDataQueryModel;
        private static ISelectQuery GetCatalogDataQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            // The cached query is reused only for the same model instance; passing any other model
            // rebuilds the query and replaces both fields.
            if (catalogDataQuery != null && model == catalogDataQueryModel)
                return catalogDataQuery;
            IEntityDefinition catalogEntity = model.GetEntity(EntityNames.ESPMotorCatalogData);
            ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(catalogEntity, TableAliasNames.ESPMotorCatalogData);
            IAttributeExpression selectExpression = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(catalogEntity.GetAttribute(DefinedTerms.ESPMotorCatalogDataIdKey), tableReference));
            // The query selects the catalog id key from the catalog table where that key equals
            // integer parameter 0, named ESPMotorCatalogDataId; LoadESPMotorCatalogData supplies
            // the stored column value as that parameter.
            catalogDataQuery = queryFactory.CreateSelectQuery(selectExpression, tableReference, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(catalogEntity.GetAttribute(DefinedTerms.ESPMotorCatalogDataIdKey), tableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, QueryParameterNames.ESPMotorCatalogDataId, 0)), null);
            catalogDataQueryModel = model;
            return catalogDataQuery;
        }
        /// <summary>
        /// This cache is per instance, unlike the static query above.
        /// </summary>
        private CacheReference<IImplESPMotorCatalogData> catalogDataCache = new CacheReference<IImplESPMotorCatalogData>();
        #endregion // of QUERY ENTITIES SECTION

        #region JDO SECTION

        //SECTION: JDO FUNCTIONS

        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
        {
            // The type accessor can veto the deletion first; the base checks run only if the
            // accessor allows it.
            if (!((ESPMotorCoefficientSeabedImplAccessor)GetImplAccessor<IImplESPMotorCoefficient>(DataSource)).OnImplDeleting(this))
                return false;
            return base.CanDelete(objectsToDelete);
        }

        internal override bool Delete()
        {
            // A fresh collection is filled by CanDelete and then handed to base.Delete, so the
            // check and the deletion work on the same set of objects.
            var x = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            if (!CanDelete(x))
                return false;
            return base.Delete(x);
        }

        /// <summary>
        /// Typed equality defers to the object-level Equals override, so both paths give the same
        /// answer.
        /// </summary>
        bool IEquatable<IImplESPMotorCoefficient>.Equals(IImplESPMotorCoefficient other) { return this.Equals((object)other); }
        /// <summary>
        /// The handler is static and recovers the subscribing coefficient from e.TargetObject, then
        /// passes along the deleted catalog object.
        /// </summary>
        private static void OnCatalogDataObjectDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((ESPMotorCoefficientSeabedImpl)e.TargetObject).CatalogDataDeleted(e.DeletedObject, null);
        }
        private void CatalogDataDeleted(object targetObject, EventArgs e)
        {
            IDictionaryObjectEx redundantDObj = ((IDictionaryObjectEx)targetObject);
            // The cache is cleared only when the Deleted flag is set; any other state change
            // leaves the cached reference in place.
            if ((redundantDObj.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
                UncacheCatalogData(true);
        }
        /// <summary>
        /// When the root part is missing or the column holds DBNull, no query runs and null is
        /// returned. Otherwise the stored id is bound as an INTEGER value and the shared query
        /// fetches the catalog object.
        /// </summary>
        private IImplESPMotorCatalogData LoadESPMotorCatalogData()
        {
            IImplESPMotorCatalogData catalogData = null;
            object columnValue = DBNull.Value; var pDictObjColumn = GetRootPart(EntityCreateOption.Load);
            if (pDictObjColumn != null) columnValue = pDictObjColumn.Get(PropertyNames.ESPMotorCatalogData); if (columnValue != DBNull.Value)
            {
                ISelectQuery query = null; query = ESPMotorCoefficientSeabedImpl.GetCatalogDataQuery(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                // catalogData is still null at this point, so the query runs on every load that
                // reaches here.
                if (catalogData == null)
                    { catalogData = this.QueryEntity<IImplESPMotorCatalogData>(query.TableReference as ISimpleTableReference, query, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(columnValue, QueryDataTypes.INTEGER, QueryParameterNames.ESPMotorCatalogDataId)));
                }
            } SubscribeToObjectDeleted(catalogData, this, OnCatalogDataObjectDeleted);
            return catalogData;
        }
        /// <summary>
        /// The isDeleted flag does not change the behavior; deletion and a plain uncache both just
        /// empty the cache.
        /// </summary>
        internal void UncacheCatalogData(bool isDeleted)
        {
            catalogDataCache.Uncache();
        }
        protected override void OnUncache()
        {
            base.OnUncache();
            // The base uncache runs first, then the cached catalog reference is dropped so the
            // next read reloads it from the id column.
            UncacheCatalogData(false); }

        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            // Every part name is rejected, leaving the root part as the only part this type
            // accepts.
            return false;
        }
        #endregion // of JDO SECTION


        #region TOOL SUPPORT SECTION
            /// <summary>
            /// Only the catalog link is handled here, and only when this object has one. The
            /// cloning rule for ESPMotorCatalogDataId chooses the outcome: Forward assigns a
            /// visitor-made copy, Resolve assigns later through the callback, and Zero clears the
            /// link. Any other rule leaves the target's link unchanged.
            /// </summary>
            public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            ESPMotorCoefficientSeabedImpl implVersionESPMotorCoefficient = (ESPMotorCoefficientSeabedImpl)implVersion;
            // A null implVersion returns null; an implVersion of any other type fails at the cast
            // above instead.
            if (implVersionESPMotorCoefficient == null)
                return null;
            //Cloner struct
            if (this.ESPMotorCatalogData != null)
            {
                // The rule is looked up on implVersion, not on this object, using the
                // cloningContext supplied by the caller.
                ChasingTechnique ESPMotorCatalogData_chasingTechnique = implVersion.GetCloningRule.Invoke(Datamodel.DefinedTerms.ESPMotorCatalogDataId, cloningContext);
                if (ESPMotorCatalogData_chasingTechnique == ChasingTechnique.Forward)
                {
                    var orgObj = (ESPMotorCatalogDataSeabedImpl)this.ESPMotorCatalogData;
                    implVersionESPMotorCoefficient.ESPMotorCatalogData =(IImplESPMotorCatalogData)visitor.Execute(orgObj, destinationDataSource);
                }
                if (ESPMotorCatalogData_chasingTechnique == ChasingTechnique.Resolve)
                {
                    var orgObj = (ESPMotorCatalogDataSeabedImpl)this.ESPMotorCatalogData;
                    visitor.Resolve(orgObj, destinationDataSource, (obj) => { implVersionESPMotorCoefficient.ESPMotorCatalogData = (ESPMotorCatalogDataSeabedImpl)obj; });
                }
                if (ESPMotorCatalogData_chasingTechnique == ChasingTechnique.Zero)
                {
                    implVersionESPMotorCoefficient.ESPMotorCatalogData = null;
                }
            }
            return implVersionESPMotorCoefficient ;
        }

        /// <summary>
        /// A new facade is created in destinationDataSource and converted back to its
        /// implementation, so the new version is a separate object from this one.
        /// </summary>
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            ESPMotorCoefficientSeabedImpl newVersion = null;
            IDomainObject facade = ((ESPMotorCoefficientAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
            newVersion = (ESPMotorCoefficientSeabedImpl)Accessor.Host.Admin.ToImpl<IImplESPMotorCoefficient>(facade);
          
            // Without a loadable root part, the new version is returned with no copied values.
            // Otherwise it gets versionInfo plus nine attributes read straight from this root
            // part, several of which are not exposed as properties here.
            if (GetRootPart(EntityCreateOption.Load) != null)
            {
                IDictionaryObjectEx newPart = newVersion.GetRootPart(EntityCreateOption.Create);
                newPart.Set(Datamodel.Attributes.VersionInfo, versionInfo);
                newPart.Set(PropertyNames.AMPValue, GetRootPart(EntityCreateOption.Load).Get(PropertyNames.AMPValue));
                newPart.Set(PropertyNames.CoefficientIndex, GetRootPart(EntityCreateOption.Load).Get(PropertyNames.CoefficientIndex));
                newPart.Set(PropertyNames.EFFValue, GetRootPart(EntityCreateOption.Load).Get(PropertyNames.EFFValue));
                newPart.Set(PropertyNames.PFValue, GetRootPart(EntityCreateOption.Load).Get(PropertyNames.PFValue));
                newPart.Set(Datamodel.DefinedTerms.ESPMotorCoefficientssIsValid, GetRootPart(EntityCreateOption.Load).Get(Datamodel.DefinedTerms.ESPMotorCoefficientssIsValid));
                newPart.Set(Datamodel.Attributes.ColType, GetRootPart(EntityCreateOption.Load).Get(Datamodel.Attributes.ColType));
                newPart.Set(PropertyNames.Curve, GetRootPart(EntityCreateOption.Load).Get(PropertyNames.Curve));
                newPart.Set(PropertyNames.mbCurveLine, GetRootPart(EntityCreateOption.Load).Get(PropertyNames.mbCurveLine));
                newPart.Set(Datamodel.Attributes.ESPMotorCoefficientDataCnt, GetRootPart(EntityCreateOption.Load).Get(Datamodel.Attributes.ESPMotorCoefficientDataCnt));
            }
            return newVersion;
        }
        #endregion // of TOOL SUPPORT SECTION
    }
}
