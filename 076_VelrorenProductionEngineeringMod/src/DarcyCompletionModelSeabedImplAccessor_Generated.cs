/*
 * Builds query filter conditions on single columns of the PC_MODEL_CML table, resolved through the
 * DarcyCompletionModel entity, from one property of a query criteria object each. The property's
 * operator picks the result: IS_NULL and IS_NOT_NULL give a unary predicate with no bound value,
 * BETWEEN and NOT_BETWEEN give null, and any other operator gives a binary predicate against a
 * numbered parameter. The caller's parameterBindings list is shared across calls. Each call
 * appends at most one value, and the parameter index it uses is the list's count just before that
 * append.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>DarcyCompletionModelSeabedImplAccessor</b> is the implementation accessor for IImplDarcyCompletionModel mapped to the Seabed data store.
    /// </summary>
    public  partial class DarcyCompletionModelSeabedImplAccessor : ImplAccessor<IImplDarcyCompletionModel>, IAbstractEntityImplAccessor<IImplCompletionModel>, IAbstractEntityImplAccessor<IImplModelItem>
    {
	    internal new partial class QueryProcessor : CompletionModelSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Filters on the FPP_PERMEABILITY column as a double. For BETWEEN or NOT_BETWEEN it
            /// returns null and leaves parameterBindings unchanged, so a caller gets neither a
            /// condition nor a binding from it.
            /// </summary>
            protected IConditional GetFractureProppantPermeability(DarcyCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional filterCondition = null;
                // The attribute operands below are built from this reference, so the column is
                // resolved against PC_MODEL_CML as mapped for the DarcyCompletionModel entity.
                ISimpleTableReference simpleTableReference = base.GetSimpleTableReference("PC_MODEL_CML", base.Model.GetEntity("DarcyCompletionModel"));

                // A null test has no right-hand value, so this branch adds nothing to
                // parameterBindings and does not change the numbering of later parameters.
                if (criteria.FractureProppantPermeability.Operator == PredicateOperator.IS_NULL ||
                    criteria.FractureProppantPermeability.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    filterCondition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("FPP_PERMEABILITY"), simpleTableReference),
                    criteria.FractureProppantPermeability.Operator);

                    return filterCondition;
                }
                else if (criteria.FractureProppantPermeability.Operator != PredicateOperator.BETWEEN &&
                criteria.FractureProppantPermeability.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter index comes from parameterBindings.Count before the value is
                    // added below. With two bindings already present, the operand takes index 2
                    // and the value added next lands at position 2. Adding the value first would
                    // move the index one past its value.
                    filterCondition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("FPP_PERMEABILITY"), simpleTableReference),
                    criteria.FractureProppantPermeability.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "ranking"));

                    // A non-null set takes precedence over the single value. The set is cast
                    // through object to a double array and bound as one array value under the one
                    // parameter index.
                    if (criteria.FractureProppantPermeability.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])(object)criteria.FractureProppantPermeability.SetConstraintValues)));
                    }
                    else
                    {
                        // With no set present, the single value is bound instead. Either branch
                        // appends exactly one entry, which matches the single parameter operand
                        // created above.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.FractureProppantPermeability.SingletonConstraintValue)));
                    }
                    return filterCondition;
                }

                // Only BETWEEN and NOT_BETWEEN reach this line, so filterCondition is still null
                // here.
                return filterCondition;
            }

            /// <summary>
            /// Same pattern as GetFractureProppantPermeability, applied to the FRACTURE_WIDTH
            /// column with a DOUBLE parameter labelled "ranking".
            /// </summary>
            protected IConditional GetFractureWidth(DarcyCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional filterCondition = null;
                ISimpleTableReference simpleTableReference = base.GetSimpleTableReference("PC_MODEL_CML", base.Model.GetEntity("DarcyCompletionModel"));

                if (criteria.FractureWidth.Operator == PredicateOperator.IS_NULL ||
                    criteria.FractureWidth.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    filterCondition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("FRACTURE_WIDTH"), simpleTableReference),
                    criteria.FractureWidth.Operator);

                    // No binding was added, so the next method called with the same list reuses
                    // the index this one would have taken.
                    return filterCondition;
                }
                else if (criteria.FractureWidth.Operator != PredicateOperator.BETWEEN &&
                criteria.FractureWidth.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Index taken before the Add below. If the list holds 0 entries, this operand
                    // is parameter 0 and the width value becomes entry 0.
                    filterCondition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("FRACTURE_WIDTH"), simpleTableReference),
                    criteria.FractureWidth.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "ranking"));

                    // A set binds as a single double array entry rather than one entry per
                    // element.
                    if (criteria.FractureWidth.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])(object)criteria.FractureWidth.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.FractureWidth.SingletonConstraintValue)));
                    }
                    return filterCondition;
                }

                // BETWEEN and NOT_BETWEEN fall through to here and return null.
                return filterCondition;
            }

            /// <summary>
            /// Filters on the GP_SKIN column as a DOUBLE parameter labelled "ranking", following
            /// the same three-way operator split.
            /// </summary>
            protected IConditional GetGravelPackSkin(DarcyCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional filterCondition = null;
                ISimpleTableReference simpleTableReference = base.GetSimpleTableReference("PC_MODEL_CML", base.Model.GetEntity("DarcyCompletionModel"));

                if (criteria.GravelPackSkin.Operator == PredicateOperator.IS_NULL ||
                    criteria.GravelPackSkin.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    filterCondition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("GP_SKIN"), simpleTableReference),
                    criteria.GravelPackSkin.Operator);

                    return filterCondition;
                }
                else if (criteria.GravelPackSkin.Operator != PredicateOperator.BETWEEN &&
                criteria.GravelPackSkin.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter number equals the list count at this point, and the Add that
                    // follows fills that same slot.
                    filterCondition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("GP_SKIN"), simpleTableReference),
                    criteria.GravelPackSkin.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "ranking"));

                    if (criteria.GravelPackSkin.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])(object)criteria.GravelPackSkin.SetConstraintValues)));
                    }
                    else
                    {
                        // The single value is bound as given, with no conversion, because the
                        // column is typed as a double.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GravelPackSkin.SingletonConstraintValue)));
                    }
                    return filterCondition;
                }

                // Returns null for BETWEEN and NOT_BETWEEN, with parameterBindings untouched.
                return filterCondition;
            }

            /// <summary>
            /// Filters on GAS_MODEL_FLAG. Here a Boolean criterion is compared with an INTEGER
            /// parameter labelled "boolean". Before binding, every value passes through
            /// DarcyCompletionModelSeabedImpl.ConvertToInt32Internal, so the bound data is Int32
            /// and not Boolean.
            /// </summary>
            protected IConditional GetIsGasModel(DarcyCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional filterCondition = null;
                ISimpleTableReference simpleTableReference = base.GetSimpleTableReference("PC_MODEL_CML", base.Model.GetEntity("DarcyCompletionModel"));

                if (criteria.IsGasModel.Operator == PredicateOperator.IS_NULL ||
                    criteria.IsGasModel.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // A null test on the flag column binds no value, so no conversion is needed.
                    filterCondition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("GAS_MODEL_FLAG"), simpleTableReference),
                    criteria.IsGasModel.Operator);

                    return filterCondition;
                }
                else if (criteria.IsGasModel.Operator != PredicateOperator.BETWEEN &&
                criteria.IsGasModel.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The operand is declared INTEGER to match the converted Int32 values bound
                    // below, not the Boolean type of the criterion.
                    filterCondition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("GAS_MODEL_FLAG"), simpleTableReference),
                    criteria.IsGasModel.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "boolean"));

                    if (criteria.IsGasModel.SetConstraintValues != null)
                    {
                        // The array is sized from the set's Count. The loop converts element by
                        // element, so position i of the bound array matches position i of the set.
                        // An empty set gives an empty array, which is still bound as one entry.
                        Int32[] Int32Values = new Int32[criteria.IsGasModel.SetConstraintValues.Count];

                        // The set is read through an object cast as List<Boolean> so that its
                        // elements can be indexed in the loop.
                        List<Boolean> BooleanValues = (List<Boolean>)(object)criteria.IsGasModel.SetConstraintValues;
                        for (int i = 0; i < criteria.IsGasModel.SetConstraintValues.Count; i++)
                        {
                            Int32Values[i] = DarcyCompletionModelSeabedImpl.ConvertToInt32Internal(BooleanValues[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(Int32Values)));
                    }
                    else
                    {
                        // The single Boolean is converted the same way and bound as one Int32.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(DarcyCompletionModelSeabedImpl.ConvertToInt32Internal(criteria.IsGasModel.SingletonConstraintValue))));
                    }
                    return filterCondition;
                }

                return filterCondition;
            }

            /// <summary>
            /// Handles TRANSIENT_FLAG exactly as GetIsGasModel handles GAS_MODEL_FLAG: a Boolean
            /// criterion bound as Int32 through ConvertToInt32Internal under an INTEGER parameter
            /// labelled "boolean".
            /// </summary>
            protected IConditional GetIsTransient(DarcyCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional filterCondition = null;
                ISimpleTableReference simpleTableReference = base.GetSimpleTableReference("PC_MODEL_CML", base.Model.GetEntity("DarcyCompletionModel"));

                if (criteria.IsTransient.Operator == PredicateOperator.IS_NULL ||
                    criteria.IsTransient.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    filterCondition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("TRANSIENT_FLAG"), simpleTableReference),
                    criteria.IsTransient.Operator);

                    return filterCondition;
                }
                else if (criteria.IsTransient.Operator != PredicateOperator.BETWEEN &&
                criteria.IsTransient.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The index is read before the Add below, so the converted flag value fills
                    // the slot this operand names.
                    filterCondition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("TRANSIENT_FLAG"), simpleTableReference),
                    criteria.IsTransient.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "boolean"));

                    if (criteria.IsTransient.SetConstraintValues != null)
                    {
                        // One Int32 is produced per set element, in the same order, and the whole
                        // array is added as a single binding.
                        Int32[] Int32Values = new Int32[criteria.IsTransient.SetConstraintValues.Count];

                        List<Boolean> BooleanValues = (List<Boolean>)(object)criteria.IsTransient.SetConstraintValues;
                        for (int i = 0; i < criteria.IsTransient.SetConstraintValues.Count; i++)
                        {
                            Int32Values[i] = DarcyCompletionModelSeabedImpl.ConvertToInt32Internal(BooleanValues[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(Int32Values)));
                    }
                    else
                    {
                        // The single flag value goes through the same converter as the set
                        // elements, so both paths bind Int32 data.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(DarcyCompletionModelSeabedImpl.ConvertToInt32Internal(criteria.IsTransient.SingletonConstraintValue))));
                    }
                    return filterCondition;
                }

                // BETWEEN and NOT_BETWEEN produce no condition for this flag and add no binding.
                return filterCondition;
            }

            /// <summary>
            /// Filters on the MECHANICAL_SKIN column as a DOUBLE parameter labelled "ranking", with
            /// the same operator handling as the other double-typed methods.
            /// </summary>
            protected IConditional GetMechanicalSkin(DarcyCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional filterCondition = null;
                ISimpleTableReference simpleTableReference = base.GetSimpleTableReference("PC_MODEL_CML", base.Model.GetEntity("DarcyCompletionModel"));

                if (criteria.MechanicalSkin.Operator == PredicateOperator.IS_NULL ||
                    criteria.MechanicalSkin.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    filterCondition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("MECHANICAL_SKIN"), simpleTableReference),
                    criteria.MechanicalSkin.Operator);

                    return filterCondition;
                }
                else if (criteria.MechanicalSkin.Operator != PredicateOperator.BETWEEN &&
                criteria.MechanicalSkin.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // If three bindings precede this call, the operand is parameter 3 and the skin
                    // value becomes entry 3.
                    filterCondition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("MECHANICAL_SKIN"), simpleTableReference),
                    criteria.MechanicalSkin.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "ranking"));

                    if (criteria.MechanicalSkin.SetConstraintValues != null)
                    {
                        // A set is cast through object to a double array and bound as one entry.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])(object)criteria.MechanicalSkin.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MechanicalSkin.SingletonConstraintValue)));
                    }
                    return filterCondition;
                }

                // Only BETWEEN and NOT_BETWEEN reach here; the result is null and
                // parameterBindings keeps its prior count.
                return filterCondition;
            }
        }
    }
}
