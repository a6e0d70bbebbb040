/*
 * Implements the stored object behind one row of the gis_layer_property entity, reading and
 * writing its columns through a root part dictionary that the base class NamedItemSeabedImpl
 * supplies. Two scalar properties convert column values, and four relationships (Model and three
 * layer objects) share one path: the getter asks a CacheReference, which on a miss calls a fetch
 * method that reads a foreign-key column and runs a select query. That query is built once per
 * metamodel and kept in static fields shared by every instance. Setters write the foreign key,
 * refill the cache and subscribe to the target's deletion, so deleting the target clears the
 * cache. The remaining overrides cover delete checks, uncaching, the column-to-property map and
 * copying into new versions.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Newtonsoft.Json;
    using Velroren.Production.Common;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    /// <summary>
    /// Domain Object Impl class
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class GISLayerPropertySeabedImpl : NamedItemSeabedImpl, IImplGISLayerProperty, IEquatable<IImplGISLayerProperty>
    {
        /// <summary>
        /// The model the cached relationship queries were built for.
        /// </summary>
        private static IModel query_modelIdentifierForRelationships;

        /// <summary>
        /// The mapping of part name to attribute name to property name.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> m_partAttributePropertyMap;

        /// <summary>
        /// Cached query of the Model relationship.
        /// </summary>
        private static ISelectQuery query_selectQueryOfRelationship_GISLayerProperty_fkr_model_gis_layer_property;

        /// <summary>
        /// Cached query of the GISShapeFileLayerProperty relationship.
        /// </summary>
        private static ISelectQuery query_selectQueryOfRelationship_GISLayerProperty_fkr_gis_shapefile_layer_property_gis_layer_property;

        /// <summary>
        /// Cached query of the GISWMSLayerProperty relationship.
        /// </summary>
        private static ISelectQuery query_selectQueryOfRelationship_GISLayerProperty_fkr_gis_wms_layer_property_gis_layer_property;

        /// <summary>
        /// Cached query of the GISArcGISLayerProperty relationship.
        /// </summary>
        private static ISelectQuery query_selectQueryOfRelationship_GISLayerProperty_fkr_gis_arcgis_layer_property_gis_layer_property;

        /// <summary>
        /// Cached related GISArcGISLayerProperty.
        /// </summary>
        private CacheReference<IImplGISArcGISLayerProperty> m_relationshipOfGISLayerProperty_GISArcGISLayerProperty = new CacheReference<IImplGISArcGISLayerProperty>();

        /// <summary>
        /// Cached related GISShapeFileLayerProperty.
        /// </summary>
        private CacheReference<IImplGISShapeFileLayerProperty> m_relationshipOfGISLayerProperty_GISShapeFileLayerProperty = new CacheReference<IImplGISShapeFileLayerProperty>();

        /// <summary>
        /// Cached related GISWMSLayerProperty.
        /// </summary>
        private CacheReference<IImplGISWMSLayerProperty> m_relationshipOfGISLayerProperty_GISWMSLayerProperty = new CacheReference<IImplGISWMSLayerProperty>();

        /// <summary>
        /// Cached related Model.
        /// </summary>
        private CacheReference<IImplModel> m_relationshipOfGISLayerProperty_Model = new CacheReference<IImplModel>();

        /// <summary>
        /// Initializes a new instance of the GISLayerPropertySeabedImpl class.
        /// </summary>
        /// <param name="cacheApiInstance">
        /// The ODT API Instance
        /// </param>
        /// <param name="accessor">
        /// The accessor for ODT
        /// </param>
        /// <param name="dataSource">
        /// Related Data source information
        /// </param>
        /// <param name="initValuePairs">
        /// The data of this object.
        /// </param>
        internal GISLayerPropertySeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        /// <summary>
        /// Initializes a new instance of the GISLayerPropertySeabedImpl class.
        /// </summary>
        /// <param name="cacheApiInstance">
        /// The ODT API Instance
        /// </param>
        /// <param name="accessor">
        /// The accessor for ODT
        /// </param>
        /// <param name="dataSource">
        /// Related Data source information
        /// </param>
        /// <param name="rootPart">
        /// Root part of this domain object
        /// </param>
        internal GISLayerPropertySeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        /// <summary>
        /// Gets the implementation interface type.
        /// </summary>
        public override Type InterfaceType
        {
            // This is the implementation interface for this object; the same interface is the
            // generic argument to GetImplAccessor in CanDelete and to ToImpl in MakeNewVersion.
            get { return typeof(IImplGISLayerProperty); }
        }

        /// <DO_NOT_REMOVE>
        /// prt_Root Property "The displayOrder property is aimed to display all the GIS layers of a model in a certain order."
        /// </DO_NOT_REMOVE>
        public int DisplayOrder
        {
            // Getters in this class ask for the root part with EntityCreateOption.Erroneous and
            // setters use EntityCreateOption.Create; the fetch methods below test the Erroneous
            // result for null, so that result can be absent.
            get 
            {
                // The result is held as object because GetInt returns it boxed; the value comes
                // from the display_order column of the root part.
                object columnValueAsObject = this.GetInt(this.GetRootPart(EntityCreateOption.Erroneous), "display_order");
                // The value is unboxed straight to int, and unboxing throws if it is null or boxes
                // another type, so this getter relies on GetInt yielding a boxed int.
                return (int)columnValueAsObject;
            }

            // The setter writes the value as given, and this class adds no range check, so zero
            // and negative orders are stored like any other.
            set
            {
                // The trailing false goes unchanged to PutInt, the same argument the IsVisible
                // setter passes.
                this.PutInt(this.GetRootPart(EntityCreateOption.Create), "display_order", value, false);
            }
        }

        /// <DO_NOT_REMOVE>
        /// fkr Relationship
        /// </DO_NOT_REMOVE>
        [Cached]
        public IImplGISArcGISLayerProperty GISArcGISLayerProperty
        {
            get 
            {
                // On a cache hit the stored reference is returned at once; on a miss
                // CacheReference calls fetchRelated_GISArcGISLayerProperty, so the first read
                // after any uncache can run a query against the data source.
                return m_relationshipOfGISLayerProperty_GISArcGISLayerProperty.Get(fetchRelated_GISArcGISLayerProperty);
            }

            // The setter keeps three things in step: the foreign-key column, the cached reference
            // and the deletion subscription.
            set
            {
                // Assigning null always goes through, even when the relationship is already empty,
                // so the column is rewritten to null; a non-null value goes through only when it
                // is a different reference from the current target, and reading the current target
                // can itself trigger a fetch.
                if (value == null || (object)value != this.GISArcGISLayerProperty)
                {
                    IImplGISArcGISLayerProperty oldValue = this.GISArcGISLayerProperty;
                    // The new target is subscribed to deletion through the static dispatcher,
                    // which sends the event back to this instance. The subscription happens for
                    // null as well, just as the fetch method subscribes whatever it returns.
                    SubscribeToObjectDeleted(value, this, onRelatedObjectOfGISLayerProperty_GISArcGISLayerPropertyDeletedDispatched);
                    // The cache is emptied before the foreign key changes and refilled with value
                    // afterwards, so no getter call in between can return the old target from the
                    // cache.
                    m_relationshipOfGISLayerProperty_GISArcGISLayerProperty.Uncache();
                    // The foreign key receives an id only when the target is non-null, reports
                    // IsGood and has a root part. The cast to GISArcGISLayerPropertySeabedImpl
                    // throws InvalidCastException for any other implementation of the interface.
                    if (value != null && value.IsGood && ((GISArcGISLayerPropertySeabedImpl)value).GetRootPart(EntityCreateOption.Erroneous) != null)
                    {
                        // The target's id is read from its root part as an integer and stored in
                        // fkr_gis_arcgis_layer_property_gis_layer_property on this object's root
                        // part.
                        this.PutColumn(this.GetRootPart(EntityCreateOption.Create), "fkr_gis_arcgis_layer_property_gis_layer_property", ((GISArcGISLayerPropertySeabedImpl)value).GetRootPart(EntityCreateOption.Erroneous).GetInt("id"));
                        
                    }
                    else
                    {
                        // A null value, a target that is not IsGood, or a target without a root
                        // part all leave the foreign key as null.
                        this.PutColumn(this.GetRootPart(EntityCreateOption.Create), "fkr_gis_arcgis_layer_property_gis_layer_property", null);
                    }

                    // The cache is set to value itself, even when the column was just written null
                    // for a target that is not IsGood, so the getter returns value until the next
                    // uncache.
                    m_relationshipOfGISLayerProperty_GISArcGISLayerProperty.Update(value);
                }
            }
        }

        /// <summary>
        /// Local Member - hide implementation
        /// </summary>
        private IImplGISArcGISLayerProperty fetchRelated_GISArcGISLayerProperty()
        {
            // The result stays null when there is no root part or when the foreign key holds
            // DBNull.
            IImplGISArcGISLayerProperty returnTarget = null;
            
            // Starting from DBNull.Value lets a missing root part take the same path as an empty
            // foreign-key column.
            object columnValueAsObject = DBNull.Value;
            IDictionaryObjectEx rootPart = this.GetRootPart(EntityCreateOption.Erroneous);
            
            if (rootPart != null)
            {
                // The raw column value, still boxed, is what later becomes the query parameter.
                columnValueAsObject = rootPart.Get("fkr_gis_arcgis_layer_property_gis_layer_property");
            }

            // The comparison is by reference against the DBNull.Value singleton, so any other
            // value, a plain null from Get included, goes on to the query.
            if (columnValueAsObject != DBNull.Value)
            {
                // call query factory
                ISelectQuery sq = null;
                // The query comes from the static cache and is rebuilt only if none exists yet or
                // the metamodel differs from the one recorded when it was last built.
                ISelectQuery query_relationship_GISLayerProperty_GISArcGISLayerProperty = CreateQueryOfRelationship_GISLayerProperty_fkr_gis_arcgis_layer_property_gis_layer_property(this.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                sq = query_relationship_GISLayerProperty_GISArcGISLayerProperty;
            
                if (returnTarget == null)
                {
                    // The foreign-key value is wrapped as an INTEGER data value named id and fills
                    // parameter 0 of the query predicate. The cast to ISimpleTableReference holds
                    // because the query factory method builds its table reference with
                    // CreateSimpleTableReference.
                    returnTarget = QueryEntity<IImplGISArcGISLayerProperty>((ISimpleTableReference)sq.TableReference, sq, new IValueOperand[] { AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(columnValueAsObject, QueryDataTypes.INTEGER, "id"))});
                }
            }
            
            // Always Subscribe this target for object delete
            SubscribeToObjectDeleted(returnTarget, this, onRelatedObjectOfGISLayerProperty_GISArcGISLayerPropertyDeletedDispatched);
            // Whatever is returned here, null included, is the value CacheReference keeps for
            // later getter calls.
            return returnTarget;
        }


        /// <DO_NOT_REMOVE>
        /// fkr Relationship
        /// </DO_NOT_REMOVE>
        [Cached]
        public IImplGISShapeFileLayerProperty GISShapeFileLayerProperty
        {
            get 
            {
                // This works like the ArcGIS relationship; a miss calls
                // fetchRelated_GISShapeFileLayerProperty.
                return m_relationshipOfGISLayerProperty_GISShapeFileLayerProperty.Get(fetchRelated_GISShapeFileLayerProperty);
            }

            set
            {
                // As in the ArcGIS setter, null always passes, and a non-null value passes only if
                // it is a different reference from the current target.
                if (value == null || (object)value != this.GISShapeFileLayerProperty)
                {
                    IImplGISShapeFileLayerProperty oldValue = this.GISShapeFileLayerProperty;
                    // Subscribing before the write means a later deletion of this target clears
                    // this object's shapefile cache through the shapefile dispatcher.
                    SubscribeToObjectDeleted(value, this, onRelatedObjectOfGISLayerProperty_GISShapeFileLayerPropertyDeletedDispatched);
                    m_relationshipOfGISLayerProperty_GISShapeFileLayerProperty.Uncache();
                    // The cast to GISShapeFileLayerPropertySeabedImpl throws for any other
                    // implementation of the interface; the id is taken only from a target that is
                    // non-null, IsGood and has a root part.
                    if (value != null && value.IsGood && ((GISShapeFileLayerPropertySeabedImpl)value).GetRootPart(EntityCreateOption.Erroneous) != null)
                    {
                        this.PutColumn(this.GetRootPart(EntityCreateOption.Create), "fkr_gis_shapefile_layer_property_gis_layer_property", ((GISShapeFileLayerPropertySeabedImpl)value).GetRootPart(EntityCreateOption.Erroneous).GetInt("id"));
                        
                    }
                    else
                    {
                        // The shapefile foreign key is cleared for null or unusable targets.
                        this.PutColumn(this.GetRootPart(EntityCreateOption.Create), "fkr_gis_shapefile_layer_property_gis_layer_property", null);
                    }

                    // The cache is refilled with value so the next read needs no query.
                    m_relationshipOfGISLayerProperty_GISShapeFileLayerProperty.Update(value);
                }
            }
        }

        /// <summary>
        /// Local Member - hide implementation
        /// </summary>
        private IImplGISShapeFileLayerProperty fetchRelated_GISShapeFileLayerProperty()
        {
            IImplGISShapeFileLayerProperty returnTarget = null;
            
            object columnValueAsObject = DBNull.Value;
            IDictionaryObjectEx rootPart = this.GetRootPart(EntityCreateOption.Erroneous);
            
            if (rootPart != null)
            {
                // The value is read from fkr_gis_shapefile_layer_property_gis_layer_property;
                // without a root part it stays DBNull and no query runs.
                columnValueAsObject = rootPart.Get("fkr_gis_shapefile_layer_property_gis_layer_property");
            }

            if (columnValueAsObject != DBNull.Value)
            {
                // call query factory
                ISelectQuery sq = null;
                // This call shares the static model marker with the other three query factories,
                // so it rebuilds only when its own cached query is missing or the recorded model
                // differs.
                ISelectQuery query_relationship_GISLayerProperty_GISShapeFileLayerProperty = CreateQueryOfRelationship_GISLayerProperty_fkr_gis_shapefile_layer_property_gis_layer_property(this.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                sq = query_relationship_GISLayerProperty_GISShapeFileLayerProperty;
            
                if (returnTarget == null)
                {
                    // The foreign key fills parameter 0 as an INTEGER operand named id, as in the
                    // ArcGIS fetch.
                    returnTarget = QueryEntity<IImplGISShapeFileLayerProperty>((ISimpleTableReference)sq.TableReference, sq, new IValueOperand[] { AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(columnValueAsObject, QueryDataTypes.INTEGER, "id"))});
                }
            }
            
            // Always Subscribe this target for object delete
            SubscribeToObjectDeleted(returnTarget, this, onRelatedObjectOfGISLayerProperty_GISShapeFileLayerPropertyDeletedDispatched);
            return returnTarget;
        }


        /// <DO_NOT_REMOVE>
        /// fkr Relationship
        /// </DO_NOT_REMOVE>
        [Cached]
        public IImplGISWMSLayerProperty GISWMSLayerProperty
        {
            get 
            {
                // This is the WMS counterpart of the ArcGIS getter; a miss calls
                // fetchRelated_GISWMSLayerProperty.
                return m_relationshipOfGISLayerProperty_GISWMSLayerProperty.Get(fetchRelated_GISWMSLayerProperty);
            }

            set
            {
                // Null always passes the test, and a non-null value passes only when it differs by
                // reference from the current target.
                if (value == null || (object)value != this.GISWMSLayerProperty)
                {
                    IImplGISWMSLayerProperty oldValue = this.GISWMSLayerProperty;
                    // The subscription uses the WMS dispatcher, so deleting this target empties
                    // only the WMS cache.
                    SubscribeToObjectDeleted(value, this, onRelatedObjectOfGISLayerProperty_GISWMSLayerPropertyDeletedDispatched);
                    m_relationshipOfGISLayerProperty_GISWMSLayerProperty.Uncache();
                    // The id is taken only from a target that is non-null, IsGood and has a root
                    // part; the cast to GISWMSLayerPropertySeabedImpl throws for any other
                    // implementation.
                    if (value != null && value.IsGood && ((GISWMSLayerPropertySeabedImpl)value).GetRootPart(EntityCreateOption.Erroneous) != null)
                    {
                        this.PutColumn(this.GetRootPart(EntityCreateOption.Create), "fkr_gis_wms_layer_property_gis_layer_property", ((GISWMSLayerPropertySeabedImpl)value).GetRootPart(EntityCreateOption.Erroneous).GetInt("id"));
                        
                    }
                    else
                    {
                        // The WMS foreign key is cleared in every case where no usable id is
                        // available.
                        this.PutColumn(this.GetRootPart(EntityCreateOption.Create), "fkr_gis_wms_layer_property_gis_layer_property", null);
                    }

                    // The cache is refilled with value, so later reads skip the fetch.
                    m_relationshipOfGISLayerProperty_GISWMSLayerProperty.Update(value);
                }
            }
        }

        /// <summary>
        /// Local Member - hide implementation
        /// </summary>
        private IImplGISWMSLayerProperty fetchRelated_GISWMSLayerProperty()
        {
            IImplGISWMSLayerProperty returnTarget = null;
            
            object columnValueAsObject = DBNull.Value;
            IDictionaryObjectEx rootPart = this.GetRootPart(EntityCreateOption.Erroneous);
            
            if (rootPart != null)
            {
                // The WMS foreign key is read from fkr_gis_wms_layer_property_gis_layer_property.
                columnValueAsObject = rootPart.Get("fkr_gis_wms_layer_property_gis_layer_property");
            }

            if (columnValueAsObject != DBNull.Value)
            {
                // call query factory
                ISelectQuery sq = null;
                // The WMS query is built or reused under the same model-identity rule as the other
                // relationship queries.
                ISelectQuery query_relationship_GISLayerProperty_GISWMSLayerProperty = CreateQueryOfRelationship_GISLayerProperty_fkr_gis_wms_layer_property_gis_layer_property(this.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                sq = query_relationship_GISLayerProperty_GISWMSLayerProperty;
            
                if (returnTarget == null)
                {
                    // A single-entity query is run with the foreign key as the INTEGER parameter
                    // named id.
                    returnTarget = QueryEntity<IImplGISWMSLayerProperty>((ISimpleTableReference)sq.TableReference, sq, new IValueOperand[] { AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(columnValueAsObject, QueryDataTypes.INTEGER, "id"))});
                }
            }
            
            // Always Subscribe this target for object delete
            SubscribeToObjectDeleted(returnTarget, this, onRelatedObjectOfGISLayerProperty_GISWMSLayerPropertyDeletedDispatched);
            return returnTarget;
        }


        /// <DO_NOT_REMOVE>
        /// prt_Root Property
        /// </DO_NOT_REMOVE>
        public bool IsVisible
        {
            // The column is stored as an integer and turned into a bool here.
            get 
            {
                // The value is unboxed the same way as in DisplayOrder, so it must come back from
                // GetInt as a boxed int.
                object columnValueAsObject = this.GetInt(this.GetRootPart(EntityCreateOption.Erroneous), "is_visible");
                int convertedValue = (int)columnValueAsObject;
                bool resultValue = false;
                // Any non-zero value counts as visible: 0 gives false, while 1, 2 and -1 all give
                // true.
                if(convertedValue != 0)
                {
                    resultValue = true;
                }
                
                return resultValue;
            }

            set
            {
                // The setter writes only 1 or 0, so a stored 2 read as true is saved back as 1.
                int convertedValue = 0;
                if(value)
                {
                    convertedValue = 1;
                }
                
                // The value goes through PutInt with the same trailing false as DisplayOrder.
                this.PutInt(this.GetRootPart(EntityCreateOption.Create), "is_visible", convertedValue, false);
            }
        }

        /// <DO_NOT_REMOVE>
        /// fkr Relationship
        /// </DO_NOT_REMOVE>
        [Cached]
        public IImplModel Model
        {
            get 
            {
                // A miss calls fetchRelated_Model, whose query selects every column of the row and
                // not only id.
                return m_relationshipOfGISLayerProperty_Model.Get(fetchRelated_Model);
            }

            set
            {
                // Null always passes, and a non-null model passes only when it differs by
                // reference from the current one.
                if (value == null || (object)value != this.Model)
                {
                    // The previous model is captured before the column changes, because further
                    // down it must be told that it lost this layer property.
                    IImplModel oldValue = this.Model;
                    // The model subscription uses the model dispatcher, so deleting the model
                    // empties this object's Model cache.
                    SubscribeToObjectDeleted(value, this, onRelatedObjectOfGISLayerProperty_ModelDeletedDispatched);
                    m_relationshipOfGISLayerProperty_Model.Uncache();
                    // The cast to ModelSeabedImpl throws for any other implementation of
                    // IImplModel; only a non-null, IsGood model with a root part supplies an id.
                    if (value != null && value.IsGood && ((ModelSeabedImpl)value).GetRootPart(EntityCreateOption.Erroneous) != null)
                    {
                        // The model's integer id is stored in fkr_model_gis_layer_property.
                        this.PutColumn(this.GetRootPart(EntityCreateOption.Create), "fkr_model_gis_layer_property", ((ModelSeabedImpl)value).GetRootPart(EntityCreateOption.Erroneous).GetInt("id"));
                        
                    }
                    else
                    {
                        // The model foreign key is cleared whenever no usable id is available.
                        this.PutColumn(this.GetRootPart(EntityCreateOption.Create), "fkr_model_gis_layer_property", null);
                    }

                    // The old model's GIS layer property collection is uncached and a
                    // GISLayerProperty collection change is raised, so its list is rebuilt without
                    // this object.
                    if(oldValue  != null)
                    {
                        ((ModelSeabedImpl)oldValue).UncacheGisLayerProperties(false);
                        ((ModelSeabedImpl)oldValue).RaiseCollectionChanged("GISLayerProperty");
                    }

                    // The new model gets the same uncache and notification so its list picks this
                    // object up; when old and new models are both set, both are notified, old
                    // first.
                    if(value  != null)
                    {
                        ((ModelSeabedImpl)value).UncacheGisLayerProperties(false);
                        ((ModelSeabedImpl)value).RaiseCollectionChanged("GISLayerProperty");
                    }

                    // The cache is updated last, after both models have been notified.
                    m_relationshipOfGISLayerProperty_Model.Update(value);
                }
            }
        }

        /// <summary>
        /// Local Member - hide implementation
        /// </summary>
        private IImplModel fetchRelated_Model()
        {
            IImplModel returnTarget = null;
            
            object columnValueAsObject = DBNull.Value;
            IDictionaryObjectEx rootPart = this.GetRootPart(EntityCreateOption.Erroneous);
            
            if (rootPart != null)
            {
                // The model foreign key is read from fkr_model_gis_layer_property.
                columnValueAsObject = rootPart.Get("fkr_model_gis_layer_property");
            }

            if (columnValueAsObject != DBNull.Value)
            {
                // call query factory
                ISelectQuery sq = null;
                // The model query is reused only while the static marker matches this data
                // source's StarfishMetaModel.
                ISelectQuery query_relationship_GISLayerProperty_Model = CreateQueryOfRelationship_GISLayerProperty_fkr_model_gis_layer_property(this.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                sq = query_relationship_GISLayerProperty_Model;
            
                if (returnTarget == null)
                {
                    // The foreign key is passed as the INTEGER parameter named id to a query that
                    // selects all fourteen listed columns.
                    returnTarget = QueryEntity<IImplModel>((ISimpleTableReference)sq.TableReference, sq, new IValueOperand[] { AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(columnValueAsObject, QueryDataTypes.INTEGER, "id"))});
                }
            }
            
            // Always Subscribe this target for object delete
            SubscribeToObjectDeleted(returnTarget, this, onRelatedObjectOfGISLayerProperty_ModelDeletedDispatched);
            return returnTarget;
        }

        /// <summary>
        /// Gets the data model type of the root part.
        /// </summary>
        public override IDataModelType RootModelType
        {
            // A new StringDataModelType is created on each read; its name gis_layer_property is
            // the same entity name the query factories pass to GetEntity.
            get { return new StringDataModelType("gis_layer_property"); }
        }


        /// <summary>
        /// Release Cache
        /// </summary>
        /// <param name="dCob">
        /// The Dispatcher.
        /// </param>
        /// <param name="ddoea">
        /// Dispatched arguments.
        /// </param>
        private static void onRelatedObjectOfGISLayerProperty_GISArcGISLayerPropertyDeletedDispatched(object dCob, ObjectDeletedDispatchedEventArgs ddoea)
        {
            ((GISLayerPropertySeabedImpl)ddoea.TargetObject).onRelatedObjectOfGISLayerProperty_GISArcGISLayerPropertyDeleted(ddoea.DeletedObject, null);
        }

        /// <summary>
        /// Release Cache
        /// </summary>
        /// <param name="dCob">
        /// The Dispatcher.
        /// </param>
        /// <param name="ddoea">
        /// Dispatched arguments.
        /// </param>
        private static void onRelatedObjectOfGISLayerProperty_GISShapeFileLayerPropertyDeletedDispatched(object dCob, ObjectDeletedDispatchedEventArgs ddoea)
        {
            ((GISLayerPropertySeabedImpl)ddoea.TargetObject).onRelatedObjectOfGISLayerProperty_GISShapeFileLayerPropertyDeleted(ddoea.DeletedObject, null);
        }

        /// <summary>
        /// Release Cache
        /// </summary>
        /// <param name="dCob">
        /// The Dispatcher.
        /// </param>
        /// <param name="ddoea">
        /// Dispatched arguments.
        /// </param>
        private static void onRelatedObjectOfGISLayerProperty_GISWMSLayerPropertyDeletedDispatched(object dCob, ObjectDeletedDispatchedEventArgs ddoea)
        {
            ((GISLayerPropertySeabedImpl)ddoea.TargetObject).onRelatedObjectOfGISLayerProperty_GISWMSLayerPropertyDeleted(ddoea.DeletedObject, null);
        }

        /// <summary>
        /// Release Cache
        /// </summary>
        /// <param name="dCob">
        /// The Dispatcher.
        /// </param>
        /// <param name="ddoea">
        /// Dispatched arguments.
        /// </param>
        private static void onRelatedObjectOfGISLayerProperty_ModelDeletedDispatched(object dCob, ObjectDeletedDispatchedEventArgs ddoea)
        {
            ((GISLayerPropertySeabedImpl)ddoea.TargetObject).onRelatedObjectOfGISLayerProperty_ModelDeleted(ddoea.DeletedObject, null);
        }

        /// <summary>
        /// Get the query to retrieve targeted object(s).
        /// </summary>
        /// <param name="query_model">
        /// Related model.
        /// </param>
        /// <param name="query_starfishQueryFactory">
        /// Starfish query factory.
        /// </param>
        /// <returns>
        /// Query object.
        /// </returns>
        private static ISelectQuery CreateQueryOfRelationship_GISLayerProperty_fkr_gis_arcgis_layer_property_gis_layer_property(IModel query_model, IStructuredQueryFactory query_starfishQueryFactory)
        {
            // The cached query is returned only if it exists and the model is the same reference
            // recorded at the last build. The recorded model is one static field shared by all
            // four relationship queries.
            if (query_selectQueryOfRelationship_GISLayerProperty_fkr_gis_arcgis_layer_property_gis_layer_property != null && query_model == query_modelIdentifierForRelationships)
                return query_selectQueryOfRelationship_GISLayerProperty_fkr_gis_arcgis_layer_property_gis_layer_property;

            // The entity definition is looked up by name in the given model, so a metamodel
            // without gis_layer_property cannot yield this query.
            IEntityDefinition entityDefinitionGISLayerProperty = query_model.GetEntity("gis_layer_property");
            // The alias t_GISLayerProperty is the table reference used in both the select list and
            // the predicate.
            ISimpleTableReference tableReference_GISLayerProperty = query_starfishQueryFactory.CreateSimpleTableReference(entityDefinitionGISLayerProperty, "t_GISLayerProperty");
            // Only the id attribute is selected; the two false arguments are passed unchanged to
            // CreateAttributeExpression.
            IAttributeExpression query_exprListOfRelationship_GISLayerProperty_fkr_gis_arcgis_layer_property_gis_layer_property = query_starfishQueryFactory.CreateAttributeExpression(false, false, query_starfishQueryFactory.CreateAttributeOperand(entityDefinitionGISLayerProperty.GetAttribute("id"), tableReference_GISLayerProperty));
        
            // The predicate compares id with parameter 0, typed INTEGER and named after the
            // foreign-key column; the fetch method fills this parameter with the foreign-key
            // value. The last argument to CreateSelectQuery is null.
            query_selectQueryOfRelationship_GISLayerProperty_fkr_gis_arcgis_layer_property_gis_layer_property = query_starfishQueryFactory.CreateSelectQuery(query_exprListOfRelationship_GISLayerProperty_fkr_gis_arcgis_layer_property_gis_layer_property, tableReference_GISLayerProperty, query_starfishQueryFactory.CreateBinaryPredicate(query_starfishQueryFactory.CreateAttributeOperand(entityDefinitionGISLayerProperty.GetAttribute("id"), tableReference_GISLayerProperty), PredicateOperator.EQUAL_TO, query_starfishQueryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "fkr_gis_arcgis_layer_property_gis_layer_property", 0)), null);
            // The model is recorded only after the query is stored, so the cache test at the top
            // sees a matching pair.
            query_modelIdentifierForRelationships = query_model;
            // The stored static query is returned, and later calls with the same model get back
            // the same instance.
            return query_selectQueryOfRelationship_GISLayerProperty_fkr_gis_arcgis_layer_property_gis_layer_property;
        }

        /// <summary>
        /// Get the query to retrieve targeted object(s).
        /// </summary>
        /// <param name="query_model">
        /// Related model.
        /// </param>
        /// <param name="query_starfishQueryFactory">
        /// Starfish query factory.
        /// </param>
        /// <returns>
        /// Query object.
        /// </returns>
        private static ISelectQuery CreateQueryOfRelationship_GISLayerProperty_fkr_gis_shapefile_layer_property_gis_layer_property(IModel query_model, IStructuredQueryFactory query_starfishQueryFactory)
        {
            // The shapefile query is reused under the same shared-model test as the ArcGIS query.
            if (query_selectQueryOfRelationship_GISLayerProperty_fkr_gis_shapefile_layer_property_gis_layer_property != null && query_model == query_modelIdentifierForRelationships)
                return query_selectQueryOfRelationship_GISLayerProperty_fkr_gis_shapefile_layer_property_gis_layer_property;

            // The shapefile query is built from the same entity definition lookup as the other
            // relationship queries.
            IEntityDefinition entityDefinitionGISLayerProperty = query_model.GetEntity("gis_layer_property");
            ISimpleTableReference tableReference_GISLayerProperty = query_starfishQueryFactory.CreateSimpleTableReference(entityDefinitionGISLayerProperty, "t_GISLayerProperty");
            IAttributeExpression query_exprListOfRelationship_GISLayerProperty_fkr_gis_shapefile_layer_property_gis_layer_property = query_starfishQueryFactory.CreateAttributeExpression(false, false, query_starfishQueryFactory.CreateAttributeOperand(entityDefinitionGISLayerProperty.GetAttribute("id"), tableReference_GISLayerProperty));
        
            // Apart from its parameter name, this query has the same id-only shape as the ArcGIS
            // query.
            query_selectQueryOfRelationship_GISLayerProperty_fkr_gis_shapefile_layer_property_gis_layer_property = query_starfishQueryFactory.CreateSelectQuery(query_exprListOfRelationship_GISLayerProperty_fkr_gis_shapefile_layer_property_gis_layer_property, tableReference_GISLayerProperty, query_starfishQueryFactory.CreateBinaryPredicate(query_starfishQueryFactory.CreateAttributeOperand(entityDefinitionGISLayerProperty.GetAttribute("id"), tableReference_GISLayerProperty), PredicateOperator.EQUAL_TO, query_starfishQueryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "fkr_gis_shapefile_layer_property_gis_layer_property", 0)), null);
            // The shared marker is updated, which the other three factories also read.
            query_modelIdentifierForRelationships = query_model;
            return query_selectQueryOfRelationship_GISLayerProperty_fkr_gis_shapefile_layer_property_gis_layer_property;
        }

        /// <summary>
        /// Get the query to retrieve targeted object(s).
        /// </summary>
        /// <param name="query_model">
        /// Related model.
        /// </param>
        /// <param name="query_starfishQueryFactory">
        /// Starfish query factory.
        /// </param>
        /// <returns>
        /// Query object.
        /// </returns>
        private static ISelectQuery CreateQueryOfRelationship_GISLayerProperty_fkr_gis_wms_layer_property_gis_layer_property(IModel query_model, IStructuredQueryFactory query_starfishQueryFactory)
        {
            // The WMS query is cached with the same model-identity test.
            if (query_selectQueryOfRelationship_GISLayerProperty_fkr_gis_wms_layer_property_gis_layer_property != null && query_model == query_modelIdentifierForRelationships)
                return query_selectQueryOfRelationship_GISLayerProperty_fkr_gis_wms_layer_property_gis_layer_property;

            // The WMS query is built from the same gis_layer_property entity definition.
            IEntityDefinition entityDefinitionGISLayerProperty = query_model.GetEntity("gis_layer_property");
            ISimpleTableReference tableReference_GISLayerProperty = query_starfishQueryFactory.CreateSimpleTableReference(entityDefinitionGISLayerProperty, "t_GISLayerProperty");
            IAttributeExpression query_exprListOfRelationship_GISLayerProperty_fkr_gis_wms_layer_property_gis_layer_property = query_starfishQueryFactory.CreateAttributeExpression(false, false, query_starfishQueryFactory.CreateAttributeOperand(entityDefinitionGISLayerProperty.GetAttribute("id"), tableReference_GISLayerProperty));
        
            // The parameter is named after the WMS foreign key, and the predicate again compares
            // id with parameter 0.
            query_selectQueryOfRelationship_GISLayerProperty_fkr_gis_wms_layer_property_gis_layer_property = query_starfishQueryFactory.CreateSelectQuery(query_exprListOfRelationship_GISLayerProperty_fkr_gis_wms_layer_property_gis_layer_property, tableReference_GISLayerProperty, query_starfishQueryFactory.CreateBinaryPredicate(query_starfishQueryFactory.CreateAttributeOperand(entityDefinitionGISLayerProperty.GetAttribute("id"), tableReference_GISLayerProperty), PredicateOperator.EQUAL_TO, query_starfishQueryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "fkr_gis_wms_layer_property_gis_layer_property", 0)), null);
            // The shared model marker is recorded after the build.
            query_modelIdentifierForRelationships = query_model;
            return query_selectQueryOfRelationship_GISLayerProperty_fkr_gis_wms_layer_property_gis_layer_property;
        }

        /// <summary>
        /// Get the query to retrieve targeted object(s).
        /// </summary>
        /// <param name="query_model">
        /// Related model.
        /// </param>
        /// <param name="query_starfishQueryFactory">
        /// Starfish query factory.
        /// </param>
        /// <returns>
        /// Query object.
        /// </returns>
        private static ISelectQuery CreateQueryOfRelationship_GISLayerProperty_fkr_model_gis_layer_property(IModel query_model, IStructuredQueryFactory query_starfishQueryFactory)
        {
            // The model query follows the same caching rule as the other three.
            if (query_selectQueryOfRelationship_GISLayerProperty_fkr_model_gis_layer_property != null && query_model == query_modelIdentifierForRelationships)
                return query_selectQueryOfRelationship_GISLayerProperty_fkr_model_gis_layer_property;

            // The model query is also built on the gis_layer_property entity definition.
            IEntityDefinition entityDefinitionGISLayerProperty = query_model.GetEntity("gis_layer_property");
            ISimpleTableReference tableReference_GISLayerProperty = query_starfishQueryFactory.CreateSimpleTableReference(entityDefinitionGISLayerProperty, "t_GISLayerProperty");
            // The select list holds fourteen attributes in a fixed order: version, external_id,
            // unit_system_decorator, name, description, rhom_type, the four foreign keys mixed
            // among display_order, is_visible and mDb2_keyword, and id last.
            IAttributeExpression query_exprListOfRelationship_GISLayerProperty_fkr_model_gis_layer_property = query_starfishQueryFactory.CreateAttributeExpression(false, false, query_starfishQueryFactory.CreateAttributeOperand(entityDefinitionGISLayerProperty.GetAttribute("version"), tableReference_GISLayerProperty), query_starfishQueryFactory.CreateAttributeOperand(entityDefinitionGISLayerProperty.GetAttribute("external_id"), tableReference_GISLayerProperty), query_starfishQueryFactory.CreateAttributeOperand(entityDefinitionGISLayerProperty.GetAttribute("unit_system_decorator"), tableReference_GISLayerProperty), query_starfishQueryFactory.CreateAttributeOperand(entityDefinitionGISLayerProperty.GetAttribute("name"), tableReference_GISLayerProperty), query_starfishQueryFactory.CreateAttributeOperand(entityDefinitionGISLayerProperty.GetAttribute("description"), tableReference_GISLayerProperty), query_starfishQueryFactory.CreateAttributeOperand(entityDefinitionGISLayerProperty.GetAttribute("rhom_type"), tableReference_GISLayerProperty), query_starfishQueryFactory.CreateAttributeOperand(entityDefinitionGISLayerProperty.GetAttribute("fkr_model_gis_layer_property"), tableReference_GISLayerProperty), query_starfishQueryFactory.CreateAttributeOperand(entityDefinitionGISLayerProperty.GetAttribute("fkr_gis_wms_layer_property_gis_layer_property"), tableReference_GISLayerProperty), query_starfishQueryFactory.CreateAttributeOperand(entityDefinitionGISLayerProperty.GetAttribute("fkr_gis_arcgis_layer_property_gis_layer_property"), tableReference_GISLayerProperty), query_starfishQueryFactory.CreateAttributeOperand(entityDefinitionGISLayerProperty.GetAttribute("display_order"), tableReference_GISLayerProperty), query_starfishQueryFactory.CreateAttributeOperand(entityDefinitionGISLayerProperty.GetAttribute("fkr_gis_shapefile_layer_property_gis_layer_property"), tableReference_GISLayerProperty), query_starfishQueryFactory.CreateAttributeOperand(entityDefinitionGISLayerProperty.GetAttribute("is_visible"), tableReference_GISLayerProperty), query_starfishQueryFactory.CreateAttributeOperand(entityDefinitionGISLayerProperty.GetAttribute("mDb2_keyword"), tableReference_GISLayerProperty), query_starfishQueryFactory.CreateAttributeOperand(entityDefinitionGISLayerProperty.GetAttribute("id"), tableReference_GISLayerProperty));
        
            // Like the others, the predicate compares id with parameter 0, here named
            // fkr_model_gis_layer_property.
            query_selectQueryOfRelationship_GISLayerProperty_fkr_model_gis_layer_property = query_starfishQueryFactory.CreateSelectQuery(query_exprListOfRelationship_GISLayerProperty_fkr_model_gis_layer_property, tableReference_GISLayerProperty, query_starfishQueryFactory.CreateBinaryPredicate(query_starfishQueryFactory.CreateAttributeOperand(entityDefinitionGISLayerProperty.GetAttribute("id"), tableReference_GISLayerProperty), PredicateOperator.EQUAL_TO, query_starfishQueryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "fkr_model_gis_layer_property", 0)), null);
            query_modelIdentifierForRelationships = query_model;
            // The stored query is returned for reuse while the model stays the same.
            return query_selectQueryOfRelationship_GISLayerProperty_fkr_model_gis_layer_property;
        }


        /// <summary>
        /// GCA Implementation .
        /// </summary>
        /// <param name="deletingObjects">
        /// The objects that are being deleted.
        /// </param>
        /// <returns>
        /// true if can be deleted; false otherwise.
        /// </returns>
        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> deletingObjects)
        {
            // The accessor for this interface and data source is cast to
            // GISLayerPropertySeabedImplAccessor and asked through OnImplRemoving_session whether
            // this object may be removed; the cast throws if another accessor type is registered.
            if (!((GISLayerPropertySeabedImplAccessor)this.GetImplAccessor<IImplGISLayerProperty>(this.DataSource)).OnImplRemoving_session(this))
            {
                // A veto from the accessor ends the check before the base class checks run.
                return false;
            }

            // call base class implementations
            return base.CanDelete(deletingObjects);
        }

        /// <summary>
        /// GCA delete Implementation .
        /// </summary>
        /// <returns>
        /// true if can be deleted; false otherwise.
        /// </returns>
        internal override bool Delete()
        {
            // A new, empty collection is created for each delete and handed to both the check and
            // the base delete.
            DomainObjectCollection<AbstractDOGObject> deletingObjects = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            // Deletion stops here if CanDelete reports false, and then nothing is passed to the
            // base delete.
            if (!this.CanDelete(deletingObjects))
            {
                return false;
            }

            // The base delete receives the same collection that CanDelete was given.
            return base.Delete(deletingObjects);
        }

        /// <summary>
        /// Typed equals operator
        /// </summary>
        /// <param name="domainObject">
        /// The domain object to be compared
        /// </param>
        /// <returns>
        /// true if equal; false otherwise.
        /// </returns>
        bool IEquatable<IImplGISLayerProperty>.Equals(IImplGISLayerProperty domainObject)
        {
            // The typed comparison casts to object and calls Equals(object), so typed and untyped
            // equality always give the same answer.
            return this.Equals((object)domainObject);
        }

        /// <summary>
        /// Releases the cached target when the related object is deleted.
        /// </summary>
        /// <param name="participant">
        /// Target part dictionary
        /// </param>
        /// <param name="partArgs">
        /// Part event arguments.
        /// </param>
        private void onRelatedObjectOfGISLayerProperty_GISArcGISLayerPropertyDeleted(object participant, EventArgs partArgs)
        {
            // The participant is the DeletedObject from the dispatch arguments, cast to
            // IDictionaryObjectEx; the cast throws for any other type.
            IDictionaryObjectEx rootPart = (IDictionaryObjectEx)participant;
            // State is treated as flags, so the cache is released whenever the Deleted bit is set,
            // whatever other bits are set with it.
            if((rootPart.State & AbstractDictionaryObject.DictionaryObjectState.Deleted) == AbstractDictionaryObject.DictionaryObjectState.Deleted)
            {
                // True marks a call made from a deletion event; the invalidate method does not
                // read this flag.
                InvalidateRelationshipOfGISLayerProperty_GISArcGISLayerPropertyCache(true);
            }
        }

        /// <summary>
        /// Invalidates the cached related target.
        /// </summary>
        internal void InvalidateRelationshipOfGISLayerProperty_GISArcGISLayerPropertyCache(bool isCalledFromDataRelated)
        {
            // Only the cached reference is dropped; the foreign-key column is left as it is, so
            // the next getter fetches the target again.
            m_relationshipOfGISLayerProperty_GISArcGISLayerProperty.Uncache();
        }

        /// <summary>
        /// Releases the cached target when the related object is deleted.
        /// </summary>
        /// <param name="participant">
        /// Target part dictionary
        /// </param>
        /// <param name="partArgs">
        /// Part event arguments.
        /// </param>
        private void onRelatedObjectOfGISLayerProperty_GISShapeFileLayerPropertyDeleted(object participant, EventArgs partArgs)
        {
            // The shapefile handler uses the same cast as the ArcGIS handler.
            IDictionaryObjectEx rootPart = (IDictionaryObjectEx)participant;
            // Only the Deleted bit releases the shapefile cache; other state changes are ignored.
            if((rootPart.State & AbstractDictionaryObject.DictionaryObjectState.Deleted) == AbstractDictionaryObject.DictionaryObjectState.Deleted)
            {
                InvalidateRelationshipOfGISLayerProperty_GISShapeFileLayerPropertyCache(true);
            }
        }

        /// <summary>
        /// Invalidates the cached related target.
        /// </summary>
        internal void InvalidateRelationshipOfGISLayerProperty_GISShapeFileLayerPropertyCache(bool isCalledFromDataRelated)
        {
            // The shapefile reference is dropped, so the next read runs the fetch and query again.
            m_relationshipOfGISLayerProperty_GISShapeFileLayerProperty.Uncache();
        }

        /// <summary>
        /// Releases the cached target when the related object is deleted.
        /// </summary>
        /// <param name="participant">
        /// Target part dictionary
        /// </param>
        /// <param name="partArgs">
        /// Part event arguments.
        /// </param>
        private void onRelatedObjectOfGISLayerProperty_GISWMSLayerPropertyDeleted(object participant, EventArgs partArgs)
        {
            // The WMS handler casts the deleted participant the same way.
            IDictionaryObjectEx rootPart = (IDictionaryObjectEx)participant;
            // The WMS cache is released only when the Deleted bit is set.
            if((rootPart.State & AbstractDictionaryObject.DictionaryObjectState.Deleted) == AbstractDictionaryObject.DictionaryObjectState.Deleted)
            {
                InvalidateRelationshipOfGISLayerProperty_GISWMSLayerPropertyCache(true);
            }
        }

        /// <summary>
        /// Invalidates the cached related target.
        /// </summary>
        internal void InvalidateRelationshipOfGISLayerProperty_GISWMSLayerPropertyCache(bool isCalledFromDataRelated)
        {
            // The WMS reference is dropped, so the next read queries again.
            m_relationshipOfGISLayerProperty_GISWMSLayerProperty.Uncache();
        }

        /// <summary>
        /// Releases the cached target when the related object is deleted.
        /// </summary>
        /// <param name="participant">
        /// Target part dictionary
        /// </param>
        /// <param name="partArgs">
        /// Part event arguments.
        /// </param>
        private void onRelatedObjectOfGISLayerProperty_ModelDeleted(object participant, EventArgs partArgs)
        {
            // The model handler casts the deleted participant to IDictionaryObjectEx.
            IDictionaryObjectEx rootPart = (IDictionaryObjectEx)participant;
            // The Model cache is released only when the Deleted bit is set.
            if((rootPart.State & AbstractDictionaryObject.DictionaryObjectState.Deleted) == AbstractDictionaryObject.DictionaryObjectState.Deleted)
            {
                InvalidateRelationshipOfGISLayerProperty_ModelCache(true);
            }
        }

        /// <summary>
        /// Invalidates the cached related target.
        /// </summary>
        internal void InvalidateRelationshipOfGISLayerProperty_ModelCache(bool isCalledFromDataRelated)
        {
            // The model reference is dropped, but unlike the Model setter, no model collection is
            // notified here.
            m_relationshipOfGISLayerProperty_Model.Uncache();
        }


        /// <summary>
        /// Unregister objects
        /// </summary>
        protected override void OnUncache()
        {
            // The base class uncaches first, then each of the four relationship caches is cleared,
            // with false marking a call that did not come from a deletion event.
            base.OnUncache();
            InvalidateRelationshipOfGISLayerProperty_ModelCache(false);
            InvalidateRelationshipOfGISLayerProperty_GISShapeFileLayerPropertyCache(false);
            InvalidateRelationshipOfGISLayerProperty_GISWMSLayerPropertyCache(false);
            InvalidateRelationshipOfGISLayerProperty_GISArcGISLayerPropertyCache(false);
        }

        /// <summary>
        /// Set cached part
        /// </summary>
        /// <param name="partName">
        /// The part name.
        /// </param>
        /// <param name="part">
        /// The part to be set.
        /// </param>
        /// <returns>
        /// true if succeeded; otherwise false.
        /// </returns>
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            // Every part name is refused, because the only part this class defines is the root
            // part.
            return false;
        }

        /// <summary>
        /// Get the mapping of part name to attribute name to property name.
        /// </summary>
        /// <returns>
        /// The mapping of part name to attribute name to property name.
        /// </returns>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            // The map is built once and stored in a static field, so every instance shares one
            // dictionary.
            if (m_partAttributePropertyMap == null)
            {
                m_partAttributePropertyMap = new Dictionary<string, IDictionary<string, IList<string>>>();
                // Capacity 13 matches the thirteen entries added below.
                Dictionary<string, IList<string>> mappingPartRoot = new Dictionary<string, IList<string>>(13);
                // Each key is a column name and each value lists the property names that the
                // column feeds. Plain columns map to themselves, while foreign keys map to
                // relationship properties, for example fkr_model_gis_layer_property maps to Model.
                mappingPartRoot.Add("is_visible", new[]{"is_visible"});
                mappingPartRoot.Add("display_order", new[]{"display_order"});
                mappingPartRoot.Add("mDb2_keyword", new[]{"mDb2_keyword"});
                mappingPartRoot.Add("external_id", new[]{"external_id"});
                mappingPartRoot.Add("id", new[]{"id"});
                // From here on, inherited and relationship columns map to property names that
                // differ from the column name; a repeated key would make Add throw
                // ArgumentException.
                mappingPartRoot.Add("unit_system_decorator", new[]{"UnitSystemDecorator"});
                mappingPartRoot.Add("name", new[]{"Name"});
                mappingPartRoot.Add("description", new[]{"Description"});
                mappingPartRoot.Add("rhom_type", new[]{"RHOMType"});
                mappingPartRoot.Add("fkr_model_gis_layer_property", new[]{"Model"});
                mappingPartRoot.Add("fkr_gis_shapefile_layer_property_gis_layer_property", new[]{"GISShapeFileLayerProperty"});
                mappingPartRoot.Add("fkr_gis_wms_layer_property_gis_layer_property", new[]{"GISWMSLayerProperty"});
                mappingPartRoot.Add("fkr_gis_arcgis_layer_property_gis_layer_property", new[]{"GISArcGISLayerProperty"});
                // The root part is registered under string.Empty, and it is the only part in the
                // map.
                m_partAttributePropertyMap.Add(string.Empty, mappingPartRoot);
            }

            // Later calls return the same dictionary without rebuilding it.
            return m_partAttributePropertyMap;
        }

        /// <summary>
        /// Execute a visitor on the objects in which the given versionable implementation is referenced directly.
        /// </summary>
        /// <param name="visitor">
        /// Visitor.
        /// </param>
        /// <param name="implVersion">
        /// The version that is going to be referenced.
        /// </param>
        /// <param name="cloningContext">
        /// Extra information that context is needed while cloning.
        /// </param>
        /// <param name="destinationDataSource">
        /// The destination data source.
        /// </param>
        /// <returns>
        /// visit result.
        /// </returns>
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            // The copy must be a GISLayerPropertySeabedImpl; a non-null value of any other type
            // throws InvalidCastException here.
            GISLayerPropertySeabedImpl implVersionGISLayerProperty = (GISLayerPropertySeabedImpl)implVersion;
            if (implVersionGISLayerProperty == null)
            {
                // A null copy yields null, and no relationship is visited.
                return null;
            }
            
            // Process relationship attributes
            ChasingTechnique chasingRule;
            // Each relationship is handled only if this object has a target, and reading the
            // property can run the fetch query. The rule for it is looked up by property name, for
            // example Model, in the cloning context.
            if (this.Model != null)
            {
                chasingRule = implVersion.GetCloningRule.Invoke("Model", cloningContext);
                // CascadeNew copies the related model into the destination through the visitor and
                // assigns that copy, which runs the Model setter and its collection notifications.
                if (chasingRule == ChasingTechnique.CascadeNew)
                {
                    ModelSeabedImpl model = ((ModelSeabedImpl)this.Model);
                    implVersionGISLayerProperty.Model = (IImplModel)visitor.Execute(model, destinationDataSource);
                }
                
                // CascadeExisting asks the visitor to resolve a matching model in the destination;
                // the callback assigns it to the copy when the visitor invokes it.
                if(chasingRule == ChasingTechnique.CascadeExisting)
                {
                    ModelSeabedImpl model = ((ModelSeabedImpl)this.Model);
                    visitor.Resolve(model, destinationDataSource, obj => implVersionGISLayerProperty.Model = ((ModelSeabedImpl)obj));
                }
                
                // IgnoreReference clears the copy's model. Any other rule value leaves the copy's
                // model untouched.
                if(chasingRule == ChasingTechnique.IgnoreReference)
                {
                    implVersionGISLayerProperty.Model = null;
                }
            }
            
            if (this.GISShapeFileLayerProperty != null)
            {
                // The shapefile rule is looked up by the property name GISShapeFileLayerProperty.
                chasingRule = implVersion.GetCloningRule.Invoke("GISShapeFileLayerProperty", cloningContext);
                if (chasingRule == ChasingTechnique.CascadeNew)
                {
                    GISShapeFileLayerPropertySeabedImpl gISShapeFileLayerProperty = ((GISShapeFileLayerPropertySeabedImpl)this.GISShapeFileLayerProperty);
                    // CascadeNew assigns the visitor's copy of the shapefile target, and the cast
                    // throws if the visitor returns another type.
                    implVersionGISLayerProperty.GISShapeFileLayerProperty = (IImplGISShapeFileLayerProperty)visitor.Execute(gISShapeFileLayerProperty, destinationDataSource);
                }
                
                if(chasingRule == ChasingTechnique.CascadeExisting)
                {
                    GISShapeFileLayerPropertySeabedImpl gISShapeFileLayerProperty = ((GISShapeFileLayerPropertySeabedImpl)this.GISShapeFileLayerProperty);
                    // CascadeExisting leaves the assignment to the resolve callback, which casts
                    // the resolved object to GISShapeFileLayerPropertySeabedImpl.
                    visitor.Resolve(gISShapeFileLayerProperty, destinationDataSource, obj => implVersionGISLayerProperty.GISShapeFileLayerProperty = ((GISShapeFileLayerPropertySeabedImpl)obj));
                }
                
                if(chasingRule == ChasingTechnique.IgnoreReference)
                {
                    // IgnoreReference clears the copy's shapefile reference.
                    implVersionGISLayerProperty.GISShapeFileLayerProperty = null;
                }
            }
            
            if (this.GISWMSLayerProperty != null)
            {
                // The WMS rule is looked up by the property name GISWMSLayerProperty.
                chasingRule = implVersion.GetCloningRule.Invoke("GISWMSLayerProperty", cloningContext);
                if (chasingRule == ChasingTechnique.CascadeNew)
                {
                    GISWMSLayerPropertySeabedImpl gISWMSLayerProperty = ((GISWMSLayerPropertySeabedImpl)this.GISWMSLayerProperty);
                    // CascadeNew assigns the visitor's copy of the WMS target.
                    implVersionGISLayerProperty.GISWMSLayerProperty = (IImplGISWMSLayerProperty)visitor.Execute(gISWMSLayerProperty, destinationDataSource);
                }
                
                if(chasingRule == ChasingTechnique.CascadeExisting)
                {
                    GISWMSLayerPropertySeabedImpl gISWMSLayerProperty = ((GISWMSLayerPropertySeabedImpl)this.GISWMSLayerProperty);
                    // CascadeExisting assigns the WMS target through the resolve callback.
                    visitor.Resolve(gISWMSLayerProperty, destinationDataSource, obj => implVersionGISLayerProperty.GISWMSLayerProperty = ((GISWMSLayerPropertySeabedImpl)obj));
                }
                
                if(chasingRule == ChasingTechnique.IgnoreReference)
                {
                    // IgnoreReference clears the copy's WMS reference.
                    implVersionGISLayerProperty.GISWMSLayerProperty = null;
                }
            }
            
            if (this.GISArcGISLayerProperty != null)
            {
                // The ArcGIS rule is looked up by the property name GISArcGISLayerProperty.
                chasingRule = implVersion.GetCloningRule.Invoke("GISArcGISLayerProperty", cloningContext);
                if (chasingRule == ChasingTechnique.CascadeNew)
                {
                    GISArcGISLayerPropertySeabedImpl gISArcGISLayerProperty = ((GISArcGISLayerPropertySeabedImpl)this.GISArcGISLayerProperty);
                    // CascadeNew assigns the visitor's copy of the ArcGIS target.
                    implVersionGISLayerProperty.GISArcGISLayerProperty = (IImplGISArcGISLayerProperty)visitor.Execute(gISArcGISLayerProperty, destinationDataSource);
                }
                
                if(chasingRule == ChasingTechnique.CascadeExisting)
                {
                    GISArcGISLayerPropertySeabedImpl gISArcGISLayerProperty = ((GISArcGISLayerPropertySeabedImpl)this.GISArcGISLayerProperty);
                    // CascadeExisting assigns the ArcGIS target through the resolve callback.
                    visitor.Resolve(gISArcGISLayerProperty, destinationDataSource, obj => implVersionGISLayerProperty.GISArcGISLayerProperty = ((GISArcGISLayerPropertySeabedImpl)obj));
                }
                
                if(chasingRule == ChasingTechnique.IgnoreReference)
                {
                    // IgnoreReference clears the copy's ArcGIS reference.
                    implVersionGISLayerProperty.GISArcGISLayerProperty = null;
                }
            }
            
            // The same copy that was passed in is returned, now with its relationships set.
            return implVersionGISLayerProperty;
        }

        /// <summary>
        /// Make a new version of this object
        /// </summary>
        /// <param name="visitor">
        /// Visitor.
        /// </param>
        /// <param name="versionInfo">
        /// The version information.
        /// </param>
        /// <param name="destinationDataSource">
        /// The destination data source.
        /// </param>
        /// <returns>
        /// visit result.
        /// </returns>
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            // A new object is created, and its scalar columns are filled from this one.
            GISLayerPropertySeabedImpl implSelf = null;
            // parent process
            IDomainObject itemWithSomeSpecifiedValues = ((Velroren.Production.Engineering.Model.StandardDomain.GISLayerPropertyAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new Object[0], true);
            // The new domain object comes from the facade accessor in the destination data source
            // with an empty value array and true. It is then converted to its implementation and
            // cast to this class.
            implSelf = (GISLayerPropertySeabedImpl)Accessor.Host.Admin.ToImpl<IImplGISLayerProperty>(itemWithSomeSpecifiedValues);
            // If this object has no root part, nothing is copied and the new object keeps whatever
            // the accessor set up.
            if (this.GetRootPart(EntityCreateOption.Erroneous) != null)
            {
                // The new object's root part is requested with Create so the copied values have a
                // place to go.
                IDictionaryObjectEx implSelfRootPart = implSelf.GetRootPart(EntityCreateOption.Create);
                // The version column takes the given versionInfo instead of this object's version.
                implSelfRootPart.Set("version", versionInfo);
                // Nine columns are copied as raw values. The id and the four foreign keys are not
                // copied here; ExecuteOnDomainObjectFields is the method in this class that
                // assigns the relationships.
                implSelfRootPart.Set("external_id", this.GetRootPart(EntityCreateOption.Erroneous).Get("external_id"));
                implSelfRootPart.Set("is_visible", this.GetRootPart(EntityCreateOption.Erroneous).Get("is_visible"));
                implSelfRootPart.Set("display_order", this.GetRootPart(EntityCreateOption.Erroneous).Get("display_order"));
                implSelfRootPart.Set("name", this.GetRootPart(EntityCreateOption.Erroneous).Get("name"));
                implSelfRootPart.Set("description", this.GetRootPart(EntityCreateOption.Erroneous).Get("description"));
                implSelfRootPart.Set("unit_system_decorator", this.GetRootPart(EntityCreateOption.Erroneous).Get("unit_system_decorator"));
                implSelfRootPart.Set("rhom_type", this.GetRootPart(EntityCreateOption.Erroneous).Get("rhom_type"));
                implSelfRootPart.Set("mDb2_keyword", this.GetRootPart(EntityCreateOption.Erroneous).Get("mDb2_keyword"));
                
            }
            
            // The new implementation is returned typed as IVersionableImpl.
            return implSelf;
        }
    }
}
