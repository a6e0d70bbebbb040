/*
 * Maps relative-permeability-point model objects onto a Seabed data store table whose entity is
 * named by DataModelPropertyNames.CurrentObjType. It creates, looks up and deletes their
 * implementation objects, and turns typed query criteria into structured query conditions.
 * Instances come only from Create, and the constructor hooks the removal event so that the facade
 * accessor can veto a deletion. GetPartAndAttributeForProperty resolves property names to store
 * attributes. The nested QueryProcessor turns each criterion that is set into a predicate plus an
 * ordering, and appends bound values to a shared parameter list whose current count becomes each
 * new parameter's index. After its own criteria it hands the same criteria and lists to the base
 * processor.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;

    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
    using System.Diagnostics.CodeAnalysis;


    /// <summary>
    /// <b>RelativePermeabilityPointSeabedImplAccessor</b> is the implementation accessor for IImplRelativePermeabilityPoint
    /// mapped to the Seabed data store.
    /// </summary>
    [System.ComponentModel.Description("<b>RelativePermeabilityPointSeabedImplAccessor</b> is the implementation accessor for IImplRelativePermeabilityPoint mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public class RelativePermeabilityPointSeabedImplAccessor : ImplAccessor<IImplRelativePermeabilityPoint>,
                                                        IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region Constructors

        /// <summary>
        /// Private, so code outside the class gets instances through Create; every instance is
        /// wired to the removal handler before it is returned.
        /// </summary>
        private RelativePermeabilityPointSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            // Subscribing here makes the base accessor's ImplRemoving event run OnImplDeleting;
            // without it impls could be removed without the facade accessor's OnFacadeDeleting
            // check.
            ImplRemoving += OnImplDeleting;
        }

        #endregion

        #region AbstractActorImplStore methods

        /// <summary>
        /// Gets the model type.
        /// </summary>
        protected override StringDataModelType DataModelType => ms_WitsmlDataModelType;

        /// <summary>
        /// Lets other types in the assembly call the protected OnImplRemoving hook directly; the
        /// result is returned unchanged.
        /// </summary>
        internal bool ExposedOnImplRemoving(IImplRelativePermeabilityPoint implRemovingObj)
        {
            return OnImplRemoving(implRemovingObj);
        }

        /// <summary>
        /// Factory that stands in for the private constructor; it passes all three arguments
        /// straight through and keeps no reference to the new accessor.
        /// </summary>
        internal static RelativePermeabilityPointSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new RelativePermeabilityPointSeabedImplAccessor(dataSource, host, associationService);
        }

        /// <summary>
        /// Explicit interface member that forwards to the class's own GetImpl, so callers holding
        /// only the IImplModelItem view get the same lookup by durable id.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId)
        {
            return GetImpl(durableId);
        }

        /// <summary>
        /// Gets the portion, i.e. part and attribute, mapped from the given property of the Witsml object mirrored by this
        /// data store.
        /// </summary>
        /// <param name="propertyName">The property name.</param>
        /// <param name="partName">Name of the part.</param>
        /// <param name="attributeNames">Names of the attributes.</param>
        /// <returns>True if the indicated attribute(s) is/are mapped; False otherwise.</returns>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            // Each recognised property maps to no part (null) and to exactly one attribute of the
            // root record, and the attribute name need not match the property: "drainageFlag"
            // yields attribute "weightingFactor" and "name" yields "RelPermPointFluidModels".
            // Comparisons are exact and case-sensitive, so "WaterSaturation" would fall through to
            // the base mapping.
            if ("waterSaturation" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "waterSaturation" };
                return true;
            }
            if ("relativePermeabilityOil" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "relativePermeabilityOil" };
                return true;
            }
            if ("relativePermeabilityWater" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "relativePermeabilityWater" };
                return true;
            }
            if ("durableId" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "durableId" };
                return true;
            }
            if ("wettingFlag" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "wettingType" };
                return true;
            }
            if ("drainageFlag" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "weightingFactor" };
                return true;
            }
            if ("name" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "RelPermPointFluidModels" };
                return true;
            }
            if ("oilSaturation" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "capillaryPressureOil" };
                return true;
            }
            if ("gasSaturation" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "gasSaturation" };
                return true;
            }

            // Names not matched above are resolved by the base accessor, which sets both out
            // values and the return flag.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// Gets the table ref for a given part plus the expression for a given part.
        /// </summary>
        /// <param name="partName">Name of the part.</param>
        /// <param name="metaModel">A model of the data store's schema.</param>
        /// <param name="queryFactory">The query factory.</param>
        /// <param name="getSimpleTableReference"> A delegate to get a simple table reference based on table name and entity defn</param>
        /// <param name="tableReferences"> Key is alias name provided in the query. </param>
        /// <param name="parameterBindings">List of parameters to be bound to the query.</param>
        /// <param name="conditions">List of conditions that need to be appended to the query.</param>
        /// <param name="joins">List of joins that need to be appended to the query.</param>
        /// <param name="otherAttributes">Attributes not mapped are also returned as strings</param>
        /// <returns>
        /// table ref for a requested part and its corresponding expression.
        /// </returns>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            string[] attribNames;
            IEntityDefinition EntityDefn = metaModel.GetEntity(DataModelPropertyNames.CurrentObjType); // The FE table that forms the root of the query
            ISimpleTableReference table_reference = getSimpleTableReference(ImplAccessorHelpers.StartReference, EntityDefn);

            // Both branches produce an empty array, so this override reports no attribute names
            // whether or not a part is named, and it adds nothing to the conditions, joins,
            // parameter or attribute lists passed in.
            if (string.IsNullOrEmpty(partName))
            {
                attribNames = new string[] { };
            }
            else
            {
                attribNames = new string[] { };
            }
            return attribNames;
        }

        /// <summary>
        /// Forwards the interface's HasImpl to the class's own HasImpl for the same durable id.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }
        /// <summary>
        /// Handler for the base accessor's removal event. It resolves the facade and its accessor
        /// for the impl being removed. When a facade exists and OnFacadeDeleting returns false, the
        /// removal is cancelled through the event args; with no facade the removal goes ahead
        /// untouched.
        /// </summary>
        void OnImplDeleting(object s, ImplDeletingEventArgs<IImplRelativePermeabilityPoint> e)
        {
            var facade = this.Host.Admin.ToFacade<RelativePermeabilityPoint>(e.Impl);
            var acc = (Accessor<RelativePermeabilityPoint, IImplRelativePermeabilityPoint>)this.Host.Admin.GetFacadeAccessor(e.Impl);
            if (facade != null)
            {
                if (!acc.OnFacadeDeleting(facade))
                {
                    e.SetCancelled();
                }
            }
        }

        /// <summary>
        /// Builds an impl from the given initial values, sharing this accessor's cache and data
        /// source; unlike the overload below it neither registers the impl in ImplCache nor asks
        /// the host for a facade.
        /// </summary>
        protected override IImplRelativePermeabilityPoint MakeNewImpl(object[] initValuePairs)
        {
            return new RelativePermeabilityPointSeabedImpl(Cache, this, DataSource, initValuePairs);
        }

        /// <summary>
        /// Builds an impl around an existing root part, registers it in ImplCache and then asks the
        /// host for its facade, discarding the result, before returning the impl.
        /// </summary>
        protected override IImplRelativePermeabilityPoint MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            // The cast requires rootPart to implement IDictionaryObject as well; otherwise it
            // throws InvalidCastException.
            IImplRelativePermeabilityPoint ret = new RelativePermeabilityPointSeabedImpl(Cache, this, DataSource, (IDictionaryObject)rootPart);
            this.ImplCache.Register(ret);
            this.Host.Admin.ToFacade<RelativePermeabilityPoint>(ret);
            return ret;
        }

        /// <summary>
        /// Explicit interface member that forwards to the protected overload, so impls made through
        /// the IImplModelItem view are also registered and given a facade.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return this.MakeNewImpl(rootPart);
        }

        /// <summary>
        /// Each call creates a new QueryProcessor bound to the given schema model rather than
        /// reusing one.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        /// <summary>
        /// Deletes the specified item.
        /// </summary>
        /// <param name="impl">The instance.</param>
        /// <returns>
        /// True if deletion OK, otherwise false.
        /// </returns>
        public override bool DeleteImpl(IImplRelativePermeabilityPoint impl)
        {
            // The short-circuit order matters. An impl that is not IsGood is refused without
            // touching the store, and base.DeleteImpl runs only after the Seabed delete succeeds;
            // for example, if IsGood is true but Delete returns false, the method returns false
            // and the base deletion never happens. The cast requires the impl to be a
            // RelativePermeabilityPointSeabedImpl.
            return impl.IsGood && ((RelativePermeabilityPointSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }

        #endregion

        #region Multi-level property access methods

        /// <summary>
        /// Static and shared by all accessors of this class; it is built from the same
        /// CurrentObjType entity name that the query processor uses for every table lookup, and
        /// DataModelType returns it.
        /// </summary>
        private static StringDataModelType ms_WitsmlDataModelType = new StringDataModelType(DataModelPropertyNames.CurrentObjType);

        #endregion

        #region QueryProcessor

        /// <summary>
        /// OdbQueryProcessor extends the default base class to take care of optimized queries
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            public QueryProcessor(IModel metaModel)
                : base (metaModel)
            {
            }

            #region Abstract members of base class

            /// <summary>
            /// Returns the name of the root entity type to construct the query.
            /// </summary>
            protected override string RootEntityTypeName
            {
                // Same entity name as ms_WitsmlDataModelType, so queries are rooted at the table
                // this accessor maps.
                get { return DataModelPropertyNames.CurrentObjType; }
            }

            /// <summary>
            /// Returns an array containing the names of all of the data entity's concrete subtypes, if any.
            /// If the data entity type is not polymorphically derived, this method returns an empty array.
            /// </summary>
            /// <returns>
            /// A string array containing names of all concrete entity subtypes, or an empty array if none.
            /// </returns>
            protected override string[] GetConcreteSubtypeNames()
            {
                // Returns the shared static array, whose single element is the root entity itself,
                // so the root entity counts as its own only concrete subtype; changing the array's
                // contents would affect every processor.
                return ms_ConcreteSubtypeNames;
            }

            #endregion

            #region Other helper methods

            /// <summary>
            /// Gets the contraint clauses for the query criteria named DarcyCompletionModel
            /// </summary>
            /// <param name="criteria">The criteria object containing naming predicate(s)</param>
            /// <param name="parameterBindings">List of parameters to be bound to the query.</param>            
            /// <returns>IConditional</returns>
            protected IConditional GetDarcyCompletionModel(RelativePermeabilityPointAccessor.QueryCriteria criteria,
                                                      IList<IValueOperand> parameterBindings)
            {
                // Referenced models are compared through the integer durableId of their Seabed
                // root part. IS_NULL and IS_NOT_NULL need no parameter. Any other operator not
                // listed below, including a null Operator, falls through to return null, which
                // makes MakeQueryFromCriteria return false.
                IEntityDefinition rootEntity = Model.GetEntity(DataModelPropertyNames.CurrentObjType);
                ISimpleTableReference table_reference = GetSimpleTableReference(ImplAccessorHelpers.StartReference, rootEntity);
                IModel model = Model;
                if (criteria.DarcyCompletionModel.Operator == PredicateOperator.IS_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute("DarcyCompletionModel"), table_reference), PredicateOperator.IS_NULL);
                }
                if (criteria.DarcyCompletionModel.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute("DarcyCompletionModel"), table_reference), PredicateOperator.IS_NOT_NULL);
                }
                else if (criteria.DarcyCompletionModel.Operator == PredicateOperator.EQUAL_TO)
                {
                    // The parameter index is the binding list's current count and the value is
                    // appended right after, which keeps index and list position aligned: with two
                    // bindings already present the operand gets index 2 and the durable id lands
                    // at position 2.
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute("DarcyCompletionModel"), table_reference), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, CommonNames.PathNameLeaf, (Int16)0));
                    // The singleton facade is converted to its Seabed impl, its root part is read
                    // with DoNotCreate, and the root part's durableId integer is bound as the
                    // value.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<DarcyCompletionModelSeabedImpl>(criteria.DarcyCompletionModel.SingletonConstraintValue).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("durableId"))));
                    return predicate;
                }
                else if (criteria.DarcyCompletionModel.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute("DarcyCompletionModel"), table_reference), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, CommonNames.PathNameLeaf, (Int16)0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<DarcyCompletionModelSeabedImpl>(criteria.DarcyCompletionModel.SingletonConstraintValue).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("durableId"))));
                    return predicate;
                }
                else if (criteria.DarcyCompletionModel.Operator == PredicateOperator.IN)
                {
                    // A single parameter operand carries the whole set. When SetConstraintValues
                    // is present, every element's durableId is collected into an int array bound
                    // as one value; for example, three models give an array of length 3. Otherwise
                    // only the singleton's id is bound.
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute("DarcyCompletionModel"), table_reference), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, CommonNames.PathNameLeaf, (Int16)0));
                    if (criteria.DarcyCompletionModel.SetConstraintValues != null)
                    {
                        // The set is indexed through a cast to IList<DarcyCompletionModel>, so the
                        // collection must implement that interface or the cast throws.
                        int[] strValue = new int[criteria.DarcyCompletionModel.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.DarcyCompletionModel.SetConstraintValues.Count; i++)
                            strValue[i] = ToImpl<DarcyCompletionModelSeabedImpl>
                                (((IList<DarcyCompletionModel>)criteria.DarcyCompletionModel.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("durableId");
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(strValue)));
                    }
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<DarcyCompletionModelSeabedImpl>(criteria.DarcyCompletionModel.SingletonConstraintValue).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("durableId"))));
                    return predicate;
                }
                else if (criteria.DarcyCompletionModel.Operator == PredicateOperator.NOT_IN)
                {
                    // Mirrors the IN branch with the negated operator: either the array of durable
                    // ids or the single id is bound at the index taken from the binding count.
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute("DarcyCompletionModel"), table_reference), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, CommonNames.PathNameLeaf, (Int16)0));
                    if (criteria.DarcyCompletionModel.SetConstraintValues != null)
                    {
                        int[] strValue = new int[criteria.DarcyCompletionModel.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.DarcyCompletionModel.SetConstraintValues.Count; i++)
                            strValue[i] = ToImpl<DarcyCompletionModelSeabedImpl>
                                (((IList<DarcyCompletionModel>)criteria.DarcyCompletionModel.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("durableId");
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(strValue)));
                    }
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<DarcyCompletionModelSeabedImpl>(criteria.DarcyCompletionModel.SingletonConstraintValue).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("durableId"))));
                    return predicate;
                }

                return null;
            }

            /// <summary>
            /// Gets the contraint clauses for the query criteria named RelativePermeabilityOil
            /// </summary>
            /// <param name="criteria">The criteria object containing naming predicate(s)</param>
            /// <param name="parameterBindings">List of parameters to be bound to the query.</param>            
            /// <returns>IConditional</returns>
            protected IConditional GetRelativePermeabilityOil(RelativePermeabilityPointAccessor.QueryCriteria criteria,
                                                      IList<IValueOperand> parameterBindings)
            {
                // IS_NULL and IS_NOT_NULL give a unary predicate with no binding. BETWEEN and
                // NOT_BETWEEN return null, so such a criterion produces no condition. Every other
                // operator gives a binary predicate with a DOUBLE parameter whose index is the
                // current binding count.
                IConditional retCond = null;
                ISimpleTableReference tableRef = GetSimpleTableReference(ImplAccessorHelpers.StartReference, Model.GetEntity(DataModelPropertyNames.CurrentObjType));
                if (criteria.RelativePermeabilityOil.Operator == PredicateOperator.IS_NULL || criteria.RelativePermeabilityOil.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    retCond = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("relativePermeabilityOil"), tableRef), criteria.RelativePermeabilityOil.Operator);
                    return retCond;
                }
                else if (criteria.RelativePermeabilityOil.Operator == PredicateOperator.BETWEEN
                         || criteria.RelativePermeabilityOil.Operator == PredicateOperator.NOT_BETWEEN)
                {
                    return retCond;
                }

                retCond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("relativePermeabilityOil"), tableRef), criteria.RelativePermeabilityOil.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, CommonNames.PathNameLeaf));
                // A value set is bound as one double array, and the cast requires it to be a
                // double[]; otherwise the single value is bound.
                if (criteria.RelativePermeabilityOil.SetConstraintValues != null)
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.RelativePermeabilityOil.SetConstraintValues)));
                else
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.RelativePermeabilityOil.SingletonConstraintValue)));

                return retCond;
            }

            /// <summary>
            /// Gets the contraint clauses for the query criteria named RelativePermeabilityWater
            /// </summary>
            /// <param name="criteria">The criteria object containing naming predicate(s)</param>
            /// <param name="parameterBindings">List of parameters to be bound to the query.</param>            
            /// <returns>IConditional</returns>
            protected IConditional GetRelativePermeabilityWater(RelativePermeabilityPointAccessor.QueryCriteria criteria,
                                                      IList<IValueOperand> parameterBindings)
            {
                // Same scheme as the oil permeability method applied to the
                // relativePermeabilityWater attribute: unary predicate for the null checks, null
                // for the between operators, otherwise a DOUBLE parameter bound at the current
                // count.
                IConditional retCond = null;
                ISimpleTableReference tableRef = GetSimpleTableReference(ImplAccessorHelpers.StartReference, Model.GetEntity(DataModelPropertyNames.CurrentObjType));
                if (criteria.RelativePermeabilityWater.Operator == PredicateOperator.IS_NULL || criteria.RelativePermeabilityWater.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    retCond = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("relativePermeabilityWater"), tableRef), criteria.RelativePermeabilityWater.Operator);
                    return retCond;
                }
                else if (criteria.RelativePermeabilityWater.Operator == PredicateOperator.BETWEEN
                         || criteria.RelativePermeabilityWater.Operator == PredicateOperator.NOT_BETWEEN)
                {
                    return retCond;
                }

                retCond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("relativePermeabilityWater"), tableRef), criteria.RelativePermeabilityWater.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, CommonNames.PathNameLeaf));
                if (criteria.RelativePermeabilityWater.SetConstraintValues != null)
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.RelativePermeabilityWater.SetConstraintValues)));
                else
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.RelativePermeabilityWater.SingletonConstraintValue)));

                return retCond;
            }

            /// <summary>
            /// Gets the contraint clauses for the query criteria named WaterSaturation
            /// </summary>
            /// <param name="criteria">The criteria object containing naming predicate(s)</param>
            /// <param name="parameterBindings">List of parameters to be bound to the query.</param>            
            /// <returns>IConditional</returns>
            protected IConditional GetWaterSaturation(RelativePermeabilityPointAccessor.QueryCriteria criteria,
                                                      IList<IValueOperand> parameterBindings)
            {
                // Same scheme again for waterSaturation; the value bound here takes the next
                // index, so bindings stay in the order the criteria are processed.
                IConditional retCond = null;
                ISimpleTableReference tableRef = GetSimpleTableReference(ImplAccessorHelpers.StartReference, Model.GetEntity(DataModelPropertyNames.CurrentObjType));
                if (criteria.WaterSaturation.Operator == PredicateOperator.IS_NULL || criteria.WaterSaturation.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    retCond = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("waterSaturation"), tableRef), criteria.WaterSaturation.Operator);
                    return retCond;
                }
                else if (criteria.WaterSaturation.Operator == PredicateOperator.BETWEEN
                         || criteria.WaterSaturation.Operator == PredicateOperator.NOT_BETWEEN)
                {
                    return retCond;
                }

                retCond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("waterSaturation"), tableRef), criteria.WaterSaturation.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, CommonNames.PathNameLeaf));
                if (criteria.WaterSaturation.SetConstraintValues != null)
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.WaterSaturation.SetConstraintValues)));
                else
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.WaterSaturation.SingletonConstraintValue)));

                return retCond;
            }

            /// <summary>
            /// Gets the attribute references for the primary keys associated with this query processor class
            /// </summary>
            /// <returns>
            /// array of IOperand
            /// </returns>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                // The primary key is the single durableId attribute of the root entity, read
                // through the start table reference.
                IEntityDefinition rootEntity = Model.GetEntity(DataModelPropertyNames.CurrentObjType);
                IOperand id = StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute("durableId"), GetSimpleTableReference(ImplAccessorHelpers.StartReference, rootEntity));
                return new IOperand[] { id };
            }

            /// <summary>
            /// Translate the query criteria into structured query model and add it to list of conditions.
            /// </summary>
            /// <param name="xcriteria">The general criteria object containing naming predicate(s)</param>
            /// <param name="conditions">List of conditions that need to be appended to the query.</param>
            /// <param name="parameterBindings">List of parameters to be bound to the query.</param>
            /// <returns>Boolean indicating if the query contained supported criteria</returns>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions,
                IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
                // The cast throws if the criteria object is not this accessor's QueryCriteria
                // type.
                RelativePermeabilityPointAccessor.QueryCriteria criteria = (RelativePermeabilityPointAccessor.QueryCriteria)xcriteria;
                bool isQueryOk = true;
                
                    // Criteria are handled in a fixed order: water saturation, oil permeability,
                    // water permeability, Darcy model, then the base processor. Parameter indices
                    // follow that order because each index is the binding count at the time. A
                    // numeric criterion whose Operator is null adds no condition and contributes
                    // only its ordering.
                    if (criteria.WaterSaturation != null)
                    {
                        if (criteria.WaterSaturation.Operator != null)
                        {
                            AddIfNonNull(conditions, GetWaterSaturation(criteria, parameterBindings));
                        }

                        ISimpleTableReference countTblRef = GetSimpleTableReference(ImplAccessorHelpers.StartReference, Model.GetEntity(DataModelPropertyNames.CurrentObjType));
                        // The ordering is registered whenever the criterion object exists, with
                        // its Ordering and OrderRank, independent of whether a condition was
                        // added.
                        AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(countTblRef.QueryEntity.GetAttribute("waterSaturation"), countTblRef), criteria.WaterSaturation.Ordering, criteria.WaterSaturation.OrderRank);
                    }
                    if (criteria.RelativePermeabilityOil != null)
                    {
                        if (criteria.RelativePermeabilityOil.Operator != null)
                        {
                            AddIfNonNull(conditions, GetRelativePermeabilityOil(criteria, parameterBindings));
                        }

                        ISimpleTableReference countTblRef = GetSimpleTableReference(ImplAccessorHelpers.StartReference, Model.GetEntity(DataModelPropertyNames.CurrentObjType));
                        AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(countTblRef.QueryEntity.GetAttribute("relativePermeabilityOil"), countTblRef), criteria.RelativePermeabilityOil.Ordering, criteria.RelativePermeabilityOil.OrderRank);
                    }
                    if (criteria.RelativePermeabilityWater != null)
                    {
                        if (criteria.RelativePermeabilityWater.Operator != null)
                        {
                            AddIfNonNull(conditions, GetRelativePermeabilityWater(criteria, parameterBindings));
                        }

                        ISimpleTableReference countTblRef = GetSimpleTableReference(ImplAccessorHelpers.StartReference, Model.GetEntity(DataModelPropertyNames.CurrentObjType));
                        AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(countTblRef.QueryEntity.GetAttribute("relativePermeabilityWater"), countTblRef), criteria.RelativePermeabilityWater.Ordering, criteria.RelativePermeabilityWater.OrderRank);
                    }
                    if (criteria.DarcyCompletionModel != null)
                    {
                        // Unlike the numeric criteria, this one is evaluated whatever its Operator
                        // is. A null condition makes the whole method return false at once, so the
                        // base processing never runs and any conditions and bindings already added
                        // stay in the lists.
                        IConditional cond = GetDarcyCompletionModel(criteria, parameterBindings);
                        if (cond != null)
                        {
                            AddIfNonNull(conditions, cond);
                        }
                        else
                            return false;

                        // Any ordering other than None on this criterion throws
                        // NotImplementedException, after its condition has already been added.
                        if (criteria.DarcyCompletionModel.Ordering != Ordering.None)
                            throw new System.NotImplementedException();
                    }

                    // The base processor appends its conditions and bindings after the ones added
                    // here, and its result replaces isQueryOk's initial true as the return value.
                    isQueryOk = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
                    // After the base processing, the TableReferences entry under the start
                    // reference key is replaced by a new simple table reference to the root
                    // entity.
                    TableReferences[ImplAccessorHelpers.StartReference] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(DataModelPropertyNames.CurrentObjType), ImplAccessorHelpers.StartReference);
                    IEntityDefinition EntityDefn = Model.GetEntity(DataModelPropertyNames.CurrentObjType);
                    ISimpleTableReference tblRef = GetSimpleTableReference(ImplAccessorHelpers.StartReference, EntityDefn);
                return isQueryOk;
            }

            #endregion

            #region Data members

            /// <summary>
            /// One element, the root entity name, returned by GetConcreteSubtypeNames.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = { DataModelPropertyNames.CurrentObjType };

            #endregion
        }

        #endregion
    }
}
