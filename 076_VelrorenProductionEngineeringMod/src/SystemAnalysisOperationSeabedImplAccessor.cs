/*
 * Connects SystemAnalysisOperation domain objects to their stored records. The accessor builds,
 * looks up and deletes implementation objects, and its nested QueryProcessor turns query criteria
 * into conditions, parameter bindings and orderings over the SystemAnalysisOperation entity.
 * Through explicit interface implementations the same accessor also serves the
 * SingleBranchOperation, Operation and ModelItem views, and every such call forwards to its own
 * GetImpl, HasImpl or MakeNewImpl. Every property this type maps itself goes to a same-named
 * attribute of the root record, with no part. Construction hooks a deletion handler that lets the
 * facade veto a removal, and query building must add each value binding straight after the
 * parameter operand that points at it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>SystemAnalysisOperationSeabedImplAccessor</b> is the implementation accessor for IImplSystemAnalysisOperation mapped to the Seabed data store.
    /// </summary>
    [Description(
         "<b>SystemAnalysisOperationSeabedImplAccessor</b> is the implementation accessor for IImplSystemAnalysisOperation mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public class SystemAnalysisOperationSeabedImplAccessor : ImplAccessor<IImplSystemAnalysisOperation>,
                   IAbstractEntityImplAccessor<IImplSingleBranchOperation>,
                   IAbstractEntityImplAccessor<IImplOperation>,
                   IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// One static instance is shared by every accessor and returned by DataModelType on each
        /// read. Its string is the same entity name that the query code passes to GetEntity, so the
        /// two should be kept in step.
        /// </summary>
        private static StringDataModelType ms_invariantCalDataModelType = new StringDataModelType("SystemAnalysisOperation");

        #region Cal
        /// <summary>
        /// The constructor is private, so code outside the class gets an accessor through Create.
        /// Its three arguments are handed unchanged to the base ImplAccessor, which exposes them
        /// later as DataSource, Host and the association service.
        /// </summary>
        private SystemAnalysisOperationSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) : base(dataSource, host, associationService)
        {
            // The handler stays attached for the accessor's lifetime. Without it a removal would
            // proceed without asking the facade layer, and OnDeleting could never cancel it.
            ImplRemoving += OnDeleting;
        }

        /// <inherit />
        protected override StringDataModelType DataModelType
        {
            get
            {
                // Returns the shared static value rather than building one per call, so repeated
                // reads compare equal by reference.
                return ms_invariantCalDataModelType;
            }
        }

        /// <summary>
        /// Gives internal callers access to the base class's protected OnImplRemoving for an impl
        /// of this type. The boolean it returns is passed back unchanged. The NotNull annotation
        /// marks null as outside the contract, though nothing here checks it.
        /// </summary>
        internal bool RaiseSystemAnalysisOperationImplRemoving(
            [NotNull] IImplSystemAnalysisOperation impl)
        {
            return OnImplRemoving(impl);
        }

        /// <summary>
        /// Internal factory and the only route shown that calls the private constructor. Each call
        /// returns a new accessor, with its own subscription to ImplRemoving.
        /// </summary>
        internal static SystemAnalysisOperationSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new SystemAnalysisOperationSeabedImplAccessor(dataSource, host, associationService);
        }

        #endregion Cal

        #region IAbstractEntity... Members
        /// <summary>
        /// The explicit implementation lets callers that hold only the ModelItem view resolve a
        /// DurableId. It forwards to the typed GetImpl, so this view has no lookup logic of its
        /// own.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(
           DurableId durableId)
        {
            return this.GetImpl(durableId);
        }
        /// <summary>
        /// Same forwarding for the Operation view. A DurableId gives the same result here as
        /// through the typed GetImpl.
        /// </summary>
        IImplOperation IAbstractEntityImplAccessor<IImplOperation>.GetImpl(
           DurableId durableId)
        {
            return this.GetImpl(durableId);
        }
        /// <summary>
        /// Same forwarding for the SingleBranchOperation view, which keeps all three ancestor views
        /// in agreement with the typed lookup.
        /// </summary>
        IImplSingleBranchOperation IAbstractEntityImplAccessor<IImplSingleBranchOperation>.GetImpl(
           DurableId durableId)
        {
            return this.GetImpl(durableId);
        }
        #endregion IAbstractEntity... Members

        #region PartName And Attribute Mappings

        /// <inherit />
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            // Every property recognised here maps to a single attribute with the same name on the
            // root record; a null partName means no separate part holds it. Example: FLOWRATETYPE
            // sets partName to null and attributeNames to a one-element array holding
            // FLOWRATETYPE, then returns true. Because C# needs both out values assigned on every
            // path, each branch sets both before returning.
            if (SystemAnalysisOperation.PropertyNames.FLOWRATETYPE == propertyName)
            {
                partName = null;
                attributeNames = new[] {SystemAnalysisOperation.PropertyNames.FLOWRATETYPE};

                return true;
            }

            // A numeric property of this type, mapped the same one-to-one way as the flow rate
            // type above.
            if (SystemAnalysisOperation.PropertyNames.GASFLOWRATE == propertyName)
            {
                partName = null;
                attributeNames = new[] { SystemAnalysisOperation.PropertyNames.GASFLOWRATE };

                return true;
            }

            // Inlet pressure maps straight onto its own root attribute. Any property added to the
            // entity later needs a matching branch here, or it falls through to the base mapping.
            if (SystemAnalysisOperation.PropertyNames.INLETPRESSURE == propertyName)
            {
                partName = null;
                attributeNames = new[] {SystemAnalysisOperation.PropertyNames.INLETPRESSURE};

                return true;
            }

            if (SystemAnalysisOperation.PropertyNames.LIQUIDFLOWRATE == propertyName)
            {
                partName = null;
                attributeNames = new[] { SystemAnalysisOperation.PropertyNames.LIQUIDFLOWRATE };

                return true;
            }

            if (SystemAnalysisOperation.PropertyNames.MASSFLOWRATE == propertyName)
            {
                partName = null;
                attributeNames = new[] { SystemAnalysisOperation.PropertyNames.MASSFLOWRATE };

                return true;
            }

            if (SystemAnalysisOperation.PropertyNames.OUTLETPRESSURE == propertyName)
            {
                partName = null;
                attributeNames = new[] { SystemAnalysisOperation.PropertyNames.OUTLETPRESSURE };

                return true;
            }

            // Last of this type's own properties. The branches after it cover inherited
            // properties, and each again maps to a same-named root attribute.
            if (SystemAnalysisOperation.PropertyNames.SENSITIVITYMETHOD == propertyName)
            {
                partName = null;
                attributeNames = new[] {SystemAnalysisOperation.PropertyNames.SENSITIVITYMETHOD};

                return true;
            }

            // Properties declared at the SingleBranchOperation level are mapped here as well, so
            // the whole hierarchy resolves against this entity's root record and not against a
            // parent's table.
            if (SingleBranchOperation.PropertyNames.ANNOTATIONS == propertyName)
            {
                partName = null;
                attributeNames = new[] {SingleBranchOperation.PropertyNames.ANNOTATIONS};

                return true;
            }

            if (SingleBranchOperation.PropertyNames.CHANGEHISTORY == propertyName)
            {
                partName = null;
                attributeNames = new[] {SingleBranchOperation.PropertyNames.CHANGEHISTORY};

                return true;
            }

            if (SingleBranchOperation.PropertyNames.DESCRIPTION == propertyName)
            {
                partName = null;
                attributeNames = new[] {SingleBranchOperation.PropertyNames.DESCRIPTION};

                return true;
            }

            if (SingleBranchOperation.PropertyNames.FEATURES == propertyName)
            {
                partName = null;
                attributeNames = new[] {SingleBranchOperation.PropertyNames.FEATURES};

                return true;
            }

            if (SingleBranchOperation.PropertyNames.HASDETAILS == propertyName)
            {
                partName = null;
                attributeNames = new[] {SingleBranchOperation.PropertyNames.HASDETAILS};

                return true;
            }

            if (SingleBranchOperation.PropertyNames.HASTIMESERIES == propertyName)
            {
                partName = null;
                attributeNames = new[] { SingleBranchOperation.PropertyNames.HASTIMESERIES };

                return true;
            }

            if (SingleBranchOperation.PropertyNames.LOG == propertyName)
            {
                partName = null;
                attributeNames = new[] {SingleBranchOperation.PropertyNames.LOG};

                return true;
            }

            if (SingleBranchOperation.PropertyNames.NAME == propertyName)
            {
                partName = null;
                attributeNames = new[] {SingleBranchOperation.PropertyNames.NAME};

                return true;
            }

            if (SingleBranchOperation.PropertyNames.MODELITEMTYPE == propertyName)
            {
                partName = null;
                attributeNames = new[] {SingleBranchOperation.PropertyNames.MODELITEMTYPE};

                return true;
            }

            // Operation-level properties, such as ids, timestamps, ordering positions and status,
            // follow the same rule: no part, one attribute of the same name.
            if (Operation.PropertyNames.OPERATIONID == propertyName)
            {
                partName = null;
                attributeNames = new[] {Operation.PropertyNames.OPERATIONID};

                return true;
            }

            if (Operation.PropertyNames.CREATIONTIMESTAMP == propertyName)
            {
                partName = null;
                attributeNames = new[] {Operation.PropertyNames.CREATIONTIMESTAMP};

                return true;
            }

            if (Operation.PropertyNames.EXECUTIONTIMESTAMP == propertyName)
            {
                partName = null;
                attributeNames = new[] {Operation.PropertyNames.EXECUTIONTIMESTAMP};

                return true;
            }

            if (Operation.PropertyNames.EXPECTEDPREDECESSORIDS == propertyName)
            {
                partName = null;
                attributeNames = new[] {Operation.PropertyNames.EXPECTEDPREDECESSORIDS};

                return true;
            }

            if (Operation.PropertyNames.INVALIDATEDSINCENEWLYADDEDPREDECESSORID == propertyName)
            {
                partName = null;
                attributeNames = new[] {Operation.PropertyNames.INVALIDATEDSINCENEWLYADDEDPREDECESSORID};

                return true;
            }

            if (Operation.PropertyNames.ISVISUALOPERATION == propertyName)
            {
                partName = null;
                attributeNames = new[] {Operation.PropertyNames.ISVISUALOPERATION};

                return true;
            }

            if (Operation.PropertyNames.POSITIONINORDERBEFORE == propertyName)
            {
                partName = null;
                attributeNames = new[] {Operation.PropertyNames.POSITIONINORDERBEFORE};

                return true;
            }

            if (Operation.PropertyNames.POSITIONINORDERAFTER == propertyName)
            {
                partName = null;
                attributeNames = new[] {Operation.PropertyNames.POSITIONINORDERAFTER};

                return true;
            }

            if (Operation.PropertyNames.SUCCESSFULLEXECUTION == propertyName)
            {
                partName = null;
                attributeNames = new[] {Operation.PropertyNames.SUCCESSFULLEXECUTION};

                return true;
            }

            if (Operation.PropertyNames.STATUS == propertyName)
            {
                partName = null;
                attributeNames = new[] {Operation.PropertyNames.STATUS};

                return true;
            }

            if (Operation.PropertyNames.TOPOLOGYDETAILS == propertyName)
            {
                partName = null;
                attributeNames = new[] {Operation.PropertyNames.TOPOLOGYDETAILS};

                return true;
            }

            // ModelItem-level properties close the chain. The first matching branch wins, so if
            // two constants ever held the same string, the earlier branch would decide.
            if (ModelItem.PropertyNames.PARENTREFERENCENAME == propertyName)
            {
                partName = null;
                attributeNames = new[] {ModelItem.PropertyNames.PARENTREFERENCENAME};

                return true;
            }

            if (ModelItem.PropertyNames.ISREADONLY == propertyName)
            {
                partName = null;
                attributeNames = new[] { ModelItem.PropertyNames.ISREADONLY };

                return true;
            }

            if (ModelItem.PropertyNames.MODELITEMID == propertyName)
            {
                partName = null;
                attributeNames = new[] {ModelItem.PropertyNames.MODELITEMID};

                return true;
            }

            if (ModelItem.PropertyNames.STAMPINFORMATION == propertyName)
            {
                partName = null;
                attributeNames = new[] {ModelItem.PropertyNames.STAMPINFORMATION};

                return true;
            }

            // Names matched by no branch go to the base implementation, which then assigns both
            // out parameters and gives the return value.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <inherit />
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, ImplAccessor<IImplSystemAnalysisOperation>.GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            IEntityDefinition SystemAnalysisOperationEntity = metaModel.GetEntity("SystemAnalysisOperation");
            var rootTableReference = getSimpleTableReference("root", SystemAnalysisOperationEntity);

            // Both paths return an empty array, so no part name adds conditions or parameters.
            // This matches the property mapping above, which never names a part.
            if (string.IsNullOrEmpty(partName))
            {
                return new string[] { };
            }

            return new string[] { };
        }
        #endregion

        #region IAbstractEntity... Members
        /// <summary>
        /// Explicit HasImpl for the SingleBranchOperation view. It forwards to the typed HasImpl,
        /// so existence checks agree across all views.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplSingleBranchOperation>.HasImpl(
           DurableId durableId)
        {
            return this.HasImpl(durableId);
        }
        /// <summary>
        /// Same forwarding for the Operation view.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplOperation>.HasImpl(
           DurableId durableId)
        {
            return this.HasImpl(durableId);
        }
        /// <summary>
        /// Same forwarding for the ModelItem view.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(
           DurableId durableId)
        {
            return this.HasImpl(durableId);
        }
        #endregion IAbstractEntity... Members

        #region Private Methods

        /// <summary>
        /// Handles ImplRemoving for each impl of this type. It finds the facade for the impl and
        /// asks the facade's accessor whether deletion may go ahead; a false answer cancels it.
        /// When no facade exists the removal is not cancelled. The cast below runs before the null
        /// check, so GetFacadeAccessor must return an Accessor of this exact generic type, or the
        /// cast throws InvalidCastException.
        /// </summary>
        private void OnDeleting(
          object sender, ImplDeletingEventArgs<IImplSystemAnalysisOperation> args)
        {
            // The result may be null, and the check below handles that case by leaving the removal
            // alone.
            var facade = Host.Admin.ToFacade<SystemAnalysisOperation>(args.Impl);

            var accessor = (Accessor<SystemAnalysisOperation, IImplSystemAnalysisOperation>)Host.Admin.GetFacadeAccessor(args.Impl);
            // Short-circuit order matters: OnFacadeDeleting is called only when a facade exists,
            // so it never receives null.
            if (facade != null && !accessor.OnFacadeDeleting(facade))
            {
                // Marks the event as cancelled. Whoever raised it reads this flag to stop the
                // removal.
                args.SetCancelled();
            }
        }
        #endregion Private Methods

        #region IImplAccessor<IImplSystemAnalysisOperation> Members

        /// <inherit />
        protected override IImplSystemAnalysisOperation MakeNewImpl(IDictionaryObjectEx rootPart)
        {
          // Wraps the given root part in the concrete impl and shares the accessor's Cache and
          // DataSource with it. The cast requires rootPart to implement IDictionaryObject as well
          // as IDictionaryObjectEx; if it does not, the cast throws.
          var impl = new SystemAnalysisOperationSeabedImpl(Cache, this, DataSource, (IDictionaryObject)rootPart);
          // Registering before returning lets later lookups by DurableId find this same impl
          // object instead of building a second one over the same record.
          ImplCache.Register(impl);
          // The facade returned is thrown away here. OnDeleting later calls ToFacade again for
          // this impl when a removal is raised.
          Host.Admin.ToFacade<SystemAnalysisOperation>(impl);
          return impl;
        }

        /// <inherit />
        IImplSingleBranchOperation IAbstractEntityImplAccessor<IImplSingleBranchOperation>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            // Goes through the rootPart overload, so impls built through the SingleBranchOperation
            // view are also registered and get the ToFacade call.
            return MakeNewImpl(rootPart);
        }
        /// <inherit />
        IImplOperation IAbstractEntityImplAccessor<IImplOperation>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            // Same path for the Operation view, which gives it the same cache registration and
            // facade handling.
            return MakeNewImpl(rootPart);
        }

        /// <inherit />
        protected override IImplSystemAnalysisOperation MakeNewImpl(object[] initValuePairs)
        {
            // This overload builds the impl from initial value pairs. Unlike the rootPart
            // overload, it does not register the impl in ImplCache or call ToFacade before
            // returning.
            return new SystemAnalysisOperationSeabedImpl(Cache, this, DataSource, initValuePairs);
        }
        /// <inherit />
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            // Same path for the ModelItem view, again through the rootPart overload.
            return MakeNewImpl(rootPart);
        }

        /// <inherit />
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            // Each call returns a new processor bound to the given meta model. The processor keeps
            // its own table references and orderings, so it should not be reused across unrelated
            // queries.
            return new QueryProcessor(metaModel);
        }

        /// <inherit />
        public override bool DeleteImpl(IImplSystemAnalysisOperation impl)
        {
            // Checked in order: the impl must still be good, the concrete impl's own Delete must
            // succeed, and only then does base.DeleteImpl run. When an earlier step fails, the
            // later ones are skipped and the result is false. The cast needs an impl of the
            // concrete type this accessor builds; any other IImplSystemAnalysisOperation throws
            // InvalidCastException.
            return ((IDomainObjectImpl)impl).IsGood && ((SystemAnalysisOperationSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }
        #endregion

        #region QueryProcessor

        /// <summary>
        /// Provides querying capability over SystemAnalysisOperation's implementation objects.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Lists exactly one concrete type name, so queries rooted here match only
            /// SystemAnalysisOperation records and no subtypes. GetConcreteSubtypeNames returns
            /// this same array every time, so callers must not modify it.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new string[]
                                       {
                                          "SystemAnalysisOperation"
                                       };

            /// <summary>
            /// Hands the meta model to the base processor. The Model property used below is what
            /// later supplies every GetEntity lookup.
            /// </summary>
            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
            }

            /// <inherit />
            protected override string RootEntityTypeName
            {
                get
                {
                    // This name must match the entity name passed to Model.GetEntity throughout
                    // the class. A mismatch would point the root label and the root entity at
                    // different tables.
                    return "SystemAnalysisOperation";
                }
            }

            /// <inherit />
            protected override string[] GetConcreteSubtypeNames()
            {
                // Returns the shared static array without copying it.
                return ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// Generates the condition for the query for SystemAnalysisOperation.FlowRateType
            /// </summary>
            /// <param name="criteria">the query criteria</param>
            /// <param name="parameterBindings">the parameter bindings</param>
            /// <returns>the newly added condition</returns>
            protected IConditional GetFlowRateType(SystemAnalysisOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Builds the filter for the enum-valued FlowRateType. IS_NULL and IS_NOT_NULL give
                // a unary predicate and add no binding. BETWEEN and NOT_BETWEEN pass both tests
                // and return null with no binding added. Every other operator gives a binary
                // predicate whose value is bound as text.
                IConditional retCondition = null;
                var rootTableReference = GetSimpleTableReference(StarfishQueryFactory.ROOT_TABLE_LABEL, Model.GetEntity("SystemAnalysisOperation"));
                // Null tests compare the attribute with nothing, so no parameter operand is made
                // and parameterBindings is left unchanged.
                if (criteria.FlowRateType.Operator == PredicateOperator.IS_NULL || criteria.FlowRateType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    retCondition = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("FlowRateType"), rootTableReference), criteria.FlowRateType.Operator);
                    return retCondition;
                }

                if (criteria.FlowRateType.Operator != PredicateOperator.BETWEEN && criteria.FlowRateType.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter index is parameterBindings.Count taken before the Add below,
                    // so the value added next lands at exactly that index. Example: with two
                    // bindings already present, the operand uses index 2 and the value added
                    // becomes entry 2. The NVARCHAR type means enum values are compared as their
                    // text names.
                    retCondition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("FlowRateType"), rootTableReference), criteria.FlowRateType.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "FlowRateType_Value"));

                    // A non-null set of values means the predicate compares against several
                    // values, bound as one array. Otherwise the single value is bound.
                    if (criteria.FlowRateType.SetConstraintValues != null)
                    {
                        // The array is sized from the set's Count and filled position by position,
                        // so the order of the set's values is kept.
                        string[] values1 = new string[criteria.FlowRateType.SetConstraintValues.Count];
                        // The cast requires the set to actually be a List<FlowRateType>. Any other
                        // list type throws InvalidCastException here.
                        var values2 = (List<FlowRateType>)criteria.FlowRateType.SetConstraintValues;
                        for (var valueIndex = 0; valueIndex < criteria.FlowRateType.SetConstraintValues.Count; valueIndex++)
                            values1[valueIndex] = values2[valueIndex].ToString();

                        // The whole string array goes in as one binding, so a set of any size uses
                        // up a single parameter index.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(values1)));
                    }
                    else
                    {
                        // The single value is turned into its enum name with ToString, to match
                        // the NVARCHAR parameter type declared above.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.FlowRateType.SingletonConstraintValue.ToString())));
                    }

                    return retCondition;
                }

                return retCondition;
            }

            /// <summary>
            /// Generates the condition for the query for SystemAnalysisOperation.GasFlowRate
            /// </summary>
            /// <param name="criteria">the query criteria</param>
            /// <param name="parameterBindings">the parameter bindings</param>
            /// <returns>the newly added condition</returns>
            protected IConditional GetGasFlowRate(SystemAnalysisOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Builds the filter for GasFlowRate, with the same operator handling as
                // FlowRateType but with a DOUBLE parameter and numeric values bound as they are.
                // Example: a comparison operator with single value 5.0 and no earlier bindings
                // gives parameter index 0 and adds 5.0 as binding 0.
                IConditional retCondition = null;
                var rootTableReference = GetSimpleTableReference(StarfishQueryFactory.ROOT_TABLE_LABEL, Model.GetEntity("SystemAnalysisOperation"));
                if (criteria.GasFlowRate.Operator == PredicateOperator.IS_NULL || criteria.GasFlowRate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    retCondition =
                      AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                          rootTableReference.QueryEntity.GetAttribute("GasFlowRate"), rootTableReference),
                        criteria.GasFlowRate.Operator);
                    return retCondition;
                }

                if (criteria.GasFlowRate.Operator != PredicateOperator.BETWEEN && criteria.GasFlowRate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    retCondition =
                      AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                          rootTableReference.QueryEntity.GetAttribute("GasFlowRate"), rootTableReference),
                        criteria.GasFlowRate.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "GasFlowRate_Value"));

                    if (criteria.GasFlowRate.SetConstraintValues != null)
                    {
                        // A set constraint is cast to double[], so it must really be a double
                        // array, or this line throws InvalidCastException.
                        parameterBindings.Add(
                          AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.GasFlowRate.SetConstraintValues)));
                    }
                    else
                    {
                        // The single double is bound directly, with no text conversion, unlike the
                        // enum-valued fields.
                        parameterBindings.Add(
                          AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.GasFlowRate.SingletonConstraintValue)));
                    }

                    return retCondition;
                }

                return retCondition;
            }

            /// <summary>
            /// Generates the condition for the query for SystemAnalysisOperation.InletPressure
            /// </summary>
            /// <param name="criteria">the query criteria</param>
            /// <param name="parameterBindings">the parameter bindings</param>
            /// <returns>the newly added condition</returns>
            protected IConditional GetInletPressure(SystemAnalysisOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Same pattern as GasFlowRate for the InletPressure attribute: unary predicate for
                // null tests, a DOUBLE parameter otherwise, and null for range operators.
                IConditional retCondition = null;
                var rootTableReference = GetSimpleTableReference(StarfishQueryFactory.ROOT_TABLE_LABEL, Model.GetEntity("SystemAnalysisOperation"));
                if (criteria.InletPressure.Operator == PredicateOperator.IS_NULL || criteria.InletPressure.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    retCondition =
                      AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                          rootTableReference.QueryEntity.GetAttribute("InletPressure"), rootTableReference),
                        criteria.InletPressure.Operator);
                    return retCondition;
                }

                if (criteria.InletPressure.Operator != PredicateOperator.BETWEEN && criteria.InletPressure.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    retCondition =
                      AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                          rootTableReference.QueryEntity.GetAttribute("InletPressure"), rootTableReference),
                        criteria.InletPressure.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "InletPressure_Value"));

                    // The set branch again needs a double[]. Only one binding is added either way,
                    // keeping the index taken above in line with the value.
                    if (criteria.InletPressure.SetConstraintValues != null)
                    {
                        parameterBindings.Add(
                          AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.InletPressure.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(
                          AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.InletPressure.SingletonConstraintValue)));
                    }

                    return retCondition;
                }

                return retCondition;
            }

            /// <summary>
            /// Generates the condition for the query for SystemAnalysisOperation.LiquidFlowRate
            /// </summary>
            /// <param name="criteria">the query criteria</param>
            /// <param name="parameterBindings">the parameter bindings</param>
            /// <returns>the newly added condition</returns>
            protected IConditional GetLiquidFlowRate(SystemAnalysisOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Same pattern for LiquidFlowRate. Its parameter index, like every other, depends
                // on how many bindings earlier criteria have already added.
                IConditional retCondition = null;
                var rootTableReference = GetSimpleTableReference(StarfishQueryFactory.ROOT_TABLE_LABEL, Model.GetEntity("SystemAnalysisOperation"));
                if (criteria.LiquidFlowRate.Operator == PredicateOperator.IS_NULL || criteria.LiquidFlowRate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    retCondition =
                      AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                          rootTableReference.QueryEntity.GetAttribute("LiquidFlowRate"), rootTableReference),
                        criteria.LiquidFlowRate.Operator);
                    return retCondition;
                }

                if (criteria.LiquidFlowRate.Operator != PredicateOperator.BETWEEN && criteria.LiquidFlowRate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    retCondition =
                      AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                          rootTableReference.QueryEntity.GetAttribute("LiquidFlowRate"), rootTableReference),
                        criteria.LiquidFlowRate.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "LiquidFlowRate_Value"));

                    if (criteria.LiquidFlowRate.SetConstraintValues != null)
                    {
                        parameterBindings.Add(
                          AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.LiquidFlowRate.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(
                          AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.LiquidFlowRate.SingletonConstraintValue)));
                    }

                    return retCondition;
                }

                return retCondition;
            }

            /// <summary>
            /// Generates the condition for the query for SystemAnalysisOperation.MassFlowRate
            /// </summary>
            /// <param name="criteria">the query criteria</param>
            /// <param name="parameterBindings">the parameter bindings</param>
            /// <returns>the newly added condition</returns>
            protected IConditional GetMassFlowRate(SystemAnalysisOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Same pattern for MassFlowRate, with a DOUBLE parameter named after the
                // attribute.
                IConditional retCondition = null;
                var rootTableReference = GetSimpleTableReference(StarfishQueryFactory.ROOT_TABLE_LABEL, Model.GetEntity("SystemAnalysisOperation"));
                if (criteria.MassFlowRate.Operator == PredicateOperator.IS_NULL || criteria.MassFlowRate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    retCondition =
                      AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                          rootTableReference.QueryEntity.GetAttribute("MassFlowRate"), rootTableReference),
                        criteria.MassFlowRate.Operator);
                    return retCondition;
                }

                if (criteria.MassFlowRate.Operator != PredicateOperator.BETWEEN && criteria.MassFlowRate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    retCondition =
                      AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                          rootTableReference.QueryEntity.GetAttribute("MassFlowRate"), rootTableReference),
                        criteria.MassFlowRate.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "MassFlowRate_Value"));

                    if (criteria.MassFlowRate.SetConstraintValues != null)
                    {
                        parameterBindings.Add(
                          AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.MassFlowRate.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(
                          AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.MassFlowRate.SingletonConstraintValue)));
                    }

                    return retCondition;
                }

                return retCondition;
            }

            /// <summary>
            /// Generates the condition for the query for SystemAnalysisOperation.OutletPressure
            /// </summary>
            /// <param name="criteria">the query criteria</param>
            /// <param name="parameterBindings">the parameter bindings</param>
            /// <returns>the newly added condition</returns>
            protected IConditional GetOutletPressure(SystemAnalysisOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Same pattern for OutletPressure. Only the attribute name and the parameter label
                // differ from the other numeric fields.
                IConditional retCondition = null;
                var rootTableReference = GetSimpleTableReference(StarfishQueryFactory.ROOT_TABLE_LABEL, Model.GetEntity("SystemAnalysisOperation"));
                if (criteria.OutletPressure.Operator == PredicateOperator.IS_NULL || criteria.OutletPressure.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    retCondition =
                      AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                          rootTableReference.QueryEntity.GetAttribute("OutletPressure"), rootTableReference),
                        criteria.OutletPressure.Operator);
                    return retCondition;
                }

                if (criteria.OutletPressure.Operator != PredicateOperator.BETWEEN && criteria.OutletPressure.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    retCondition =
                      AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                          rootTableReference.QueryEntity.GetAttribute("OutletPressure"), rootTableReference),
                        criteria.OutletPressure.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "OutletPressure_Value"));

                    if (criteria.OutletPressure.SetConstraintValues != null)
                    {
                        parameterBindings.Add(
                          AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.OutletPressure.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(
                          AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.OutletPressure.SingletonConstraintValue)));
                    }

                    return retCondition;
                }

                return retCondition;
            }

            /// <summary>
            /// Generates the condition for the query for SystemAnalysisOperation.SensitivityMethod
            /// </summary>
            /// <param name="criteria">the query criteria</param>
            /// <param name="parameterBindings">the parameter bindings</param>
            /// <returns>the newly added condition</returns>
            protected IConditional GetSensitivityMethod(SystemAnalysisOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Builds the filter for the enum-valued SensitivityMethod, the same way as
                // FlowRateType: null tests add no binding, and other non-range operators bind enum
                // names as NVARCHAR text.
                IConditional retCondition = null;
                var rootTableReference = GetSimpleTableReference(StarfishQueryFactory.ROOT_TABLE_LABEL, Model.GetEntity("SystemAnalysisOperation"));
                if (criteria.SensitivityMethod.Operator == PredicateOperator.IS_NULL || criteria.SensitivityMethod.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    retCondition =
                      AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                          rootTableReference.QueryEntity.GetAttribute("SensitivityMethod"), rootTableReference),
                        criteria.SensitivityMethod.Operator);
                    return retCondition;
                }

                if (criteria.SensitivityMethod.Operator != PredicateOperator.BETWEEN && criteria.SensitivityMethod.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    retCondition =
                      AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                          rootTableReference.QueryEntity.GetAttribute("SensitivityMethod"), rootTableReference),
                        criteria.SensitivityMethod.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "SensitivityMethod_Value"));

                    if (criteria.SensitivityMethod.SetConstraintValues != null)
                    {
                        string[] values1 = new string[criteria.SensitivityMethod.SetConstraintValues.Count];
                        // The set must really be a List<SystemSensitivityMethod>. Its values
                        // become their ToString names, in their original order.
                        var values2 = (List<SystemSensitivityMethod>)criteria.SensitivityMethod.SetConstraintValues;
                        for (var valueIndex = 0; valueIndex < criteria.SensitivityMethod.SetConstraintValues.Count; valueIndex++)
                            values1[valueIndex] = values2[valueIndex].ToString();

                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(values1)));
                    }
                    else
                    {
                        // The single enum value is bound as its name, to match the NVARCHAR
                        // parameter.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.SensitivityMethod.SingletonConstraintValue.ToString())));
                    }

                    return retCondition;
                }

                return retCondition;
            }

            /// <summary>
            /// Provide the primary key attributes for the root entity
            /// </summary>
            /// <returns>the set of primary key attributes</returns>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                // The key is the single DurableId attribute of the root entity, read through the
                // root table label, so the array always has one operand.
                var SystemAnalysisOperationEntity = Model.GetEntity("SystemAnalysisOperation");
                return new[]
                         {
                            AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(SystemAnalysisOperationEntity.GetAttribute(@"DurableId"),
                                                                       GetSimpleTableReference(StarfishQueryFactory.ROOT_TABLE_LABEL, SystemAnalysisOperationEntity))
                         };
            }

            /// <summary>
            ///    Create the structured query from the query criteria.  This method is called
            ///    by those derived classes that have additional attributes to include in the
            ///    structured query with filter criteria.
            /// </summary>
            /// <param name="xcriteria">The query criteria.</param>
            /// <param name="conditions">Filter conditions.</param>
            /// <param name="parameterBindings">Parameters.</param>
            /// <returns>True if criteria should be ignored due to criteria optimization.</returns>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria,
                                       IList<IConditional> conditions,
                                       IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
                // The criteria passed in must be this type's QueryCriteria. Any other criteria
                // class throws InvalidCastException before any condition is added.
                var criteria = (SystemAnalysisOperationAccessor.QueryCriteria)xcriteria;
                var performQueryOnRootOnly = true;

                // Add conditions due to query criteria...
                if (criteria.GasFlowRate != null)
                {
                    // A criterion only adds a filter when its operator is set. Its ordering below
                    // is forwarded either way, so a criterion can sort without filtering.
                    if (criteria.GasFlowRate.Operator != null)
                    {
                        AddIfNonNull(conditions, GetGasFlowRate(criteria, parameterBindings));
                    }

                    var rootTableReference = GetSimpleTableReference(StarfishQueryFactory.ROOT_TABLE_LABEL, Model.GetEntity("SystemAnalysisOperation"));
                    // Passes the ordering direction and rank for GasFlowRate to the processor's
                    // ordering list. The rank sets its place among the sort keys gathered from the
                    // other fields.
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("GasFlowRate"), rootTableReference), criteria.GasFlowRate.Ordering, criteria.GasFlowRate.OrderRank);
                }

                // The order of these blocks fixes the parameter indices. Example: with GasFlowRate
                // and MassFlowRate both filtered and no earlier bindings, gas takes index 0 and
                // mass takes index 1.
                if (criteria.LiquidFlowRate != null)
                {
                    if (criteria.LiquidFlowRate.Operator != null)
                    {
                        AddIfNonNull(conditions, GetLiquidFlowRate(criteria, parameterBindings));
                    }

                    var rootTableReference = GetSimpleTableReference(StarfishQueryFactory.ROOT_TABLE_LABEL, Model.GetEntity("SystemAnalysisOperation"));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("LiquidFlowRate"), rootTableReference), criteria.LiquidFlowRate.Ordering, criteria.LiquidFlowRate.OrderRank);
                }

                if (criteria.MassFlowRate != null)
                {
                    if (criteria.MassFlowRate.Operator != null)
                    {
                        AddIfNonNull(conditions, GetMassFlowRate(criteria, parameterBindings));
                    }

                    var rootTableReference = GetSimpleTableReference(StarfishQueryFactory.ROOT_TABLE_LABEL, Model.GetEntity("SystemAnalysisOperation"));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("MassFlowRate"), rootTableReference), criteria.MassFlowRate.Ordering, criteria.MassFlowRate.OrderRank);
                }

                // Pressure criteria are handled after the three flow rates, so their bindings come
                // after any flow-rate bindings.
                if (criteria.InletPressure != null)
                {
                    if (criteria.InletPressure.Operator != null)
                    {
                        AddIfNonNull(conditions, GetInletPressure(criteria, parameterBindings));
                    }

                    var rootTableReference = GetSimpleTableReference(StarfishQueryFactory.ROOT_TABLE_LABEL, Model.GetEntity("SystemAnalysisOperation"));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("InletPressure"), rootTableReference), criteria.InletPressure.Ordering, criteria.InletPressure.OrderRank);
                }

                if (criteria.OutletPressure != null)
                {
                    if (criteria.OutletPressure.Operator != null)
                    {
                        AddIfNonNull(conditions, GetOutletPressure(criteria, parameterBindings));
                    }

                    var rootTableReference = GetSimpleTableReference(StarfishQueryFactory.ROOT_TABLE_LABEL, Model.GetEntity("SystemAnalysisOperation"));
                    AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(rootTableReference.QueryEntity.GetAttribute("OutletPressure"), rootTableReference), criteria.OutletPressure.Ordering, criteria.OutletPressure.OrderRank);
                }

                // Enum-valued criteria come last among this type's own fields, so their text
                // bindings follow every numeric binding.
                if (criteria.SensitivityMethod != null)
                {
                    if (criteria.SensitivityMethod.Operator != null)
                    {
                        AddIfNonNull(conditions, GetSensitivityMethod(criteria, parameterBindings));
                    }

                    // Ordering.None is the only ordering accepted for SensitivityMethod; any other
                    // value throws, and by then this criterion's condition and binding are already
                    // in the lists.
                    if (criteria.SensitivityMethod.Ordering != Ordering.None)
                    {
                        throw new NotImplementedException();
                    }
                }

                if (criteria.FlowRateType != null)
                {
                    if (criteria.FlowRateType.Operator != null)
                    {
                        AddIfNonNull(conditions, GetFlowRateType(criteria, parameterBindings));
                    }

                    // FlowRateType keeps the same rule: a filter is allowed, but any ordering
                    // other than None throws after the condition has been added.
                    if (criteria.FlowRateType.Ordering != Ordering.None)
                    {
                        throw new NotImplementedException();
                    }
                }

                // The base processor adds conditions for inherited criteria after this type's own,
                // so its bindings take the following indices. Its boolean result replaces the
                // local default and is what this method returns.
                performQueryOnRootOnly = base.MakeQueryFromCriteria(xcriteria,
                   conditions, parameterBindings);

                // Runs after the base call, so whatever the base stored under the root label, the
                // entry ends up referring to the SystemAnalysisOperation entity.
                this.TableReferences[StarfishQueryFactory.ROOT_TABLE_LABEL] =
                   AbstractQueryProcessor.StarfishQueryFactory.CreateSimpleTableReference(
                      Model.GetEntity("SystemAnalysisOperation"),
                      StarfishQueryFactory.ROOT_TABLE_LABEL);
                var SystemAnalysisOperationEntity = Model.GetEntity("SystemAnalysisOperation");
                var rootTableReference1 = GetSimpleTableReference(StarfishQueryFactory.ROOT_TABLE_LABEL, SystemAnalysisOperationEntity);
                // The returned flag comes only from the base call. The conditions added above for
                // this type's own fields do not change it.
                return performQueryOnRootOnly;
            }
        }

        #endregion
    }
}
