/*
 * Builds query filter conditions for six columns of the WELL_OPTIMIZER_OPERATION_SEABED entity
 * inside the seabed accessor's nested QueryProcessor. Each method reads the operator and
 * constraint values of one field of a WellOptimizerOperationAccessor.QueryCriteria and returns an
 * IConditional over the matching column. IS_NULL and IS_NOT_NULL become a predicate with no value.
 * Every other operator except BETWEEN and NOT_BETWEEN becomes a binary predicate whose parameter
 * operand is numbered by the current size of the shared parameterBindings list, and the matching
 * value is then appended to that list. For BETWEEN and NOT_BETWEEN the methods return null and add
 * nothing, and enum-valued fields are converted to strings before binding.
 */
#pragma warning disable
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.ComponentModel;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;



    /// <summary>
    /// <b>WellOptimizerOperationSeabedImplAccessor</b> is the implementation accessor for IImplWellOptimizerOperation mapped to the Seabed data store.
    /// </summary>
    [Description( "<b>WellOptimizerOperationSeabedImplAccessor</b> is the implementation accessor for IImplWellOptimizerOperation mapped to the Seabed data store." )]
    [ExcludeFromCodeCoverage]
    public partial class WellOptimizerOperationSeabedImplAccessor : ImplAccessor<IImplWellOptimizerOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>
    {
       

        [ExcludeFromCodeCoverage]
        internal new partial class QueryProcessor : OperationSeabedImplAccessor.QueryProcessor
        {


		    /// <summary>
		    /// Builds the condition on the POWER column from criteria.Power. The returned predicate
		    /// points by position at the value this method appends to parameterBindings, so the
		    /// predicate and that list entry have to be used together.
		    /// </summary>
		    protected IConditional GetPower(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
		    {
                // ret is assigned only in the two handled branches, so it is still null when the
                // operator is BETWEEN or NOT_BETWEEN.
                IConditional ret = null;

                    // All six methods pass the same alias "WellOptimizerOperation" and the same
                    // entity name, so every column here is looked up on that one entity.
                    ISimpleTableReference wellOptimizerOperationTableReference = GetSimpleTableReference("WellOptimizerOperation", Model.GetEntity("WELL_OPTIMIZER_OPERATION_SEABED"));
                // Null tests carry no operand value, so this branch leaves parameterBindings
                // untouched and the next parameter index is unchanged.
                if (criteria.Power.Operator == PredicateOperator.IS_NULL || criteria.Power.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    ret = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(wellOptimizerOperationTableReference.QueryEntity.GetAttribute("POWER"), wellOptimizerOperationTableReference), criteria.Power.Operator);
                    return ret;
                }
                else if ( criteria.Power.Operator != PredicateOperator.BETWEEN && criteria.Power.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter index is read from parameterBindings.Count before the value is
                    // added, so it equals the slot the value lands in. With two bindings already
                    // present, the operand gets index 2 and the value added below becomes element
                    // 2. Adding the value first would make the index one too high.
                    ret = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(wellOptimizerOperationTableReference.QueryEntity.GetAttribute("POWER"), wellOptimizerOperationTableReference), criteria.Power.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "power"));
                    // A non-null set is bound as one array value, and it must hold a double[] at
                    // run time or the cast throws InvalidCastException. Otherwise the single value
                    // is bound on its own, so exactly one entry is added either way.
                    if (criteria.Power.SetConstraintValues != null)
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.Power.SetConstraintValues)));
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Power.SingletonConstraintValue)));
                    return ret;
                }
                // Reached only for BETWEEN and NOT_BETWEEN, which neither branch handles. Null is
                // returned and no binding is added.
                return ret;
            }
		    /// <summary>
		    /// Builds the condition on the POWER_TYPE column, whose OptimizerPowerTypes values are
		    /// compared as text rather than as enum numbers.
		    /// </summary>
		    protected IConditional GetPowerType(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
		    {
                IConditional ret = null;

                    ISimpleTableReference wellOptimizerOperationTableReference = GetSimpleTableReference("WellOptimizerOperation", Model.GetEntity("WELL_OPTIMIZER_OPERATION_SEABED"));
                // As in GetPower, null tests add no binding.
                if (criteria.PowerType.Operator == PredicateOperator.IS_NULL || criteria.PowerType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    ret = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(wellOptimizerOperationTableReference.QueryEntity.GetAttribute("POWER_TYPE"), wellOptimizerOperationTableReference), criteria.PowerType.Operator);
                    return ret;
                }
                else if ( criteria.PowerType.Operator != PredicateOperator.BETWEEN && criteria.PowerType.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter is typed NVARCHAR because both branches below convert the enum
                    // values to strings before binding them. The index follows the same
                    // Count-before-add rule as GetPower.
                    ret = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(wellOptimizerOperationTableReference.QueryEntity.GetAttribute("POWER_TYPE"), wellOptimizerOperationTableReference), criteria.PowerType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "powerType"));
                    // Both branches convert with WellOptimizerOperationSeabedImpl.ConvertToString,
                    // so set and single values are bound in the same text form.
                    if (criteria.PowerType.SetConstraintValues != null)
                    {
                        // The string array is sized to the set, so a set of three enums yields
                        // three strings and an empty set an empty array. The set must be a
                        // List<OptimizerPowerTypes> at run time for the cast to succeed.
                        var serializedEnums = new String[criteria.PowerType.SetConstraintValues.Count];
                        var powerTypeEnums = (List<OptimizerPowerTypes>)criteria.PowerType.SetConstraintValues;
                        for (int i = 0; i < criteria.PowerType.SetConstraintValues.Count; i++)
                        {
                            // Each enum is converted in place at the same index, which keeps the
                            // order of the set.
                            serializedEnums[i] = WellOptimizerOperationSeabedImpl.ConvertToString(powerTypeEnums[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((String[])serializedEnums)));
                    }
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(WellOptimizerOperationSeabedImpl.ConvertToString(criteria.PowerType.SingletonConstraintValue))));
                    return ret;
                }
                // Null for BETWEEN and NOT_BETWEEN, with parameterBindings unchanged.
                return ret;
            }
		    /// <summary>
		    /// Builds the condition on the PRESSURE_VALUES_PER_WELL column, which is compared as an
		    /// integer.
		    /// </summary>
		    protected IConditional GetPressureValuesPerWell(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
		    {
                IConditional ret = null;

                    ISimpleTableReference wellOptimizerOperationTableReference = GetSimpleTableReference("WellOptimizerOperation", Model.GetEntity("WELL_OPTIMIZER_OPERATION_SEABED"));
                // Null tests return at once without a binding.
                if (criteria.PressureValuesPerWell.Operator == PredicateOperator.IS_NULL || criteria.PressureValuesPerWell.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    ret = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(wellOptimizerOperationTableReference.QueryEntity.GetAttribute("PRESSURE_VALUES_PER_WELL"), wellOptimizerOperationTableReference), criteria.PressureValuesPerWell.Operator);
                    return ret;
                }
                else if ( criteria.PressureValuesPerWell.Operator != PredicateOperator.BETWEEN && criteria.PressureValuesPerWell.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The INTEGER parameter takes its index from the binding count before the
                    // value below is appended.
                    ret = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(wellOptimizerOperationTableReference.QueryEntity.GetAttribute("PRESSURE_VALUES_PER_WELL"), wellOptimizerOperationTableReference), criteria.PressureValuesPerWell.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "pressureValuesPerWell"));
                    // A set must be held as an int[] for the cast; otherwise the single integer
                    // value is bound.
                    if (criteria.PressureValuesPerWell.SetConstraintValues != null)
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[])criteria.PressureValuesPerWell.SetConstraintValues)));
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.PressureValuesPerWell.SingletonConstraintValue)));
                    return ret;
                }
                // Null for BETWEEN and NOT_BETWEEN, with nothing added to parameterBindings.
                return ret;
            }
		    /// <summary>
		    /// Builds the condition on the RATE_TYPE column, converting OptimizerRateTypes values
		    /// to text the same way GetPowerType does for power types.
		    /// </summary>
		    protected IConditional GetRateType(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
		    {
                IConditional ret = null;

                    ISimpleTableReference wellOptimizerOperationTableReference = GetSimpleTableReference("WellOptimizerOperation", Model.GetEntity("WELL_OPTIMIZER_OPERATION_SEABED"));
                // Null tests need no value and add no binding.
                if (criteria.RateType.Operator == PredicateOperator.IS_NULL || criteria.RateType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    ret = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(wellOptimizerOperationTableReference.QueryEntity.GetAttribute("RATE_TYPE"), wellOptimizerOperationTableReference), criteria.RateType.Operator);
                    return ret;
                }
                else if ( criteria.RateType.Operator != PredicateOperator.BETWEEN && criteria.RateType.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter is NVARCHAR because the rate types are bound as strings. Its
                    // index is the binding count before the append below.
                    ret = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(wellOptimizerOperationTableReference.QueryEntity.GetAttribute("RATE_TYPE"), wellOptimizerOperationTableReference), criteria.RateType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "powerType"));
                    if (criteria.RateType.SetConstraintValues != null)
                    {
                        // One string per enum in the set, in the same order, and an empty set
                        // gives an empty array.
                        var serializedEnums = new String[criteria.RateType.SetConstraintValues.Count];
                        // The set must be a List<OptimizerRateTypes> at run time for this cast.
                        var rateTypeEnums = (List<OptimizerRateTypes>)criteria.RateType.SetConstraintValues;
                        for (int i = 0; i < criteria.RateType.SetConstraintValues.Count; i++)
                        {
                            serializedEnums[i] = WellOptimizerOperationSeabedImpl.ConvertToString(rateTypeEnums[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((String[])serializedEnums)));
                    }
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(WellOptimizerOperationSeabedImpl.ConvertToString(criteria.RateType.SingletonConstraintValue))));
                    return ret;
                }
                // Null for BETWEEN and NOT_BETWEEN, with parameterBindings unchanged.
                return ret;
            }
		    /// <summary>
		    /// Builds the condition on the SEARCH_CONVERGANCE_TOLERANCE column, bound as a double
		    /// in the same way as POWER.
		    /// </summary>
		    protected IConditional GetSearchConverganceTolerance(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
		    {
                IConditional ret = null;

                    ISimpleTableReference wellOptimizerOperationTableReference = GetSimpleTableReference("WellOptimizerOperation", Model.GetEntity("WELL_OPTIMIZER_OPERATION_SEABED"));
                // IS_NULL and IS_NOT_NULL produce a predicate with no parameter.
                if (criteria.SearchConverganceTolerance.Operator == PredicateOperator.IS_NULL || criteria.SearchConverganceTolerance.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    ret = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(wellOptimizerOperationTableReference.QueryEntity.GetAttribute("SEARCH_CONVERGANCE_TOLERANCE"), wellOptimizerOperationTableReference), criteria.SearchConverganceTolerance.Operator);
                    return ret;
                }
                else if ( criteria.SearchConverganceTolerance.Operator != PredicateOperator.BETWEEN && criteria.SearchConverganceTolerance.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The DOUBLE parameter index equals the binding count before the value below
                    // is added.
                    ret = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(wellOptimizerOperationTableReference.QueryEntity.GetAttribute("SEARCH_CONVERGANCE_TOLERANCE"), wellOptimizerOperationTableReference), criteria.SearchConverganceTolerance.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "power"));
                    // A set must be a double[] at run time; otherwise the single double is bound.
                    if (criteria.SearchConverganceTolerance.SetConstraintValues != null)
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.SearchConverganceTolerance.SetConstraintValues)));
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.SearchConverganceTolerance.SingletonConstraintValue)));
                    return ret;
                }
                // Null for BETWEEN and NOT_BETWEEN, with no binding added.
                return ret;
            }
		    /// <summary>
		    /// Builds the condition on the SEARCH_MARGIN_GRADIENT column, following the same
		    /// double-valued pattern as GetPower and GetSearchConverganceTolerance.
		    /// </summary>
		    protected IConditional GetSearchMarginGradient(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
		    {
                IConditional ret = null;

                    ISimpleTableReference wellOptimizerOperationTableReference = GetSimpleTableReference("WellOptimizerOperation", Model.GetEntity("WELL_OPTIMIZER_OPERATION_SEABED"));
                // Null tests bind nothing.
                if (criteria.SearchMarginGradient.Operator == PredicateOperator.IS_NULL || criteria.SearchMarginGradient.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    ret = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(wellOptimizerOperationTableReference.QueryEntity.GetAttribute("SEARCH_MARGIN_GRADIENT"), wellOptimizerOperationTableReference), criteria.SearchMarginGradient.Operator);
                    return ret;
                }
                else if ( criteria.SearchMarginGradient.Operator != PredicateOperator.BETWEEN && criteria.SearchMarginGradient.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The index is taken before the append, so the operand and the value added
                    // below share one slot in parameterBindings.
                    ret = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(wellOptimizerOperationTableReference.QueryEntity.GetAttribute("SEARCH_MARGIN_GRADIENT"), wellOptimizerOperationTableReference), criteria.SearchMarginGradient.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "power"));
                    // A set is bound as one double[] entry and a single value as one entry, so the
                    // list always grows by exactly one here.
                    if (criteria.SearchMarginGradient.SetConstraintValues != null)
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.SearchMarginGradient.SetConstraintValues)));
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.SearchMarginGradient.SingletonConstraintValue)));
                    return ret;
                }
                // Reached only for BETWEEN and NOT_BETWEEN, returning null with parameterBindings
                // unchanged.
                return ret;
            }
        }    
    }
}
#pragma warning restore
