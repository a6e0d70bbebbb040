namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

    /// <summary>
    /// <b>DeWaardCorrosionModelSeabedImplAccessor</b> is the implementation accessor for IImplDeWaardCorrosionModel mapped to the Seabed data store.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Description("<b>DeWaardCorrosionModelSeabedImplAccessor</b> is the implementation accessor for IImplDeWaardCorrosionModel mapped to the Seabed data store.")]
    public class DeWaardCorrosionModelSeabedImplAccessor : ImplAccessor<IImplDeWaardCorrosionModel>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region class member variables

        private static StringDataModelType DataModelTypeValue = new StringDataModelType("DeWaardCorrosionModel");

        #endregion class member variables

        #region constructor / destructor

        private DeWaardCorrosionModelSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            this.ImplRemoving += this.HandleImplRemoving;
        } // end-of-constructor [2]

        #endregion constructor / destructor

        #region properties

        /// <summary>
        /// Gets the serialized "DataModelType" of this data object class.
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            get { return DataModelTypeValue; }
        } // end-of-property DataModelType

        #endregion properties

        #region methods related to events and delegates

        internal bool OnImplRemoving_internalAccess(IImplDeWaardCorrosionModel impl)
        {
            return OnImplRemoving(impl);
        } // end-of-method OnImplRemoving_internalAccess

        #endregion methods related to events and delegates

        #region other internal methods

        internal static DeWaardCorrosionModelSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new DeWaardCorrosionModelSeabedImplAccessor(dataSource, host, associationService);
        } // end-of-method CreateImplAccessor

        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId)
        {
            return this.GetImpl(durableId);
        } // end-of-method IAbstractEntityImplAccessor<IImplModelItem>.GetImpl

        #endregion other internal methods

        #region methods related to associations between entities

        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            if (propertyName == "Efficiency")
            {
                partName = null;
                attributeNames = new string[] { "Efficiency" };
                return true;
            }

            if (propertyName == "CalculatePH")
            {
                partName = null;
                attributeNames = new string[] { "CalculatePH" };
                return true;
            }

            if (propertyName == "PHValue")
            {
                partName = null;
                attributeNames = new string[] { "PHValue" };
                return true;
            }

            if (propertyName == "id")
            {
                partName = null;
                attributeNames = new string[] { "id" };
                return true;
            }

            if (propertyName == "Model")
            {
                partName = null;
                attributeNames = new string[] { "Model" };
                return true;
            }

            if (propertyName == "CorrosionModelSettings")
            {
                partName = null;
                attributeNames = new string[] { "CorrosionModelSettings" };
                return true;
            }

            if (propertyName == "CheckValveIntegration")
            {
                partName = null;
                attributeNames = new string[] { "CheckValveIntegration" };
                return true;
            }

            if (propertyName == "DomainObjectState")
            {
                partName = null;
                attributeNames = new string[] { "DomainObjectState" };
                return true;
            }

            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        } // end-of-method GetPartAndAttributeForProperty

        /// <summary>
        /// Gets a collection of data selection conditions and parameter bindings that are specific to the requested part set.
        /// </summary>
        /// <param name="partName">The name of a part set from which data is to be retrieved.</param>
        /// <param name="tableReferences">Collection of table references. Expect this to be empty in the current usage.</param>
        /// <param name="parameterBindings">List for adding data value operand(s) for condition parameter placeholder(s).</param>
        /// <param name="joins">List for returning join table references.</param>
        /// <param name="otherAttributes">List for returning names of attributes that are neither primary nor secondary key attributes.</param>
        /// <returns>Array of data selection condition strings.</returns>
        protected override string[] GetPartConditionsAndParameters(
            string partName,
            IModel metaModel,
            IStructuredQueryFactory queryFactory,
            GetSimpleTableReference getSimpleTableReference,
            IDictionary<string, ISimpleTableReference> tableReferences,
            IList<IValueOperand> parameterBindings,
            IList<IConditional> conditions,
            IList<IJoinedTableReference> joins,
            IList<string> otherAttributes)
        {
            var def = metaModel.GetEntity("DeWaardCorrosionModel");
            var tableRef = getSimpleTableReference("0", def);

            bool partNameValid = !String.IsNullOrEmpty(partName);

            return new string[0];
        } // end-of-method GetPartConditionsAndParameters

        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId)
        {
            return this.HasImpl(durableId);
        } // end-of-method IAbstractEntityImplAccessor<IImplModelItem>.HasImpl

        private void HandleImplRemoving(object sender, ImplDeletingEventArgs<IImplDeWaardCorrosionModel> eventArgs)
        {
            DeWaardCorrosionModel facade = this.Host.Admin.ToFacade<DeWaardCorrosionModel>(eventArgs.Impl);
            var facadeAccessor = ((Accessor<DeWaardCorrosionModel, IImplDeWaardCorrosionModel>)this.Host.Admin.GetFacadeAccessor(eventArgs.Impl));
            if ((facade != null) && !facadeAccessor.OnFacadeDeleting(facade))
            {
                eventArgs.SetCancelled();
            } // end-of-if
        } // end-of-method HandleImplRemoving
               
        /// <summary>
        /// Creates an implementation object that is backed by the Seabed data store.
        /// </summary>
        /// <param name="initValuePairs">Array of attribute name-value pairs for explicitly specifying initial values of attributes.</param>
        /// <returns>The implementation object.</returns>
        protected override IImplDeWaardCorrosionModel MakeNewImpl(object[] initValuePairs)
        {
            return new DeWaardCorrosionModelSeabedImpl(this.Cache, this, this.DataSource, initValuePairs);
        } // end-of-method MakeNewImpl(object[])

        /// <summary>
        /// Creates an implementation object, that is eventually registered with <b>ImplCache</b>, from an existing root part set of a data object.
        /// </summary>
        /// <param name="rootPart">The root part set from which the implementation object's attribute values are to be initialized.</param>
        /// <returns>The newly created implementation object.</returns>
        /// <remarks>
        /// A root part set is the part set that is itself not a part of another data object. For "Production.Studio"
        /// sub-model as an example, a unit system data object (<b>UnitSystemDataObject</b>) is a root data object
        /// while its owned data objects (<b>ResourcesDataObject</b>, <b>AvailableUnitsDataObject</b>, <b>UnitPresetDataObject</b>, .....)
        /// are not root data objects, and neither are the part sets owned by them.
        /// </remarks>
        protected override IImplDeWaardCorrosionModel MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            IImplDeWaardCorrosionModel impl = new DeWaardCorrosionModelSeabedImpl(
                this.Cache,
                this,
                this.DataSource,
                (IDictionaryObject)rootPart);

            this.ImplCache.Register(impl);

            this.Host.Admin.ToFacade<DeWaardCorrosionModel>(impl);

            return impl;
        } // end-of-method MakeNewImpl(IDictionaryObjectEx)

        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        } // end-of-method IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl

        /// <summary>
        /// Create an entity query processor instance.
        /// </summary>
        /// <param name="metaModel">The entity model.</param>
        /// <returns>The entity query processor instance.</returns>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        } // end-of-method MakeQueryProcessor

        /// <summary>
        /// Deletes the data object from the Seabed data store and releases the in-memory reference to this data object.<br />
        /// Any call to any method/property on a facade pointing to the same now-obsolete data object should throw a "data object deleted exception".
        /// </summary>
        /// <param name="impl">The implementation instance to be deleted.</param>
        /// <returns>"true" on success; "false" otherwise.</returns>
        public override bool DeleteImpl(IImplDeWaardCorrosionModel impl)
        {
            return impl.IsGood && ((DeWaardCorrosionModelSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        } // end-of-method DeleteImpl

        #endregion methods related to associations between entities

        #region query processors

        /// <summary>
        /// Class <b>QueryProcessor</b> implements the query processor for the Seabed implementation accessor <b>DeWaardCorrosionModelSeabedImplAccessor</b>.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// In-memory cache of subtype names for the current entity/data-object type.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new string[] { "DeWaardCorrosionModel" };

            /// <summary>
            /// Initialize a new instance of <b>QueryProcessor</b> with a given model.
            /// </summary>
            /// <param name="metaModel">The entity model.</param>
            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
                // nothing to add
            } // end-of-constructor [1]

            /// <summary>
            /// Gets the entity or data-object type name of the root in the subtype hierarchy.
            /// </summary>
            protected override string RootEntityTypeName
            {
                get { return "DeWaardCorrosionModel"; }
            } // end-of-property RootEntityTypeName

            /// <summary>
            /// Gets an array of entity or data-object type names for all concrete subtypes of the entity/data-object type for which the current instances of
            /// this class are responsible.
            /// </summary>
            /// <returns>An array of names.</returns>
            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            } // end-of-method GetConcreteSubtypeNames

            /// <summary>
            /// Method for GetCalculatePH condition generation
            /// </summary>
            /// <param name="criteria">The query criteria object.</param>
            /// <param name="parameterBindings">The list of parameter bindings for the condition.</param>
            /// <returns>The query conditional</returns>
            protected IConditional GetCalculatePH(DeWaardCorrosionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                var tableRef = GetSimpleTableReference("0", Model.GetEntity("DeWaardCorrosionModel"));

                if (PredicateOperator.IS_NULL == criteria.CalculatePH.Operator || PredicateOperator.IS_NOT_NULL == criteria.CalculatePH.Operator)
                {
                    condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("CalculatePH"), tableRef), criteria.CalculatePH.Operator);
                    return condition;
                }

                if (PredicateOperator.BETWEEN != criteria.CalculatePH.Operator && PredicateOperator.NOT_BETWEEN != criteria.CalculatePH.Operator)
                {
                    condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("CalculatePH"), tableRef), criteria.CalculatePH.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "dataValue1"));
                    if (null != criteria.CalculatePH.SetConstraintValues)
                    {
                        int[] values = new int[criteria.CalculatePH.SetConstraintValues.Count];
                        List<bool> incomingValues = (List<bool>)criteria.CalculatePH.SetConstraintValues;
                        for (int i = 0; i < criteria.CalculatePH.SetConstraintValues.Count; i++)
                        {
                            values[i] = DeWaardCorrosionModelSeabedImpl.ConvertToInt32Internal(incomingValues[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(DeWaardCorrosionModelSeabedImpl.ConvertToInt32Internal(criteria.CalculatePH.SingletonConstraintValue))));
                    }

                    return condition;
                    }

                return condition;
            } // end-of-method GetCalculatePH

            /// <summary>
            /// Method for GetEfficiency condition generation
            /// </summary>
            /// <param name="criteria">The query criteria object.</param>
            /// <param name="parameterBindings">The list of parameter bindings for the condition.</param>
            /// <returns>The query conditional</returns>
            protected IConditional GetEfficiency(DeWaardCorrosionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                var tableRef = GetSimpleTableReference("0", Model.GetEntity("DeWaardCorrosionModel"));

                if (PredicateOperator.IS_NULL == criteria.Efficiency.Operator || PredicateOperator.IS_NOT_NULL == criteria.Efficiency.Operator)
                {
                    condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("Efficiency"), tableRef), criteria.Efficiency.Operator);
                    return condition;
                }

                if (PredicateOperator.BETWEEN != criteria.Efficiency.Operator && PredicateOperator.NOT_BETWEEN != criteria.Efficiency.Operator)
                {
                    condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("Efficiency"), tableRef), criteria.Efficiency.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "data_0"));
                    if (null != criteria.Efficiency.SetConstraintValues)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.Efficiency.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Efficiency.SingletonConstraintValue)));
                    }

                    return condition;
                    }

                return condition;
            } // end-of-method GetEfficiency

            /// <summary>
            /// Method for GetPHValue condition generation
            /// </summary>
            /// <param name="criteria">The query criteria object.</param>
            /// <param name="parameterBindings">The list of parameter bindings for the condition.</param>
            /// <returns>The query conditional</returns>
            protected IConditional GetPHValue(DeWaardCorrosionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                var tableRef = GetSimpleTableReference("0", Model.GetEntity("DeWaardCorrosionModel"));

                if (PredicateOperator.IS_NULL == criteria.PHValue.Operator || PredicateOperator.IS_NOT_NULL == criteria.PHValue.Operator)
                {
                    condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("PHValue"), tableRef), criteria.PHValue.Operator);
                    return condition;
                }

                if (PredicateOperator.BETWEEN != criteria.PHValue.Operator && PredicateOperator.NOT_BETWEEN != criteria.PHValue.Operator)
                {
                    condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("PHValue"), tableRef), criteria.PHValue.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "data_0"));
                    if (null != criteria.PHValue.SetConstraintValues)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.PHValue.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.PHValue.SingletonConstraintValue)));
                    }

                    return condition;
                    }

                return condition;
            } // end-of-method GetPHValue

            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition entityDef = Model.GetEntity("DeWaardCorrosionModel");
                return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(entityDef.GetAttribute("id"), GetSimpleTableReference("0", entityDef)) };
            } // end-of-method GetPrimaryKeyAttributes

            /// <summary>
            /// Make query constraints from a criteria object.
            /// </summary>
            /// <param name="criteriaBase">The query criteria object.</param>
            /// <param name="conditions">The list of constraints to be used to execute a query on Seabed.</param>
            /// <param name="parameterBindings">The list of parameter bindings for the conditions.</param>
            /// <returns>"true" if successful; "false" otherwise.</returns>
            /// <remarks>
            /// Derived classes should override this method to provide implementation targeting specific entity/data-object types.
            /// Requirement on implementations:
            /// <list type="bullet">
            /// <item>"this.TableReferences" must have a value for a key for the root entity or data-object name.</item>
            /// <item>"conditions" can have one or more elements, representing conditions involving the corresponding attributes within a query criteria element.</item>
            /// <item>"parameterBindings" must have a value for each constraint operand element added to conditions.</item>
            /// <item>"parameterBindings" can have more values than may be in conditions since the condition does not account for attributes held as children, for example.</item>
            /// </list>
            /// </remarks>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria criteriaBase, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
                var criteria = (DeWaardCorrosionModelAccessor.QueryCriteria)criteriaBase;
                bool isQueryValid = true;

                    if (null != criteria.Efficiency)
                    {
                        if (null != criteria.Efficiency.Operator)
                        {
                            AddIfNonNull(conditions, this.GetEfficiency(criteria, parameterBindings));
                        }

                        var tableRef0 = GetSimpleTableReference("0", Model.GetEntity("DeWaardCorrosionModel"));
                        AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef0.QueryEntity.GetAttribute("Efficiency"), tableRef0), criteria.Efficiency.Ordering, criteria.Efficiency.OrderRank);
                    } // end-of-if

                        if (null != criteria.CalculatePH)
                        {
                            if (null != criteria.CalculatePH.Operator)
                            {
                                AddIfNonNull(conditions, this.GetCalculatePH(criteria, parameterBindings));
                            }

                            var tableRef1 = GetSimpleTableReference("0", Model.GetEntity("DeWaardCorrosionModel"));
                            AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef1.QueryEntity.GetAttribute("CalculatePH"), tableRef1), criteria.CalculatePH.Ordering, criteria.CalculatePH.OrderRank);
                        } // end-of-if

                        if (null != criteria.PHValue)
                        {
                            if (null != criteria.PHValue.Operator)
                            {
                                AddIfNonNull(conditions, this.GetPHValue(criteria, parameterBindings));
                            }

                            var tableRef2 = GetSimpleTableReference("0", Model.GetEntity("DeWaardCorrosionModel"));
                            AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef2.QueryEntity.GetAttribute("PHValue"), tableRef2), criteria.PHValue.Ordering, criteria.PHValue.OrderRank);
                        } // end-of-if
                        isQueryValid = base.MakeQueryFromCriteria(criteria, conditions, parameterBindings);

                TableReferences["0"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("DeWaardCorrosionModel"), "0");
                var entityDef = Model.GetEntity("DeWaardCorrosionModel");                var tableRef = GetSimpleTableReference("0", entityDef);
                // do nothing else
                return isQueryValid;
            } // end-of-method MakeQueryFromCriteria
        } // end-of-nested-class DeWaardCorrosionModelSeabedImplAccessor.QueryProcessor

        #endregion query processors
    } // end-of-class DeWaardCorrosionModelSeabedImplAccessor

} // end-of-namespace Velroren.Production.Engineering.Model.StandardDomain
