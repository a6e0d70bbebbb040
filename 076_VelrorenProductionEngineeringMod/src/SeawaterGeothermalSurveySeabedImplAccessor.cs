/*
 * Connects seawater geothermal survey objects to a data store whose rows carry an objectType
 * column, filtering every lookup on the value "SeawaterGeothermalSurvey". Callers obtain the
 * accessor through Create, whose constructor hooks the removal event so that deletions can be
 * vetoed through the matching facade accessor. New impl objects are built either from initial
 * value pairs or from an existing root part; only the root-part path registers them in ImplCache
 * and creates their facade. Two select queries are built lazily and kept in static fields that
 * share a single cached meta model. The nested QueryProcessor turns query criteria into conditions
 * and positional parameter bindings, appending the objectType filter as the last binding.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

    /// <summary>
    /// <b>SeawaterGeothermalSurveySeabedImplAccessor</b> is the implementation accessor for IImplSeawaterGeothermalSurvey mapped to the Seabed data store.
    /// </summary>
    [Description("<b>SeawaterGeothermalSurveySeabedImplAccessor</b> is the implementation accessor for IImplSeawaterGeothermalSurvey mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public class SeawaterGeothermalSurveySeabedImplAccessor : ImplAccessor<IImplSeawaterGeothermalSurvey>, IAbstractEntityImplAccessor<IImplGeothermalSurvey>, IAbstractEntityImplAccessor<IImplModelItem> {
        /// <summary>
        /// Meta model that the two cached queries below were last built against; both builders
        /// compare against and overwrite this one field, so alternating between two different meta
        /// models makes each cached query rebuild on its next use.
        /// </summary>
        private static IModel ms_queryMetaModel;
        private static ISelectQuery ms_selectAllQuery;
        private static ISelectQuery ms_compatibleRootPartQuery;

        /// <summary>
        /// Private, so instances come only from Create; subscribing here ensures every removal
        /// passes through _OnImplRemoving0, which can cancel it.
        /// </summary>
        private SeawaterGeothermalSurveySeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            ImplRemoving += _OnImplRemoving0;
        }

        /// <summary>
        /// Returns the static me_seabed value, which is the key passed to
        /// OdtDataSource.Cache.FindObject by both the find-all and the root-part compatibility
        /// lookups.
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            get
            {
                return me_seabed;
            }
        }

        /// <summary>
        /// Gives internal callers access to the protected base removal check for a single impl.
        /// </summary>
        internal bool OnImplRemoving_(IImplSeawaterGeothermalSurvey impl)
        {
            return base.OnImplRemoving(impl);
        }

        internal static SeawaterGeothermalSurveySeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new SeawaterGeothermalSurveySeabedImplAccessor(dataSource, host, associationService);
        }

        /// <summary>
        /// Runs the cached select-all query with parameter 0 bound to "SeawaterGeothermalSurvey",
        /// so only rows of that objectType come back; ZERO_OR_MORE means an empty list is a valid
        /// result when no such rows exist.
        /// </summary>
        protected override IList<IDictionaryObjectEx> FindAllImpl()
        {
            ISelectQuery query = _StarfishSelectAllQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
            return OdtDataSource.Cache.FindObject(DataModelType, OdtDataSource, query, new IValueOperand[]{StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue("SeawaterGeothermalSurvey"))}, Cardinality.ZERO_OR_MORE);
        }

        /// <summary>
        /// Explicit interface form of the lookup that lets code holding the model-item accessor
        /// interface reach the same base GetImpl by durable id.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
        {
            return base.GetImpl(id);
        }

        /// <summary>
        /// Same base lookup exposed through the geothermal-survey accessor interface.
        /// </summary>
        IImplGeothermalSurvey IAbstractEntityImplAccessor<IImplGeothermalSurvey>.GetImpl(DurableId id)
        {
            return base.GetImpl(id);
        }

        /// <summary>
        /// Maps a facade property name to a part name and the store attribute names behind it; a
        /// null partName places the attribute on the root part. Most names map to themselves, but
        /// SurveyName, Description, SurveyDate and CreatedBy map to lower-camel attributes, so
        /// "SurveyName" yields ["surveyName"]. String == is ordinal and case-sensitive, so
        /// "surveyname" matches nothing here and falls through to the base class.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            if ("FluidTemperature" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{"FluidTemperature"};
                return true;
            }
            if ("WaterDepth" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{"WaterDepth"};
                return true;
            }
            if ("SaltingOutTemperature" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{"SaltingOutTemperature"};
                return true;
            }
            if ("SurfaceGeothermalGradient" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{"SurfaceGeothermalGradient"};
                return true;
            }
            if ("BottomHoleGeothermalGradient" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{"BottomHoleGeothermalGradient"};
                return true;
            }
            if ("SeaDepth" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{"SeaDepth"};
                return true;
            }
            if ("SeafloorTemperature" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{"SeafloorTemperature"};
                return true;
            }
            if ("DownholeTemperature" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{"DownholeTemperature"};
                return true;
            }
            if ("id" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{"id"};
                return true;
            }
            if ("SurveyName" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{"surveyName"};
                return true;
            }
            if ("Description" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{"description"};
                return true;
            }
            if ("SurveyDate" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{"surveyDate"};
                return true;
            }
            if ("CreatedBy" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{"createdBy"};
                return true;
            }
            if ("SaltConcentration" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{"SaltConcentration"};
                return true;
            }
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// For any partName, including null or empty, this adds no conditions, joins, bindings or
        /// attributes and returns an empty array; it still resolves the entity and requests the
        /// "tbl" table reference through the supplied delegate.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            IEntityDefinition ownerEntity = metaModel.GetEntity("SeawaterGeothermalSurvey");
            ISimpleTableReference ownertable = getSimpleTableReference("tbl", ownerEntity);
            if (string.IsNullOrEmpty(partName))
            {
            }
            return new string[]{};
        }

        /// <summary>
        /// Existence check through the geothermal-survey interface, delegating to the base lookup
        /// by durable id.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplGeothermalSurvey>.HasImpl(DurableId id)
        {
            return base.HasImpl(id);
        }

        /// <summary>
        /// Existence check through the model-item interface, delegating to the same base lookup.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
        {
            return base.HasImpl(id);
        }

        /// <summary>
        /// Removal veto: the impl's facade and its facade accessor are fetched, and when a facade
        /// exists its accessor's OnFacadeDeleting is asked; a false answer cancels the removal
        /// through e.SetCancelled. With no facade, the removal goes ahead unchanged.
        /// </summary>
        private void _OnImplRemoving0(object sender, ImplDeletingEventArgs<IImplSeawaterGeothermalSurvey> e)
        {
            var facade = this.Host.Admin.ToFacade<SeawaterGeothermalSurvey>(e.Impl);
            var accessor = (Accessor<SeawaterGeothermalSurvey, IImplSeawaterGeothermalSurvey>)this.Host.Admin.GetFacadeAccessor(e.Impl);
            if (null != facade) 
            {
                if (!accessor.OnFacadeDeleting(facade))
                {
                    e.SetCancelled();
                }
            }
        }

        /// <summary>
        /// Builds an impl from initial value pairs; unlike the root-part overload below, it neither
        /// registers the impl in ImplCache nor creates a facade.
        /// </summary>
        protected override IImplSeawaterGeothermalSurvey MakeNewImpl(object[] initValuePairs)
        {
            return new SeawaterGeothermalSurveySeabedImpl(Cache, this, DataSource, initValuePairs);
        }

        /// <summary>
        /// Interface entry that forwards to the protected root-part overload, so the returned impl
        /// is registered and gets a facade.
        /// </summary>
        IImplGeothermalSurvey IAbstractEntityImplAccessor<IImplGeothermalSurvey>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return this.MakeNewImpl(rootPart);
        }

        /// <summary>
        /// Same forwarding as above, through the model-item accessor interface.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return this.MakeNewImpl(rootPart);
        }

        /// <summary>
        /// The root part must be a DataObject or the cast throws. The new impl is registered in
        /// ImplCache first, then ToFacade is called so a facade exists for it; the facade itself is
        /// not returned, only the impl.
        /// </summary>
        protected override IImplSeawaterGeothermalSurvey MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            var impl = new SeawaterGeothermalSurveySeabedImpl(Cache, this, DataSource, (DataObject)rootPart);
            ImplCache.Register(impl);
            Host.Admin.ToFacade<SeawaterGeothermalSurvey>(impl);
            return impl;
        }

        /// <summary>
        /// Supplies the nested QueryProcessor, which knows the SeawaterGeothermalSurvey entity, its
        /// primary key and its objectType filter.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        /// <summary>
        /// Builds, or reuses from the static cache, a query selecting originalId and id from the
        /// entity aliased "tbl" where objectType equals VARCHAR parameter 0. The cached query is
        /// reused only when the meta model is the same reference recorded in ms_queryMetaModel;
        /// otherwise it is rebuilt and that field is overwritten.
        /// </summary>
        private static ISelectQuery _StarfishSelectAllQuery(IModel metaModel, IStructuredQueryFactory queryFactory)
        {
            if (null != ms_selectAllQuery && metaModel == ms_queryMetaModel)
            {
                return ms_selectAllQuery;
            }
            IEntityDefinition ownerEntity = metaModel.GetEntity("SeawaterGeothermalSurvey");
            ISimpleTableReference ownerTable = queryFactory.CreateSimpleTableReference(ownerEntity, "tbl");
            IAttributeExpression attributeExpression = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(ownerEntity.GetAttribute("originalId"), ownerTable), queryFactory.CreateAttributeOperand(ownerEntity.GetAttribute("id"), ownerTable));
            ms_selectAllQuery = queryFactory.CreateSelectQuery(attributeExpression, ownerTable, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(ownerEntity.GetAttribute("objectType"), ownerTable), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "DataObjectName")), null);
            ms_queryMetaModel = metaModel;
            return ms_selectAllQuery;
        }

        /// <summary>
        /// Same caching rule as the select-all query, but selects only id, where objectType equals
        /// parameter 0 and id equals INTEGER parameter 1, so one row at most can match a given id.
        /// </summary>
        private static ISelectQuery _StarfishCompatibleRootPartQuery(IModel metaModel, IStructuredQueryFactory queryFactory)
        {
            if (null != ms_compatibleRootPartQuery && metaModel == ms_queryMetaModel)
            {
                return ms_compatibleRootPartQuery;
            }
            IEntityDefinition ownerEntity = metaModel.GetEntity("SeawaterGeothermalSurvey");
            ISimpleTableReference ownerTable = queryFactory.CreateSimpleTableReference(ownerEntity, "tbl");
            IAttributeExpression attributeExpression = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(ownerEntity.GetAttribute("id"), ownerTable));
            ms_compatibleRootPartQuery = queryFactory.CreateSelectQuery(attributeExpression, ownerTable, queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(ownerEntity.GetAttribute("objectType"), ownerTable), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "DataObjectName")), LogicalOperator.AND, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(ownerEntity.GetAttribute("id"), ownerTable), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, QueryDataTypes.INTEGER, "DataObjectRevision"))), null);
            ms_queryMetaModel = metaModel;
            return ms_compatibleRootPartQuery;
        }

        /// <summary>
        /// Short-circuits in order: a non-good impl returns false without any store work; otherwise
        /// the impl's own Delete runs, and base.DeleteImpl runs only if that succeeded. The cast
        /// throws for an impl of any other class.
        /// </summary>
        public override bool DeleteImpl(IImplSeawaterGeothermalSurvey impl)
        {
            return impl.IsGood && ((SeawaterGeothermalSurveySeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }

        /// <summary>
        /// Passes only if the base check passes and the store confirms the object. For example, an
        /// object whose "id" is 42 binds "SeawaterGeothermalSurvey" and 42 as the two parameters,
        /// and the result is true only when the returned list of zero or one objects contains that
        /// very object.
        /// </summary>
        public override bool IsCompatibleRootPart(IDictionaryObjectEx obj)
        {
            if (base.IsCompatibleRootPart(obj))
            {
                ISelectQuery query = _StarfishCompatibleRootPartQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                return OdtDataSource.Cache.FindObject(DataModelType, OdtDataSource, query, new IValueOperand[]{StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue("SeawaterGeothermalSurvey")), StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(obj.GetInt("id"), QueryDataTypes.INTEGER, "DataObjectRevision"))}, Cardinality.ZERO_OR_ONE).Contains(obj);
            }
            return false;
        }

        /// <summary>
        /// Data model type key named after the entity; returned by DataModelType and used for every
        /// cache lookup in this accessor.
        /// </summary>
        private static StringDataModelType me_seabed = new StringDataModelType("SeawaterGeothermalSurvey");
        ////////////////////////////////////////////////////////////////////////
        // Support Classes
        ////////////////////////////////////////////////////////////////////////
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : GeothermalSurveySeabedImplAccessor.QueryProcessor {
            /// <summary>
            /// Query processor for the SeawaterGeothermalSurvey entity, using the alias "tbl" for
            /// its table throughout.
            /// </summary>
            public QueryProcessor(IModel metaModel) : base(metaModel) {
            }
            /// <summary>
            /// Entity name used by the base processor as the root of generated queries.
            /// </summary>
            protected override string RootEntityTypeName {
                get { return "SeawaterGeothermalSurvey"; }
            }

            /// <summary>
            /// Exactly one concrete subtype, the entity itself, so generated queries cover no
            /// further subtypes.
            /// </summary>
            protected override string[] GetConcreteSubtypeNames() {
                return ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// Turns the Model criterion into a predicate on the originalId column. Each
            /// placeholder takes parameterBindings.Count as its index before the matching value is
            /// appended, so index and list position stay aligned: with two bindings present, the
            /// placeholder is 2 and its value lands at position 2. Model values are turned into
            /// ModelSeabedImpl objects and reduced to the integer "id" of their root part, created
            /// if needed.
            /// </summary>
            protected IConditional GetModel(
                SeawaterGeothermalSurveyAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings
            ) {
                IEntityDefinition ownerEntity = Model.GetEntity("SeawaterGeothermalSurvey");
                ISimpleTableReference ownerTable = GetSimpleTableReference("tbl", ownerEntity);
                IModel me = Model;
                // Null checks compare the column with no value, so no parameter binding is added.
                if (criteria.Model.Operator == PredicateOperator.IS_NULL) {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(ownerEntity.GetAttribute("originalId"), ownerTable), PredicateOperator.IS_NULL);
                }
                else if (criteria.Model.Operator == PredicateOperator.IS_NOT_NULL) {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(ownerEntity.GetAttribute("originalId"), ownerTable), PredicateOperator.IS_NOT_NULL);
                }
                else if (criteria.Model.Operator == PredicateOperator.EQUAL_TO) {
                    IConditional retVal = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(ownerEntity.GetAttribute("originalId"), ownerTable), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "DataObjectRevision"));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ModelSeabedImpl>(criteria.Model.SingletonConstraintValue).GetRootPart(EntityCreateOption.TryCreate).GetInt("id"))));
                    return retVal;
                }
                else if (criteria.Model.Operator == PredicateOperator.NOT_EQUAL_TO) {
                    IConditional retVal = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(ownerEntity.GetAttribute("originalId"), ownerTable), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "DataObjectRevision"));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ModelSeabedImpl>(criteria.Model.SingletonConstraintValue).GetRootPart(EntityCreateOption.TryCreate).GetInt("id"))));
                    return retVal;
                }
                else if (criteria.Model.Operator == PredicateOperator.IN) {
                    IConditional retVal = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(ownerEntity.GetAttribute("originalId"), ownerTable), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "DataObjectRevision"));
                    // With a set of values, each model's root-part id fills one slot of an int
                    // array and the whole array is bound as a single parameter; for instance,
                    // models with ids 5 and 9 bind [5, 9]. Without a set, the single value is
                    // bound instead.
                    if (null != criteria.Model.SetConstraintValues) {
                        int[] ints = new int[criteria.Model.SetConstraintValues.Count];
                        for (System.Int32 count1 = 0; count1 < criteria.Model.SetConstraintValues.Count; count1++) {
                            ints[count1] = ToImpl<ModelSeabedImpl>(criteria.Model.SetConstraintValues[count1]).GetRootPart(EntityCreateOption.TryCreate).GetInt("id");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ints)));
                    }
                    else {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ModelSeabedImpl>(criteria.Model.SingletonConstraintValue).GetRootPart(EntityCreateOption.TryCreate).GetInt("id"))));
                    }
                    return retVal;
                }
                else if (criteria.Model.Operator == PredicateOperator.NOT_IN) {
                    IConditional retVal = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(ownerEntity.GetAttribute("originalId"), ownerTable), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "DataObjectRevision"));
                    // Same set-or-single binding rule as IN, applied to exclusion.
                    if (null != criteria.Model.SetConstraintValues) {
                        int[] ints = new int[criteria.Model.SetConstraintValues.Count];
                        for (System.Int32 count2 = 0; count2 < criteria.Model.SetConstraintValues.Count; count2++) {
                            ints[count2] = ToImpl<ModelSeabedImpl>(criteria.Model.SetConstraintValues[count2]).GetRootPart(EntityCreateOption.TryCreate).GetInt("id");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ints)));
                    }
                    else {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ModelSeabedImpl>(criteria.Model.SingletonConstraintValue).GetRootPart(EntityCreateOption.TryCreate).GetInt("id"))));
                    }
                    return retVal;
                }
                else {
                    // Any other operator fails an assertion in debug builds and returns null,
                    // which makes MakeQueryFromCriteria return false.
                    System.Diagnostics.Debug.Fail("Invalid operator");
                    return null;
                }
            }
            /// <summary>
            /// The primary key is the single id attribute of the "tbl" table reference.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes() {
                IEntityDefinition entity = Model.GetEntity("SeawaterGeothermalSurvey");
                return new IOperand[] {
                    StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("id"), GetSimpleTableReference("tbl", entity))
                };
            }

            /// <summary>
            /// Order matters for parameter indexes: the Model condition and its binding are added
            /// first, the base criteria next, and the objectType filter last. A null Model
            /// condition stops at once with false, and any non-zero Model ordering throws
            /// NotImplementedException. The returned value is the base result.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
                var criteria = (SeawaterGeothermalSurveyAccessor.QueryCriteria)xcriteria;
                bool retVal = true;
                if (criteria.Model != null) {
                    IConditional expr = GetModel(criteria, parameterBindings);
                    if (expr != null) {
                        AddIfNonNull(conditions, expr);
                    }
                    else {
                        return false;
                    }
                    if (criteria.Model.Ordering != 0) {
                        throw new NotImplementedException();
                    }
                }
                retVal = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
                // Puts a fresh "tbl" table reference into TableReferences, replacing any earlier
                // entry, before the type filter is built against it.
                TableReferences["tbl"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("SeawaterGeothermalSurvey"), "tbl");
                IEntityDefinition entity = Model.GetEntity("SeawaterGeothermalSurvey");
                ISimpleTableReference table1 = GetSimpleTableReference("tbl", entity);
                // The type filter's placeholder index is the binding count after all earlier
                // conditions, and the next line appends "SeawaterGeothermalSurvey" at exactly that
                // position.
                conditions.Add(StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("objectType"), table1), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.VARCHAR, "DataObjectName")));
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue("SeawaterGeothermalSurvey")));
                return retVal;
            }

            /// <summary>
            /// Subtype list returned by GetConcreteSubtypeNames; it holds only the root entity
            /// name.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = {
                "SeawaterGeothermalSurvey"
            };
        }

    }
}
