/*
 * Links a flowline geothermal survey record to its Flowline and keeps that link in step with the
 * stored FLOWLINE__ITEM column of the root part. The Flowline getter loads through
 * _cachedFlowline, which runs QueryFlowline on a miss using a select query built once and shared
 * statically. The setter writes the column, tells the old and new flowlines to refresh their
 * survey collections, and subscribes to deletion so a deleted flowline drops the cache through the
 * two delete handlers. The rest covers deletion checks, the part-to-attribute map, cloning of the
 * Flowline link and copying root columns into a new version.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain {
    using Infrastructure.DictionaryCache;
    using Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Infrastructure.Data;
    using Infrastructure.Hosting;
    using Infrastructure.Toolkit;

    using Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;


#pragma warning disable 1591


    [ExcludeFromCodeCoverage]
    public partial class FlowlineGeothermalSurveySeabedImpl:
        GeothermalSurveySeabedImpl,
        IImplFlowlineGeothermalSurvey
    {
        // The query model this query is compiled for.
        private static Infrastructure.Toolkit.Query.IModel _cachedQueryModel;
        // A mapping between Key and Value part and attribute names
        private static IDictionary<string, IDictionary<string, IList<string>>> _partToAttributePropertyPairsMap;

        /// <summary>
        /// Shared by every instance; valid only while _cachedQueryModel still refers to the model
        /// it was built from.
        /// </summary>
        private static ISelectQuery _cachedFlowlineQuery;

        /// <summary>
        /// Per-instance cache of the linked flowline, filled lazily by QueryFlowline and cleared by
        /// InvalidateFlowlineGeothermalSurvey or the setter.
        /// </summary>
        private CacheReference<IImplFlowline> _cachedFlowline = new CacheReference<IImplFlowline>();

        // Default constructor for no data source constructor.
        internal FlowlineGeothermalSurveySeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor,
                           INuDataSource dataSource, object[] initValuePairs)
            :
                base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        // Constructor for internal use with pre-getted parts
        internal FlowlineGeothermalSurveySeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor,
                                  INuDataSource dataSource, IDictionaryObject rootPart)
            :
                base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        /// <summary>
        /// Returns the combination argument/value pair values for this type for creation.
        /// </summary>
        /// <value>The  argument/value pair values.</value>
        protected override object[] InitNameValuePairs
        {
            // Combines the base class's creation pairs with this type's own values, so a created
            // object carries the FlowlineGeothermalSurvey entity name.
            get { return CombineInitNameValuePairs(base.InitNameValuePairs, 1041, "FlowlineGeothermalSurvey"); }
        }

                
        /// <summary>
        /// Gets or sets the Flowline.
        /// </summary>
        [Cached]
        public IImplFlowline Flowline
        {
            // On a cache miss QueryFlowline runs once and its result is kept until the cache is
            // uncached.
            get { return _cachedFlowline.Get(QueryFlowline); }
            set
            {
                // A null value always passes, so assigning null repeats the write and
                // notifications even when no flowline is linked; a non-null value passes only when
                // it differs from the current one.
                if (value == null || (value != Flowline))
                {
                    // Read before the cache is cleared so the previous flowline can be notified
                    // below; this may itself trigger QueryFlowline.
                    IImplFlowline oldValue = Flowline;
                    // Registers for deletion of the new flowline so its removal later clears this
                    // object's cache.
                    SubscribeToObjectDeleted(value, this, NuObjectDeletedDispatchedHandler);
    	            // Cleared before the column write so no stale link is served while the stored
    	            // value changes.
    	            _cachedFlowline.Uncache();
                    // The flowline's OBJ_ID is stored only when it is good and its root part can
                    // be queried; otherwise the column is written as null. The root part is
                    // created if missing, so the write always has a target. Example: assigning a
                    // flowline whose OBJ_ID is 7 stores 7 in FLOWLINE__ITEM.
                    if (value != null && value.IsGood && ((FlowlineSeabedImpl)value).GetRootPart(EntityCreateOption.QueryIfNotLoaded) != null)
                        PutColumn(GetRootPart(EntityCreateOption.CreateIfNotLoaded), AllModelDictionaries.FLOWLINE__ITEM, ((FlowlineSeabedImpl)value).GetRootPart(EntityCreateOption.QueryIfNotLoaded).GetInt(ObjectHelperBase.OBJ_ID));
                    else
                        PutColumn(GetRootPart(EntityCreateOption.CreateIfNotLoaded), AllModelDictionaries.FLOWLINE__ITEM, null);
                    // The old and new flowlines each drop their cached survey list and raise a
                    // change event, so both sides of the link show the move.
                    if ((FlowlineSeabedImpl)oldValue != null)
                    {
                        ((FlowlineSeabedImpl)oldValue).UncacheFlowlineGeothermalSurveys(false);
                        ((FlowlineSeabedImpl)oldValue).RaiseCollectionChanged(PropertyName_FlowlineGeothermalSurvey);
                    }
                    // Same refresh for the newly linked flowline; skipped when the value is null.
                    if ((FlowlineSeabedImpl)value != null)
                    {
                        ((FlowlineSeabedImpl)value).UncacheFlowlineGeothermalSurveys(false);
                        ((FlowlineSeabedImpl)value).RaiseCollectionChanged(PropertyName_FlowlineGeothermalSurvey);
                    }
                    // Placed last so the cache ends up holding value, whatever was written to the
                    // column.
                    _cachedFlowline.Update(value);
                }
            }
        }

        /// <summary>
        /// <see cref="IDomainObjectImpl.InterfaceType"/>
        /// </summary>
        public override Type InterfaceType
        {
            // Reports the impl interface this object is exposed as.
            get { return typeof(IImplFlowlineGeothermalSurvey); }
        }

        /// <summary>
        /// <see cref="IDomainObjectImpl.RootModelType"/>
        /// </summary>
        public override IDataModelType RootModelType
        {
            // A new StringDataModelType is made on each call, always naming the
            // FlowlineGeothermalSurvey entity.
            get { return new StringDataModelType("FlowlineGeothermalSurvey"); }
        }

        /// <summary>
        /// Builds the select used by QueryFlowline, or returns the shared one when it was built
        /// from this same model instance. A different model instance makes it rebuild and replace
        /// both static fields.
        /// </summary>
        private static ISelectQuery GetCachedQueryModel(Infrastructure.Toolkit.Query.IModel queryModel,
                                                           IStructuredQueryFactory starfishQueryFactory)
        {
            // The model is compared by reference, not by content.
            if (_cachedFlowlineQuery != null && _cachedQueryModel == queryModel)
                return _cachedFlowlineQuery;

            // The entity is given the table alias "Root", which the select and its filter both
            // use.
            Infrastructure.Toolkit.Query.IEntityDefinition entity = queryModel.GetEntity("FlowlineGeothermalSurvey");

            ISimpleTableReference tableReference = starfishQueryFactory.CreateSimpleTableReference(entity, "Root");


            // Projects ten attributes of the entity, each read through the same Root table
            // reference.
            IAttributeExpression expression = starfishQueryFactory.CreateAttributeExpression(false, false,
                                                                       starfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("AdditionalDepth"), tableReference),
                                                                       starfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("FeatureType"), tableReference),
                                                                       starfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("Id"), tableReference),
                                                                       starfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("IntegrationTimeLap"), tableReference),
                                                                       starfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("MeasuredDepth"), tableReference),
                                                                       starfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("Name"), tableReference),
                                                                       starfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("Notes"), tableReference),
                                                                       starfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("CreationInfo"), tableReference),
                                                                       starfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("Project"), tableReference),
                                                                       starfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("ObjID"), tableReference));

            // The filter compares ObjID to integer parameter 0, so each run returns the row whose
            // ObjID matches the value given at query time.
            _cachedFlowlineQuery = starfishQueryFactory.CreateSelectQuery(expression,
                                                                          tableReference,
                                                                          starfishQueryFactory.CreateBinaryPredicate(
                                                                              starfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("ObjID"), tableReference),
                                                                              PredicateOperator.EQUAL_TO,
                                                                              starfishQueryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "ObjID", 0)),
                                                                          null );
            // Saved after the query is built, so the next call with this model finds a complete
            // cache entry.
            _cachedQueryModel = queryModel;
            return _cachedFlowlineQuery;
        }

        /// <summary>
        /// Runs when a subscribed flowline reports deletion; the cache is cleared only if the
        /// object's state has the ObjectDeleted bit set, which the mask test checks even when other
        /// state bits are also set.
        /// </summary>
        private void FlowlineGeothermalSurveyObjectDeletedHandler(object deletedObject, EventArgs e)
        {
            IDictionaryObjectEx nuDictionaryObject = (IDictionaryObjectEx) deletedObject;
            if ((nuDictionaryObject.State & ObjectState.ObjectDeleted) == ObjectState.ObjectDeleted)
                InvalidateFlowlineGeothermalSurvey(true);
        }

        /// <summary>
        /// The static dispatcher uses e.TargetObject to reach the instance that subscribed, so one
        /// static method serves every instance.
        /// </summary>
        private static void NuObjectDeletedDispatchedHandler(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((FlowlineGeothermalSurveySeabedImpl)e.TargetObject).FlowlineGeothermalSurveyObjectDeletedHandler(e.DeletedObject, null);
        }

        /// <summary>
        /// <see cref="DomainObjectImplBase.CanDelete"/>
        /// </summary>
        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToBeDeleted)
        {
            // The accessor can veto removal first; when it does, the base checks are never run.
            if (!((FlowlineGeothermalSurveySeabedImplAccessor)GetImplAccessor<IImplFlowlineGeothermalSurvey>(DataSource)).OnImplRemovingInternal(this))
                return false;

            // Call base to check for anything we may have missed
            return base.CanDelete(objectsToBeDeleted);
        }

        /// <summary>
        /// <see cref="AbstractDOGObject.Delete"/>
        /// </summary>
        internal override bool Delete()
        {
            // A fresh collection is passed through CanDelete and then to the deleting overload.
            DomainObjectCollection<AbstractDOGObject> objectsToBeDeleted = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();

            // Nothing is deleted when any check refuses; the call returns false.
            if (!CanDelete(objectsToBeDeleted))
                return false;

            return Delete(objectsToBeDeleted);
        }

        #region IEquatable<IImplFlowlineGeothermalSurvey> Members

        bool IEquatable<IImplFlowlineGeothermalSurvey>.Equals(IImplFlowlineGeothermalSurvey other)
        {
            // Routes typed equality to the object-level Equals, so both forms give the same
            // answer.
            return Equals((object)other);
        }


        #endregion
        /// <summary>
        /// Resolves the linked flowline from the stored column; returns null when the root part is
        /// not loaded and cannot be queried, or when the column holds DBNull.
        /// </summary>
        private IImplFlowline QueryFlowline()
        {
            IImplFlowline result = null;
            // DBNull stands for "no link", so a missing root part gives the same result as an
            // empty column.
            object id = DBNull.Value;
            IDictionaryObject columnsPart = (GetRootPart(EntityCreateOption.QueryIfNotLoaded));
            if (columnsPart != null)
                id = columnsPart.Get((AllModelDictionaries.FLOWLINE__ITEM));

            // Only a real id leads to a query; the id is passed as an INTEGER value named ObjID to
            // fill the filter parameter.
            if (id != DBNull.Value)
            {
                ISelectQuery query = null;
                {
                    // Uses the data source's meta model, so a change of model rebuilds the shared
                    // query.
                    query = GetCachedQueryModel(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                    result = QueryEntity<IImplFlowline>(
                        (ISimpleTableReference)query.TableReference,
                        query,
                        StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(id, QueryDataTypes.INTEGER, "ObjID")));
                }
            }

            // Record the dependency
            SubscribeToObjectDeleted(result, this, NuObjectDeletedDispatchedHandler);

            return result;
        }

        /// <summary>
        /// Builds the map once and then returns the same shared instance to every caller.
        /// </summary>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (_partToAttributePropertyPairsMap == null)
            {
                // Instantiates the storage for the mapping table.
                _partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();

                // Sized for the fourteen entries added below.
                Dictionary<string, IList<string>> partToProperty = new Dictionary<string, IList<string>>(14);

                partToProperty.Add(AllModelDictionaries.ADDITIONAL_DEPTH, new String[] { AllModelDictionaries.ADDITIONAL_DEPTH });
                partToProperty.Add(AllModelDictionaries.AVERAGE_DEPTH_OF_SENSORS, new String[] { AllModelDictionaries.AVERAGE_DEPTH_OF_SENSORS });
                partToProperty.Add(AllModelDictionaries.CONSIDER_PRESSURE_DROP, new String[] { AllModelDictionaries.CONSIDER_PRESSURE_DROP });
                partToProperty.Add(AllModelDictionaries.INSERT__START__DEPTH, new String[] { AllModelDictionaries.INSERT__START__DEPTH });
                partToProperty.Add(AllModelDictionaries.INSERTION_END_DEPTH, new String[] { AllModelDictionaries.INSERTION_END_DEPTH });
                partToProperty.Add(AllModelDictionaries.INSERTION_STEPS, new String[] { AllModelDictionaries.INSERTION_STEPS });
                partToProperty.Add(AllModelDictionaries.INTEGRATION_TIME_LAP, new String[] { AllModelDictionaries.INTEGRATION_TIME_LAP });
                partToProperty.Add(AllModelDictionaries.MEASURED__DEPTH, new String[] { AllModelDictionaries.MEASURED__DEPTH });
                partToProperty.Add(ObjectHelperBase.OBJ_ID, new String[] { ObjectHelperBase.OBJ_ID });
                // Unlike the other entries, the LAYOUT key maps to the DTS__CHANNELS property name
                // rather than to itself.
                partToProperty.Add(AllModelDictionaries.LAYOUT, new String[] { AllModelDictionaries.DTS__CHANNELS });
                partToProperty.Add(AllModelDictionaries.RADIAL_GAP_OF_THE_ANNULUS, new String[] { AllModelDictionaries.RADIAL_GAP_OF_THE_ANNULUS });
                partToProperty.Add(AllModelDictionaries.FEATURE_TYPE, new String[] { AllModelDictionaries.FEATURE_TYPE });
                partToProperty.Add(AllModelDictionaries.ID__ITEM, new String[] { AllModelDictionaries.ID__ITEM });
                partToProperty.Add(AllModelDictionaries.FLOWLINE__ITEM, new String[] { AllModelDictionaries.FLOWLINE__ITEM });

                // Adds the part attribute mapping for the null part
                _partToAttributePropertyPairsMap.Add(string.Empty, partToProperty);
            }

            return _partToAttributePropertyPairsMap;
        }

        /// <summary>
        /// After the base uncache, the flowline cache is cleared too, so a later get queries again.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
            InvalidateFlowlineGeothermalSurvey(false);
        }

        /// <summary>
        /// No part name is accepted here, since the map above holds columns only under the root
        /// part.
        /// </summary>
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            return false;
        }

        /// <summary>
        /// Clears only the cached flowline, whatever includingRootPart is; called from OnUncache
        /// and from the deletion handler.
        /// </summary>
        internal void InvalidateFlowlineGeothermalSurvey(bool includingRootPart)
        {
            _cachedFlowline.Uncache();
        }


                    /// <summary>
                    /// Copies the Flowline link onto the new version following the cloning rule
                    /// that implVersion gives for FLOWLINE__ITEM.
                    /// </summary>
                    public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
                    {
                        FlowlineGeothermalSurveySeabedImpl newImplVersion = (FlowlineGeothermalSurveySeabedImpl)implVersion;
                        // A null target version gives a null result and nothing is copied.
                        if (newImplVersion == null)
                            return null;

                        // Without a current flowline the new version's link is left as it is.
                        if (Flowline != null)
                        {
                            // Aggregate & Compose & Associate
                            ChasingTechnique cloningDirective = implVersion.GetCloningRule(AllModelDictionaries.FLOWLINE__ITEM, cloningContext);

                            // Try aggregate first, using reflection or not
                            if (cloningDirective == ChasingTechnique.AlwaysAggregateNoReflection)
                                newImplVersion.Flowline = (IImplFlowline)visitor.Execute((FlowlineSeabedImpl)Flowline, destinationDataSource);

                            // Try cloning/clone reference via reflection
                            if (cloningDirective == ChasingTechnique.CloneByReflection)
                                visitor.Resolve((FlowlineSeabedImpl)Flowline, destinationDataSource, delegate(IVersionableImpl obj) { newImplVersion.Flowline = (FlowlineSeabedImpl)obj; });

                            // NoCloning clears the link on the new version; any directive not
                            // tested above leaves it unchanged.
                            if (cloningDirective == ChasingTechnique.NoCloning)
                                newImplVersion.Flowline = null;
                        }
                        return newImplVersion;
                    }
             
         
        /// <summary>
        /// Creates a new survey in the destination data source through the facade accessor, then
        /// copies root columns into it.
        /// </summary>
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            FlowlineGeothermalSurveySeabedImpl newImpl = null;
            IDomainObject newItem = ((FlowlineGeothermalSurveyAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[] {}, true);
            // The facade object is turned back into its impl so its root part can be written.
            newImpl = (FlowlineGeothermalSurveySeabedImpl)Accessor.Host.Admin.ToImpl<IImplFlowlineGeothermalSurvey>(newItem);

            // When this object has no root part, the new item is returned with no copied columns.
            if (GetRootPart(EntityCreateOption.QueryIfNotLoaded) != null)
            {
                IDictionaryObjectEx newRootPart = newImpl.GetRootPart(EntityCreateOption.CreateIfNotLoaded);
                // CreationInfo takes versionInfo instead of this object's value; the thirteen
                // columns that follow are copied unchanged, and the Flowline link is not set here.
                newRootPart.Set(AllModelDictionaries.CREATION_INFO, versionInfo);
                newRootPart.Set(AllModelDictionaries.INSERTION_END_DEPTH, GetRootPart(EntityCreateOption.QueryIfNotLoaded).Get(AllModelDictionaries.INSERTION_END_DEPTH));
                newRootPart.Set(AllModelDictionaries.DTS__CHANNELS, GetRootPart(EntityCreateOption.QueryIfNotLoaded).Get(AllModelDictionaries.DTS__CHANNELS));
                newRootPart.Set(AllModelDictionaries.PROJECT, GetRootPart(EntityCreateOption.QueryIfNotLoaded).Get(AllModelDictionaries.PROJECT));
                newRootPart.Set(AllModelDictionaries.NOTES, GetRootPart(EntityCreateOption.QueryIfNotLoaded).Get(AllModelDictionaries.NOTES));
                newRootPart.Set(AllModelDictionaries.INTEGRATION_TIME_LAP, GetRootPart(EntityCreateOption.QueryIfNotLoaded).Get(AllModelDictionaries.INTEGRATION_TIME_LAP));
                newRootPart.Set(AllModelDictionaries.CONSIDER_PRESSURE_DROP, GetRootPart(EntityCreateOption.QueryIfNotLoaded).Get(AllModelDictionaries.CONSIDER_PRESSURE_DROP));
                newRootPart.Set(AllModelDictionaries.INSERTION_STEPS, GetRootPart(EntityCreateOption.QueryIfNotLoaded).Get(AllModelDictionaries.INSERTION_STEPS));
                newRootPart.Set(AllModelDictionaries.MEASURED__DEPTH, GetRootPart(EntityCreateOption.QueryIfNotLoaded).Get(AllModelDictionaries.MEASURED__DEPTH));
                newRootPart.Set(AllModelDictionaries.ADDITIONAL_DEPTH, GetRootPart(EntityCreateOption.QueryIfNotLoaded).Get(AllModelDictionaries.ADDITIONAL_DEPTH));
                newRootPart.Set(AllModelDictionaries.INSERT__START__DEPTH, GetRootPart(EntityCreateOption.QueryIfNotLoaded).Get(AllModelDictionaries.INSERT__START__DEPTH));
                newRootPart.Set(AllModelDictionaries.AVERAGE_DEPTH_OF_SENSORS, GetRootPart(EntityCreateOption.QueryIfNotLoaded).Get(AllModelDictionaries.AVERAGE_DEPTH_OF_SENSORS));
                newRootPart.Set(AllModelDictionaries.RADIAL_GAP_OF_THE_ANNULUS, GetRootPart(EntityCreateOption.QueryIfNotLoaded).Get(AllModelDictionaries.RADIAL_GAP_OF_THE_ANNULUS));
                newRootPart.Set(AllModelDictionaries.LAYOUT, GetRootPart(EntityCreateOption.QueryIfNotLoaded).Get(AllModelDictionaries.LAYOUT));
            }
            // Returns the new impl, even when no columns were copied.
            return newImpl;
        }
        
    }

#pragma warning restore 1591
}
