/*
 * Maps generic pump implementation objects onto rows of the "GenericPump" entity in the data
 * source and builds the queries that read them. Queries are cached in static fields per
 * meta-model, and every lookup filters on the RuleSubtype attribute, bound at run time to
 * "GenericPump". FindAllImpl and IsCompatibleRootPart run these queries through
 * OdtDataSource.Cache. Root parts become impls through MakeNewImpl, which also registers them in
 * ImplCache and pairs them with a facade. Removal first passes through CascadeDelete, which lets
 * the facade's accessor veto it. The nested QueryProcessor turns query criteria into conditions
 * and positional parameter bindings for the same entity.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Linq;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Versioning;

    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

    /// <summary>
    /// Besides the IImplGenericPump accessor contract, the class implements the abstract accessor
    /// interface for pump, equipment, named item and model item, so it can be looked up under any
    /// of those types; each explicit member below only forwards to the matching base member.
    /// </summary>
    [Description("<b>GenericPumpSeabedImplAccessor</b> is the implementation accessor for IImplGenericPump mapped to the Seabed data store."), ExcludeFromCodeCoverage]
    public class GenericPumpSeabedImplAccessor : ImplAccessor<IImplGenericPump>, IAbstractEntityImplAccessor<IImplPump>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>The correlation name of the queries' root table.</summary>
        private const string RootSimpleTableReferenceName = "root";

        //--------------------------------------
        // Constructors
        //--------------------------------------
        private GenericPumpSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            // Because the handler is attached here, every instance built through Create raises
            // CascadeDelete before an impl is removed, giving the facade layer the chance to
            // cancel the removal.
            this.ImplRemoving += this.CascadeDelete;
        }

        //--------------------------------------
        // Properties
        //--------------------------------------
        protected override StringDataModelType DataModelType
        {
            // The same static instance keyed "GenericPump" is passed as the data model type to
            // every cache lookup in this class.
            get { return ms_DataModelType; }
        }

        /// <summary>
        /// Gives other types in the assembly access to the protected base hook; it returns the base
        /// result unchanged and adds no behaviour of its own.
        /// </summary>
        internal bool OnImplRemoving(IImplGenericPump pump)
        {
            return base.OnImplRemoving(pump);
        }

        //--------------------------------------
        // Public/Internal members
        //--------------------------------------
        internal static GenericPumpSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            // The constructor is private, so this factory is the only way to obtain an instance
            // outside the class.
            return new GenericPumpSeabedImplAccessor(dataSource, host, associationService);
        }

        /// <summary>
        /// Gets query 1 for the current meta-model, binds its single parameter (index 0, the
        /// RuleSubtype value) to "GenericPump" and asks the cache for zero or more matches, so an
        /// empty list is a normal result.
        /// </summary>
        protected override IList<IDictionaryObjectEx> FindAllImpl()
        {
            ISelectQuery query = ms_GenericPumpImplQueryMethod1(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);

            IList<IDictionaryObjectEx> objects = OdtDataSource.Cache.FindObject(DataModelType, OdtDataSource, query, new IValueOperand[] { StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue("GenericPump")) }, Cardinality.ZERO_OR_MORE);
            return objects;
        }

        /// <summary>
        /// The forwarding compiles only because IImplGenericPump converts implicitly to each
        /// interface type, so all four GetImpl forms return the same object the base lookup finds.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId)
        { return this.GetImpl(durableId); }

        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId durableId)
        { return this.GetImpl(durableId); }

        IImplPump IAbstractEntityImplAccessor<IImplPump>.GetImpl(DurableId durableId)
        { return this.GetImpl(durableId); }

        IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.GetImpl(DurableId durableId)
        { return this.GetImpl(durableId); }

        /// <summary>
        /// Every mapping has no part and exactly one attribute. Most keep the property name, but
        /// four are renamed: GenericPumpManufacturer to Manufacturer, GenericPumpModel to Model,
        /// GenericPumpUnits to MeasurementUnits, and Id to ID. The comparisons are ordinal, so "id"
        /// and "Id" are distinct keys; for example "Id" yields attribute "ID", while "id" yields
        /// "id". Names not listed fall through to the base class.
        /// </summary>
        protected override Boolean GetPartAndAttributeForProperty(String propertyName, out String partName, out IList<String> attributeNames)
        {
            if ("GenericPumpRoute" == propertyName) { partName = null; attributeNames = new[] { "GenericPumpRoute" }; return true; }
            if ("MaximumAcceptableMaterialSizeLimit" == propertyName) { partName = null; attributeNames = new[] { "MaximumAcceptableMaterialSizeLimit" }; return true; }
            if ("MaximumDifferentialPressureLimit" == propertyName) { partName = null; attributeNames = new[] { "MaximumDifferentialPressureLimit" }; return true; }
            if ("MaximumElectricalPowerUsageLimit" == propertyName) { partName = null; attributeNames = new[] { "MaximumElectricalPowerUsageLimit" }; return true; }
            if ("MaximumRecommendedFlowLimit" == propertyName) { partName = null; attributeNames = new[] { "MaximumRecommendedFlowLimit" }; return true; }
            if ("MaximumTemperatureLimit" == propertyName) { partName = null; attributeNames = new[] { "MaximumTemperatureLimit" }; return true; }
            if ("MaximumOutputSpeedLimit" == propertyName) { partName = null; attributeNames = new[] { "MaximumOutputSpeedLimit" }; return true; }
            if ("MinimumAcceptableFlowLimit" == propertyName) { partName = null; attributeNames = new[] { "MinimumAcceptableFlowLimit" }; return true; }
            if ("RelativeReliabilityRating" == propertyName) { partName = null; attributeNames = new[] { "RelativeReliabilityRating" }; return true; }
            if ("id" == propertyName) { partName = null; attributeNames = new[] { "id" }; return true; }
            if ("GenericPumpManufacturer" == propertyName) { partName = null; attributeNames = new[] { "Manufacturer" }; return true; }
            if ("GenericPumpModel" == propertyName) { partName = null; attributeNames = new[] { "Model" }; return true; }
            if ("GenericPumpUnits" == propertyName) { partName = null; attributeNames = new[] { "MeasurementUnits" }; return true; }
            if ("Id" == propertyName) { partName = null; attributeNames = new[] { "ID" }; return true; }
            if ("TestStendMetadata" == propertyName) { partName = null; attributeNames = new[] { "TestStendMetadata" }; return true; }
            if ("Name" == propertyName) { partName = null; attributeNames = new[] { "Name" }; return true; }
            if ("CurveType" == propertyName) { partName = null; attributeNames = new[] { "CurveType" }; return true; }
            if ("Groups" == propertyName) { partName = null; attributeNames = new[] { "Groups" }; return true; }
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// The switch has only a default branch, so for any part name no conditions, joins,
        /// parameters or other attributes are added and an empty array is returned. The root table
        /// reference is still requested through the callback under the name "root".
        /// </summary>
        protected override String[] GetPartConditionsAndParameters(String partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<String, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<String> otherAttributes)
        {
            IEntityDefinition entity = metaModel.GetEntity("GenericPump");
            ISimpleTableReference rsTableReference = getSimpleTableReference.Invoke(RootSimpleTableReferenceName, entity);

            switch (partName)
            {
                default:
                    {
                        break;
                    }
            }
            return new String[0];
        }

        /// <summary>
        /// Like GetImpl, each HasImpl form answers for the same underlying impl, whichever
        /// interface the caller uses.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId)
        { return this.HasImpl(durableId); }

        bool IAbstractEntityImplAccessor<IImplPump>.HasImpl(DurableId durableId)
        { return this.HasImpl(durableId); }

        bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId durableId)
        { return this.HasImpl(durableId); }

        bool IAbstractEntityImplAccessor<IImplEquipment>.HasImpl(DurableId durableId)
        { return this.HasImpl(durableId); }

        /// <summary>
        /// Resolves the facade for the impl being removed and the accessor for that facade. Only
        /// when a facade exists and its accessor's OnFacadeDeleting returns false is the removal
        /// cancelled. With no facade, removal goes ahead. The accessor cast throws if the
        /// registered accessor is not the GenericPump accessor type.
        /// </summary>
        private void CascadeDelete(Object sender, ImplDeletingEventArgs<IImplGenericPump> e)
        {
            GenericPump facade = this.Host.Admin.ToFacade<GenericPump>(e.Impl);
            Accessor<GenericPump, IImplGenericPump> accessor = (Accessor<GenericPump, IImplGenericPump>)this.Host.Admin.GetFacadeAccessor(e.Impl);
            if (facade != null && !accessor.OnFacadeDeleting(facade)) { e.SetCancelled(); }
        }
        #region Implementation (excluded from design)



        /// <summary>
        /// Each interface form creates, registers and pairs the impl exactly as the protected
        /// overload does.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        { return this.MakeNewImpl(rootPart); }

        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        { return this.MakeNewImpl(rootPart); }

        IImplPump IAbstractEntityImplAccessor<IImplPump>.MakeNewImpl(IDictionaryObjectEx rootPart)
        { return this.MakeNewImpl(rootPart); }

        /// <summary>
        /// The root part must be a DataObject, or the cast throws. The new impl is registered in
        /// ImplCache before ToFacade is called, and the facade that call returns is not used here.
        /// </summary>
        protected override IImplGenericPump MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            IImplGenericPump impl = new GenericPumpSeabedImpl(this.Cache, this, this.DataSource, (DataObject)rootPart);
            this.ImplCache.Register(impl);
            this.Host.Admin.ToFacade<GenericPump>(impl);
            return impl;
        }

        IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.MakeNewImpl(IDictionaryObjectEx rootPart)
        { return this.MakeNewImpl(rootPart); }

        /// <summary>
        /// Unlike the root-part overload, this path neither registers the impl in ImplCache nor
        /// calls ToFacade.
        /// </summary>
        protected override IImplGenericPump MakeNewImpl(Object[] initValuePairs)
        {
            return new GenericPumpSeabedImpl(this.Cache, this, this.DataSource, initValuePairs);
        }

        /// <summary>
        /// Each call returns a new processor bound to the given meta-model, so criteria state is
        /// not shared between queries.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }


        /// <summary>
        /// Returns the cached query while the model matches the one recorded in the static field;
        /// otherwise it rebuilds and re-records it. The query selects Name, Groups, CurveType, ID
        /// and id from GenericPump under the alias "rs".
        /// </summary>
        private static ISelectQuery ms_GenericPumpImplQueryMethod1(IModel model, IStructuredQueryFactory factory)
        {
            if (ms_GenericPumpImplQuery1_1234832bb29dd3b != null && model == ms_GenericPumpImplQueryModel1_1234832bb29dd3b)
            {
                return ms_GenericPumpImplQuery1_1234832bb29dd3b;
            }

            IEntityDefinition entity = model.GetEntity("GenericPump");
            ISimpleTableReference rsTableReference = factory.CreateSimpleTableReference(entity, "rs");

            IAttributeExpression attributeExpression = factory.CreateAttributeExpression(false, false, factory.CreateAttributeOperand(entity.GetAttribute("Name"), rsTableReference), factory.CreateAttributeOperand(entity.GetAttribute("Groups"), rsTableReference), factory.CreateAttributeOperand(entity.GetAttribute("CurveType"), rsTableReference), factory.CreateAttributeOperand(entity.GetAttribute("ID"), rsTableReference), factory.CreateAttributeOperand(entity.GetAttribute("id"), rsTableReference));

            // Parameter 0 is the only placeholder; callers must supply exactly one value operand,
            // which FindAllImpl sets to "GenericPump".
            IConditional whereClause = factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute("RuleSubtype"), rsTableReference), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "1", 0));
            ms_GenericPumpImplQuery1_1234832bb29dd3b = factory.CreateSelectQuery(attributeExpression, rsTableReference, whereClause, null);
            ms_GenericPumpImplQueryModel1_1234832bb29dd3b = model;

            return ms_GenericPumpImplQuery1_1234832bb29dd3b;
        }

        /// <summary>
        /// Builds the lookup-by-key query: it selects only id, and its cache check compares against
        /// and records the same model field that query 1 uses.
        /// </summary>
        private static ISelectQuery ms_GenericPumpImplQueryMethod2(IModel model, IStructuredQueryFactory factory)
        {
            if (ms_GenericPumpImplQuery2_ee145b4768da65203736a != null && model == ms_GenericPumpImplQueryModel1_1234832bb29dd3b)
            {
                return ms_GenericPumpImplQuery2_ee145b4768da65203736a;
            }

            IEntityDefinition entity = model.GetEntity("GenericPump");
            ISimpleTableReference rsTableReference = factory.CreateSimpleTableReference(entity, "rs");

            IAttributeExpression attributeExpression = factory.CreateAttributeExpression(false, false, factory.CreateAttributeOperand(entity.GetAttribute("id"), rsTableReference));

            // Two placeholders are ANDed: index 0 is the RuleSubtype string and index 1 is the
            // integer id, so bindings must be supplied in that order.
            IConditional whereClause = factory.CreateBinaryConditional(factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute("RuleSubtype"), rsTableReference), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "1", 0)), LogicalOperator.AND, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entity.GetAttribute("id"), rsTableReference), PredicateOperator.EQUAL_TO, factory.CreateParameterOperand(1, QueryDataTypes.INTEGER, "Int", 0)));
            ms_GenericPumpImplQuery2_ee145b4768da65203736a = factory.CreateSelectQuery(attributeExpression, rsTableReference, whereClause, null);
            ms_GenericPumpImplQueryModel1_1234832bb29dd3b = model;

            return ms_GenericPumpImplQuery2_ee145b4768da65203736a;
        }

        /// <summary>
        /// Short-circuits left to right. An impl that is not IsGood returns false without touching
        /// stored data. The impl's own Delete must succeed before the base removal runs, and the
        /// cast requires a GenericPumpSeabedImpl.
        /// </summary>
        public override Boolean DeleteImpl(IImplGenericPump impl)
        {
            return impl.IsGood && ((GenericPumpSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }

        /// <summary>
        /// After the base check passes, the object is re-queried by its own id with the subtype
        /// filter. It is compatible only if the returned list contains that same object. For
        /// example, an object with id 42 and a different RuleSubtype gives an empty list, so the
        /// result is false.
        /// </summary>
        public override Boolean IsCompatibleRootPart(IDictionaryObjectEx obj)
        {
            if (base.IsCompatibleRootPart(obj))
            {
                ISelectQuery query = ms_GenericPumpImplQueryMethod2(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);

                // ZERO_OR_ONE is used because id is treated as the key, so at most one row can
                // match the id and the subtype together.
                IList<IDictionaryObjectEx> candidates = OdtDataSource.Cache.FindObject(DataModelType, OdtDataSource, query, new IValueOperand[] { StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue("GenericPump")), StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(obj.GetInt("id"), QueryDataTypes.INTEGER, "Int")) }, Cardinality.ZERO_OR_ONE);
                return candidates.Contains(obj);
            }
            return false;
        }

        /// <summary>
        /// Extends the pump processor with the GenericPumpRoute criterion and appends a GenericPump
        /// subtype filter to every query it builds from criteria.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : PumpSeabedImplAccessor.QueryProcessor
        {
            public QueryProcessor(IModel metaModel)
              : base(metaModel)
            {
            }

            protected override String RootEntityTypeName
            {
                get { return "GenericPump"; }
            }

            /// <summary>
            /// Returns the shared static array, so callers must not modify it.
            /// </summary>
            protected override String[] GetConcreteSubtypeNames()
            { return ms_ConcreteSubtypeNames; }

            /// <summary>
            /// IS_NULL and IS_NOT_NULL yield a unary predicate with no binding. Other operators,
            /// except BETWEEN and NOT_BETWEEN, yield a binary predicate whose parameter index is
            /// the current binding count, followed by exactly one added binding. For example, with
            /// two existing bindings the predicate uses index 2 and the new value lands at position
            /// 2. BETWEEN and NOT_BETWEEN return null, which the caller then skips.
            /// </summary>
            protected IConditional GetGenericPumpRoute(GenericPumpAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;

                ISimpleTableReference rsTableReference = base.GetSimpleTableReference(RootSimpleTableReferenceName, base.Model.GetEntity("GenericPump"));
                if (criteria.GenericPumpRoute.Operator == PredicateOperator.IS_NULL || criteria.GenericPumpRoute.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(rsTableReference.QueryEntity.GetAttribute("GenericPumpRoute"), rsTableReference), criteria.GenericPumpRoute.Operator);
                    return conditional;
                }

                if (criteria.GenericPumpRoute.Operator != PredicateOperator.BETWEEN && criteria.GenericPumpRoute.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(rsTableReference.QueryEntity.GetAttribute("GenericPumpRoute"), rsTableReference), criteria.GenericPumpRoute.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "Enum"));
                    if (criteria.GenericPumpRoute.SetConstraintValues != null)
                    {
                        // A set constraint is converted element by element to strings and bound as
                        // one array value, so it still occupies a single parameter slot.
                        String[] constraint = new String[criteria.GenericPumpRoute.SetConstraintValues.Count];
                        // The cast requires SetConstraintValues to be a List<GenericPumpRoute>;
                        // any other collection type throws.
                        List<GenericPumpRoute> enumValuesList = (List<GenericPumpRoute>)criteria.GenericPumpRoute.SetConstraintValues;
                        for (Int32 i = 0; i < criteria.GenericPumpRoute.SetConstraintValues.Count; ++i)
                        {
                            constraint[i] = GenericPumpSeabedImpl.ConvertToString(enumValuesList[i]);
                        }

                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(constraint)));
                    }
                    else
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(GenericPumpSeabedImpl.ConvertToString(criteria.GenericPumpRoute.SingletonConstraintValue))));
                    }
                    return conditional;
                }

                return conditional;
            }

            /// <summary>
            /// The key is the single id attribute on the root reference, matching the id used in
            /// the lookup query.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition entity = base.Model.GetEntity("GenericPump");

                return new IOperand[] { AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("id"), base.GetSimpleTableReference(RootSimpleTableReferenceName, entity)) };
            }

            /// <summary>
            /// The route condition is added first, then the base criteria. The root reference is
            /// then replaced and the subtype predicate appended. The subtype parameter takes its
            /// index from the binding count after the base call, so the predicate and its
            /// "GenericPump" binding stay aligned however many parameters came before. The result
            /// reflects only the base call.
            /// </summary>
            public override Boolean MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory factory = new StructuredQueryFactory();
                GenericPumpAccessor.QueryCriteria criteria = (GenericPumpAccessor.QueryCriteria)xcriteria;

                Boolean success = true;

                if (criteria.GenericPumpRoute != null)
                {
                    if (criteria.GenericPumpRoute.Operator != null)
                    {
                        base.AddIfNonNull(conditions, this.GetGenericPumpRoute(criteria, parameterBindings) as IConditional);
                    }

                    if (criteria.GenericPumpRoute.Ordering != Ordering.NONE)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                success = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

                // Overwrites whatever is stored under "root" with a fresh GenericPump reference
                // before the subtype predicate is built on it.
                base.TableReferences[RootSimpleTableReferenceName] = AbstractQueryProcessor.StarfishQueryFactory.CreateSimpleTableReference(base.Model.GetEntity("GenericPump"), RootSimpleTableReferenceName);

                IEntityDefinition entity = base.Model.GetEntity("GenericPump");
                ISimpleTableReference rsTableReference = base.GetSimpleTableReference(RootSimpleTableReferenceName, entity);

                conditions.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("RuleSubtype"), rsTableReference), PredicateOperator.EQUAL_TO, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.VARCHAR, "1", 0)));
                parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue("GenericPump")));


                return success;
            }

            /// <summary>
            /// GenericPump is the only concrete subtype this processor reports.
            /// </summary>
            private static String[] ms_ConcreteSubtypeNames = new[] { "GenericPump" };
        }

        /// <summary>
        /// Shared by all instances and used as the cache key type in FindAllImpl and
        /// IsCompatibleRootPart.
        /// </summary>
        private static StringDataModelType ms_DataModelType = new StringDataModelType("GenericPump");
        /// <summary>
        /// Model that the cached queries were last built for; both query builders read and write
        /// it.
        /// </summary>
        private static IModel ms_GenericPumpImplQueryModel1_1234832bb29dd3b = null;
        /// <summary>
        /// Null until the first FindAllImpl-style lookup builds it.
        /// </summary>
        private static ISelectQuery ms_GenericPumpImplQuery1_1234832bb29dd3b = null;
        /// <summary>
        /// Null until the first compatibility check builds it.
        /// </summary>
        private static ISelectQuery ms_GenericPumpImplQuery2_ee145b4768da65203736a = null;
        #endregion
    }
}
