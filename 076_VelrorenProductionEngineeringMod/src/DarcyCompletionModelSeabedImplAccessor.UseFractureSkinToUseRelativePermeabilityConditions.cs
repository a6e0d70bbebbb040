/*
 * Builds query conditions that filter Darcy completion model records in the Seabed store on six
 * boolean flag columns. Each method takes the query criteria and a parameter-binding list that the
 * caller shares across conditions, resolves the column's table reference, and returns a predicate
 * on that column. IS_NULL and IS_NOT_NULL produce a unary predicate and bind nothing. BETWEEN and
 * NOT_BETWEEN produce nothing and return null. Other operators produce a binary predicate with a
 * "?" placeholder, then append exactly one value, so each placeholder index matches a position in
 * the shared list. Flag values are bound as integers converted by ConvertToInt32Internal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
// ReSharper disable OptionalParameterRefOut
// ReSharper disable ConditionIsAlwaysTrueOrFalse
// ReSharper disable NotResolvedInText
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    #region DarcyCompletionModelAccessor
    /// <summary>
    /// <b>DarcyCompletionModelSeabedImplAccessor</b> is the implementation accessor for IImplDarcyCompletionModel mapped to the Seabed data store.
    /// </summary>
    public partial class DarcyCompletionModelSeabedImplAccessor : ImplAccessor<IImplDarcyCompletionModel> , IAbstractEntityImplAccessor<IImplCompletionModel>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region QueryProcessor
        internal partial class QueryProcessor : CompletionModelSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Returns the condition for the UseFractureSkin column. criteria.UseFractureSkin must
            /// be non-null, because its Operator is read with no check and a null criterion throws
            /// NullReferenceException.
            /// </summary>
            protected IConditional GetUseFractureSkin(DarcyCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional cond = null;
                // Resolves the column's table reference within the Darcy completion model entity.
                // The attribute operands below are built from this reference's QueryEntity and
                // passed the same reference, which ties the predicate to that table in the query.
                var vtSimpleTableRef = GetSimpleTableReference(DarcyCompletionModelSeabedImpl.FIELD_NAME_USEFRACTURESKIN, Model.GetEntity(DarcyCompletionModelSeabedImpl.ENTITY_NAME));

                // Null tests compare against no value, so they get a unary predicate and return
                // before anything is added to parameterBindings.
                if (criteria.UseFractureSkin.Operator == PredicateOperator.IS_NULL || criteria.UseFractureSkin.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    cond = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(vtSimpleTableRef.QueryEntity.GetAttribute(DarcyCompletionModelSeabedImpl.FIELD_PROTOTYPE_USEFRACTURESKIN), vtSimpleTableRef),
                                    criteria.UseFractureSkin.Operator);
                    return cond;
                }

                // Every operator other than the two range forms is handled as a single-operand
                // comparison. For BETWEEN and NOT_BETWEEN neither branch runs, so cond stays null
                // and parameterBindings is left unchanged.
                if (criteria.UseFractureSkin.Operator != PredicateOperator.BETWEEN && criteria.UseFractureSkin.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The placeholder index is read from parameterBindings.Count before the value
                    // is appended below, so it names the slot that value will fill. For example,
                    // with two bindings already present the placeholder gets index 2 and the new
                    // value lands at position 2. Appending first would shift the index by one. The
                    // column is compared as INTEGER because the flags are bound as converted ints.
                    cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(vtSimpleTableRef.QueryEntity.GetAttribute(DarcyCompletionModelSeabedImpl.FIELD_PROTOTYPE_USEFRACTURESKIN), vtSimpleTableRef),
                                criteria.UseFractureSkin.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "?"));

                    // A non-null set list is bound as one array value. Otherwise the singleton
                    // value is bound, so exactly one binding is added on either path.
                    if (criteria.UseFractureSkin.SetConstraintValues != null)
                    {
                        var convertedValues = new int[criteria.UseFractureSkin.SetConstraintValues.Count];
                        // The cast needs the set to be a List<Boolean> at run time; any other
                        // IList implementation throws InvalidCastException here.
                        var constraintValues = (List<Boolean>)criteria.UseFractureSkin.SetConstraintValues;
                        // Flags are converted in order, so a set of three values gives a
                        // three-element int array in the same order. An empty set gives an empty
                        // array, which is still bound.
                        for (int i = 0; i < criteria.UseFractureSkin.SetConstraintValues.Count; ++i)
                        {
                            convertedValues[i] = DarcyCompletionModelSeabedImpl.ConvertToInt32Internal(constraintValues[i]);
                        }
                        // The whole array becomes a single value operand, so a set uses only one
                        // binding slot, matching the one placeholder created above.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(convertedValues)));
                    }
                    else
                    {
                        // With no set given, the singleton flag is converted and bound in the slot
                        // the placeholder points to.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                            StarfishQueryFactory.CreateDataValue(DarcyCompletionModelSeabedImpl.ConvertToInt32Internal(criteria.UseFractureSkin.SingletonConstraintValue))));
                    }

                    return cond;
                }

                // Reached only for BETWEEN and NOT_BETWEEN, and returns the initial null.
                return cond;
            }
            /// <summary>
            /// Returns the condition for the UseGravelPackSkin column in the same steps as
            /// GetUseFractureSkin. Callers that combine results must allow for a null return on
            /// range operators.
            /// </summary>
            protected IConditional GetUseGravelPackSkin(DarcyCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional cond = null;
                var vtSimpleTableRef = GetSimpleTableReference(DarcyCompletionModelSeabedImpl.FIELD_NAME_USEGRAVELPACKSKIN, Model.GetEntity(DarcyCompletionModelSeabedImpl.ENTITY_NAME));

                // IS_NULL and IS_NOT_NULL return early with no binding, so later placeholders keep
                // the indexes they would have had without this condition.
                if (criteria.UseGravelPackSkin.Operator == PredicateOperator.IS_NULL || criteria.UseGravelPackSkin.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    cond = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(vtSimpleTableRef.QueryEntity.GetAttribute(DarcyCompletionModelSeabedImpl.FIELD_PROTOTYPE_USEGRAVELPACKSKIN), vtSimpleTableRef),
                                    criteria.UseGravelPackSkin.Operator);
                    return cond;
                }

                if (criteria.UseGravelPackSkin.Operator != PredicateOperator.BETWEEN && criteria.UseGravelPackSkin.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Placeholder index equals the binding count at this moment. If the list is
                    // empty, it is 0 and the value added below becomes entry 0.
                    cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(vtSimpleTableRef.QueryEntity.GetAttribute(DarcyCompletionModelSeabedImpl.FIELD_PROTOTYPE_USEGRAVELPACKSKIN), vtSimpleTableRef),
                                criteria.UseGravelPackSkin.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "?"));

                    if (criteria.UseGravelPackSkin.SetConstraintValues != null)
                    {
                        var convertedValues = new int[criteria.UseGravelPackSkin.SetConstraintValues.Count];
                        // Same List<Boolean> run-time requirement as the other set branches. The
                        // count used for the array size and the loop is read from the original
                        // property.
                        var constraintValues = (List<Boolean>)criteria.UseGravelPackSkin.SetConstraintValues;
                        for (int i = 0; i < criteria.UseGravelPackSkin.SetConstraintValues.Count; ++i)
                        {
                            convertedValues[i] = DarcyCompletionModelSeabedImpl.ConvertToInt32Internal(constraintValues[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(convertedValues)));
                    }
                    else
                    {
                        // Singleton path: one converted int fills the slot named by the
                        // placeholder.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                            StarfishQueryFactory.CreateDataValue(DarcyCompletionModelSeabedImpl.ConvertToInt32Internal(criteria.UseGravelPackSkin.SingletonConstraintValue))));
                    }

                    return cond;
                }

                // Range operators fall through to here and produce no condition.
                return cond;
            }
            /// <summary>
            /// Returns the condition for the UsePartialPenetrationDeviationSkin column and follows
            /// the same operator split as the other flag methods.
            /// </summary>
            protected IConditional GetUsePartialPenetrationDeviationSkin(DarcyCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional cond = null;
                // The column name constant selects the table reference. The prototype constant
                // below selects the attribute within that reference's entity.
                var vtSimpleTableRef = GetSimpleTableReference(DarcyCompletionModelSeabedImpl.FIELD_NAME_USEPARTIALPENETRATIONDEVIATIONSKIN, Model.GetEntity(DarcyCompletionModelSeabedImpl.ENTITY_NAME));

                if (criteria.UsePartialPenetrationDeviationSkin.Operator == PredicateOperator.IS_NULL || criteria.UsePartialPenetrationDeviationSkin.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    cond = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(vtSimpleTableRef.QueryEntity.GetAttribute(DarcyCompletionModelSeabedImpl.FIELD_PROTOTYPE_USEPARTIALPENETRATIONDEVIATIONSKIN), vtSimpleTableRef),
                                    criteria.UsePartialPenetrationDeviationSkin.Operator);
                    return cond;
                }

                // Only the two range operators are excluded here. Any other operator reaches
                // CreateBinaryPredicate unchanged, and the factory decides how to apply it to the
                // single bound value.
                if (criteria.UsePartialPenetrationDeviationSkin.Operator != PredicateOperator.BETWEEN && criteria.UsePartialPenetrationDeviationSkin.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(vtSimpleTableRef.QueryEntity.GetAttribute(DarcyCompletionModelSeabedImpl.FIELD_PROTOTYPE_USEPARTIALPENETRATIONDEVIATIONSKIN), vtSimpleTableRef),
                                criteria.UsePartialPenetrationDeviationSkin.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "?"));

                    if (criteria.UsePartialPenetrationDeviationSkin.SetConstraintValues != null)
                    {
                        // The array has one int per set member, so a set of two flags yields a
                        // length-two array bound as one value.
                        var convertedValues = new int[criteria.UsePartialPenetrationDeviationSkin.SetConstraintValues.Count];
                        var constraintValues = (List<Boolean>)criteria.UsePartialPenetrationDeviationSkin.SetConstraintValues;
                        for (int i = 0; i < criteria.UsePartialPenetrationDeviationSkin.SetConstraintValues.Count; ++i)
                        {
                            convertedValues[i] = DarcyCompletionModelSeabedImpl.ConvertToInt32Internal(constraintValues[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(convertedValues)));
                    }
                    else
                    {
                        // Exactly one binding is appended on this path as well, which keeps later
                        // placeholder indexes aligned.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                            StarfishQueryFactory.CreateDataValue(DarcyCompletionModelSeabedImpl.ConvertToInt32Internal(criteria.UsePartialPenetrationDeviationSkin.SingletonConstraintValue))));
                    }

                    return cond;
                }

                return cond;
            }
            /// <summary>
            /// Returns the condition for the UsePerforationSkin column. parameterBindings must be a
            /// mutable list, because the comparison paths call Add on it.
            /// </summary>
            protected IConditional GetUsePerforationSkin(DarcyCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional cond = null;
                var vtSimpleTableRef = GetSimpleTableReference(DarcyCompletionModelSeabedImpl.FIELD_NAME_USEPERFORATIONSKIN, Model.GetEntity(DarcyCompletionModelSeabedImpl.ENTITY_NAME));

                // The unary null tests need no placeholder, so parameterBindings.Count is not
                // consulted on this path.
                if (criteria.UsePerforationSkin.Operator == PredicateOperator.IS_NULL || criteria.UsePerforationSkin.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    cond = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(vtSimpleTableRef.QueryEntity.GetAttribute(DarcyCompletionModelSeabedImpl.FIELD_PROTOTYPE_USEPERFORATIONSKIN), vtSimpleTableRef),
                                    criteria.UsePerforationSkin.Operator);
                    return cond;
                }

                if (criteria.UsePerforationSkin.Operator != PredicateOperator.BETWEEN && criteria.UsePerforationSkin.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The index passed here must be taken before the Add below for the placeholder
                    // and its value to agree.
                    cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(vtSimpleTableRef.QueryEntity.GetAttribute(DarcyCompletionModelSeabedImpl.FIELD_PROTOTYPE_USEPERFORATIONSKIN), vtSimpleTableRef),
                                criteria.UsePerforationSkin.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "?"));

                    if (criteria.UsePerforationSkin.SetConstraintValues != null)
                    {
                        var convertedValues = new int[criteria.UsePerforationSkin.SetConstraintValues.Count];
                        // Conversion reads each Boolean by position from the cast list and writes
                        // the int into the matching array slot.
                        var constraintValues = (List<Boolean>)criteria.UsePerforationSkin.SetConstraintValues;
                        for (int i = 0; i < criteria.UsePerforationSkin.SetConstraintValues.Count; ++i)
                        {
                            convertedValues[i] = DarcyCompletionModelSeabedImpl.ConvertToInt32Internal(constraintValues[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(convertedValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                            StarfishQueryFactory.CreateDataValue(DarcyCompletionModelSeabedImpl.ConvertToInt32Internal(criteria.UsePerforationSkin.SingletonConstraintValue))));
                    }

                    return cond;
                }

                return cond;
            }
            /// <summary>
            /// Returns the condition for the UsePseudoPressureMethod column. Like the other flags
            /// it is stored and compared as an integer, not a Boolean.
            /// </summary>
            protected IConditional GetUsePseudoPressureMethod(DarcyCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional cond = null;
                var vtSimpleTableRef = GetSimpleTableReference(DarcyCompletionModelSeabedImpl.FIELD_NAME_USEPSEUDOPRESSUREMETHOD, Model.GetEntity(DarcyCompletionModelSeabedImpl.ENTITY_NAME));

                if (criteria.UsePseudoPressureMethod.Operator == PredicateOperator.IS_NULL || criteria.UsePseudoPressureMethod.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    cond = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(vtSimpleTableRef.QueryEntity.GetAttribute(DarcyCompletionModelSeabedImpl.FIELD_PROTOTYPE_USEPSEUDOPRESSUREMETHOD), vtSimpleTableRef),
                                    criteria.UsePseudoPressureMethod.Operator);
                    return cond;
                }

                if (criteria.UsePseudoPressureMethod.Operator != PredicateOperator.BETWEEN && criteria.UsePseudoPressureMethod.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The comparison keeps the caller's operator and binds an INTEGER placeholder
                    // at the current binding count.
                    cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(vtSimpleTableRef.QueryEntity.GetAttribute(DarcyCompletionModelSeabedImpl.FIELD_PROTOTYPE_USEPSEUDOPRESSUREMETHOD), vtSimpleTableRef),
                                criteria.UsePseudoPressureMethod.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "?"));

                    if (criteria.UsePseudoPressureMethod.SetConstraintValues != null)
                    {
                        // The array is sized from the set's Count before conversion, so every set
                        // member gets a slot.
                        var convertedValues = new int[criteria.UsePseudoPressureMethod.SetConstraintValues.Count];
                        var constraintValues = (List<Boolean>)criteria.UsePseudoPressureMethod.SetConstraintValues;
                        for (int i = 0; i < criteria.UsePseudoPressureMethod.SetConstraintValues.Count; ++i)
                        {
                            convertedValues[i] = DarcyCompletionModelSeabedImpl.ConvertToInt32Internal(constraintValues[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(convertedValues)));
                    }
                    else
                    {
                        // The singleton Boolean is converted with the same helper as set members,
                        // so singleton and set comparisons bind matching int values.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                            StarfishQueryFactory.CreateDataValue(DarcyCompletionModelSeabedImpl.ConvertToInt32Internal(criteria.UsePseudoPressureMethod.SingletonConstraintValue))));
                    }

                    return cond;
                }

                return cond;
            }
            /// <summary>
            /// Returns the condition for the UseRelativePermeability column, using the same three
            /// operator cases as the other flag methods.
            /// </summary>
            protected IConditional GetUseRelativePermeability(DarcyCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional cond = null;
                var vtSimpleTableRef = GetSimpleTableReference(DarcyCompletionModelSeabedImpl.FIELD_NAME_USERELATIVEPERMEABILITY, Model.GetEntity(DarcyCompletionModelSeabedImpl.ENTITY_NAME));

                // Null checks short-circuit here and return before the binding list is touched.
                if (criteria.UseRelativePermeability.Operator == PredicateOperator.IS_NULL || criteria.UseRelativePermeability.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    cond = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(vtSimpleTableRef.QueryEntity.GetAttribute(DarcyCompletionModelSeabedImpl.FIELD_PROTOTYPE_USERELATIVEPERMEABILITY), vtSimpleTableRef),
                                    criteria.UseRelativePermeability.Operator);
                    return cond;
                }

                if (criteria.UseRelativePermeability.Operator != PredicateOperator.BETWEEN && criteria.UseRelativePermeability.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The placeholder index is fixed here. The value appended afterwards fills
                    // that same index in parameterBindings.
                    cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(vtSimpleTableRef.QueryEntity.GetAttribute(DarcyCompletionModelSeabedImpl.FIELD_PROTOTYPE_USERELATIVEPERMEABILITY), vtSimpleTableRef),
                                criteria.UseRelativePermeability.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "?"));

                    if (criteria.UseRelativePermeability.SetConstraintValues != null)
                    {
                        var convertedValues = new int[criteria.UseRelativePermeability.SetConstraintValues.Count];
                        // A set that is not a List<Boolean> at run time makes this cast throw
                        // before any binding is added, so the list stays unchanged.
                        var constraintValues = (List<Boolean>)criteria.UseRelativePermeability.SetConstraintValues;
                        for (int i = 0; i < criteria.UseRelativePermeability.SetConstraintValues.Count; ++i)
                        {
                            convertedValues[i] = DarcyCompletionModelSeabedImpl.ConvertToInt32Internal(constraintValues[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(convertedValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                            StarfishQueryFactory.CreateDataValue(DarcyCompletionModelSeabedImpl.ConvertToInt32Internal(criteria.UseRelativePermeability.SingletonConstraintValue))));
                    }

                    return cond;
                }

                // Only BETWEEN and NOT_BETWEEN reach this return, and they yield null.
                return cond;
            }
        }
        #endregion
    }
    #endregion
}
