using System;
using System.Collections.Generic;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using QueryDataTypes = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System.Diagnostics.CodeAnalysis;

    #region Type DarcyCompletionModelSeabedImplAccessor
    
    /// <summary>
    /// <b>DarcyCompletionModelSeabedImplAccessor</b> is the implementation accessor for IImplDarcyCompletionModel mapped to the Seabed data store.
    /// </summary>
    /// <remarks>
    /// Documentation appearing in boxes marked 'Users should not use' is intended for those who need to understand
    /// implementation details of this module and its dependencies. This information should not be needed by consumers, whose
    /// usage must be based on the interface documentation for this module and any of its dependencies on external modules.
    /// </remarks>
    public partial class DarcyCompletionModelSeabedImplAccessor : ImplAccessor<IImplDarcyCompletionModel>, IAbstractEntityImplAccessor<IImplCompletionModel>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        
    #region Nested Types
        
        #region Nested Type QueryProcessor
        
        internal partial class QueryProcessor : CompletionModelSeabedImplAccessor.QueryProcessor
        {   
            protected IConditional GetShapeFactor(DarcyCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                // For each distinct entity referenced, we invoke GetSimpleTableReference(QueryEntity) to transform the QueryEntity referenced in the 
                // query to a SimpleTableReference to use in creating attribute operands.                
                ISimpleTableReference dbQueryEntityDarcyCompletionModelSeabedTableRef = this.GetSimpleTableReference(@"DARCY_COMPLETION_MODEL_SEABEDID_1_6", this.Model.GetEntity(@"DarcyCompletionModelSeabed"));
                    
                // If the query predicate uses IS_NULL or IS_NOT_NULL, then create a Starfish predicate on the database attribute with the supplied operator.
                if(criteria.ShapeFactor.Operator == PredicateOperator.IS_NULL ||  criteria.ShapeFactor.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(dbQueryEntityDarcyCompletionModelSeabedTableRef.QueryEntity.GetAttribute(@"shape_factor"), dbQueryEntityDarcyCompletionModelSeabedTableRef), criteria.ShapeFactor.Operator);
                    return conditional;
                } 
                if(criteria.ShapeFactor.Operator != PredicateOperator.BETWEEN && criteria.ShapeFactor.Operator != PredicateOperator.NOT_BETWEEN)   
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(dbQueryEntityDarcyCompletionModelSeabedTableRef.QueryEntity.GetAttribute(@"shape_factor"), dbQueryEntityDarcyCompletionModelSeabedTableRef), criteria.ShapeFactor.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, @"binding variable"));
                    
                    // Add the predicate value as a sub column of the table reference for the database attribute being filtered on.
                    if (criteria.ShapeFactor.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((double[])criteria.ShapeFactor.SetConstraintValues))));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ShapeFactor.SingletonConstraintValue)));
                    }
                    return conditional;
                }
                return conditional;
            }
                        
            protected IConditional GetTime(DarcyCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                // For each distinct entity referenced, we invoke GetSimpleTableReference(QueryEntity) to transform the QueryEntity referenced in the 
                // query to a SimpleTableReference to use in creating attribute operands.                
                ISimpleTableReference dbQueryEntityDarcyCompletionModelSeabedTableRef = this.GetSimpleTableReference(@"DARCY_COMPLETION_MODEL_SEABEDID_1_6", this.Model.GetEntity(@"DarcyCompletionModelSeabed"));
                    
                // If the query predicate uses IS_NULL or IS_NOT_NULL, then create a Starfish predicate on the database attribute with the supplied operator.
                if(criteria.Time.Operator == PredicateOperator.IS_NULL ||  criteria.Time.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(dbQueryEntityDarcyCompletionModelSeabedTableRef.QueryEntity.GetAttribute(@"dcm_time_seconds"), dbQueryEntityDarcyCompletionModelSeabedTableRef), criteria.Time.Operator);
                    return conditional;
                } 
                if(criteria.Time.Operator != PredicateOperator.BETWEEN && criteria.Time.Operator != PredicateOperator.NOT_BETWEEN)   
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(dbQueryEntityDarcyCompletionModelSeabedTableRef.QueryEntity.GetAttribute(@"dcm_time_seconds"), dbQueryEntityDarcyCompletionModelSeabedTableRef), criteria.Time.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, @"binding variable"));
                    
                    // Add the predicate value as a sub column of the table reference for the database attribute being filtered on.
                    if (criteria.Time.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((double[])criteria.Time.SetConstraintValues))));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Time.SingletonConstraintValue)));
                    }
                    return conditional;
                }
                return conditional;
            }
                        
            protected IConditional GetUseChokeFractureSkin(DarcyCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                // For each distinct entity referenced, we invoke GetSimpleTableReference(QueryEntity) to transform the QueryEntity referenced in the 
                // query to a SimpleTableReference to use in creating attribute operands.                
                ISimpleTableReference dbQueryEntityDarcyCompletionModelSeabedTableRef = this.GetSimpleTableReference(@"DARCY_COMPLETION_MODEL_SEABEDID_1_6", this.Model.GetEntity(@"DarcyCompletionModelSeabed"));
                    
                // If the query predicate uses IS_NULL or IS_NOT_NULL, then create a Starfish predicate on the database attribute with the supplied operator.
                if(criteria.UseChokeFractureSkin.Operator == PredicateOperator.IS_NULL ||  criteria.UseChokeFractureSkin.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(dbQueryEntityDarcyCompletionModelSeabedTableRef.QueryEntity.GetAttribute(@"skin_use_choke"), dbQueryEntityDarcyCompletionModelSeabedTableRef), criteria.UseChokeFractureSkin.Operator);
                    return conditional;
                } 
                if(criteria.UseChokeFractureSkin.Operator != PredicateOperator.BETWEEN && criteria.UseChokeFractureSkin.Operator != PredicateOperator.NOT_BETWEEN)   
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(dbQueryEntityDarcyCompletionModelSeabedTableRef.QueryEntity.GetAttribute(@"skin_use_choke"), dbQueryEntityDarcyCompletionModelSeabedTableRef), criteria.UseChokeFractureSkin.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"binding variable"));
                    
                    // Add the predicate value as a sub column of the table reference for the database attribute being filtered on.
                    if (criteria.UseChokeFractureSkin.SetConstraintValues != null)
                    {
                        int[] bvConvertedValues = new int[criteria.UseChokeFractureSkin.SetConstraintValues.Count];
                        var setValues = criteria.UseChokeFractureSkin.SetConstraintValues as List<bool>;
                        for (int i = 0; i < criteria.UseChokeFractureSkin.SetConstraintValues.Count; i++)
                        {
                            bvConvertedValues[i] = DarcyCompletionModelSeabedImpl.ConvertToInt32Internal(setValues[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(bvConvertedValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(DarcyCompletionModelSeabedImpl.ConvertToInt32Internal(criteria.UseChokeFractureSkin.SingletonConstraintValue))));
                    }
                    return conditional;
                }
                return conditional;
            }
                        
            protected IConditional GetUseDamagedZoneSkin(DarcyCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                // For each distinct entity referenced, we invoke GetSimpleTableReference(QueryEntity) to transform the QueryEntity referenced in the 
                // query to a SimpleTableReference to use in creating attribute operands.                
                ISimpleTableReference dbQueryEntityDarcyCompletionModelSeabedTableRef = this.GetSimpleTableReference(@"DARCY_COMPLETION_MODEL_SEABEDID_1_6", this.Model.GetEntity(@"DarcyCompletionModelSeabed"));
                    
                // If the query predicate uses IS_NULL or IS_NOT_NULL, then create a Starfish predicate on the database attribute with the supplied operator.
                if(criteria.UseDamagedZoneSkin.Operator == PredicateOperator.IS_NULL ||  criteria.UseDamagedZoneSkin.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(dbQueryEntityDarcyCompletionModelSeabedTableRef.QueryEntity.GetAttribute(@"skin_use_dz"), dbQueryEntityDarcyCompletionModelSeabedTableRef), criteria.UseDamagedZoneSkin.Operator);
                    return conditional;
                } 
                if(criteria.UseDamagedZoneSkin.Operator != PredicateOperator.BETWEEN && criteria.UseDamagedZoneSkin.Operator != PredicateOperator.NOT_BETWEEN)   
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(dbQueryEntityDarcyCompletionModelSeabedTableRef.QueryEntity.GetAttribute(@"skin_use_dz"), dbQueryEntityDarcyCompletionModelSeabedTableRef), criteria.UseDamagedZoneSkin.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"binding variable"));
                    
                    // Add the predicate value as a sub column of the table reference for the database attribute being filtered on.
                    if (criteria.UseDamagedZoneSkin.SetConstraintValues != null)
                    {
                        int[] bvConvertedValues = new int[criteria.UseDamagedZoneSkin.SetConstraintValues.Count];
                        var setValues = criteria.UseDamagedZoneSkin.SetConstraintValues as List<bool>;
                        for (int i = 0; i < criteria.UseDamagedZoneSkin.SetConstraintValues.Count; i++)
                        {
                            bvConvertedValues[i] = DarcyCompletionModelSeabedImpl.ConvertToInt32Internal(setValues[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(bvConvertedValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(DarcyCompletionModelSeabedImpl.ConvertToInt32Internal(criteria.UseDamagedZoneSkin.SingletonConstraintValue))));
                    }
                    return conditional;
                }
                return conditional;
            }
                        
            protected IConditional GetUseDrainageRadius(DarcyCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                // For each distinct entity referenced, we invoke GetSimpleTableReference(QueryEntity) to transform the QueryEntity referenced in the 
                // query to a SimpleTableReference to use in creating attribute operands.                
                ISimpleTableReference dbQueryEntityDarcyCompletionModelSeabedTableRef = this.GetSimpleTableReference(@"DARCY_COMPLETION_MODEL_SEABEDID_1_6", this.Model.GetEntity(@"DarcyCompletionModelSeabed"));
                    
                // If the query predicate uses IS_NULL or IS_NOT_NULL, then create a Starfish predicate on the database attribute with the supplied operator.
                if(criteria.UseDrainageRadius.Operator == PredicateOperator.IS_NULL ||  criteria.UseDrainageRadius.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(dbQueryEntityDarcyCompletionModelSeabedTableRef.QueryEntity.GetAttribute(@"skin_use_drainrad"), dbQueryEntityDarcyCompletionModelSeabedTableRef), criteria.UseDrainageRadius.Operator);
                    return conditional;
                } 
                if(criteria.UseDrainageRadius.Operator != PredicateOperator.BETWEEN && criteria.UseDrainageRadius.Operator != PredicateOperator.NOT_BETWEEN)   
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(dbQueryEntityDarcyCompletionModelSeabedTableRef.QueryEntity.GetAttribute(@"skin_use_drainrad"), dbQueryEntityDarcyCompletionModelSeabedTableRef), criteria.UseDrainageRadius.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"binding variable"));
                    
                    // Add the predicate value as a sub column of the table reference for the database attribute being filtered on.
                    if (criteria.UseDrainageRadius.SetConstraintValues != null)
                    {
                        int[] bvConvertedValues = new int[criteria.UseDrainageRadius.SetConstraintValues.Count];
                        var setValues = criteria.UseDrainageRadius.SetConstraintValues as List<bool>;
                        for (int i = 0; i < criteria.UseDrainageRadius.SetConstraintValues.Count; i++)
                        {
                            bvConvertedValues[i] = DarcyCompletionModelSeabedImpl.ConvertToInt32Internal(setValues[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(bvConvertedValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(DarcyCompletionModelSeabedImpl.ConvertToInt32Internal(criteria.UseDrainageRadius.SingletonConstraintValue))));
                    }
                    return conditional;
                }
                return conditional;
            }
                        
            protected IConditional GetUseFractureFaceSkin(DarcyCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                // For each distinct entity referenced, we invoke GetSimpleTableReference(QueryEntity) to transform the QueryEntity referenced in the 
                // query to a SimpleTableReference to use in creating attribute operands.                
                ISimpleTableReference dbQueryEntityDarcyCompletionModelSeabedTableRef = this.GetSimpleTableReference(@"DARCY_COMPLETION_MODEL_SEABEDID_1_6", this.Model.GetEntity(@"DarcyCompletionModelSeabed"));
                    
                // If the query predicate uses IS_NULL or IS_NOT_NULL, then create a Starfish predicate on the database attribute with the supplied operator.
                if(criteria.UseFractureFaceSkin.Operator == PredicateOperator.IS_NULL ||  criteria.UseFractureFaceSkin.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(dbQueryEntityDarcyCompletionModelSeabedTableRef.QueryEntity.GetAttribute(@"skin_use_ff"), dbQueryEntityDarcyCompletionModelSeabedTableRef), criteria.UseFractureFaceSkin.Operator);
                    return conditional;
                } 
                if(criteria.UseFractureFaceSkin.Operator != PredicateOperator.BETWEEN && criteria.UseFractureFaceSkin.Operator != PredicateOperator.NOT_BETWEEN)   
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(dbQueryEntityDarcyCompletionModelSeabedTableRef.QueryEntity.GetAttribute(@"skin_use_ff"), dbQueryEntityDarcyCompletionModelSeabedTableRef), criteria.UseFractureFaceSkin.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"binding variable"));
                    
                    // Add the predicate value as a sub column of the table reference for the database attribute being filtered on.
                    if (criteria.UseFractureFaceSkin.SetConstraintValues != null)
                    {
                        int[] bvConvertedValues = new int[criteria.UseFractureFaceSkin.SetConstraintValues.Count];
                        var setValues = criteria.UseFractureFaceSkin.SetConstraintValues as List<bool>;
                        for (int i = 0; i < criteria.UseFractureFaceSkin.SetConstraintValues.Count; i++)
                        {
                            bvConvertedValues[i] = DarcyCompletionModelSeabedImpl.ConvertToInt32Internal(setValues[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(bvConvertedValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(DarcyCompletionModelSeabedImpl.ConvertToInt32Internal(criteria.UseFractureFaceSkin.SingletonConstraintValue))));
                    }
                    return conditional;
                }
                return conditional;
            }
        }
        #endregion // Nested Type QueryProcessor
    #endregion // Nested Types

    } // End of class DarcyCompletionModelSeabedImplAccessor
    
    #endregion // Type DarcyCompletionModelSeabedImplAccessor
} // End of namespace
