using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>ThreePhaseSeparatorSeabedImplAccessor</b> is the implementation accessor for IImplThreePhaseSeparator mapped to 
    /// the Seabed data store.
    /// </summary>
    [Description("<b>ThreePhaseSeparatorSeabedImplAccessor</b> is the implementation accessor for IImplThreePhaseSeparator " +
        "mapped to the Seabed data store."),
    ExcludeFromCodeCoverage]
    public class ThreePhaseSeparatorSeabedImplAccessor : ImplAccessor<IImplThreePhaseSeparator>, IAbstractEntityImplAccessor<IImplEquipment>, 
        IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {

        #region Construction
        private ThreePhaseSeparatorSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            ImplRemoving += (sender, e) =>
            {
                ThreePhaseSeparator facade = Host.Admin.ToFacade<ThreePhaseSeparator>(e.Impl);
                Accessor<ThreePhaseSeparator, IImplThreePhaseSeparator> facadeAccessor = (Accessor<ThreePhaseSeparator, IImplThreePhaseSeparator>)Host.Admin.GetFacadeAccessor(e.Impl);
                if (facade != null && !facadeAccessor.OnFacadeDeleting(facade))
                {
                    e.SetCancelled();
                }
            };

        }
        #endregion

        #region Properties
        /// <summary>
        /// The data model type used by the DictionaryCache.
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            get { return ourDataModelType; }
        }

        #endregion

        #region Methods
        internal bool ExactOnImplRemoving(IImplThreePhaseSeparator impl)
        {
            return OnImplRemoving(impl);
        }

        internal new static ThreePhaseSeparatorSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new ThreePhaseSeparatorSeabedImplAccessor(dataSource, host, associationService);
        }

        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }

        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }

        IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }
        /// <summary>
        /// Registers the Star schema attributes associated with the Impl's properties.
        /// </summary>
        /// <param name="propertyName">A property name.</param>
        /// <param name="partName">Receives the name of the associated part.</param>
        /// <param name="attributeNames">Receives the corresponding Star attribute names.</param>
        /// <returns>A value indicating whether the property name was recognized.</returns>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            if ("GasOilEfficiency" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "GasOilEfficiency" };
                return true;
            }
            else if ("WaterOilEfficiency" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "WaterOilEfficiency" };
                return true;
            }
            else if ("Pressure" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "PressureBar" };
                return true;
            }
            else if ("ProductFluid" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "ProductFluidType" };
                return true;
            }
            else if ("ProductPurpose" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "BLKOIL_PRODUCT_PURPOSE" };
                return true;
            }
            else if ("InterfaceLevelReference" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "InterfaceLevelReferenceType" };
                return true;
            }
            else if ("DesignWaterOutflow" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "DesignWaterOutflow" };
                return true;
            }
            else if ("BLKMU_VALVE_TYPE" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "TERM_PRODUCTION_PURPOSE" };
                return true;
            }
            else if ("HasWaterRemoval" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "HasWaterRemoval" };
                return true;
            }
            else if ("HasProcessEquip" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "HasProcessEquip" };
                return true;
            }
            else if ("HasProcessPressureEquip" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "HasProcessPressureEquip" };
                return true;
            }
            else if ("HasProcessTemperatureEquip" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "HasProcessTemperatureEquip" };
                return true;
            }
            else if ("HasProcessLevelEquip" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "HasProcessLevelEquip" };
                return true;
            }
            else if ("HasProcessFlowEquip" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "HasProcessFlowEquip" };
                return true;
            }
            else if ("HasProcessChemicalInjectionEquip" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "HasProcessChemicalInjectionEquip" };
                return true;
            }
            else
            {
                return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
            }
        }

        /// <summary>
        /// Gets the conditions and corresponding parameter bindings applying to a Star schema table portion of this impl's data.
        /// </summary>
        /// <param name="partName">The table name (table must be a Star schema fact table).</param>
        /// <param name="metaModel">The metamodel of the database represented in Star schema.</param>
        /// <param name="queryFactory">The factory to use in creating components of the query expression.</param>
        /// <param name="getSimpleTableReference">A function for getting simple table references.</param>
        /// <param name="tableReferences">Provides access to column names for table elements given their table references..</param>
        /// <param name="parameterBindings">A collection to contain the parameter bindings associated with the query expression.</param>
        /// <param name="conditions">A collection to contain the conditions ANDed together in the query expression.</param>
        /// <param name="joins">A collection to contain the named joins involved in the query</param>
        /// <param name="otherAttributes">A collection to contain other attributes to include in the SELECT clause but not otherwise involved in the query.</param>
        /// <returns>An empty array; no conditions are required for this table.</returns>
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
            IEntityDefinition ed = metaModel.GetEntity("ThreePhaseSeparator");
            ISimpleTableReference str = getSimpleTableReference("ThreePhaseSeparator", ed);
            return new string[] {};
        }

        #region Supporting Properties for Queryability through Private Properties

        /// <summary>
        /// This is a shared method that returns true if the associated Firestorm type (e.g. Workflow) exists, otherwise false.
        /// </summary>
        /// <param name="id">The DurableId of the object being tested.</param>
        /// <returns>bool.</returns>
        bool IAbstractEntityImplAccessor<IImplEquipment>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }

        bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }

        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }

        #endregion

        #region Operations
        /// <summary>
        /// Constructs a new IDictionaryObjectEx to be used to construct new Impls. If the IDictionaryObject must be of a 
        /// specialized type, derived types can override this method. Concrete Entity types should override this method 
        /// with one that returns a new {Entity}ImplEx() of the corresponding type.
        /// </summary>
        /// <param name="rootPart">Returns the IDictionaryObjectEx instance allocated by this method.</param>
        /// <returns>An IImpl instance.</returns>
        protected override IImplThreePhaseSeparator MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            IImplThreePhaseSeparator impl = new ThreePhaseSeparatorSeabedImpl(
                Cache, this, DataSource, (DataObject)rootPart);

            ImplCache.Register(impl);

            // Make the Facade that is tied to this Impl
            Host.Admin.ToFacade<ThreePhaseSeparator>(impl);

            return impl;
        }

        IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        /// <summary>
        /// Constructs a new IDictionaryObjectEx to be used to construct new Impls. If the IDictionaryObject must be of a 
        /// specialized type, derived types can override this method. Concrete Entity types should override this method 
        /// with one that returns a new {Entity}ImplEx() of the corresponding type.
        /// </summary>
        /// <param name="initValuePairs">An array of init value pairs reflecting initial properties to set in constructing the new Impl.</param>
        /// <returns>An IImplEntity instance.</returns>
        protected override IImplThreePhaseSeparator MakeNewImpl(object[] initValuePairs)
        {
            IImplThreePhaseSeparator impl = new ThreePhaseSeparatorSeabedImpl(Cache, this, DataSource, initValuePairs);

            return impl;
        }

        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        /// <summary>
        /// <p class="Description">
        /// To be overridden by derived types to provide an instance of your extended QueryProcessor base class.
        /// </p>
        /// </summary>
        /// <param name="metaModel">The metamodel of the database represented in Star schema.</param>
        /// <returns>A query processor instance.</returns>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        /// <summary>
        /// <p class="Description">
        /// Performs the standard algorithm for the cached Impl deletion algorithm. The caller is responsible for
        /// actually deleting the Impl on at least one of its persistence layers, and calling this first as a helper 
        /// to flush cached values.
        /// </p>
        /// <p class="Description">
        /// Additional deletion activities may be expected on the Impl itself according to the persistence layers and 
        /// associations involved invoked after PreferredDeleteImpl returns anyway, so don't do more that the mocked cached
        /// deletion performed here, that is, just flush the contents from the cache.
        /// </p>
        /// </summary>
        /// <param name="impl">The Impl to delete.</param>
        /// <returns>True if deleted; False if impl was not found in cache.</returns>
        public override bool DeleteImpl(IImplThreePhaseSeparator impl)
        {
            return impl.IsGood && ((ThreePhaseSeparatorSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }

        #endregion
        #endregion

        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
        {
            #region Constructors
            public QueryProcessor(IModel metaModel) : base(metaModel) { }
            #endregion

            #region Methods

            protected override string RootEntityTypeName
            {
                get { return "ThreePhaseSeparator"; }
            }

            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }

            protected IConditional GetGasOilEfficiency(ThreePhaseSeparatorAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference str = GetSimpleTableReference("ThreePhaseSeparator", Model.GetEntity("ThreePhaseSeparator"));
                if (PredicateOperator.IS_NULL == criteria.GasOilEfficiency.Operator ||
                    PredicateOperator.IS_NOT_NULL == criteria.GasOilEfficiency.Operator)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(str.QueryEntity.GetAttribute("GasOilEfficiency"), str), criteria.GasOilEfficiency.Operator);
                }
                else
                {
                    if (PredicateOperator.BETWEEN != criteria.GasOilEfficiency.Operator &&
                        PredicateOperator.NOT_BETWEEN != criteria.GasOilEfficiency.Operator)
                    {
                        predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(str.QueryEntity.GetAttribute("GasOilEfficiency"), str),
                            criteria.GasOilEfficiency.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "ThreePhaseSeparator.GasOilEfficiency"));

                        if (criteria.GasOilEfficiency.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((double[])(object)criteria.GasOilEfficiency.SetConstraintValues))));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GasOilEfficiency.SingletonConstraintValue)));
                        }
                        return predicate;
                    }
                }
                return predicate;
            }

            protected IConditional GetPressure(ThreePhaseSeparatorAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference str = GetSimpleTableReference("ThreePhaseSeparator", Model.GetEntity("ThreePhaseSeparator"));
                if (PredicateOperator.IS_NULL == criteria.Pressure.Operator ||
                    PredicateOperator.IS_NOT_NULL == criteria.Pressure.Operator)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(str.QueryEntity.GetAttribute("PressureBar"), str), criteria.Pressure.Operator);
                }
                else
                {
                    if (PredicateOperator.BETWEEN != criteria.Pressure.Operator &&
                        PredicateOperator.NOT_BETWEEN != criteria.Pressure.Operator)
                    {
                        predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(str.QueryEntity.GetAttribute("PressureBar"), str),
                            criteria.Pressure.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "ThreePhaseSeparator.PressureBar"));

                        if (criteria.Pressure.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((double[])(object)criteria.Pressure.SetConstraintValues))));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Pressure.SingletonConstraintValue)));
                        }
                        return predicate;
                    }
                }
                return predicate;
            }

            protected IConditional GetProductFluid(ThreePhaseSeparatorAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference str = GetSimpleTableReference("ThreePhaseSeparator", Model.GetEntity("ThreePhaseSeparator"));
                if (PredicateOperator.IS_NULL == criteria.ProductFluid.Operator ||
                    PredicateOperator.IS_NOT_NULL == criteria.ProductFluid.Operator)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(str.QueryEntity.GetAttribute("ProductFluidType"), str), criteria.ProductFluid.Operator);
                }
                else
                {
                    if (PredicateOperator.BETWEEN != criteria.ProductFluid.Operator &&
                        PredicateOperator.NOT_BETWEEN != criteria.ProductFluid.Operator)
                    {
                        predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(str.QueryEntity.GetAttribute("ProductFluidType"), str),
                            criteria.ProductFluid.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "ThreePhaseSeparator.ProductFluidType"));

                        if (criteria.ProductFluid.SetConstraintValues != null)
                        {
                            string[] convertedCriterias = new string[criteria.ProductFluid.SetConstraintValues.Count];
                            var cr = (List<SeparatorFluidType>)(object)criteria.ProductFluid.SetConstraintValues;
                            for (int i = 0; i < criteria.ProductFluid.SetConstraintValues.Count; i++)
                            {
                                convertedCriterias[i] = ThreePhaseSeparatorSeabedImpl.ConvertToString(cr[i]);
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(convertedCriterias)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ThreePhaseSeparatorSeabedImpl.ConvertToString(criteria.ProductFluid.SingletonConstraintValue))));
                        }
                        return predicate;
                    }
                }
                return predicate;
            }

            protected IConditional GetWaterOilEfficiency(ThreePhaseSeparatorAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference str = GetSimpleTableReference("ThreePhaseSeparator", Model.GetEntity("ThreePhaseSeparator"));
                if (PredicateOperator.IS_NULL == criteria.WaterOilEfficiency.Operator ||
                    PredicateOperator.IS_NOT_NULL == criteria.WaterOilEfficiency.Operator)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(str.QueryEntity.GetAttribute("WaterOilEfficiency"), str), criteria.WaterOilEfficiency.Operator);
                }
                else
                {
                    if (PredicateOperator.BETWEEN != criteria.WaterOilEfficiency.Operator &&
                        PredicateOperator.NOT_BETWEEN != criteria.WaterOilEfficiency.Operator)
                    {
                        predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(str.QueryEntity.GetAttribute("WaterOilEfficiency"), str),
                            criteria.WaterOilEfficiency.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "ThreePhaseSeparator.WaterOilEfficiency"));

                        if (criteria.WaterOilEfficiency.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((double[])(object)criteria.WaterOilEfficiency.SetConstraintValues))));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.WaterOilEfficiency.SingletonConstraintValue)));
                        }
                        return predicate;
                    }
                }
                return predicate;
            }

            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition ed = Model.GetEntity("ThreePhaseSeparator");
                return new IOperand[]
                {
                    StarfishQueryFactory.CreateAttributeOperand(ed.GetAttribute("OPER_ID"), GetSimpleTableReference("ThreePhaseSeparator", ed))
                };
            }

            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory factory = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl.StructuredQueryFactory();
                ThreePhaseSeparatorAccessor.QueryCriteria criteria = (ThreePhaseSeparatorAccessor.QueryCriteria)xcriteria;
                bool makeQuery = true;
                if (criteria.GasOilEfficiency != null)
                {
                    if (criteria.GasOilEfficiency.Operator != null)
                    {
                        AddIfNonNull(conditions, GetGasOilEfficiency(criteria, parameterBindings));
                    }
                    ISimpleTableReference table = GetSimpleTableReference("ThreePhaseSeparator", Model.GetEntity("ThreePhaseSeparator"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("GasOilEfficiency"), table), criteria.GasOilEfficiency.Ordering, criteria.GasOilEfficiency.OrderRank);
                   
                }
                if (criteria.WaterOilEfficiency != null)
                {
                    if (criteria.WaterOilEfficiency.Operator != null)
                    {
                        AddIfNonNull(conditions, GetWaterOilEfficiency(criteria, parameterBindings));
                    }
                    ISimpleTableReference table = GetSimpleTableReference("ThreePhaseSeparator", Model.GetEntity("ThreePhaseSeparator"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("WaterOilEfficiency"), table), criteria.WaterOilEfficiency.Ordering, criteria.WaterOilEfficiency.OrderRank);
                   
                }
                if (criteria.Pressure != null)
                {
                    if (criteria.Pressure.Operator != null)
                    {
                        AddIfNonNull(conditions, GetPressure(criteria, parameterBindings));
                    }
                    ISimpleTableReference table = GetSimpleTableReference("ThreePhaseSeparator", Model.GetEntity("ThreePhaseSeparator"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("PressureBar"), table), criteria.Pressure.Ordering, criteria.Pressure.OrderRank);
                   
                }
                if (criteria.ProductFluid != null)
                {
                    if (criteria.ProductFluid.Operator != null)
                    {
                        AddIfNonNull(conditions, GetProductFluid(criteria, parameterBindings));
                    }
                }
                makeQuery = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
                TableReferences["ThreePhaseSeparator"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("ThreePhaseSeparator"), "ThreePhaseSeparator");
                var edff = Model.GetEntity("ThreePhaseSeparator");
                var strff = GetSimpleTableReference("ThreePhaseSeparator", edff);
                return makeQuery;
            }
            #endregion
            #region Supporting Data Types
            private static string[] ms_ConcreteSubtypeNames = new[] { "ThreePhaseSeparator" };
            #endregion
        }

        #region Supporting Data Types
        /// <summary>
        ///  This field contains the data model type used by the DictionaryCache to cache this type.
        /// </summary>
        static StringDataModelType ourDataModelType = new StringDataModelType("ThreePhaseSeparator");
        #endregion
    }
}
