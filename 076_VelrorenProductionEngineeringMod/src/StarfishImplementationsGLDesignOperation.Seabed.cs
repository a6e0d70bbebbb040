/*
 * Builds query conditions from the GLDesignOperation criteria object, one attribute at a time,
 * inside a query processor nested in the Seabed implementation accessor and derived from the
 * single-branch operation processor. Each Get method resolves the GLDesignOperation table
 * reference, then makes either a unary null test or a binary comparison against a positional
 * parameter. For a comparison, the parameter's index is read from the current size of the shared
 * parameterBindings list, and the matching value is appended right after. The list therefore grows
 * in step with the parameters across calls, so the order in which the caller invokes these methods
 * fixes the parameter numbering.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary> <b>GLDesignOperationSeabedImplAccessor</b> is the implementation accessor for IImplGLDesignOperation mapped to the Seabed data store.</summary>
    public partial class GLDesignOperationSeabedImplAccessor : ImplAccessor<IImplGLDesignOperation>
	{
		#region Query Support
        
        /// <summary> Query processor for GLDesignOperation. </summary>
        internal partial class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor
        {
            #region Optimized predicate retrieval methods
            /// <summary>
            /// Builds the condition for the MinValveSpacing criterion as a double-typed comparison.
            /// A null or non-null test adds nothing to parameterBindings, while any other operator
            /// handled here adds exactly one binding.
            /// </summary>
            protected IConditional GetMinValveSpacing(GLDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Stays null unless one of the two branches below assigns it.
                IConditional conditional = null;
                // Resolves the table reference for the GLDesignOperation entity under the
                // query-table key, so the attribute operand below is tied to that table in the
                // generated query.
                var parentQueryTable = GetSimpleTableReference((GenericBusinessModelEntity.Annotation.DBQUERYTABLE_NAME_KEY), Model.GetEntity(GenericBusinessModelEntity.annotations.GLDesignOperationEntityName));
                
                // Null tests compare the column against no value, so they take the unary predicate
                // form and return before any parameter is created or bound.
                if ((criteria.MinValveSpacing.Operator == PredicateOperator.IS_NULL) || (criteria.MinValveSpacing.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = StarfishQueryFactory.CreatePredicate(
                            StarfishQueryFactory.CreateAttributeOperand(parentQueryTable.QueryEntity.GetAttribute(GenericBusinessModelEntity.annotations.MinValveSpacingAttributeName), parentQueryTable),
                            criteria.MinValveSpacing.Operator);
                    return conditional;
                }
               
                // Range operators fall outside this branch, so for BETWEEN and NOT_BETWEEN neither
                // branch runs and the method leaves parameterBindings untouched.
                if ((criteria.MinValveSpacing.Operator != PredicateOperator.BETWEEN) && (criteria.MinValveSpacing.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // The parameter index is the binding count before the value is added below, so
                    // it matches the position that value will occupy. For example, with two
                    // bindings already present this operand gets index 2 and the new value lands
                    // at position 2.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(parentQueryTable.QueryEntity.GetAttribute(GenericBusinessModelEntity.annotations.MinValveSpacingAttributeName), parentQueryTable),
                            criteria.MinValveSpacing.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, GLDesignOperationNames.MINVALVESPACING));
                    // A set of values is bound as one double array operand, and otherwise the
                    // single constraint value is bound. Either way exactly one binding is added,
                    // keeping the index taken above in line with the list.
                    if (criteria.MinValveSpacing.SetConstraintValues != null)
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])(object)criteria.MinValveSpacing.SetConstraintValues)));
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MinValveSpacing.SingletonConstraintValue)));
                    return conditional;
                }
               
                // Reached only for BETWEEN and NOT_BETWEEN, where conditional is still null.
                return conditional;
            }
            
            /// <summary>
            /// Builds the condition for the NitrogenCorrectionType criterion. The attribute is
            /// compared as text, so enum values are turned into strings before being bound.
            /// </summary>
            protected IConditional GetNitrogenCorrectionType(GLDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                var parentQueryTable = GetSimpleTableReference((GenericBusinessModelEntity.Annotation.DBQUERYTABLE_NAME_KEY), Model.GetEntity(GenericBusinessModelEntity.annotations.GLDesignOperationEntityName));
                
                // Same unary null test as the other criteria, with no parameter and no binding.
                if ((criteria.NitrogenCorrectionType.Operator == PredicateOperator.IS_NULL) || (criteria.NitrogenCorrectionType.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = StarfishQueryFactory.CreatePredicate(
                            StarfishQueryFactory.CreateAttributeOperand(parentQueryTable.QueryEntity.GetAttribute(GenericBusinessModelEntity.annotations.NitrogenCorrectionTypeAttributeName), parentQueryTable),
                            criteria.NitrogenCorrectionType.Operator);
                    return conditional;
                }
               
                if ((criteria.NitrogenCorrectionType.Operator != PredicateOperator.BETWEEN) && (criteria.NitrogenCorrectionType.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // Typed as NVARCHAR because the bound values below are the string forms of the
                    // enum values, not the enum values themselves.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(parentQueryTable.QueryEntity.GetAttribute(GenericBusinessModelEntity.annotations.NitrogenCorrectionTypeAttributeName), parentQueryTable),
                            criteria.NitrogenCorrectionType.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, GLDesignOperationNames.NITROGENCORRECTIONTYPE));
                    // Each set member is converted with ToString into a parallel string array. For
                    // example, a two-member set becomes a two-element array of those members'
                    // names, bound as one operand.
                    if (criteria.NitrogenCorrectionType.SetConstraintValues != null)
                    {
                        var tempConstraintValues = new string[criteria.NitrogenCorrectionType.SetConstraintValues.Count];
                        // The set is reached through an object cast to a concrete List so it can
                        // be indexed. This requires the collection to be that list type, or the
                        // cast throws InvalidCastException.
                        var templist = (List<NitrogenTemperatureCorrectionType>)(object)criteria.NitrogenCorrectionType.SetConstraintValues;
                        for (var i = 0;i < criteria.NitrogenCorrectionType.SetConstraintValues.Count;i++)
                            tempConstraintValues[i] = templist[i].ToString();
                        // The converted array is bound once, so the whole set still counts as a
                        // single parameter.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(tempConstraintValues)));
                        }
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.NitrogenCorrectionType.SingletonConstraintValue.ToString())));
                    return conditional;
                }
               
                // Null for BETWEEN and NOT_BETWEEN, as in the other methods.
                return conditional;
            }
            
            /// <summary>
            /// Builds the OperatingInjPressure condition the same way as MinValveSpacing: unary for
            /// null tests, otherwise a double comparison with one appended binding.
            /// </summary>
            protected IConditional GetOperatingInjPressure(GLDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                var parentQueryTable = GetSimpleTableReference((GenericBusinessModelEntity.Annotation.DBQUERYTABLE_NAME_KEY), Model.GetEntity(GenericBusinessModelEntity.annotations.GLDesignOperationEntityName));
                
                if ((criteria.OperatingInjPressure.Operator == PredicateOperator.IS_NULL) || (criteria.OperatingInjPressure.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = StarfishQueryFactory.CreatePredicate(
                            StarfishQueryFactory.CreateAttributeOperand(parentQueryTable.QueryEntity.GetAttribute(GenericBusinessModelEntity.annotations.OperatingInjPressureAttributeName), parentQueryTable),
                            criteria.OperatingInjPressure.Operator);
                    return conditional;
                }
               
                if ((criteria.OperatingInjPressure.Operator != PredicateOperator.BETWEEN) && (criteria.OperatingInjPressure.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(parentQueryTable.QueryEntity.GetAttribute(GenericBusinessModelEntity.annotations.OperatingInjPressureAttributeName), parentQueryTable),
                            criteria.OperatingInjPressure.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, GLDesignOperationNames.MINVALVESPACING));
                    // Same single-binding rule: an array for a set and a scalar otherwise, so the
                    // index captured from parameterBindings.Count stays aligned.
                    if (criteria.OperatingInjPressure.SetConstraintValues != null)
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])(object)criteria.OperatingInjPressure.SetConstraintValues)));
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.OperatingInjPressure.SingletonConstraintValue)));
                    return conditional;
                }
               
                return conditional;
            }
            
            /// <summary>
            /// Builds the OperatingProdPressure condition with the same double-comparison pattern
            /// and the same null and single-binding handling.
            /// </summary>
            protected IConditional GetOperatingProdPressure(GLDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                var parentQueryTable = GetSimpleTableReference((GenericBusinessModelEntity.Annotation.DBQUERYTABLE_NAME_KEY), Model.GetEntity(GenericBusinessModelEntity.annotations.GLDesignOperationEntityName));
                
                if ((criteria.OperatingProdPressure.Operator == PredicateOperator.IS_NULL) || (criteria.OperatingProdPressure.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = StarfishQueryFactory.CreatePredicate(
                            StarfishQueryFactory.CreateAttributeOperand(parentQueryTable.QueryEntity.GetAttribute(GenericBusinessModelEntity.annotations.OperatingProdPressureAttributeName), parentQueryTable),
                            criteria.OperatingProdPressure.Operator);
                    return conditional;
                }
               
                if ((criteria.OperatingProdPressure.Operator != PredicateOperator.BETWEEN) && (criteria.OperatingProdPressure.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(parentQueryTable.QueryEntity.GetAttribute(GenericBusinessModelEntity.annotations.OperatingProdPressureAttributeName), parentQueryTable),
                            criteria.OperatingProdPressure.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, GLDesignOperationNames.MINVALVESPACING));
                    // One binding is appended whichever form the constraint takes.
                    if (criteria.OperatingProdPressure.SetConstraintValues != null)
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])(object)criteria.OperatingProdPressure.SetConstraintValues)));
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.OperatingProdPressure.SingletonConstraintValue)));
                    return conditional;
                }
               
                return conditional;
            }
            
            /// <summary>
            /// Builds the OperatingValveDP condition with the same double-comparison pattern,
            /// returning null for the range operators.
            /// </summary>
            protected IConditional GetOperatingValveDP(GLDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                var parentQueryTable = GetSimpleTableReference((GenericBusinessModelEntity.Annotation.DBQUERYTABLE_NAME_KEY), Model.GetEntity(GenericBusinessModelEntity.annotations.GLDesignOperationEntityName));
                
                if ((criteria.OperatingValveDP.Operator == PredicateOperator.IS_NULL) || (criteria.OperatingValveDP.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = StarfishQueryFactory.CreatePredicate(
                            StarfishQueryFactory.CreateAttributeOperand(parentQueryTable.QueryEntity.GetAttribute(GenericBusinessModelEntity.annotations.OperatingValveDPAttributeName), parentQueryTable),
                            criteria.OperatingValveDP.Operator);
                    return conditional;
                }
               
                if ((criteria.OperatingValveDP.Operator != PredicateOperator.BETWEEN) && (criteria.OperatingValveDP.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(parentQueryTable.QueryEntity.GetAttribute(GenericBusinessModelEntity.annotations.OperatingValveDPAttributeName), parentQueryTable),
                            criteria.OperatingValveDP.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, GLDesignOperationNames.MINVALVESPACING));
                    // As above, one binding per comparison keeps the positional parameters in step
                    // with the list.
                    if (criteria.OperatingValveDP.SetConstraintValues != null)
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])(object)criteria.OperatingValveDP.SetConstraintValues)));
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.OperatingValveDP.SingletonConstraintValue)));
                    return conditional;
                }
               
                return conditional;
            }
            
            /// <summary>
            /// Builds the OperatingValveSeries condition for a text attribute. It adds a
            /// case-insensitive path that upper-cases both sides of the comparison.
            /// </summary>
            protected IConditional GetOperatingValveSeries(GLDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                var parentQueryTable = GetSimpleTableReference((GenericBusinessModelEntity.Annotation.DBQUERYTABLE_NAME_KEY), Model.GetEntity(GenericBusinessModelEntity.annotations.GLDesignOperationEntityName));
                
                // Null tests ignore the case-insensitivity flag, because no value is compared.
                if ((criteria.OperatingValveSeries.Operator == PredicateOperator.IS_NULL) || (criteria.OperatingValveSeries.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = StarfishQueryFactory.CreatePredicate(
                            StarfishQueryFactory.CreateAttributeOperand(parentQueryTable.QueryEntity.GetAttribute(GenericBusinessModelEntity.annotations.OperatingValveSeriesAttributeName), parentQueryTable),
                            criteria.OperatingValveSeries.Operator);
                    return conditional;
                }
               
                if ((criteria.OperatingValveSeries.Operator != PredicateOperator.BETWEEN) && (criteria.OperatingValveSeries.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // For case-insensitive matching, the column is wrapped in the UPPER scalar
                    // function and every bound value is upper-cased in code. A criteria value
                    // "abc" then matches a stored "ABC", because both reach the comparison as
                    // "ABC".
                    if (criteria.OperatingValveSeries.IsCaseInsensitive)
                    {
                        conditional = StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(parentQueryTable.QueryEntity.GetAttribute(GenericBusinessModelEntity.annotations.OperatingValveSeriesAttributeName), parentQueryTable)),
                                criteria.OperatingValveSeries.Operator,
                                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, GLDesignOperationNames.NITROGENCORRECTIONTYPE));
                        
                        // With no set, the single constraint value is upper-cased instead, so that
                        // value must be non-null.
                        if (criteria.OperatingValveSeries.SetConstraintValues != null)
                        {
                            // A separate array is filled so that upper-casing does not alter the
                            // strings held in the criteria object.
                            var tempConstraintValues = new string[criteria.OperatingValveSeries.SetConstraintValues.Count];
                            
                            // Copying at offset 0 into an array sized to Count fills it exactly,
                            // with no empty slots.
                            criteria.OperatingValveSeries.SetConstraintValues.CopyTo(tempConstraintValues, 0);
                            
                            // ToUpper here uses the current culture. Every element must be
                            // non-null, or this loop throws NullReferenceException.
                            for (int index = 0; index < tempConstraintValues.Length; index++)
                                tempConstraintValues[index] = tempConstraintValues[index].ToUpper();
                            
                            // The upper-cased array is bound as one operand, keeping the
                            // single-binding rule.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(tempConstraintValues)));
                        }
                        else
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.OperatingValveSeries.SingletonConstraintValue.ToUpper())));
                    }
                    else
                    {
                        // The case-sensitive path compares the raw column, with no function
                        // applied.
                        conditional = StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateAttributeOperand(parentQueryTable.QueryEntity.GetAttribute(GenericBusinessModelEntity.annotations.OperatingValveSeriesAttributeName), parentQueryTable),
                                criteria.OperatingValveSeries.Operator,
                                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, GLDesignOperationNames.NITROGENCORRECTIONTYPE));
                        
                        // Without upper-casing no copy is needed, so the set is cast straight to a
                        // string array and bound. The cast succeeds only if the collection is
                        // itself a string array.
                        if (criteria.OperatingValveSeries.SetConstraintValues != null)
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])(object)criteria.OperatingValveSeries.SetConstraintValues)));
                        else
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.OperatingValveSeries.SingletonConstraintValue)));
                    }
                    
                    // Both paths have appended exactly one binding by this point.
                    return conditional;
                }
               
                // Null for BETWEEN and NOT_BETWEEN, matching the other methods.
                return conditional;
            }            
            #endregion
        }
		#endregion
	}
}
