namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
    
	/*******************************************************
					AUTO-GENERATED FILE. PLEASE DO NOT EDIT.
	********************************************************/
	
    /// <summary>
    /// <b>IPRModelDataPointSeabedImplAccessor</b> is the implementation accessor for IImplIPRModelDataPoint mapped to the Seabed data store.
    /// </summary>
   [Description("<b>IPRModelDataPointSeabedImplAccessor</b> is the implementation accessor for IImplIPRModelDataPoint mapped to the Seabed data store.")]
   [ExcludeFromCodeCoverage]
    public class IPRModelDataPointSeabedImplAccessor : ImplAccessor<IImplIPRModelDataPoint>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// Constructor to create an instance of the IPRModelDataPoint seabed implementation accessor
        /// </summary>
       private IPRModelDataPointSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) :
		   base(dataSource, host, associationService)
        {
			ImplRemoving += ImplAccessor_ImplRemoving;
		}

	
		protected override StringDataModelType DataModelType
		{
			get
			{
				return meStringDataModelType;
			}
		}

		internal bool CheckImplRemovalConstraints(IImplIPRModelDataPoint impl)
		{
			return (OnImplRemoving(impl));
		}

		 internal static IPRModelDataPointSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
		 {
			return new IPRModelDataPointSeabedImplAccessor(dataSource, host, associationService);
		 }

		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl( DurableId key)
		{
			return this.GetImpl(key);
		}

		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
		{
			if (propertyName == "BottomHoleFlowingPressure")
			{
				partName = null;
				attributeNames = new [] {"BottomHoleFlowingPressure"};
				return true;
			}
			if (propertyName == "OilFlowRate")
			{
				partName = null;
				attributeNames = new [] {"OilFlowRate"};
				return true;
			}
			if (propertyName == "WaterFlowRate")
			{
				partName = null;
				attributeNames = new [] {"WaterFlowRate"};
				return true;
			}
			if (propertyName == "GasFlowRate")
			{
				partName = null;
				attributeNames = new [] {"GasFlowRate"};
				return true;
			}
			if (propertyName == "IPRModelDataPointId")
			{
				partName = null;
				attributeNames = new [] {"IPRModelDataPointId"};
				return true;
			}
			if (propertyName == "CompletionModel")
			{
				partName = null;
				attributeNames = new [] {"FK_MulPoiIPRMod_IPRModDataPo"};
				return true;
			}
			if (propertyName == "DataModelType")
			{
				partName = null;
				attributeNames = new [] {"DataModelType"};
				return true;
			}
    	    	return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}

        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
			var entityDefinition = metaModel.GetEntity("IPRModelDataPoint");
			var simpleTableReference = getSimpleTableReference("T1", entityDefinition);
			return new string[0];
		}


		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId key)
		{
			return this.HasImpl(key);
		}

		private void ImplAccessor_ImplRemoving(object sender, ImplDeletingEventArgs<IImplIPRModelDataPoint> e)
		{
			
			var facade = this.Host.Admin.ToFacade<IPRModelDataPoint>(e.Impl);
			var accessor = (Accessor<IPRModelDataPoint, IImplIPRModelDataPoint>)Host.Admin.GetFacadeAccessor(e.Impl);
			if (null != facade && !accessor.OnFacadeDeleting(facade))
			{
				e.SetCancelled();
			}	
		}

        protected override IImplIPRModelDataPoint MakeNewImpl(object[] initValuePairs)
        {
            return new IPRModelDataPointSeabedImpl(this.Cache, this, DataSource, initValuePairs);
        }

        protected override IImplIPRModelDataPoint MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            IImplIPRModelDataPoint iprModelDataPointImpl = new IPRModelDataPointSeabedImpl(Cache, this, DataSource, (IDictionaryObject)rootPart);
       
            this.ImplCache.Register(iprModelDataPointImpl);
            this.Host.Admin.ToFacade<IPRModelDataPoint>(iprModelDataPointImpl);
            return iprModelDataPointImpl;
        }

		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx key)
		{
			return this.MakeNewImpl(key);
		}

        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        public override bool DeleteImpl(IImplIPRModelDataPoint impl)
        {        
            
           if (impl.IsGood && ((IPRModelDataPointSeabedImpl)impl).Delete())
            {
				return base.DeleteImpl(impl);
            }
            return false;
        }
		private static StringDataModelType meStringDataModelType = new StringDataModelType("IPRModelDataPoint");
	
		#region OMP domain object model equality query processing support
        [ExcludeFromCodeCoverage]
	    internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
	    {
            public QueryProcessor(IModel metaModel): base(metaModel) { }

            protected override string RootEntityTypeName { get { return "IPRModelDataPoint"; } }

            protected IConditional GetBottomHoleFlowingPressure(IPRModelDataPointAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional resultIf = null;
                var simpleTableReference = GetSimpleTableReference("T1", Model.GetEntity("IPRModelDataPoint"));
                if (criteria.BottomHoleFlowingPressure.Operator == PredicateOperator.IS_NULL || criteria.BottomHoleFlowingPressure.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    resultIf = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute(@"BottomHoleFlowingPressure"),
                            simpleTableReference), 
                        criteria.BottomHoleFlowingPressure.Operator);
                    return resultIf;
                }
                if (criteria.BottomHoleFlowingPressure.Operator != PredicateOperator.BETWEEN && criteria.BottomHoleFlowingPressure.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    resultIf = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute(@"BottomHoleFlowingPressure"),
                            simpleTableReference), 
                        criteria.BottomHoleFlowingPressure.Operator,
                        StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count,
                            QueryDataTypes.DOUBLE,
                            "BottomHoleFlowingPressure"));
                    if (criteria.BottomHoleFlowingPressure.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.BottomHoleFlowingPressure.SetConstraintValues)));                
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((double)criteria.BottomHoleFlowingPressure.SingletonConstraintValue))));
                    }
                    return resultIf;
                }
                return resultIf;
            }

            protected IConditional GetCompletionModel(IPRModelDataPointAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var entityDefinition = Model.GetEntity("IPRModelDataPoint");
                var simpleTableReference = GetSimpleTableReference("T1", entityDefinition);
                var model = Model;
                if (criteria.CompletionModel.Operator == PredicateOperator.IS_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(
                                        StarfishQueryFactory.CreateAttributeOperand(
                                            entityDefinition.GetAttribute("MultiPointIPRModelSeabedId"),
                                            simpleTableReference),
                                        PredicateOperator.IS_NULL);
                }
                if (criteria.CompletionModel.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(
                                        StarfishQueryFactory.CreateAttributeOperand(
                                            entityDefinition.GetAttribute("MultiPointIPRModelSeabedId"),
                                            simpleTableReference),
                                        PredicateOperator.IS_NOT_NULL);
                }
                if (criteria.CompletionModel.Operator == PredicateOperator.EQUAL_TO)
                {
                    var compare = StarfishQueryFactory.CreateBinaryPredicate(
                                        StarfishQueryFactory.CreateAttributeOperand(
                                            entityDefinition.GetAttribute("MultiPointIPRModelSeabedId"),
                                            simpleTableReference),
                                        PredicateOperator.EQUAL_TO, 
                                        StarfishQueryFactory.CreateParameterOperand(
                                            parameterBindings.Count,
                                            QueryDataTypes.INTEGER,
                                            "MultiPointIPRModelSeabedId",
                                            0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<MultiPointIPRModelSeabedImpl>(criteria.CompletionModel.SingletonConstraintValue).GetRootPart(EntityCreateOption.VerifyIfNotExist).GetInt("Id"))));
                    return compare;
                }
                if (criteria.CompletionModel.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    var notCompare = StarfishQueryFactory.CreateBinaryPredicate(
                                    StarfishQueryFactory.CreateAttributeOperand(
                                        entityDefinition.GetAttribute("MultiPointIPRModelSeabedId"),
                                        simpleTableReference),
                                        PredicateOperator.NOT_EQUAL_TO,
                                        StarfishQueryFactory.CreateParameterOperand(
                                            parameterBindings.Count,
                                            QueryDataTypes.INTEGER,
                                            "MultiPointIPRModelSeabedId",
                                            0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(ToImpl<MultiPointIPRModelSeabedImpl>(criteria.CompletionModel.SingletonConstraintValue).GetRootPart(EntityCreateOption.VerifyIfNotExist).GetInt("Id"))));
                    return notCompare;
                }
                if (criteria.CompletionModel.Operator == PredicateOperator.IN)
                {                
                    var resultIf = StarfishQueryFactory.CreateBinaryPredicate(
                                        StarfishQueryFactory.CreateAttributeOperand(
                                            entityDefinition.GetAttribute("MultiPointIPRModelSeabedId"),
                                            simpleTableReference),
                                        PredicateOperator.IN,
                                        StarfishQueryFactory.CreateParameterOperand(
                                            parameterBindings.Count,
                                            QueryDataTypes.INTEGER,
                                            "MultiPointIPRModelSeabedId",
                                            0));
                    if (criteria.CompletionModel.SetConstraintValues != null)
                    {                         
                        var intResults = new int[criteria.CompletionModel.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.CompletionModel.SetConstraintValues.Count; i++)
                        {
                            intResults[i] = ToImpl<MultiPointIPRModelSeabedImpl>(criteria.CompletionModel.SetConstraintValues[i]).GetRootPart(EntityCreateOption.VerifyIfNotExist).GetInt("Id");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(intResults)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<MultiPointIPRModelSeabedImpl>(criteria.CompletionModel.SingletonConstraintValue).GetRootPart(EntityCreateOption.VerifyIfNotExist).GetInt("Id"))));
                    }
                    return resultIf;
                }
                if (criteria.CompletionModel.Operator == PredicateOperator.NOT_IN)
                {
                    var notCompareList = StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateAttributeOperand(
                                    entityDefinition.GetAttribute("MultiPointIPRModelSeabedId"),
                                    simpleTableReference),
                                    PredicateOperator.NOT_IN, 
                                    StarfishQueryFactory.CreateParameterOperand(
                                        parameterBindings.Count,
                                        QueryDataTypes.INTEGER,
                                        "MultiPointIPRModelSeabedId",
                                        0));
                    if (criteria.CompletionModel.SetConstraintValues != null)
                    {
                        var intResults = new int[criteria.CompletionModel.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.CompletionModel.SetConstraintValues.Count; i++)
                        {
                          intResults[i] = ToImpl<MultiPointIPRModelSeabedImpl>(criteria.CompletionModel.SetConstraintValues[i]).GetRootPart(EntityCreateOption.VerifyIfNotExist).GetInt("Id");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue(intResults)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<MultiPointIPRModelSeabedImpl>(criteria.CompletionModel.SingletonConstraintValue).GetRootPart(EntityCreateOption.VerifyIfNotExist).GetInt("Id"))));
                    }
                    return notCompareList;
                }
                return null;
            }

            protected override string[] GetConcreteSubtypeNames()
            {
            	return ms_ConcreteSubtypeNames;
            }

            protected IConditional GetGasFlowRate(IPRModelDataPointAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional resultIf = null;
                var simpleTableReference = GetSimpleTableReference("T1", Model.GetEntity("IPRModelDataPoint"));
                if (criteria.GasFlowRate.Operator == PredicateOperator.IS_NULL || criteria.GasFlowRate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    resultIf = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute(@"GasFlowRate"),
                            simpleTableReference), 
                        criteria.GasFlowRate.Operator);
                    return resultIf;
                }
                if (criteria.GasFlowRate.Operator != PredicateOperator.BETWEEN && criteria.GasFlowRate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    resultIf = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute(@"GasFlowRate"),
                            simpleTableReference), 
                        criteria.GasFlowRate.Operator,
                        StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count,
                            QueryDataTypes.DOUBLE,
                            "GasFlowRate"));
                    if (criteria.GasFlowRate.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.GasFlowRate.SetConstraintValues)));                
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((double)criteria.GasFlowRate.SingletonConstraintValue))));
                    }
                    return resultIf;
                }
                return resultIf;
            }

            protected IConditional GetOilFlowRate(IPRModelDataPointAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional resultIf = null;
                var simpleTableReference = GetSimpleTableReference("T1", Model.GetEntity("IPRModelDataPoint"));
                if (criteria.OilFlowRate.Operator == PredicateOperator.IS_NULL || criteria.OilFlowRate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    resultIf = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute(@"OilFlowRate"),
                            simpleTableReference), 
                        criteria.OilFlowRate.Operator);
                    return resultIf;
                }
                if (criteria.OilFlowRate.Operator != PredicateOperator.BETWEEN && criteria.OilFlowRate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    resultIf = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute(@"OilFlowRate"),
                            simpleTableReference), 
                        criteria.OilFlowRate.Operator,
                        StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count,
                            QueryDataTypes.DOUBLE,
                            "OilFlowRate"));
                    if (criteria.OilFlowRate.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.OilFlowRate.SetConstraintValues)));                
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((double)criteria.OilFlowRate.SingletonConstraintValue))));
                    }
                    return resultIf;
                }
                return resultIf;
            }

            protected IConditional GetWaterFlowRate(IPRModelDataPointAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional resultIf = null;
                var simpleTableReference = GetSimpleTableReference("T1", Model.GetEntity("IPRModelDataPoint"));
                if (criteria.WaterFlowRate.Operator == PredicateOperator.IS_NULL || criteria.WaterFlowRate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    resultIf = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute(@"WaterFlowRate"),
                            simpleTableReference), 
                        criteria.WaterFlowRate.Operator);
                    return resultIf;
                }
                if (criteria.WaterFlowRate.Operator != PredicateOperator.BETWEEN && criteria.WaterFlowRate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    resultIf = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute(@"WaterFlowRate"),
                            simpleTableReference), 
                        criteria.WaterFlowRate.Operator,
                        StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count,
                            QueryDataTypes.DOUBLE,
                            "WaterFlowRate"));
                    if (criteria.WaterFlowRate.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.WaterFlowRate.SetConstraintValues)));                
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((double)criteria.WaterFlowRate.SingletonConstraintValue))));
                    }
                    return resultIf;
                }
                return resultIf;
            }

            public override IOperand[] GetPrimaryKeyAttributes()
            {
                var entityDefinition=   Model.GetEntity("IPRModelDataPoint");
                return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("IPRModelDataPointId"), GetSimpleTableReference("T1", entityDefinition))};
            }
        
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                var queryFactory = new StructuredQueryFactory();
                var criteria = (IPRModelDataPointAccessor.QueryCriteria)xcriteria;
                bool isused = true;
                if (criteria.GasFlowRate != null)
                 {
                     if (criteria.GasFlowRate.Operator != null)
                     {
                         AddIfNonNull(conditions, GetGasFlowRate(criteria, parameterBindings));
                     }
                    var tableReference=  GetSimpleTableReference("T1", Model.GetEntity("IPRModelDataPoint"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("GasFlowRate"), tableReference),criteria.GasFlowRate.Ordering, criteria.GasFlowRate.OrderRank);
                 }
                if (criteria.OilFlowRate != null)
                 {
                     if (criteria.OilFlowRate.Operator != null)
                     {
                         AddIfNonNull(conditions, GetOilFlowRate(criteria, parameterBindings));
                     }
                    var tableReference=  GetSimpleTableReference("T1", Model.GetEntity("IPRModelDataPoint"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("OilFlowRate"), tableReference),criteria.OilFlowRate.Ordering, criteria.OilFlowRate.OrderRank);
                 }
                if (criteria.WaterFlowRate != null)
                 {
                     if (criteria.WaterFlowRate.Operator != null)
                     {
                         AddIfNonNull(conditions, GetWaterFlowRate(criteria, parameterBindings));
                     }
                    var tableReference=  GetSimpleTableReference("T1", Model.GetEntity("IPRModelDataPoint"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("WaterFlowRate"), tableReference),criteria.WaterFlowRate.Ordering, criteria.WaterFlowRate.OrderRank);
                 }
                if (criteria.BottomHoleFlowingPressure != null)
                 {
                     if (criteria.BottomHoleFlowingPressure.Operator != null)
                     {
                         AddIfNonNull(conditions, GetBottomHoleFlowingPressure(criteria, parameterBindings));
                     }
                    var tableReference=  GetSimpleTableReference("T1", Model.GetEntity("IPRModelDataPoint"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("BottomHoleFlowingPressure"), tableReference),criteria.BottomHoleFlowingPressure.Ordering, criteria.BottomHoleFlowingPressure.OrderRank);
                 }
                if (criteria.CompletionModel != null)
                 {
                    var completionModelIf = GetCompletionModel(criteria, parameterBindings);
                    if (completionModelIf != null) {
                        AddIfNonNull(conditions, completionModelIf);
                    } else {
                        return false;
                    }                    
                    if(criteria.CompletionModel.Ordering != Ordering.NONE) { 
		     	    	throw new NotSupportedException("Ordering by CompletionModel is not supported."); 
		     	    }
                 }
                isused = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
                TableReferences["T1"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("IPRModelDataPoint"), "T1");
                var startPointRoot = Model.GetEntity("IPRModelDataPoint");
                var startPoint = GetSimpleTableReference("T1", startPointRoot);
                return isused;
            }

            private static string[] ms_ConcreteSubtypeNames = new[] { "IPRModelDataPoint" };
	    }
		#endregion
   }
}
