namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using JetBrains.Annotations;
    using Velroren.Production.Common.ActiveServices;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Common.Radix;
    using Velroren.Production.Common.Radix.Impl;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using System.Diagnostics.CodeAnalysis;
    
    /// <summary>
    /// <b>BoundaryPairSeabedImplAccessor</b> is the implementation accessor for 
    ///  IImplBoundaryPair mapped to the Seabed data store. 
    /// </summary>
    public partial class BoundaryPairSeabedImplAccessor : ImplAccessor< IImplBoundaryPair >
    {
        internal new partial class QueryProcessor : NamedItemSeabedImplAccessor.QueryProcessor
        {
            protected IConditional GetESPOperatingFrequency(BoundaryPairAccessor.QueryCriteria criteria,IList< IValueOperand > parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference boundaryPairTable = this.GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), this.Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 1534)));
                if(criteria.ESPOperatingFrequency.Operator == PredicateOperator.IS_NULL || criteria.ESPOperatingFrequency.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(boundaryPairTable.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 18076)),boundaryPairTable), criteria.ESPOperatingFrequency.Operator);
                }
                else if (criteria.ESPOperatingFrequency.Operator != PredicateOperator.BETWEEN && criteria.ESPOperatingFrequency.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    predicate= StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(boundaryPairTable.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 18076)),boundaryPairTable), criteria.ESPOperatingFrequency.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,QueryDataTypes.DOUBLE, JetBrains.Annotations.dh17u8.mf5ztghr("", 42544))); 
                        if(criteria.ESPOperatingFrequency.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.ESPOperatingFrequency.SetConstraintValues)));   
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ESPOperatingFrequency.SingletonConstraintValue)));    
                        }    
                    }
                return predicate;
            }
            protected IConditional GetFlowDirectionType(BoundaryPairAccessor.QueryCriteria criteria,IList< IValueOperand > parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference boundaryPairTable = this.GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), this.Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 1534)));
                if(criteria.FlowDirectionType.Operator == PredicateOperator.IS_NULL || criteria.FlowDirectionType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(boundaryPairTable.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 33066)),boundaryPairTable), criteria.FlowDirectionType.Operator);
                }
                else if (criteria.FlowDirectionType.Operator != PredicateOperator.BETWEEN && criteria.FlowDirectionType.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    predicate= StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(boundaryPairTable.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 33066)),boundaryPairTable), criteria.FlowDirectionType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,QueryDataTypes.NVARCHAR, JetBrains.Annotations.dh17u8.mf5ztghr("", 56119))); 
                        if(criteria.FlowDirectionType.SetConstraintValues != null)
                        {
                        string[] constraintValues = new string[criteria.FlowDirectionType.SetConstraintValues.Count];
                        List<FlowDirectionType> enumList = (List<FlowDirectionType>)criteria.FlowDirectionType.SetConstraintValues;
                                for(int i=0;i<criteria.FlowDirectionType.SetConstraintValues.Count;i=i+1)
                                {
                                    constraintValues[i] = BoundaryPairSeabedImpl.ConvertToString(enumList[i]);
                                }         
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constraintValues)));        
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(BoundaryPairSeabedImpl.ConvertToString(criteria.FlowDirectionType.SingletonConstraintValue))));    
                        }    
                    }
                return predicate;
            }
            protected IConditional GetFlowRateType(BoundaryPairAccessor.QueryCriteria criteria,IList< IValueOperand > parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference boundaryPairTable = this.GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), this.Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 1534)));
                if(criteria.FlowRateType.Operator == PredicateOperator.IS_NULL || criteria.FlowRateType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(boundaryPairTable.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 3852)),boundaryPairTable), criteria.FlowRateType.Operator);
                }
                else if (criteria.FlowRateType.Operator != PredicateOperator.BETWEEN && criteria.FlowRateType.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    predicate= StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(boundaryPairTable.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 3852)),boundaryPairTable), criteria.FlowRateType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,QueryDataTypes.NVARCHAR, JetBrains.Annotations.dh17u8.mf5ztghr("", 56119))); 
                        if(criteria.FlowRateType.SetConstraintValues != null)
                        {
                        string[] constraintValues = new string[criteria.FlowRateType.SetConstraintValues.Count];
                        List<FlowRateType> enumList = (List<FlowRateType>)criteria.FlowRateType.SetConstraintValues;
                                for(int i=0;i<criteria.FlowRateType.SetConstraintValues.Count;i=i+1)
                                {
                                    constraintValues[i] = BoundaryPairSeabedImpl.ConvertToString(enumList[i]);
                                }         
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constraintValues)));        
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(BoundaryPairSeabedImpl.ConvertToString(criteria.FlowRateType.SingletonConstraintValue))));    
                        }    
                    }
                return predicate;
            }
            protected IConditional GetGasFlowRate(BoundaryPairAccessor.QueryCriteria criteria,IList< IValueOperand > parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference boundaryPairTable = this.GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), this.Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 1534)));
                if(criteria.GasFlowRate.Operator == PredicateOperator.IS_NULL || criteria.GasFlowRate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(boundaryPairTable.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 38253)),boundaryPairTable), criteria.GasFlowRate.Operator);
                }
                else if (criteria.GasFlowRate.Operator != PredicateOperator.BETWEEN && criteria.GasFlowRate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    predicate= StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(boundaryPairTable.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 38253)),boundaryPairTable), criteria.GasFlowRate.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,QueryDataTypes.DOUBLE, JetBrains.Annotations.dh17u8.mf5ztghr("", 42544))); 
                        if(criteria.GasFlowRate.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.GasFlowRate.SetConstraintValues)));   
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GasFlowRate.SingletonConstraintValue)));    
                        }    
                    }
                return predicate;
            }
            protected IConditional GetGLR(BoundaryPairAccessor.QueryCriteria criteria,IList< IValueOperand > parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference boundaryPairTable = this.GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), this.Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 1534)));
                if(criteria.GLR.Operator == PredicateOperator.IS_NULL || criteria.GLR.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(boundaryPairTable.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 19795)),boundaryPairTable), criteria.GLR.Operator);
                }
                else if (criteria.GLR.Operator != PredicateOperator.BETWEEN && criteria.GLR.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    predicate= StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(boundaryPairTable.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 19795)),boundaryPairTable), criteria.GLR.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,QueryDataTypes.DOUBLE, JetBrains.Annotations.dh17u8.mf5ztghr("", 42544))); 
                        if(criteria.GLR.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.GLR.SetConstraintValues)));   
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GLR.SingletonConstraintValue)));    
                        }    
                    }
                return predicate;
            }
            protected IConditional GetGOR(BoundaryPairAccessor.QueryCriteria criteria,IList< IValueOperand > parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference boundaryPairTable = this.GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), this.Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 1534)));
                if(criteria.GOR.Operator == PredicateOperator.IS_NULL || criteria.GOR.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(boundaryPairTable.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 62352)),boundaryPairTable), criteria.GOR.Operator);
                }
                else if (criteria.GOR.Operator != PredicateOperator.BETWEEN && criteria.GOR.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    predicate= StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(boundaryPairTable.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 62352)),boundaryPairTable), criteria.GOR.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,QueryDataTypes.DOUBLE, JetBrains.Annotations.dh17u8.mf5ztghr("", 42544))); 
                        if(criteria.GOR.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.GOR.SetConstraintValues)));   
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GOR.SingletonConstraintValue)));    
                        }    
                    }
                return predicate;
            }
            protected IConditional GetGWR(BoundaryPairAccessor.QueryCriteria criteria,IList< IValueOperand > parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference boundaryPairTable = this.GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), this.Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 1534)));
                if(criteria.GWR.Operator == PredicateOperator.IS_NULL || criteria.GWR.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(boundaryPairTable.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 19724)),boundaryPairTable), criteria.GWR.Operator);
                }
                else if (criteria.GWR.Operator != PredicateOperator.BETWEEN && criteria.GWR.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    predicate= StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(boundaryPairTable.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 19724)),boundaryPairTable), criteria.GWR.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,QueryDataTypes.DOUBLE, JetBrains.Annotations.dh17u8.mf5ztghr("", 42544))); 
                        if(criteria.GWR.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.GWR.SetConstraintValues)));   
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GWR.SingletonConstraintValue)));    
                        }    
                    }
                return predicate;
            }
        }
    }
}
