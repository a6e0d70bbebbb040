/*
 * Translates the field, flow and provenance filters in a perforation analysis operation query's
 * criteria into predicates on the "PMTA" table reference for the PerforationAnalysisOperation
 * entity. Each method handles one criterion: it reads its operator, builds a null test, a column
 * comparison or a case-folded column comparison, and appends the comparison value to the shared
 * parameterBindings list. The parameter operand is always created with the list's current Count
 * before the value is appended, so placeholder indexes and binding positions stay aligned across
 * every call that shares the list. Text criteria bind as NVARCHAR and numeric ones as DOUBLE.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.ComponentModel;
    using System.Linq;
    using Microsoft.Win32;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

    
    
    /// <summary>
    /// <b>PerforationAnalysisOperationSeabedImplAccessor</b> is the implementation accessor for IImplPerforationAnalysisOperation mapped to the Seabed data store.
    /// </summary>
    public partial class PerforationAnalysisOperationSeabedImplAccessor : ImplAccessor<IImplPerforationAnalysisOperation>, IAbstractEntityImplAccessor<IImplSingleBranchOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        internal partial class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor
        {
        /// <summary>
        /// Builds the FIELD_NAME predicate. For IS_NULL and IS_NOT_NULL no value is bound. For
        /// other operators except BETWEEN and NOT_BETWEEN, one value is appended to
        /// parameterBindings: either a single string or an array of strings for a set operator.
        /// BETWEEN and NOT_BETWEEN add nothing and yield null.
        /// </summary>
        protected IConditional GetFieldName(PerforationAnalysisOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            // Stays null unless one of the branches below builds a predicate, so null is what
            // callers receive for operators these branches do not handle.
            IConditional conditional = null;

            // Alias "PMTA" ties the attribute operands below to the PerforationAnalysisOperation
            // entity's table in the query being assembled.
            ISimpleTableReference pmtaReference = this.GetSimpleTableReference("PMTA", Model.GetEntity("PerforationAnalysisOperation"));

            // Null tests compare the column with nothing, so the early return leaves
            // parameterBindings unchanged.
            if (criteria.FieldName.Operator == PredicateOperator.IS_NULL || 
                criteria.FieldName.Operator == PredicateOperator.IS_NOT_NULL)
            {
                conditional =
                    StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            pmtaReference.QueryEntity.GetAttribute("FIELD_NAME"), pmtaReference), criteria.FieldName.Operator);

                return conditional;
            }
            
            // Only single-value and set operators reach the binding code. Range operators fall
            // through to the final return.
            if (criteria.FieldName.Operator != PredicateOperator.BETWEEN && 
                criteria.FieldName.Operator != PredicateOperator.NOT_BETWEEN)
            {
                // Case-insensitive matching upper-cases both sides: the column through the UPPER
                // scalar function and the bound values through ToUpper.
                if (criteria.FieldName.IsCaseInsensitive)
                {
                    // The placeholder index is parameterBindings.Count taken before the Add below.
                    // With two bindings already present, the operand gets index 2 and the value
                    // added next lands at position 2. Swapping the order would shift every index
                    // by one.
                    conditional =
                        StarfishQueryFactory.CreateBinaryPredicate(
                             StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, new IAttributeOperand[]
                                 {
                                     StarfishQueryFactory.CreateAttributeOperand(pmtaReference.QueryEntity.GetAttribute("FIELD_NAME"), pmtaReference)
                                 }), criteria.FieldName.Operator,
                             StarfishQueryFactory.CreateParameterOperand(
                                 parameterBindings.Count, QueryDataTypes.NVARCHAR, "stringDataConstraint"));

                    // A non-null set means a multi-value operator. Otherwise the singleton value
                    // is used.
                    if (criteria.FieldName.SetConstraintValues != null)
                    {
                        // The set is copied into a fresh array so the upper-casing below works on
                        // the copy and leaves the criteria's own collection as the caller supplied
                        // it.
                        string[] setConstraintEnumerationValues = new string[criteria.FieldName.SetConstraintValues.Count];
                        criteria.FieldName.SetConstraintValues.CopyTo(setConstraintEnumerationValues, 0);

                        // With set {"Alpha", "beta"}, the bound array becomes {"ALPHA", "BETA"},
                        // matching UPPER(FIELD_NAME) regardless of stored case.
                        for (int index = 0; index < setConstraintEnumerationValues.Length; index++)
                        {
                            setConstraintEnumerationValues[index] = setConstraintEnumerationValues[index].ToUpper();
                        }


                        // The whole array goes in as one binding, filling the single placeholder
                        // created above.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintEnumerationValues)));
                    }
                    else
                    {
                        // The singleton is upper-cased the same way as the column so the
                        // comparison ignores case.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.FieldName.SingletonConstraintValue.ToUpper())));
                    }
                }
                else
                {
                    // Case-sensitive path: the raw column is compared with the placeholder, and
                    // values are bound exactly as given.
                    conditional =
                        StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(pmtaReference.QueryEntity.GetAttribute("FIELD_NAME"), pmtaReference), criteria.FieldName.Operator,
                            StarfishQueryFactory.CreateParameterOperand(
                                parameterBindings.Count, QueryDataTypes.NVARCHAR, "stringDataConstraint"));

                    if (criteria.FieldName.SetConstraintValues != null)
                    {
                        // ToArray turns the set into an array that fills one binding slot, as in
                        // the case-insensitive branch.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.FieldName.SetConstraintValues.ToArray())));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.FieldName.SingletonConstraintValue)));
                    }
                }

                return conditional;
            }

            // Reached only for BETWEEN or NOT_BETWEEN, still null. No binding has been added in
            // that case.
            return conditional;
        }

        /// <summary>
        /// Numeric counterpart for FLOWING_BHP. No case handling applies, and the placeholder is
        /// typed DOUBLE under the name "doubleDataConstraint".
        /// </summary>
        protected IConditional GetFlowingBHP(PerforationAnalysisOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            IConditional conditional = null;

            ISimpleTableReference pmtaReference = this.GetSimpleTableReference("PMTA", Model.GetEntity("PerforationAnalysisOperation"));

            if (criteria.FlowingBHP.Operator == PredicateOperator.IS_NULL || 
                criteria.FlowingBHP.Operator == PredicateOperator.IS_NOT_NULL)
            {
                conditional =
                    StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            pmtaReference.QueryEntity.GetAttribute("FLOWING_BHP"), pmtaReference), criteria.FlowingBHP.Operator);

                return conditional;
            }
            
            // Range operators skip this block, so the method returns null for them without
            // touching parameterBindings.
            if (criteria.FlowingBHP.Operator != PredicateOperator.BETWEEN && 
                criteria.FlowingBHP.Operator != PredicateOperator.NOT_BETWEEN)
            {
                
                    // As with the text criteria, the index comes from parameterBindings.Count
                    // before the value is appended below.
                    conditional =
                        StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(pmtaReference.QueryEntity.GetAttribute("FLOWING_BHP"), pmtaReference), criteria.FlowingBHP.Operator,
                            StarfishQueryFactory.CreateParameterOperand(
                                parameterBindings.Count, QueryDataTypes.DOUBLE, "doubleDataConstraint"));

                    // A set operator binds all its doubles as one array value. Any other operator
                    // binds the single double.
                    if (criteria.FlowingBHP.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.FlowingBHP.SetConstraintValues.ToArray())));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.FlowingBHP.SingletonConstraintValue)));
                    }

                return conditional;
            }

            return conditional;
        }

        /// <summary>
        /// FORMATION_FLUID_TYPE holds enum values as text. Criteria values are FormationFluidType
        /// members and are turned into strings with
        /// PerforationAnalysisOperationSeabedImpl.ConvertToString before binding, so they match the
        /// stored representation.
        /// </summary>
        protected IConditional GetFormationFluidType(PerforationAnalysisOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            IConditional conditional = null;

            ISimpleTableReference pmtaReference = this.GetSimpleTableReference("PMTA", Model.GetEntity("PerforationAnalysisOperation"));

            if (criteria.FormationFluidType.Operator == PredicateOperator.IS_NULL || 
                criteria.FormationFluidType.Operator == PredicateOperator.IS_NOT_NULL)
            {
                conditional =
                    StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            pmtaReference.QueryEntity.GetAttribute("FORMATION_FLUID_TYPE"), pmtaReference), criteria.FormationFluidType.Operator);

                return conditional;
            }
            
            if (criteria.FormationFluidType.Operator != PredicateOperator.BETWEEN && 
                criteria.FormationFluidType.Operator != PredicateOperator.NOT_BETWEEN)
            {
                
                    // Only a plain column comparison is built here. There is no case-insensitive
                    // branch, so the converted strings must match the stored text exactly.
                    conditional =
                        StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(pmtaReference.QueryEntity.GetAttribute("FORMATION_FLUID_TYPE"), pmtaReference), criteria.FormationFluidType.Operator,
                            StarfishQueryFactory.CreateParameterOperand(
                                parameterBindings.Count, QueryDataTypes.NVARCHAR, "stringDataConstraint"));

                    // For a set operator, each enum member is converted in turn into a parallel
                    // string array of the same length.
                    if (criteria.FormationFluidType.SetConstraintValues != null)
                    {
                        string[] setConstraintEnumerationValues = new string[criteria.FormationFluidType.SetConstraintValues.Count];
                        // Materialized as a List so members can be read by position alongside the
                        // string array being filled.
                        List<FormationFluidType> setConstraintEnumeration = criteria.FormationFluidType.SetConstraintValues.ToList();
                        for (int index = 0; index < criteria.FormationFluidType.SetConstraintValues.Count; index++)
                        {
                            // Index i of the string array holds the converted form of the enum
                            // member at index i of the set.
                            setConstraintEnumerationValues[index] = PerforationAnalysisOperationSeabedImpl.ConvertToString(setConstraintEnumeration[index]);
                        }


                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintEnumerationValues)));
                    }
                    else
                    {
						// The single enum value goes through the same conversion so single-value
						// and set comparisons use one string format.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(PerforationAnalysisOperationSeabedImpl.ConvertToString(criteria.FormationFluidType.SingletonConstraintValue))));
                    }

                return conditional;
            }

            return conditional;
        }

        /// <summary>
        /// Same pattern as GetFlowingBHP, applied to the GAS_FLOW_RATE column with a DOUBLE
        /// placeholder.
        /// </summary>
        protected IConditional GetGasFlowRate(PerforationAnalysisOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            IConditional conditional = null;

            ISimpleTableReference pmtaReference = this.GetSimpleTableReference("PMTA", Model.GetEntity("PerforationAnalysisOperation"));

            if (criteria.GasFlowRate.Operator == PredicateOperator.IS_NULL || 
                criteria.GasFlowRate.Operator == PredicateOperator.IS_NOT_NULL)
            {
                conditional =
                    StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            pmtaReference.QueryEntity.GetAttribute("GAS_FLOW_RATE"), pmtaReference), criteria.GasFlowRate.Operator);

                return conditional;
            }
            
            if (criteria.GasFlowRate.Operator != PredicateOperator.BETWEEN && 
                criteria.GasFlowRate.Operator != PredicateOperator.NOT_BETWEEN)
            {
                
                    // The placeholder index is parameterBindings.Count read before the append
                    // below, keeping the two aligned.
                    conditional =
                        StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(pmtaReference.QueryEntity.GetAttribute("GAS_FLOW_RATE"), pmtaReference), criteria.GasFlowRate.Operator,
                            StarfishQueryFactory.CreateParameterOperand(
                                parameterBindings.Count, QueryDataTypes.DOUBLE, "doubleDataConstraint"));

                    // A set becomes one array binding. Otherwise the single double is bound.
                    if (criteria.GasFlowRate.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GasFlowRate.SetConstraintValues.ToArray())));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GasFlowRate.SingletonConstraintValue)));
                    }

                return conditional;
            }

            return conditional;
        }

        /// <summary>
        /// Builds the GENERATED_BY predicate with the same steps as GetFieldName: null tests
        /// without bindings, optional case folding, then one binding for the value or the set.
        /// </summary>
        protected IConditional GetGeneratedBy(PerforationAnalysisOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            IConditional conditional = null;

            ISimpleTableReference pmtaReference = this.GetSimpleTableReference("PMTA", Model.GetEntity("PerforationAnalysisOperation"));

            if (criteria.GeneratedBy.Operator == PredicateOperator.IS_NULL || 
                criteria.GeneratedBy.Operator == PredicateOperator.IS_NOT_NULL)
            {
                conditional =
                    StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            pmtaReference.QueryEntity.GetAttribute("GENERATED_BY"), pmtaReference), criteria.GeneratedBy.Operator);

                return conditional;
            }
            
            if (criteria.GeneratedBy.Operator != PredicateOperator.BETWEEN && 
                criteria.GeneratedBy.Operator != PredicateOperator.NOT_BETWEEN)
            {
                // When case is ignored, UPPER wraps the column and every bound value is
                // upper-cased, so stored "abc" matches criterion "ABC".
                if (criteria.GeneratedBy.IsCaseInsensitive)
                {
                    conditional =
                        StarfishQueryFactory.CreateBinaryPredicate(
                             StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, new IAttributeOperand[]
                                 {
                                     StarfishQueryFactory.CreateAttributeOperand(pmtaReference.QueryEntity.GetAttribute("GENERATED_BY"), pmtaReference)
                                 }), criteria.GeneratedBy.Operator,
                             StarfishQueryFactory.CreateParameterOperand(
                                 parameterBindings.Count, QueryDataTypes.NVARCHAR, "stringDataConstraint"));

                    // The set is copied before upper-casing so the criteria object's values are
                    // not changed.
                    if (criteria.GeneratedBy.SetConstraintValues != null)
                    {
                        string[] setConstraintEnumerationValues = new string[criteria.GeneratedBy.SetConstraintValues.Count];
                        criteria.GeneratedBy.SetConstraintValues.CopyTo(setConstraintEnumerationValues, 0);

                        for (int index = 0; index < setConstraintEnumerationValues.Length; index++)
                        {
                            setConstraintEnumerationValues[index] = setConstraintEnumerationValues[index].ToUpper();
                        }


                        // One array binding covers the whole set and fills the single placeholder
                        // built above.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintEnumerationValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GeneratedBy.SingletonConstraintValue.ToUpper())));
                    }
                }
                else
                {
                    // Case-sensitive comparison: no UPPER on the column, and values are bound
                    // unchanged.
                    conditional =
                        StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(pmtaReference.QueryEntity.GetAttribute("GENERATED_BY"), pmtaReference), criteria.GeneratedBy.Operator,
                            StarfishQueryFactory.CreateParameterOperand(
                                parameterBindings.Count, QueryDataTypes.NVARCHAR, "stringDataConstraint"));

                    if (criteria.GeneratedBy.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GeneratedBy.SetConstraintValues.ToArray())));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GeneratedBy.SingletonConstraintValue)));
                    }
                }

                return conditional;
            }

            // Only BETWEEN and NOT_BETWEEN end here. Null is returned and no binding has been
            // added.
            return conditional;
        }
        }
    }
}
