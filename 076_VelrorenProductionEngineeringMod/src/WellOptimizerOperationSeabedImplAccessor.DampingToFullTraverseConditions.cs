/*
 * Builds WHERE-clause conditions for six well-optimizer operation attributes, one method per
 * attribute, each turning the operator and constraint values of one QueryCriteria entry into a
 * predicate on a primary table reference. Every method follows the same path. IS_NULL and
 * IS_NOT_NULL give a unary predicate with no parameter. Any other operator except BETWEEN and
 * NOT_BETWEEN gives a binary predicate against a positional parameter, whose value is appended to
 * the parameterBindings list the caller shares across calls. Three attributes are bound as DOUBLE
 * values, and three are bound as INTEGER values converted from booleans.
 */
#region Using Directives

using System;
using System.ServiceModel;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

#endregion


namespace Velroren.Production.Engineering.Model.StandardDomain
{
  /// <summary>
  /// <b>WellOptimizerOperationSeabedImplAccessor</b> is the implementation accessor for IImplWellOptimizerOperation mapped to the Seabed data store.
  /// </summary>
  public partial class WellOptimizerOperationSeabedImplAccessor : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplAccessor<IImplWellOptimizerOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>
  {
    /// <summary>
    /// QueryProcessor is a private class that performs the query operations to get object properties.
    /// </summary>
    internal partial class QueryProcessor : Velroren.Production.Engineering.Model.StandardDomain.OperationSeabedImplAccessor.QueryProcessor
    {
      /// <summary>
      /// Returns the condition for DampingFactor, bound as a DOUBLE parameter, or null when the
      /// operator is BETWEEN or NOT_BETWEEN; in that null case parameterBindings is left unchanged,
      /// so the caller must not expect a binding for it.
      /// </summary>
      protected IConditional GetDampingFactor(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional whereExpr = null;
        // The table alias and entity are looked up with the same arguments in all six methods, so
        // every condition built here refers to the same primary table and entity.
        ISimpleTableReference primaryTable = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("641", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("641", 12003)));

