/*
 * Maps the CompositionalFluidTuningOperation entity onto the Seabed data store. The accessor
 * creates, finds and deletes impl objects, and it translates property names into stored attribute
 * names. The nested QueryProcessor turns typed query criteria into conditionals, parameter
 * bindings and orderings. Instances come only from Create, and the constructor hooks a removal
 * handler that lets the facade accessor veto a deletion. The same accessor also serves as an
 * abstract accessor for IImplOperation and IImplModelItem, with those interface members forwarding
 * to the typed members. All query pieces built here refer to one table alias,
 * "CompositionalFluidTuningOperation_0", and the base processor adds its own conditions after this
 * class has added its own.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
    using StandardDomain = Velroren.Production.Engineering.Model.StandardDomain;
    
    /// <summary>
    /// <b>CompositionalFluidTuningOperationSeabedImplAccessor</b> is the implementation accessor for
    /// IImplCompositionalFluidTuningOperation mapped to the Seabed data store.
    /// </summary>
    [Description("<b>CompositionalFluidTuningOperationSeabedImplAccessor</b> is the implementation accessor for IImplCompositionalFluidTuningOperation mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public class CompositionalFluidTuningOperationSeabedImplAccessor :
                                          ImplAccessor<IImplCompositionalFluidTuningOperation>,
                                          IAbstractEntityImplAccessor<IImplOperation>,
                                          IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// The constructor is private, so code outside this class gets an accessor only through
        /// Create. It passes the data source, host and association service to the base accessor
        /// unchanged. It then attaches the removal handler, so the veto check in that handler is in
        /// place on every instance from the moment construction finishes.
        /// </summary>
        private CompositionalFluidTuningOperationSeabedImplAccessor(OdtDataSource dataSource, 
                                                                    IDomainObjectHost host,
                                                                    IDomainObjectAssociationService<AbstractDOGObject>
                                                                    associationService)
        : base(dataSource, host, associationService)
        {
            // Signaled before impl is deleted
            this.ImplRemoving += new EventHandler<ImplDeletingEventArgs<IImplCompositionalFluidTuningOperation>>(CompositionalFluidTuningOperationSeabedImplAccessor_ImplRemoving);
        }

        /// <summary>
        /// One StringDataModelType for the entity name, held in a static field. Every accessor
        /// instance shares it, and DataModelType returns it directly, so no instance allocates its
        /// own copy.
        /// </summary>
        private static StringDataModelType
        dataModelType = new StringDataModelType(@"CompositionalFluidTuningOperation");
 
        /// <summary>
        /// The getter has no logic of its own. Every call on every instance returns the same shared
        /// static object.
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            get
            {
                return dataModelType;
            }
        }

        /// <summary>
        /// Gives code elsewhere in the assembly a way to run the protected OnImplRemoving for a
        /// given impl. It returns that method's bool unchanged and adds no checks before or after
        /// the call.
        /// </summary>
        internal bool CallOnImplRemoving(IImplCompositionalFluidTuningOperation impl)
        {
            return this.OnImplRemoving(impl);
        }

        /// <summary>
        /// Stands in for the private constructor and forwards all three arguments unchanged. Each
        /// call builds a new accessor, so a caller that needs one shared accessor must keep the
        /// returned instance itself.
        /// </summary>
        internal static CompositionalFluidTuningOperationSeabedImplAccessor Create(OdtDataSource dataSource, 
                                                                                 IDomainObjectHost host, 
                                                                                 IDomainObjectAssociationService<AbstractDOGObject>
                                                                                 associationService)
        {
            return new CompositionalFluidTuningOperationSeabedImplAccessor(dataSource, 
                                                                           host, 
                                                                           associationService);
        }

        /// <summary>
        /// Explicit IImplModelItem view of lookup by id. It forwards to this accessor's typed
        /// GetImpl and returns that same object as an IImplModelItem, so generic model-item callers
        /// and concrete-type callers get the identical impl for one id.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
        {
            return this.GetImpl(id);
        }

        /// <summary>
        /// Explicit IImplOperation view of lookup by id. It forwards to the typed GetImpl in the
        /// same way as the IImplModelItem version above, so both views and the typed member agree
        /// for any id.
        /// </summary>
        IImplOperation IAbstractEntityImplAccessor<IImplOperation>.GetImpl(DurableId id)
        {
            return this.GetImpl(id);
        }

        /// <summary>
        /// Resolves a property name to its storage location. A match sets partName to null, puts
        /// the stored attribute names in attributeNames and returns true. Scalar properties map to
        /// an attribute of the same name, while the four reference properties at the end map to a
        /// "_DurableKey" attribute. The comparisons use string ==, which is ordinal and
        /// case-sensitive, so "pressure" matches nothing here and goes to the base class along with
        /// any other name not listed.
        /// </summary>
        protected override bool
        GetPartAndAttributeForProperty(string propertyName,
                                       out string partName,
                                       out IList<string> attributeNames)
        {
            // Trace for "GOR": the tests above its branch all fail, and that branch returns
            // partName null, attributeNames ["GOR"] and true. Each branch builds a new one-element
            // array, so a caller that changes the array does not affect later lookups.
            if (@"BuoyancyCorrectionModelType" == propertyName)
            {
                // Every branch in this chain sets partName to null. Each property listed here is
                // resolved by attribute name alone, with no part name.
                partName = null;
                attributeNames = new string[]{@"BuoyancyCorrectionModelType"};
                return true;
            }
            else if (@"CompositionalModelType" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{@"CompositionalModelType"};
                return true;
            }
            else if (@"CriticalFlowModelType" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{@"CriticalFlowModelType"};
                return true;
            }
            else if (@"CriticalReductionModelType" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{@"CriticalReductionModelType"};
                return true;
            }
            else if (@"DensityCorrelationType" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{@"DensityCorrelationType"};
                return true;
            }
            else if (@"ECorrectionModelType" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{@"ECorrectionModelType"};
                return true;
            }
            else if (@"EmulsionViscosityMode" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{@"EmulsionViscosityMode"};
                return true;
            }
            else if (@"EOSCO2MolarVolCorrelationType" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{@"EOSCO2MolarVolCorrelationType"};
                return true;
            }
            else if (@"EOSModelType" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{@"EOSModelType"};
                return true;
            }
            else if (@"EOSWaterMolarVolCorrelationType" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{@"EOSWaterMolarVolCorrelationType"};
                return true;
            }
            else if (@"EquilibriumRatio" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{@"EquilibriumRatio"};
                return true;
            }
            else if (@"FlashType" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{@"FlashType"};
                return true;
            }
            else if (@"GLR" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{@"GLR"};
                return true;
            }
            else if (@"GOR" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{@"GOR"};
                return true;
            }
            else if (@"GWR" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{@"GWR"};
                return true;
            }
            else if (@"LGR" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{@"LGR"};
                return true;
            }
            else if (@"MassEnthalpy" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{@"MassEnthalpy"};
                return true;
            }
            else if (@"MassEntropy" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{@"MassEntropy"};
                return true;
            }
            else if (@"MolarEnthalpy" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{@"MolarEnthalpy"};
                return true;
            }
            else if (@"MolarEntropy" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{@"MolarEntropy"};
                return true;
            }
            else if (@"OGR" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{@"OGR"};
                return true;
            }
            else if (@"Pressure" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{@"Pressure"};
                return true;
            }
            else if (@"Temperature" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{@"Temperature"};
                return true;
            }
            else if (@"UseGasRatio" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{@"UseGasRatio"};
                return true;
            }
            else if (@"UseWaterRatio" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{@"UseWaterRatio"};
                return true;
            }
            else if (@"WaterCut" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{@"WaterCut"};
                return true;
            }
            else if (@"WGR" == propertyName)
            {
                partName = null;
                attributeNames = new string[]{@"WGR"};
                return true;
            }
            else if (@"ID" == propertyName)
            {
                // "ID" is also the attribute that QueryProcessor.GetPrimaryKeyAttributes uses as
                // the key operand. If the column name changes, both places must be changed
                // together.
                partName = null;
                attributeNames = new string[]{@"ID"};
                return true;
            }
            else if (@"CompositionalModel" == propertyName)
            {
                // A reference property maps to a "_DurableKey" attribute rather than a column
                // named after the property. For example, "CompositionalModel" gives
                // ["CompositionalModel_DurableKey"]. "CompositionalModelType" has its own branch
                // mapping to its own column, and because matching is exact the two names never
                // select each other's branch.
                partName = null;
                attributeNames = new string[]{@"CompositionalModel_DurableKey"};
                return true;
            }
            else if (@"DensityCorrelation" == propertyName)
            {
                // Same durable-key mapping for the "DensityCorrelation" reference. It is kept
                // apart from the scalar "DensityCorrelationType" handled earlier in the chain.
                partName = null;
                attributeNames = new string[]{@"DensityCorrelation_DurableKey"};
                return true;
            }
            else if (@"EOSCO2MolarVolCorrelation" == propertyName)
            {
                // Same durable-key mapping for the "EOSCO2MolarVolCorrelation" reference. It is
                // distinct from the "EOSCO2MolarVolCorrelationType" column mapped above.
                partName = null;
                attributeNames = new string[]{@"EOSCO2MolarVolCorrelation_DurableKey"};
                return true;
            }
            else if (@"EOSModel" == propertyName)
            {
                // Same durable-key mapping for the "EOSModel" reference. It is the last name this
                // class resolves itself before falling back to the base mapping.
                partName = null;
                attributeNames = new string[]{@"EOSModel_DurableKey"};
                return true;
            }
            // Any name not matched above goes to the base class. The base sets both out parameters
            // and supplies the return value, so a name that neither level knows gets whatever
            // result the base reports.
            return base.GetPartAndAttributeForProperty(propertyName,
                                                       out partName,
                                                       out attributeNames);
        }

        /// <summary>
        /// Supplies the part-specific query pieces for this entity. All it does is register the
        /// table alias through the callback, and it adds nothing to the conditions, joins,
        /// parameter bindings or extra attribute lists it receives.
        /// </summary>
        protected override string[]
        GetPartConditionsAndParameters(string partName,
                                       IModel metaModel,
                                       IStructuredQueryFactory queryFactory,
                                       GetSimpleTableReference getSimpleTableReference,
                                       IDictionary<string, ISimpleTableReference> tableReferences,
                                       IList<IValueOperand> parameterBindings,
                                       IList<IConditional> conditions,
                                       IList<IJoinedTableReference> joins,
                                       IList<string> otherAttributes)
        {
            // Looks up the entity definition by its model name. The same literal is used for every
            // Model.GetEntity call in this file, so all table references resolve to one entity.
            IEntityDefinition operations = metaModel.GetEntity(@"CompositionalFluidTuningOperation");
            // Registers alias "CompositionalFluidTuningOperation_0" for the entity through the
            // supplied callback, and the reference the callback returns is not kept. The
            // QueryProcessor below builds every condition, ordering and key operand on this same
            // alias.
            getSimpleTableReference(@"CompositionalFluidTuningOperation_0",
                                    operations);
            // Returns an empty array, so this part contributes no extra conditions or parameters
            // beyond the table registration.
            return new string[]{};
        }

        /// <summary>
        /// Explicit IImplOperation view of the existence check. It forwards the id to the typed
        /// HasImpl and returns that result unchanged.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplOperation>.HasImpl(DurableId id)
        {
            return this.HasImpl(id);
        }

        /// <summary>
        /// Explicit IImplModelItem view of the existence check. It gives the same answer as the
        /// IImplOperation view for any id because both forward to the one typed HasImpl.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
        {
            return this.HasImpl(id);
        }

        /// <summary>
        /// Handler attached in the constructor and raised through ImplRemoving. It maps the impl
        /// being removed to its facade and to the facade's accessor. Only when a facade exists and
        /// OnFacadeDeleting returns false does it call args.SetCancelled. A null facade or a true
        /// answer leaves the args untouched, so this handler does not block the removal.
        /// </summary>
        void CompositionalFluidTuningOperationSeabedImplAccessor_ImplRemoving(object sender, ImplDeletingEventArgs<IImplCompositionalFluidTuningOperation> args)
        {
            // The impl is passed as IDomainObjectImpl, the type taken by both Admin calls in this
            // handler. An impl that does not implement that interface would make the cast throw
            // before any veto check runs.
            StandardDomain::CompositionalFluidTuningOperation facade = this.Host.Admin.ToFacade<StandardDomain::CompositionalFluidTuningOperation>((IDomainObjectImpl)args.Impl);
            // The facade accessor is cast to the generic Accessor for this facade and impl pair,
            // because OnFacadeDeleting is called on that type.
            Accessor<StandardDomain::CompositionalFluidTuningOperation, IImplCompositionalFluidTuningOperation> accessor = (Accessor<StandardDomain::CompositionalFluidTuningOperation, IImplCompositionalFluidTuningOperation>)this.Host.Admin.GetFacadeAccessor((IDomainObjectImpl)args.Impl);
            // Because && short-circuits, OnFacadeDeleting is never called when the facade is null.
            // When it returns true the condition is false, no cancellation is set and removal can
            // go on.
            if ((facade != null) && !accessor.OnFacadeDeleting(facade))
            {
                args.SetCancelled();
            }
        }

        /// <summary>
        /// Explicit IImplOperation view of creating an impl around an existing root part. It
        /// forwards to the protected rootPart overload, so cache registration and the facade call
        /// happen on this path too.
        /// </summary>
        IImplOperation IAbstractEntityImplAccessor<IImplOperation>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return this.MakeNewImpl(rootPart);
        }

        /// <summary>
        /// Builds an impl from initial value pairs, passing the accessor's cache, the accessor
        /// itself and its data source. Unlike the rootPart overload below, this method neither
        /// registers the new impl in ImplCache nor calls ToFacade.
        /// </summary>
        protected override IImplCompositionalFluidTuningOperation MakeNewImpl(object[] initValuePairs)
        {
            return new CompositionalFluidTuningOperationSeabedImpl(this.Cache,
                                                                   this,
                                                                   this.DataSource,
                                                                   initValuePairs);
        }

        /// <summary>
        /// Explicit IImplModelItem view of creation from a root part. It goes through the same
        /// protected overload as the IImplOperation view, so the two produce impls set up the same
        /// way.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return this.MakeNewImpl(rootPart);
        }

        /// <summary>
        /// Wraps an existing root data part in a new impl, registers it, calls the facade step and
        /// returns it. rootPart must really be a DataObject that is also an IDictionaryObject;
        /// otherwise the double cast throws InvalidCastException before anything is registered.
        /// </summary>
        protected override IImplCompositionalFluidTuningOperation MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            IImplCompositionalFluidTuningOperation impl =
              new CompositionalFluidTuningOperationSeabedImpl(this.Cache, this, this.DataSource,
                                             (IDictionaryObject)(DataObject)rootPart);
            // The impl is registered before the facade call, so the cache already contains it by
            // the time ToFacade runs.
            this.ImplCache.Register(impl);
            // The facade that ToFacade returns is not kept here. The caller receives only the
            // impl.
            this.Host.Admin.ToFacade<CompositionalFluidTuningOperation>((IDomainObjectImpl)impl);
            return impl;
        }

        /// <summary>
        /// Each call returns a new QueryProcessor for the given meta model. Table references that
        /// one processor stores while building a query therefore stay inside that processor and are
        /// not shared with the next query.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        /// <summary>
        /// Deletion is three steps joined by &amp;&amp;, which run left to right and stop at the
        /// first false. First the impl must report IsGood, then the concrete impl's own Delete must
        /// succeed, and only then does the base DeleteImpl run. For example, an impl that is not
        /// good returns false with neither Delete called. The cast requires a
        /// CompositionalFluidTuningOperationSeabedImpl, so any other implementation throws
        /// InvalidCastException.
        /// </summary>
        public override bool DeleteImpl(IImplCompositionalFluidTuningOperation impl)
        {
            return (((IDomainObjectImpl)impl).IsGood)
                && ((CompositionalFluidTuningOperationSeabedImpl)impl).Delete()
                && base.DeleteImpl(impl);
        }

        #region Query Processing
        /// <summary>
        /// QueryProcessor inner class for CompositionalFluidTuningOperationSeabedImplAccessor
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : OperationSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Holds a single name, so this processor handles rows of this entity type alone and no
            /// derived types. The array is static and shared by every processor instance.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new string[] 
                                                             {
                                                                 @"CompositionalFluidTuningOperation",
                                                             };

            /// <summary>
            /// Constructor for CompositionalFluidTuningOperation.QueryProcessor.
            /// </summary>
            /// <param name="metaModel">An IModel corresponding to the data model for this query.</param>
            public QueryProcessor(IModel metaModel)
            : base(metaModel)
            {
            }

            /// <summary>
            /// Returns the name of the root entity type for this query.
            /// </summary>
            protected override string RootEntityTypeName
            {
                get
                {
                    // Same literal as every Model.GetEntity call in this class. A renamed entity
                    // must change here and in those calls together, or the root type and the table
                    // references would point at different entities.
                    return @"CompositionalFluidTuningOperation";
                }
            } // End property RootEntityTypeName

            /// <summary>
            /// Returns the array of names of entity types concrete and derived from the root type of this query
            /// that should be processed by this query processor.
            /// </summary>
            protected override string[] GetConcreteSubtypeNames()
            {
                // Returns the shared static array itself, not a copy.
                return ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// Builds the condition for the enum field FlashType, with one of three results
            /// depending on the operator. IS_NULL and IS_NOT_NULL give a unary predicate and add no
            /// binding. BETWEEN and NOT_BETWEEN give null and add no binding. Any other operator
            /// gives a binary predicate with an NVARCHAR parameter and adds exactly one binding,
            /// holding enum values converted to strings.
            /// </summary>
            protected IConditional GetFlashType(CompositionalFluidTuningOperationAccessor.QueryCriteria criteria,
                                                IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                // Resolves the alias "CompositionalFluidTuningOperation_0" for the entity, the
                // same alias registered in GetPartConditionsAndParameters, so this condition
                // applies to the same table as every other condition this processor builds.
                ISimpleTableReference operationTableReference = this.GetSimpleTableReference(@"CompositionalFluidTuningOperation_0",
                                                                                              this.Model.GetEntity(@"CompositionalFluidTuningOperation"));
                // A null test compares the column with no value. This branch therefore leaves
                // parameterBindings unchanged, and the next parameter index stays where it was.
                if ((criteria.FlashType.Operator == PredicateOperator.IS_NULL)
                    || (criteria.FlashType.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"FlashType"),
                                                                                                                   operationTableReference),
                                                                        criteria.FlashType.Operator);
                    return conditional;
                }
                else if ((criteria.FlashType.Operator != PredicateOperator.BETWEEN)
                          && (criteria.FlashType.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // The parameter operand takes its index from parameterBindings.Count before
                    // the Add below. For example, with 3 bindings already present the operand gets
                    // index 3, and the value added next becomes element 3. Creating the operand
                    // first and adding second keeps the index equal to the value's position, and
                    // reversing the two steps would shift it by one.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"FlashType"),
                                                                                                                         operationTableReference),
                                                                              criteria.FlashType.Operator,
                                                                              StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                          QueryDataTypes.NVARCHAR,
                                                                                                                          @"param_1"));

                    // A non-null set of values takes precedence over the singleton value, and only
                    // one of the two is ever bound.
                    if (criteria.FlashType.SetConstraintValues != null)
                    {
                        // Each FlashType in the set is converted with ConvertToString into a
                        // string array of the same length. For example, two enum values give a
                        // two-element string array.
                        string[] _tempArray = new string[criteria.FlashType.SetConstraintValues.Count];
                        List<FlashType> _list = (List<FlashType>)criteria.FlashType.SetConstraintValues;
                        for (int zint = 0; zint < criteria.FlashType.SetConstraintValues.Count; zint++)
                        {
                            _tempArray[zint] = CompositionalFluidTuningOperationSeabedImpl.ConvertToString(_list[zint]);
                        }
                        // The whole string array is bound as one value operand, so a set still
                        // advances parameterBindings by exactly one and matches the single
                        // parameter operand created above.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(_tempArray)));
                    }
                    else
                    {
                        // The single enum value is converted to its string form with
                        // ConvertToString, giving the NVARCHAR parameter its text value.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(CompositionalFluidTuningOperationSeabedImpl.ConvertToString(criteria.FlashType.SingletonConstraintValue))));
                    }

                    return conditional;
                }
                // Reached only for BETWEEN and NOT_BETWEEN. The method returns null and adds no
                // binding.
                return conditional;
            }

            /// <summary>
            /// Builds the condition for the numeric field GLR with the same three outcomes as
            /// GetFlashType. Null tests add no binding, BETWEEN and NOT_BETWEEN give null, and any
            /// other operator binds one DOUBLE parameter. Numbers are bound directly, with no
            /// string conversion.
            /// </summary>
            protected IConditional GetGLR(CompositionalFluidTuningOperationAccessor.QueryCriteria criteria,
                                          IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference operationTableReference = this.GetSimpleTableReference(@"CompositionalFluidTuningOperation_0",
                                                                                              this.Model.GetEntity(@"CompositionalFluidTuningOperation"));
                if ((criteria.GLR.Operator == PredicateOperator.IS_NULL)
                    || (criteria.GLR.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"GLR"),
                                                                                                                   operationTableReference),
                                                                        criteria.GLR.Operator);
                    return conditional;
                }
                else if ((criteria.GLR.Operator != PredicateOperator.BETWEEN)
                          && (criteria.GLR.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // The operand index is parameterBindings.Count, taken before the binding below
                    // is added. With an empty list the index is 0 and the GLR value lands at
                    // position 0.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"GLR"),
                                                                                                                         operationTableReference),
                                                                              criteria.GLR.Operator,
                                                                              StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                          QueryDataTypes.DOUBLE,
                                                                                                                          @"param_0"));

                    // The set is cast to Double[] and bound as one operand. Values of any other
                    // runtime type make the cast throw.
                    if (criteria.GLR.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])criteria.GLR.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GLR.SingletonConstraintValue)));
                    }

                    return conditional;
                }
                // Only BETWEEN and NOT_BETWEEN reach this point, and they return null without
                // touching parameterBindings.
                return conditional;
            }

            /// <summary>
            /// Builds the condition for the numeric field GOR in the same three-way way as GetGLR:
            /// a unary predicate for null tests, null for BETWEEN and NOT_BETWEEN, and otherwise a
            /// binary predicate whose DOUBLE value is added as the next binding.
            /// </summary>
            protected IConditional GetGOR(CompositionalFluidTuningOperationAccessor.QueryCriteria criteria,
                                          IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference operationTableReference = this.GetSimpleTableReference(@"CompositionalFluidTuningOperation_0",
                                                                                              this.Model.GetEntity(@"CompositionalFluidTuningOperation"));
                if ((criteria.GOR.Operator == PredicateOperator.IS_NULL)
                    || (criteria.GOR.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"GOR"),
                                                                                                                   operationTableReference),
                                                                        criteria.GOR.Operator);
                    return conditional;
                }
                else if ((criteria.GOR.Operator != PredicateOperator.BETWEEN)
                          && (criteria.GOR.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // The index for GOR comes from the binding count at this moment. When Pressure
                    // and Temperature were bound first in MakeQueryFromCriteria, for example, GOR
                    // gets index 2.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"GOR"),
                                                                                                                         operationTableReference),
                                                                              criteria.GOR.Operator,
                                                                              StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                          QueryDataTypes.DOUBLE,
                                                                                                                          @"param_0"));

                    // A non-null GOR set is cast to Double[] and bound as one operand. Otherwise
                    // the singleton number is bound.
                    if (criteria.GOR.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])criteria.GOR.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GOR.SingletonConstraintValue)));
                    }

                    return conditional;
                }
                return conditional;
            }

            /// <summary>
            /// Builds the condition for the numeric field GWR, following the same operator split
            /// and single DOUBLE binding as the other numeric fields.
            /// </summary>
            protected IConditional GetGWR(CompositionalFluidTuningOperationAccessor.QueryCriteria criteria,
                                          IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference operationTableReference = this.GetSimpleTableReference(@"CompositionalFluidTuningOperation_0",
                                                                                              this.Model.GetEntity(@"CompositionalFluidTuningOperation"));
                if ((criteria.GWR.Operator == PredicateOperator.IS_NULL)
                    || (criteria.GWR.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"GWR"),
                                                                                                                   operationTableReference),
                                                                        criteria.GWR.Operator);
                    return conditional;
                }
                else if ((criteria.GWR.Operator != PredicateOperator.BETWEEN)
                          && (criteria.GWR.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"GWR"),
                                                                                                                         operationTableReference),
                                                                              criteria.GWR.Operator,
                                                                              StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                          QueryDataTypes.DOUBLE,
                                                                                                                          @"param_0"));

                    // Either the GWR set, cast to Double[], or the singleton is added, never both.
                    // Each successful binary case therefore grows parameterBindings by exactly
                    // one.
                    if (criteria.GWR.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])criteria.GWR.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GWR.SingletonConstraintValue)));
                    }

                    return conditional;
                }
                return conditional;
            }

            /// <summary>
            /// Builds the condition for the numeric field LGR. The operator decides between a unary
            /// null test, no condition at all, or a binary comparison with one DOUBLE binding.
            /// </summary>
            protected IConditional GetLGR(CompositionalFluidTuningOperationAccessor.QueryCriteria criteria,
                                          IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference operationTableReference = this.GetSimpleTableReference(@"CompositionalFluidTuningOperation_0",
                                                                                              this.Model.GetEntity(@"CompositionalFluidTuningOperation"));
                if ((criteria.LGR.Operator == PredicateOperator.IS_NULL)
                    || (criteria.LGR.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"LGR"),
                                                                                                                   operationTableReference),
                                                                        criteria.LGR.Operator);
                    return conditional;
                }
                else if ((criteria.LGR.Operator != PredicateOperator.BETWEEN)
                          && (criteria.LGR.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // The binary predicate compares the LGR column on alias
                    // "CompositionalFluidTuningOperation_0" with the parameter whose index is the
                    // current binding count.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"LGR"),
                                                                                                                         operationTableReference),
                                                                              criteria.LGR.Operator,
                                                                              StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                          QueryDataTypes.DOUBLE,
                                                                                                                          @"param_0"));

                    if (criteria.LGR.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])criteria.LGR.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.LGR.SingletonConstraintValue)));
                    }

                    return conditional;
                }
                return conditional;
            }

            /// <summary>
            /// Builds the condition for the numeric field MassEnthalpy with the same operator rules
            /// and DOUBLE parameter as GetGLR.
            /// </summary>
            protected IConditional GetMassEnthalpy(CompositionalFluidTuningOperationAccessor.QueryCriteria criteria,
                                                   IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference operationTableReference = this.GetSimpleTableReference(@"CompositionalFluidTuningOperation_0",
                                                                                              this.Model.GetEntity(@"CompositionalFluidTuningOperation"));
                if ((criteria.MassEnthalpy.Operator == PredicateOperator.IS_NULL)
                    || (criteria.MassEnthalpy.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"MassEnthalpy"),
                                                                                                                   operationTableReference),
                                                                        criteria.MassEnthalpy.Operator);
                    return conditional;
                }
                else if ((criteria.MassEnthalpy.Operator != PredicateOperator.BETWEEN)
                          && (criteria.MassEnthalpy.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // The parameter index is taken before the Add below. If MassEnthalpy follows
                    // Pressure and Temperature, both with values, in MakeQueryFromCriteria, its
                    // index is 2.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"MassEnthalpy"),
                                                                                                                         operationTableReference),
                                                                              criteria.MassEnthalpy.Operator,
                                                                              StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                          QueryDataTypes.DOUBLE,
                                                                                                                          @"param_0"));

                    if (criteria.MassEnthalpy.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])criteria.MassEnthalpy.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MassEnthalpy.SingletonConstraintValue)));
                    }

                    return conditional;
                }
                return conditional;
            }

            /// <summary>
            /// Builds the condition for the numeric field MassEntropy. Null tests add a predicate
            /// without a value, and any other operator except BETWEEN and NOT_BETWEEN binds one
            /// DOUBLE.
            /// </summary>
            protected IConditional GetMassEntropy(CompositionalFluidTuningOperationAccessor.QueryCriteria criteria,
                                                  IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference operationTableReference = this.GetSimpleTableReference(@"CompositionalFluidTuningOperation_0",
                                                                                              this.Model.GetEntity(@"CompositionalFluidTuningOperation"));
                if ((criteria.MassEntropy.Operator == PredicateOperator.IS_NULL)
                    || (criteria.MassEntropy.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"MassEntropy"),
                                                                                                                   operationTableReference),
                                                                        criteria.MassEntropy.Operator);
                    return conditional;
                }
                else if ((criteria.MassEntropy.Operator != PredicateOperator.BETWEEN)
                          && (criteria.MassEntropy.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"MassEntropy"),
                                                                                                                         operationTableReference),
                                                                              criteria.MassEntropy.Operator,
                                                                              StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                          QueryDataTypes.DOUBLE,
                                                                                                                          @"param_0"));

                    // A set of MassEntropy values is cast to Double[] and bound as one operand.
                    // The singleton path binds a single number instead.
                    if (criteria.MassEntropy.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])criteria.MassEntropy.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MassEntropy.SingletonConstraintValue)));
                    }

                    return conditional;
                }
                return conditional;
            }

            /// <summary>
            /// Builds the condition for the numeric field MolarEnthalpy, following the same pattern
            /// as the other numeric getters.
            /// </summary>
            protected IConditional GetMolarEnthalpy(CompositionalFluidTuningOperationAccessor.QueryCriteria criteria,
                                                    IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference operationTableReference = this.GetSimpleTableReference(@"CompositionalFluidTuningOperation_0",
                                                                                              this.Model.GetEntity(@"CompositionalFluidTuningOperation"));
                if ((criteria.MolarEnthalpy.Operator == PredicateOperator.IS_NULL)
                    || (criteria.MolarEnthalpy.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"MolarEnthalpy"),
                                                                                                                   operationTableReference),
                                                                        criteria.MolarEnthalpy.Operator);
                    return conditional;
                }
                else if ((criteria.MolarEnthalpy.Operator != PredicateOperator.BETWEEN)
                          && (criteria.MolarEnthalpy.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // The binary predicate uses the criteria's own operator, so comparison,
                    // equality and set operators all go through this one branch, with only the
                    // bound value differing.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"MolarEnthalpy"),
                                                                                                                         operationTableReference),
                                                                              criteria.MolarEnthalpy.Operator,
                                                                              StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                          QueryDataTypes.DOUBLE,
                                                                                                                          @"param_0"));

                    if (criteria.MolarEnthalpy.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])criteria.MolarEnthalpy.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MolarEnthalpy.SingletonConstraintValue)));
                    }

                    return conditional;
                }
                return conditional;
            }

            /// <summary>
            /// Builds the condition for the numeric field MolarEntropy with the shared three-way
            /// operator handling and a DOUBLE parameter.
            /// </summary>
            protected IConditional GetMolarEntropy(CompositionalFluidTuningOperationAccessor.QueryCriteria criteria,
                                                   IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference operationTableReference = this.GetSimpleTableReference(@"CompositionalFluidTuningOperation_0",
                                                                                              this.Model.GetEntity(@"CompositionalFluidTuningOperation"));
                if ((criteria.MolarEntropy.Operator == PredicateOperator.IS_NULL)
                    || (criteria.MolarEntropy.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"MolarEntropy"),
                                                                                                                   operationTableReference),
                                                                        criteria.MolarEntropy.Operator);
                    return conditional;
                }
                else if ((criteria.MolarEntropy.Operator != PredicateOperator.BETWEEN)
                          && (criteria.MolarEntropy.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"MolarEntropy"),
                                                                                                                         operationTableReference),
                                                                              criteria.MolarEntropy.Operator,
                                                                              StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                          QueryDataTypes.DOUBLE,
                                                                                                                          @"param_0"));

                    // Set and singleton are exclusive: a non-null set wins and is cast to
                    // Double[], and otherwise the singleton is bound.
                    if (criteria.MolarEntropy.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])criteria.MolarEntropy.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MolarEntropy.SingletonConstraintValue)));
                    }

                    return conditional;
                }
                return conditional;
            }

            /// <summary>
            /// Builds the condition for the numeric field OGR. Null tests bind nothing, BETWEEN and
            /// NOT_BETWEEN return null, and other operators bind one DOUBLE value.
            /// </summary>
            protected IConditional GetOGR(CompositionalFluidTuningOperationAccessor.QueryCriteria criteria,
                                          IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference operationTableReference = this.GetSimpleTableReference(@"CompositionalFluidTuningOperation_0",
                                                                                              this.Model.GetEntity(@"CompositionalFluidTuningOperation"));
                if ((criteria.OGR.Operator == PredicateOperator.IS_NULL)
                    || (criteria.OGR.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"OGR"),
                                                                                                                   operationTableReference),
                                                                        criteria.OGR.Operator);
                    return conditional;
                }
                else if ((criteria.OGR.Operator != PredicateOperator.BETWEEN)
                          && (criteria.OGR.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // The operand's index matches the position the OGR value gets when added just
                    // below.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"OGR"),
                                                                                                                         operationTableReference),
                                                                              criteria.OGR.Operator,
                                                                              StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                          QueryDataTypes.DOUBLE,
                                                                                                                          @"param_0"));

                    if (criteria.OGR.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])criteria.OGR.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.OGR.SingletonConstraintValue)));
                    }

                    return conditional;
                }
                return conditional;
            }

            /// <summary>
            /// Builds the condition for the numeric field Pressure. In MakeQueryFromCriteria it is
            /// the first field handled, so with an empty binding list and a non-null operator its
            /// parameter index is 0.
            /// </summary>
            protected IConditional GetPressure(CompositionalFluidTuningOperationAccessor.QueryCriteria criteria,
                                               IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference operationTableReference = this.GetSimpleTableReference(@"CompositionalFluidTuningOperation_0",
                                                                                              this.Model.GetEntity(@"CompositionalFluidTuningOperation"));
                if ((criteria.Pressure.Operator == PredicateOperator.IS_NULL)
                    || (criteria.Pressure.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"Pressure"),
                                                                                                                   operationTableReference),
                                                                        criteria.Pressure.Operator);
                    return conditional;
                }
                else if ((criteria.Pressure.Operator != PredicateOperator.BETWEEN)
                          && (criteria.Pressure.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // Trace with operator EQUALS, singleton 100.0 and no earlier bindings: the
                    // operand gets index 0, the else branch below adds 100.0, and
                    // parameterBindings then holds one value at position 0.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"Pressure"),
                                                                                                                         operationTableReference),
                                                                              criteria.Pressure.Operator,
                                                                              StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                          QueryDataTypes.DOUBLE,
                                                                                                                          @"param_0"));

                    if (criteria.Pressure.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])criteria.Pressure.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Pressure.SingletonConstraintValue)));
                    }

                    return conditional;
                }
                return conditional;
            }

            /// <summary>
            /// Builds the condition for the numeric field Temperature. It is handled second in
            /// MakeQueryFromCriteria, so its index is 1 if Pressure bound a value and 0 if it did
            /// not.
            /// </summary>
            protected IConditional GetTemperature(CompositionalFluidTuningOperationAccessor.QueryCriteria criteria,
                                                  IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference operationTableReference = this.GetSimpleTableReference(@"CompositionalFluidTuningOperation_0",
                                                                                              this.Model.GetEntity(@"CompositionalFluidTuningOperation"));
                if ((criteria.Temperature.Operator == PredicateOperator.IS_NULL)
                    || (criteria.Temperature.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"Temperature"),
                                                                                                                   operationTableReference),
                                                                        criteria.Temperature.Operator);
                    return conditional;
                }
                else if ((criteria.Temperature.Operator != PredicateOperator.BETWEEN)
                          && (criteria.Temperature.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"Temperature"),
                                                                                                                         operationTableReference),
                                                                              criteria.Temperature.Operator,
                                                                              StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                          QueryDataTypes.DOUBLE,
                                                                                                                          @"param_0"));

                    // A set of temperatures is cast to Double[] and bound as one operand.
                    // Otherwise the singleton number is bound.
                    if (criteria.Temperature.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])criteria.Temperature.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Temperature.SingletonConstraintValue)));
                    }

                    return conditional;
                }
                return conditional;
            }

            /// <summary>
            /// Builds the condition for the enum field UseGasRatio. Values of type GasOilRatioType
            /// are converted to strings and bound as an NVARCHAR parameter, with the same null-test
            /// and BETWEEN handling as GetFlashType.
            /// </summary>
            protected IConditional GetUseGasRatio(CompositionalFluidTuningOperationAccessor.QueryCriteria criteria,
                                                  IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference operationTableReference = this.GetSimpleTableReference(@"CompositionalFluidTuningOperation_0",
                                                                                              this.Model.GetEntity(@"CompositionalFluidTuningOperation"));
                if ((criteria.UseGasRatio.Operator == PredicateOperator.IS_NULL)
                    || (criteria.UseGasRatio.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"UseGasRatio"),
                                                                                                                   operationTableReference),
                                                                        criteria.UseGasRatio.Operator);
                    return conditional;
                }
                else if ((criteria.UseGasRatio.Operator != PredicateOperator.BETWEEN)
                          && (criteria.UseGasRatio.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"UseGasRatio"),
                                                                                                                         operationTableReference),
                                                                              criteria.UseGasRatio.Operator,
                                                                              StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                          QueryDataTypes.NVARCHAR,
                                                                                                                          @"param_1"));

                    if (criteria.UseGasRatio.SetConstraintValues != null)
                    {
                        // Builds a string array the size of the set and fills each slot with
                        // ConvertToString of the matching GasOilRatioType.
                        string[] _tempArray = new string[criteria.UseGasRatio.SetConstraintValues.Count];
                        List<GasOilRatioType> _list = (List<GasOilRatioType>)criteria.UseGasRatio.SetConstraintValues;
                        for (int zint = 0; zint < criteria.UseGasRatio.SetConstraintValues.Count; zint++)
                        {
                            _tempArray[zint] = CompositionalFluidTuningOperationSeabedImpl.ConvertToString(_list[zint]);
                        }
                        // The converted array is bound as a single operand, so one UseGasRatio
                        // condition always accounts for exactly one binding.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(_tempArray)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(CompositionalFluidTuningOperationSeabedImpl.ConvertToString(criteria.UseGasRatio.SingletonConstraintValue))));
                    }

                    return conditional;
                }
                return conditional;
            }

            /// <summary>
            /// Builds the condition for the enum field UseWaterRatio. Values of type
            /// GasWaterRatioType are converted to strings and bound as an NVARCHAR parameter.
            /// </summary>
            protected IConditional GetUseWaterRatio(CompositionalFluidTuningOperationAccessor.QueryCriteria criteria,
                                                    IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference operationTableReference = this.GetSimpleTableReference(@"CompositionalFluidTuningOperation_0",
                                                                                              this.Model.GetEntity(@"CompositionalFluidTuningOperation"));
                if ((criteria.UseWaterRatio.Operator == PredicateOperator.IS_NULL)
                    || (criteria.UseWaterRatio.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"UseWaterRatio"),
                                                                                                                   operationTableReference),
                                                                        criteria.UseWaterRatio.Operator);
                    return conditional;
                }
                else if ((criteria.UseWaterRatio.Operator != PredicateOperator.BETWEEN)
                          && (criteria.UseWaterRatio.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"UseWaterRatio"),
                                                                                                                         operationTableReference),
                                                                              criteria.UseWaterRatio.Operator,
                                                                              StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                          QueryDataTypes.NVARCHAR,
                                                                                                                          @"param_1"));

                    if (criteria.UseWaterRatio.SetConstraintValues != null)
                    {
                        // Converts each GasWaterRatioType in the set to its string form, position
                        // by position. For example, a set of three gives a three-element string
                        // array.
                        string[] _tempArray = new string[criteria.UseWaterRatio.SetConstraintValues.Count];
                        List<GasWaterRatioType> _list = (List<GasWaterRatioType>)criteria.UseWaterRatio.SetConstraintValues;
                        for (int zint = 0; zint < criteria.UseWaterRatio.SetConstraintValues.Count; zint++)
                        {
                            _tempArray[zint] = CompositionalFluidTuningOperationSeabedImpl.ConvertToString(_list[zint]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(_tempArray)));
                    }
                    else
                    {
                        // The singleton GasWaterRatioType is converted to one string and bound as
                        // the single parameter value.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(CompositionalFluidTuningOperationSeabedImpl.ConvertToString(criteria.UseWaterRatio.SingletonConstraintValue))));
                    }

                    return conditional;
                }
                return conditional;
            }

            /// <summary>
            /// Builds the condition for the numeric field WaterCut. It is the last field handled in
            /// MakeQueryFromCriteria, so its binding follows every earlier field's binding.
            /// </summary>
            protected IConditional GetWaterCut(CompositionalFluidTuningOperationAccessor.QueryCriteria criteria,
                                               IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference operationTableReference = this.GetSimpleTableReference(@"CompositionalFluidTuningOperation_0",
                                                                                              this.Model.GetEntity(@"CompositionalFluidTuningOperation"));
                if ((criteria.WaterCut.Operator == PredicateOperator.IS_NULL)
                    || (criteria.WaterCut.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"WaterCut"),
                                                                                                                   operationTableReference),
                                                                        criteria.WaterCut.Operator);
                    return conditional;
                }
                else if ((criteria.WaterCut.Operator != PredicateOperator.BETWEEN)
                          && (criteria.WaterCut.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"WaterCut"),
                                                                                                                         operationTableReference),
                                                                              criteria.WaterCut.Operator,
                                                                              StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                          QueryDataTypes.DOUBLE,
                                                                                                                          @"param_0"));

                    // A non-null WaterCut set is cast to Double[] and bound as one operand.
                    // Otherwise the singleton is bound.
                    if (criteria.WaterCut.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])criteria.WaterCut.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.WaterCut.SingletonConstraintValue)));
                    }

                    return conditional;
                }
                return conditional;
            }

            /// <summary>
            /// Builds the condition for the numeric field WGR with the same operator split and
            /// single DOUBLE binding as the other numeric getters.
            /// </summary>
            protected IConditional GetWGR(CompositionalFluidTuningOperationAccessor.QueryCriteria criteria,
                                          IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference operationTableReference = this.GetSimpleTableReference(@"CompositionalFluidTuningOperation_0",
                                                                                              this.Model.GetEntity(@"CompositionalFluidTuningOperation"));
                if ((criteria.WGR.Operator == PredicateOperator.IS_NULL)
                    || (criteria.WGR.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"WGR"),
                                                                                                                   operationTableReference),
                                                                        criteria.WGR.Operator);
                    return conditional;
                }
                else if ((criteria.WGR.Operator != PredicateOperator.BETWEEN)
                          && (criteria.WGR.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"WGR"),
                                                                                                                         operationTableReference),
                                                                              criteria.WGR.Operator,
                                                                              StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                          QueryDataTypes.DOUBLE,
                                                                                                                          @"param_0"));

                    // Whichever of set or singleton is bound, exactly one value is added, keeping
                    // the count in step with the parameter index created above.
                    if (criteria.WGR.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])criteria.WGR.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.WGR.SingletonConstraintValue)));
                    }

                    return conditional;
                }
                return conditional;
            }
            #region Public Methods

            /// <summary>
            /// Returns a single key operand: the "ID" attribute on alias
            /// "CompositionalFluidTuningOperation_0". This matches the "ID" mapping in
            /// GetPartAndAttributeForProperty.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition operations = this.Model.GetEntity(@"CompositionalFluidTuningOperation");
                return new IOperand[]{
                                      StarfishQueryFactory.CreateAttributeOperand(operations.GetAttribute("ID"),
                                                  this.GetSimpleTableReference(@"CompositionalFluidTuningOperation_0",
                                                                               operations))
                                     };
            }

            /// <summary>
            /// Turns the criteria into conditions, bindings and orderings, handling one field at a
            /// time in a fixed order. A null field is skipped. A field with a null Operator adds no
            /// condition, though numeric fields still get their ordering. Because each getter takes
            /// its parameter index from the current binding count, this order fixes the indices.
            /// For example, Temperature EQUALS 350 plus WaterCut EQUALS 0.3, starting with no
            /// bindings, gives Temperature index 0 and WaterCut index 1. The base processor runs
            /// last.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria,
                                                       IList<IConditional> conditions,
                                                       IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
                // xcriteria must be this entity's QueryCriteria. Any other criteria type makes the
                // cast throw before any condition is added.
                CompositionalFluidTuningOperationAccessor.QueryCriteria criteria = (CompositionalFluidTuningOperationAccessor.QueryCriteria)xcriteria;

                // The value returned is set only by the base call near the end, and the field
                // handling in between does not change it.
                bool success = true;

                // Pressure is handled first, so a Pressure value, when present, always takes the
                // first new parameter index.
                if (criteria.Pressure != null)
                {
                    // A null Operator skips the condition but not the ordering below. This lets a
                    // criteria field request sorting without filtering.
                    if (criteria.Pressure.Operator != null)
                        AddIfNonNull(conditions, this.GetPressure(criteria,
                                                                  parameterBindings));

                    // Resolves the shared alias again for the ordering operand, so sort and filter
                    // both refer to the same table reference.
                    ISimpleTableReference operationTableReference = 
                        this.GetSimpleTableReference(@"CompositionalFluidTuningOperation_0",
                                                     this.Model.GetEntity(@"CompositionalFluidTuningOperation"));

                    // Adds the Pressure column as a sort key using the field's Ordering and
                    // OrderRank. The method name states that an ordering of none adds nothing.
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"Pressure"),
                                                                                          operationTableReference),
                                              criteria.Pressure.Ordering, criteria.Pressure.OrderRank);
                }

                // Temperature is second in order. Its condition and ordering follow the same steps
                // as Pressure.
                if (criteria.Temperature != null)
                {
                    if (criteria.Temperature.Operator != null)
                        AddIfNonNull(conditions, this.GetTemperature(criteria,
                                                                     parameterBindings));

                    ISimpleTableReference operationTableReference = 
                        this.GetSimpleTableReference(@"CompositionalFluidTuningOperation_0",
                                                     this.Model.GetEntity(@"CompositionalFluidTuningOperation"));

                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"Temperature"),
                                                                                          operationTableReference),
                                              criteria.Temperature.Ordering, criteria.Temperature.OrderRank);
                }

                // MassEnthalpy is third and handled like Pressure: an optional condition, then an
                // optional ordering by its column.
                if (criteria.MassEnthalpy != null)
                {
                    if (criteria.MassEnthalpy.Operator != null)
                        AddIfNonNull(conditions, this.GetMassEnthalpy(criteria,
                                                                      parameterBindings));

                    ISimpleTableReference operationTableReference = 
                        this.GetSimpleTableReference(@"CompositionalFluidTuningOperation_0",
                                                     this.Model.GetEntity(@"CompositionalFluidTuningOperation"));

                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"MassEnthalpy"),
                                                                                          operationTableReference),
                                              criteria.MassEnthalpy.Ordering, criteria.MassEnthalpy.OrderRank);
                }

                // MassEntropy comes next, with the same condition-then-ordering steps on its own
                // column.
                if (criteria.MassEntropy != null)
                {
                    if (criteria.MassEntropy.Operator != null)
                        AddIfNonNull(conditions, this.GetMassEntropy(criteria,
                                                                     parameterBindings));

                    ISimpleTableReference operationTableReference = 
                        this.GetSimpleTableReference(@"CompositionalFluidTuningOperation_0",
                                                     this.Model.GetEntity(@"CompositionalFluidTuningOperation"));

                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"MassEntropy"),
                                                                                          operationTableReference),
                                              criteria.MassEntropy.Ordering, criteria.MassEntropy.OrderRank);
                }

                // MolarEnthalpy adds its condition and then its ordering in the same way as the
                // fields before it.
                if (criteria.MolarEnthalpy != null)
                {
                    if (criteria.MolarEnthalpy.Operator != null)
                        AddIfNonNull(conditions, this.GetMolarEnthalpy(criteria,
                                                                       parameterBindings));

                    ISimpleTableReference operationTableReference = 
                        this.GetSimpleTableReference(@"CompositionalFluidTuningOperation_0",
                                                     this.Model.GetEntity(@"CompositionalFluidTuningOperation"));

                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"MolarEnthalpy"),
                                                                                          operationTableReference),
                                              criteria.MolarEnthalpy.Ordering, criteria.MolarEnthalpy.OrderRank);
                }

                // MolarEntropy is the last of the energy fields, with the same
                // condition-then-ordering steps.
                if (criteria.MolarEntropy != null)
                {
                    if (criteria.MolarEntropy.Operator != null)
                        AddIfNonNull(conditions, this.GetMolarEntropy(criteria,
                                                                      parameterBindings));

                    ISimpleTableReference operationTableReference = 
                        this.GetSimpleTableReference(@"CompositionalFluidTuningOperation_0",
                                                     this.Model.GetEntity(@"CompositionalFluidTuningOperation"));

                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"MolarEntropy"),
                                                                                          operationTableReference),
                                              criteria.MolarEntropy.Ordering, criteria.MolarEntropy.OrderRank);
                }

                // The enum field FlashType adds only a condition here, built by GetFlashType with
                // its values converted to strings.
                if (criteria.FlashType != null)
                {
                    if (criteria.FlashType.Operator != null)
                        AddIfNonNull(conditions,
                                     this.GetFlashType(criteria, parameterBindings));

                    if (criteria.FlashType.Ordering != Ordering.EMPTY)
                        throw new NotImplementedException();
                }

                // UseGasRatio, another enum field, adds its condition through GetUseGasRatio,
                // which binds string values.
                if (criteria.UseGasRatio != null)
                {
                    if (criteria.UseGasRatio.Operator != null)
                        AddIfNonNull(conditions,
                                     this.GetUseGasRatio(criteria, parameterBindings));

                    if (criteria.UseGasRatio.Ordering != Ordering.EMPTY)
                        throw new NotImplementedException();
                }

                // UseWaterRatio adds its condition through GetUseWaterRatio in the same way.
                if (criteria.UseWaterRatio != null)
                {
                    if (criteria.UseWaterRatio.Operator != null)
                        AddIfNonNull(conditions,
                                     this.GetUseWaterRatio(criteria, parameterBindings));

                    if (criteria.UseWaterRatio.Ordering != Ordering.EMPTY)
                        throw new NotImplementedException();
                }

                // The ratio fields follow in the order GOR, OGR, GLR, LGR, GWR and WGR, each with
                // an optional condition and an optional ordering.
                if (criteria.GOR != null)
                {
                    if (criteria.GOR.Operator != null)
                        AddIfNonNull(conditions, this.GetGOR(criteria,
                                                             parameterBindings));

                    ISimpleTableReference operationTableReference = 
                        this.GetSimpleTableReference(@"CompositionalFluidTuningOperation_0",
                                                     this.Model.GetEntity(@"CompositionalFluidTuningOperation"));

                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"GOR"),
                                                                                          operationTableReference),
                                              criteria.GOR.Ordering, criteria.GOR.OrderRank);
                }

                // OGR gets its condition and ordering on its own column of the shared alias.
                if (criteria.OGR != null)
                {
                    if (criteria.OGR.Operator != null)
                        AddIfNonNull(conditions, this.GetOGR(criteria,
                                                             parameterBindings));

                    ISimpleTableReference operationTableReference = 
                        this.GetSimpleTableReference(@"CompositionalFluidTuningOperation_0",
                                                     this.Model.GetEntity(@"CompositionalFluidTuningOperation"));

                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"OGR"),
                                                                                          operationTableReference),
                                              criteria.OGR.Ordering, criteria.OGR.OrderRank);
                }

                // GLR follows the same condition-then-ordering steps.
                if (criteria.GLR != null)
                {
                    if (criteria.GLR.Operator != null)
                        AddIfNonNull(conditions, this.GetGLR(criteria,
                                                             parameterBindings));

                    ISimpleTableReference operationTableReference = 
                        this.GetSimpleTableReference(@"CompositionalFluidTuningOperation_0",
                                                     this.Model.GetEntity(@"CompositionalFluidTuningOperation"));

                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"GLR"),
                                                                                          operationTableReference),
                                              criteria.GLR.Ordering, criteria.GLR.OrderRank);
                }

                // LGR follows the same condition-then-ordering steps.
                if (criteria.LGR != null)
                {
                    if (criteria.LGR.Operator != null)
                        AddIfNonNull(conditions, this.GetLGR(criteria,
                                                             parameterBindings));

                    ISimpleTableReference operationTableReference = 
                        this.GetSimpleTableReference(@"CompositionalFluidTuningOperation_0",
                                                     this.Model.GetEntity(@"CompositionalFluidTuningOperation"));

                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"LGR"),
                                                                                          operationTableReference),
                                              criteria.LGR.Ordering, criteria.LGR.OrderRank);
                }

                // GWR follows the same condition-then-ordering steps.
                if (criteria.GWR != null)
                {
                    if (criteria.GWR.Operator != null)
                        AddIfNonNull(conditions, this.GetGWR(criteria,
                                                             parameterBindings));

                    ISimpleTableReference operationTableReference = 
                        this.GetSimpleTableReference(@"CompositionalFluidTuningOperation_0",
                                                     this.Model.GetEntity(@"CompositionalFluidTuningOperation"));

                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"GWR"),
                                                                                          operationTableReference),
                                              criteria.GWR.Ordering, criteria.GWR.OrderRank);
                }

                // WGR follows the same condition-then-ordering steps.
                if (criteria.WGR != null)
                {
                    if (criteria.WGR.Operator != null)
                        AddIfNonNull(conditions, this.GetWGR(criteria,
                                                             parameterBindings));

                    ISimpleTableReference operationTableReference = 
                        this.GetSimpleTableReference(@"CompositionalFluidTuningOperation_0",
                                                     this.Model.GetEntity(@"CompositionalFluidTuningOperation"));

                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"WGR"),
                                                                                          operationTableReference),
                                              criteria.WGR.Ordering, criteria.WGR.OrderRank);
                }

                // WaterCut is the final field handled here, so its binding, if any, is the last
                // one this class adds before the base call.
                if (criteria.WaterCut != null)
                {
                    if (criteria.WaterCut.Operator != null)
                        AddIfNonNull(conditions, this.GetWaterCut(criteria,
                                                                  parameterBindings));

                    ISimpleTableReference operationTableReference = 
                        this.GetSimpleTableReference(@"CompositionalFluidTuningOperation_0",
                                                     this.Model.GetEntity(@"CompositionalFluidTuningOperation"));

                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(operationTableReference.QueryEntity.GetAttribute(@"WaterCut"),
                                                                                          operationTableReference),
                                              criteria.WaterCut.Ordering, criteria.WaterCut.OrderRank);
                }

                // The base processor runs after every field above, so its conditions and bindings
                // are appended after these, with parameter indices continuing from the current
                // count. Its result becomes the returned value.
                success = base.MakeQueryFromCriteria(xcriteria,
                                                     conditions,
                                                     parameterBindings);
                // After the base call, the entry for alias "CompositionalFluidTuningOperation_0"
                // in TableReferences is replaced with a newly created simple table reference for
                // the same entity, overwriting whatever reference was stored under that key during
                // the steps above.
                this.TableReferences[@"CompositionalFluidTuningOperation_0"] 
                    = StarfishQueryFactory.CreateSimpleTableReference(this.Model.GetEntity(@"CompositionalFluidTuningOperation"),
                                                                      @"CompositionalFluidTuningOperation_0");

                IEntityDefinition entity = this.Model.GetEntity(@"CompositionalFluidTuningOperation");

                ISimpleTableReference tableReference = this.GetSimpleTableReference(@"CompositionalFluidTuningOperation_0",
                                                                                    entity);

                // Returns the base processor's result. The fields handled in this method have no
                // effect on it.
                return success;
            }
            #endregion
        } // End inner class QueryProcessor
        #endregion
    }
}
