/*
 * Turns individual fields of a single-point calibration query criteria into query predicates over
 * the SinglePointCalibration table. Each method reads one field's operator and builds an
 * IConditional, or returns null when it does not handle that operator. The only state the methods
 * change is the caller's parameterBindings list. Each parameter operand takes the list's current
 * count as its index, and the matching value is then appended at that same position. Predicates
 * built one after another against one list therefore get consecutive parameter positions.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class SinglePointCalibrationSeabedImplAccessor : ImplAccessor<IImplSinglePointCalibration>, IAbstractEntityImplAccessor<IImplBlackOilCalibration>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        internal partial class QueryProcessor : BlackOilCalibrationSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Builds the predicate for the reference to calibration factor data. The reference is
            /// compared by the referenced entity's integer ENTITY_ID, not by the object itself.
            /// BETWEEN, NOT_BETWEEN and any other operator not handled below fall through to null.
            /// </summary>
            protected IConditional GetOilViscosityAtOrBelowBpCalibrationFactorData(SinglePointCalibrationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Looks up the entity definition and table reference again on each call; the
                // attribute operands below need both.
                IEntityDefinition queryEntityDefinition = Model.GetEntity("Velroren.Production.Engineering.Model.StandardDomain.SinglePointCalibration");
                ISimpleTableReference queryEntityReference = GetSimpleTableReference("SinglePointCalibration", queryEntityDefinition);

                IModel model = Model;
                // The null checks compare the stored reference column itself, so no parameter
                // value is appended.
                if (criteria.OilViscosityAtOrBelowBpCalibrationFactorData.Operator == PredicateOperator.IS_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntityDefinition.GetAttribute("OilViscosityAtOrBelowBpCalibrationFactorData"), queryEntityReference), PredicateOperator.IS_NULL);
                }
                else if (criteria.OilViscosityAtOrBelowBpCalibrationFactorData.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntityDefinition.GetAttribute("OilViscosityAtOrBelowBpCalibrationFactorData"), queryEntityReference), PredicateOperator.IS_NOT_NULL);
                }
                else if (criteria.OilViscosityAtOrBelowBpCalibrationFactorData.Operator == PredicateOperator.EQUAL_TO)
                {
                    // The operand index is parameterBindings.Count, read before the Add on the
                    // next line. For example, with two bindings already present, the operand gets
                    // index 2 and the ID is appended at index 2. Swapping these two steps would
                    // shift the index by one.
                    IConditional conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntityDefinition.GetAttribute("OilViscosityAtOrBelowBpCalibrationFactorData"), queryEntityReference), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Int", 0));
                    // Resolves the criteria object to its implementation and reads ENTITY_ID from
                    // the root part. CreateIfMissing means a root part is created rather than the
                    // lookup failing when none exists yet.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)ToImpl<CalibrationFactorDataSeabedImpl>(criteria.OilViscosityAtOrBelowBpCalibrationFactorData.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("ENTITY_ID"))));
                    return conditional;
                }
                else if (criteria.OilViscosityAtOrBelowBpCalibrationFactorData.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    IConditional conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntityDefinition.GetAttribute("OilViscosityAtOrBelowBpCalibrationFactorData"), queryEntityReference), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Int", 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)ToImpl<CalibrationFactorDataSeabedImpl>(criteria.OilViscosityAtOrBelowBpCalibrationFactorData.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("ENTITY_ID"))));
                    return conditional;
                }
                else if (criteria.OilViscosityAtOrBelowBpCalibrationFactorData.Operator == PredicateOperator.IN)
                {
                    // IN and NOT_IN still bind a single parameter slot, which holds either an int
                    // array or a single int.
                    IConditional conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntityDefinition.GetAttribute("OilViscosityAtOrBelowBpCalibrationFactorData"), queryEntityReference), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Int", 0));
                    // With set values, every referenced entity is mapped to its ID. For example,
                    // two set values whose IDs are 7 and 12 give one binding holding [7, 12].
                    if (criteria.OilViscosityAtOrBelowBpCalibrationFactorData.SetConstraintValues != null)
                    {
                        int[] outputs = new int[criteria.OilViscosityAtOrBelowBpCalibrationFactorData.SetConstraintValues.Count];
                        for (int i=0; i<criteria.OilViscosityAtOrBelowBpCalibrationFactorData.SetConstraintValues.Count; i++)
                        {
                            outputs[i]=(int)ToImpl<CalibrationFactorDataSeabedImpl>(criteria.OilViscosityAtOrBelowBpCalibrationFactorData.SetConstraintValues[i]).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("ENTITY_ID");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(outputs)));
                    }
                    else
                    {
                        // Without set values, the singleton value is bound as a lone ID. It then
                        // goes through the same root-part lookup as the equality branches.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)ToImpl<CalibrationFactorDataSeabedImpl>(criteria.OilViscosityAtOrBelowBpCalibrationFactorData.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("ENTITY_ID"))));
                    }
                    return conditional;
                }
                else if (criteria.OilViscosityAtOrBelowBpCalibrationFactorData.Operator == PredicateOperator.NOT_IN)
                {
                    // Mirrors the IN branch with the operator negated. The array-versus-single
                    // choice and the binding order are the same.
                    IConditional conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntityDefinition.GetAttribute("OilViscosityAtOrBelowBpCalibrationFactorData"), queryEntityReference), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Int", 0));
                    if (criteria.OilViscosityAtOrBelowBpCalibrationFactorData.SetConstraintValues != null)
                    {
                        int[] outputs = new int[criteria.OilViscosityAtOrBelowBpCalibrationFactorData.SetConstraintValues.Count];
                        for (int i=0; i<criteria.OilViscosityAtOrBelowBpCalibrationFactorData.SetConstraintValues.Count; i++)
                        {
                            outputs[i]=(int)ToImpl<CalibrationFactorDataSeabedImpl>(criteria.OilViscosityAtOrBelowBpCalibrationFactorData.SetConstraintValues[i]).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("ENTITY_ID");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(outputs)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)ToImpl<CalibrationFactorDataSeabedImpl>(criteria.OilViscosityAtOrBelowBpCalibrationFactorData.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("ENTITY_ID"))));
                    }
                    return conditional;
                }
                // Reached for any operator not matched above. The caller gets no predicate and no
                // binding is added.
                return null;
            }
            /// <summary>
            /// Returns null for every criteria value, so this field never contributes a predicate
            /// or a parameter binding. The definition and table lookups run but their results are
            /// not used in the result.
            /// </summary>
            protected IConditional GetTestDataPoints(SinglePointCalibrationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IEntityDefinition queryEntityDefinition = Model.GetEntity("Velroren.Production.Engineering.Model.StandardDomain.SinglePointCalibration");
                ISimpleTableReference queryEntityReference = GetSimpleTableReference("SinglePointCalibration", queryEntityDefinition);

                IModel model = Model;
                return null;
            }
            /// <summary>
            /// Builds the predicate for the TestTemperature double column.
            /// </summary>
            protected IConditional GetTestTemperature(SinglePointCalibrationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference queryEntityReference = GetSimpleTableReference("SinglePointCalibration", Model.GetEntity("Velroren.Production.Engineering.Model.StandardDomain.SinglePointCalibration"));

                // Both null checks pass the criteria operator straight through and need no
                // parameter.
                if (criteria.TestTemperature.Operator == PredicateOperator.IS_NULL || criteria.TestTemperature.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntityReference.QueryEntity.GetAttribute("TestTemperature"), queryEntityReference), criteria.TestTemperature.Operator);
                    return conditional;
                }
                else if (criteria.TestTemperature.Operator != PredicateOperator.BETWEEN && criteria.TestTemperature.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Every remaining operator except BETWEEN and NOT_BETWEEN goes into one binary
                    // predicate with a DOUBLE parameter slot. This includes ordering comparisons
                    // as well as IN and NOT_IN. The index follows the same count-before-add rule
                    // as the reference method.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntityReference.QueryEntity.GetAttribute("TestTemperature"), queryEntityReference), criteria.TestTemperature.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Double"));
                    if (criteria.TestTemperature.SetConstraintValues != null)
                    {
                        // The set values are cast directly to double[]. This succeeds only when
                        // the collection behind SetConstraintValues is actually a double array,
                        // and otherwise throws InvalidCastException.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.TestTemperature.SetConstraintValues)));
                    }
                    else
                    {
                        // Used whenever no set values are present, including for EQUAL_TO and
                        // range comparisons.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.TestTemperature.SingletonConstraintValue)));
                    }

                    return conditional;
                }
                // BETWEEN and NOT_BETWEEN reach here with conditional still null, so no predicate
                // or binding is produced for them.
                return conditional;
            }
            /// <summary>
            /// Builds the predicate for the UseOilDensity flag. The flag is queried as an INTEGER
            /// column, so each boolean criterion value is converted to an int before binding.
            /// </summary>
            protected IConditional GetUseOilDensity(SinglePointCalibrationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference queryEntityReference = GetSimpleTableReference("SinglePointCalibration", Model.GetEntity("Velroren.Production.Engineering.Model.StandardDomain.SinglePointCalibration"));

                if (criteria.UseOilDensity.Operator == PredicateOperator.IS_NULL || criteria.UseOilDensity.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntityReference.QueryEntity.GetAttribute("UseOilDensity"), queryEntityReference), criteria.UseOilDensity.Operator);
                    return conditional;
                }
                else if (criteria.UseOilDensity.Operator != PredicateOperator.BETWEEN && criteria.UseOilDensity.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // One integer parameter slot serves both the single-value and the set-value
                    // cases.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntityReference.QueryEntity.GetAttribute("UseOilDensity"), queryEntityReference), criteria.UseOilDensity.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Int"));
                    if (criteria.UseOilDensity.SetConstraintValues != null)
                    {
                        int[] output = new int[criteria.UseOilDensity.SetConstraintValues.Count];
                        // The cast requires the set collection to be a List<bool>; any other
                        // collection type throws InvalidCastException. The loop bound still reads
                        // SetConstraintValues.Count, which equals the list's count because both
                        // refer to the same object.
                        List<bool> UseOilDensityTempList = (List<bool>)(criteria.UseOilDensity.SetConstraintValues);
                        for (int i = 0; i < criteria.UseOilDensity.SetConstraintValues.Count; i++)
                        {
                            // Each flag goes through the same ConvertToInt32Internal conversion
                            // that is used for the singleton case. This keeps set members and
                            // single values in one encoding.
                            output[i] = SinglePointCalibrationSeabedImpl.ConvertToInt32Internal(UseOilDensityTempList[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(output)));
                    }
                    else
                    {
                        // A single flag is converted with the same helper and bound as one int.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(SinglePointCalibrationSeabedImpl.ConvertToInt32Internal(criteria.UseOilDensity.SingletonConstraintValue))));
                    }
                    return conditional;
                }
                // BETWEEN and NOT_BETWEEN end here with null, as in the temperature method.
                return conditional;
            }
        }
    }
}
