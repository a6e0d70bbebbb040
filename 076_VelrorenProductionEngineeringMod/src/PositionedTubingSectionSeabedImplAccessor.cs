/*
 * Maps the PositionedTubingSection entity onto the Seabed data store. The outer accessor creates,
 * registers and deletes Seabed impls, and it translates facade property names into stored
 * attribute names. A nested query processor turns typed query criteria into conditions, parameter
 * bindings and orderings against a single table aliased "ti0". Removal of an impl goes through an
 * event handler hooked up in the constructor, which lets the facade accessor veto it. Parameter
 * values are appended to a shared binding list whose current count becomes each operand's index,
 * so the order in which criteria are processed fixes the parameter positions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>PositionedTubingSectionSeabedImplAccessor</b> is the implementation accessor for IImplPositionedTubingSection mapped to the Seabed data store.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class PositionedTubingSectionSeabedImplAccessor : ImplAccessor<IImplPositionedTubingSection>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// Shared by every instance of this accessor; DataModelType returns it, so the cache sees
        /// one model type for all PositionedTubingSection impls regardless of which accessor
        /// instance made them.
        /// </summary>
        static StringDataModelType dataModelType = new StringDataModelType("PositionedTubingSection");

        /// <summary>
        /// Creates a new <b>PositionedTubingSectionSeabedImplAccessor</b> instance.
        /// </summary>
        private PositionedTubingSectionSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, 
            IDomainObjectAssociationService<AbstractDOGObject> associationService) : base(dataSource, host, associationService)
        {
            // Subscribing here ties the veto logic in OnEntityImplRemoving to every instance from
            // the moment it is built; since the constructor is private, instances come only
            // through Create.
            this.ImplRemoving += this.OnEntityImplRemoving;
        }


        /// <summary>
        /// Gets the <see cref="StringDataModelType"/> for the cache.
        /// </summary>
        protected override StringDataModelType DataModelType => dataModelType;

        /// <summary>
        /// Exposes the protected OnImplRemoving to other types in the assembly and returns its
        /// result unchanged, so internal callers can trigger the same removal handling the base
        /// class uses.
        /// </summary>
        internal bool InvokeOnImplRemoving(IImplPositionedTubingSection impl)
        {
            return OnImplRemoving(impl);
        }

        /// <summary>
        /// The only way to obtain an instance from outside the class, because the constructor is
        /// private; each call builds a fresh accessor with its own subscription to ImplRemoving.
        /// </summary>
        internal static PositionedTubingSectionSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, 
            IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new PositionedTubingSectionSeabedImplAccessor(dataSource, host, associationService);
        }
        /// <summary>
        /// Explicit interface members like this one forward to the typed members, so code holding
        /// only the IImplModelItem view of this accessor gets the same impl lookup as typed
        /// callers.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }
        /// <summary>
        /// Get's the part name and attribute name for a given entity's property.
        /// </summary>
        /// <param name="propertyName">The property name.</param>
        /// <param name="partName">The part name.</param>
        /// <param name="attributeNames">The attribute names.</param>
        /// <returns>A value indicating if an attribute for the property exists.</returns>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName,
            out IList<string> attributeNames)
        {
            // Each test is an ordinal, case-sensitive string comparison; a null partName places
            // the attribute on the root part, and each branch below returns exactly one attribute
            // name. Most property names map to an attribute of the same name, while a few are
            // stored under a different name.
            if ("CollarOD" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "CollarOD" };
                return true;
            }
            if ("StandOff" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "StandOff" };
                return true;
            }
            if ("ID" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "ID" };
                return true;
            }
            if ("PositionType" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "PositionType" };
                return true;
            }
            if ("ϣτϙϏϘϞϿϙϏϘ" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "ViewedMD" };
                return true;
            }
            // Example of a rename: a facade property named "AreaID" is stored as the
            // TubingSectionTrajectoryAreaID attribute, so loads and queries for that property must
            // use the stored name, not the property name.
            if ("AreaID" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "TubingSectionTrajectoryAreaID" };
                return true;
            }
            // Same pattern as AreaID: the PipeMaterialID property is stored under the
            // PipeMaterialTemplateID attribute.
            if ("PipeMaterialID" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "PipeMaterialTemplateID" };
                return true;
            }
            if ("PoisonsRatio" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "PoisonsRatio" };
                return true;
            }
            if ("YoungsModulus" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "YoungsModulus" };
                return true;
            }
            // Any name not matched above, including names of inherited properties, is resolved by
            // the base accessor, which then decides both the return value and the out parameters.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }
        /// <summary>
        /// Gets the associated conditions and parameters.
        /// </summary>
        /// <param name="partName">The required part name.</param>
        /// <param name="metaModel">The underlying <see cref="IModel"/>.</param>
        /// <param name="queryFactory">The <see cref="IStructuredQueryFactory" /> instance to be used during the query.</param>
        /// <param name="getSimpleTableReference">The function to get the corresponding simple table reference.</param>
        /// <param name="tableReferences">Returns the tables being referenced.</param>
        /// <param name="parameterBindings">Returns the list of parameters.</param>
        /// <param name="conditions">Returns the list of conditions.</param>
        /// <param name="joins">Returns the list joins.</param>
        /// <param name="otherAttributes">Returns the other attributes to be included in the query.</param>
        /// <returns>An array of condition strings. First element is the primary table's condition.</returns>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory,
            GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences,
            IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins,
            IList<string> otherAttributes)
        {
            // This entity adds nothing to the part query: no table references, parameters,
            // conditions, joins or extra attributes are written to the output collections, and the
            // returned array of condition strings is empty.
            var myEntity = metaModel.GetEntity("PositionedTubingSection");
            var t0 = getSimpleTableReference("ti0", myEntity);

            return new string[0];
        }
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }
        private void OnEntityImplRemoving(object sender, ImplDeletingEventArgs<IImplPositionedTubingSection> args)
        {
            // The facade is fetched for the impl being removed; the accessor lookup on the next
            // line uses the same impl and is cast to the typed facade accessor, which throws
            // InvalidCastException if the host hands back another accessor type.
            PositionedTubingSection current = this.Host.Admin.ToFacade<PositionedTubingSection>(args.Impl);
            Accessor<PositionedTubingSection, IImplPositionedTubingSection> accessor = (Accessor<PositionedTubingSection, IImplPositionedTubingSection>)this.Host.Admin.GetFacadeAccessor(args.Impl);
            // When the host returns no facade for the impl, the facade accessor is never asked,
            // and the removal goes on without a veto.
            if (current != null)
            {
                // The facade accessor gets the final say: a false answer cancels the pending
                // removal through the event arguments, so the impl stays in place.
                if (!accessor.OnFacadeDeleting(current))
                {
                    args.SetCancelled();
                }
            }
        }
        /// <summary>
        /// Creates a new impl instance of the PositionedTubingSectionSeabedImpl subclass for the PositionedTubingSection derived entity.
        /// </summary>
        /// <param name="initValuePairs">The list of initial name/value pairs.</param>
        /// <returns>The <see cref="IImplPositionedTubingSection" />.</returns>
        protected override IImplPositionedTubingSection MakeNewImpl(params object[] initValuePairs)
        {
            // Builds an impl from name/value pairs; unlike the root-part overload, it does not
            // register the impl in ImplCache or ask the host for a facade.
            return new PositionedTubingSectionSeabedImpl(this.Cache, this, this.DataSource, initValuePairs);
        }
        /// <summary>
        /// Creates a new impl instance of the PositionedTubingSectionSeabedImpl subclass for the PositionedTubingSection derived entity.
        /// </summary>
        /// <param name="rootPart">The root part of the target impl, which has entity type as "PositionedTubingSection" and id equals to <see cref="DBNull" />.</param>
        /// <returns>The <see cref="IImplPositionedTubingSection" />.</returns>
        protected override IImplPositionedTubingSection MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            // The root part is cast to DataObject, so an IDictionaryObjectEx of any other concrete
            // type throws InvalidCastException here before anything is registered.
            IImplPositionedTubingSection impl = new PositionedTubingSectionSeabedImpl(this.Cache, this, base.DataSource, (DataObject) rootPart);
            // Registration comes before the facade request, so the impl is already in ImplCache
            // when the host sees it; the facade returned by the next line is not kept.
            ImplCache.Register(impl);
            this.Host.Admin.ToFacade<PositionedTubingSection>(impl);
            return impl;
        }
        /// <summary>
        /// Creates a new Impl instance based on the specified <see cref="IDictionaryObjectEx" />.
        /// </summary>
        /// <param name="rootPart">The specified <see cref="IDictionaryObjectEx" />.</param>
        /// <returns>
        /// An instance of <see cref="IImplModelItem" /> subclass.
        /// </returns>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            // Forwards to the registering overload, so impls made through the interface are cached
            // and faced exactly like those made through the typed method.
            return MakeNewImpl(rootPart);
        }
        /// <summary>
        /// Makes the query processor for this accessor.
        /// </summary>
        /// <param name="metaModel">The <see cref="IModel"/>.</param>
        /// <returns>The query processor for this accessor.</returns>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            // Each call returns a new nested QueryProcessor bound to the given model; no processor
            // is shared between calls.
            return new QueryProcessor(metaModel);
        }
        /// <summary>
        /// Deletes the object referenced by the specified <see cref="IImplPositionedTubingSection" />.
        /// </summary>
        /// <param name="impl">The referenced object.</param>
        /// <returns>
        /// True if the referenced object is good and successfully removed; false if the object is not good or if the object cannot be removed.
        /// </returns>
        public override bool DeleteImpl(IImplPositionedTubingSection impl)
        {
            // The && short-circuits, so Delete runs only for a good impl and the base removal only
            // after Delete returns true; any failure returns false without calling the base. The
            // cast requires the impl to be a PositionedTubingSectionSeabedImpl.
            if (impl.IsGood && ((PositionedTubingSectionSeabedImpl)impl).Delete()) return base.DeleteImpl(impl);
            return false;
        }
        /// <summary>
        /// Translates PositionedTubingSectionAccessor.QueryCriteria into query conditions; all
        /// helpers resolve the same "ti0" alias, so every condition they build targets one table
        /// reference.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            public QueryProcessor(IModel metaModel) : base(metaModel) {}

            /// <summary>
            /// Gets the name of the entity type for which the query processor is being used.
            /// </summary>
            /// <value>The name of the entity type for which the query processor is being used.</value>
            protected override string RootEntityTypeName => "PositionedTubingSection";

            /// <summary>
            /// Builds the CollarOD condition. IS_NULL and IS_NOT_NULL need no value and bind no
            /// parameter. Other operators, except BETWEEN and NOT_BETWEEN, compare against one
            /// Double parameter. BETWEEN and NOT_BETWEEN reach the final return and yield null.
            /// </summary>
            protected IConditional GetCollarOD(PositionedTubingSectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditionalExpressions = null;
                var tableReference = GetSimpleTableReference("ti0", Model.GetEntity("PositionedTubingSection"));
                if (criteria.CollarOD.Operator == PredicateOperator.IS_NULL || criteria.CollarOD.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditionalExpressions = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("CollarOD"), tableReference), criteria.CollarOD.Operator);
                    return conditionalExpressions;
                }
                else if (criteria.CollarOD.Operator != PredicateOperator.BETWEEN && criteria.CollarOD.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter index is read from parameterBindings.Count before the value is
                    // added, so the operand points at the slot the value lands in. For example,
                    // with two bindings already present, the operand gets index 2 and the value
                    // added next becomes element 2.
                    conditionalExpressions = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("CollarOD"), tableReference), criteria.CollarOD.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Double"));
                    // A set of constraint values must be a Double array and is bound as a single
                    // value; without a set, the singleton constraint value is bound instead.
                    if (criteria.CollarOD.SetConstraintValues != null) parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])criteria.CollarOD.SetConstraintValues)));
                    else parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CollarOD.SingletonConstraintValue)));
                    return conditionalExpressions;
                }
                return conditionalExpressions;
            }
            /// <summary>
            /// Gets an array with the names of the concrete subtypes for the current criteria.
            /// </summary>
            /// <value> Gets an array with the names of the concrete subtypes for the current criteria.</value>
            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }
            /// <summary>
            /// Filters by the referenced operation through the PerforationAnalysisOperationID
            /// foreign key. The null checks bind nothing, while EQUAL_TO, NOT_EQUAL_TO, IN and
            /// NOT_IN bind integer keys. Any other operator returns null, which
            /// MakeQueryFromCriteria treats as failure.
            /// </summary>
            protected IConditional GetOperation(PositionedTubingSectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var myEntity = Model.GetEntity("PositionedTubingSection");
                var tableReference = GetSimpleTableReference("ti0", myEntity);
                var myModel = Model;

                // IS_NULL matches rows whose PerforationAnalysisOperationID attribute is null,
                // without binding any parameter.
                if (criteria.Operation.Operator == PredicateOperator.IS_NULL)
                {
                    var conditionalExpressions = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(myEntity.GetAttribute("PerforationAnalysisOperationID"), tableReference), 
                        PredicateOperator.IS_NULL);
                    return conditionalExpressions;
                }
                if (criteria.Operation.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    var conditionalExpressions = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(myEntity.GetAttribute("PerforationAnalysisOperationID"), tableReference), 
                        PredicateOperator.IS_NOT_NULL);
                    return conditionalExpressions;
                }
                if (criteria.Operation.Operator == PredicateOperator.EQUAL_TO)
                {
                    var conditionalExpressions = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(myEntity.GetAttribute("PerforationAnalysisOperationID"), 
                        tableReference), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Integer", 0));
                    // The key is the integer ID of the referenced impl's root part, fetched with
                    // the CreateIfNotExists option, so a comparison against a facade becomes a
                    // comparison of stored IDs.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<PerforationAnalysisOperationSeabedImpl>(criteria.Operation.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt("ID"))));
                    return conditionalExpressions;
                }
                if (criteria.Operation.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    var conditionalExpressions = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(myEntity.GetAttribute("PerforationAnalysisOperationID"), 
                        tableReference), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Integer", 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<PerforationAnalysisOperationSeabedImpl>(criteria.Operation.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt("ID"))));
                    return conditionalExpressions;
                }
                if (criteria.Operation.Operator == PredicateOperator.IN)
                {
                    var conditionalExpressions = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(myEntity.GetAttribute("PerforationAnalysisOperationID"), 
                        tableReference), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Integer", 0));
                    // For a set, each element is cast to PerforationAnalysisOperation and
                    // converted to its ID. For example, three operations with root IDs 4, 9 and 12
                    // bind as one Int32 array [4, 9, 12]. Without a set, the singleton's ID is
                    // bound alone.
                    if (criteria.Operation.SetConstraintValues != null)
                    {
                        var myKeys = new Int32[criteria.Operation.SetConstraintValues.Count];
                        for (var i = 0; i < criteria.Operation.SetConstraintValues.Count; i++)
                        {
                            myKeys[i] = ToImpl<PerforationAnalysisOperationSeabedImpl>(((IList<PerforationAnalysisOperation>)criteria.Operation.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt("ID");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(myKeys)));
                    }
                    else parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<PerforationAnalysisOperationSeabedImpl>(criteria.Operation.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt("ID"))));
                    return conditionalExpressions;
                }
                // NOT_IN mirrors IN, binding either the array of IDs taken from the set or the
                // single ID of the singleton constraint value.
                if (criteria.Operation.Operator == PredicateOperator.NOT_IN)
                {
                    var conditionalExpressions = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(myEntity.GetAttribute("PerforationAnalysisOperationID"), 
                        tableReference), PredicateOperator.NOT_IN,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Integer", 0));
                    if (criteria.Operation.SetConstraintValues != null)
                    {
                        var myKeys = new Int32[criteria.Operation.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.Operation.SetConstraintValues.Count; i++)
                        {
                            myKeys[i] = ToImpl<PerforationAnalysisOperationSeabedImpl>(((IList<PerforationAnalysisOperation>)criteria.Operation.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt("ID");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(myKeys)));
                    }
                    else parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<PerforationAnalysisOperationSeabedImpl>(criteria.Operation.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt("ID"))));
                    return conditionalExpressions;
                }
                return null;
            }
            /// <summary>
            /// PositionType values are enumeration members stored as text, so each one is converted
            /// with ConvertToString and bound as NVARCHAR. A set must be a List of
            /// TubingSectionPositionType, and BETWEEN and NOT_BETWEEN yield null as in GetCollarOD.
            /// </summary>
            protected IConditional GetPositionType(PositionedTubingSectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditionalExpressions = null;
                var tableReference = GetSimpleTableReference("ti0", Model.GetEntity("PositionedTubingSection"));
                if (criteria.PositionType.Operator == PredicateOperator.IS_NULL || criteria.PositionType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditionalExpressions = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("PositionType"), tableReference), criteria.PositionType.Operator);
                    return conditionalExpressions;
                }
                else if (criteria.PositionType.Operator != PredicateOperator.BETWEEN && criteria.PositionType.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    conditionalExpressions = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("PositionType"), tableReference), criteria.PositionType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "Nvarchar"));
                    if (criteria.PositionType.SetConstraintValues != null)
                    {
                        var myStrings = new String[criteria.PositionType.SetConstraintValues.Count];
                        var criteriaPositionType = (List<TubingSectionPositionType>)criteria.PositionType.SetConstraintValues;
                        for (var i = 0; i < criteria.PositionType.SetConstraintValues.Count; i++)
                        {
                            myStrings[i] = PositionedTubingSectionSeabedImpl.ConvertToString(criteriaPositionType[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(myStrings)));
                    }
                    else parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(PositionedTubingSectionSeabedImpl.ConvertToString(criteria.PositionType.SingletonConstraintValue))));
                    return conditionalExpressions;
                }
                return conditionalExpressions;
            }
            /// <summary>
            /// StandOff follows the same rules as CollarOD: value-free null checks, one Double
            /// parameter or a Double array for other operators, and null for BETWEEN and
            /// NOT_BETWEEN.
            /// </summary>
            protected IConditional GetStandOff(PositionedTubingSectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditionalExpressions = null;
                var tableReference = GetSimpleTableReference("ti0", Model.GetEntity("PositionedTubingSection"));
                if (criteria.StandOff.Operator == PredicateOperator.IS_NULL || criteria.StandOff.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditionalExpressions = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("StandOff"), tableReference), criteria.StandOff.Operator);
                    return conditionalExpressions;
                }
                else if (criteria.StandOff.Operator != PredicateOperator.BETWEEN && criteria.StandOff.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    conditionalExpressions = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("StandOff"), tableReference), criteria.StandOff.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Double"));
                    if (criteria.StandOff.SetConstraintValues != null) parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])criteria.StandOff.SetConstraintValues)));
                    else parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.StandOff.SingletonConstraintValue)));
                    return conditionalExpressions;
                }
                return conditionalExpressions;
            }
            /// <summary>
            /// Filters by the owning tubing section through the TubingSectionID foreign key, with
            /// the same operator handling and root-part ID lookup as GetOperation; an unsupported
            /// operator returns null.
            /// </summary>
            protected IConditional GetTubingSection(PositionedTubingSectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var myEntity = Model.GetEntity("PositionedTubingSection");
                var tableReference = GetSimpleTableReference("ti0", myEntity);
                var myModel = Model;

                // IS_NULL matches rows whose TubingSectionID attribute is null, without binding
                // any parameter.
                if (criteria.TubingSection.Operator == PredicateOperator.IS_NULL)
                {
                    var conditionalExpressions = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(myEntity.GetAttribute("TubingSectionID"), tableReference), 
                        PredicateOperator.IS_NULL);
                    return conditionalExpressions;
                }
                if (criteria.TubingSection.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    var conditionalExpressions = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(myEntity.GetAttribute("TubingSectionID"), tableReference), 
                        PredicateOperator.IS_NOT_NULL);
                    return conditionalExpressions;
                }
                if (criteria.TubingSection.Operator == PredicateOperator.EQUAL_TO)
                {
                    var conditionalExpressions = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(myEntity.GetAttribute("TubingSectionID"), tableReference), 
                        PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Integer", 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<TubingSectionSeabedImpl>(criteria.TubingSection.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt("ID"))));
                    return conditionalExpressions;
                }
                if (criteria.TubingSection.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    var conditionalExpressions = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(myEntity.GetAttribute("TubingSectionID"), 
                        tableReference), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Integer", 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<TubingSectionSeabedImpl>(criteria.TubingSection.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt("ID"))));
                    return conditionalExpressions;
                }
                if (criteria.TubingSection.Operator == PredicateOperator.IN)
                {
                    var conditionalExpressions = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(myEntity.GetAttribute("TubingSectionID"), 
                        tableReference), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Integer", 0));
                    if (criteria.TubingSection.SetConstraintValues != null)
                    {
                        var myKeys = new Int32[criteria.TubingSection.SetConstraintValues.Count];
                        for (var i = 0; i < criteria.TubingSection.SetConstraintValues.Count; i++)
                        {
                            // Each element must be a TubingSection facade; it resolves to its
                            // TubingSectionSeabedImpl and contributes that root part's integer ID
                            // to the bound array.
                            myKeys[i] = ToImpl<TubingSectionSeabedImpl>(((IList<TubingSection>)criteria.TubingSection.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt("ID");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(myKeys)));
                    }
                    else parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<TubingSectionSeabedImpl>(criteria.TubingSection.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt("ID"))));
                    return conditionalExpressions;
                }
                if (criteria.TubingSection.Operator == PredicateOperator.NOT_IN)
                {
                    var conditionalExpressions = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(myEntity.GetAttribute("TubingSectionID"), 
                        tableReference), PredicateOperator.NOT_IN,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Integer", 0));
                    if (criteria.TubingSection.SetConstraintValues != null)
                    {
                        var myKeys = new Int32[criteria.TubingSection.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.TubingSection.SetConstraintValues.Count; i++)
                        {
                            myKeys[i] = ToImpl<TubingSectionSeabedImpl>(((IList<TubingSection>)criteria.TubingSection.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt("ID");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(myKeys)));
                    }
                    else parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<TubingSectionSeabedImpl>(criteria.TubingSection.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt("ID"))));
                    return conditionalExpressions;
                }
                return null;
            }
            /// <summary>
            /// Makes the primary key attributes as query predicate operands.
            /// </summary>
            /// <returns>The primary keys as a collection of predicate operands for a given entity.</returns>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                // The primary key is the single ID attribute, read through the same "ti0" table
                // reference the criteria helpers use.
                var myEntity = Model.GetEntity("PositionedTubingSection");
                var myTableReference = GetSimpleTableReference("ti0", myEntity);
                return new[]
                {
                    StarfishQueryFactory.CreateAttributeOperand(myEntity.GetAttribute("ID"), myTableReference)
                };
            }
            /// <summary>
            /// Criteria are handled in a fixed order: PositionType, StandOff, CollarOD, Operation,
            /// TubingSection, then the base class. Parameter indices follow this order, so
            /// reordering the blocks shifts which binding each operand reads.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria,
                IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                var queryFactory = new StructuredQueryFactory();
                var criteria = (PositionedTubingSectionAccessor.QueryCriteria)xcriteria;
                var res = true;
                if (criteria.PositionType != null)
                {
                    // A PositionType filter is added only when an operator is set, and any
                    // requested ordering on PositionType is rejected with NotSupportedException.
                    if (criteria.PositionType.Operator != null) AddIfNonNull(conditions, GetPositionType(criteria, parameterBindings));
                    if (criteria.PositionType.Ordering != Ordering.None)
                    {
                        throw new NotSupportedException();
                    }
                }

                if (criteria.StandOff != null)
                {
                    // Unlike PositionType, StandOff and CollarOD support ordering; after any
                    // filter is added, the attribute's ordering and rank are passed to
                    // AddOrderingIfNotNone.
                    if (criteria.StandOff.Operator != null) AddIfNonNull(conditions, GetStandOff(criteria, parameterBindings));
                    var tableReference = GetSimpleTableReference("ti0", Model.GetEntity("PositionedTubingSection"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("StandOff"), tableReference), criteria.StandOff.Ordering, criteria.StandOff.OrderRank);
                }
                if (criteria.CollarOD != null)
                {
                    if (criteria.CollarOD.Operator != null) AddIfNonNull(conditions, GetCollarOD(criteria, parameterBindings));
                    var tableReference = GetSimpleTableReference("ti0", Model.GetEntity("PositionedTubingSection"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("CollarOD"), tableReference), criteria.CollarOD.Ordering, criteria.CollarOD.OrderRank);
                }
                if (criteria.Operation != null)
                {
                    // A reference criterion whose operator produces no condition makes the whole
                    // method return false at once, before the base criteria are processed;
                    // ordering on a reference throws NotSupportedException.
                    var operationConditional = GetOperation(criteria, parameterBindings);
                    if (operationConditional != null) AddIfNonNull(conditions, operationConditional);
                    else return false;
                    if (criteria.Operation.Ordering != Ordering.None)
                    {
                        throw new NotSupportedException();
                    }
                }
                if (criteria.TubingSection != null)
                {
                    var tubingSectionConditional = GetTubingSection(criteria, parameterBindings);
                    if (tubingSectionConditional != null) AddIfNonNull(conditions, tubingSectionConditional);
                    else return false;
                    if (criteria.TubingSection.Ordering != Ordering.None)
                    {
                        throw new NotSupportedException();
                    }
                }
                // Inherited criteria are processed last, and their result becomes the return
                // value. The "ti0" entry in TableReferences is then set to a new simple table
                // reference for this entity, replacing any earlier value.
                res = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
                TableReferences["ti0"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("PositionedTubingSection"), "ti0");

                var myEntity = Model.GetEntity("PositionedTubingSection");
                var t0 = GetSimpleTableReference("ti0", myEntity);

                return res;
            }
            /// <summary>
            /// Only PositionedTubingSection itself is listed as a concrete subtype, and
            /// GetConcreteSubtypeNames returns this one static array on every call.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = { "PositionedTubingSection" };
        } // end of inner class QueryProcessor
    } // Close PositionedTubingSectionSeabedImplAccessor class
} // Close namespace
