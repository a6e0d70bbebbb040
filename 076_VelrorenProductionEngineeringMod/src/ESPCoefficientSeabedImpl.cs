/*
 * Represents an ESP coefficient stored in a dictionary-object root part. CoefficientType and
 * CoefficientValue are read from and written to columns of that part, and the link to catalog data
 * is kept as an integer guid in the "ESPCatalogData" column. That link is resolved lazily through
 * a select query that is compiled once per model and held in static fields, and the loaded object
 * is kept in a CacheReference. The cache is dropped when the linked object is deleted, when this
 * entity is uncached, or when the link is reassigned. Deletion first asks the accessor's removal
 * hook, and versioning copies selected raw columns into a new object while cloning rules decide
 * how the catalog link is carried over.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using System.Collections.Generic;

#pragma warning disable 1591

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [ExcludeFromCodeCoverage]
    public class ESPCoefficientSeabedImpl : ModelItemSeabedImpl, IImplESPCoefficient, System.IEquatable<IImplESPCoefficient>
    {
        public PumpCoefficientType CoefficientType
        {
            // Reads the stored text from the root part and turns it back into the enum by name
            // through EnumHelper.
            get { return ConvertToPumpCoefficientType( GetString(GetRootPart(EntityCreateOption.Mandatory), "CoefficientType") ); }
            // Stores the enum as its name text, so values round-trip through ConvertToString and
            // ConvertToPumpCoefficientType.
            set { PutString(GetRootPart(EntityCreateOption.Optional), "CoefficientType", ConvertToString(value), false, 64); }
        }

        public double CoefficientValue
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Mandatory), "CoefficientValue"); }
            set { PutDouble(GetRootPart(EntityCreateOption.Optional), "CoefficientValue", value, false); }
        }

        public override Type InterfaceType
        {
            get { return typeof(IImplESPCoefficient); }
        }

        public override IDataModelType RootModelType
        {
            get { return new StringDataModelType("ESPCoefficient"); }
        }

        /// <summary>
        /// Holds the resolved catalog data so repeated reads don't re-run the query; filled by
        /// GetCatalogData_cachemethod and cleared by InvalidateCachedESPCatalogData.
        /// </summary>
        private readonly CacheReference<IImplESPCatalogData> cachedCatalogData = new CacheReference<IImplESPCatalogData>();

        /// <summary>
        /// 	Value may be cached. No object exists if null.
        /// </summary>
        [Cached]
        public IImplESPCatalogData CatalogData
        {
            get
            {
                return cachedCatalogData.Get(GetCatalogData_cachemethod);
            }
            set
            {
                // Assigning null always runs the update, even when the link is already empty; a
                // non-null value only runs it when it differs from the current link.
                if (value == null || value != CatalogData)
                {
                    // The old value is captured before the cache is cleared so that it can still
                    // be notified after the column changes.
                    var oldValue = CatalogData;
                    // Registers for deletion of the new target so its removal later clears this
                    // cache through DelegateESPCoefficientSeabedImpl_CatalogData.
                    SubscribeToObjectDeleted(value, this, DelegateESPCoefficientSeabedImpl_CatalogData);
                    cachedCatalogData.Uncache();
                    IImplESPCatalogData implESPCatalogData = value;
                    // The guid is written only when the new value is good and has a root part; in
                    // every other case the column is set to null.
                    if (value != null && value.IsGood && ((ESPCatalogDataSeabedImpl)implESPCatalogData).GetRootPart(EntityCreateOption.Mandatory) != null)
                    {
                        // The foreign key is the integer "guid" column of the catalog data's own
                        // root part, which the compiled query later matches on.
                        PutColumn(GetRootPart(EntityCreateOption.Optional), "ESPCatalogData", ((ESPCatalogDataSeabedImpl)implESPCatalogData).GetRootPart(EntityCreateOption.Mandatory).GetInt("guid"));
                    }
                    else
                    {
                        PutColumn(GetRootPart(EntityCreateOption.Optional), "ESPCatalogData", null);
                    }
                    // Both the previous and the new catalog data drop their cached coefficient
                    // lists and raise a change, so each side of the relation re-reads it.
                    if ((ESPCatalogDataSeabedImpl)oldValue != null)
                    {
                        ((ESPCatalogDataSeabedImpl)oldValue).InvalidateCachedESPCoefficientCatalogData(false);
                        ((ESPCatalogDataSeabedImpl)oldValue).RaiseCollectionChanged("CatalogData");
                    }
                    if ((ESPCatalogDataSeabedImpl)implESPCatalogData != null)
                    {
                        ((ESPCatalogDataSeabedImpl)implESPCatalogData).InvalidateCachedESPCoefficientCatalogData(false);
                        ((ESPCatalogDataSeabedImpl)implESPCatalogData).RaiseCollectionChanged("CatalogData");
                    }
                    // Seeds the cache with the assigned object, so the next read returns it
                    // without querying.
                    cachedCatalogData.Update(value);
                }
            }
        }
        /// <summary>
        /// Returns null when there is no root part or the column holds DBNull; otherwise runs the
        /// compiled query with the stored guid as its parameter.
        /// </summary>
        private IImplESPCatalogData GetCatalogData_cachemethod()
        {
            IImplESPCatalogData result = null;
            object obj = DBNull.Value;
            IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.Mandatory);
            if (rootPart != null)
            {
                obj = ((IDictionaryObject)rootPart).Get("ESPCatalogData");
            }
            if (obj != DBNull.Value)
            {
                ISelectQuery val = null;
                val = compiledQuery_ESPCatalogData_0e23050b_7899_4c08_ab2d_d93810f56c99_LoadEntity(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                if (result == null)
                {
                    // The stored column value is bound as the INTEGER parameter "Parameter1",
                    // which the query compares with the catalog data's guid.
                    result = QueryEntity<IImplESPCatalogData>((ISimpleTableReference)((IQuery)val).TableReference, val, new IValueOperand[1] { AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(obj, QueryDataTypes.INTEGER, "Parameter1")) });
                }
            }
            // Subscribes even when the result is null, the same call the setter makes for a null
            // value.
            SubscribeToObjectDeleted(result, this, DelegateESPCoefficientSeabedImpl_CatalogData);
            return result;
        }

        /// <summary>
        /// Static handler that routes the event back to the instance that subscribed and passes the
        /// deleted object as the sender.
        /// </summary>
        private static void DelegateESPCoefficientSeabedImpl_CatalogData(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((ESPCoefficientSeabedImpl)e.TargetObject).ESPCoefficientSeabedImpl_CatalogData_Deleted(e.DeletedObject, null);
        }
        public static PumpCoefficientType ConvertToPumpCoefficientType(string originalValue)
        {
            return EnumHelper.FromString<PumpCoefficientType>(originalValue);
        }
        public static string ConvertToString(PumpCoefficientType originalValue)
        {
            return originalValue.ToString();
        }

        internal ESPCoefficientSeabedImpl(OdtCacheApi cacheApiInstance , AbstractImplAccessor accessor, INuDataSource dataSource , IDictionaryObject rootPart) : base(cacheApiInstance,accessor,dataSource,rootPart)
        {
        }
        internal ESPCoefficientSeabedImpl(OdtCacheApi cacheApiInstance , AbstractImplAccessor accessor , INuDataSource dataSource , object[] initValuePairs) : base(cacheApiInstance,accessor,dataSource,initValuePairs)
        {
        }

        /// <summary>
        /// The accessor's On_ImplRemoving hook can veto removal; only if it agrees does the base
        /// class check the cascade set.
        /// </summary>
        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> cascadeDeleteObjSet)
        {
            ESPCoefficientSeabedImplAccessor accessor = (ESPCoefficientSeabedImplAccessor)GetImplAccessor<IImplESPCoefficient>(DataSource);
            if (!accessor.On_ImplRemoving(this))
            {
                return false;
            }
            return base.CanDelete(cascadeDeleteObjSet);
        }
        /// <summary>
        /// Only clears the cached link when the sender's state has the Deleted flag set; other
        /// notifications leave the cache in place.
        /// </summary>
        private void ESPCoefficientSeabedImpl_CatalogData_Deleted(object sender, EventArgs e)
        {
            IDictionaryObjectEx iDictionaryObjectEx = (IDictionaryObjectEx)sender;
            if ((iDictionaryObjectEx.State & XnDictionaryState.Deleted) == XnDictionaryState.Deleted)
            {
                InvalidateCachedESPCatalogData(writeLastChange: true);
            }
        }
        /// <summary>
        /// A fresh cascade set is filled during CanDelete and then passed to the base delete, so
        /// the check must run first.
        /// </summary>
        internal override bool Delete()
        {
            DomainObjectCollection<AbstractDOGObject> cascadeDeleteObjSet = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            if (!CanDelete(cascadeDeleteObjSet))
            {
                return false;
            }
            return base.Delete(cascadeDeleteObjSet);
        }
        /// <summary>
        /// Explicit IEquatable implementation that falls back to the object-level Equals.
        /// </summary>
        bool IEquatable<IImplESPCoefficient>.Equals(IImplESPCoefficient other)
        {
            return Equals((object)other);
        }

        /// <summary>
        /// Built once and kept in a static field shared by every instance; the single root part is
        /// keyed by an empty string, and each property maps to the one attribute of the same name.
        /// </summary>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if(_partToAttrPropertyPairsMap_ == null)
            {
                _partToAttrPropertyPairsMap_ = new Dictionary<string , IDictionary<string , IList<string>>>();
                Dictionary<string , IList<string>> propertyMap = new Dictionary<string , IList<string>>(8);
                propertyMap.Add("CoefficientType" , new string[]{"CoefficientType"});
                propertyMap.Add("CoefficientValue" , new string[]{"CoefficientValue"});
                propertyMap.Add("guid" , new string[]{"guid"});
                propertyMap.Add("state" , new string[]{"state"});
                propertyMap.Add("update_time" , new string[]{"update_time"});
                propertyMap.Add("update_user_id" , new string[]{"update_user_id"});
                propertyMap.Add("create_time" , new string[]{"create_time"});
                propertyMap.Add("ESPCatalogData" , new string[]{"ESPCatalogData"});
                _partToAttrPropertyPairsMap_.Add("" , propertyMap);
            }
            return _partToAttrPropertyPairsMap_;
        }
        /// <summary>
        /// Runs the base uncache first, then drops the catalog link without writing a last-change
        /// entry.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
            InvalidateCachedESPCatalogData(writeLastChange: false);
        }
        /// <summary>
        /// Reuses the static query only while the same model instance is passed, compared by
        /// reference; a different model rebuilds it and replaces the stored model.
        /// </summary>
        private static ISelectQuery compiledQuery_ESPCatalogData_0e23050b_7899_4c08_ab2d_d93810f56c99_LoadEntity(IModel model , IStructuredQueryFactory queryFactory)
        {
            if((compiledQuery_ESPCatalogData != null) && ((object)model == (object)compiledQueryModel))
            {
                return compiledQuery_ESPCatalogData;
            }
            IEntityDefinition entityDefinition = model.GetEntity("ESPCatalogData");
            ISimpleTableReference val = queryFactory.CreateSimpleTableReference(entityDefinition , "ESPCatalogData");
            IAttributeExpression val2 = queryFactory.CreateAttributeExpression(false , false , new IOperand[1]{queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("guid") , val)});
            // The query selects the guid from ESPCatalogData where guid equals integer parameter
            // 0, named "Parameter1".
            compiledQuery_ESPCatalogData = queryFactory.CreateSelectQuery(val2 , (ITableReference)val , (IConditional)queryFactory.CreateBinaryPredicate((IOperand)queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("guid") , val) , PredicateOperator.EQUAL_TO , (IOperand)queryFactory.CreateParameterOperand(0 , QueryDataTypes.INTEGER , "Parameter1" , 0)) , (IOrderSpecification[])null);
            compiledQueryModel = model;
            return compiledQuery_ESPCatalogData;
        }
        private static IModel compiledQueryModel;
        private static IDictionary<string , IDictionary<string , IList<string>>> _partToAttrPropertyPairsMap_;
        private static ISelectQuery compiledQuery_ESPCatalogData;
        /// <summary>
        /// Accepts no named parts, because this entity only has a root part.
        /// </summary>
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            return false;
        }

        /// <summary>
        /// The writeLastChange flag is not used here; every call just clears the cached catalog
        /// data.
        /// </summary>
        internal void InvalidateCachedESPCatalogData(bool writeLastChange)
        {
            cachedCatalogData.Uncache();
        }

        /// <summary>
        ///     Updates the objects in the destination data source accroding to the cloning rule
        /// </summary>
        /// <param name="visitor">visitor used to process objects in the source data source.</param>
        /// <param name="implVersion">Implementation that will be updated with the version information.</param>
        /// <param name="cloningContext">Version reference context used in the cloning rules.</param>
        /// <param name="destinationDataSource">The destination where objects will be created, if needed.</param>
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            // Returns null when no target version is supplied; a target of another type makes the
            // cast throw.
            ESPCoefficientSeabedImpl targetItem = (ESPCoefficientSeabedImpl)implVersion;
            if(targetItem == null) { return null; }

            // When the source has no catalog data, the target's link is left unchanged.
            if (CatalogData != null) {
                ChasingTechnique cloningRule = implVersion.GetCloningRule("ESPCatalogData", cloningContext);

                // Clone: the visitor copies the catalog data into the destination data source and
                // the target links to that copy.
                if (cloningRule == ChasingTechnique.Clone)
                {
                    var related = (ESPCatalogDataSeabedImpl)CatalogData;
                    targetItem.CatalogData = (IImplESPCatalogData)visitor.Execute(related, destinationDataSource);
                }
                if(cloningRule == ChasingTechnique.Reference)
                {
                    var related = (ESPCatalogDataSeabedImpl)CatalogData;
                    // Reference: the target is linked to the catalog data in the destination
                    // through the callback, once the visitor resolves it.
                    visitor.Resolve(related, destinationDataSource, obj => { targetItem.CatalogData = (ESPCatalogDataSeabedImpl)obj; });
                }
                if (cloningRule == ChasingTechnique.Unmapped)
                {
                    // Unmapped: the target's link is cleared.
                    targetItem.CatalogData = null;
                }
            }
            return targetItem;
        }

        /// <summary>
        /// Creates a blank object in the destination through the facade accessor, then copies raw
        /// column values, not properties, from this root part.
        /// </summary>
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            ESPCoefficientSeabedImpl result = null;
            IDomainObject newValue = ((ESPCoefficientAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource , new object[0] , true);
            result = (ESPCoefficientSeabedImpl)Accessor.Host.Admin.ToImpl<IImplESPCoefficient>(newValue);
            // Without a source root part, the new object is returned with no copied values and no
            // versionInfo.
            if (GetRootPart(EntityCreateOption.Mandatory) != null)
            {
                IDictionaryObjectEx rootPart = result.GetRootPart(EntityCreateOption.Optional);
                rootPart.Set("versionInfo", versionInfo);
                // The ESPCatalogData column is not among the copied columns, so the new version
                // starts without a catalog link from this method.
                rootPart.Set("CoefficientType", GetRootPart(EntityCreateOption.Mandatory).Get("CoefficientType"));
                rootPart.Set("CoefficientValue", GetRootPart(EntityCreateOption.Mandatory).Get("CoefficientValue"));
                rootPart.Set("false_delete_flag", GetRootPart(EntityCreateOption.Mandatory).Get("false_delete_flag"));
                rootPart.Set("data_creation_date", GetRootPart(EntityCreateOption.Mandatory).Get("data_creation_date"));
                rootPart.Set("duplicated_from_guid", GetRootPart(EntityCreateOption.Mandatory).Get("duplicated_from_guid"));
                rootPart.Set("data_reception_method", GetRootPart(EntityCreateOption.Mandatory).Get("data_reception_method"));
                rootPart.Set("internal_comments", GetRootPart(EntityCreateOption.Mandatory).Get("internal_comments"));
            }

            return result;
        }
    }
}
#pragma warning restore 1591
