/*
 * Turns query criteria on a single-point calibration's water viscosity calibration factor data
 * reference and its water viscosity correlation into predicates over the SinglePointCalibrations
 * table, and supplies that table's primary key operand. Each builder reads the criterion's
 * operator and builds a predicate against one column. For operators that carry a value, it appends
 * the bound value to parameterBindings and uses the list's current count as the parameter
 * position, so each parameter operand and its value share one index. Callers must therefore pass
 * one shared list through successive builders and must not reorder it. Operators a builder does
 * not handle yield null and add no binding.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    /// <summary>
    /// <b>SinglePointCalibrationSeabedImplAccessor</b> is the implementation accessor for IImplSinglePointCalibration mapped to the Seabed data store.
    /// </summary>
    public partial class SinglePointCalibrationSeabedImplAccessor : ImplAccessor<IImplSinglePointCalibration>, IAbstractEntityImplAccessor<IImplBlackOilCalibration>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// This class exposes methods to find constructs of query expression in the Starfish query model for the SinglePointCalibrationSeabedImplAccessor.
        /// </summary>
        internal partial class QueryProcessor : BlackOilCalibrationSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Builds the predicate for the factor data reference by comparing the
            /// WaterViscosityCalibrationFactorDataID foreign key column, never the referenced
            /// object, with the integer CalibrationFactorDataID of each constraint value's root
            /// part.
            /// </summary>
            protected IConditional GetWaterViscosityCalibrationFactorData(SinglePointCalibrationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var singlePointCalibrationEntity = Model.GetEntity(@"SinglePointCalibration");
                var singlePointCalibrationTable = GetSimpleTableReference(@"SinglePointCalibrations", singlePointCalibrationEntity);
                var model = Model;
                // Null tests only inspect the column, so these two branches create a unary
                // predicate and leave parameterBindings untouched.
                if (ReferenceEquals(criteria.WaterViscosityCalibrationFactorData.Operator, PredicateOperator.IS_NULL))
                {
                    return ((IConditional)StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(singlePointCalibrationEntity.GetAttribute(@"WaterViscosityCalibrationFactorDataID"), singlePointCalibrationTable), PredicateOperator.IS_NULL));
                }

                if (ReferenceEquals(criteria.WaterViscosityCalibrationFactorData.Operator, PredicateOperator.IS_NOT_NULL))
                {
                    return ((IConditional)StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(singlePointCalibrationEntity.GetAttribute(@"WaterViscosityCalibrationFactorDataID"), singlePointCalibrationTable), PredicateOperator.IS_NOT_NULL));
                }

                if (ReferenceEquals(criteria.WaterViscosityCalibrationFactorData.Operator, PredicateOperator.EQUAL_TO))
                {
                    // The parameter position is read before the add below, so the operand and its
                    // value line up: with two bindings already present, the operand points at
                    // index 2 and the value is appended as the third entry, at index 2.
                    var predicate = ((IConditional)StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(singlePointCalibrationEntity.GetAttribute(@"WaterViscosityCalibrationFactorDataID"), singlePointCalibrationTable), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"16", 0)));
                    // The singleton constraint value is converted to its Seabed implementation,
                    // and only its integer id is bound, because the column stores the key rather
                    // than the entity.
                    var valueOperandFactoryByLength = StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CalibrationFactorDataSeabedImpl>(criteria.WaterViscosityCalibrationFactorData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Unchanged).GetInt(@"CalibrationFactorDataID")));
                    parameterBindings.Add(valueOperandFactoryByLength);
                    return predicate;
                }

                // Same as the equality branch except for the operator, so a change to how the id
                // is read must be made in both.
                if (ReferenceEquals(criteria.WaterViscosityCalibrationFactorData.Operator, PredicateOperator.NOT_EQUAL_TO))
                {
                    var predicate = ((IConditional)StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(singlePointCalibrationEntity.GetAttribute(@"WaterViscosityCalibrationFactorDataID"), singlePointCalibrationTable), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"16", 0)));
                    var valueOperandFactoryByLength = StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CalibrationFactorDataSeabedImpl>(criteria.WaterViscosityCalibrationFactorData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Unchanged).GetInt(@"CalibrationFactorDataID")));
                    parameterBindings.Add(valueOperandFactoryByLength);
                    return predicate;
                }

                // For set membership, all ids travel in a single parameter slot as one array
                // value, so the list still grows by exactly one entry.
                if (ReferenceEquals(criteria.WaterViscosityCalibrationFactorData.Operator, PredicateOperator.IN))
                {
                    var predicate = ((IConditional)StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(singlePointCalibrationEntity.GetAttribute(@"WaterViscosityCalibrationFactorDataID"), singlePointCalibrationTable), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"16", 0)));
                    // When no set is supplied, the singleton value is bound instead, which turns
                    // IN into a one-id membership test.
                    if (criteria.WaterViscosityCalibrationFactorData.SetConstraintValues != null)
                    {
                        // The array is sized to the set, so three constraint values give a
                        // three-element id array. An empty set gives an empty array that is still
                        // bound.
                        var values = new int[criteria.WaterViscosityCalibrationFactorData.SetConstraintValues.Count];
                        for (var i = 0; i < criteria.WaterViscosityCalibrationFactorData.SetConstraintValues.Count; i++)
                        {
                            values[i] = ToImpl<CalibrationFactorDataSeabedImpl>(criteria.WaterViscosityCalibrationFactorData.SetConstraintValues[i]).GetRootPart(EntityCreateOption.Unchanged).GetInt(@"CalibrationFactorDataID");
                        }

                        var valueOperandFactoryByLength = StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values));
                        parameterBindings.Add(valueOperandFactoryByLength);
                    }
                    else
                    {
                        var valueOperandFactoryByLength = StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CalibrationFactorDataSeabedImpl>(criteria.WaterViscosityCalibrationFactorData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Unchanged).GetInt(@"CalibrationFactorDataID")));
                        parameterBindings.Add(valueOperandFactoryByLength);
                    }

                    return predicate;
                }

                // Mirrors the IN branch with the negated operator, including the fallback to the
                // singleton value when the set is null.
                if (ReferenceEquals(criteria.WaterViscosityCalibrationFactorData.Operator, PredicateOperator.NOT_IN))
                {
                    var predicate = ((IConditional)StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(singlePointCalibrationEntity.GetAttribute(@"WaterViscosityCalibrationFactorDataID"), singlePointCalibrationTable), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"16", 0)));
                    if (criteria.WaterViscosityCalibrationFactorData.SetConstraintValues != null)
                    {
                        var values = new int[criteria.WaterViscosityCalibrationFactorData.SetConstraintValues.Count];
                        for (var i = 0; i < criteria.WaterViscosityCalibrationFactorData.SetConstraintValues.Count; i++)
                        {
                            values[i] = ToImpl<CalibrationFactorDataSeabedImpl>(criteria.WaterViscosityCalibrationFactorData.SetConstraintValues[i]).GetRootPart(EntityCreateOption.Unchanged).GetInt(@"CalibrationFactorDataID");
                        }

                        var valueOperandFactoryByLength = StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values));
                        parameterBindings.Add(valueOperandFactoryByLength);
                    }
                    else
                    {
                        var valueOperandFactoryByLength = StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CalibrationFactorDataSeabedImpl>(criteria.WaterViscosityCalibrationFactorData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Unchanged).GetInt(@"CalibrationFactorDataID")));
                        parameterBindings.Add(valueOperandFactoryByLength);
                    }

                    return predicate;
                }

                // Reached for any operator not listed above, such as BETWEEN or the ordering
                // comparisons. The caller receives null, and no binding is added.
                return null;
            }

            /// <summary>
            /// Builds the predicate for the WaterViscosityCorrelation column, which holds the
            /// correlation as text, so each enum value is converted to its string form before it is
            /// bound.
            /// </summary>
            protected IConditional GetWaterViscosityCorrelation(SinglePointCalibrationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                var singlePointCalibrationTable = GetSimpleTableReference(@"SinglePointCalibrations", Model.GetEntity(@"SinglePointCalibration"));
                // Both null tests pass the criterion's own operator straight through to a unary
                // predicate, and no parameter is bound.
                if (ReferenceEquals(criteria.WaterViscosityCorrelation.Operator, PredicateOperator.IS_NULL) || ReferenceEquals(criteria.WaterViscosityCorrelation.Operator, PredicateOperator.IS_NOT_NULL))
                {
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(singlePointCalibrationTable.QueryEntity.GetAttribute(@"WaterViscosityCorrelation"), singlePointCalibrationTable), criteria.WaterViscosityCorrelation.Operator);
                    return result;
                }

                // Every remaining operator except the two range operators takes the binary path
                // with one NVARCHAR parameter, so equality, inequality, ordering and set operators
                // share this code.
                if (!ReferenceEquals(criteria.WaterViscosityCorrelation.Operator, PredicateOperator.BETWEEN) && !ReferenceEquals(criteria.WaterViscosityCorrelation.Operator, PredicateOperator.NOT_BETWEEN))
                {
                    // As in the factor data builder, the parameter position is the binding count
                    // before the value is appended a few lines below.
                    result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(singlePointCalibrationTable.QueryEntity.GetAttribute(@"WaterViscosityCorrelation"), singlePointCalibrationTable), criteria.WaterViscosityCorrelation.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"64"));
                    if (criteria.WaterViscosityCorrelation.SetConstraintValues != null)
                    {
                        var values = new string[criteria.WaterViscosityCorrelation.SetConstraintValues.Count];
                        // This cast requires the set to be a List of WaterViscosityCorrelation;
                        // any other IList implementation throws InvalidCastException here.
                        var setConstraintValues = (List<WaterViscosityCorrelation>)criteria.WaterViscosityCorrelation.SetConstraintValues;
                        for (var i = 0; i < criteria.WaterViscosityCorrelation.SetConstraintValues.Count; i++)
                        {
                            // Each correlation is converted by the implementation's
                            // ConvertToString, so a set of two correlations becomes a two-element
                            // string array bound as one parameter.
                            values[i] = SinglePointCalibrationSeabedImpl.ConvertToString(setConstraintValues[i]);
                        }

                        var valueOperandFactoryByLength = StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values));
                        parameterBindings.Add(valueOperandFactoryByLength);
                    }
                    else
                    {
                        // Without a set, the single value is converted and bound, so even IN with
                        // no set compares against one string.
                        var valueOperandFactoryByLength = StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(SinglePointCalibrationSeabedImpl.ConvertToString(criteria.WaterViscosityCorrelation.SingletonConstraintValue)));
                        parameterBindings.Add(valueOperandFactoryByLength);
                    }

                    return result;
                }

                // Only BETWEEN and NOT_BETWEEN reach this point, and result is still null here, so
                // no predicate or binding is produced for them.
                return result;
            }

            /// <summary>
            /// Returns a one-element array holding the SinglePointCalibrationID column of the
            /// SinglePointCalibrations table reference, so callers see a single-column key.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                var singlePointCalibrationEntity = Model.GetEntity(@"SinglePointCalibration");
                return new[] { StarfishQueryFactory.CreateAttributeOperand(singlePointCalibrationEntity.GetAttribute(@"SinglePointCalibrationID"), GetSimpleTableReference(@"SinglePointCalibrations", singlePointCalibrationEntity)) };
            }
        }
    }
}
