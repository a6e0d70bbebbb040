/*
 * Builds query filter conditions on the calibration point table, reached through the
 * black-oil-calibration-to-calibration-point association, for two single-point-calibration
 * criteria. GetBelowBBPOFVF compares the calibration point ordinal with ordinals read from
 * calibration point implementations, and GetBelowBBPType compares the PVT point type with strings
 * converted from CalibrationType values. Both methods share the caller's parameterBindings list. A
 * value-bearing filter takes parameterBindings.Count as its parameter index and then appends its
 * value, so each index matches the position of its bound value. Filters must therefore be built in
 * the same order their values are added, and an operator a method does not handle yields null.
 */
using System;
using System.Collections.Generic;

using System.Diagnostics.CodeAnalysis;

using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public partial class SinglePointCalibrationSeabedImplAccessor : ImplAccessor<IImplSinglePointCalibration>, IAbstractEntityImplAccessor<IImplBlackOilCalibration>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		#region Query Processor

		internal partial class QueryProcessor : BlackOilCalibrationSeabedImplAccessor.QueryProcessor
		{

            /// <summary>
            /// Turns the BelowBBPOFVF criterion into a condition on the calibration point ordinal;
            /// only IS_NULL, IS_NOT_NULL, EQUAL_TO, NOT_EQUAL_TO, IN and NOT_IN produce a filter,
            /// and the last four also append exactly one value to parameterBindings.
            /// </summary>
            protected IConditional GetBelowBBPOFVF(SinglePointCalibrationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // The entity definition is fetched once and reused by every branch to look up the
                // ordinal attribute.
                IEntityDefinition calibrationPointEntity = Model.GetEntity(EntityNameConstants.CalibrationPointEntity); 
                // Every branch filters against this table reference, so the condition applies to
                // calibration points associated with the black-oil calibration.
                ISimpleTableReference calibrationPointTableReference = GetSimpleTableReference(EntityRelationshipNameConstants.BlackOilCalibrationCalibrationPointAssociation,
                                                    calibrationPointEntity);
                // The null checks take no value, so nothing is added to parameterBindings and the
                // indexes of later parameters stay unchanged.
                if (criteria.BelowBBPOFVF.Operator == PredicateOperator.IS_NULL)
                {
                    IConditional isNullFilter =
                       StarfishQueryFactory.CreatePredicate(
                               StarfishQueryFactory.CreateAttributeOperand(
                                       calibrationPointEntity.GetAttribute(CalibrationPointSchema.CalibrationPointOrdinalAttributeTag), calibrationPointTableReference),
                               PredicateOperator.IS_NULL);

                    return isNullFilter;
                }
                else if (criteria.BelowBBPOFVF.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    IConditional isNotNullFilter =
                       StarfishQueryFactory.CreatePredicate(
                               StarfishQueryFactory.CreateAttributeOperand(
                                       calibrationPointEntity.GetAttribute(CalibrationPointSchema.CalibrationPointOrdinalAttributeTag), calibrationPointTableReference),
                               PredicateOperator.IS_NOT_NULL);

                    return isNotNullFilter;
                }
                else if (criteria.BelowBBPOFVF.Operator == PredicateOperator.EQUAL_TO)
                {
                    // The parameter index is read before the value is added, so with two bindings
                    // already present the operand gets index 2 and the ordinal added below lands
                    // at position 2.
                    IConditional equalFilter =
                        StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateAttributeOperand(
                                         calibrationPointEntity.GetAttribute(CalibrationPointSchema.CalibrationPointOrdinalAttributeTag), calibrationPointTableReference),
                                 PredicateOperator.EQUAL_TO,
                                 StarfishQueryFactory.CreateParameterOperand(
                                    parameterBindings.Count, QueryDataTypes.INTEGER));

                    // The compared value is the integer ordinal field from the root part of the
                    // constraint's CalibrationPointSeabedImpl, not the object itself.
                    parameterBindings.Add(
                        StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                        ToImpl<CalibrationPointSeabedImpl>(criteria.BelowBBPOFVF.SingletonConstraintValue).GetRootPart(EntityCreateOption.IF_NOT_EXISTS).GetInt(CalibrationPointSchema.CalibrationPointOrdinalFieldTag))));

                    return equalFilter;
                }
                else if (criteria.BelowBBPOFVF.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    // This branch follows the same index-then-append order as EQUAL_TO, with only
                    // the operator reversed.
                    IConditional notEqualFilter =
                            StarfishQueryFactory.CreateBinaryPredicate(
                                    StarfishQueryFactory.CreateAttributeOperand(
                                             calibrationPointEntity.GetAttribute(CalibrationPointSchema.CalibrationPointOrdinalAttributeTag), calibrationPointTableReference),
                                     PredicateOperator.NOT_EQUAL_TO,
                                     StarfishQueryFactory.CreateParameterOperand(
                                        parameterBindings.Count, QueryDataTypes.INTEGER));

                    parameterBindings.Add(
                        StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                        ToImpl<CalibrationPointSeabedImpl>(criteria.BelowBBPOFVF.SingletonConstraintValue).GetRootPart(EntityCreateOption.IF_NOT_EXISTS).GetInt(CalibrationPointSchema.CalibrationPointOrdinalFieldTag))));

                    return notEqualFilter;
                }
                else if (criteria.BelowBBPOFVF.Operator == PredicateOperator.IN)
                {
                    // The IN operand is still typed INTEGER, even when an integer array is bound
                    // to it below.
                    IConditional inFilter =
                        StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateAttributeOperand(
                                         calibrationPointEntity.GetAttribute(CalibrationPointSchema.CalibrationPointOrdinalAttributeTag), calibrationPointTableReference),
                                 PredicateOperator.IN,
                                 StarfishQueryFactory.CreateParameterOperand(
                                    parameterBindings.Count, QueryDataTypes.INTEGER));

                    // A set of constraint values takes precedence, and the singleton value is used
                    // only when no set is given.
                    if (criteria.BelowBBPOFVF.SetConstraintValues != null)
                    {
                        // The array length follows the set's count, so an empty set binds an empty
                        // array; three calibration points bind three ordinals in list order.
                        int[] intArray = new int[criteria.BelowBBPOFVF.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.BelowBBPOFVF.SetConstraintValues.Count; i++)
                        {
                            // Each set element is converted to its implementation separately, and
                            // its ordinal is read from that element's own root part.
                            intArray[i] = ToImpl<CalibrationPointSeabedImpl>(criteria.BelowBBPOFVF.SetConstraintValues[i]).GetRootPart(EntityCreateOption.IF_NOT_EXISTS).GetInt(CalibrationPointSchema.CalibrationPointOrdinalFieldTag);
                        }
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(intArray)));
                    }
                    else
                    {
                        // Without a set, a single ordinal is bound to the IN parameter in place of
                        // an array.
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                            ToImpl<CalibrationPointSeabedImpl>(criteria.BelowBBPOFVF.SingletonConstraintValue).GetRootPart(EntityCreateOption.IF_NOT_EXISTS).GetInt(CalibrationPointSchema.CalibrationPointOrdinalFieldTag))));
                    }
                    return inFilter;
                }
                else if (criteria.BelowBBPOFVF.Operator == PredicateOperator.NOT_IN)
                {
                    // NOT_IN mirrors the IN branch, with the same set-or-singleton choice and a
                    // single appended binding.
                    IConditional inFilter =
                        StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateAttributeOperand(
                                         calibrationPointEntity.GetAttribute(CalibrationPointSchema.CalibrationPointOrdinalAttributeTag), calibrationPointTableReference),
                                 PredicateOperator.NOT_IN,
                                 StarfishQueryFactory.CreateParameterOperand(
                                    parameterBindings.Count, QueryDataTypes.INTEGER));

                    if (criteria.BelowBBPOFVF.SetConstraintValues != null)
                    {
                        int[] intArray = new int[criteria.BelowBBPOFVF.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.BelowBBPOFVF.SetConstraintValues.Count; i++)
                        {
                            intArray[i] = ToImpl<CalibrationPointSeabedImpl>(criteria.BelowBBPOFVF.SetConstraintValues[i]).GetRootPart(EntityCreateOption.IF_NOT_EXISTS).GetInt(CalibrationPointSchema.CalibrationPointOrdinalFieldTag);
                        }
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(intArray)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                            ToImpl<CalibrationPointSeabedImpl>(criteria.BelowBBPOFVF.SingletonConstraintValue).GetRootPart(EntityCreateOption.IF_NOT_EXISTS).GetInt(CalibrationPointSchema.CalibrationPointOrdinalFieldTag))));
                    }
                    return inFilter;
                }

                // Any other operator returns null without touching parameterBindings.
                return null;
            }

            /// <summary>
            /// Turns the BelowBBPType criterion into a condition on the PVT point type attribute of
            /// the associated calibration points, matching CalibrationType values by their string
            /// form.
            /// </summary>
            protected IConditional GetBelowBBPType(SinglePointCalibrationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // The filter stays null for BETWEEN and NOT_BETWEEN, which is the value returned
                // for those operators.
                IConditional filter = null;
                // The attribute is later read through this reference's QueryEntity, so the entity
                // is not kept in a local variable here.
                ISimpleTableReference calibrationPointTableReference = GetSimpleTableReference(EntityRelationshipNameConstants.BlackOilCalibrationCalibrationPointAssociation,
                                                       Model.GetEntity(EntityNameConstants.CalibrationPointEntity));
                // The criterion's operator is passed straight to CreatePredicate, since only these
                // two operators take no operand.
                if (criteria.BelowBBPType.Operator == PredicateOperator.IS_NULL || criteria.BelowBBPType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    filter = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(calibrationPointTableReference.QueryEntity.GetAttribute(CalibrationPointSchema.PVTPointTypeAttribute), calibrationPointTableReference),
                            criteria.BelowBBPType.Operator);

                    return filter;
                }
                else if (criteria.BelowBBPType.Operator == PredicateOperator.BETWEEN || criteria.BelowBBPType.Operator == PredicateOperator.NOT_BETWEEN)
                {
                    // Range operators return null and add no binding, so the next parameter index
                    // is unaffected.
                    return filter;
                }
                else
                {
                    // Every other operator, including EQUAL_TO and IN, becomes a binary predicate
                    // with one NVARCHAR parameter at index parameterBindings.Count.
                    filter = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(calibrationPointTableReference.QueryEntity.GetAttribute(CalibrationPointSchema.PVTPointTypeAttribute), calibrationPointTableReference),
                            criteria.BelowBBPType.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR));

                    // As with the ordinal filter, a set of values wins over the singleton and is
                    // bound as one string array.
                    if (criteria.BelowBBPType.SetConstraintValues != null)
                    {
                        string[] nameArray = new string[criteria.BelowBBPType.SetConstraintValues.Count];
                        // This cast requires the set to be a List<CalibrationType> at run time,
                        // and any other IList implementation throws InvalidCastException.
                        List<CalibrationType> calibrationTypeValueCollection = (List<CalibrationType>)criteria.BelowBBPType.SetConstraintValues;
                        for (int i = 0; i < criteria.BelowBBPType.SetConstraintValues.Count; i++)
                        {
                            // Each CalibrationType is stored in the query as the string from
                            // ConvertToString, so the type column is matched by name.
                            nameArray[i] = SinglePointCalibrationSeabedImpl.ConvertToString(calibrationTypeValueCollection[i]);
                        }
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(nameArray)));
                    }
                    else
                    {
                        // The singleton value goes through the same ConvertToString conversion,
                        // which keeps single-value and set comparisons consistent.
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                            SinglePointCalibrationSeabedImpl.ConvertToString(criteria.BelowBBPType.SingletonConstraintValue))));
                    }

                    return filter;
                }
            }
		}
		#endregion
	}
}
