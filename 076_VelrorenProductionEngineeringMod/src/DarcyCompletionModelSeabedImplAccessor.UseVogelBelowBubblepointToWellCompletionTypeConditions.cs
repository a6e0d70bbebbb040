/*
 * Builds query predicates for the UseVogelBelowBubblepoint, UseVogelWaterCutCorrection and
 * WellCompletionType criteria of a DarcyCompletionModel query, and supplies its primary key
 * operand. Each predicate method reads one criterion, compares the matching attribute on table
 * alias "t0" and appends the value it compares against to the shared parameterBindings list. The
 * placeholder index is taken from parameterBindings.Count before that value is appended, so
 * binding order must follow predicate construction order. The two flags are bound as INTEGER and
 * the completion type as NVARCHAR.
 */
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System.Collections.Generic;
using System;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
   /// <summary>
   /// <b>DarcyCompletionModelSeabedImplAccessor</b> is the implementation accessor for IImplDarcyCompletionModel mapped to the Seabed data store.
   /// </summary>
   public partial class DarcyCompletionModelSeabedImplAccessor
   {
      internal new partial class QueryProcessor : CompletionModelSeabedImplAccessor.QueryProcessor
      {
         /******** Generate property specific predicate functions ********/
      	protected IConditional GetUseVogelBelowBubblepoint(DarcyCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      	{
		// Stays null for BETWEEN and NOT_BETWEEN, because neither branch below handles them.
		IConditional result = null;
		ISimpleTableReference tableReference = GetSimpleTableReference("t0", Model.GetEntity("DarcyCompletionModel"));
		// Null tests compare the column alone, so this branch adds nothing to parameterBindings.
		if (criteria.UseVogelBelowBubblepoint.Operator == PredicateOperator.IS_NULL || criteria.UseVogelBelowBubblepoint.Operator == PredicateOperator.IS_NOT_NULL)
		    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("_UseVogelBelowBubblepoint"), tableReference), criteria.UseVogelBelowBubblepoint.Operator);
		else if (criteria.UseVogelBelowBubblepoint.Operator != PredicateOperator.BETWEEN && criteria.UseVogelBelowBubblepoint.Operator != PredicateOperator.NOT_BETWEEN)
		{
		    // The placeholder index is the current binding count. For example, with two bindings
		    // already present it is 2, and the Add below puts the value at index 2, leaving a
		    // count of 3.
		    result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("_UseVogelBelowBubblepoint"), tableReference), criteria.UseVogelBelowBubblepoint.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, UnitType.UT_NODIM));
		    // A set of values, as for an IN-style operator, is bound as one array value. So a set
		    // of any size still takes exactly one binding slot.
		    if (criteria.UseVogelBelowBubblepoint.SetConstraintValues != null)
		    {
			int[] val = new int[criteria.UseVogelBelowBubblepoint.SetConstraintValues.Count];
			// The runtime cast throws InvalidCastException unless the set object really is a
			// List<bool>.
			List<bool> valueInfos = (List<bool>)(object)criteria.UseVogelBelowBubblepoint.SetConstraintValues;
			for (int __i = 0; __i < criteria.UseVogelBelowBubblepoint.SetConstraintValues.Count; __i++)
			    val[__i] = DarcyCompletionModelSeabedImpl.ConvertToInt32Internal(valueInfos[__i]);
			// Appending here, after the placeholder was created, keeps the placeholder index equal
			// to this value's position.
			parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(val)));
		    }
		    else
		    	parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(DarcyCompletionModelSeabedImpl.ConvertToInt32Internal(criteria.UseVogelBelowBubblepoint.SingletonConstraintValue))));
		}
		// The caller receives null for range operators and must handle it.
		return result;
	      }

      	/// <summary>
      	/// Works the same way as the bubble-point predicate, but compares the column named
      	/// "_UseVogelWaterCutCorr" instead.
      	/// </summary>
      	protected IConditional GetUseVogelWaterCutCorrection(DarcyCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      	{
		IConditional result = null;
		ISimpleTableReference tableReference = GetSimpleTableReference("t0", Model.GetEntity("DarcyCompletionModel"));
		// IS_NULL and IS_NOT_NULL produce a unary predicate with no parameter binding.
		if (criteria.UseVogelWaterCutCorrection.Operator == PredicateOperator.IS_NULL || criteria.UseVogelWaterCutCorrection.Operator == PredicateOperator.IS_NOT_NULL)
		    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("_UseVogelWaterCutCorr"), tableReference), criteria.UseVogelWaterCutCorrection.Operator);
		else if (criteria.UseVogelWaterCutCorrection.Operator != PredicateOperator.BETWEEN && criteria.UseVogelWaterCutCorrection.Operator != PredicateOperator.NOT_BETWEEN)
		{
		    // The placeholder index equals parameterBindings.Count at this point, so it matches
		    // the Add that follows.
		    result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("_UseVogelWaterCutCorr"), tableReference), criteria.UseVogelWaterCutCorrection.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, UnitType.UT_NODIM));
		    if (criteria.UseVogelWaterCutCorrection.SetConstraintValues != null)
		    {
			int[] val = new int[criteria.UseVogelWaterCutCorrection.SetConstraintValues.Count];
			// Throws InvalidCastException if the set is not a List<bool> at runtime.
			List<bool> valueInfos = (List<bool>)(object)criteria.UseVogelWaterCutCorrection.SetConstraintValues;
			for (int __i = 0; __i < criteria.UseVogelWaterCutCorrection.SetConstraintValues.Count; __i++)
			    val[__i] = DarcyCompletionModelSeabedImpl.ConvertToInt32Internal(valueInfos[__i]);
			// The whole converted array occupies a single binding.
			parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(val)));
		    }
		    else
		    	parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(DarcyCompletionModelSeabedImpl.ConvertToInt32Internal(criteria.UseVogelWaterCutCorrection.SingletonConstraintValue))));
		}
		// Null when the operator is BETWEEN or NOT_BETWEEN.
		return result;
	      }

      	/// <summary>
      	/// Works like the flag predicates, except the enum values are converted with
      	/// ConvertToString and bound as NVARCHAR rather than INTEGER.
      	/// </summary>
      	protected IConditional GetWellCompletionType(DarcyCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      	{
		IConditional result = null;
		ISimpleTableReference tableReference = GetSimpleTableReference("t0", Model.GetEntity("DarcyCompletionModel"));
		// Null checks need no bound value.
		if (criteria.WellCompletionType.Operator == PredicateOperator.IS_NULL || criteria.WellCompletionType.Operator == PredicateOperator.IS_NOT_NULL)
		    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("_WellCompletionType"), tableReference), criteria.WellCompletionType.Operator);
		else if (criteria.WellCompletionType.Operator != PredicateOperator.BETWEEN && criteria.WellCompletionType.Operator != PredicateOperator.NOT_BETWEEN)
		{
		    // The NVARCHAR placeholder type has to agree with the string values produced by
		    // ConvertToString below.
		    result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("_WellCompletionType"), tableReference), criteria.WellCompletionType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, UnitType.UT_NODIM));
		    if (criteria.WellCompletionType.SetConstraintValues != null)
		    {
			string[] val = new string[criteria.WellCompletionType.SetConstraintValues.Count];
			// The runtime cast requires the set to be a List<PointCompletionType>; otherwise it
			// throws InvalidCastException.
			List<PointCompletionType> valueInfos = (List<PointCompletionType>)(object)criteria.WellCompletionType.SetConstraintValues;
			for (int __i = 0; __i < criteria.WellCompletionType.SetConstraintValues.Count; __i++)
			    val[__i] = DarcyCompletionModelSeabedImpl.ConvertToString(valueInfos[__i]);
			parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(val)));
		    }
		    else
		    	parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(DarcyCompletionModelSeabedImpl.ConvertToString(criteria.WellCompletionType.SingletonConstraintValue))));
		}
		// Range operators leave the result null.
		return result;
	      }



         /// <summary>
         /// Returns a one-element array that identifies rows by the "_ID" attribute.
         /// </summary>
         public override IOperand[] GetPrimaryKeyAttributes()
         {
             IEntityDefinition completionModelEntity = this.Model.GetEntity("DarcyCompletionModel");
             // Uses the same "t0" alias as the predicates, so the key and the conditions name the
             // same table reference.
             return new IOperand[] {StarfishQueryFactory.CreateAttributeOperand(completionModelEntity.GetAttribute("_ID"), GetSimpleTableReference("t0", completionModelEntity)),
            };
         }
      }
   }
}
