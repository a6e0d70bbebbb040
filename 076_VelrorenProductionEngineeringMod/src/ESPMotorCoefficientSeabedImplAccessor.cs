/*
 * Maps ESPMotorCoefficient domain objects onto a data source and builds queries over them. The
 * accessor creates, looks up and deletes implementation objects, translates facade property names
 * into stored attribute names, and subscribes to its own removal event so that the facade's
 * accessor can veto a deletion. The nested QueryProcessor turns a QueryCriteria into conditions,
 * orderings and positional parameter bindings. MakeQueryFromCriteria visits CoefficientIndex,
 * AMPValue, PFValue, EFFValue and then ESPMotorCatalogData, and only after that hands over to the
 * base processor for inherited criteria. Each binary predicate takes the current
 * parameterBindings.Count as its parameter index before its value is appended, which keeps
 * placeholders and bound values aligned.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System; using System.Linq;
    using System.Collections.Generic;

    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

    using Velroren.Production.Common.Diagnostics;


    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

    /// <summary>
    /// Implementation accessor for IImplESPMotorCoefficient. It also implements the untyped
    /// IAbstractEntityImplAccessor&lt;IImplModelItem&gt; so that code working with generic model
    /// items can reach these impls.
    /// </summary>
    [global::System.ComponentModel.Description("<b>ESPMotorCoefficientSeabedImplAccessor</b> is the implementation accessor for IImplESPMotorCoefficient mapped to the Seabed data store.")]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class ESPMotorCoefficientSeabedImplAccessor : ImplAccessor<IImplESPMotorCoefficient>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// The constructor is private, so instances come only from Create. Every instance hooks
        /// ImplRemoving at construction, so the facade veto in OnImplRemoving applies to all
        /// removals handled by this accessor.
        /// </summary>
        private ESPMotorCoefficientSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            ImplRemoving += OnImplRemoving;
        }

        /// <summary>
        /// Returns the single shared static tag, so every instance reports the same data model type
        /// "ESPMotorCoefficient".
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            get { return ms_DataModelType; }
        }

        /// <summary>
        /// Calls the base OnImplRemoving(impl) and returns its result. That base member is a
        /// different overload from the private event handler OnImplRemoving(object,
        /// ImplDeletingEventArgs) below, which is wired to the event.
        /// </summary>
        internal bool OnImplDeleting(IImplESPMotorCoefficient impl)
        {
            return base.OnImplRemoving(impl);
        }

        /// <summary>
        /// Factory used by internal callers in place of the private constructor. It passes the data
        /// source, host and association service straight through to the base accessor.
        /// </summary>
        internal static ESPMotorCoefficientSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new ESPMotorCoefficientSeabedImplAccessor(dataSource, host, associationService);
        }

        /// <summary>
        /// Explicit interface bridge: returns the typed impl from GetImpl, widened to
        /// IImplModelItem.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
        {
            return this.GetImpl(id);
        }

        /// <summary>
        /// Translates a facade property name into the stored attribute that backs it, using
        /// case-sensitive string equality. Plain value properties keep their own name, while
        /// reference properties map to their ID column; for example, "Owner" maps to "OwnerOID".
        /// partName is set to null for every property listed here, and the method returns true once
        /// it finds a match.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            if ("CoefficientIndex" == propertyName)
            {
                partName = null;
                attributeNames = new[] {"CoefficientIndex"};
                return true;
            }

            if ("AMPValue" == propertyName)
            {
                partName = null;
                attributeNames = new[] {"AMPValue"};
                return true;
            }

            if ("PFValue" == propertyName)
            {
                partName = null;
                attributeNames = new[] {"PFValue"};
                return true;
            }

            if ("EFFValue" == propertyName)
            {
                partName = null;
                attributeNames = new[] {"EFFValue"};
                return true;
            }

            if ("Id" == propertyName)
            {
                partName = null;
                attributeNames = new[] {"Id"};
                return true;
            }

            // The facade reference ESPMotorCatalogData is stored under a differently named column,
            // ESPCatalogDataID. This is the same column GetESPMotorCatalogData filters on.
            if ("ESPMotorCatalogData" == propertyName)
            {
                partName = null;
                attributeNames = new[] {"ESPCatalogDataID"};
                return true;
            }

            if ("ConcretePlantBeam" == propertyName)
            {
                partName = null;
                attributeNames = new[] {"ConcretePlantBeamOID"};
                return true;
            }

            if ("Owner" == propertyName)
            {
                partName = null;
                attributeNames = new[] {"OwnerOID"};
                return true;
            }

            if ("Parent" == propertyName)
            {
                partName = null;
                attributeNames = new[] {"ParentOID"};
                return true;
            }

            if ("EntityTypeId" == propertyName)
            {
                partName = null;
                attributeNames = new[] {"EntityTypeId"};
                return true;
            }

            // Any name not matched above goes to the base accessor, including a null propertyName,
            // because a null never equals any of the literals.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// Returns an empty array, so this entity adds no part conditions or extra parameters of
        /// its own.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, ImplAccessor<IImplESPMotorCoefficient>.GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            IEntityDefinition rootEntity = metaModel.GetEntity("ESPMotorCoefficient");
            ISimpleTableReference rootTable = getSimpleTableReference("ESPMotorCoefficient", rootEntity);

            return new string[0];
        }

        /// <summary>
        /// Explicit interface bridge that forwards to the typed HasImpl.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
        {
            return this.HasImpl(id);
        }

        /// <summary>
        /// Event handler that lets the facade layer veto a removal. It resolves the facade and its
        /// accessor from the host, and if a facade exists and OnFacadeDeleting returns false, it
        /// marks the event as cancelled. If no facade exists, the removal is not cancelled here.
        /// </summary>
        void OnImplRemoving(object sender, ImplDeletingEventArgs<IImplESPMotorCoefficient> e)
        {
            ESPMotorCoefficient facade = Host.Admin.ToFacade<ESPMotorCoefficient>(e.Impl);
            Accessor<ESPMotorCoefficient, IImplESPMotorCoefficient> accessor = (Accessor<ESPMotorCoefficient, IImplESPMotorCoefficient>)Host.Admin.GetFacadeAccessor(e.Impl);

            if (facade != null)
            {
                if (!accessor.OnFacadeDeleting(facade))
                {
                    //cancel the deletion
                    e.SetCancelled();
                }
            }
        }

        /// <summary>
        /// Builds a new impl from initial value pairs. Unlike the root-part overload, this one
        /// neither registers the impl in ImplCache nor creates its facade.
        /// </summary>
        protected override IImplESPMotorCoefficient MakeNewImpl(object[] initValuePairs)
        {
            return new ESPMotorCoefficientSeabedImpl(Cache, this, DataSource, initValuePairs);
        }

        /// <summary>
        /// Wraps an existing root part in a new impl. The impl is first registered in ImplCache and
        /// then passed through ToFacade, so by the time it is returned it is cached and has a
        /// facade. The facade that ToFacade returns is discarded here.
        /// </summary>
        protected override IImplESPMotorCoefficient MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            IImplESPMotorCoefficient impl = new ESPMotorCoefficientSeabedImpl(Cache, this, DataSource, (IDictionaryObject)rootPart);
            ImplCache.Register(impl);
            Host.Admin.ToFacade<ESPMotorCoefficient>(impl);
            return impl;
        }

        /// <summary>
        /// Explicit interface bridge to the root-part overload, so generic callers also get the
        /// cache registration and facade creation.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        /// <summary>
        /// Supplies the nested QueryProcessor, which adds this entity's own criteria on top of the
        /// base model-item processor.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        /// <summary>
        /// The &amp;&amp; chain short-circuits. If the impl is not IsGood, neither its own Delete
        /// nor the base DeleteImpl runs, and if Delete returns false, the base removal is skipped.
        /// In both cases false is returned. An impl that is not an ESPMotorCoefficientSeabedImpl
        /// makes the cast throw InvalidCastException.
        /// </summary>
        public override bool DeleteImpl(IImplESPMotorCoefficient impl)
        {
            return ((IDomainObjectImpl)impl).IsGood && ((ESPMotorCoefficientSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }

        /// <summary>
        /// Shared by all instances and returned by DataModelType.
        /// </summary>
        static readonly StringDataModelType ms_DataModelType = new StringDataModelType("ESPMotorCoefficient");

        /// <summary>
        /// Query processor for ESPMotorCoefficient. It builds conditions for this entity's own
        /// attributes and passes inherited criteria to ModelItemSeabedImplAccessor.QueryProcessor.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Lists only the entity itself as a concrete subtype, so queries through this
            /// processor target that single entity type.
            /// </summary>
            static string[] ms_ConcreteSubtypeNames = {"ESPMotorCoefficient"};

            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
            }

            /// <summary>
            /// Names the root entity that table references in this processor are keyed and built
            /// on.
            /// </summary>
            protected override string RootEntityTypeName
            {
                get { return "ESPMotorCoefficient"; }
            }

            /// <summary>
            /// Builds the AMPValue condition from the criterion's operator. IS_NULL and IS_NOT_NULL
            /// produce a unary predicate and add no binding. The other handled operators produce a
            /// binary predicate with a DOUBLE parameter, and that path appends exactly one binding.
            /// A null return is dropped by AddIfNonNull in MakeQueryFromCriteria.
            /// </summary>
            protected IConditional GetAMPValue(ESPMotorCoefficientAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                ISimpleTableReference table = GetSimpleTableReference("ESPMotorCoefficient", Model.GetEntity("ESPMotorCoefficient"));
                if (PredicateOperator.IS_NULL == criteria.AMPValue.Operator || PredicateOperator.IS_NOT_NULL == criteria.AMPValue.Operator)
                {
                    condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("AMPValue"), table), criteria.AMPValue.Operator);
                }
                else if (PredicateOperator.BETWEEN != criteria.AMPValue.Operator && PredicateOperator.NOT_BETWEEN != criteria.AMPValue.Operator)
                {
                    // The parameter index is read from parameterBindings.Count before the matching
                    // Add. For example, with two bindings already present, this predicate uses
                    // index 2, and the value appended next becomes element 2.
                    condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("AMPValue"), table), criteria.AMPValue.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "AMPValue"));
                    // A non-null set of constraint values is bound as one array value; otherwise,
                    // the single constraint value is bound.
                    if (criteria.AMPValue.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.AMPValue.SetConstraintValues.ToArray())));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.AMPValue.SingletonConstraintValue)));
                    }
                }

                return condition;
            }

            /// <summary>
            /// Same three-way logic as GetAMPValue, but the parameter type is INTEGER because
            /// CoefficientIndex holds whole numbers.
            /// </summary>
            protected IConditional GetCoefficientIndex(ESPMotorCoefficientAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                ISimpleTableReference table = GetSimpleTableReference("ESPMotorCoefficient", Model.GetEntity("ESPMotorCoefficient"));
                if (PredicateOperator.IS_NULL == criteria.CoefficientIndex.Operator || PredicateOperator.IS_NOT_NULL == criteria.CoefficientIndex.Operator)
                {
                    condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("CoefficientIndex"), table), criteria.CoefficientIndex.Operator);
                }
                else if (PredicateOperator.BETWEEN != criteria.CoefficientIndex.Operator && PredicateOperator.NOT_BETWEEN != criteria.CoefficientIndex.Operator)
                {
                    condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("CoefficientIndex"), table), criteria.CoefficientIndex.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "CoefficientIndex"));
                    if (criteria.CoefficientIndex.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CoefficientIndex.SetConstraintValues.ToArray())));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CoefficientIndex.SingletonConstraintValue)));
                    }
                }

                return condition;
            }

            /// <summary>
            /// Returns the shared one-element array of subtype names.
            /// </summary>
            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// Same pattern as GetAMPValue for EFFValue, with a DOUBLE parameter: one binding is
            /// appended when a binary predicate is built, and none for IS_NULL or IS_NOT_NULL.
            /// </summary>
            protected IConditional GetEFFValue(ESPMotorCoefficientAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                ISimpleTableReference table = GetSimpleTableReference("ESPMotorCoefficient", Model.GetEntity("ESPMotorCoefficient"));
                if (PredicateOperator.IS_NULL == criteria.EFFValue.Operator || PredicateOperator.IS_NOT_NULL == criteria.EFFValue.Operator)
                {
                    condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("EFFValue"), table), criteria.EFFValue.Operator);
                }
                else if (PredicateOperator.BETWEEN != criteria.EFFValue.Operator && PredicateOperator.NOT_BETWEEN != criteria.EFFValue.Operator)
                {
                    condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("EFFValue"), table), criteria.EFFValue.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "EFFValue"));
                    if (criteria.EFFValue.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.EFFValue.SetConstraintValues.ToArray())));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.EFFValue.SingletonConstraintValue)));
                    }
                }

                return condition;
            }

            /// <summary>
            /// Filters on the catalog-data reference by comparing the ESPCatalogDataID column with
            /// integer keys. It handles IS_NULL, IS_NOT_NULL, EQUAL_TO, NOT_EQUAL_TO, IN and
            /// NOT_IN; for any other operator, it returns null. Referenced objects are turned into
            /// keys by converting each one with ToImpl to ESPMotorCatalogDataSeabedImpl and reading
            /// the integer "Id" from its primary-only root part.
            /// </summary>
            protected IConditional GetESPMotorCatalogData(ESPMotorCoefficientAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IEntityDefinition table = Model.GetEntity("ESPMotorCoefficient");
                ISimpleTableReference baseTable = GetSimpleTableReference("ESPMotorCoefficient", table);
                IModel model = Model;
                // The null tests need no bound value, so these two branches return without
                // touching parameterBindings.
                if (PredicateOperator.IS_NULL == criteria.ESPMotorCatalogData.Operator)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.GetAttribute("ESPCatalogDataID"), baseTable), PredicateOperator.IS_NULL);
                }

                if (PredicateOperator.IS_NOT_NULL == criteria.ESPMotorCatalogData.Operator)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.GetAttribute("ESPCatalogDataID"), baseTable), PredicateOperator.IS_NOT_NULL);
                }

                if (PredicateOperator.EQUAL_TO == criteria.ESPMotorCatalogData.Operator)
                {
                    // The parameter index is taken from parameterBindings.Count just before the
                    // key is appended on the next line, so the placeholder refers to that key.
                    IConditional condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.GetAttribute("ESPCatalogDataID"), baseTable), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "ESPCatalogDataID", 0));
                    // Converts the single referenced catalog object into its integer Id and binds
                    // it. A referenced object that does not convert to
                    // ESPMotorCatalogDataSeabedImpl makes the cast throw InvalidCastException.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((ESPMotorCatalogDataSeabedImpl)ToImpl<ESPMotorCatalogDataSeabedImpl>(criteria.ESPMotorCatalogData.SingletonConstraintValue)).GetRootPart(EntityCreateOption.PrimaryPartOnly).GetInt("Id"))));
                    return condition;
                }

                if (PredicateOperator.NOT_EQUAL_TO == criteria.ESPMotorCatalogData.Operator)
                {
                    IConditional condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.GetAttribute("ESPCatalogDataID"), baseTable), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "ESPCatalogDataID", 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((ESPMotorCatalogDataSeabedImpl)ToImpl<ESPMotorCatalogDataSeabedImpl>(criteria.ESPMotorCatalogData.SingletonConstraintValue)).GetRootPart(EntityCreateOption.PrimaryPartOnly).GetInt("Id"))));
                    return condition;
                }

                if (PredicateOperator.IN == criteria.ESPMotorCatalogData.Operator)
                {
                    // IN takes one parameter slot, and its value is either an array of keys or a
                    // single key.
                    IConditional condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.GetAttribute("ESPCatalogDataID"), baseTable), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "ESPCatalogDataID", 0));
                    if (criteria.ESPMotorCatalogData.SetConstraintValues != null)
                    {
                        // Builds one key per referenced object, in list order. For example, three
                        // catalog objects give an int[3], which is bound as a single array value.
                        int[] keys = new int[criteria.ESPMotorCatalogData.SetConstraintValues.Count];
                        for (int ii = 0; ii < criteria.ESPMotorCatalogData.SetConstraintValues.Count; ii++)
                        {
                            keys[ii] = ((ESPMotorCatalogDataSeabedImpl)ToImpl<ESPMotorCatalogDataSeabedImpl>(criteria.ESPMotorCatalogData.SetConstraintValues[ii])).GetRootPart(EntityCreateOption.PrimaryPartOnly).GetInt("Id");
                        }

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(keys)));
                    }
                    else
                    {
                        // If no set was given, the IN predicate is bound to the key of the single
                        // constraint value instead.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((ESPMotorCatalogDataSeabedImpl)ToImpl<ESPMotorCatalogDataSeabedImpl>(criteria.ESPMotorCatalogData.SingletonConstraintValue)).GetRootPart(EntityCreateOption.PrimaryPartOnly).GetInt("Id"))));
                    }

                    return condition;
                }

                if (PredicateOperator.NOT_IN == criteria.ESPMotorCatalogData.Operator)
                {
                    // NOT_IN mirrors the IN branch: it uses one parameter slot, bound to either an
                    // array of keys or a single key.
                    IConditional condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.GetAttribute("ESPCatalogDataID"), baseTable), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "ESPCatalogDataID", 0));
                    if (criteria.ESPMotorCatalogData.SetConstraintValues != null)
                    {
                        int[] keys = new int[criteria.ESPMotorCatalogData.SetConstraintValues.Count];
                        for (int ii = 0; ii < criteria.ESPMotorCatalogData.SetConstraintValues.Count; ii++)
                        {
                            keys[ii] = ((ESPMotorCatalogDataSeabedImpl)ToImpl<ESPMotorCatalogDataSeabedImpl>(criteria.ESPMotorCatalogData.SetConstraintValues[ii])).GetRootPart(EntityCreateOption.PrimaryPartOnly).GetInt("Id");
                        }

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(keys)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((ESPMotorCatalogDataSeabedImpl)ToImpl<ESPMotorCatalogDataSeabedImpl>(criteria.ESPMotorCatalogData.SingletonConstraintValue)).GetRootPart(EntityCreateOption.PrimaryPartOnly).GetInt("Id"))));
                    }

                    return condition;
                }

                // Reached for any operator not handled above. MakeQueryFromCriteria treats this
                // null as a reason to abandon the query.
                return null;
            }

            protected IConditional GetPFValue(ESPMotorCoefficientAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                ISimpleTableReference table = GetSimpleTableReference("ESPMotorCoefficient", Model.GetEntity("ESPMotorCoefficient"));
                if (PredicateOperator.IS_NULL == criteria.PFValue.Operator || PredicateOperator.IS_NOT_NULL == criteria.PFValue.Operator)
                {
                    condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("PFValue"), table), criteria.PFValue.Operator);
                }
                else if (PredicateOperator.BETWEEN != criteria.PFValue.Operator && PredicateOperator.NOT_BETWEEN != criteria.PFValue.Operator)
                {
                    condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("PFValue"), table), criteria.PFValue.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "PFValue"));
                    if (criteria.PFValue.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.PFValue.SetConstraintValues.ToArray())));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.PFValue.SingletonConstraintValue)));
                    }
                }

                return condition;
            }

            /// <summary>
            /// The primary key is the single Id attribute on the root table reference.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition entity = Model.GetEntity("ESPMotorCoefficient");
                return new IOperand[] {StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("Id"), GetSimpleTableReference("ESPMotorCoefficient", entity))};
            }

            /// <summary>
            /// Casts to this entity's QueryCriteria, so any other criteria type makes the cast
            /// throw. Each present attribute criterion contributes a condition only when its
            /// Operator is set, and its ordering is passed to AddOrderingIfNotNone either way. The
            /// order of the blocks fixes the order of the parameter bindings.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory starfishQueryFactory = new StructuredQueryFactory();
                ESPMotorCoefficientAccessor.QueryCriteria criteria = (ESPMotorCoefficientAccessor.QueryCriteria)xcriteria;
                bool result = true;
                // Because the ordering call sits outside the Operator check, a criterion with only
                // an Ordering still sorts the results without adding a filter.
                if (criteria.CoefficientIndex != null)
                {
                    if (criteria.CoefficientIndex.Operator != null)
                    {
                        AddIfNonNull(conditions, GetCoefficientIndex(criteria, parameterBindings));
                    }

                    ISimpleTableReference table = GetSimpleTableReference("ESPMotorCoefficient", Model.GetEntity("ESPMotorCoefficient"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("CoefficientIndex"), table), criteria.CoefficientIndex.Ordering, criteria.CoefficientIndex.OrderRank);
                }

                if (criteria.AMPValue != null)
                {
                    if (criteria.AMPValue.Operator != null)
                    {
                        AddIfNonNull(conditions, GetAMPValue(criteria, parameterBindings));
                    }

                    ISimpleTableReference table = GetSimpleTableReference("ESPMotorCoefficient", Model.GetEntity("ESPMotorCoefficient"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("AMPValue"), table), criteria.AMPValue.Ordering, criteria.AMPValue.OrderRank);
                }

                if (criteria.PFValue != null)
                {
                    if (criteria.PFValue.Operator != null)
                    {
                        AddIfNonNull(conditions, GetPFValue(criteria, parameterBindings));
                    }

                    ISimpleTableReference table = GetSimpleTableReference("ESPMotorCoefficient", Model.GetEntity("ESPMotorCoefficient"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("PFValue"), table), criteria.PFValue.Ordering, criteria.PFValue.OrderRank);
                }

                if (criteria.EFFValue != null)
                {
                    if (criteria.EFFValue.Operator != null)
                    {
                        AddIfNonNull(conditions, GetEFFValue(criteria, parameterBindings));
                    }

                    ISimpleTableReference table = GetSimpleTableReference("ESPMotorCoefficient", Model.GetEntity("ESPMotorCoefficient"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("EFFValue"), table), criteria.EFFValue.Ordering, criteria.EFFValue.OrderRank);
                }

                // Unlike the value attributes, the catalog reference does not check Operator
                // before building its condition.
                if (criteria.ESPMotorCatalogData != null)
                {
                    IConditional condition = GetESPMotorCatalogData(criteria, parameterBindings);
                    if (condition != null)
                    {
                        AddIfNonNull(conditions, condition);
                    }
                    else
                    {
                        // Returns false at once, before the base processor runs, so inherited
                        // criteria and the table reset below are skipped in this case.
                        return false;
                    }

                    if (criteria.ESPMotorCatalogData.Ordering != Ordering.NONE)
                    {
                        throw new NotImplementedException();
                    }
                }

                // Runs the inherited model-item criteria after this entity's own criteria, so
                // their bindings follow the bindings added above. The method returns the base
                // result.
                result = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
                // Replaces the "ESPMotorCoefficient" entry in TableReferences with a fresh simple
                // table reference to the root entity, after the base processor has run.
                TableReferences["ESPMotorCoefficient"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("ESPMotorCoefficient"), "ESPMotorCoefficient");
                var rootEntity = Model.GetEntity("ESPMotorCoefficient");
                ISimpleTableReference rootTable = GetSimpleTableReference("ESPMotorCoefficient", rootEntity);

                return result;
            }
        }
    }
}
