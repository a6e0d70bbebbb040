/*
 * Connects the generic pump catalog entity type to a structured data source. The outer accessor
 * creates, finds, checks and deletes impl objects, and the nested QueryProcessor turns typed query
 * criteria into conditions, orderings and positional parameter bindings. Lookups go through the
 * data source cache using two select queries that are built on first use and kept in static
 * fields, together with the metamodel they were built from. Each of these queries (the find-all
 * query, the root-part check and every criteria query) is limited by a predicate that compares
 * LogicalActions_ELEMENT_TYPE with this type's fixed element-type value. Impl removal is wired to
 * an ImplRemoving handler, through which the facade's accessor can cancel it.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    #pragma warning disable 1591
    
    
    /// <summary>
    /// <b>GenericPumpCatalogDataSeabedImplAccessor</b> is the implementation accessor for IImplGenericPumpCatalogData mapped to the Seabed data store.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
    [System.ComponentModel.Description("<b>GenericPumpCatalogDataSeabedImplAccessor</b> is the implementation accessor for " +
        "IImplGenericPumpCatalogData mapped to the Seabed data store.")]
    public class GenericPumpCatalogDataSeabedImplAccessor : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplAccessor<IImplGenericPumpCatalogData>, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplBaseCatalogPumpData>, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem> {
        
        /// <summary>
        /// Metamodel that the cached queries in s_FindAllQuery and s_CompatibleRootPartQuery were
        /// last built against. Both builders compare the incoming metamodel with it by reference
        /// and rebuild when they differ, and each rebuild overwrites it. Because it is static, it
        /// is shared by every accessor instance in the process and by both cached queries at once.
        /// </summary>
        private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel s_QueryMetaModel;
        
        /// <summary>
        /// Cached select of DURABLE_ID for every row of this element type. It is null until
        /// GetFindAllQuery first runs and is then reused while the metamodel reference stays the
        /// same.
        /// </summary>
        private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery s_FindAllQuery;
        
        /// <summary>
        /// Cached select that also matches one DURABLE_ID, used by IsCompatibleRootPart. It is null
        /// until GetCompatibleRootPartQuery first runs.
        /// </summary>
        private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery s_CompatibleRootPartQuery;
        
        /// <summary>
        /// Prevents a default instance of the <see cref="GenericPumpCatalogDataSeabedImplAccessor"/> class 
        /// from being created.
        /// All construction of GenericPumpCatalogDataSeabedImplAccessor is done by the static factory method MakeAccessor.
        /// 
        /// </summary>
        ///
        /// <param name="dataSource">- </param>
        /// <param name="host">- </param>
        /// <param name="associationService">- </param>
        private GenericPumpCatalogDataSeabedImplAccessor(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtDataSource dataSource, Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectAssociationService<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> associationService) : 
                base(((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IStructuredDataSource)(dataSource)), host, associationService) {
            // The handler is subscribed in the constructor, so from the moment an instance exists,
            // each impl removal it raises goes through GenericPumpCatalogData_ImplRemoving, where
            // the facade accessor can cancel it. Without this subscription, ImplRemoving would
            // fire without any facade-level check.
            this.ImplRemoving += new System.EventHandler<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplDeletingEventArgs<IImplGenericPumpCatalogData>>(this.GenericPumpCatalogData_ImplRemoving);
        }
        
        /// <summary>
        /// Gives the base class the static data model type shared by all instances. FindAllImpl and
        /// IsCompatibleRootPart pass the same object to the cache, so the accessor and its cache
        /// lookups always use one type key.
        /// </summary>
        protected override Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType DataModelType {
            get {
                return ms_ConcreteTypeDataModelType;
            }
        }
        
        /// <summary>
        /// Lets other code in the same assembly run the protected OnImplRemoving for a given impl
        /// and get its boolean answer, without making OnImplRemoving itself more visible.
        /// </summary>
        internal bool Internal_OnImplRemoving(IImplGenericPumpCatalogData impl) {
            return this.OnImplRemoving(impl);
        }
        
        /// <summary>
        /// The constructor is private, so this is the only way to obtain an accessor from outside
        /// the class. Each call returns a new instance bound to the given data source, host and
        /// association service; nothing is pooled or reused here.
        /// </summary>
        internal static GenericPumpCatalogDataSeabedImplAccessor Create(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtDataSource dataSource, Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectAssociationService<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> associationService) {
            return new GenericPumpCatalogDataSeabedImplAccessor(dataSource, host, associationService);
        }
        
        /// <summary>
        /// Fetch all GenericPumpCatalogDataAccessor implementation objects made available
        /// under the policy of the underlying data source cache.
        /// 
        /// </summary>
        ///
        /// <returns>List&lt;IImpl&lt;Type.NAME&gt;&gt;
        /// </returns>
        protected override System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx> FindAllImpl() {
            // Reuses the static find-all query while the data source's StarfishMetaModel is the
            // same reference as before; otherwise GetFindAllQuery rebuilds the query first and
            // records the new metamodel.
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery queryObject = GetFindAllQuery(this.OdtDataSource.StarfishMetaModel, AbstractImplAccessor.StarfishQueryFactory);
            // Runs the query through the data source cache. The single value operand fills
            // parameter 0, which the query compares with LogicalActions_ELEMENT_TYPE. ZERO_OR_MORE
            // allows the result to be empty or to hold any number of matching objects, so an empty
            // store yields an empty list rather than an error at this level.
            return this.OdtDataSource.Cache.FindObject(
                ms_ConcreteTypeDataModelType, 
                ((Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource)(this.OdtDataSource)), 
                queryObject, 
                new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] {
                        AbstractImplAccessor.StarfishQueryFactory.CreateValueOperand(AbstractImplAccessor.StarfishQueryFactory.CreateDataValue(""))}, 
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_MORE);
        }
        
        /// <summary>
        /// Explicit implementation for the IImplModelItem view of the accessor. It forwards to the
        /// class's own GetImpl, so a durable id resolves the same way whether the caller holds the
        /// concrete accessor or this interface.
        /// </summary>
        IImplModelItem Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId durableId) {
            return this.GetImpl(durableId);
        }
        
        /// <summary>
        /// Same forwarding for the IImplBaseCatalogPumpData view, so base-type callers get the
        /// concrete impl found by the class's own GetImpl.
        /// </summary>
        IImplBaseCatalogPumpData Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplBaseCatalogPumpData>.GetImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId durableId) {
            return this.GetImpl(durableId);
        }
        
        /// <summary>
        /// Translates a facade property name into the attribute names that store it, returning true
        /// when the name is handled here. The tests are exact, case-sensitive string comparisons
        /// made in sequence, and the first match wins. Each handled name sets partName to null and
        /// returns a one-element attribute list. Names that are not listed fall through to the base
        /// class. Example: "BrandId" yields partName null, attributeNames ["Brand.DURABLE_ID"] and
        /// true, while "Finished" or an unknown name is answered by the base implementation.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out System.Collections.Generic.IList<string> attributeNames) {
            // Most pump properties map to an attribute with exactly the same name; here
            // "MaxFlowRate" maps to "MaxFlowRate".
            if ("MaxFlowRate" == propertyName) {
                partName = null;
                attributeNames = new[] {
                        "MaxFlowRate"};
                return true;
            }
            if ("MinFlowRate" == propertyName) {
                partName = null;
                attributeNames = new[] {
                        "MinFlowRate"};
                return true;
            }
            if ("DesignProductionRate" == propertyName) {
                partName = null;
                attributeNames = new[] {
                        "DesignProductionRate"};
                return true;
            }
            if ("UseViscosityCorrection" == propertyName) {
                partName = null;
                attributeNames = new[] {
                        "UseViscosityCorrection"};
                return true;
            }
            if ("GasSeparatorEfficiency" == propertyName) {
                partName = null;
                attributeNames = new[] {
                        "GasSeparatorEfficiency"};
                return true;
            }
            if ("NumberStages" == propertyName) {
                partName = null;
                attributeNames = new[] {
                        "NumberStages"};
                return true;
            }
            if ("HasGasSeparator" == propertyName) {
                partName = null;
                attributeNames = new[] {
                        "HasGasSeparator"};
                return true;
            }
            if ("BaseStages" == propertyName) {
                partName = null;
                attributeNames = new[] {
                        "BaseStages"};
                return true;
            }
            if ("HeadFactor" == propertyName) {
                partName = null;
                attributeNames = new[] {
                        "HeadFactor"};
                return true;
            }
            if ("PerformanceCurve" == propertyName) {
                partName = null;
                attributeNames = new[] {
                        "PerformanceCurve"};
                return true;
            }
            if ("" == propertyName) {
                partName = null;
                attributeNames = new[] {
                        ""};
                return true;
            }
            if ("" == propertyName) {
                partName = null;
                attributeNames = new[] {
                        ""};
                return true;
            }
            if ("" == propertyName) {
                partName = null;
                attributeNames = new[] {
                        ""};
                return true;
            }
            if ("" == propertyName) {
                partName = null;
                attributeNames = new[] {
                        ""};
                return true;
            }
            // DURABLE_ID is handled here directly, and maps to the same column that the cached
            // queries select and that GetPrimaryKeyAttributes returns.
            if ("DURABLE_ID" == propertyName) {
                partName = null;
                attributeNames = new[] {
                        "DURABLE_ID"};
                return true;
            }
            // Reference properties map to a dotted path naming the referenced object's DURABLE_ID,
            // not to a plain column name.
            if ("BrandId" == propertyName) {
                partName = null;
                attributeNames = new[] {
                        "Brand.DURABLE_ID"};
                return true;
            }
            // Here the property name and the attribute name differ: SerialNumber is stored as
            // SERIAL_NUMBER.
            if ("SerialNumber" == propertyName) {
                partName = null;
                attributeNames = new[] {
                        "SERIAL_NUMBER"};
                return true;
            }
            // Uses the same dotted form as BrandId, pointing at the durable id of the oil rate
            // unit reference.
            if ("OilRateUnitId" == propertyName) {
                partName = null;
                attributeNames = new[] {
                        "OilRateUnit.DURABLE_ID"};
                return true;
            }
            if ("" == propertyName) {
                partName = null;
                attributeNames = new[] {
                        ""};
                return true;
            }
            // Finished is answered entirely by the base class, in the same way as any name not
            // matched above.
            if ("Finished" == propertyName) {
                return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
            }
            // Names not listed here, including properties declared on base types, are resolved by
            // the base implementation, which sets both out values and the return value.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }
        
        /// <summary>
        /// Looks up the root entity and asks getSimpleTableReference for alias "T", then returns an
        /// empty array whatever partName is. The lists passed in for bindings, conditions, joins
        /// and other attributes are not changed by this method.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, System.Collections.Generic.IDictionary<string, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference> tableReferences, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional> conditions, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IJoinedTableReference> joins, System.Collections.Generic.IList<string> otherAttributes) {
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition rootEntity = metaModel.GetEntity("");
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference rootTable = getSimpleTableReference("T", rootEntity);
            if (string.IsNullOrEmpty(partName)) {
            }
            return new string[] {};
        }
        
        /// <summary>
        /// Explicit HasImpl for the IImplModelItem view; it forwards to the class's own HasImpl, so
        /// both views give the same answer for a durable id.
        /// </summary>
        bool Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId durableId) {
            return this.HasImpl(durableId);
        }
        
        /// <summary>
        /// Same forwarding for the IImplBaseCatalogPumpData view.
        /// </summary>
        bool Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplBaseCatalogPumpData>.HasImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId durableId) {
            return this.HasImpl(durableId);
        }
        
        /// <summary>
        /// Handler for ImplRemoving. It converts the impl being removed into its facade and asks
        /// that facade's accessor whether the deletion may proceed. If the handler returns without
        /// calling SetCancelled, the removal continues.
        /// </summary>
        private void GenericPumpCatalogData_ImplRemoving(object sender, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplDeletingEventArgs<IImplGenericPumpCatalogData> args) {
            // ToFacade is called with the impl from the event args; a null facade here means the
            // check below is skipped.
            GenericPumpCatalogData facade = this.Host.Admin.ToFacade<GenericPumpCatalogData>(args.Impl);
            // The facade accessor is cast to the typed Accessor for this facade and impl pair; an
            // accessor of another type would throw InvalidCastException here.
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<GenericPumpCatalogData, IImplGenericPumpCatalogData> prAccessor = ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<GenericPumpCatalogData, IImplGenericPumpCatalogData>)(this.Host.Admin.GetFacadeAccessor(args.Impl)));
            // Because of the short-circuit &&, OnFacadeDeleting is called only for a non-null
            // facade. When no facade exists, nothing is cancelled and the removal goes ahead.
            if ((((facade != null) 
                        && (prAccessor.OnFacadeDeleting(facade) == false)))) {
                // A false answer from OnFacadeDeleting vetoes the removal through the event args,
                // which the code raising ImplRemoving receives back.
                args.SetCancelled();
            }
        }
        
        /// <summary>
        /// Implements creation of a new instance of an implementation entity.
        /// </summary>
        ///
        /// <param name="initValuePairs">Initial values of selected impl attributes </param>
        ///
        /// <returns>IImplGenericPumpCatalogData</returns>
        protected override IImplGenericPumpCatalogData MakeNewImpl(object[] initValuePairs) {
            // Builds a fresh impl from initial attribute/value pairs. Unlike the rootPart overload
            // below, this overload neither registers the impl in ImplCache nor asks the host for a
            // facade.
            return new GenericPumpCatalogDataSeabedImpl(this.Cache, this, this.DataSource, initValuePairs);
        }
        
        /// <summary>
        /// Forwards for the IImplBaseCatalogPumpData view, so a caller holding that view gets the
        /// same concrete impl, with the same cache registration and facade creation, as the
        /// overload below.
        /// </summary>
        IImplBaseCatalogPumpData Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplBaseCatalogPumpData>.MakeNewImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart) {
            return this.MakeNewImpl(rootPart);
        }
        
        /// <summary>
        /// Same forwarding for the IImplModelItem view.
        /// </summary>
        IImplModelItem Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart) {
            return this.MakeNewImpl(rootPart);
        }
        
        /// <summary>
        /// Make new implementation GenericPumpCatalogDataAccessor from read only values. This is somewhat
        /// an incompatible pattern with accessors and Seabed, but necessary for support of the
        /// query mechanism. The root part of the impl must be known up front so that the asset
        /// values will be correct.
        /// 
        /// 
        /// </summary>
        ///
        /// <param name="rootPart">- root part of the impl </param>
        ///
        /// <returns>IImpl&lt;Type.NAME&gt;</returns>
        protected override IImplGenericPumpCatalogData MakeNewImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx rootPart) {
            // The root part is cast to DataObject; a root part of any other IDictionaryObjectEx
            // type would throw InvalidCastException before anything is registered.
            IImplGenericPumpCatalogData newImpl = new GenericPumpCatalogDataSeabedImpl(this.Cache, this, this.DataSource, ((Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.DataObject)(rootPart)));
            // Registration comes first, so the impl is already in ImplCache by the time ToFacade
            // runs on the next line.
            ImplCache.Register(newImpl);
            // Called for its effect on the host: the facade it returns is discarded, and the
            // caller receives the impl.
            this.Host.Admin.ToFacade<GenericPumpCatalogData>(newImpl);
            return newImpl;
        }
        
        /// <summary>
        /// Constructs an instance of the query processing helper for this Impl Accessor
        /// </summary>
        ///
        /// <param name="metaModel"> </param>
        ///
        /// <returns>AbstractQueryProcessor</returns>
        protected override AbstractQueryProcessor MakeQueryProcessor(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel) {
            // Each call creates a new nested QueryProcessor for the given metamodel; no processor
            // is cached by this accessor.
            return new QueryProcessor(metaModel);
        }
        
        /// <summary>
        /// Builds the cached query that selects all entries of this type
        /// </summary>
        ///
        /// <param name="metaModel">  </param>
        /// <param name="queryFactory">  </param>
        ///
        /// <returns>ISelectQuery</returns>
        private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetFindAllQuery(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory) {
            // A query is reused only when one has been built and the metamodel is the same
            // reference. Because s_QueryMetaModel is shared with GetCompatibleRootPartQuery, it
            // holds whichever metamodel either builder used last.
            if (((s_FindAllQuery != null) 
                        && (metaModel == s_QueryMetaModel))) {
                return s_FindAllQuery;
            }
            // The root entity definition comes from the metamodel passed in, so the query's
            // attributes belong to that model instance.
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition rootEntity = metaModel.GetEntity("");
            // The root table gets the alias "T", the same alias the QueryProcessor uses for every
            // attribute operand.
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference rootTable = queryFactory.CreateSimpleTableReference(rootEntity, "T");
            // The select list has a single column, DURABLE_ID of the root table, so results
            // identify objects by durable id only.
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression idAttributeExpression = queryFactory.CreateAttributeExpression(false, false, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] {
                        queryFactory.CreateAttributeOperand(rootEntity.GetAttribute("DURABLE_ID"), rootTable)});
            // WHERE clause: LogicalActions_ELEMENT_TYPE equal to parameter 0, typed VARCHAR.
            // Callers must bind exactly one value operand for index 0, as FindAllImpl does.
            s_FindAllQuery = queryFactory.CreateSelectQuery(idAttributeExpression, rootTable, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(rootEntity.GetAttribute("LogicalActions_ELEMENT_TYPE"), rootTable), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, "B530A5C9_44B4_4505_9720_836F199DAABF", 0)), null);
            // The metamodel is recorded after the query is stored, so the next call with the same
            // metamodel returns the cached query.
            s_QueryMetaModel = metaModel;
            return s_FindAllQuery;
        }
        
        /// <summary>
        /// Builds or reuses the query behind IsCompatibleRootPart, with the same reuse rule, and
        /// the same shared metamodel field, as GetFindAllQuery.
        /// </summary>
        private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetCompatibleRootPartQuery(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory) {
            if (((s_CompatibleRootPartQuery != null) 
                        && (metaModel == s_QueryMetaModel))) {
                return s_CompatibleRootPartQuery;
            }
            // Rebuilds from the root entity of the given metamodel, aliased "T", selecting only
            // DURABLE_ID just as the find-all query does.
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition rootEntity = metaModel.GetEntity("");
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference rootTable = queryFactory.CreateSimpleTableReference(rootEntity, "T");
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression idAttributeExpression = queryFactory.CreateAttributeExpression(false, false, new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] {
                        queryFactory.CreateAttributeOperand(rootEntity.GetAttribute("DURABLE_ID"), rootTable)});
            // The same element-type predicate at parameter 0 is ANDed with DURABLE_ID equal to an
            // INTEGER parameter 1. Callers therefore bind two operands in order: the element-type
            // value first and the durable id second.
            s_CompatibleRootPartQuery = queryFactory.CreateSelectQuery(idAttributeExpression, rootTable, queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(rootEntity.GetAttribute("LogicalActions_ELEMENT_TYPE"), rootTable), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, "B530A5C9_44B4_4505_9720_836F199DAABF", 0)), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(rootEntity.GetAttribute("DURABLE_ID"), rootTable), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "EB8E10DA_AED2_4913_8A8E_E9637EBC2600", 0))), null);
            // Writes the shared metamodel field, which GetFindAllQuery also reads for its own
            // cache check.
            s_QueryMetaModel = metaModel;
            return s_CompatibleRootPartQuery;
        }
        
        /// <summary>
        /// Deletion runs in stages and short-circuits from left to right. An impl whose IsGood is
        /// false returns false without touching storage. Otherwise the concrete impl's own Delete
        /// runs first, and base.DeleteImpl runs only if that returns true. Any failed stage yields
        /// false. The cast assumes the impl is a GenericPumpCatalogDataSeabedImpl, as both
        /// MakeNewImpl overloads produce; other implementations would throw InvalidCastException.
        /// </summary>
        public override bool DeleteImpl(IImplGenericPumpCatalogData impl) {
            return (impl.IsGood 
                        && (((GenericPumpCatalogDataSeabedImpl)(impl)).Delete() && base.DeleteImpl(impl)));
        }
        
        /// <summary>
        /// Determine if the given root part is compatible with this <ins>XyzAccessor</ins>.
        /// "Compatible" means that its LogicalAttributes_ELEMENT_TYPE is congruent with the value expected for the concrete type of this accessor.
        /// </summary>
        ///
        /// <param name="obj"></param>
        ///
        /// <returns></returns>
        public override bool IsCompatibleRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx obj) {
            // The base check must pass first; when it fails, the cache is never queried and the
            // method returns false.
            if (base.IsCompatibleRootPart(obj)) {
                // Uses the two-parameter query from GetCompatibleRootPartQuery, reusing it while
                // the data source's metamodel reference is unchanged.
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery queryObject = GetCompatibleRootPartQuery(this.OdtDataSource.StarfishMetaModel, AbstractImplAccessor.StarfishQueryFactory);
                // Binds parameter 0 to the element-type value and parameter 1 to the object's own
                // DURABLE_ID, read with GetInt, then asks the cache for zero or one match. The
                // object counts as compatible only if it appears in that result. For example, if
                // the object has durable id 42 but its stored element type does not equal this
                // type's value, the result is empty and Contains returns false.
                return this.OdtDataSource.Cache.FindObject(
                    ms_ConcreteTypeDataModelType, 
                    ((Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource)(this.OdtDataSource)), 
                    queryObject, 
                    new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand[] {
                            AbstractImplAccessor.StarfishQueryFactory.CreateValueOperand(AbstractImplAccessor.StarfishQueryFactory.CreateDataValue("")), 
                            AbstractImplAccessor.StarfishQueryFactory.CreateValueOperand(AbstractImplAccessor.StarfishQueryFactory.CreateDataValue(obj.GetInt("DURABLE_ID"), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "EB8E10DA_AED2_4913_8A8E_E9637EBC2600"))}, 
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Cardinality.ZERO_OR_ONE).Contains(obj);
            }
            // Reached only when the base class has already rejected the object.
            return false;
        }
        
        /// <summary>
        /// The static data model type is created once, when the class is initialized, before any
        /// instance uses DataModelType, FindAllImpl or IsCompatibleRootPart.
        /// </summary>
        private static Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType ms_ConcreteTypeDataModelType = new Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType("");
        
        /// <summary>
        /// <b>QueryProcessor</b> is the query processing helper for the <b>GenericPumpCatalogDataSeabedImplAccessor</b>.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
        internal class QueryProcessor : BaseCatalogPumpDataSeabedImplAccessor.QueryProcessor {
            
            /// <summary>
            /// Constructs an instance of QueryProcessor
            /// </summary>
            ///
            /// <param name="metaModel"> </param>
            public QueryProcessor(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel) : 
                    base(metaModel) {
            }
            
            /// <summary>
            /// Entity of the root entity (type name)
            /// </summary>
            ///
            /// <value>string</value>
            protected override string RootEntityTypeName {
                // Returns a fixed name to the base processor; this class never changes it.
                get {
                    return "";
                }
            }
            
            /// <summary>
            /// Creates a condition. This condition is used for QueryCriteria.BaseStages
            /// </summary>
            ///
            /// <param name="criteria">   </param>
            /// <param name="parameterBindings"> </param>
            ///
            /// <returns>IConditional</returns>
            protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetBaseStages(GenericPumpCatalogDataAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings) {
                // Per-attribute condition builder; the others follow the same pattern. The result
                // depends only on criteria.BaseStages.Operator. IS_NULL and IS_NOT_NULL produce a
                // unary predicate with no parameter. BETWEEN and NOT_BETWEEN produce null and bind
                // nothing. Any other operator produces a binary predicate against one positional
                // INTEGER parameter and appends exactly one binding. The caller must ensure
                // criteria.BaseStages and its Operator are non-null, as MakeQueryFromCriteria
                // does.
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional cond = null;
                // Every builder refers to the root table under the alias "T", so all conditions
                // and orderings in one query use the same table reference.
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference rootTable = this.GetSimpleTableReference("T", this.Model.GetEntity(""));
                // Null checks carry no value, so this path creates no parameter placeholder and
                // adds no binding.
                if (((criteria.BaseStages.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL) 
                            || (criteria.BaseStages.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL))) {
                    // The unary predicate passes the criterion's own operator through, so IS_NULL
                    // and IS_NOT_NULL reach the query unchanged.
                    cond = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(rootTable.QueryEntity.GetAttribute("BaseStages"), rootTable), criteria.BaseStages.Operator);
                    return cond;
                }
                // For BETWEEN and NOT_BETWEEN this branch is skipped; the method reaches the final
                // return with cond still null and parameterBindings unchanged.
                if (((criteria.BaseStages.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN) 
                            && (criteria.BaseStages.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN))) {
                    // The placeholder index is parameterBindings.Count, taken before the Add
                    // below, so it always names the slot where the value lands. Example: with two
                    // bindings already present, the placeholder gets index 2 and the value added
                    // next sits at position 2.
                    cond = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(rootTable.QueryEntity.GetAttribute("BaseStages"), rootTable), criteria.BaseStages.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "EB8E10DA_AED2_4913_8A8E_E9637EBC2600"));
                    // A non-null set of values is bound as a single array operand. The cast
                    // requires an int[]; any other collection throws InvalidCastException.
                    if ((criteria.BaseStages.SetConstraintValues != null)) {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(((int[])(criteria.BaseStages.SetConstraintValues)))));
                    }
                    else {
                        // With no set, the single SingletonConstraintValue is bound instead, again
                        // as one operand.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.BaseStages.SingletonConstraintValue)));
                    }
                    return cond;
                }
                // Reached only for BETWEEN or NOT_BETWEEN, and returns null.
                return cond;
            }
            
            /// <summary>
            /// Returns the array of concrete 'xyz' implementation type names that are subtypes of Type
            /// 
            /// </summary>
            ///
            /// <returns>string[]</returns>
            protected override string[] GetConcreteSubtypeNames() {
                // Returns the shared static array, so every call and every processor instance
                // receives the same array object.
                return ms_ConcreteSubtypeNames;
            }
            
            /// <summary>
            /// Creates a condition. This condition is used for QueryCriteria.DesignProductionRate
            /// </summary>
            ///
            /// <param name="criteria">   </param>
            /// <param name="parameterBindings"> </param>
            ///
            /// <returns>IConditional</returns>
            protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetDesignProductionRate(GenericPumpCatalogDataAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings) {
                // Same shape as GetBaseStages, but for DesignProductionRate, whose parameter is
                // typed DOUBLE.
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional cond = null;
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference rootTable = this.GetSimpleTableReference("T", this.Model.GetEntity(""));
                if (((criteria.DesignProductionRate.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL) 
                            || (criteria.DesignProductionRate.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL))) {
                    cond = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(rootTable.QueryEntity.GetAttribute("DesignProductionRate"), rootTable), criteria.DesignProductionRate.Operator);
                    return cond;
                }
                if (((criteria.DesignProductionRate.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN) 
                            && (criteria.DesignProductionRate.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN))) {
                    // DOUBLE placeholder at index parameterBindings.Count; a set constraint must
                    // then be a double[] for the cast below to succeed.
                    cond = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(rootTable.QueryEntity.GetAttribute("DesignProductionRate"), rootTable), criteria.DesignProductionRate.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, "F7198D53_8A60_4870_9431_92FE4282F82B"));
                    if ((criteria.DesignProductionRate.SetConstraintValues != null)) {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(((double[])(criteria.DesignProductionRate.SetConstraintValues)))));
                    }
                    else {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.DesignProductionRate.SingletonConstraintValue)));
                    }
                    return cond;
                }
                return cond;
            }
            
            /// <summary>
            /// Creates a condition. This condition is used for QueryCriteria.GasSeparatorEfficiency
            /// </summary>
            ///
            /// <param name="criteria">   </param>
            /// <param name="parameterBindings"> </param>
            ///
            /// <returns>IConditional</returns>
            protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetGasSeparatorEfficiency(GenericPumpCatalogDataAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings) {
                // Same shape for GasSeparatorEfficiency with a DOUBLE parameter; BETWEEN and
                // NOT_BETWEEN again leave the result null and add no binding.
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional cond = null;
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference rootTable = this.GetSimpleTableReference("T", this.Model.GetEntity(""));
                if (((criteria.GasSeparatorEfficiency.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL) 
                            || (criteria.GasSeparatorEfficiency.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL))) {
                    cond = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(rootTable.QueryEntity.GetAttribute("GasSeparatorEfficiency"), rootTable), criteria.GasSeparatorEfficiency.Operator);
                    return cond;
                }
                if (((criteria.GasSeparatorEfficiency.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN) 
                            && (criteria.GasSeparatorEfficiency.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN))) {
                    // The parameter is typed DOUBLE here, so a set constraint must be a double[]
                    // and a singleton a value the factory accepts as such.
                    cond = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(rootTable.QueryEntity.GetAttribute("GasSeparatorEfficiency"), rootTable), criteria.GasSeparatorEfficiency.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, "F7198D53_8A60_4870_9431_92FE4282F82B"));
                    if ((criteria.GasSeparatorEfficiency.SetConstraintValues != null)) {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(((double[])(criteria.GasSeparatorEfficiency.SetConstraintValues)))));
                    }
                    else {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.GasSeparatorEfficiency.SingletonConstraintValue)));
                    }
                    return cond;
                }
                return cond;
            }
            
            /// <summary>
            /// Creates a condition. This condition is used for QueryCriteria.HasGasSeparator
            /// </summary>
            ///
            /// <param name="criteria">   </param>
            /// <param name="parameterBindings"> </param>
            ///
            /// <returns>IConditional</returns>
            protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetHasGasSeparator(GenericPumpCatalogDataAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings) {
                // A boolean attribute compared through an INTEGER parameter: each bool is passed
                // through BaseCatalogPumpDataSeabedImpl.ConvertToInt32Internal before it is bound,
                // both for sets and for single values.
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional cond = null;
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference rootTable = this.GetSimpleTableReference("T", this.Model.GetEntity(""));
                if (((criteria.HasGasSeparator.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL) 
                            || (criteria.HasGasSeparator.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL))) {
                    cond = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(rootTable.QueryEntity.GetAttribute("HasGasSeparator"), rootTable), criteria.HasGasSeparator.Operator);
                    return cond;
                }
                if (((criteria.HasGasSeparator.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN) 
                            && (criteria.HasGasSeparator.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN))) {
                    // The placeholder is INTEGER-typed even though the criterion is boolean,
                    // matching the converted values bound below.
                    cond = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(rootTable.QueryEntity.GetAttribute("HasGasSeparator"), rootTable), criteria.HasGasSeparator.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "EB8E10DA_AED2_4913_8A8E_E9637EBC2600"));
                    if ((criteria.HasGasSeparator.SetConstraintValues != null)) {
                        // The array length comes from a LINQ Count over the set values; the loop
                        // condition below recounts on every iteration.
                        int[] vals = new int[System.Linq.Enumerable.Count(criteria.HasGasSeparator.SetConstraintValues)];
                        // The set must actually be a List<bool>; any other collection type throws
                        // InvalidCastException on this cast.
                        System.Collections.Generic.List<bool> setValues = ((System.Collections.Generic.List<bool>)(criteria.HasGasSeparator.SetConstraintValues));
                        for (int i = 0; (i 
                                    < System.Linq.Enumerable.Count(criteria.HasGasSeparator.SetConstraintValues)); i++) {
                            // Conversion is element by element, so the bound array holds integers
                            // in the same positions as the original bools.
                            vals[i] = BaseCatalogPumpDataSeabedImpl.ConvertToInt32Internal(setValues[i]);
                        }
                        // The converted array is bound as one operand, matching the single
                        // placeholder created above.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(vals)));
                    }
                    else {
                        // A single bool is converted the same way before it is bound.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(BaseCatalogPumpDataSeabedImpl.ConvertToInt32Internal(criteria.HasGasSeparator.SingletonConstraintValue))));
                    }
                    return cond;
                }
                return cond;
            }
            
            /// <summary>
            /// Creates a condition. This condition is used for QueryCriteria.HeadFactor
            /// </summary>
            ///
            /// <param name="criteria">   </param>
            /// <param name="parameterBindings"> </param>
            ///
            /// <returns>IConditional</returns>
            protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetHeadFactor(GenericPumpCatalogDataAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings) {
                // Same shape for HeadFactor: DOUBLE parameter, a double[] cast for sets, and null
                // for BETWEEN and NOT_BETWEEN.
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional cond = null;
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference rootTable = this.GetSimpleTableReference("T", this.Model.GetEntity(""));
                if (((criteria.HeadFactor.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL) 
                            || (criteria.HeadFactor.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL))) {
                    cond = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(rootTable.QueryEntity.GetAttribute("HeadFactor"), rootTable), criteria.HeadFactor.Operator);
                    return cond;
                }
                if (((criteria.HeadFactor.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN) 
                            && (criteria.HeadFactor.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN))) {
                    cond = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(rootTable.QueryEntity.GetAttribute("HeadFactor"), rootTable), criteria.HeadFactor.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, "F7198D53_8A60_4870_9431_92FE4282F82B"));
                    if ((criteria.HeadFactor.SetConstraintValues != null)) {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(((double[])(criteria.HeadFactor.SetConstraintValues)))));
                    }
                    else {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.HeadFactor.SingletonConstraintValue)));
                    }
                    return cond;
                }
                return cond;
            }
            
            /// <summary>
            /// Creates a condition. This condition is used for QueryCriteria.MaxFlowRate
            /// </summary>
            ///
            /// <param name="criteria">   </param>
            /// <param name="parameterBindings"> </param>
            ///
            /// <returns>IConditional</returns>
            protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetMaxFlowRate(GenericPumpCatalogDataAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings) {
                // Same shape for MaxFlowRate, with a DOUBLE parameter and one binding added only
                // on the binary-predicate path.
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional cond = null;
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference rootTable = this.GetSimpleTableReference("T", this.Model.GetEntity(""));
                if (((criteria.MaxFlowRate.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL) 
                            || (criteria.MaxFlowRate.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL))) {
                    cond = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(rootTable.QueryEntity.GetAttribute("MaxFlowRate"), rootTable), criteria.MaxFlowRate.Operator);
                    return cond;
                }
                if (((criteria.MaxFlowRate.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN) 
                            && (criteria.MaxFlowRate.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN))) {
                    cond = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(rootTable.QueryEntity.GetAttribute("MaxFlowRate"), rootTable), criteria.MaxFlowRate.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, "F7198D53_8A60_4870_9431_92FE4282F82B"));
                    if ((criteria.MaxFlowRate.SetConstraintValues != null)) {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(((double[])(criteria.MaxFlowRate.SetConstraintValues)))));
                    }
                    else {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.MaxFlowRate.SingletonConstraintValue)));
                    }
                    return cond;
                }
                return cond;
            }
            
            /// <summary>
            /// Creates a condition. This condition is used for QueryCriteria.MinFlowRate
            /// </summary>
            ///
            /// <param name="criteria">   </param>
            /// <param name="parameterBindings"> </param>
            ///
            /// <returns>IConditional</returns>
            protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetMinFlowRate(GenericPumpCatalogDataAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings) {
                // Same shape for MinFlowRate, with a DOUBLE parameter; null-check operators bind
                // nothing.
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional cond = null;
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference rootTable = this.GetSimpleTableReference("T", this.Model.GetEntity(""));
                if (((criteria.MinFlowRate.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL) 
                            || (criteria.MinFlowRate.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL))) {
                    cond = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(rootTable.QueryEntity.GetAttribute("MinFlowRate"), rootTable), criteria.MinFlowRate.Operator);
                    return cond;
                }
                if (((criteria.MinFlowRate.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN) 
                            && (criteria.MinFlowRate.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN))) {
                    cond = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(rootTable.QueryEntity.GetAttribute("MinFlowRate"), rootTable), criteria.MinFlowRate.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, "F7198D53_8A60_4870_9431_92FE4282F82B"));
                    if ((criteria.MinFlowRate.SetConstraintValues != null)) {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(((double[])(criteria.MinFlowRate.SetConstraintValues)))));
                    }
                    else {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.MinFlowRate.SingletonConstraintValue)));
                    }
                    return cond;
                }
                return cond;
            }
            
            /// <summary>
            /// Creates a condition. This condition is used for QueryCriteria.NumberStages
            /// </summary>
            ///
            /// <param name="criteria">   </param>
            /// <param name="parameterBindings"> </param>
            ///
            /// <returns>IConditional</returns>
            protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetNumberStages(GenericPumpCatalogDataAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings) {
                // Same shape for NumberStages, with an INTEGER parameter; a set constraint must be
                // an int[].
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional cond = null;
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference rootTable = this.GetSimpleTableReference("T", this.Model.GetEntity(""));
                if (((criteria.NumberStages.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL) 
                            || (criteria.NumberStages.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL))) {
                    cond = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(rootTable.QueryEntity.GetAttribute("NumberStages"), rootTable), criteria.NumberStages.Operator);
                    return cond;
                }
                if (((criteria.NumberStages.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN) 
                            && (criteria.NumberStages.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN))) {
                    cond = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(rootTable.QueryEntity.GetAttribute("NumberStages"), rootTable), criteria.NumberStages.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "EB8E10DA_AED2_4913_8A8E_E9637EBC2600"));
                    if ((criteria.NumberStages.SetConstraintValues != null)) {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(((int[])(criteria.NumberStages.SetConstraintValues)))));
                    }
                    else {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.NumberStages.SingletonConstraintValue)));
                    }
                    return cond;
                }
                return cond;
            }
            
            /// <summary>
            /// Creates a condition. This condition is used for QueryCriteria.PerformanceCurve
            /// </summary>
            ///
            /// <param name="criteria">   </param>
            /// <param name="parameterBindings"> </param>
            ///
            /// <returns>IConditional</returns>
            protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetPerformanceCurve(GenericPumpCatalogDataAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings) {
                // Only looks up the root entity, its "T" table reference and the model. No
                // condition is built and no binding is added, so this returns null for every
                // operator.
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition rootEntityDef = this.Model.GetEntity("");
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference rootTable = this.GetSimpleTableReference("T", rootEntityDef);
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel = this.Model;
                return null;
            }
            
            /// <summary>
            /// Creates a condition. This condition is used for QueryCriteria.UseViscosityCorrection
            /// </summary>
            ///
            /// <param name="criteria">   </param>
            /// <param name="parameterBindings"> </param>
            ///
            /// <returns>IConditional</returns>
            protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetUseViscosityCorrection(GenericPumpCatalogDataAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings) {
                // Same boolean-as-integer handling as GetHasGasSeparator, applied to
                // UseViscosityCorrection.
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional cond = null;
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference rootTable = this.GetSimpleTableReference("T", this.Model.GetEntity(""));
                if (((criteria.UseViscosityCorrection.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL) 
                            || (criteria.UseViscosityCorrection.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL))) {
                    cond = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(rootTable.QueryEntity.GetAttribute("UseViscosityCorrection"), rootTable), criteria.UseViscosityCorrection.Operator);
                    return cond;
                }
                if (((criteria.UseViscosityCorrection.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN) 
                            && (criteria.UseViscosityCorrection.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN))) {
                    cond = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(rootTable.QueryEntity.GetAttribute("UseViscosityCorrection"), rootTable), criteria.UseViscosityCorrection.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "EB8E10DA_AED2_4913_8A8E_E9637EBC2600"));
                    if ((criteria.UseViscosityCorrection.SetConstraintValues != null)) {
                        // The array is sized from the LINQ count of the set values.
                        int[] vals = new int[System.Linq.Enumerable.Count(criteria.UseViscosityCorrection.SetConstraintValues)];
                        // The cast requires a List<bool>; other collection types throw
                        // InvalidCastException.
                        System.Collections.Generic.List<bool> setValues = ((System.Collections.Generic.List<bool>)(criteria.UseViscosityCorrection.SetConstraintValues));
                        for (int i = 0; (i 
                                    < System.Linq.Enumerable.Count(criteria.UseViscosityCorrection.SetConstraintValues)); i++) {
                            vals[i] = BaseCatalogPumpDataSeabedImpl.ConvertToInt32Internal(setValues[i]);
                        }
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(vals)));
                    }
                    else {
                        // A single bool is converted to an integer before it is bound, matching
                        // the INTEGER placeholder.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(BaseCatalogPumpDataSeabedImpl.ConvertToInt32Internal(criteria.UseViscosityCorrection.SingletonConstraintValue))));
                    }
                    return cond;
                }
                return cond;
            }
            
            /// <summary>
            /// Primary key attribute operands of the select part of a query
            /// </summary>
            ///
            /// <returns>   Primary key attribute operands of the select part of a query</returns>
            public override Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] GetPrimaryKeyAttributes() {
                // The primary key is the single DURABLE_ID column of alias "T", the same column
                // that the accessor's cached queries select.
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition rootEntity = this.Model.GetEntity("");
                return new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] {
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute("DURABLE_ID"), this.GetSimpleTableReference("T", rootEntity))};
            }
            
            /// <summary>
            /// Return a vector of logical conditions for this query processor and the given
            /// QueryCriteria.
            /// 
            /// </summary>
            ///
            /// <param name="xcriteria">        - criteria for selecting the object </param>
            /// <param name="conditions">    - to be processed and returned by the query creation </param>
            /// <param name="parameterBindings"> </param>
            ///
            /// <returns>
            /// </returns>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional> conditions, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings) {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl.StructuredQueryFactory();
                // Casts to this type's QueryCriteria; criteria built for another accessor throw
                // InvalidCastException here, before any list is changed.
                GenericPumpCatalogDataAccessor.QueryCriteria criteria = ((GenericPumpCatalogDataAccessor.QueryCriteria)(xcriteria));
                // This starting value is replaced by the result of the base call below, which is
                // what the method returns.
                bool lastEvalValue = true;
                // Criteria are handled in a fixed order, and that order decides the parameter
                // indices. Example: DesignProductionRate IS_NULL binds nothing, MaxFlowRate
                // EQUAL_TO 100.0 gets parameter 0 and NumberStages EQUAL_TO 4 gets parameter 1; if
                // the base adds no bindings, the element-type predicate at the end gets parameter
                // 2.
                if ((criteria.DesignProductionRate != null)) {
                    // A criterion with no operator adds no condition, but it can still add an
                    // ordering below.
                    if ((criteria.DesignProductionRate.Operator != null)) {
                        this.AddIfNonNull(conditions, this.GetDesignProductionRate(criteria, parameterBindings));
                    }
                    // The ordering is added whenever the criterion object exists, passing its
                    // Ordering and OrderRank to AddOrderingIfNotNone against the "T" column of the
                    // same name.
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference rootTable = this.GetSimpleTableReference("T", this.Model.GetEntity(""));
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(rootTable.QueryEntity.GetAttribute("DesignProductionRate"), rootTable), criteria.DesignProductionRate.Ordering, criteria.DesignProductionRate.OrderRank);
                }
                // Same condition-then-ordering steps for MaxFlowRate; its binding, if any, follows
                // those of DesignProductionRate.
                if ((criteria.MaxFlowRate != null)) {
                    if ((criteria.MaxFlowRate.Operator != null)) {
                        this.AddIfNonNull(conditions, this.GetMaxFlowRate(criteria, parameterBindings));
                    }
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference rootTable = this.GetSimpleTableReference("T", this.Model.GetEntity(""));
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(rootTable.QueryEntity.GetAttribute("MaxFlowRate"), rootTable), criteria.MaxFlowRate.Ordering, criteria.MaxFlowRate.OrderRank);
                }
                // Same steps for MinFlowRate.
                if ((criteria.MinFlowRate != null)) {
                    if ((criteria.MinFlowRate.Operator != null)) {
                        this.AddIfNonNull(conditions, this.GetMinFlowRate(criteria, parameterBindings));
                    }
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference rootTable = this.GetSimpleTableReference("T", this.Model.GetEntity(""));
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(rootTable.QueryEntity.GetAttribute("MinFlowRate"), rootTable), criteria.MinFlowRate.Ordering, criteria.MinFlowRate.OrderRank);
                }
                // Same steps for NumberStages.
                if ((criteria.NumberStages != null)) {
                    if ((criteria.NumberStages.Operator != null)) {
                        this.AddIfNonNull(conditions, this.GetNumberStages(criteria, parameterBindings));
                    }
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference rootTable = this.GetSimpleTableReference("T", this.Model.GetEntity(""));
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(rootTable.QueryEntity.GetAttribute("NumberStages"), rootTable), criteria.NumberStages.Ordering, criteria.NumberStages.OrderRank);
                }
                // Same steps for UseViscosityCorrection.
                if ((criteria.UseViscosityCorrection != null)) {
                    if ((criteria.UseViscosityCorrection.Operator != null)) {
                        this.AddIfNonNull(conditions, this.GetUseViscosityCorrection(criteria, parameterBindings));
                    }
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference rootTable = this.GetSimpleTableReference("T", this.Model.GetEntity(""));
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(rootTable.QueryEntity.GetAttribute("UseViscosityCorrection"), rootTable), criteria.UseViscosityCorrection.Ordering, criteria.UseViscosityCorrection.OrderRank);
                }
                // Same steps for GasSeparatorEfficiency.
                if ((criteria.GasSeparatorEfficiency != null)) {
                    if ((criteria.GasSeparatorEfficiency.Operator != null)) {
                        this.AddIfNonNull(conditions, this.GetGasSeparatorEfficiency(criteria, parameterBindings));
                    }
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference rootTable = this.GetSimpleTableReference("T", this.Model.GetEntity(""));
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(rootTable.QueryEntity.GetAttribute("GasSeparatorEfficiency"), rootTable), criteria.GasSeparatorEfficiency.Ordering, criteria.GasSeparatorEfficiency.OrderRank);
                }
                // Same steps for HasGasSeparator.
                if ((criteria.HasGasSeparator != null)) {
                    if ((criteria.HasGasSeparator.Operator != null)) {
                        this.AddIfNonNull(conditions, this.GetHasGasSeparator(criteria, parameterBindings));
                    }
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference rootTable = this.GetSimpleTableReference("T", this.Model.GetEntity(""));
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(rootTable.QueryEntity.GetAttribute("HasGasSeparator"), rootTable), criteria.HasGasSeparator.Ordering, criteria.HasGasSeparator.OrderRank);
                }
                // Same steps for BaseStages.
                if ((criteria.BaseStages != null)) {
                    if ((criteria.BaseStages.Operator != null)) {
                        this.AddIfNonNull(conditions, this.GetBaseStages(criteria, parameterBindings));
                    }
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference rootTable = this.GetSimpleTableReference("T", this.Model.GetEntity(""));
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(rootTable.QueryEntity.GetAttribute("BaseStages"), rootTable), criteria.BaseStages.Ordering, criteria.BaseStages.OrderRank);
                }
                // Same steps for HeadFactor, the last criterion that can add a binding before the
                // base class runs.
                if ((criteria.HeadFactor != null)) {
                    if ((criteria.HeadFactor.Operator != null)) {
                        this.AddIfNonNull(conditions, this.GetHeadFactor(criteria, parameterBindings));
                    }
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference rootTable = this.GetSimpleTableReference("T", this.Model.GetEntity(""));
                    this.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(rootTable.QueryEntity.GetAttribute("HeadFactor"), rootTable), criteria.HeadFactor.Ordering, criteria.HeadFactor.OrderRank);
                }
                // GetPerformanceCurve returns null, so this criterion never adds a condition.
                if ((criteria.PerformanceCurve != null)) {
                    if ((criteria.PerformanceCurve.Operator != null)) {
                        this.AddIfNonNull(conditions, this.GetPerformanceCurve(criteria, parameterBindings));
                    }
                    // PerformanceCurve cannot be ordered: any Ordering other than NONE throws
                    // NotSupportedException. Conditions and bindings appended for earlier criteria
                    // remain in the caller's lists when it throws.
                    if ((criteria.PerformanceCurve.Ordering != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Ordering.NONE)) {
                        throw new System.NotSupportedException();
                    }
                }
                // The base processor then handles the criteria it knows, appending to the same
                // lists, so its parameters are numbered after those added above.
                lastEvalValue = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
                // Replaces the "T" entry in TableReferences with a newly created reference to the
                // root entity before the element-type predicate is built.
                this.TableReferences["T"] = AbstractQueryProcessor.StarfishQueryFactory.CreateSimpleTableReference(this.Model.GetEntity(""), "T");
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition rootEntityDef = this.Model.GetEntity("");
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference typeTable = this.GetSimpleTableReference("T", rootEntityDef);
                // Limits results to this element type. The placeholder index is taken from Count
                // just before the matching Add below, so it comes after every binding added by
                // this class and by the base.
                conditions.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(rootEntityDef.GetAttribute("LogicalActions_ELEMENT_TYPE"), typeTable), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, "B530A5C9_44B4_4505_9720_836F199DAABF", 0)));
                // Binds the element-type value. It must stay immediately after the predicate, so
                // that the index taken above points at this value.
                parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue("")));
                // The return value comes only from the base call; the conditions added by this
                // class do not change it.
                return lastEvalValue;
            }
            
            /// <summary>
            /// Static one-element array of concrete subtype names, returned by
            /// GetConcreteSubtypeNames and shared by every processor instance.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new string[] {""};
        }
    }
    #pragma warning restore 1591
}
