/*
 * Builds query conditions that filter single-point calibrations by three stored attributes: the
 * bubblepoint gas saturation point, the calibration fluid type and the calibration mode. The
 * nested QueryProcessor extends the black-oil calibration query processor. It reports its concrete
 * subtype names, and each builder turns one criterion into an IConditional on the
 * SinglePointCalibration table. Builders that need a value append it to the shared
 * parameterBindings list and take the placeholder index from the list's count just before
 * appending, so placeholder and value line up only if all builders share one list and run in the
 * order their predicates are built.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
  using Velroren.Production.Common.ActiveServices;
  using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// <b>SinglePointCalibrationSeabedImplAccessor</b> is the implementation accessor
    /// for IImplSinglePointCalibration mapped to the Seabed data store.
    /// </summary>
    public partial class SinglePointCalibrationSeabedImplAccessor : ImplAccessor<IImplSinglePointCalibration>, IAbstractEntityImplAccessor<IImplBlackOilCalibration>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        internal partial class QueryProcessor : BlackOilCalibrationSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Returns the static ms_ConcreteSubtypeNames field, so every call hands back the same
            /// array instance rather than a copy.
            /// </summary>
            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }
            // GetBubblepointSatGas
            protected IConditional GetBubblepointSatGas(SinglePointCalibrationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // The entity definition and its table reference are resolved once here, and every
                // branch below binds its attribute operand to this same reference.
                IEntityDefinition qE = this.Model.GetEntity(SinglePointCalibrationAccessor.ENTITY_NAME);
                ISimpleTableReference rf = this.GetSimpleTableReference(SinglePointCalibrationAccessor.TABLE_NAME, qE);

                IModel model = this.Model;

                // Null checks compare only the column's presence, so they build a unary predicate
                // and add nothing to parameterBindings.
                if (criteria.BubblepointSatGas.Operator == PredicateOperator.IS_NULL)
                {
                    IConditional predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(qE.GetAttribute(SinglePointCalibrationAccessor.ATTRIBUTE_BUBBLEPOINTSATURATION_GAS), rf),
                        PredicateOperator.IS_NULL);
                    return predicate;
                }
                else if (criteria.BubblepointSatGas.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    IConditional predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(qE.GetAttribute(SinglePointCalibrationAccessor.ATTRIBUTE_BUBBLEPOINTSATURATION_GAS), rf),
                        PredicateOperator.IS_NOT_NULL);
                    return predicate;
                }
                else if (criteria.BubblepointSatGas.Operator == PredicateOperator.EQUAL_TO)
                {
        // The placeholder index is parameterBindings.Count read before the Add below; for example,
        // with two bindings already present the placeholder gets index 2 and the value lands at
        // index 2. It is typed INTEGER because the bound value is an integer id, not the
        // CalibrationPoint object.
        IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(qE.GetAttribute(SinglePointCalibrationAccessor.ATTRIBUTE_BUBBLEPOINTSATURATION_GAS), rf),
                        PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, SinglePointCalibrationAccessor.PARAMETERNAME, 0));
                    // The criterion's CalibrationPoint is mapped to its Seabed implementation, its
                    // root part is requested with CREATE_IF_NOT_EXISTS, and its integer
                    // ATTRIBUTE_ID_POINTS value becomes the bound parameter.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<CalibrationPointSeabedImpl>(criteria.BubblepointSatGas.SingletonConstraintValue).GetRootPart(EntityCreateOption.CREATE_IF_NOT_EXISTS).GetInt(SinglePointCalibrationAccessor.ATTRIBUTE_ID_POINTS))));
                    return predicate;
                }
                else if (criteria.BubblepointSatGas.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    // NOT_EQUAL_TO follows the EQUAL_TO path exactly, binding the same single
                    // integer id under a different operator.
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(qE.GetAttribute(SinglePointCalibrationAccessor.ATTRIBUTE_BUBBLEPOINTSATURATION_GAS), rf),
                        PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, SinglePointCalibrationAccessor.PARAMETERNAME, 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<CalibrationPointSeabedImpl>(criteria.BubblepointSatGas.SingletonConstraintValue).GetRootPart(EntityCreateOption.CREATE_IF_NOT_EXISTS).GetInt(SinglePointCalibrationAccessor.ATTRIBUTE_ID_POINTS))));
                    return predicate;
                }
                else if (criteria.BubblepointSatGas.Operator == PredicateOperator.IN)
                {
                    // IN still uses one placeholder, whether the criterion holds many points or
                    // one; the binding added below carries either the whole id array or a single
                    // id.
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(qE.GetAttribute(SinglePointCalibrationAccessor.ATTRIBUTE_BUBBLEPOINTSATURATION_GAS), rf),
                        PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, SinglePointCalibrationAccessor.PARAMETERNAME, 0));

                    // When a set is given, each point is resolved to its id in order; for points
                    // with ids 4, 7 and 9 the single binding becomes the array {4, 7, 9}. Without
                    // a set, the singleton value is bound instead.
                    if (criteria.BubblepointSatGas.SetConstraintValues != null)
                    {
                        int[] ids = new int[criteria.BubblepointSatGas.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.BubblepointSatGas.SetConstraintValues.Count; i++)
                        {
                            // The set is cast to IList<CalibrationPoint> for indexed access, so a
                            // set that does not implement that interface throws
                            // InvalidCastException here.
                            ids[i] = this.ToImpl<CalibrationPointSeabedImpl>(((IList<CalibrationPoint>)criteria.BubblepointSatGas.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.CREATE_IF_NOT_EXISTS).GetInt(SinglePointCalibrationAccessor.ATTRIBUTE_ID_POINTS);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ids)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<CalibrationPointSeabedImpl>(criteria.BubblepointSatGas.SingletonConstraintValue).GetRootPart(EntityCreateOption.CREATE_IF_NOT_EXISTS).GetInt(SinglePointCalibrationAccessor.ATTRIBUTE_ID_POINTS))));
                    }
                    return predicate;
                }
                else if (criteria.BubblepointSatGas.Operator == PredicateOperator.NOT_IN)
                {
                    // NOT_IN mirrors the IN branch, producing either an id array or a single id
                    // under one placeholder.
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(qE.GetAttribute(SinglePointCalibrationAccessor.ATTRIBUTE_BUBBLEPOINTSATURATION_GAS), rf),
                        PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, SinglePointCalibrationAccessor.PARAMETERNAME, 0));

                    if (criteria.BubblepointSatGas.SetConstraintValues != null)
                    {
                        int[] ids = new int[criteria.BubblepointSatGas.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.BubblepointSatGas.SetConstraintValues.Count; i++)
                        {
                            ids[i] = this.ToImpl<CalibrationPointSeabedImpl>(((IList<CalibrationPoint>)criteria.BubblepointSatGas.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.CREATE_IF_NOT_EXISTS).GetInt(SinglePointCalibrationAccessor.ATTRIBUTE_ID_POINTS);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ids)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<CalibrationPointSeabedImpl>(criteria.BubblepointSatGas.SingletonConstraintValue).GetRootPart(EntityCreateOption.CREATE_IF_NOT_EXISTS).GetInt(SinglePointCalibrationAccessor.ATTRIBUTE_ID_POINTS))));
                    }
                    return predicate;
                }
                else
                {
                    // Any other operator, such as BETWEEN, yields null and leaves
                    // parameterBindings untouched, so callers must be ready for a null condition.
                    return null;
                }
            }
            /// <summary>
            /// Builds the Where Clause for CalibrationFluidType Attribute (CalibrationFluidType)) in the Starfish model.
            /// </summary>
            /// <param name="criteria"> QueryCriteria containing the key and corresponding values.</param>
            /// <param name="parameterBindings">List of parameters for the where clause</param>
            /// <returns>Returns an IConditional built using the parameters provided</returns>
            protected IConditional GetCalibrationFluidType(SinglePointCalibrationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // The predicate starts as null and is returned unchanged on the BETWEEN and
                // NOT_BETWEEN path.
                IConditional predicate = null;
                // The attribute is later looked up through rf.QueryEntity, the entity the table
                // reference was built from, instead of through a separate variable.
                ISimpleTableReference rf = this.GetSimpleTableReference(SinglePointCalibrationAccessor.TABLE_NAME, this.Model.GetEntity(SinglePointCalibrationAccessor.ENTITY_NAME));
                // For null tests the criterion's own operator is passed straight to
                // CreatePredicate, and no value is bound.
                if (criteria.CalibrationFluidType.Operator == PredicateOperator.IS_NULL || criteria.CalibrationFluidType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rf.QueryEntity.GetAttribute
                        (SinglePointCalibrationAccessor.ATTRIBUTE_CALIBRATIONFLUIDTYPE),
                        rf),
                        criteria.CalibrationFluidType.Operator);
                    return predicate;
                }
                else if (criteria.CalibrationFluidType.Operator != PredicateOperator.BETWEEN && criteria.CalibrationFluidType.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Every operator other than the null tests and the BETWEEN pair takes this
                    // path with its operator passed through as is, so EQUAL_TO, IN and the rest
                    // share one shape. The placeholder is NVARCHAR because enum values are bound
                    // as strings, and its index is the binding count before the Add below.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rf.QueryEntity.GetAttribute
                        (SinglePointCalibrationAccessor.ATTRIBUTE_CALIBRATIONFLUIDTYPE),
                        rf),
                        criteria.CalibrationFluidType.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, SinglePointCalibrationAccessor.PARAMETERNAME));
                    // A set of fluid types becomes a single string-array binding; otherwise the
                    // singleton value is converted and bound alone, even for IN.
                    if (criteria.CalibrationFluidType.SetConstraintValues != null)
                    {
                        string[] values = new string[criteria.CalibrationFluidType.SetConstraintValues.Count];
                        // The cast targets the concrete List<CalibrationFluidType>, not an
                        // interface, so a set stored in any other IList implementation throws
                        // InvalidCastException.
                        List<CalibrationFluidType> constraintValues = (List<CalibrationFluidType>)criteria.CalibrationFluidType.SetConstraintValues;
                        for (int i = 0; i < criteria.CalibrationFluidType.SetConstraintValues.Count; i++)
                        {
                            // Set members and the singleton both go through
                            // SinglePointCalibrationSeabedImpl.ConvertToString, so both forms are
                            // compared against the column in the same string form.
                            values[i] = SinglePointCalibrationSeabedImpl.ConvertToString(constraintValues[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(SinglePointCalibrationSeabedImpl.ConvertToString(criteria.CalibrationFluidType.SingletonConstraintValue))));
                    }
                    return predicate;
                }
                else
                {
                    // BETWEEN and NOT_BETWEEN reach here and return the still-null predicate
                    // without adding a binding.
                    return predicate;
                }
            }
            /// <summary>
            /// Builds the Where Clause for CalibrationMode Attribute (CalibrationMode)) in the Starfish model.
            /// </summary>
            /// <param name="criteria"> QueryCriteria containing the key and corresponding values.</param>
            /// <param name="parameterBindings">List of parameters for the where clause</param>
            /// <returns>Returns an IConditional built using the parameters provided</returns>
            protected IConditional GetCalibrationMode(SinglePointCalibrationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Same structure as the fluid-type builder, applied to the calibration mode
                // attribute; the predicate stays null for the BETWEEN pair.
                IConditional predicate = null;
                ISimpleTableReference rf = this.GetSimpleTableReference(SinglePointCalibrationAccessor.TABLE_NAME, this.Model.GetEntity(SinglePointCalibrationAccessor.ENTITY_NAME));
                // IS_NULL and IS_NOT_NULL build a unary predicate from the criterion's operator
                // and consume no parameter slot.
                if (criteria.CalibrationMode.Operator == PredicateOperator.IS_NULL || criteria.CalibrationMode.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rf.QueryEntity.GetAttribute
                        (SinglePointCalibrationAccessor.ATTRIBUTE_CALIBRATIONMODE),
                        rf),
                        criteria.CalibrationMode.Operator);
                    return predicate;
                }
                else if (criteria.CalibrationMode.Operator != PredicateOperator.BETWEEN && criteria.CalibrationMode.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // All remaining operators apart from BETWEEN and NOT_BETWEEN share this binary
                    // predicate with an NVARCHAR placeholder whose index equals the binding count
                    // before the value is appended.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rf.QueryEntity.GetAttribute
                        (SinglePointCalibrationAccessor.ATTRIBUTE_CALIBRATIONMODE),
                        rf),
                        criteria.CalibrationMode.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, SinglePointCalibrationAccessor.PARAMETERNAME));
                    // A set of modes produces one string-array binding; with no set, the singleton
                    // mode is converted and bound as one string.
                    if (criteria.CalibrationMode.SetConstraintValues != null)
                    {
                        string[] values = new string[criteria.CalibrationMode.SetConstraintValues.Count];
                        // Casting to the concrete List<CalibrationMode> requires the set to be
                        // that exact list type, or an InvalidCastException is thrown.
                        List<CalibrationMode> constraintValues = (List<CalibrationMode>)criteria.CalibrationMode.SetConstraintValues;
                        for (int i = 0; i < criteria.CalibrationMode.SetConstraintValues.Count; i++)
                        {
                            // Each mode is converted with the same ConvertToString call used for
                            // the singleton below, keeping array entries and single values in one
                            // string form.
                            values[i] = SinglePointCalibrationSeabedImpl.ConvertToString(constraintValues[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(SinglePointCalibrationSeabedImpl.ConvertToString(criteria.CalibrationMode.SingletonConstraintValue))));
                    }
                    return predicate;
                }
                else
                {
                    // BETWEEN and NOT_BETWEEN return null here, leaving parameterBindings
                    // unchanged, so callers have to handle a missing condition.
                    return predicate;
                }
            }
        }
    }
}
