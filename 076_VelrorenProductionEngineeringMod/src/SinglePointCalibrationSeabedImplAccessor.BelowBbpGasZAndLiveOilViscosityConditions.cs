/*
 * Builds query conditions on two integer attributes of SinglePointCalibrationEntity,
 * BelowBBPGasZAttribute and BelowBBPLiveOilViscosityAttribute, for the Seabed query processor.
 * Each method reads the operator from its own criterion on the QueryCriteria. It looks up the
 * entity, attribute and table reference from the model, then returns a predicate built through
 * StarfishQueryFactory. Operators that compare against values also append those values to the
 * shared parameterBindings list, and the parameter operand takes its index from the list's count
 * just before that append, so the two stay in step. Operators other than the six handled ones
 * yield null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{

    /// <summary>
    /// <b>SinglePointCalibrationSeabedImplAccessor</b> is the implementation accessor for 
    /// IImplSinglePointCalibration mapped to the Seabed data store.
    /// </summary>
    public partial class SinglePointCalibrationSeabedImplAccessor : ImplAccessor<IImplSinglePointCalibration>, IAbstractEntityImplAccessor<IImplBlackOilCalibration>, IAbstractEntityImplAccessor<IImplModelItem>
    {
    
        /// <summary>
        /// Query processor class for all query criteria, (including CreateCustomQuery 
        /// and GetRelatedEntityQuery methods).
        /// </summary>
        internal partial class QueryProcessor : BlackOilCalibrationSeabedImplAccessor.QueryProcessor
        {
            #region Methods
            /// <summary>
            /// Returns the condition for the BelowBBPGasZ criterion; for every value-comparing
            /// operator it also appends to the caller's parameterBindings, and the predicate's
            /// parameter index refers to that appended entry.
            /// </summary>
            protected IConditional GetBelowBBPGasZ(SinglePointCalibrationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                #region Pre-Init
                // Entity and attribute are found by plain string names, so a rename in the model
                // has to be mirrored here by hand; the table reference is bound to the same
                // entity.
                var entity = this.Model.GetEntity("SinglePointCalibrationEntity");
                var attribute = entity.GetAttribute("BelowBBPGasZAttribute");
                var table = this.GetSimpleTableReference(Velroren.Production.Engineering.Model.Standard.Tables.SINGLEPOINTCALIBRATION, entity);

                var model = this.Model;
                #endregion
                //-------------------------------------------------------------------------
                #region IS_NULL
                if (criteria.BelowBBPGasZ.Operator == PredicateOperator.IS_NULL)
                {
                    // Null tests compare only the column, so no parameter operand is created and
                    // parameterBindings is left unchanged here and in the IS_NOT_NULL case.
                    var predicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(attribute, table), PredicateOperator.IS_NULL);
                    return predicate;
                }
                #endregion
                #region IS_NOT_NULL
                if (criteria.BelowBBPGasZ.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    var predicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(attribute, table), PredicateOperator.IS_NOT_NULL);
                    return predicate;
                }
                #endregion
                #region EQUAL_TO
                if (criteria.BelowBBPGasZ.Operator == PredicateOperator.EQUAL_TO)
                {
                    // The parameter operand takes index parameterBindings.Count before the value
                    // is added, so it points at the entry appended next. With two bindings already
                    // present, the operand gets index 2, the value lands at index 2, and Count
                    // becomes 3. Swapping these two steps would misalign them.
                    var predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(attribute, table), PredicateOperator.EQUAL_TO,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "belowBBPGasZAttributeOvrd", 0));                        
                    // The bound value is not the constraint object itself. The object is converted
                    // with ToImpl to a CalibrationPointSeabedImpl, and the integer
                    // BelowBBPGasZAttribute is read from its root part.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                        base.ToImpl<CalibrationPointSeabedImpl>(criteria.BelowBBPGasZ.SingletonConstraintValue).GetRootPart().GetInt("BelowBBPGasZAttribute"))));
                    return predicate;
                }
                #endregion
                #region NOT_EQUAL_TO
                if (criteria.BelowBBPGasZ.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    // Differs from EQUAL_TO only in the operator; the index is taken from the
                    // count and the value is appended in the same order.
                    var predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(attribute, table), PredicateOperator.NOT_EQUAL_TO,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "belowBBPGasZAttributeOvrd", 0));                        
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                        base.ToImpl<CalibrationPointSeabedImpl>(criteria.BelowBBPGasZ.SingletonConstraintValue).GetRootPart().GetInt("BelowBBPGasZAttribute"))));
                    return predicate;
                }
                #endregion
                #region IN
                if (criteria.BelowBBPGasZ.Operator == PredicateOperator.IN)
                {
                    // IN declares a single parameter whether one value or many are supplied, so a
                    // whole set ends up as one binding, not one binding per element.
                    var predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(attribute, table), PredicateOperator.IN,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "belowBBPGasZAttributeOvrd", 0));
                    // A non-null set takes precedence; SingletonConstraintValue is consulted only
                    // when SetConstraintValues is null.
                    if (criteria.BelowBBPGasZ.SetConstraintValues != null)
                    {
                        // The array is sized to the set, so an empty set yields a zero-length
                        // array binding. A set of three calibration points gives an int array of
                        // length three.
                        var foreignKeyHolder = new int[criteria.BelowBBPGasZ.SetConstraintValues.Count];
                        for (int j = 0; j < criteria.BelowBBPGasZ.SetConstraintValues.Count; j++)
                        {
                            // Each element goes through the same ToImpl and root-part lookup as
                            // the singleton case, and slot j keeps the order of the set.
                            foreignKeyHolder[j] = base.ToImpl<CalibrationPointSeabedImpl>(criteria.BelowBBPGasZ.SetConstraintValues[j]).GetRootPart().GetInt("BelowBBPGasZAttribute");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(foreignKeyHolder)));
                    }
                    else
                    {
                        // With no set, the single value is bound as a plain integer, so the IN
                        // parameter then holds a scalar rather than an array.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                            base.ToImpl<CalibrationPointSeabedImpl>(criteria.BelowBBPGasZ.SingletonConstraintValue).GetRootPart().GetInt("BelowBBPGasZAttribute"))));
                    }
                    return predicate;
                }
                #endregion
                #region NOT_IN
                if (criteria.BelowBBPGasZ.Operator == PredicateOperator.NOT_IN)
                {
                    // NOT_IN mirrors IN: it uses one parameter at the current count and applies
                    // the same set-over-singleton choice.
                    var predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(attribute, table), PredicateOperator.NOT_IN,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "belowBBPGasZAttributeOvrd", 0));
                    // Same precedence as IN: the set is used whenever it is non-null, even if it
                    // holds no elements.
                    if (criteria.BelowBBPGasZ.SetConstraintValues != null)
                    {
                        var foreignKeyHolder = new int[criteria.BelowBBPGasZ.SetConstraintValues.Count];
                        for (int j = 0; j < criteria.BelowBBPGasZ.SetConstraintValues.Count; j++)
                        {
                            foreignKeyHolder[j] = base.ToImpl<CalibrationPointSeabedImpl>(criteria.BelowBBPGasZ.SetConstraintValues[j]).GetRootPart().GetInt("BelowBBPGasZAttribute");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(foreignKeyHolder)));
                    }
                    else
                    {
                        // Singleton fallback for NOT_IN, bound as one integer.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                            base.ToImpl<CalibrationPointSeabedImpl>(criteria.BelowBBPGasZ.SingletonConstraintValue).GetRootPart().GetInt("BelowBBPGasZAttribute"))));
                    }
                    return predicate;
                }
                #endregion
                // Any other operator produces no condition, and parameterBindings stays as it was.
                return null;
            }
            /// <summary>
            /// Builds the condition for the BelowBBPLiveOilViscosity criterion with the same
            /// operator handling as GetBelowBBPGasZ. The values come from the integer
            /// BelowBBPLiveOilViscosityAttribute on each constraint value's root part.
            /// </summary>
            protected IConditional GetBelowBBPLiveOilViscosity(SinglePointCalibrationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                #region Pre-Init
                // Resolved by name on every call; these strings must match the model's definitions
                // of the entity and attribute.
                var entity = this.Model.GetEntity("SinglePointCalibrationEntity");
                var attribute = entity.GetAttribute("BelowBBPLiveOilViscosityAttribute");
                var table = this.GetSimpleTableReference(Velroren.Production.Engineering.Model.Standard.Tables.SINGLEPOINTCALIBRATION, entity);

                var model = this.Model;
                #endregion
                //-------------------------------------------------------------------------
                #region IS_NULL
                if (criteria.BelowBBPLiveOilViscosity.Operator == PredicateOperator.IS_NULL)
                {
                    // IS_NULL tests only the column and consumes no parameter slot.
                    var predicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(attribute, table), PredicateOperator.IS_NULL);
                    return predicate;
                }
                #endregion
                #region IS_NOT_NULL
                if (criteria.BelowBBPLiveOilViscosity.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // IS_NOT_NULL likewise binds nothing.
                    var predicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(attribute, table), PredicateOperator.IS_NOT_NULL);
                    return predicate;
                }
                #endregion
                #region EQUAL_TO
                if (criteria.BelowBBPLiveOilViscosity.Operator == PredicateOperator.EQUAL_TO)
                {
                    // The parameter is named belowBBPLiveOilViscosityAttributeOvrd and typed
                    // INTEGER. Its index is the binding count before the append on the next
                    // statement, so those two steps must keep this order.
                    var predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(attribute, table), PredicateOperator.EQUAL_TO,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "belowBBPLiveOilViscosityAttributeOvrd", 0));                        
                    // The singleton constraint is converted through
                    // ToImpl<CalibrationPointSeabedImpl>, and only its integer attribute value is
                    // bound.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                        base.ToImpl<CalibrationPointSeabedImpl>(criteria.BelowBBPLiveOilViscosity.SingletonConstraintValue).GetRootPart().GetInt("BelowBBPLiveOilViscosityAttribute"))));
                    return predicate;
                }
                #endregion
                #region NOT_EQUAL_TO
                if (criteria.BelowBBPLiveOilViscosity.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    // Same shape as EQUAL_TO with the comparison reversed; one binding is
                    // appended.
                    var predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(attribute, table), PredicateOperator.NOT_EQUAL_TO,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "belowBBPLiveOilViscosityAttributeOvrd", 0));                        
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                        base.ToImpl<CalibrationPointSeabedImpl>(criteria.BelowBBPLiveOilViscosity.SingletonConstraintValue).GetRootPart().GetInt("BelowBBPLiveOilViscosityAttribute"))));
                    return predicate;
                }
                #endregion
                #region IN
                if (criteria.BelowBBPLiveOilViscosity.Operator == PredicateOperator.IN)
                {
                    // The parameter is declared INTEGER even when the binding appended below is an
                    // int array holding several values.
                    var predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(attribute, table), PredicateOperator.IN,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "belowBBPLiveOilViscosityAttributeOvrd", 0));
                    // A non-null set wins over the singleton; an empty set still takes this branch
                    // and binds an empty array.
                    if (criteria.BelowBBPLiveOilViscosity.SetConstraintValues != null)
                    {
                        var foreignKeyHolder = new int[criteria.BelowBBPLiveOilViscosity.SetConstraintValues.Count];
                        for (int j = 0; j < criteria.BelowBBPLiveOilViscosity.SetConstraintValues.Count; j++)
                        {
                            // Each set element is converted and read individually, so the bound
                            // array follows the order of SetConstraintValues.
                            foreignKeyHolder[j] = base.ToImpl<CalibrationPointSeabedImpl>(criteria.BelowBBPLiveOilViscosity.SetConstraintValues[j]).GetRootPart().GetInt("BelowBBPLiveOilViscosityAttribute");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(foreignKeyHolder)));
                    }
                    else
                    {
                        // Without a set, a single integer is bound for the IN parameter.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                            base.ToImpl<CalibrationPointSeabedImpl>(criteria.BelowBBPLiveOilViscosity.SingletonConstraintValue).GetRootPart().GetInt("BelowBBPLiveOilViscosityAttribute"))));
                    }
                    return predicate;
                }
                #endregion
                #region NOT_IN
                if (criteria.BelowBBPLiveOilViscosity.Operator == PredicateOperator.NOT_IN)
                {
                    // NOT_IN mirrors the IN branch, with one parameter taken at the current
                    // binding count.
                    var predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(attribute, table), PredicateOperator.NOT_IN,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "belowBBPLiveOilViscosityAttributeOvrd", 0));
                    if (criteria.BelowBBPLiveOilViscosity.SetConstraintValues != null)
                    {
                        // Sized to the set's Count, so the loop below fills every slot exactly
                        // once.
                        var foreignKeyHolder = new int[criteria.BelowBBPLiveOilViscosity.SetConstraintValues.Count];
                        for (int j = 0; j < criteria.BelowBBPLiveOilViscosity.SetConstraintValues.Count; j++)
                        {
                            foreignKeyHolder[j] = base.ToImpl<CalibrationPointSeabedImpl>(criteria.BelowBBPLiveOilViscosity.SetConstraintValues[j]).GetRootPart().GetInt("BelowBBPLiveOilViscosityAttribute");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(foreignKeyHolder)));
                    }
                    else
                    {
                        // Singleton fallback for NOT_IN when no set is given.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                            base.ToImpl<CalibrationPointSeabedImpl>(criteria.BelowBBPLiveOilViscosity.SingletonConstraintValue).GetRootPart().GetInt("BelowBBPLiveOilViscosityAttribute"))));
                    }
                    return predicate;
                }
                #endregion
                // Unhandled operator: null is returned and no binding is added.
                return null;
            }
            #endregion
        }
    }
}
