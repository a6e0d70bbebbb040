/*
 * Builds query conditions over the single-point calibration table for two attributes,
 * AboveBBPCompressibility and AboveBBPDensity, from the matching constraint in a
 * SinglePointCalibrationAccessor.QueryCriteria. Both methods follow the same path: resolve the
 * entity and a table reference, branch on the constraint's operator, build a predicate on the
 * attribute's column and, for operators that compare against values, append those values to the
 * caller's parameterBindings list. The compared values are calibration points, and each is reduced
 * to its integer CalibrationPointOid before it is bound. Each parameter operand's index is the
 * list's count at the moment it is created, so the list must hold the bindings of one query in
 * order.
 */
#region Using

using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

#endregion

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// The <see cref="SinglePointCalibrationSeabedImplAccessor"/> is the implementation accessor for the <see cref="IImplSinglePointCalibration"/> to the seabed database(which is the top level type).
    /// </summary>
    public partial class SinglePointCalibrationSeabedImplAccessor : ImplAccessor<IImplSinglePointCalibration>, IAbstractEntityImplAccessor<IImplBlackOilCalibration>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        internal partial class QueryProcessor : BlackOilCalibrationSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Get the above bbp compressibility.
            /// </summary>
            /// <param name="criteria">The criteria.</param>
            /// <param name="parameterBindings">The parameter bindings.</param>
            /// <returns>The query.</returns>
            protected global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetAboveBBPCompressibility(SinglePointCalibrationAccessor.QueryCriteria criteria, IList<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
            {
                // Resolves the single-point calibration entity once; every attribute operand below
                // takes its attribute from this entity, so the column and the table reference
                // describe the same entity.
                var targetEntity = this.Model.GetEntity(WellboreModelConstants.SinglePointCalibrationEntityName);
                // Every attribute operand in this method is tied to this one table reference,
                // which names the table whose column the predicate tests.
                var alderelTableReference = this.GetSimpleTableReference(WellboreModelConstants.SinglePointCalibrationTableName, targetEntity);

                // The null checks test the column alone, so no parameter operand is created and
                // parameterBindings is left unchanged; the constraint's values are not read on
                // this path.
                if (criteria.AboveBBPCompressibility.Operator == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.GetAttribute(WellboreModelConstants.AboveBBPCompressibilityAttribute), alderelTableReference), global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL);
                }

                // The negated form of the IS_NULL branch; it also adds no binding.
                if (criteria.AboveBBPCompressibility.Operator == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.GetAttribute(WellboreModelConstants.AboveBBPCompressibilityAttribute), alderelTableReference), global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL);
                }

                // From here on, each branch creates one parameter operand and adds exactly one
                // value to parameterBindings, keeping one binding per parameter slot.
                if (criteria.AboveBBPCompressibility.Operator == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO)
                {
                    // The parameter operand takes parameterBindings.Count as its index before the
                    // value is added, so the index points at the slot the next Add fills. For
                    // example, with two bindings already present the operand gets index 2, the
                    // value lands at index 2 and Count becomes 3; adding first would point the
                    // operand one slot too far. The type is INTEGER because an oid is bound, not
                    // the point object.
                    var op = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.GetAttribute(WellboreModelConstants.AboveBBPCompressibilityAttribute), alderelTableReference), global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, WellboreModelConstants.CalibrationPointEntityName, 0));
                    // The singleton constraint value is converted to its
                    // CalibrationPointSeabedImpl, its root part is requested with CreateIfMissing,
                    // and the int stored under CalibrationPointOid becomes the bound value.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<CalibrationPointSeabedImpl>(criteria.AboveBBPCompressibility.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt(WellboreModelConstants.CalibrationPointOid))));
                    return op;
                }

                // Differs from the EQUAL_TO branch only in its operator; the index rule and the
                // oid conversion are the same.
                if (criteria.AboveBBPCompressibility.Operator == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_EQUAL_TO)
                {
                    var op = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.GetAttribute(WellboreModelConstants.AboveBBPCompressibilityAttribute), alderelTableReference), global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, WellboreModelConstants.CalibrationPointEntityName, 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<CalibrationPointSeabedImpl>(criteria.AboveBBPCompressibility.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt(WellboreModelConstants.CalibrationPointOid))));
                    return op;
                }

                // Set membership keeps the single-slot rule: however many calibration points are
                // listed, they share one parameter operand and one binding.
                if (criteria.AboveBBPCompressibility.Operator == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IN)
                {
                    // The parameter operand is declared INTEGER even though the value bound to it
                    // may be an int array.
                    var op = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.GetAttribute(WellboreModelConstants.AboveBBPCompressibilityAttribute), alderelTableReference), global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, WellboreModelConstants.CalibrationPointEntityName, 0));
                    // A null set falls back to the singleton value, which is then bound as a
                    // scalar; a non-null but empty set takes this branch and binds an empty int
                    // array.
                    if (criteria.AboveBBPCompressibility.SetConstraintValues != null)
                    {
                        // The array has one slot per listed point, filled by position; three
                        // calibration points yield a three-element array of their oids in list
                        // order.
                        var values = new int[criteria.AboveBBPCompressibility.SetConstraintValues.Count];
                        for (var i = 0; i < criteria.AboveBBPCompressibility.SetConstraintValues.Count; i++)
                        {
                            // Each listed point goes through the same conversion as the singleton
                            // case, so the array holds oids that match the column's INTEGER
                            // parameter type.
                            values[i] = this.ToImpl<CalibrationPointSeabedImpl>(criteria.AboveBBPCompressibility.SetConstraintValues[i]).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt(WellboreModelConstants.CalibrationPointOid);
                        }

                        // The whole array is added as a single value operand, so the operand's
                        // index still refers to exactly one binding.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        // With no set given, the singleton calibration point's oid is bound as a
                        // scalar in the slot reserved above.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<CalibrationPointSeabedImpl>(criteria.AboveBBPCompressibility.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt(WellboreModelConstants.CalibrationPointOid))));
                    }

                    return op;
                }

                // Mirrors the IN branch with the negated operator, including the fallback to the
                // singleton value when the set is null.
                if (criteria.AboveBBPCompressibility.Operator == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_IN)
                {
                    var op = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.GetAttribute(WellboreModelConstants.AboveBBPCompressibilityAttribute), alderelTableReference), global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, WellboreModelConstants.CalibrationPointEntityName, 0));
                    if (criteria.AboveBBPCompressibility.SetConstraintValues != null)
                    {
                        var values = new int[criteria.AboveBBPCompressibility.SetConstraintValues.Count];
                        for (var i = 0; i < criteria.AboveBBPCompressibility.SetConstraintValues.Count; i++)
                        {
                            values[i] = this.ToImpl<CalibrationPointSeabedImpl>(criteria.AboveBBPCompressibility.SetConstraintValues[i]).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt(WellboreModelConstants.CalibrationPointOid);
                        }

                        // As in the IN branch, the full list of oids occupies one binding.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<CalibrationPointSeabedImpl>(criteria.AboveBBPCompressibility.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt(WellboreModelConstants.CalibrationPointOid))));
                    }

                    return op;
                }

                // An operator matched by none of the branches above yields null and adds no
                // binding.
                return null;
            }

            /// <summary>
            /// Get the above BBP density.
            /// </summary>
            /// <param name="criteria">The criteria.</param>
            /// <param name="parameterBindings">The parameter bindings.</param>
            /// <returns>The query.</returns>
            protected global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetAboveBBPDensity(SinglePointCalibrationAccessor.QueryCriteria criteria, IList<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
            {
                // Same entity and table as the compressibility method; only the attribute
                // (AboveBBPDensityAttribute) and the constraint read (criteria.AboveBBPDensity)
                // differ.
                var targetEntity = this.Model.GetEntity(WellboreModelConstants.SinglePointCalibrationEntityName);
                var alderelTableReference = this.GetSimpleTableReference(WellboreModelConstants.SinglePointCalibrationTableName, targetEntity);

                // As before, the null checks build a column-only predicate and leave
                // parameterBindings unchanged.
                if (criteria.AboveBBPDensity.Operator == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.GetAttribute(WellboreModelConstants.AboveBBPDensityAttribute), alderelTableReference), global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL);
                }

                if (criteria.AboveBBPDensity.Operator == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.GetAttribute(WellboreModelConstants.AboveBBPDensityAttribute), alderelTableReference), global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL);
                }

                if (criteria.AboveBBPDensity.Operator == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO)
                {
                    // The index is again the current binding count, taken before the Add on the
                    // next line, so operand and value stay aligned even after earlier conditions
                    // have added bindings.
                    var op = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.GetAttribute(WellboreModelConstants.AboveBBPDensityAttribute), alderelTableReference), global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, WellboreModelConstants.CalibrationPointEntityName, 0));
                    // The density constraint's singleton value is reduced to its
                    // CalibrationPointOid, in the same way as for compressibility.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<CalibrationPointSeabedImpl>(criteria.AboveBBPDensity.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt(WellboreModelConstants.CalibrationPointOid))));
                    return op;
                }

                if (criteria.AboveBBPDensity.Operator == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_EQUAL_TO)
                {
                    // Only the operator differs from the EQUAL_TO branch; one binding is added.
                    var op = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.GetAttribute(WellboreModelConstants.AboveBBPDensityAttribute), alderelTableReference), global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, WellboreModelConstants.CalibrationPointEntityName, 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<CalibrationPointSeabedImpl>(criteria.AboveBBPDensity.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt(WellboreModelConstants.CalibrationPointOid))));
                    return op;
                }

                if (criteria.AboveBBPDensity.Operator == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IN)
                {
                    // One parameter slot serves the whole set of calibration points.
                    var op = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.GetAttribute(WellboreModelConstants.AboveBBPDensityAttribute), alderelTableReference), global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, WellboreModelConstants.CalibrationPointEntityName, 0));
                    // A null set falls back to the singleton oid; an empty set binds an empty
                    // array.
                    if (criteria.AboveBBPDensity.SetConstraintValues != null)
                    {
                        var values = new int[criteria.AboveBBPDensity.SetConstraintValues.Count];
                        for (var i = 0; i < criteria.AboveBBPDensity.SetConstraintValues.Count; i++)
                        {
                            // Each element becomes the oid of its calibration point, in list
                            // order.
                            values[i] = this.ToImpl<CalibrationPointSeabedImpl>(criteria.AboveBBPDensity.SetConstraintValues[i]).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt(WellboreModelConstants.CalibrationPointOid);
                        }

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        // Fallback binding of the single calibration point's oid when no set is
                        // supplied.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<CalibrationPointSeabedImpl>(criteria.AboveBBPDensity.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt(WellboreModelConstants.CalibrationPointOid))));
                    }

                    return op;
                }

                if (criteria.AboveBBPDensity.Operator == global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_IN)
                {
                    // Negated set membership, built the same way as the IN branch.
                    var op = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(targetEntity.GetAttribute(WellboreModelConstants.AboveBBPDensityAttribute), alderelTableReference), global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, WellboreModelConstants.CalibrationPointEntityName, 0));
                    if (criteria.AboveBBPDensity.SetConstraintValues != null)
                    {
                        var values = new int[criteria.AboveBBPDensity.SetConstraintValues.Count];
                        for (var i = 0; i < criteria.AboveBBPDensity.SetConstraintValues.Count; i++)
                        {
                            values[i] = this.ToImpl<CalibrationPointSeabedImpl>(criteria.AboveBBPDensity.SetConstraintValues[i]).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt(WellboreModelConstants.CalibrationPointOid);
                        }

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        // Singleton fallback for NOT_IN, bound as a scalar in the reserved slot.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<CalibrationPointSeabedImpl>(criteria.AboveBBPDensity.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt(WellboreModelConstants.CalibrationPointOid))));
                    }

                    return op;
                }

                // No branch matched the density constraint's operator, so no condition is built
                // and the binding list is left untouched.
                return null;
            }
        }
    }
}
