namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

    /// <summary>
    /// <b>CompletionConingPointSeabedImplAccessor</b> is the implementation accessor for IImplCompletionConingPoint mapped to the Seabed data store.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [System.ComponentModel.Description("<b>CompletionConingPointSeabedImplAccessor</b> is the implementation accessor for IImplCompletionConingPoint mapped to the Seabed data store.")]
    public class CompletionConingPointSeabedImplAccessor : ImplAccessor<IImplCompletionConingPoint>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        // A removal that a subscriber of ImplRemoving refuses is vetoed.
        internal bool CanDeleteItem(IImplCompletionConingPoint impl)
        {
            return OnImplRemoving(impl);
        }

        #region Construction/Destruction

        private static StringDataModelType cls_AccessorModelType = new StringDataModelType("CompletionConingPoint");
        private CompletionConingPointSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) : base(dataSource,host,associationService)
        {
            base.ImplRemoving += ImplAccessor_ImplRemoving;
        }

        #region AccessorModelType

        /// <summary>
        /// This is the data model type for this accessor.  All data objects accessed through
        /// this accessor are assumed to have objectType = Entity.cls_AccessorModelType.
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            get { return cls_AccessorModelType; }
        }

        #endregion

        /// <summary>
        /// This method wraps ImplAccessor to allow access from the UserFacadeAccessor.
        /// </summary>
        internal bool CallOnImplRemoving(IImplCompletionConingPoint impl)
        {
            return(base.OnImplRemoving(impl));
        }

        /// <summary>
        /// This is the factory method for Hosts to create instances of this accessor.
        /// </summary>
        /// <param name="dataSource">An instance of the OdtDataSource.</param>
        /// <param name="host">An instance of an IDomainObjectHost.</param>
        /// <param name="associationService">The <see cref="IDomainObjectAssociationService{AbstractDOGObject}"/> service of the Host.</param>
        internal static CompletionConingPointSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {	
            return new CompletionConingPointSeabedImplAccessor(dataSource, host, associationService);
        }

        #endregion

        #region IAbstractEntityImplAccessor<AbstractModelItem> Members

        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }

        /// <summary>
        /// Figure out part and attribute names based on the property name in read request.<br/>
        /// </summary>
        /// <param name="propertyName">Property name on domain object facade.</param>
        /// <param name="partName">Out parameter to return part name that contains the attributes.</param>
        /// <param name="attributeNames">Out parameter to return attribute names to retrieve with the propertyName.</param>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            if ("LiquidFlowRate" == propertyName)
            {
                partName = null;
                attributeNames = new string[1] { "LiquidFlowRate" };
                return true;
            }
            
            if ("GOR" == propertyName)
            {
                partName = null;
                attributeNames = new string[1] { "GOR" };
                return true;
            }
            
            if ("WaterCut" == propertyName)
            {
                partName = null;
                attributeNames = new string[1] { "WaterCut" };
                return true;
            }
            
            if ("_PartID" == propertyName)
            {
                partName = null;
                attributeNames = new string[1] { "_PartID" };
                return true;
            }
            
            if ("UserPreferedUnitManagement" == propertyName)
            {
                partName = null;
                attributeNames = new string[1] { "UserPreferedUnitManagement" };
                return true;
            }

            if ("DataIOValue" == propertyName)
            {
                partName = null;
                attributeNames = new string[1] { "impl.DataIOValue" };
                return true;
            }

            if ("IsLocked" == propertyName)
            {
                partName = null;
                attributeNames = new string[1] { "impl.IsLocked" };
                return true;
            }

            if ("GasFlowRate" == propertyName)
            {
                partName = null;
                attributeNames = new string[1] { "GasFlowRate" };
                return true;
            }

            if ("OilFlowRate" == propertyName)
            {
                partName = null;
                attributeNames = new string[1] { "OilFlowRate" };
                return true;
            }

            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// This function returns the array of parameterized conditions and parameter bindings in this 
        /// order for a given part entity. This is used when 
        /// creating a query for multi-part objects when the domain configurations doesn't alter the mapping for this part.  
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            IEntityDefinition entityDefinition = metaModel.GetEntity("CompletionConingPoint");
            ISimpleTableReference tableCompletionConingPoint = getSimpleTableReference("ObjectRoot", entityDefinition);

            return new string[0];
        }

        /// <summary>
        /// This method indicates if this accessor has the given DurableId.
        /// </summary>
        /// <param name="id">The DurableId to check.</param>
        /// <returns>True if this accessor has an instance for the given id, false otherwise.</returns>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }

        #endregion

        #region Event Handlers
        //--------------------------------------------------------------------------------------------
        /// <summary>
        /// This method responds to ImplRemoving notification from Implementation Accessor and
        /// starts internal notification of deleting down the UI chain.
        /// </summary>
        /// <param name="sender">The implementation data accessor.</param>
        /// <param name="e">The implementation event args.</param>
        /// <remarks>This handler will cancel the ImplRemoving notification from down
        /// the chain, if Host fails to delete the object.</remarks>
        void ImplAccessor_ImplRemoving(object sender, ImplDeletingEventArgs<IImplCompletionConingPoint> e)
        {
            // Get the CompletionConingPoint facade for this impl to perform delete security.
            CompletionConingPoint userObject = Host.Admin.ToFacade<CompletionConingPoint>(e.Impl);

            // Check with the UserFacadeAccessor for internal delete notification.
            Accessor<CompletionConingPoint, IImplCompletionConingPoint> facadeAccessor = (Accessor<CompletionConingPoint, IImplCompletionConingPoint>)Host.Admin.GetFacadeAccessor(e.Impl);
            if (null != userObject && !facadeAccessor.OnFacadeDeleting(userObject))
            {
                //user object think not to delete
                e.SetCancelled();
                return;
            }
        }

        #endregion

        #region Abstract Methods

        //--------------------------------------------------------------------------------------------
        /// <summary>
        /// Implements the creation of a new CompletionConingPoint.
        /// </summary>
        protected override IImplCompletionConingPoint MakeNewImpl(object[] initValuePairs)
        {
            return new CompletionConingPointSeabedImpl(Cache, this, DataSource, initValuePairs);
        }

        /// <summary>
        /// Related to the no-arg CreateChildModelItemThrow method.  This form allows polymorphic creation behaviors to
        /// correctly produce the correct type for the given entity target type.
        /// </summary>
        /// <param name="rootPart">The rootPart to be used in the creation of the new impl.</param>
        /// <returns>The new impl.</returns>
        protected override IImplCompletionConingPoint MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            IImplCompletionConingPoint impl = new CompletionConingPointSeabedImpl(Cache, this, DataSource, (DataObject)rootPart);
            ImplCache.Register(impl);
            Host.Admin.ToFacade<CompletionConingPoint>(impl);
            return impl;
        }

        /// <summary>
        /// Explicit implementation.
        /// </summary>
        /// <param name="initValuePairs"></param>
        /// <returns></returns>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx initValuePairs)
        {
            return MakeNewImpl(initValuePairs);
        }

        //------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Create the necessary query processor.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        #endregion

        /// <summary>
        /// This class contains helper methods for creating queries/conditions for this accessor.  
        /// </summary>
        /// It is primarily intended for use by the AbstractImplAccessor.
        /// <remarks>Internal for use by framework only.</remarks>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            #region Constructor

            /// <summary>
            /// Constructor to create an instance of QueryProcessor
            /// </summary>
            /// <param name="metaModel">The metaModel reference to be passed to support methods.</param>
            public QueryProcessor(IModel metaModel)
                : base(metaModel) { }

            #endregion

            #region Implementation of abstract methods

            /// <summary>
            /// Return the name of the root entity as defined in the meta model.  By using this
            /// abstract property, an accessor can be coded using convenience methods that know
            /// nothing about the entity in the meta model.
            /// </summary>
            protected override string RootEntityTypeName
            {
                get { return "CompletionConingPoint"; }
            }

            /// <summary>
            /// Gets concrete subtype names.
            /// </summary>
            /// <returns>List of names.</returns>
            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }
            #endregion

            #region Attribute level query.

            //---------------------------------------------------------------------------------------------
            /// <summary>
            /// Retrieve the condition for property FluidLink
            /// </summary>
            protected IConditional GetFluidLink(CompletionConingPointAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IEntityDefinition entityCompletionConingPoint = Model.GetEntity("CompletionConingPoint");
                ISimpleTableReference tableCompletionConingPoint = GetSimpleTableReference("ObjectRoot", entityCompletionConingPoint);
                IModel meta = Model;

                #region FluidLink
                if (criteria.FluidLink.Operator == PredicateOperator.IS_NULL)
                {
                    return StarfishQueryFactory.CreateBinaryConditional(
                        StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
                            entityCompletionConingPoint.GetAttribute("FluidLink.TypeName"), tableCompletionConingPoint), PredicateOperator.IS_NULL)
                            , LogicalOperator.OR, StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
                            entityCompletionConingPoint.GetAttribute("FluidLink.ID"), tableCompletionConingPoint), PredicateOperator.IS_NULL));
                }
                else if (criteria.FluidLink.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreateBinaryConditional(
                        StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
                            entityCompletionConingPoint.GetAttribute("FluidLink.TypeName"), tableCompletionConingPoint), PredicateOperator.IS_NOT_NULL)
                            , LogicalOperator.AND, StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
                            entityCompletionConingPoint.GetAttribute("FluidLink.ID"), tableCompletionConingPoint), PredicateOperator.IS_NOT_NULL));
                }
                else if (criteria.FluidLink.Operator == PredicateOperator.EQUAL_TO)
                {
                    IConditional cond = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(entityCompletionConingPoint.GetAttribute("FluidLink.ID"), tableCompletionConingPoint)
                            , PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "P_CompletionConingPointFluidLinkID"));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<FluidLinkSeabedImpl>(criteria.FluidLink.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create).GetInt("_PartID"))));
                    return cond;
                }
                else if (criteria.FluidLink.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    IConditional cond = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(entityCompletionConingPoint.GetAttribute("FluidLink.ID"), tableCompletionConingPoint)
                            , PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "P_CompletionConingPointFluidLinkID"));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<FluidLinkSeabedImpl>(criteria.FluidLink.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create).GetInt("_PartID"))));
                    return cond;
                }
                else if (criteria.FluidLink.Operator == PredicateOperator.IN)
                {
                    IConditional cond = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(entityCompletionConingPoint.GetAttribute("FluidLink.ID"), tableCompletionConingPoint), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "P_CompletionConingPointFluidLinkID"));

                    if (null != criteria.FluidLink.SetConstraintValues)
		    {
                        int[] values = new int[criteria.FluidLink.SetConstraintValues.Count];
                        for (int valueIndex = 0; valueIndex < criteria.FluidLink.SetConstraintValues.Count; ++valueIndex)
                        {
                            values[valueIndex] = ToImpl<FluidLinkSeabedImpl>(criteria.FluidLink.SetConstraintValues[valueIndex]).GetRootPart(EntityCreateOption.Create).GetInt("_PartID");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<FluidLinkSeabedImpl>(criteria.FluidLink.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create).GetInt("_PartID"))));
                    }
                    return cond;
                }
                else if (criteria.FluidLink.Operator == PredicateOperator.NOT_IN)
                {
                    IConditional cond = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(entityCompletionConingPoint.GetAttribute("FluidLink.ID"), tableCompletionConingPoint), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "P_CompletionConingPointFluidLinkID"));

                    if (null != criteria.FluidLink.SetConstraintValues)
		    {
                        int[] values = new int[criteria.FluidLink.SetConstraintValues.Count];
                        for (int valueIndex = 0; valueIndex < criteria.FluidLink.SetConstraintValues.Count; ++valueIndex)
                        {
                            values[valueIndex] = ToImpl<FluidLinkSeabedImpl>(criteria.FluidLink.SetConstraintValues[valueIndex]).GetRootPart(EntityCreateOption.Create).GetInt("_PartID");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<FluidLinkSeabedImpl>(criteria.FluidLink.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create).GetInt("_PartID"))));
                    }
                    return cond;
                }
                #endregion

                return null;
            }

            /// <summary>
            /// Retrieve the condition for property GOR
            /// </summary>
            protected IConditional GetGOR(CompletionConingPointAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
               IConditional winner = null;
               ISimpleTableReference table = GetSimpleTableReference("ObjectRoot", Model.GetEntity("CompletionConingPoint"));

                #region GOR
                    if (criteria.GOR.Operator == PredicateOperator.IS_NULL || criteria.GOR.Operator == PredicateOperator.IS_NOT_NULL)
                    {
                        winner = StarfishQueryFactory.CreatePredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                            table.QueryEntity.GetAttribute("GOR"), table)
                            , criteria.GOR.Operator);

                        return winner;
                    }
                    else if (criteria.GOR.Operator != PredicateOperator.BETWEEN && criteria.GOR.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        winner = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("GOR"), table)
                            , criteria.GOR.Operator
                            , StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "P_CompletionConingPointGOR"));

                        if (null != criteria.GOR.SetConstraintValues)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.GOR.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GOR.SingletonConstraintValue)));
                        }

                        return winner;
                    }
                #endregion

                return winner;
            }

            /// <summary>
            /// Retrieve the condition for property LiquidFlowRate
            /// </summary>
            protected IConditional GetLiquidFlowRate(CompletionConingPointAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
               IConditional winner = null;
               ISimpleTableReference table = GetSimpleTableReference("ObjectRoot", Model.GetEntity("CompletionConingPoint"));

                #region LiquidFlowRate
                    if (criteria.LiquidFlowRate.Operator == PredicateOperator.IS_NULL || criteria.LiquidFlowRate.Operator == PredicateOperator.IS_NOT_NULL)
                    {
                        winner = StarfishQueryFactory.CreatePredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                            table.QueryEntity.GetAttribute("LiquidFlowRate"), table)
                            , criteria.LiquidFlowRate.Operator);

                        return winner;
                    }
                    else if (criteria.LiquidFlowRate.Operator != PredicateOperator.BETWEEN && criteria.LiquidFlowRate.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        winner = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("LiquidFlowRate"), table)
                            , criteria.LiquidFlowRate.Operator
                            , StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "P_CompletionConingPointLiquidFlowRate"));

                        if (null != criteria.LiquidFlowRate.SetConstraintValues)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.LiquidFlowRate.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.LiquidFlowRate.SingletonConstraintValue)));
                        }

                        return winner;
                    }
                #endregion

                return winner;
            }

            /// <summary>
            /// Retrieve the condition for property WaterCut
            /// </summary>
            protected IConditional GetWaterCut(CompletionConingPointAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
               IConditional winner = null;
               ISimpleTableReference table = GetSimpleTableReference("ObjectRoot", Model.GetEntity("CompletionConingPoint"));

                #region WaterCut
                    if (criteria.WaterCut.Operator == PredicateOperator.IS_NULL || criteria.WaterCut.Operator == PredicateOperator.IS_NOT_NULL)
                    {
                        winner = StarfishQueryFactory.CreatePredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                            table.QueryEntity.GetAttribute("WaterCut"), table)
                            , criteria.WaterCut.Operator);

                        return winner;
                    }
                    else if (criteria.WaterCut.Operator != PredicateOperator.BETWEEN && criteria.WaterCut.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        winner = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("WaterCut"), table)
                            , criteria.WaterCut.Operator
                            , StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "P_CompletionConingPointWaterCut"));

                        if (null != criteria.WaterCut.SetConstraintValues)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.WaterCut.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.WaterCut.SingletonConstraintValue)));
                        }

                        return winner;
                    }
                #endregion

                return winner;
            }

            #endregion

            #region Override base methods

            /// <summary>
            /// Get the list of attribute operands for all the primary keys.
            /// </summary>
            /// <returns>The attributes containing the primary key for the accessor.</returns>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition entityCompletionConingPoint = Model.GetEntity("CompletionConingPoint");
                return new IOperand[1]
                {
                    StarfishQueryFactory.CreateAttributeOperand(entityCompletionConingPoint.GetAttribute("_PartID"), GetSimpleTableReference("ObjectRoot", entityCompletionConingPoint))
                };
            }
            #endregion

            #region Make query from criteria
            /// <summary>
            /// Make a query from the specified criteria.
            /// </summary>
            /// <param name="xcriteria">The criteria whose conditions need to be constructed.</param>
            /// <param name="conditions">List of conditions that is filled in by the query processor
            /// based on the criteria.</param>
            /// <param name="parameterBindings">Value operands for the parameters to be filled in
            /// by query processor based on criteria.</param>
            /// <returns>True if the query should be executed, false if not.</returns>
            /// <remarks>
            /// The criteria argument need not be generic. If the User and Host components have different
            /// specialized Query Accessor, criteria applicable need not be general to all Administrative Accessors.
            /// The User or an administrative accessor may specify the additional criteria.
            /// </remarks>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();

                CompletionConingPointAccessor.QueryCriteria criteria = (CompletionConingPointAccessor.QueryCriteria) xcriteria; 
                bool executeQuery = true;

                ISimpleTableReference table;
                IEntityDefinition entity;
        
                #region LiquidFlowRate

                if (null != criteria.LiquidFlowRate)
                {
                    if (null != criteria.LiquidFlowRate.Operator)
                    {
                        AddIfNonNull(conditions, GetLiquidFlowRate(criteria, parameterBindings));
                    }

                    ISimpleTableReference tableCompletionConingPoint = GetSimpleTableReference("ObjectRoot", Model.GetEntity("CompletionConingPoint"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableCompletionConingPoint.QueryEntity.GetAttribute("LiquidFlowRate"), tableCompletionConingPoint), criteria.LiquidFlowRate.Ordering, criteria.LiquidFlowRate.OrderRank);
                }
                #endregion

                #region GOR

                if (null != criteria.GOR)
                {
                    if (null != criteria.GOR.Operator)
                    {
                        AddIfNonNull(conditions, GetGOR(criteria, parameterBindings));
                    }

                    ISimpleTableReference tableCompletionConingPoint = GetSimpleTableReference("ObjectRoot", Model.GetEntity("CompletionConingPoint"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableCompletionConingPoint.QueryEntity.GetAttribute("GOR"), tableCompletionConingPoint), criteria.GOR.Ordering, criteria.GOR.OrderRank);
                }
                #endregion

                #region WaterCut

                if (null != criteria.WaterCut)
                {
                    if (null != criteria.WaterCut.Operator)
                    {
                        AddIfNonNull(conditions, GetWaterCut(criteria, parameterBindings));
                    }

                    ISimpleTableReference tableCompletionConingPoint = GetSimpleTableReference("ObjectRoot", Model.GetEntity("CompletionConingPoint"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableCompletionConingPoint.QueryEntity.GetAttribute("WaterCut"), tableCompletionConingPoint), criteria.WaterCut.Ordering, criteria.WaterCut.OrderRank);
                }
                #endregion

                #region FluidLink
                if (null != criteria.FluidLink)
                {
                    IConditional cond = GetFluidLink(criteria, parameterBindings);
                    if (null != cond)
                    {
                        AddIfNonNull(conditions, cond);
                    }
                    else
                    {
                        // No valid condition for this criteria.
                        return false;
                    }
                    if (criteria.FluidLink.Ordering != Ordering.None)
                    {
                        throw new NotImplementedException();
                    }
                }
                #endregion

                executeQuery = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
                TableReferences["ObjectRoot"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("CompletionConingPoint"), "ObjectRoot");


                entity = Model.GetEntity("CompletionConingPoint");
                table = GetSimpleTableReference("ObjectRoot", entity);

                return executeQuery;
            }
            

            #endregion

            #region Private readonly/fields
            private static string[] ms_ConcreteSubtypeNames = new string[1] { "CompletionConingPoint" };
            #endregion
        }

        #region Overrides of Implementation accessor method

        public override bool DeleteImpl(IImplCompletionConingPoint impl)
        {
            return impl.IsGood && ((CompletionConingPointSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }

        #endregion
    }
}
