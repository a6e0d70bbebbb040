/*
 * Loads and releases the related objects of a seabed well string, and carries its references over
 * when a version is made. The query methods read an id from the root part and skip the query when
 * there is none. Otherwise they run a relationship or by-id query and register a deletion handler
 * on the result. Each Uncache method drops one cached relation. OnUncache drops all five after the
 * base class has run, and the state-change handlers drop one relation when a state bit is set.
 * ExecuteOnDomainObjectFields walks the references and collections and, depending on the cloning
 * rule, hands each to a visitor for the target version.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class WellStringSeabedImpl : NamedItemSeabedImpl, IImplWellString, IImplNamedItem, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNamedItem>, IEquatable<IImplWellString>
    {
        /// <summary>
        /// Gets the measurement points of the well string and of its stream from the database.
        /// </summary>
        private DomainObjectCollection<IImplMeasurementPoint> QueryMeasurements()
        {
            // This is the combined result that is returned. Both relation queries below append to
            // it, so callers get the well string and stream measurements in one collection.
            DomainObjectCollection<IImplMeasurementPoint> domainObjectCollection = DomainObjectCollectionFactory<IImplMeasurementPoint>.NewCollection();
            DomainObjectCollection<IImplMeasurementPoint> wellStringMeasurements;
            // The root part is created if needed. If it is still null, the id stays DBNull and the
            // query branch is skipped, so that branch never reads IsNew from a null part.
            IDictionaryObjectEx rootPart = this.GetRootPart(EntityCreateOption.IfNeeded);
            object obj = DBNull.Value;
            if (rootPart != null)
            {
                // GetInt yields a boxed value, which is unboxed with (int) below. An id held as a
                // different boxed type would make that cast throw.
                obj = rootPart.GetInt(Data.Modelbase_id);
            }
            if (DBNull.Value.Equals(obj))
            {
                wellStringMeasurements = null;
            }
            else
            {
                ISelectQuery query = SelectWellStringPartsByRelationship(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                // IsNew marks a part that has not been saved yet. The negated value goes to
                // QueryEntities as isStored, so it knows whether the well string already exists in
                // storage.
                bool isStored = !rootPart.IsNew;
                // Two operands bind the query: the relationship value and the well string id as an
                // integer. For example, with id 42 the query selects parts linked to 42 through
                // the well-string-measurements relation.
                wellStringMeasurements = this.QueryEntities<IImplMeasurementPoint>((ISimpleTableReference)((IQuery)query).TableReference, query, isStored, new IValueOperand[] { AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(Data.Relation_WELLSTRING_MEASUREMENTS)), AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)obj, QueryDataTypes.INTEGER, Data.well_string_well_string_id)) });
                // The partial collection is marked Filled to record that it holds the complete
                // result of its query.
                wellStringMeasurements.CacheState = CollectionCacheState.Filled;
            }
            domainObjectCollection.AddRange((IEnumerable<IImplMeasurementPoint>)wellStringMeasurements);
            DomainObjectCollection<IImplMeasurementPoint> streamMeasurements;
            // The same root part and id are read a second time. Only the relationship operand of
            // the second query differs from the first.
            IDictionaryObjectEx streamRootPart = this.GetRootPart(EntityCreateOption.IfNeeded);
            object streamId = DBNull.Value;
            if (streamRootPart != null)
            {
                streamId = streamRootPart.GetInt(Data.Modelbase_id);
            }
            if (DBNull.Value.Equals(streamId))
            {
                streamMeasurements = null;
            }
            else
            {
                ISelectQuery query = SelectWellStringPartsByRelationship(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                bool isStored = !streamRootPart.IsNew;
                // The query has the same shape as above but is bound to the stream measurements
                // relation.
                streamMeasurements = this.QueryEntities<IImplMeasurementPoint>((ISimpleTableReference)((IQuery)query).TableReference, query, isStored, new IValueOperand[] { AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(Data.Relation_STREAM_MEASUREMENTS)), AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)streamId, QueryDataTypes.INTEGER, Data.well_string_well_string_id)) });
                streamMeasurements.CacheState = CollectionCacheState.Filled;
            }
            domainObjectCollection.AddRange((IEnumerable<IImplMeasurementPoint>)streamMeasurements);
            if (domainObjectCollection != null)
            {
                // The combined collection is marked Filled once both partial results have been
                // appended.
                domainObjectCollection.CacheState = CollectionCacheState.Filled;
            }
            // The deletion handler is registered on the combined collection, so it covers
            // measurement points from both relations.
            base.SubscribeToObjectDeleted<IImplMeasurementPoint>(domainObjectCollection, this, new ObjectDeletedDispatchedHandler(_Measurements_ElementReferenceDeletedHandler));
            return domainObjectCollection;
        }

        /// <summary>
        /// Builds a shared static map lazily on the first call and returns that same instance on
        /// every later call. The outer key names the part, and the inner dictionary pairs each name
        /// with a one-element list of names. Most entries map a name to itself. Schema type, BHO or
        /// transfer point, type, bore id, source id and the well_string_well_string_id entry map to
        /// names that differ from their keys.
        /// </summary>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (s_partToAttributePropertyPairsMap == null)
            {
                s_partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
                // The capacity of 13 matches the number of entries added below.
                IDictionary<string, IList<string>> rootPartMap = new Dictionary<string, IList<string>>(13)
                {
                    {
                        Data.PROP_BOREHOLE_ID,
                        new string[]
                        {
                            Data.PROP_BOREHOLE_ID
                        }
                    },
                    {
                        Data.PROP_ID,
                        new string[]
                        {
                            Data.PROP_ID
                        }
                    },
                    {
                        Data.PROP_MODEL_TYPE,
                        new string[]
                        {
                            Data.PROP_MODEL_TYPE
                        }
                    },
                    {
                        Data.TOGS_DATABASE_NAME,
                        new string[]
                        {
                            Data.TOGS_DATABASE_NAME
                        }
                    },
                    {
                        Data.PROP_NAME,
                        new string[]
                        {
                            Data.PROP_NAME
                        }
                    },
                    {
                        Data.PROP_RETURNLINE,
                        new string[]
                        {
                            Data.PROP_RETURNLINE
                        }
                    },
                    {
                        Data.Modelbase_id,
                        new string[]
                        {
                            Data.Modelbase_id
                        }
                    },
                    {
                        Data.PROP_SCHEMA_TYPE,
                        new string[]
                        {
                            Data.WellString_SchemaType
                        }
                    },
                    {
                        "well_string_well_string_id",
                        new string[]
                        {
                            "well_string_id"
                        }
                    },
                    {
                        Data.PROP_BHO_OR_TRANSFERPOINT,
                        new string[]
                        {
                            Data.WellString_BhoOrTransferPoint
                        }
                    },
                    {
                        Data.PROP_TYPE,
                        new string[]
                        {
                            Data.WellString_Type
                        }
                    },
                    {
                        Data.PROP_BORE_ID,
                        new string[]
                        {
                            Data.WellString_Borehole_Id
                        }
                    },
                    {
                        Data.PROP_SOURCE_ID,
                        new string[]
                        {
                            Data.WellString_StreamOutlet
                        }
                    }
                };
                // The empty string is the key for the root part, which is the only part this map
                // describes.
                s_partToAttributePropertyPairsMap.Add(string.Empty, rootPartMap);
            }
            return s_partToAttributePropertyPairsMap;
        }

        internal void UncacheBorehole(bool notify)
        {
            // Drops whatever borehole is held in _Borehole_cache.
            _Borehole_cache.Uncache();
        }

        internal void UncacheDownholeEquipment(bool notify)
        {
            // Drops whatever downhole equipment is held in _DownholeEquipment_cache.
            _DownholeEquipment_cache.Uncache();
        }

        /// <summary>
        /// Gets the tubing sections of the well string from the database.
        /// </summary>
        private DomainObjectCollection<IImplTubingSection> QuerySections()
        {
            // The id lookup is the same as in QueryMeasurements. A missing root part or a DBNull
            // id leads to a null result here rather than an empty collection.
            IDictionaryObjectEx rootPart = this.GetRootPart(EntityCreateOption.IfNeeded);
            object obj = DBNull.Value;
            if (rootPart != null)
            {
                obj = rootPart.GetInt(Data.Modelbase_id);
            }
            DomainObjectCollection<IImplTubingSection> domainObjectCollection;
            if (!DBNull.Value.Equals(obj))
            {
                // This method uses the stream outlet select query, bound by the three operands
                // below.
                ISelectQuery query = SelectWellStringStreamOutlet(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                bool isStored = !rootPart.IsNew;
                // Three operands are passed: the tubing sections relation value twice, then the
                // well string id as an integer.
                domainObjectCollection = this.QueryEntities<IImplTubingSection>((ISimpleTableReference)((IQuery)query).TableReference, query, isStored, new IValueOperand[] { AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(Data.Relation_WELLSTRING_TUBINGSECTIONS)), AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(Data.Relation_WELLSTRING_TUBINGSECTIONS)), AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)obj, QueryDataTypes.INTEGER, Data.well_string_well_string_id)) });
                // The collection is marked Filled only when the query actually ran.
                domainObjectCollection.CacheState = CollectionCacheState.Filled;
            }
            else
            {
                domainObjectCollection = null;
            }
            // Registers the sections deletion handler on whatever value is returned.
            base.SubscribeToObjectDeleted<IImplTubingSection>(domainObjectCollection, this, new ObjectDeletedDispatchedHandler(_Sections_ElementReferenceDeletedHandler));
            return domainObjectCollection;
        }

        /// <summary>
        /// Looks up a source by the id stored under PROP_SOURCE_ID on the root part. It returns
        /// null when the root part is missing or the id is DBNull.
        /// </summary>
        private IImplSource QueryStreamOutlet()
        {
            IImplSource implSource = null;
            object obj = DBNull.Value;
            IDictionaryObjectEx rootPart = this.GetRootPart(EntityCreateOption.IfNeeded);
            if (rootPart != null)
            {
                // The value comes from a plain Get, not GetInt. It is passed into the operand
                // below as an object typed INTEGER, without unboxing.
                obj = ((IDictionaryObject)rootPart).Get(Data.PROP_SOURCE_ID);
            }
            if (!DBNull.Value.Equals(obj))
            {
                // This is a select-by-id query, and its single operand carries the source id.
                ISelectQuery query = GetSelectByIdQuery(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                if (implSource == null)
                {
                    implSource = this.QueryEntity<IImplSource>((ISimpleTableReference)((IQuery)query).TableReference, query, new IValueOperand[] { AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(obj, QueryDataTypes.INTEGER, Data.well_string_well_string_id)) });
                }
            }
            // Registers the stream outlet deletion handler on the looked-up source.
            base.SubscribeToObjectDeleted((IDomainObjectImpl)implSource, this, new ObjectDeletedDispatchedHandler(_StreamOutlet_ObjectDeletedHandler));
            return implSource;
        }

        internal void UncacheStreamOutlet(bool notify)
        {
            // Drops whatever source is held in _StreamOutlet_cache.
            _StreamOutlet_cache.Uncache();
        }

        /// <summary>
        /// Runs the base uncache first, then the five relation Uncache methods, each called with
        /// notify false. The state-change handlers below call them with true instead.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
            UncacheBorehole(false);
            UncacheStreamOutlet(false);
            UncacheDownholeEquipment(false);
            UncacheMeasurements(false);
            UncacheSections(false);
        }

        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            // Returns false for every part name, so no part is assigned through this override.
            return false;
        }

        /// <summary>
        /// The sender is cast directly to IDictionaryObjectEx, so a sender of any other type throws
        /// InvalidCastException.
        /// </summary>
        private void OnMeasurementStateChanged(object sender, System.EventArgs e)
        {
            IDictionaryObjectEx dictionaryObjectEx = (IDictionaryObjectEx)sender;
            // Masking with 8 tests a single state bit. For example, state 9 gives 9 & 8 = 8 and
            // drops the cache, while state 4 gives 0 and leaves the cache as it is.
            if (((int)dictionaryObjectEx.State & 8) == 8)
            {
                UncacheMeasurements(true);
            }
        }

        internal void UncacheMeasurements(bool notify)
        {
            // Drops whatever measurement collection is held in _Measurements_cache.
            _Measurements_cache.Uncache();
        }

        private void OnSectionStateChanged(object sender, System.EventArgs e)
        {
            IDictionaryObjectEx dictionaryObjectEx = (IDictionaryObjectEx)sender;
            // Applies the same bit test as for measurements, here to a section's state.
            if (((int)dictionaryObjectEx.State & 8) == 8)
            {
                UncacheSections(true);
            }
        }

        internal void UncacheSections(bool notify)
        {
            // Drops whatever section collection is held in _Sections_cache.
            _Sections_cache.Uncache();
        }

        private void OnStreamOutletStateChanged(object sender, System.EventArgs e)
        {
            IDictionaryObjectEx dictionaryObjectEx = (IDictionaryObjectEx)sender;
            // Applies the same bit test, here to the stream outlet's state.
            if (((int)dictionaryObjectEx.State & 8) == 8)
            {
                UncacheStreamOutlet(true);
            }
        }

        /// <summary>
        /// Carries this well string's references onto implVersion according to cloning rules taken
        /// from that version. It returns null when implVersion is null, and the direct cast throws
        /// when implVersion is a non-null object of another type. A field whose value is null on
        /// this object is skipped, so the version keeps its own value for that field.
        /// </summary>
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            WellStringSeabedImpl implVersionWellString = (WellStringSeabedImpl)implVersion;
            if (implVersionWellString == null)
            {
                return null;
            }
            ChasingTechnique cloningRule;

            // Field :Borehole
            if (this.Borehole != null)
            {
                // The rule is looked up on the target version by field key, together with the
                // cloning context.
                cloningRule = implVersion.GetCloningRule(Data.WellString_Borehole_Id, cloningContext);
                if (cloningRule == ChasingTechnique.Clone)
                {
                    var borehole = (BoreholeSeabedImpl)this.Borehole;
                    // Under Clone, the result of the visitor's Execute for the borehole is
                    // assigned to the version straight away.
                    implVersionWellString.Borehole = (IImplBorehole)visitor.Execute(borehole, destinationDataSource);
                }
                if (cloningRule == ChasingTechnique.CloneResolveParent)
                {
                    var borehole = (BoreholeSeabedImpl)this.Borehole;
                    // Under CloneResolveParent, nothing is assigned here. The assignment happens
                    // in the callback passed to Resolve, which casts the object it receives to
                    // BoreholeSeabedImpl.
                    visitor.Resolve(borehole, destinationDataSource, obj => { implVersionWellString.Borehole = (BoreholeSeabedImpl)obj; });
                }
                if (cloningRule == ChasingTechnique.NoProcessing)
                {
                    // NoProcessing clears the reference on the version. Any other rule leaves the
                    // version's reference as it is.
                    implVersionWellString.Borehole = null;
                }
            }

            // Field :StreamOutlet
            if (this.StreamOutlet != null)
            {
                // The same three rules apply as for Borehole, looked up by the stream outlet field
                // key.
                cloningRule = implVersion.GetCloningRule(Data.WellString_StreamOutlet, cloningContext);
                if (cloningRule == ChasingTechnique.Clone)
                {
                    var streamOutlet = (SourceSeabedImpl)this.StreamOutlet;
                    implVersionWellString.StreamOutlet = (IImplSource)visitor.Execute(streamOutlet, destinationDataSource);
                }
                if (cloningRule == ChasingTechnique.CloneResolveParent)
                {
                    var streamOutlet = (SourceSeabedImpl)this.StreamOutlet;
                    visitor.Resolve(streamOutlet, destinationDataSource, obj => { implVersionWellString.StreamOutlet = (SourceSeabedImpl)obj; });
                }
                if (cloningRule == ChasingTechnique.NoProcessing)
                {
                    implVersionWellString.StreamOutlet = null;
                }
            }

            // Field :DownholeEquipment
            if (this.DownholeEquipment != null)
            {
                // For the collection fields, only the Clone rule leads to any work. Other rules
                // leave the version untouched.
                cloningRule = implVersion.GetCloningRule(Data.WellString_DownholeEquipment, cloningContext);
                if (cloningRule == ChasingTechnique.Clone)
                {
                    // Elements are visited in ascending Id order, so the order of visits does not
                    // depend on the order of the collection. Each element is cast to
                    // EquipmentSeabedImpl, which throws for an element of another type.
                    var implVersions = from x in this.DownholeEquipment orderby x.Id select (EquipmentSeabedImpl)x;
                    foreach (var versioningObj in implVersions)
                    {
                        var version = visitor.Execute(versioningObj, destinationDataSource);
                    }
                }
            }

            // Field :Measurements
            if (this.Measurements != null)
            {
                cloningRule = implVersion.GetCloningRule(Data.WellString_Measurements, cloningContext);
                if (cloningRule == ChasingTechnique.Clone)
                {
                    // Measurement points are visited in the same ascending Id order, each cast to
                    // MeasurementPointSeabedImpl.
                    var implVersions = from x in this.Measurements orderby x.Id select (MeasurementPointSeabedImpl)x;
                    foreach (var versioningObj in implVersions)
                    {
                        var version = visitor.Execute(versioningObj, destinationDataSource);
                    }
                }
            }

            // Field :Sections
            if (this.Sections != null)
            {
                cloningRule = implVersion.GetCloningRule(Data.WellString_Sections, cloningContext);
                if (cloningRule == ChasingTechnique.Clone)
                {
                    // Tubing sections are visited in the same ascending Id order, each cast to
                    // TubingSectionSeabedImpl.
                    var implVersions = from x in this.Sections orderby x.Id select (TubingSectionSeabedImpl)x;
                    foreach (var versioningObj in implVersions)
                    {
                        var version = visitor.Execute(versioningObj, destinationDataSource);
                    }
                }
            }

            // Returns the same version object that was passed in, with its references updated.
            return implVersionWellString;
        }
    }
}
