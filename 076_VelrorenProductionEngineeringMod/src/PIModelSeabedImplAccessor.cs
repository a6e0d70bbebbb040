using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    #region class PIModelSeabedImplAccessor

    /// <summary>
    /// <para><b>PIModelSeabedImplAccessor</b> is the implementation accessor for IImplPIModel mapped to the Seabed data store.</para>
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Description( @"<b>PIModelSeabedImplAccessor</b> is the implementation accessor for IImplPIModel mapped to the Seabed data store." )]
    public partial class PIModelSeabedImplAccessor
        : ImplAccessor<IImplPIModel>,
          IAbstractEntityImplAccessor<IImplCompletionModel>,
          IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region Constructors

        /// <summary>
        /// Non-public constructor.
        /// </summary>
        /// <param name="dataSource">Data source.</param>
        /// <param name="host">Domain object host.</param>
        /// <param name="associationService">Association service.</param>
        private PIModelSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host,
                                    IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            ImplRemoving += OnImplRemoving_PIModel;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a string indicating the data model type that this Storage implementation supports.
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            get { return ms_DataModelType; }
        }

        #endregion

        #region Methods

        internal bool OnImplRemoving_PIModel( IImplPIModel impl )
        {
            return OnImplRemoving(impl);
        }

        /// <summary>
        /// Create a new <see cref="PIModelSeabedImplAccessor"/>.
        /// </summary>
        /// <param name="dataSource">Data source.</param>
        /// <param name="host">Domain object host.</param>
        /// <param name="associationService">Association service.</param>
        internal static PIModelSeabedImplAccessor Create (OdtDataSource dataSource, IDomainObjectHost host,
                                                    IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new PIModelSeabedImplAccessor(dataSource, host, associationService);
        }

        #region IAbstractEntityImplAccessor<IImplModelItem> Members

        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }

        #endregion

        #region IAbstractEntityImplAccessor<IImplCompletionModel> Members

        IImplCompletionModel IAbstractEntityImplAccessor<IImplCompletionModel>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }

        #endregion

        /// <summary>
        /// Get the corresponding part and attribute names for a given property name (simple values only).
        /// The maximum set of part and attribute required is filled for all sub-sets meaning that
        /// the longest branch is always reported.
        /// </summary>
        /// <param name="propertyName">Given property name.</param>
        /// <param name="partName">The corresponding part name (if any). Always null for simple values.</param>
        /// <param name="attributeNames">Array of attribute names if and only if the property is simple.
        /// Empty list if the property is complex.  The names returned are across all subtype implementations</param>
        /// <returns>True if the properties exists in OCSML, False otherwise.</returns>
        protected override bool GetPartAndAttributeForProperty (string propertyName, out string partName,
                                                                out IList<string> attributeNames)
        {
            #region BEGIN PROPERTY MAPPING

            if (DPIModel == propertyName) {
                partName = null;
                attributeNames = new[] { DPIModel };
                return true;
            }
            if (DIsGasModel == propertyName)
            {
                partName = null;
                attributeNames = new[] { DIsGasModel };
                return true;
            }
            if (DLiquidPI == propertyName) {
                partName = null;
                attributeNames = new[] { DLiquidPI };
                return true;
            }
            if (DUseVogelBelowBubblepoint == propertyName) {
                partName = null;
                attributeNames = new[] { DUseVogelBelowBubblepoint };
                return true;
            }
            if (DUseVogelWaterCutCorrection == propertyName) {
                partName = null;
                attributeNames = new[] { DUseVogelWaterCutCorrection };
                return true;
            }
            if (DItemId == propertyName) {
                partName = null;
                attributeNames = new[] { DItemId };
                return true;
            }
            if (DName == propertyName) {
                partName = null;
                attributeNames = new[] { DNameAttribute };
                return true;
            }
            if (DDescription == propertyName) {
                partName = null;
                attributeNames = new[] { DDescriptionAttribute };
                return true;
            }
            if (DCreationTimestamp == propertyName) {
                partName = null;
                attributeNames = new[] { DCreationTimestampAttribute };
                return true;
            }
            if (DModificationTimestamp == propertyName) {
                partName = null;
                attributeNames = new[] { DModificationTimestampAttribute };
                return true;
            }
            if (DGasPI == propertyName)
            {
                partName = null;
                attributeNames = new[] { DGasPI };
                return true;
            }
            #endregion // END PROPERTY MAPPING
            
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }
       
        /// <summary>
        /// This SEABED-specific method defines part conditions or parameters for a given schema part.
        /// This allows the metadata record corresponding to the last part in the domain schema to point to 
        /// a single or group of SEABED tables that comprise the last part.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory,
            GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings,
            IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            IEntityDefinition entity = metaModel.GetEntity(RootEntityName);
            ISimpleTableReference tableRef = getSimpleTableReference(MainTableAlias, entity);

            if (String.IsNullOrEmpty(partName))
            {
                Debug.Fail("Should not occur, should at least be the last part which returns SystemFlags");
            }
            else
            {
                Debug.Fail("No longer serving the 'Blah' part, because verticalization has moved Blah side table into this impl.");
            }

            return new string[0];
        }

        bool IAbstractEntityImplAccessor<IImplCompletionModel>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }

        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }

        private void OnImplRemoving_PIModel(object sender, ImplDeletingEventArgs<IImplPIModel> ev)
        {
            PIModel facade = Host.Admin.ToFacade<PIModel>(ev.Impl);
            Accessor<PIModel, IImplPIModel> acc = (Accessor<PIModel, IImplPIModel>)(object)Host.Admin.GetFacadeAccessor (ev.Impl);
            if(facade != null && !acc.OnFacadeDeleting (facade)) {
                ev.SetCancelled ();
            } // if
            return;
        }

        /// <summary>
        /// Creates the impl and populates the fields from the provided IDictionaryObjectEx
        /// </summary>
        /// <param name="rootPart">From <see cref="BuildRootPart"/></param>
        IImplCompletionModel IAbstractEntityImplAccessor<IImplCompletionModel>.
            MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        /// <summary>
        /// Create a new impl populated with specified initial values.
        /// </summary>
        protected override IImplPIModel MakeNewImpl (object[] initValuePairs)
        {
            return new PIModelSeabedImpl(Cache, this, DataSource, initValuePairs);
        }

        /// <summary>
        /// Implements IAbstractEntityImplAccessor.
        /// </summary>
        /// <param name="rootPart">From <see cref="BuildRootPart"/></param>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        /// <summary>
        /// Instantiate a new impl object
        /// </summary>
        /// <param name="rootPart">From <see cref="BuildRootPart"/></param>
        protected override IImplPIModel MakeNewImpl (IDictionaryObjectEx rootPart)
        {
            IImplPIModel impl;
            impl = new PIModelSeabedImpl (Cache, this, DataSource, rootPart);
            ImplCache.Register (impl);

            // Associated facaded as PlaceHolderFacade
            Host.Admin.ToFacade<PIModel>(impl);

            return impl;
        }

        /// <summary>
        /// Factory method to produce the requested <see cref="AbstractQueryProcessor"/> sub-instance.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor (IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        /// <summary>
        /// Attempt to delete the specified impl object.
        /// </summary>
        /// <param name="impl">The impl to be deleted. Must be in Good state.</param>
        /// <returns>True if the object was successfully deleted from the data store.</returns>
        public override bool DeleteImpl(IImplPIModel impl)
        {
            return impl.IsGood && ((PIModelSeabedImpl) impl).Delete () && base.DeleteImpl(impl);
        }

        #endregion // Methods

        #region NON-PUBLIC

        private static readonly StringDataModelType ms_DataModelType = new StringDataModelType(RootEntityName);

        #endregion

        #region NESTED TYPES

        #region internal QueryProcessor : CompletionModelSeabedImplAccessor.QueryProcessor

        /// <summary>
        /// <para><b>QueryProcessor</b> processes a query from the persistence abstraction. </para>
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal partial class QueryProcessor : CompletionModelSeabedImplAccessor.QueryProcessor
        {
            #region Constructors

            /// <summary>
            /// Initializes a new instance of the <see cref="QueryProcessor"/> class.
            /// </summary>
            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
            }
            
            #endregion // Constructors
            
            #region Methods

            /// <summary>
            /// Name of Root entity type.
            /// </summary>
            protected override string RootEntityTypeName { get; } = RootEntityName;

            protected override string[] GetConcreteSubtypeNames ()
            {
                return ms_ConcreteSubtypeNames;
            }

			/// <summary>
			/// Build up a portion of the WHERE clause that corresponds to the specified GasPI constraint,
			/// and also factor in the constraint values as query parameter bindings.
			/// </summary>
			protected IConditional GetGasPI (PIModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
			    IConditional conditional = null;
			    
                ISimpleTableReference tableRef = GetSimpleTableReference (MainTableAlias, Model.GetEntity (RootEntityName));

			    // <br id="handled derived  Is-Not-In-List" />
			    if (criteria.GasPI.Operator == PredicateOperator.IS_NULL || 
				    criteria.GasPI.Operator == PredicateOperator.IS_NOT_NULL)
			    {
				    // Add IS NULL or IS NOT NULL for the attribute...
				    conditional = StarfishQueryFactory.CreatePredicate (StarfishQueryFactory.CreateAttributeOperand (
					    tableRef.QueryEntity.GetAttribute (DGasPI), tableRef), criteria.GasPI.Operator);
				    return conditional;
			    } // if
                if (criteria.GasPI.Operator != PredicateOperator.BETWEEN &&
                    criteria.GasPI.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Add the conditional to the where clause...
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
                                                                        tableRef.QueryEntity.GetAttribute(DGasPI), tableRef),
                                                                        criteria.GasPI.Operator,
                                                                        StarfishQueryFactory.
                                                                            CreateParameterOperand(parameterBindings.Count,
                                                                                                    QueryDataTypes.DOUBLE,
                                                                                                    DoubleParameterName));
                    // And, factor in the simple or set constraint values as a query parameters...
                    if (criteria.GasPI.SetConstraintValues != null)
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                                StarfishQueryFactory.CreateDataValue(
                                                    (double[])(Array)criteria.GasPI.SetConstraintValues)));
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                                StarfishQueryFactory.CreateDataValue(
                                                    criteria.GasPI.SingletonConstraintValue)));
                    return conditional;
                }
                return conditional;
			} // GetGasPI ()

			/// <summary>
			/// Build up a portion of the WHERE clause that corresponds to the specified IsGasModel constraint,
			/// and also factor in the constraint values as query parameter bindings.
			/// </summary>
			protected IConditional GetIsGasModel (PIModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
			    IConditional conditional = null;
			    
                ISimpleTableReference tableRef = GetSimpleTableReference (MainTableAlias, Model.GetEntity (RootEntityName));

			    // <br id="handled derived  Is-Not-In-List" />
			    if (criteria.IsGasModel.Operator == PredicateOperator.IS_NULL || 
				    criteria.IsGasModel.Operator == PredicateOperator.IS_NOT_NULL)
			    {
				    // Add IS NULL or IS NOT NULL for the attribute...
				    conditional = StarfishQueryFactory.CreatePredicate (StarfishQueryFactory.CreateAttributeOperand (
					    tableRef.QueryEntity.GetAttribute (DIsGasModel), tableRef), criteria.IsGasModel.Operator);
				    return conditional;
			    } // if
                if (criteria.IsGasModel.Operator != PredicateOperator.BETWEEN &&
                    criteria.IsGasModel.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Add the conditional to the where clause...
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
                                                                        tableRef.QueryEntity.GetAttribute(DIsGasModel), tableRef),
                                                                        criteria.IsGasModel.Operator,
                                                                        StarfishQueryFactory.
                                                                            CreateParameterOperand(parameterBindings.Count,
                                                                                                    QueryDataTypes.INTEGER,
                                                                                                    IntegerParameterName));
                    // And, factor in the simple or set constraint values as a query parameters...
                    if (criteria.IsGasModel.SetConstraintValues != null)
                    {
                        int[] bindValues = new int[criteria.IsGasModel.SetConstraintValues.Count];
                        List<bool> setConstraintValues = (List<bool>)criteria.IsGasModel.SetConstraintValues;
                        for (int iIntAdapter = 0; iIntAdapter < criteria.IsGasModel.SetConstraintValues.Count; iIntAdapter++)
                        {
                            bindValues[iIntAdapter] = PIModelSeabedImpl.ConvertToInt32Internal(setConstraintValues[iIntAdapter]);
                        }

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                                StarfishQueryFactory.CreateDataValue(bindValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                                StarfishQueryFactory.CreateDataValue(
                                                    PIModelSeabedImpl.ConvertToInt32Internal(criteria.IsGasModel.SingletonConstraintValue))));
                    }
                    return conditional;
                }
                return conditional;
			} // GetIsGasModel ()

			/// <summary>
			/// Build up a portion of the WHERE clause that corresponds to the specified LiquidPI constraint,
			/// and also factor in the constraint values as query parameter bindings.
			/// </summary>
			protected IConditional GetLiquidPI (PIModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
			    IConditional conditional = null;
			    
                ISimpleTableReference tableRef = GetSimpleTableReference (MainTableAlias, Model.GetEntity (RootEntityName));

			    // <br id="handled derived  Is-Not-In-List" />
			    if (criteria.LiquidPI.Operator == PredicateOperator.IS_NULL || 
				    criteria.LiquidPI.Operator == PredicateOperator.IS_NOT_NULL)
			    {
				    // Add IS NULL or IS NOT NULL for the attribute...
				    conditional = StarfishQueryFactory.CreatePredicate (StarfishQueryFactory.CreateAttributeOperand (
					    tableRef.QueryEntity.GetAttribute (DLiquidPI), tableRef), criteria.LiquidPI.Operator);
				    return conditional;
			    } // if
                if (criteria.LiquidPI.Operator != PredicateOperator.BETWEEN &&
                    criteria.LiquidPI.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Add the conditional to the where clause...
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
                                                                        tableRef.QueryEntity.GetAttribute(DLiquidPI), tableRef),
                                                                        criteria.LiquidPI.Operator,
                                                                        StarfishQueryFactory.
                                                                            CreateParameterOperand(parameterBindings.Count,
                                                                                                    QueryDataTypes.DOUBLE,
                                                                                                    DoubleParameterName));
                    // And, factor in the simple or set constraint values as a query parameters...
                    if (criteria.LiquidPI.SetConstraintValues != null)
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                                StarfishQueryFactory.CreateDataValue(
                                                    (double[])(Array)criteria.LiquidPI.SetConstraintValues)));
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                                StarfishQueryFactory.CreateDataValue(
                                                    criteria.LiquidPI.SingletonConstraintValue)));
                    return conditional;
                }
                return conditional;
			} // GetLiquidPI ()

			/// <summary>
			/// Build up a portion of the WHERE clause that corresponds to the specified UseVogelBelowBubblepoint constraint,
			/// and also factor in the constraint values as query parameter bindings.
			/// </summary>
			protected IConditional GetUseVogelBelowBubblepoint (PIModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
			    IConditional conditional = null;
			    
                ISimpleTableReference tableRef = GetSimpleTableReference (MainTableAlias, Model.GetEntity (RootEntityName));

			    // <br id="handled derived  Is-Not-In-List" />
			    if (criteria.UseVogelBelowBubblepoint.Operator == PredicateOperator.IS_NULL || 
				    criteria.UseVogelBelowBubblepoint.Operator == PredicateOperator.IS_NOT_NULL)
			    {
				    // Add IS NULL or IS NOT NULL for the attribute...
				    conditional = StarfishQueryFactory.CreatePredicate (StarfishQueryFactory.CreateAttributeOperand (
					    tableRef.QueryEntity.GetAttribute (DUseVogelBelowBubblepoint), tableRef), criteria.UseVogelBelowBubblepoint.Operator);
				    return conditional;
			    } // if
                if (criteria.UseVogelBelowBubblepoint.Operator != PredicateOperator.BETWEEN &&
                    criteria.UseVogelBelowBubblepoint.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Add the conditional to the where clause...
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
                                                                        tableRef.QueryEntity.GetAttribute(DUseVogelBelowBubblepoint), tableRef),
                                                                        criteria.UseVogelBelowBubblepoint.Operator,
                                                                        StarfishQueryFactory.
                                                                            CreateParameterOperand(parameterBindings.Count,
                                                                                                    QueryDataTypes.INTEGER,
                                                                                                    IntegerParameterName));
                    // And, factor in the simple or set constraint values as a query parameters...
                    if (criteria.UseVogelBelowBubblepoint.SetConstraintValues != null)
                    {
                        int[] bindValues = new int[criteria.UseVogelBelowBubblepoint.SetConstraintValues.Count];
                        List<bool> setConstraintValues = (List<bool>)criteria.UseVogelBelowBubblepoint.SetConstraintValues;
                        for (int iIntAdapter = 0; iIntAdapter < criteria.UseVogelBelowBubblepoint.SetConstraintValues.Count; iIntAdapter++)
                        {
                            bindValues[iIntAdapter] = PIModelSeabedImpl.ConvertToInt32Internal(setConstraintValues[iIntAdapter]);
                        }

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                                StarfishQueryFactory.CreateDataValue(bindValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                                StarfishQueryFactory.CreateDataValue(
                                                    PIModelSeabedImpl.ConvertToInt32Internal(criteria.UseVogelBelowBubblepoint.SingletonConstraintValue))));
                    }
                    return conditional;
                }
                return conditional;
			} // GetUseVogelBelowBubblepoint ()

			/// <summary>
			/// Build up a portion of the WHERE clause that corresponds to the specified UseVogelWaterCutCorrection constraint,
			/// and also factor in the constraint values as query parameter bindings.
			/// </summary>
			protected IConditional GetUseVogelWaterCutCorrection (PIModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
			    IConditional conditional = null;
			    
                ISimpleTableReference tableRef = GetSimpleTableReference (MainTableAlias, Model.GetEntity (RootEntityName));

			    // <br id="handled derived  Is-Not-In-List" />
			    if (criteria.UseVogelWaterCutCorrection.Operator == PredicateOperator.IS_NULL || 
				    criteria.UseVogelWaterCutCorrection.Operator == PredicateOperator.IS_NOT_NULL)
			    {
				    // Add IS NULL or IS NOT NULL for the attribute...
				    conditional = StarfishQueryFactory.CreatePredicate (StarfishQueryFactory.CreateAttributeOperand (
					    tableRef.QueryEntity.GetAttribute (DUseVogelWaterCutCorrection), tableRef), criteria.UseVogelWaterCutCorrection.Operator);
				    return conditional;
			    } // if
                if (criteria.UseVogelWaterCutCorrection.Operator != PredicateOperator.BETWEEN &&
                    criteria.UseVogelWaterCutCorrection.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Add the conditional to the where clause...
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
                                                                        tableRef.QueryEntity.GetAttribute(DUseVogelWaterCutCorrection), tableRef),
                                                                        criteria.UseVogelWaterCutCorrection.Operator,
                                                                        StarfishQueryFactory.
                                                                            CreateParameterOperand(parameterBindings.Count,
                                                                                                    QueryDataTypes.INTEGER,
                                                                                                    IntegerParameterName));
                    // And, factor in the simple or set constraint values as a query parameters...
                    if (criteria.UseVogelWaterCutCorrection.SetConstraintValues != null)
                    {
                        int[] bindValues = new int[criteria.UseVogelWaterCutCorrection.SetConstraintValues.Count];
                        List<bool> setConstraintValues = (List<bool>)criteria.UseVogelWaterCutCorrection.SetConstraintValues;
                        for (int iIntAdapter = 0; iIntAdapter < criteria.UseVogelWaterCutCorrection.SetConstraintValues.Count; iIntAdapter++)
                        {
                            bindValues[iIntAdapter] = PIModelSeabedImpl.ConvertToInt32Internal(setConstraintValues[iIntAdapter]);
                        }

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                                StarfishQueryFactory.CreateDataValue(bindValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                                StarfishQueryFactory.CreateDataValue(
                                                    PIModelSeabedImpl.ConvertToInt32Internal(criteria.UseVogelWaterCutCorrection.SingletonConstraintValue))));
                    }
                    return conditional;
                }
                return conditional;
			} // GetUseVogelWaterCutCorrection ()

            /// <summary>
            /// Returns the list of identity attributes.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition entity = Model.GetEntity (RootEntityName);
                return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand (entity.GetAttribute(DItemId),
                                                                       GetSimpleTableReference (MainTableAlias, entity))};
            }

            /// <summary>
            /// Build a database query from the provided criteria and return a enclosing condition is acceptable,
            /// or false when the criteria yield a query that will return no results.
            /// </summary>
            /// <param name="xcriteria">The criteria used for the query</param>
            /// <param name="conditions">Returns updated with the conditional clauses added by this criteria</param>
            /// <param name="parameterBindings">Returns updated with the parameter bindings associated with the conditions</param>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions,
                                                       IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory factory = new StructuredQueryFactory();
                PIModelAccessor.QueryCriteria criteria = (PIModelAccessor.QueryCriteria)xcriteria;

                bool acceptable = true;

                // Append items to the ordering list and the where conditionals as they are processed...
                if (criteria.GasPI != null)
                {
                    if (criteria.GasPI.Operator != null)
                        AddIfNonNull(conditions, GetGasPI (criteria, parameterBindings));
                    ISimpleTableReference tableRefGasPI = GetSimpleTableReference (MainTableAlias, Model.GetEntity (RootEntityName));
                    AddOrderingIfNotNone (StarfishQueryFactory.CreateAttributeOperand (
                                            tableRefGasPI.QueryEntity.GetAttribute (DGasPI), tableRefGasPI),
                                            criteria.GasPI.Ordering, criteria.GasPI.OrderRank);
                }
                if (criteria.IsGasModel != null)
                {
                    if (criteria.IsGasModel.Operator != null)
                        AddIfNonNull(conditions, GetIsGasModel (criteria, parameterBindings));
                    ISimpleTableReference tableRefIsGasModel = GetSimpleTableReference (MainTableAlias, Model.GetEntity (RootEntityName));
                    AddOrderingIfNotNone (StarfishQueryFactory.CreateAttributeOperand (
                                            tableRefIsGasModel.QueryEntity.GetAttribute (DIsGasModel), tableRefIsGasModel),
                                            criteria.IsGasModel.Ordering, criteria.IsGasModel.OrderRank);
                }
                if (criteria.LiquidPI != null)
                {
                    if (criteria.LiquidPI.Operator != null)
                        AddIfNonNull(conditions, GetLiquidPI (criteria, parameterBindings));
                    ISimpleTableReference tableRefLiquidPI = GetSimpleTableReference (MainTableAlias, Model.GetEntity (RootEntityName));
                    AddOrderingIfNotNone (StarfishQueryFactory.CreateAttributeOperand (
                                            tableRefLiquidPI.QueryEntity.GetAttribute (DLiquidPI), tableRefLiquidPI),
                                            criteria.LiquidPI.Ordering, criteria.LiquidPI.OrderRank);
                }
                if (criteria.UseVogelBelowBubblepoint != null)
                {
                    if (criteria.UseVogelBelowBubblepoint.Operator != null)
                        AddIfNonNull(conditions, GetUseVogelBelowBubblepoint (criteria, parameterBindings));
                    ISimpleTableReference tableRefUseVogelBelowBubblepoint = GetSimpleTableReference (MainTableAlias, Model.GetEntity (RootEntityName));
                    AddOrderingIfNotNone (StarfishQueryFactory.CreateAttributeOperand (
                                            tableRefUseVogelBelowBubblepoint.QueryEntity.GetAttribute (DUseVogelBelowBubblepoint), tableRefUseVogelBelowBubblepoint),
                                            criteria.UseVogelBelowBubblepoint.Ordering, criteria.UseVogelBelowBubblepoint.OrderRank);
                }
                if (criteria.UseVogelWaterCutCorrection != null)
                {
                    if (criteria.UseVogelWaterCutCorrection.Operator != null)
                        AddIfNonNull(conditions, GetUseVogelWaterCutCorrection (criteria, parameterBindings));
                    ISimpleTableReference tableRefUseVogelWaterCutCorrection = GetSimpleTableReference (MainTableAlias, Model.GetEntity (RootEntityName));
                    AddOrderingIfNotNone (StarfishQueryFactory.CreateAttributeOperand (
                                            tableRefUseVogelWaterCutCorrection.QueryEntity.GetAttribute (DUseVogelWaterCutCorrection), tableRefUseVogelWaterCutCorrection),
                                            criteria.UseVogelWaterCutCorrection.Ordering, criteria.UseVogelWaterCutCorrection.OrderRank);
                }

                // ... then call the base class MakeQueryFromCriteria() to process the items the base knows about...
                acceptable = base.MakeQueryFromCriteria (xcriteria, conditions, parameterBindings);

                // ... then add any RDO associated attributes that need to be ordered...

                TableReferences [MainTableAlias] = StarfishQueryFactory.CreateSimpleTableReference (Model.GetEntity (RootEntityName), MainTableAlias);
                IEntityDefinition join1Entity = 
                    Model.GetEntity(RootEntityName);
                ISimpleTableReference join1Table = 
                    GetSimpleTableReference (MainTableAlias, join1Entity);

                return acceptable;
            } // MakeQueryFromCriteria ()

            #endregion

            #region Data

            private static string[] ms_ConcreteSubtypeNames = new [] { RootEntityName };

            #endregion
        } // class QueryProcessor

        #endregion
        #endregion
    } // class PIModelSeabedImplAccessor

    #endregion // class PIModelSeabedImplAccessor

} // namespace
