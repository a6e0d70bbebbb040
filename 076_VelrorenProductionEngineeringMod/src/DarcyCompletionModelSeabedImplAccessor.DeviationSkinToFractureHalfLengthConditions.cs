/*
 * Turns single-attribute criteria from a Darcy completion model query into query conditions on the
 * tabular entity, with one method per attribute. Each method follows the same path. It resolves
 * the table reference for the tabular entity, then picks a predicate shape from the criterion's
 * operator. Null tests become unary predicates that need no parameter. Other comparisons, except
 * the two range operators, become binary predicates against a positional placeholder, and the
 * placeholder's value is appended to the shared parameterBindings list. BETWEEN and NOT_BETWEEN
 * get no predicate here, so the method returns null and leaves the bindings list unchanged.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class DarcyCompletionModelSeabedImplAccessor
    {
        internal partial class QueryProcessor : CompletionModelSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Builds the condition for criteria.DeviationSkin against the DeviationSkinStoredValue
            /// attribute, which is not named after the criterion itself. The criteria and its
            /// DeviationSkin member are dereferenced with no null check.
            /// </summary>
            protected IConditional GetDeviationSkin(DarcyCompletionModelAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                // This stays null only when the operator is BETWEEN or NOT_BETWEEN, because both
                // other branches assign it before returning.
                IConditional predicate = null;
                // The table reference is resolved on every call from the model's tabular entity,
                // and its QueryEntity supplies the attribute used for the operand below.
                ISimpleTableReference simpleTableReference =
                    this.GetSimpleTableReference(StarfishQuerable.TabularEntity,
                        Model.GetEntity(IdrsEntityTypeNames.TabularEntity));

                // A null test compares the column with no value, so this branch creates no
                // placeholder and adds nothing to parameterBindings. A binding added here would
                // have no placeholder and would shift the position of every later parameter.
                if (criteria.DeviationSkin.Operator == PredicateOperator.IS_NULL ||
                    criteria.DeviationSkin.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // CreatePredicate takes only the attribute operand and the operator, which
                    // gives a unary IS NULL or IS NOT NULL condition on the stored value.
                    predicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute(
                                IdrsAttributeTypeNames.DeviationSkinStoredValue), simpleTableReference),
                        criteria.DeviationSkin.Operator);
                    return predicate;
                }
                else if (criteria.DeviationSkin.Operator != PredicateOperator.BETWEEN &&
                         criteria.DeviationSkin.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The placeholder index is read from parameterBindings.Count before the
                    // matching value is appended, so placeholder and value share one position. For
                    // example, with two bindings already present the operand gets index 2, the
                    // value added below lands at index 2, and the count becomes 3 for the next
                    // caller. Moving the Add above this call would point the placeholder one slot
                    // past its value. The placeholder is typed DOUBLE with unit Fraction.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute(
                                IdrsAttributeTypeNames.DeviationSkinStoredValue), simpleTableReference),
                        criteria.DeviationSkin.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                            QueryDataTypes.DOUBLE, IdrsUnitOfMeasureNames.Fraction));
                    // A set of values, when present, takes priority over the singleton value. The
                    // explicit cast to double[] throws InvalidCastException if the set holds an
                    // object of another runtime type.
                    if (criteria.DeviationSkin.SetConstraintValues != null)
                    {
                        // The whole array is wrapped as one data value bound to the single
                        // placeholder created above, so a set still uses exactly one binding
                        // position.
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue((double[]) criteria.DeviationSkin.SetConstraintValues)));
                    }
                    else
                    {
                        // Without a set, the singleton value is wrapped and bound at the position
                        // the placeholder was given.
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(criteria.DeviationSkin.SingletonConstraintValue)));
                    }
                    // At this point exactly one binding has been appended for the returned binary
                    // predicate.
                    return predicate;
                }
                // Reached only for BETWEEN and NOT_BETWEEN. It returns null with parameterBindings
                // unchanged, so a caller combining conditions gets no condition for these
                // operators.
                return predicate;
            }

            /// <summary>
            /// Uses the same construction as GetDeviationSkin, applied to criteria.DrainageRadius
            /// and the DrainageRadius attribute. Its placeholder is also declared DOUBLE with unit
            /// Fraction.
            /// </summary>
            protected IConditional GetDrainageRadius(
                DarcyCompletionModelAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                // Remains null unless one of the two branches below assigns it.
                IConditional predicate = null;
                ISimpleTableReference simpleTableReference =
                    this.GetSimpleTableReference(StarfishQuerable.TabularEntity,
                        Model.GetEntity(IdrsEntityTypeNames.TabularEntity));

                // Null and not-null tests return a unary predicate and add no binding.
                if (criteria.DrainageRadius.Operator == PredicateOperator.IS_NULL ||
                    criteria.DrainageRadius.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute(
                                IdrsAttributeTypeNames.DrainageRadius), simpleTableReference),
                        criteria.DrainageRadius.Operator);
                    return predicate;
                }
                else if (criteria.DrainageRadius.Operator != PredicateOperator.BETWEEN &&
                         criteria.DrainageRadius.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The index comes from the bindings count before the Add below, so placeholder
                    // and value keep the same position.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute(
                                IdrsAttributeTypeNames.DrainageRadius), simpleTableReference),
                        criteria.DrainageRadius.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                            QueryDataTypes.DOUBLE, IdrsUnitOfMeasureNames.Fraction));
                    // A non-null set wins over the singleton value, and either way exactly one
                    // binding is appended.
                    if (criteria.DrainageRadius.SetConstraintValues != null)
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue((double[]) criteria.DrainageRadius.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(criteria.DrainageRadius.SingletonConstraintValue)));
                    }
                    return predicate;
                }
                // BETWEEN and NOT_BETWEEN fall through to a null result with no binding added.
                return predicate;
            }

            /// <summary>
            /// Builds the FracPackSkin condition on the FracPackSkin attribute with the same
            /// three-way split on the operator. Null tests give a unary predicate, other
            /// comparisons give a binary predicate with one appended binding, and the range
            /// operators give null.
            /// </summary>
            protected IConditional GetFracPackSkin(DarcyCompletionModelAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference simpleTableReference =
                    this.GetSimpleTableReference(StarfishQuerable.TabularEntity,
                        Model.GetEntity(IdrsEntityTypeNames.TabularEntity));

                // Only IS_NULL and IS_NOT_NULL skip parameter creation.
                if (criteria.FracPackSkin.Operator == PredicateOperator.IS_NULL ||
                    criteria.FracPackSkin.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute(
                                IdrsAttributeTypeNames.FracPackSkin), simpleTableReference),
                        criteria.FracPackSkin.Operator);
                    return predicate;
                }
                else if (criteria.FracPackSkin.Operator != PredicateOperator.BETWEEN &&
                         criteria.FracPackSkin.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The placeholder takes the next free binding index, and the value appended in
                    // the branch below fills that index.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute(
                                IdrsAttributeTypeNames.FracPackSkin), simpleTableReference),
                        criteria.FracPackSkin.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                            QueryDataTypes.DOUBLE, IdrsUnitOfMeasureNames.Fraction));
                    // Choosing the set over the singleton decides only which value is bound, not
                    // how many bindings are added.
                    if (criteria.FracPackSkin.SetConstraintValues != null)
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue((double[]) criteria.FracPackSkin.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(criteria.FracPackSkin.SingletonConstraintValue)));
                    }
                    return predicate;
                }
                // Null here means the operator was BETWEEN or NOT_BETWEEN.
                return predicate;
            }

            /// <summary>
            /// Builds the FractureChokePermeability condition on the attribute of the same name,
            /// following the same operator rules and placeholder indexing as the other methods.
            /// </summary>
            protected IConditional GetFractureChokePermeability(DarcyCompletionModelAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference simpleTableReference =
                    this.GetSimpleTableReference(StarfishQuerable.TabularEntity,
                        Model.GetEntity(IdrsEntityTypeNames.TabularEntity));

                // A null test needs no placeholder, so the bindings list keeps its current count.
                if (criteria.FractureChokePermeability.Operator == PredicateOperator.IS_NULL ||
                    criteria.FractureChokePermeability.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute(
                                IdrsAttributeTypeNames.FractureChokePermeability), simpleTableReference),
                        criteria.FractureChokePermeability.Operator);
                    return predicate;
                }
                else if (criteria.FractureChokePermeability.Operator != PredicateOperator.BETWEEN &&
                         criteria.FractureChokePermeability.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The placeholder is created before its value is bound, because it claims
                    // parameterBindings.Count as its index. With an empty list the index is 0 and
                    // the list holds one entry afterwards.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute(
                                IdrsAttributeTypeNames.FractureChokePermeability), simpleTableReference),
                        criteria.FractureChokePermeability.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                            QueryDataTypes.DOUBLE, IdrsUnitOfMeasureNames.Fraction));
                    // The set, cast to double[], becomes a single binding. Otherwise the singleton
                    // value is bound at that position.
                    if (criteria.FractureChokePermeability.SetConstraintValues != null)
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue((double[]) criteria.FractureChokePermeability.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(criteria.FractureChokePermeability.SingletonConstraintValue)));
                    }
                    return predicate;
                }
                // Range operators produce no condition here and leave the bindings untouched.
                return predicate;
            }

            /// <summary>
            /// Builds the FractureFaceDamagePermeability condition on the attribute of the same
            /// name. It returns a unary predicate, a binary predicate with one new binding, or null
            /// for the range operators.
            /// </summary>
            protected IConditional GetFractureFaceDamagePermeability(
                DarcyCompletionModelAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference simpleTableReference =
                    this.GetSimpleTableReference(StarfishQuerable.TabularEntity,
                        Model.GetEntity(IdrsEntityTypeNames.TabularEntity));

                // This branch returns before any binding is added.
                if (criteria.FractureFaceDamagePermeability.Operator == PredicateOperator.IS_NULL ||
                    criteria.FractureFaceDamagePermeability.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute(
                                IdrsAttributeTypeNames.FractureFaceDamagePermeability), simpleTableReference),
                        criteria.FractureFaceDamagePermeability.Operator);
                    return predicate;
                }
                else if (criteria.FractureFaceDamagePermeability.Operator != PredicateOperator.BETWEEN &&
                         criteria.FractureFaceDamagePermeability.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Reading the count before the Add below keeps this placeholder aligned with
                    // its value, even when earlier calls on the same list have already added
                    // bindings.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute(
                                IdrsAttributeTypeNames.FractureFaceDamagePermeability), simpleTableReference),
                        criteria.FractureFaceDamagePermeability.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                            QueryDataTypes.DOUBLE, IdrsUnitOfMeasureNames.Fraction));
                    // When a set is supplied, the singleton value is ignored.
                    if (criteria.FractureFaceDamagePermeability.SetConstraintValues != null)
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue((double[]) criteria.FractureFaceDamagePermeability.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(criteria.FractureFaceDamagePermeability.SingletonConstraintValue)));
                    }
                    return predicate;
                }
                // Returns null for BETWEEN and NOT_BETWEEN.
                return predicate;
            }

            /// <summary>
            /// Builds the FractureHalfLength condition on the FractureHalfLength attribute, using
            /// the same steps as the other methods, including the DOUBLE placeholder with unit
            /// Fraction.
            /// </summary>
            protected IConditional GetFractureHalfLength(DarcyCompletionModelAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference simpleTableReference =
                    this.GetSimpleTableReference(StarfishQuerable.TabularEntity,
                        Model.GetEntity(IdrsEntityTypeNames.TabularEntity));

                // A null test becomes a unary predicate that binds no value.
                if (criteria.FractureHalfLength.Operator == PredicateOperator.IS_NULL ||
                    criteria.FractureHalfLength.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute(
                                IdrsAttributeTypeNames.FractureHalfLength), simpleTableReference),
                        criteria.FractureHalfLength.Operator);
                    return predicate;
                }
                else if (criteria.FractureHalfLength.Operator != PredicateOperator.BETWEEN &&
                         criteria.FractureHalfLength.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The placeholder index equals the number of bindings before this call. If
                    // three bindings exist, it uses index 3, and the value appended below becomes
                    // the fourth entry.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute(
                                IdrsAttributeTypeNames.FractureHalfLength), simpleTableReference),
                        criteria.FractureHalfLength.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                            QueryDataTypes.DOUBLE, IdrsUnitOfMeasureNames.Fraction));
                    // Exactly one of the two branches appends a binding: the set as a double[] if
                    // present, otherwise the singleton value.
                    if (criteria.FractureHalfLength.SetConstraintValues != null)
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue((double[]) criteria.FractureHalfLength.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(criteria.FractureHalfLength.SingletonConstraintValue)));
                    }
                    return predicate;
                }
                // Only BETWEEN and NOT_BETWEEN reach this return, which yields null with no
                // binding added.
                return predicate;
            }
        }
    }
}
