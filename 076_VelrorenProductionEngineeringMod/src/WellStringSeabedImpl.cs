/*
 * Stores a well string's data in a dictionary-backed root part. Scalar properties read and write
 * named "wstrs" columns, and enum values are kept as text. References to a borehole and a stream
 * outlet are kept as the target's integer NU_ObjectId. Reads fetch the root part with NoCreate,
 * while writes use CreateNew so a record exists to hold the value. Related objects and collections
 * sit in per-instance caches, which the reference setters clear and refill. A borehole change also
 * refreshes the WellStrings collection of both the old and the new borehole. Static deletion
 * handlers send deletion events back to the owning instance. Two static builders assemble
 * parameterized select queries over the WELLSTREAMS entity and keep them in static fields tied to
 * the model they were built against.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
    public partial class WellStringSeabedImpl : NamedItemSeabedImpl, IImplWellString
    {
        /// <summary>
        /// Holds the model the cached queries were last built against. Each query getter compares
        /// the incoming model with this single field and overwrites it after building, so a query
        /// is reused only while callers keep passing the same model object.
        /// </summary>
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel _Query_model;
        private static System.Collections.Generic.IDictionary<string, System.Collections.Generic.IDictionary<string, System.Collections.Generic.IList<string>>> _RelationAttributeMap;
        /// <summary>
        /// Static cached query that selects name, percentage, type and object id from WELLSTREAMS
        /// for one object id. GetQueryGetBHID builds it on demand, and every instance shares it.
        /// </summary>
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _QueryGetBHID;
        /// <summary>
        /// Static cached query that selects the section-related WELLSTREAMS columns for one object
        /// id. GetQueryLoadSections builds it on demand.
        /// </summary>
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _QueryLoadSections;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _QueryLoadTubingSectionsFromHeelToToe;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _QueryLoadWellString;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _QueryLoadWellStringFromStreamOutlet;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _Query06;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _Query07;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _Query08;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _Query09;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _Query10;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _Query11;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _Query12;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _Query13;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _Query14;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _Query15;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _Query16;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _Query17;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _Query18;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _Query19;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _Query20;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _Query21;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _Query22;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _Query23;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _Query24;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _Query25;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _Query26;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _Query27;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _Query28;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _Query29;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _Query30;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _Query31;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _Query32;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _Query33;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _Query34;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _Query35;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _Query36;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _Query37;
        private static global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery _Query38;

        /// <summary>
        /// Per-instance cache for the Borehole reference. The getter supplies GetBorehole as its
        /// loader, and the setter clears it and then stores the assigned object directly.
        /// </summary>
        private global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CacheReference<IImplBorehole> _Borehole_cache = new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CacheReference<IImplBorehole>();

        /// <summary>
        /// Wraps an existing stored record by handing the given root part to the base class. The
        /// property accessors below later reach that root part through GetRootPart.
        /// </summary>
        internal WellStringSeabedImpl(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtCacheApi cacheApiInstance, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor accessor, global::Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        /// <summary>
        /// Builds an instance from an array of initial values instead of an existing root part. The
        /// array is passed unchanged to the base class.
        /// </summary>
        internal WellStringSeabedImpl(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtCacheApi cacheApiInstance, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor accessor, global::Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        public override System.Type InterfaceType
        {
            // Reports IImplWellString as the interface this implementation serves.
            get { return typeof(IImplWellString); }
        }

        [global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Cached]
        public IImplBorehole Borehole
        {
            get
            {
                // Reads go through the cache, which receives GetBorehole as the loader for the
                // stored reference.
                return _Borehole_cache.Get(GetBorehole);
            }
            set
            {
                // The body is skipped only when a non-null value is the very object already
                // returned by Borehole. Assigning null always runs the body, even when no borehole
                // was set. A distinct but equal instance also counts as a change.
                if ((value == null || !ReferenceEquals(value, this.Borehole)))
                {
                    // The previous borehole must be captured before the cache is cleared two lines
                    // down. It is needed afterwards to refresh that borehole's WellStrings
                    // collection.
                    var previousBorehole = this.Borehole;
                    // Registers the static deletion handler with this well string as the target. A
                    // later deletion event can then be cast back to this instance and reach its
                    // Borehole cache.
                    this.SubscribeToObjectDeleted(value, this, _Borehole_ObjectDeletedHandler);
                    _Borehole_cache.Uncache();

                    // The foreign key is written only when the new borehole is good and already
                    // has a stored root part. NoCreate keeps the id lookup from creating a record
                    // for the borehole. Both casts assume a BoreholeSeabedImpl, and any other
                    // IImplBorehole implementation throws InvalidCastException here.
                    if (value != null && value.IsGood && ((global::Velroren.Production.Engineering.Model.StandardDomain.BoreholeSeabedImpl)value).GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.NoCreate) != null)
                    {
                        // Copies the borehole's integer NU_ObjectId into wstrsBorehole. For
                        // example, a borehole whose root part holds NU_ObjectId 42 leaves 42 in
                        // this column. CreateNew ensures this well string has a root part to write
                        // into.
                        this.PutColumn(this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateNew), "wstrsBorehole", ((global::Velroren.Production.Engineering.Model.StandardDomain.BoreholeSeabedImpl)value).GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.NoCreate).GetInt("NU_ObjectId"));
                    }
                    else
                    {
                        // A null value, a borehole that is not good, or one without a stored root
                        // part clears the column to null. The cache still receives the assigned
                        // value at the end of the setter.
                        this.PutColumn(this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateNew), "wstrsBorehole", null);
                    }

                    // The old borehole drops its cached WellStrings and raises a change for that
                    // collection, so its list is rebuilt without this well string. The next block
                    // does the same for the new borehole so it picks this well string up.
                    if (previousBorehole != null)
                    {
                        ((global::Velroren.Production.Engineering.Model.StandardDomain.BoreholeSeabedImpl)previousBorehole).UncacheWellStrings(false);
                        ((global::Velroren.Production.Engineering.Model.StandardDomain.BoreholeSeabedImpl)previousBorehole).RaiseCollectionChanged("WellStrings");
                    }

                    if (value != null)
                    {
                        ((global::Velroren.Production.Engineering.Model.StandardDomain.BoreholeSeabedImpl)value).UncacheWellStrings(false);
                        ((global::Velroren.Production.Engineering.Model.StandardDomain.BoreholeSeabedImpl)value).RaiseCollectionChanged("WellStrings");
                    }

                    // Storing the assigned object in the cache comes last, after the column and
                    // both boreholes' collections already reflect the change.
                    _Borehole_cache.Update(value);
                }
            }
        }

        /// <summary>
        /// Gets enumerator associated with corresponding backing member.
        /// </summary>
        public static global::Velroren.Production.Engineering.Model.StandardDomain.CheckValveOptions ConvertToCheckValveOptions(string originalValue)
        {
            // Parses stored column text into CheckValveOptions through EnumHelper.
            // ConvertToString(CheckValveOptions) produces the matching text, so the two form the
            // round trip for wstrsCheckValveSetting.
            return EnumHelper.FromString<global::Velroren.Production.Engineering.Model.StandardDomain.CheckValveOptions>(originalValue);
        }

        /// <summary>
        /// Gets enumerator associated with corresponding backing member.
        /// </summary>
        public static global::Velroren.Production.Engineering.Model.StandardDomain.FlowDirectionType ConvertToFlowDirectionType(string originalValue)
        {
            // Same parse for FlowDirectionType, paired with ConvertToString(FlowDirectionType) for
            // the wstrsFlowDirectionType column.
            return EnumHelper.FromString<global::Velroren.Production.Engineering.Model.StandardDomain.FlowDirectionType>(originalValue);
        }

        public global::Velroren.Production.Engineering.Model.StandardDomain.CheckValveOptions CheckValveSetting
        {
            // Reads with NoCreate, so reading the setting never creates a root part for this
            // object. The stored text is parsed into the enum.
            get { return ConvertToCheckValveOptions(GetString((global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject)this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.NoCreate), "wstrsCheckValveSetting")); }
            // Writes with CreateNew so a root part exists to hold the value, and stores the text
            // produced by ConvertToString.
            set { PutString((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateNew), "wstrsCheckValveSetting", ConvertToString(value), false, 64); }
        }

        /// <summary>
        /// Per-instance cache behind DownholeEquipment. CreateDownholeEquipmentCollection is its
        /// loader.
        /// </summary>
        private global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CollectionCache<IImplEquipment> _DownholeEquipment_cache = new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CollectionCache<IImplEquipment>();

        /// <summary>
        /// Accessor to collection property &apos;DownholeEquipment&apos;.
        /// </summary>
        [global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Cached]
        public global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplEquipment> DownholeEquipment
        {
            get
            {
                // The collection comes from the cache instead of being built on every read.
                // CreateDownholeEquipmentCollection is supplied as the way to build it.
                return _DownholeEquipment_cache.Get(CreateDownholeEquipmentCollection);
            }
        }

        public static string ConvertToString(global::Velroren.Production.Engineering.Model.StandardDomain.TubingSectionsType originalValue)
        {
            // Enum ToString stores a defined value as its member name. A numeric value with no
            // named member is stored as its number.
            return originalValue.ToString();
        }

        public static string ConvertToString(global::Velroren.Production.Engineering.Model.StandardDomain.FlowDirectionType originalValue)
        {
            return originalValue.ToString();
        }

        public static string ConvertToString(global::Velroren.Production.Engineering.Model.StandardDomain.CheckValveOptions originalValue)
        {
            return originalValue.ToString();
        }

        /// <summary>
        /// Gets enumerator associated with corresponding backing member.
        /// </summary>
        public static global::Velroren.Production.Engineering.Model.StandardDomain.TubingSectionsType ConvertToTubingSectionsType(string originalValue)
        {
            return EnumHelper.FromString<global::Velroren.Production.Engineering.Model.StandardDomain.TubingSectionsType>(originalValue);
        }

        public global::Velroren.Production.Engineering.Model.StandardDomain.FlowDirectionType FlowDirectionType
        {
            // Same NoCreate read and CreateNew write as CheckValveSetting, applied to the
            // wstrsFlowDirectionType column.
            get { return ConvertToFlowDirectionType(GetString((global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject)this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.NoCreate), "wstrsFlowDirectionType")); }
            set { PutString((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateNew), "wstrsFlowDirectionType", ConvertToString(value), false, 64); }
        }

        public System.String OutletEquipmentId
        {
            // Plain text stored as-is in wstrsOutletEquipmentId with no enum conversion. Reads use
            // NoCreate and writes use CreateNew, as elsewhere.
            get { return GetString((global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject)this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.NoCreate), "wstrsOutletEquipmentId"); }
            set { PutString((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateNew), "wstrsOutletEquipmentId", value, false, 255); }
        }

        /// <summary>
        /// Per-instance cache behind Measurements. QueryMeasurements is its loader.
        /// </summary>
        private global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CollectionCache<IImplMeasurementPoint> _Measurements_cache = new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CollectionCache<IImplMeasurementPoint>();

        /// <summary>
        /// Accessor to collection property &apos;Measurements&apos;.
        /// </summary>
        [global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Cached]
        public global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplMeasurementPoint> Measurements
        {
            get
            {
                return _Measurements_cache.Get(QueryMeasurements);
            }
        }

        public override global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDataModelType RootModelType
        {
            // Creates a new StringDataModelType named StandardWellString on every access, so
            // callers never share one instance.
            get { return new global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType("StandardWellString"); }
        }

        /// <summary>
        /// Per-instance cache behind Sections. QuerySections is its loader.
        /// </summary>
        private global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CollectionCache<IImplTubingSection> _Sections_cache = new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CollectionCache<IImplTubingSection>();

        /// <summary>
        /// Accessor to collection property &apos;Sections&apos;.
        /// </summary>
        [global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Cached]
        public global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplTubingSection> Sections
        {
            get
            {
                return _Sections_cache.Get(QuerySections);
            }
        }

        /// <summary>
        /// Per-instance cache for the StreamOutlet reference. The getter supplies QueryStreamOutlet
        /// as its loader, and the setter stores assigned values directly.
        /// </summary>
        private global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CacheReference<IImplSource> _StreamOutlet_cache = new global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CacheReference<IImplSource>();

        [global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Cached]
        public global::Velroren.Production.Engineering.Model.StandardDomain.IImplSource StreamOutlet
        {
            get
            {
                return _StreamOutlet_cache.Get(QueryStreamOutlet);
            }
            set
            {
                // Same guard as the Borehole setter: null always proceeds, and only reassigning
                // the identical object is skipped.
                if ((value == null || !ReferenceEquals(value, this.StreamOutlet)))
                {
                    // Unlike the Borehole setter, no previous outlet is captured, because nothing
                    // on the old source is refreshed afterwards.
                    this.SubscribeToObjectDeleted(value, this, _StreamOutlet_ObjectDeletedHandler);
                    _StreamOutlet_cache.Uncache();

                    // Writes the outlet's NU_ObjectId only for a good source that already has a
                    // stored root part. The casts throw InvalidCastException for any IImplSource
                    // that is not a SourceSeabedImpl.
                    if (value != null && value.IsGood && ((global::Velroren.Production.Engineering.Model.StandardDomain.SourceSeabedImpl)value).GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.NoCreate) != null)
                    {
                        this.PutColumn(this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateNew), "wstrsStreamOutlet", ((global::Velroren.Production.Engineering.Model.StandardDomain.SourceSeabedImpl)value).GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.NoCreate).GetInt("NU_ObjectId"));
                    }
                    else
                    {
                        // Otherwise wstrsStreamOutlet is cleared to null, while the cache below
                        // still receives the assigned value.
                        this.PutColumn(this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateNew), "wstrsStreamOutlet", null);
                    }

                    // The cache is updated only after the column write, so it never holds the new
                    // outlet before the column has been written.
                    _StreamOutlet_cache.Update(value);
                }
            }
        }

        public global::Velroren.Production.Engineering.Model.StandardDomain.TubingSectionsType TubingSectionsType
        {
            // Same read and write pattern on wstrsTubingSectionsType, parsed by
            // ConvertToTubingSectionsType and written through ConvertToString(TubingSectionsType).
            get { return ConvertToTubingSectionsType(GetString((global::Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject)this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.NoCreate), "wstrsTubingSectionsType")); }
            set { PutString((global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)this.GetRootPart(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateNew), "wstrsTubingSectionsType", ConvertToString(value), false, 64); }
        }

        /// <summary>
        /// Being static, this handler needs no per-instance delegate. It recovers the owning well
        /// string by casting TargetObject, which was passed as this when subscribing, and forwards
        /// the deleted object to that instance's Borehole cache method. A target of any other type
        /// throws InvalidCastException.
        /// </summary>
        private static void _Borehole_ObjectDeletedHandler(object source, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ObjectDeletedDispatchedEventArgs e)
        {
            ((global::Velroren.Production.Engineering.Model.StandardDomain.WellStringSeabedImpl)e.TargetObject)._Borehole_cache_ObjectDeleted(e.DeletedObject, null);
        }

        /// <summary>
        /// Same routing for DownholeEquipment, forwarding the deleted element to that collection's
        /// cache method on the target instance.
        /// </summary>
        private static void _DownholeEquipment_ElementReferenceDeletedHandler(object source, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ObjectDeletedDispatchedEventArgs e)
        {
            ((global::Velroren.Production.Engineering.Model.StandardDomain.WellStringSeabedImpl)e.TargetObject)._DownholeEquipment_cache_ElementReferenceDeleted(e.DeletedObject, null);
        }

        /// <summary>
        /// Same routing for Measurements, forwarding the deleted element to that collection's cache
        /// method.
        /// </summary>
        private static void _Measurements_ElementReferenceDeletedHandler(object source, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ObjectDeletedDispatchedEventArgs e)
        {
            ((global::Velroren.Production.Engineering.Model.StandardDomain.WellStringSeabedImpl)e.TargetObject)._Measurements_cache_ElementReferenceDeleted(e.DeletedObject, null);
        }

        /// <summary>
        /// Same routing for Sections, forwarding the deleted element to that collection's cache
        /// method.
        /// </summary>
        private static void _Sections_ElementReferenceDeletedHandler(object source, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ObjectDeletedDispatchedEventArgs e)
        {
            ((global::Velroren.Production.Engineering.Model.StandardDomain.WellStringSeabedImpl)e.TargetObject)._Sections_cache_ElementReferenceDeleted(e.DeletedObject, null);
        }

        /// <summary>
        /// Returns the static query that reads one WELLSTREAMS record by object id. It selects
        /// name, percentage, type and object id, with NU_OBJECTID equal to the integer parameter
        /// UIP_OBJTID at index 0. The query is rebuilt only when none is cached or the model
        /// differs.
        /// </summary>
        private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetQueryGetBHID(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel modelRef, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory qFactory)
        {
            // Reuse needs both a cached query and the same model reference. Comparing interface
            // references with == checks identity, not equality of content.
            if (((_QueryGetBHID != null) && (modelRef == _Query_model)))
            {
                return _QueryGetBHID;
            }

            // ObjectTemplateQuery for getting the parent borehole
            // the relation definitions used for the query
            var relationDef_WELLSTREAMSRELWhoWhat2003 = modelRef.GetEntity(@"WELLSTREAMS");
            // Aliases WELLSTREAMS as "this", so the selected attributes and the predicate below
            // all refer to this one table reference.
            var tabRef_WELLSTREAMSRELWhoWhat2003 = qFactory.CreateSimpleTableReference(relationDef_WELLSTREAMSRELWhoWhat2003, @"this");

            // The end node of the query.
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression __attributes = qFactory.CreateAttributeExpression(false, false, qFactory.CreateAttributeOperand(relationDef_WELLSTREAMSRELWhoWhat2003.GetAttribute(@"NU_NAME"), tabRef_WELLSTREAMSRELWhoWhat2003), qFactory.CreateAttributeOperand(relationDef_WELLSTREAMSRELWhoWhat2003.GetAttribute(@"wstrsPercentage"), tabRef_WELLSTREAMSRELWhoWhat2003), qFactory.CreateAttributeOperand(relationDef_WELLSTREAMSRELWhoWhat2003.GetAttribute(@"wstrsType"), tabRef_WELLSTREAMSRELWhoWhat2003), qFactory.CreateAttributeOperand(relationDef_WELLSTREAMSRELWhoWhat2003.GetAttribute(@"NU_OBJECTID"), tabRef_WELLSTREAMSRELWhoWhat2003));

            // The binary predicate used for the select condition.
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IBinaryPredicate __predicate = qFactory.CreateBinaryPredicate(qFactory.CreateAttributeOperand(relationDef_WELLSTREAMSRELWhoWhat2003.GetAttribute(@"NU_OBJECTID"), tabRef_WELLSTREAMSRELWhoWhat2003), global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, qFactory.CreateParameterOperand(0, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, @"UIP_OBJTID", 0));

            // Construct the query. 
            _QueryGetBHID = qFactory.CreateSelectQuery(__attributes, tabRef_WELLSTREAMSRELWhoWhat2003, __predicate);
            // Recording the model after building is what lets the check at the top return this
            // query on the next call with the same model.
            _Query_model = modelRef;
            return _QueryGetBHID;
        }

        /// <summary>
        /// Builds the sections query the same way, selecting nine columns: who-what id, tubing type
        /// id, tubing function id, internal diameter, relative roughness, name, tubing section,
        /// hole extension and object id. Rows are filtered by NU_OBJECTID equal to the integer
        /// parameter UIP_OBJTID.
        /// </summary>
        private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetQueryLoadSections(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel modelRef, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory qFactory)
        {
            // Same reuse rule as GetQueryGetBHID: the cached query is returned only while the
            // caller passes the recorded model object.
            if (((_QueryLoadSections != null) && (modelRef == _Query_model)))
            {
                return _QueryLoadSections;
            }

            // ObjectTemplateQuery for getting sections
            // the relation definitions used for the query
            var relationDef_WELLSTREAMSRELWhoWhat1003 = modelRef.GetEntity(@"WELLSTREAMS");
            // The same "this" alias binds every attribute operand and the predicate to one
            // reference of WELLSTREAMS.
            var tabRef_WELLSTREAMSRELWhoWhat1003 = qFactory.CreateSimpleTableReference(relationDef_WELLSTREAMSRELWhoWhat1003, @"this");

            // The end node of the query.
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression __attributes = qFactory.CreateAttributeExpression(false, false, qFactory.CreateAttributeOperand(relationDef_WELLSTREAMSRELWhoWhat1003.GetAttribute(@"wstrsWhoWhatID"), tabRef_WELLSTREAMSRELWhoWhat1003), qFactory.CreateAttributeOperand(relationDef_WELLSTREAMSRELWhoWhat1003.GetAttribute(@"wstrsTubingTypeId"), tabRef_WELLSTREAMSRELWhoWhat1003), qFactory.CreateAttributeOperand(relationDef_WELLSTREAMSRELWhoWhat1003.GetAttribute(@"wstrsTubingFunctionId"), tabRef_WELLSTREAMSRELWhoWhat1003), qFactory.CreateAttributeOperand(relationDef_WELLSTREAMSRELWhoWhat1003.GetAttribute(@"wstrsTubingInternalDiameter"), tabRef_WELLSTREAMSRELWhoWhat1003), qFactory.CreateAttributeOperand(relationDef_WELLSTREAMSRELWhoWhat1003.GetAttribute(@"wstrsRelativeRoughness"), tabRef_WELLSTREAMSRELWhoWhat1003), qFactory.CreateAttributeOperand(relationDef_WELLSTREAMSRELWhoWhat1003.GetAttribute(@"NU_NAME"), tabRef_WELLSTREAMSRELWhoWhat1003), qFactory.CreateAttributeOperand(relationDef_WELLSTREAMSRELWhoWhat1003.GetAttribute(@"wstrsTubingSection"), tabRef_WELLSTREAMSRELWhoWhat1003), qFactory.CreateAttributeOperand(relationDef_WELLSTREAMSRELWhoWhat1003.GetAttribute(@"wstrsHoleExtension"), tabRef_WELLSTREAMSRELWhoWhat1003), qFactory.CreateAttributeOperand(relationDef_WELLSTREAMSRELWhoWhat1003.GetAttribute(@"NU_OBJECTID"), tabRef_WELLSTREAMSRELWhoWhat1003));

            // The binary predicate used for the select condition.
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IBinaryPredicate __predicate = qFactory.CreateBinaryPredicate(qFactory.CreateAttributeOperand(relationDef_WELLSTREAMSRELWhoWhat1003.GetAttribute(@"NU_OBJECTID"), tabRef_WELLSTREAMSRELWhoWhat1003), global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, qFactory.CreateParameterOperand(0, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, @"UIP_OBJTID", 0));

            // Construct the query. 
            _QueryLoadSections = qFactory.CreateSelectQuery(__attributes, tabRef_WELLSTREAMSRELWhoWhat1003, __predicate);
            // Overwrites the shared model field, which GetQueryGetBHID also compares against when
            // deciding whether to reuse its own cached query.
            _Query_model = modelRef;
            return _QueryLoadSections;
        }
    }
}
