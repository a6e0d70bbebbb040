/*
 * Builds WHERE-clause conditions on columns of the TBL_ESP table from an ESP query criteria
 * object, one method per criterion. Each method reads the criterion's operator and returns either
 * a null-check predicate, which needs no bound value, or a binary predicate whose right side is a
 * positional parameter operand. The parameter index is taken from parameterBindings.Count before
 * the matching value is appended, so callers must pass the same list to every method, and each
 * appended value lines up with its operand. Boolean criteria are bound as integers, numeric ones
 * as doubles, and the series criterion can compare in upper case. For BETWEEN and NOT_BETWEEN each
 * method returns null and leaves parameterBindings unchanged.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>ESPSeabedImplAccessor</b> is the implementation accessor for IImplESP mapped to the Seabed data store.
    /// </summary>
    public partial class ESPSeabedImplAccessor : ImplAccessor<IImplESP>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// <b>ESPSeabedImplAccessor.QueryProcessor</b> is responsible for composing queries for IImplESPCollection.
        /// </summary>
        internal new partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Builds the condition for the permanent_magnet_motor column, whose criterion holds
            /// booleans that are bound as INTEGER parameters.
            /// </summary>
            protected IConditional GetPermanentMagnetMotor(ESPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;

                // The table reference is obtained again on every call. Every attribute operand in
                // this method is built against it, so the column and the table alias it belongs to
                // stay paired.
                ISimpleTableReference entityTableRef = GetSimpleTableReference("TBL_ESP", Model.GetEntity("ESP"));

                // A null check compares the column with no value, so it is returned at once and
                // nothing is added to parameterBindings.
                if (criteria.PermanentMagnetMotor.Operator == PredicateOperator.IS_NULL ||
                    criteria.PermanentMagnetMotor.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // Make a predicate
                    result =
                        StarfishQueryFactory.CreatePredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                entityTableRef.QueryEntity.GetAttribute("permanent_magnet_motor"), entityTableRef),
                            criteria.PermanentMagnetMotor.Operator);
                    return result;
                }

                // Any operator other than the null checks and the two range operators becomes a
                // binary predicate. The operand index is the current binding count. For example,
                // with two bindings already present the operand gets index 2, and the value added
                // below becomes element 2 of the list.
                if (criteria.PermanentMagnetMotor.Operator != PredicateOperator.BETWEEN &&
                    criteria.PermanentMagnetMotor.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Make a BinaryPredicate
                    result =
                        StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                entityTableRef.QueryEntity.GetAttribute("permanent_magnet_motor"), entityTableRef),
                            criteria.PermanentMagnetMotor.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER,
                                "Int"));

                    // When a set of values is supplied, all of them go into one int array that is
                    // bound as a single value, so the whole set still uses one parameter index.
                    if (criteria.PermanentMagnetMotor.SetConstraintValues != null)
                    {
                        int[] valueRef2 = new int[criteria.PermanentMagnetMotor.SetConstraintValues.Count];
                        // This explicit cast succeeds only when the collection's runtime type is
                        // List<bool>. Any other implementation throws InvalidCastException before
                        // any binding is added.
                        List<bool> setConstraintValues = (List<bool>)criteria.PermanentMagnetMotor.SetConstraintValues;
                        for (int i = 0; i < criteria.PermanentMagnetMotor.SetConstraintValues.Count; i++)
                        {
                            // Each element is converted with the same helper as the single-value
                            // path below, so a set and a single value encode booleans the same
                            // way.
                            valueRef2[i] = NamedItemSeabedImpl.ConvertToInt32Internal(setConstraintValues[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(valueRef2)));
                    }
                    else
                    {
                        // With no set, the single boolean value is converted and bound as the
                        // parameter's value.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.PermanentMagnetMotor.SingletonConstraintValue))));
                    }
                    return result;
                }
                // Only BETWEEN and NOT_BETWEEN reach this point. The caller gets null and no
                // binding is added.
                return result;
            }

            /// <summary>
            /// Builds the condition for the Power criterion against the "hrated" column, binding
            /// DOUBLE parameters.
            /// </summary>
            protected IConditional GetPower(ESPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;

                ISimpleTableReference entityTableRef = GetSimpleTableReference("TBL_ESP", Model.GetEntity("ESP"));

                // The null checks return early without touching parameterBindings, the same as in
                // the other methods.
                if (criteria.Power.Operator == PredicateOperator.IS_NULL ||
                    criteria.Power.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // Make a predicate
                    result =
                        StarfishQueryFactory.CreatePredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                entityTableRef.QueryEntity.GetAttribute("hrated"), entityTableRef),
                            criteria.Power.Operator);
                    return result;
                }

                // The operand index is read here, before the Add below, so the value appended next
                // sits at that index.
                if (criteria.Power.Operator != PredicateOperator.BETWEEN &&
                    criteria.Power.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Make a BinaryPredicate
                    result =
                        StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                entityTableRef.QueryEntity.GetAttribute("hrated"), entityTableRef),
                            criteria.Power.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE,
                                "Double"));

                    // A set of doubles is passed through without per-element conversion, unlike
                    // the boolean criteria.
                    if (criteria.Power.SetConstraintValues != null)
                    {
                        // The cast requires the set's runtime type to be a double array. Any other
                        // collection type throws InvalidCastException.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((double[])criteria.Power.SetConstraintValues)));
                    }
                    else
                    {
                        // The single double value is bound directly.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(criteria.Power.SingletonConstraintValue)));
                    }
                    return result;
                }
                // Returns null for BETWEEN and NOT_BETWEEN.
                return result;
            }

            /// <summary>
            /// Builds the condition for the power_correction column. It follows the
            /// boolean-as-INTEGER pattern of GetPermanentMagnetMotor.
            /// </summary>
            protected IConditional GetPowerCorrection(ESPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;

                ISimpleTableReference entityTableRef = GetSimpleTableReference("TBL_ESP", Model.GetEntity("ESP"));

                // Null checks produce a value-free predicate and add no binding.
                if (criteria.PowerCorrection.Operator == PredicateOperator.IS_NULL ||
                    criteria.PowerCorrection.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // Make a predicate
                    result =
                        StarfishQueryFactory.CreatePredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                entityTableRef.QueryEntity.GetAttribute("power_correction"), entityTableRef),
                            criteria.PowerCorrection.Operator);
                    return result;
                }

                // Other non-range operators bind one INTEGER parameter at index
                // parameterBindings.Count.
                if (criteria.PowerCorrection.Operator != PredicateOperator.BETWEEN &&
                    criteria.PowerCorrection.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Make a BinaryPredicate
                    result =
                        StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                entityTableRef.QueryEntity.GetAttribute("power_correction"), entityTableRef),
                            criteria.PowerCorrection.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER,
                                "Int"));

                    // A supplied set becomes one int array bound under a single index.
                    if (criteria.PowerCorrection.SetConstraintValues != null)
                    {
                        int[] valueRef2 = new int[criteria.PowerCorrection.SetConstraintValues.Count];
                        // Requires the set to be a List<bool> at runtime, otherwise the cast
                        // throws.
                        List<bool> setConstraintValues = (List<bool>)criteria.PowerCorrection.SetConstraintValues;
                        for (int i = 0; i < criteria.PowerCorrection.SetConstraintValues.Count; i++)
                        {
                            // Each boolean goes through the same conversion as the single-value
                            // branch.
                            valueRef2[i] = NamedItemSeabedImpl.ConvertToInt32Internal(setConstraintValues[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(valueRef2)));
                    }
                    else
                    {
                        // The single boolean is converted and bound.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.PowerCorrection.SingletonConstraintValue))));
                    }
                    return result;
                }
                // Returns null for BETWEEN and NOT_BETWEEN.
                return result;
            }

            /// <summary>
            /// Builds the condition for the power_factor column with DOUBLE parameters, in the same
            /// way as GetPower.
            /// </summary>
            protected IConditional GetPowerFactor(ESPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;

                ISimpleTableReference entityTableRef = GetSimpleTableReference("TBL_ESP", Model.GetEntity("ESP"));

                // Null checks need no value, so nothing is appended.
                if (criteria.PowerFactor.Operator == PredicateOperator.IS_NULL ||
                    criteria.PowerFactor.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // Make a predicate
                    result =
                        StarfishQueryFactory.CreatePredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                entityTableRef.QueryEntity.GetAttribute("power_factor"), entityTableRef),
                            criteria.PowerFactor.Operator);
                    return result;
                }

                // The binary predicate's parameter index equals the binding count before the Add
                // in this branch.
                if (criteria.PowerFactor.Operator != PredicateOperator.BETWEEN &&
                    criteria.PowerFactor.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Make a BinaryPredicate
                    result =
                        StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                entityTableRef.QueryEntity.GetAttribute("power_factor"), entityTableRef),
                            criteria.PowerFactor.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE,
                                "Double"));

                    if (criteria.PowerFactor.SetConstraintValues != null)
                    {
                        // The set must be a double array at runtime for this cast to succeed.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((double[])criteria.PowerFactor.SetConstraintValues)));
                    }
                    else
                    {
                        // The single double value is bound unchanged.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(criteria.PowerFactor.SingletonConstraintValue)));
                    }
                    return result;
                }
                // Returns null for BETWEEN and NOT_BETWEEN.
                return result;
            }

            /// <summary>
            /// Builds the condition for the recombine_gas column. Boolean criterion values are
            /// bound as INTEGER parameters.
            /// </summary>
            protected IConditional GetRecombineGas(ESPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;

                ISimpleTableReference entityTableRef = GetSimpleTableReference("TBL_ESP", Model.GetEntity("ESP"));

                // Null checks return without a binding.
                if (criteria.RecombineGas.Operator == PredicateOperator.IS_NULL ||
                    criteria.RecombineGas.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // Make a predicate
                    result =
                        StarfishQueryFactory.CreatePredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                entityTableRef.QueryEntity.GetAttribute("recombine_gas"), entityTableRef),
                            criteria.RecombineGas.Operator);
                    return result;
                }

                // Other non-range operators bind one INTEGER parameter.
                if (criteria.RecombineGas.Operator != PredicateOperator.BETWEEN &&
                    criteria.RecombineGas.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Make a BinaryPredicate
                    result =
                        StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                entityTableRef.QueryEntity.GetAttribute("recombine_gas"), entityTableRef),
                            criteria.RecombineGas.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER,
                                "Int"));

                    if (criteria.RecombineGas.SetConstraintValues != null)
                    {
                        // The array has the set's size and receives one converted value per
                        // element.
                        int[] valueRef2 = new int[criteria.RecombineGas.SetConstraintValues.Count];
                        // The explicit cast throws InvalidCastException if the set is not a
                        // List<bool>.
                        List<bool> setConstraintValues = (List<bool>)criteria.RecombineGas.SetConstraintValues;
                        for (int i = 0; i < criteria.RecombineGas.SetConstraintValues.Count; i++)
                        {
                            valueRef2[i] = NamedItemSeabedImpl.ConvertToInt32Internal(setConstraintValues[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(valueRef2)));
                    }
                    else
                    {
                        // The single boolean is converted with the same helper and bound.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.RecombineGas.SingletonConstraintValue))));
                    }
                    return result;
                }
                // Returns null for BETWEEN and NOT_BETWEEN.
                return result;
            }

            /// <summary>
            /// Builds the condition for the series column, a string compared either as stored or in
            /// upper case on both sides.
            /// </summary>
            protected IConditional GetSeries(ESPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;

                ISimpleTableReference entityTableRef = GetSimpleTableReference("TBL_ESP", Model.GetEntity("ESP"));

                // Null checks ignore case sensitivity, because there is no value to compare.
                if (criteria.Series.Operator == PredicateOperator.IS_NULL ||
                    criteria.Series.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // Make a predicate
                    result =
                        StarfishQueryFactory.CreatePredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                entityTableRef.QueryEntity.GetAttribute("series"), entityTableRef),
                            criteria.Series.Operator);
                    return result;
                }

                if (criteria.Series.Operator != PredicateOperator.BETWEEN &&
                    criteria.Series.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // For case-insensitive matching, the column is wrapped in the UPPER scalar
                    // function and every bound value is upper-cased in .NET. For example,
                    // criterion "abc" is bound as "ABC" and matches a stored "Abc". Both sides
                    // must be upper-cased, or mixed-case input would never match.
                    if (criteria.Series.IsCaseInsensitive)
                    {
                        // Make a BinaryPredicate
                        result =
                            StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateScalarFunctionOperand(
                                    ScalarFunctionType.UPPER,
                                    StarfishQueryFactory.CreateAttributeOperand(
                                        entityTableRef.QueryEntity.GetAttribute("series"), entityTableRef)),
                                criteria.Series.Operator,
                                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                    QueryDataTypes.NVARCHAR, "String"));

                        if (criteria.Series.SetConstraintValues != null)
                        {
                            // The values are copied into a new array, so upper-casing replaces
                            // entries in that array and leaves the criterion's own collection
                            // unchanged.
                            string[] upperSeriesArray = new string[criteria.Series.SetConstraintValues.Count];
                            criteria.Series.SetConstraintValues.CopyTo(upperSeriesArray, 0);
                            for (int i = 0; i < upperSeriesArray.Length; i++)
                            {
                                // The parameterless ToUpper uses the current culture. A null
                                // element throws NullReferenceException here, before any binding
                                // is added.
                                upperSeriesArray[i] = upperSeriesArray[i].ToUpper();
                            }

                            // The whole upper-cased set is bound as one value under the single
                            // parameter index created above.
                            parameterBindings.Add(
                                StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                                    upperSeriesArray)));
                        }
                        else
                        {
                            // The single value is upper-cased before binding. A null value throws
                            // NullReferenceException.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(criteria.Series.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        // Make a BinaryPredicate
                        result =
                            StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateAttributeOperand(
                                    entityTableRef.QueryEntity.GetAttribute("series"), entityTableRef),
                                criteria.Series.Operator,
                                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                    QueryDataTypes.NVARCHAR, "String"));

                        if (criteria.Series.SetConstraintValues != null)
                        {
                            // The set is bound unchanged. The cast requires its runtime type to be
                            // a string array.
                            parameterBindings.Add(
                                StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue((string[])criteria.Series.SetConstraintValues)));
                        }
                        else
                        {
                            // The single string is bound as given, including null.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(criteria.Series.SingletonConstraintValue)));
                        }
                    }
                    // Both case branches end here with the predicate they built and exactly one
                    // new binding.
                    return result;
                }

                // Returns null for BETWEEN and NOT_BETWEEN, with parameterBindings unchanged.
                return result;
            }
        }
    }
}