        // if SearchOperator for this common attribute field is currently supported
        if ((criteria.DampingFactor.Operator == PredicateOperator.IS_NULL) || (criteria.DampingFactor.Operator == PredicateOperator.IS_NOT_NULL))
        {
            // A null test compares the column itself, so no parameter operand is created and
            // parameterBindings is not touched.
            whereExpr = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(primaryTable.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("641", 52831)), primaryTable), criteria.DampingFactor.Operator);
            return whereExpr;
        }
        else if ((criteria.DampingFactor.Operator != PredicateOperator.BETWEEN) && (criteria.DampingFactor.Operator != PredicateOperator.NOT_BETWEEN))
        {
            // The parameter index is the current count of parameterBindings, read before the value
            // is added below, so the operand points at the slot the new value will fill; for
            // example, with two bindings already present the operand gets index 2 and the value is
            // stored at index 2. Anything added to the list between these two steps would break
            // that match.
            whereExpr = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(primaryTable.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("641", 52831)), primaryTable), 
                criteria.DampingFactor.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, JetBrains.Annotations.dh17u8.mf5ztghr("641", 42544)));
            // A set of values is bound as one array value in a single binding; otherwise the
            // single constraint value is bound. Either way exactly one binding is added, matching
            // the one parameter operand created above.
            if (criteria.DampingFactor.SetConstraintValues != null)
            {
                // The cast through object requires SetConstraintValues to be a double array at run
                // time; any other collection type throws InvalidCastException here.
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])(object)criteria.DampingFactor.SetConstraintValues)));
            }
            else
            {
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.DampingFactor.SingletonConstraintValue)));
            }
            return whereExpr;
        }

        // Reached only for BETWEEN and NOT_BETWEEN, where whereExpr is still null.
        return whereExpr;
      }

      /// <summary>
      /// Returns the condition for DampingThreshold in the same way as the DampingFactor method: a
      /// unary predicate for null tests, a DOUBLE parameter for other operators, and null for
      /// BETWEEN and NOT_BETWEEN.
      /// </summary>
      protected IConditional GetDampingThreshold(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional whereExpr = null;
        // Uses the same table reference arguments as the other methods, so this condition can be
        // combined with theirs on one table.
        ISimpleTableReference primaryTable = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("641", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("641", 12003)));

        // if SearchOperator for this common attribute field is currently supported
        if ((criteria.DampingThreshold.Operator == PredicateOperator.IS_NULL) || (criteria.DampingThreshold.Operator == PredicateOperator.IS_NOT_NULL))
        {
            // No binding is appended for null tests, so the next parameter index stays unchanged.
            whereExpr = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(primaryTable.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("641", 61793)), primaryTable), criteria.DampingThreshold.Operator);
            return whereExpr;
        }
        else if ((criteria.DampingThreshold.Operator != PredicateOperator.BETWEEN) && (criteria.DampingThreshold.Operator != PredicateOperator.NOT_BETWEEN))
        {
            // The operand's index is taken from the list count before the Add below, which keeps
            // operand and bound value aligned.
            whereExpr = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(primaryTable.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("641", 61793)), primaryTable), 
                criteria.DampingThreshold.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, JetBrains.Annotations.dh17u8.mf5ztghr("641", 42544)));
            // Exactly one binding is added on either branch, whether a set or a single value is
            // given.
            if (criteria.DampingThreshold.SetConstraintValues != null)
            {
                // The set must be a double array at run time for this cast to succeed.
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])(object)criteria.DampingThreshold.SetConstraintValues)));
            }
            else
            {
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.DampingThreshold.SingletonConstraintValue)));
            }
            return whereExpr;
        }

        // Only BETWEEN and NOT_BETWEEN arrive here, and they return null.
        return whereExpr;
      }

      /// <summary>
      /// Returns the condition for ESPFrequency, bound as an INTEGER parameter; constraint values
      /// are converted with ConvertToInt32Internal before binding, both for a set and for a single
      /// value. BETWEEN and NOT_BETWEEN return null with no binding added.
      /// </summary>
      protected IConditional GetESPFrequency(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional whereExpr = null;
        ISimpleTableReference primaryTable = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("641", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("641", 12003)));

        // if SearchOperator for this common attribute field is currently supported
        if ((criteria.ESPFrequency.Operator == PredicateOperator.IS_NULL) || (criteria.ESPFrequency.Operator == PredicateOperator.IS_NOT_NULL))
        {
            // A null test needs no value, so the list of bindings is not changed.
            whereExpr = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(primaryTable.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("641", 5104)), primaryTable), criteria.ESPFrequency.Operator);
            return whereExpr;
        }
        else if ((criteria.ESPFrequency.Operator != PredicateOperator.BETWEEN) && (criteria.ESPFrequency.Operator != PredicateOperator.NOT_BETWEEN))
        {
            // The INTEGER parameter index equals the list count before the value below is added.
            whereExpr = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(primaryTable.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("641", 5104)), primaryTable), 
                criteria.ESPFrequency.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr("641", 40227)));
            if (criteria.ESPFrequency.SetConstraintValues != null)
            {
                // The array is sized from the set's count, so an empty set binds an empty int
                // array rather than nothing.
                var valueOperandArray = new int[criteria.ESPFrequency.SetConstraintValues.Count];
                // Reading through object requires the set to be a List<bool> at run time; any
                // other type throws InvalidCastException.
                List<bool> source = (List<bool>)(object)criteria.ESPFrequency.SetConstraintValues;
                for (int i = 0; i < criteria.ESPFrequency.SetConstraintValues.Count; ++i)
                {
                    // Each boolean is converted one by one, so the array keeps the set's order and
                    // length.
                    valueOperandArray[i] = OperationSeabedImpl.ConvertToInt32Internal(source[i]);
                }

                // The whole converted array goes into one binding, matching the single parameter
                // operand.
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(valueOperandArray)));
            }
            else
            {
                // A single value gets the same conversion, so a single value and a set reach the
                // query in the same integer form.
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(OperationSeabedImpl.ConvertToInt32Internal(criteria.ESPFrequency.SingletonConstraintValue))));
            }
            return whereExpr;
        }

        // Returned only for BETWEEN and NOT_BETWEEN, still null.
        return whereExpr;
      }

      /// <summary>
      /// Returns the condition for FailureTolerance, following the DOUBLE pattern of the damping
      /// methods, with null for BETWEEN and NOT_BETWEEN.
      /// </summary>
      protected IConditional GetFailureTolerance(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional whereExpr = null;
        ISimpleTableReference primaryTable = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("641", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("641", 12003)));

        // if SearchOperator for this common attribute field is currently supported
        if ((criteria.FailureTolerance.Operator == PredicateOperator.IS_NULL) || (criteria.FailureTolerance.Operator == PredicateOperator.IS_NOT_NULL))
        {
            // The predicate for a null test carries only the column and the operator.
            whereExpr = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(primaryTable.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("641", 11363)), primaryTable), criteria.FailureTolerance.Operator);
            return whereExpr;
        }
        else if ((criteria.FailureTolerance.Operator != PredicateOperator.BETWEEN) && (criteria.FailureTolerance.Operator != PredicateOperator.NOT_BETWEEN))
        {
            // Taking the index from the count before adding keeps this operand tied to the value
            // appended next.
            whereExpr = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(primaryTable.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("641", 11363)), primaryTable), 
                criteria.FailureTolerance.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, JetBrains.Annotations.dh17u8.mf5ztghr("641", 42544)));
            // One binding results on either branch: the set array or the single value.
            if (criteria.FailureTolerance.SetConstraintValues != null)
            {
                // Succeeds only when the set is a double array at run time.
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])(object)criteria.FailureTolerance.SetConstraintValues)));
            }
            else
            {
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.FailureTolerance.SingletonConstraintValue)));
            }
            return whereExpr;
        }

        // Null is returned for BETWEEN and NOT_BETWEEN.
        return whereExpr;
      }

      /// <summary>
      /// Returns the condition for ForceIntoLowestValve, following the INTEGER pattern of the
      /// ESPFrequency method: boolean constraint values are converted to integers and bound as one
      /// parameter, and BETWEEN and NOT_BETWEEN return null.
      /// </summary>
      protected IConditional GetForceIntoLowestValve(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional whereExpr = null;
        ISimpleTableReference primaryTable = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("641", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("641", 12003)));

        // if SearchOperator for this common attribute field is currently supported
        if ((criteria.ForceIntoLowestValve.Operator == PredicateOperator.IS_NULL) || (criteria.ForceIntoLowestValve.Operator == PredicateOperator.IS_NOT_NULL))
        {
            // No parameter or binding is produced for a null test.
            whereExpr = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(primaryTable.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("641", 28321)), primaryTable), criteria.ForceIntoLowestValve.Operator);
            return whereExpr;
        }
        else if ((criteria.ForceIntoLowestValve.Operator != PredicateOperator.BETWEEN) && (criteria.ForceIntoLowestValve.Operator != PredicateOperator.NOT_BETWEEN))
        {
            // The index comes from the list count before the Add below.
            whereExpr = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(primaryTable.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("641", 28321)), primaryTable), 
                criteria.ForceIntoLowestValve.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr("641", 40227)));
            if (criteria.ForceIntoLowestValve.SetConstraintValues != null)
            {
                // An empty set gives a zero-length array and still adds one binding.
                var valueOperandArray = new int[criteria.ForceIntoLowestValve.SetConstraintValues.Count];
                // The set must be a List<bool> at run time or this cast throws.
                List<bool> source = (List<bool>)(object)criteria.ForceIntoLowestValve.SetConstraintValues;
                for (int i = 0; i < criteria.ForceIntoLowestValve.SetConstraintValues.Count; ++i)
                {
                    // Element order is kept, so the bound array matches the set position by
                    // position.
                    valueOperandArray[i] = OperationSeabedImpl.ConvertToInt32Internal(source[i]);
                }

                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(valueOperandArray)));
            }
            else
            {
                // The single value is converted the same way as the set elements.
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(OperationSeabedImpl.ConvertToInt32Internal(criteria.ForceIntoLowestValve.SingletonConstraintValue))));
            }
            return whereExpr;
        }

        // Only BETWEEN and NOT_BETWEEN end here, returning null.
        return whereExpr;
      }

      /// <summary>
      /// Returns the condition for FullTraverse with the same INTEGER handling as ESPFrequency and
      /// ForceIntoLowestValve, and null for BETWEEN and NOT_BETWEEN.
      /// </summary>
      protected IConditional GetFullTraverse(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional whereExpr = null;
        ISimpleTableReference primaryTable = GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("641", 1184), Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("641", 12003)));

        // if SearchOperator for this common attribute field is currently supported
        if ((criteria.FullTraverse.Operator == PredicateOperator.IS_NULL) || (criteria.FullTraverse.Operator == PredicateOperator.IS_NOT_NULL))
        {
            // The null test refers only to the column, leaving parameterBindings unchanged.
            whereExpr = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(primaryTable.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("641", 2051)), primaryTable), criteria.FullTraverse.Operator);
            return whereExpr;
        }
        else if ((criteria.FullTraverse.Operator != PredicateOperator.BETWEEN) && (criteria.FullTraverse.Operator != PredicateOperator.NOT_BETWEEN))
        {
            // Index and value stay aligned because the count is read before the binding is
            // appended.
            whereExpr = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(primaryTable.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("641", 2051)), primaryTable), 
                criteria.FullTraverse.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr("641", 40227)));
            if (criteria.FullTraverse.SetConstraintValues != null)
            {
                // The array length comes from the set's count, so its size matches the loop bound
                // below.
                var valueOperandArray = new int[criteria.FullTraverse.SetConstraintValues.Count];
                // Requires a List<bool> at run time, as in the other integer methods.
                List<bool> source = (List<bool>)(object)criteria.FullTraverse.SetConstraintValues;
                for (int i = 0; i < criteria.FullTraverse.SetConstraintValues.Count; ++i)
                {
                    valueOperandArray[i] = OperationSeabedImpl.ConvertToInt32Internal(source[i]);
                }

                // The converted array is added as the single binding for this operand.
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(valueOperandArray)));
            }
            else
            {
                // Converts the single value so it binds as an integer like the set form.
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(OperationSeabedImpl.ConvertToInt32Internal(criteria.FullTraverse.SingletonConstraintValue))));
            }
            return whereExpr;
        }

        // Reached only for BETWEEN and NOT_BETWEEN, returning null.
        return whereExpr;
      }

    }
  }
}
