/*
 * Maps the risk index limits entity onto the Seabed store: it builds impl objects, resolves
 * property names to stored attributes, and coordinates deletion with the facade layer. Each
 * accessor is made through the static Create factory, whose constructor subscribes the removal
 * handler so facade cleanup can cancel an impl removal. The explicit
 * IAbstractEntityImplAccessor<IImplModelItem> members forward to the typed GetImpl, HasImpl and
 * MakeNewImpl, so generic model item code reaches the same impls and cache. The nested
 * QueryProcessor turns query criteria for the four upper limit bands into conditions, parameter
 * bindings and orderings on the model item table reference, then adds what its base class builds.
 */
using System.Linq;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    #region Using Directives

    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    using Infrastructure;
    using Infrastructure.Data;
    using Infrastructure.DictionaryCache;
    using Infrastructure.Hosting;
    using Infrastructure.Hosting.Bridge;
    using Infrastructure.Toolkit.Common;
    using Infrastructure.Toolkit.DataObjectManagement;
    using Infrastructure.Toolkit.Query;
    using Infrastructure.Toolkit.Query.Impl;

    #endregion

    /// <summary>
    /// <b>RiskIndexLimitsSeabedImplAccessor</b> is the implementation accessor for IImplRiskIndexLimits mapped to
    /// the Seabed data store.
    /// </summary>
    [Description("<b>RiskIndexLimitsSeabedImplAccessor</b> is the implementation accessor for IImplRiskIndexLimits mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public class RiskIndexLimitsSeabedImplAccessor :
        ImplAccessor<IImplRiskIndexLimits>, 
        IAbstractEntityImplAccessor<IImplModelItem>
    {

        #region Fields

        /// <summary>
        /// Static, so every accessor instance reports the same data model type object, built once
        /// from the risk index limits entity name.
        /// </summary>
        private static StringDataModelType DataModelTypeDefinition =
            new StringDataModelType(MdaiConstants.ENTITY_RISK_INDEX_LIMITS);

        #endregion

        #region Construction*

        /// <summary>
        /// Private so that construction goes through Create; the base class receives and keeps the
        /// data source, host and association service.
        /// </summary>
        private RiskIndexLimitsSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host,
                                                  IDomainObjectAssociationService<AbstractDOGObject>
                                                      associationService)
            : base(dataSource, host, associationService)
        {
            // Subscribing here ties the removal handler to the accessor's lifetime, so each impl
            // removal first offers the matching facade a chance to clean up or cancel.
            ImplRemoving += OnImplRemoving;
        }
        #endregion

        #region Properties*

        /// <summary>
        /// The type of datamodel object that accessor manages.
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            get
            {
                // Returns the shared static definition rather than building a new one per call.
                return DataModelTypeDefinition;
            }
        }

        #endregion

        #region Methods*

        /// <summary>
        /// Calls the base class's OnImplRemoving with the impl itself, not the private event
        /// handler of the same name below, which takes a sender and event arguments.
        /// </summary>
        internal bool OnDecoratedImplRemove(IImplRiskIndexLimits impl)
        {
            return base.OnImplRemoving(impl);
        }


        /// <summary>
        /// Creates a RiskIndexLimitsSeabedImplAccessor
        /// </summary>
        /// <param name="dataSource"><see cref="OdtDataSource"/> for the database to be made active (still undecorated)
        ///                          datasource object that was acquired via some provider.  Will not be <c>NULL</c>.
        ///                          We will store pointer to it for our later provisioning.</param>
        /// <param name="host">   The domain object host that will grandly manage all implementation accessors of our store, including this one.  Will not be <c>NULL</c>.</param>
        /// <param name="associationService">The association service all accessors should share, and could use in skinny passing style as a parameter, but we cache it.  May be <c>NULL</c> when not using associations.</param>
        /// <returns>Instance of RiskIndexLimitsSeabedImplAccessor</returns>
        internal static RiskIndexLimitsSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host,
            IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            // The only path to an instance from outside, since the constructor is private.
            return new RiskIndexLimitsSeabedImplAccessor(dataSource, host, associationService);
        }


        #region Non-Overridden, Non Motor-Specific from IImplementationContext: *

        /// <summary>
        /// Explicit interface member: the typed GetImpl returns IImplRiskIndexLimits, which is
        /// handed back as IImplModelItem to callers that only know the generic model item accessor.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId)
        {
           return GetImpl(durableId);
        }

        /// <summary>
        /// Retrieves the part name and associated attribute names that correspond to the given
        /// property name. It is overridden in this instance because RiskIndex is stored in the base table ModelItem in Seabed. The attribute name differs from the canonical attribute name
        /// in UFX.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            // Each listed property is stored directly in the root row, so the part name is null
            // and the attribute list holds one attribute with the same name as the property. For
            // example, ATTR_HIGH_UPPER_LIMIT yields partName null, attributeNames {
            // ATTR_HIGH_UPPER_LIMIT } and true.
            switch (propertyName)
            {
                case MdaiConstants.ATTR_MNEMONIC:
                    partName = null;
                    attributeNames = new string[] { MdaiConstants.ATTR_MNEMONIC };
                    return true;
                case MdaiConstants.ATTR_NEGLIGIBLE_UPPER_LIMIT:
                    partName = null;
                    attributeNames = new string[] { MdaiConstants.ATTR_NEGLIGIBLE_UPPER_LIMIT };
                    return true;
                case MdaiConstants.ATTR_LOW_UPPER_LIMIT:
                    partName = null;
                    attributeNames = new string[] { MdaiConstants.ATTR_LOW_UPPER_LIMIT };
                    return true;
                case MdaiConstants.ATTR_MODERATE_UPPER_LIMIT:
                    partName = null;
                    attributeNames = new string[] { MdaiConstants.ATTR_MODERATE_UPPER_LIMIT };
                    return true;
                case MdaiConstants.ATTR_HIGH_UPPER_LIMIT:
                    partName = null;
                    attributeNames = new string[] { MdaiConstants.ATTR_HIGH_UPPER_LIMIT };
                    return true;
                case MdaiConstants.ATTR_MODEL_CONTEXT:
                    partName = null;
                    attributeNames = new string[] { MdaiConstants.ATTR_MODEL_CONTEXT };
                    return true;
                case MdaiConstants.ATTR_MODEL_NAME:
                    partName = null;
                    attributeNames = new string[] { MdaiConstants.ATTR_MODEL_NAME };
                    return true;
                case MdaiConstants.ATTR_APPLICATION_ID:
                    partName = null;
                    attributeNames = new string[] { MdaiConstants.ATTR_APPLICATION_ID };
                    return true;
                case MdaiConstants.ATTR_OWNER_ID:
                    partName = null;
                    attributeNames = new string[] { MdaiConstants.ATTR_OWNER_ID };
                    return true;
            }

            // Any other property name, including ones shared with all model items, is resolved by
            // the base accessor, which also sets both out values.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// Retrieves the operands that constitute the conditions to retrieve objects of the given entity,
        /// depending on the given part name.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            // Looks up the entity and its model item table reference through the supplied
            // delegate; no condition is built from either here.
            var modelItem = metaModel.GetEntity(MdaiConstants.ENTITY_RISK_INDEX_LIMITS);
            var modelItemTable = getSimpleTableReference(MdaiConstants.REF_T_MODELITEM, modelItem);
            // Both branches give an empty array, so no part conditions or parameters are added for
            // any part name, null or empty included.
            return string.IsNullOrEmpty(partName)
                       ? new string[] {}
                       : new string[] {}; // no other data
        }

        /// <summary>
        /// Determines whether an impl exists for the given durable id.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId)
        {
            // Forwards to the typed HasImpl so both the typed and the generic accessor answer from
            // the same store.
            return HasImpl(durableId);
        }

        /// <summary>
        /// Runs before an impl is removed. It finds the facade wrapping the impl and the facade
        /// accessor that owns it, and lets that accessor delete the facade first.
        /// </summary>
        private void OnImplRemoving(object sender, ImplDeletingEventArgs<IImplRiskIndexLimits> deletingEventArgs)
        {
            // Gets the facade for the impl through the host administration service; a null result
            // is handled below as an impl with no facade.
            RiskIndexLimits existingRiskIndexLimits = Host.Admin.ToFacade<RiskIndexLimits>(deletingEventArgs.Impl);
            var riskIndexLimitsFacadeAccessor =
                (Accessor<RiskIndexLimits, IImplRiskIndexLimits>)
                Host.Admin.GetFacadeAccessor(deletingEventArgs.Impl);

            // With no facade there is nothing to clean up, so the removal goes on without being
            // cancelled.
            if (existingRiskIndexLimits != null)
            {
            // OnFacadeDeleting reports whether everything tied to the facade was removed; false
            // means something still depends on it.
            var allRemoved = riskIndexLimitsFacadeAccessor.OnFacadeDeleting(existingRiskIndexLimits);
            if (!allRemoved)
            {
                // Cancelling the event stops the impl removal, so the impl and its facade are kept
                // together rather than leaving the facade with no backing impl.
                deletingEventArgs.SetCancelled();
                }
            } //otherwise we're acting on an orphaned RiskIndexLimitsSeabedImpl
        }

        /// <summary>
        /// Creates new impl
        /// </summary>
        /// <param name="initValuePairs">Property name and value pairs used to access the imp</param>
        /// <returns>Instance of IImplRiskIndexLimits</returns>
        protected override IImplRiskIndexLimits MakeNewImpl(object[] initValuePairs)
        {
            // Builds the impl from property name and value pairs; unlike the overload below, it
            // neither registers the impl in ImplCache nor creates its facade here.
            return new RiskIndexLimitsSeabedImpl(Cache, this, DataSource, initValuePairs);
        }

        /// <summary>
        /// Builds an impl from an already loaded root part, as when rows are read back from the
        /// store.
        /// </summary>
        protected override IImplRiskIndexLimits MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            // The root part must really be a DataObject, or this cast throws InvalidCastException.
            var rootSavables = (DataObject)rootPart;
            IImplRiskIndexLimits newImpl = new RiskIndexLimitsSeabedImpl(Cache, this, DataSource, rootSavables);
            // Registering before making the facade means later lookups by durable id find this
            // instance and do not build a second impl for the same row.
            ImplCache.Register(newImpl);
            // The facade returned is discarded; the call is made so the facade for the new impl
            // exists when the impl is returned.
            Host.Admin.ToFacade<RiskIndexLimits>(newImpl);
            return newImpl;
        }

        /// <summary>
        /// Explicit interface member that reaches the typed overload, so generic loaders also get
        /// the cache registration and facade creation.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        #endregion non-overridden pieces from IImplementationContext

        /// <summary>
        /// Supplies the nested QueryProcessor, which knows the risk index limits columns, in place
        /// of a generic processor.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
		{
			return new QueryProcessor(metaModel);
		} // MakeQueryProcessor

        /// <summary>
        /// Deletion runs in stages that stop at the first failure: an impl whose IsGood is false
        /// returns false without touching the store; if the Seabed impl's own Delete returns false,
        /// the base DeleteImpl is never called. Only when both succeed does the result reflect the
        /// base removal.
        /// </summary>
        public override bool DeleteImpl(IImplRiskIndexLimits impl)
        {
            // The cast requires every impl given to this accessor to be a
            // RiskIndexLimitsSeabedImpl, which both MakeNewImpl overloads ensure for the impls
            // they build.
            return impl.IsGood && (((RiskIndexLimitsSeabedImpl)impl).Delete()
                   && base.DeleteImpl(impl));
        }

        #endregion methods

        #region classes
        /// <summary>
        /// Query processor utility class.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {

            /// <summary>
            /// A single entry: queries through this processor cover only the risk index limits
            /// entity itself.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = { MdaiConstants.ENTITY_RISK_INDEX_LIMITS };

            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
            }

			/// <summary>
			/// The entity name the base processor uses as the root of its queries.
			/// </summary>
			protected override string RootEntityTypeName
			{
				get
				{
                    return MdaiConstants.ENTITY_RISK_INDEX_LIMITS;
				}
			}

            /// <summary>
            /// Returns the shared static array, so callers must not change its contents.
            /// </summary>
            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// Builds the condition for the high upper limit column from the High criterion, adding
            /// at most one parameter binding.
            /// </summary>
            protected IConditional GetHigh(RiskIndexLimitsAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference modelItemTable = GetSimpleTableReference(MdaiConstants.REF_T_MODELITEM, Model.GetEntity(MdaiConstants.ENTITY_RISK_INDEX_LIMITS));
                // IS_NULL and IS_NOT_NULL test the column alone, so they need no operand value and
                // add no binding.
                if (criteria.High.Operator == PredicateOperator.IS_NULL || criteria.High.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(modelItemTable.QueryEntity.GetAttribute(MdaiConstants.ATTR_HIGH_UPPER_LIMIT), modelItemTable), criteria.High.Operator);
                }
                else if (criteria.High.Operator != PredicateOperator.BETWEEN && criteria.High.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter index is the binding count before the Add below, so the
                    // operand points at the value about to be appended. With two bindings already
                    // in the list, this operand uses index 2 and its value lands at position 2.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(modelItemTable.QueryEntity.GetAttribute(MdaiConstants.ATTR_HIGH_UPPER_LIMIT), modelItemTable), criteria.High.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, MdaiConstants.ATTR_HIGH_UPPER_LIMIT));
                    // A set of values, as for list operators, is bound as one array value;
                    // otherwise the single constraint value is bound. Either way exactly one
                    // binding is added, matching the one parameter operand.
                    if (criteria.High.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.High.SetConstraintValues.ToArray())));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.High.SingletonConstraintValue)));
                    }
                }
                return conditional;
            }

            /// <summary>
            /// Same pattern as GetHigh, applied to the Low criterion and the low upper limit
            /// column.
            /// </summary>
            protected IConditional GetLow(RiskIndexLimitsAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference modelItemTable = GetSimpleTableReference(MdaiConstants.REF_T_MODELITEM, Model.GetEntity(MdaiConstants.ENTITY_RISK_INDEX_LIMITS));
                if (criteria.Low.Operator == PredicateOperator.IS_NULL || criteria.Low.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(modelItemTable.QueryEntity.GetAttribute(MdaiConstants.ATTR_LOW_UPPER_LIMIT), modelItemTable), criteria.Low.Operator);
                }
                else if (criteria.Low.Operator != PredicateOperator.BETWEEN && criteria.Low.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(modelItemTable.QueryEntity.GetAttribute(MdaiConstants.ATTR_LOW_UPPER_LIMIT), modelItemTable), criteria.Low.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, MdaiConstants.ATTR_LOW_UPPER_LIMIT));
                    if (criteria.Low.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Low.SetConstraintValues.ToArray())));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Low.SingletonConstraintValue)));
                    }
                }
                return conditional;
            }

            /// <summary>
            /// Same pattern as GetHigh, applied to the Moderate criterion and the moderate upper
            /// limit column.
            /// </summary>
            protected IConditional GetModerate(RiskIndexLimitsAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference modelItemTable = GetSimpleTableReference(MdaiConstants.REF_T_MODELITEM, Model.GetEntity(MdaiConstants.ENTITY_RISK_INDEX_LIMITS));
                if (criteria.Moderate.Operator == PredicateOperator.IS_NULL || criteria.Moderate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(modelItemTable.QueryEntity.GetAttribute(MdaiConstants.ATTR_MODERATE_UPPER_LIMIT), modelItemTable), criteria.Moderate.Operator);
                }
                else if (criteria.Moderate.Operator != PredicateOperator.BETWEEN && criteria.Moderate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(modelItemTable.QueryEntity.GetAttribute(MdaiConstants.ATTR_MODERATE_UPPER_LIMIT), modelItemTable), criteria.Moderate.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, MdaiConstants.ATTR_MODERATE_UPPER_LIMIT));
                    if (criteria.Moderate.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Moderate.SetConstraintValues.ToArray())));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Moderate.SingletonConstraintValue)));
                    }
                }
                return conditional;
            }

            /// <summary>
            /// Same pattern as GetHigh, applied to the Negligible criterion and the negligible
            /// upper limit column.
            /// </summary>
            protected IConditional GetNegligible(RiskIndexLimitsAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference modelItemTable = GetSimpleTableReference(MdaiConstants.REF_T_MODELITEM, Model.GetEntity(MdaiConstants.ENTITY_RISK_INDEX_LIMITS));
                if (criteria.Negligible.Operator == PredicateOperator.IS_NULL || criteria.Negligible.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(modelItemTable.QueryEntity.GetAttribute(MdaiConstants.ATTR_NEGLIGIBLE_UPPER_LIMIT), modelItemTable), criteria.Negligible.Operator);
                }
                else if (criteria.Negligible.Operator != PredicateOperator.BETWEEN && criteria.Negligible.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(modelItemTable.QueryEntity.GetAttribute(MdaiConstants.ATTR_NEGLIGIBLE_UPPER_LIMIT), modelItemTable), criteria.Negligible.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, MdaiConstants.ATTR_NEGLIGIBLE_UPPER_LIMIT));
                    if (criteria.Negligible.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Negligible.SetConstraintValues.ToArray())));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Negligible.SingletonConstraintValue)));
                    }
                }
                return conditional;
            }

            /// <summary>
            /// The primary key is the mnemonic column alone, read through the same model item table
            /// reference that the conditions use.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
               var entity = Model.GetEntity(MdaiConstants.ENTITY_RISK_INDEX_LIMITS);

                // One operand, so the key identifies a risk index limits row by mnemonic only.
                return new IOperand[]
                    {
                        StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(MdaiConstants.ATTR_MNEMONIC),
                                                                    GetSimpleTableReference(
                                                                        MdaiConstants.REF_T_MODELITEM, entity))
                    };
            } // getPrimaryKeyAttributes

            /// <summary>
            /// Adds this entity's band criteria to the shared condition and binding lists, then
            /// passes them to the base processor, which handles the criteria common to all model
            /// items.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                var factory = new StructuredQueryFactory();
                // The criteria must be RiskIndexLimitsAccessor.QueryCriteria, or this cast throws
                // InvalidCastException.
                var criteria = (RiskIndexLimitsAccessor.QueryCriteria)xcriteria;


                var result = true;

                // The bands are handled in the fixed order Negligible, Low, Moderate, High.
                // Because each condition takes the next parameter index when it is built, this
                // order sets the positions of the band values in parameterBindings, ahead of any
                // bindings the base adds.
                if (criteria.Negligible != null)
                {
                    // A band with no operator adds no condition but can still sort the results
                    // below.
                    if (criteria.Negligible.Operator != null)
                    {
                        AddIfNonNull(conditions, GetNegligible(criteria, parameterBindings));
                    }

                    var modelItemTable = GetSimpleTableReference(MdaiConstants.REF_T_MODELITEM,
                                                                 Model.GetEntity(MdaiConstants.ENTITY_RISK_INDEX_LIMITS));
                    // Ordering is added whether or not the band filters; the order rank sets where
                    // this column falls when several bands request ordering.
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(modelItemTable.QueryEntity.GetAttribute(MdaiConstants.ATTR_NEGLIGIBLE_UPPER_LIMIT), modelItemTable), criteria.Negligible.Ordering, criteria.Negligible.OrderRank);
                }
                // Low band: same steps as Negligible, on the low upper limit column.
                if (criteria.Low != null)
                {
                    if (criteria.Low.Operator != null)
                    {
                        AddIfNonNull(conditions, GetLow(criteria, parameterBindings));
                    }

                    var modelItemTable = GetSimpleTableReference(MdaiConstants.REF_T_MODELITEM,
                                                                 Model.GetEntity(MdaiConstants.ENTITY_RISK_INDEX_LIMITS));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(modelItemTable.QueryEntity.GetAttribute(MdaiConstants.ATTR_LOW_UPPER_LIMIT), modelItemTable), criteria.Low.Ordering, criteria.Low.OrderRank);
                }
                // Moderate band: same steps, on the moderate upper limit column.
                if (criteria.Moderate != null)
                {
                    if (criteria.Moderate.Operator != null)
                    {
                        AddIfNonNull(conditions, GetModerate(criteria, parameterBindings));
                    }

                    var modelItemTable = GetSimpleTableReference(MdaiConstants.REF_T_MODELITEM,
                                                                 Model.GetEntity(MdaiConstants.ENTITY_RISK_INDEX_LIMITS));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(modelItemTable.QueryEntity.GetAttribute(MdaiConstants.ATTR_MODERATE_UPPER_LIMIT), modelItemTable), criteria.Moderate.Ordering, criteria.Moderate.OrderRank);
                }
                // High band: same steps, on the high upper limit column.
                if (criteria.High != null)
                {
                    if (criteria.High.Operator != null)
                    {
                        AddIfNonNull(conditions, GetHigh(criteria, parameterBindings));
                    }

                    var modelItemTable = GetSimpleTableReference(MdaiConstants.REF_T_MODELITEM,
                                                                 Model.GetEntity(MdaiConstants.ENTITY_RISK_INDEX_LIMITS));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(modelItemTable.QueryEntity.GetAttribute(MdaiConstants.ATTR_HIGH_UPPER_LIMIT), modelItemTable), criteria.High.Ordering, criteria.High.OrderRank);
                }

                // The base call appends its own conditions and bindings after the band ones, and
                // its result is what this method returns.
                result = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

                // After the base has run, the model item table reference entry is replaced with a
                // new reference built from the risk index limits entity under the same reference
                // name.
                TableReferences[MdaiConstants.REF_T_MODELITEM] =
                    StarfishQueryFactory.CreateSimpleTableReference(
                        Model.GetEntity(MdaiConstants.ENTITY_RISK_INDEX_LIMITS), MdaiConstants.REF_T_MODELITEM);
                var entity = Model.GetEntity(MdaiConstants.ENTITY_RISK_INDEX_LIMITS);
                var modelItem = GetSimpleTableReference(MdaiConstants.REF_T_MODELITEM, entity);
                
                // Reports the base processor's outcome; the band steps above do not change it.
                return result;
            }
        }
        #endregion
    }
} // namespace Velroren.Production.Engineering.Model.StandardDomain
