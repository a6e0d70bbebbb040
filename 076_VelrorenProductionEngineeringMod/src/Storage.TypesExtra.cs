/*
 * Builds filter conditions for one query entity. Each method handles one criterion attribute and
 * turns its operator and value or values into a predicate over the matching column. Every method
 * follows the same path: it resolves the table reference, then builds a unary predicate for
 * IS_NULL or IS_NOT_NULL, or a binary predicate with a positional parameter for any other operator
 * except BETWEEN and NOT_BETWEEN. The shared parameterBindings list ties successive calls
 * together. Each binary predicate takes the list's current Count as its parameter index and then
 * appends exactly one value operand, so indexes and positions stay aligned. Enum values become
 * strings and booleans become integers before binding, while doubles and strings pass through, and
 * keywords can also be compared case-insensitively.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using JetBrains.Annotations;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Resources;
      
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor;
    using Velroren.Production.Engineering.Model;

    /// <summary>
    /// <b>ModelSeabedImplAccessor</b> is the implementation accessor for IImplModel mapped to the Seabed data store.
    /// </summary>
    public partial class ModelSeabedImplAccessor : ImplAccessor<IImplModel>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region Get Queries

        /// <summary>
        /// <b>QueryProcessor</b> is the query processor and utilizer.
        /// </summary>
        internal partial class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Handles queries of type SeaWaterGradientType.
            /// </summary>
            protected IConditional GetSeaWaterGradientType(ModelAccessor.QueryCriteria criteria,
                                                   IList<IValueOperand> parameterBindings)
            {
                // Stays null unless one of the two operator branches below assigns it. With
                // BETWEEN or NOT_BETWEEN neither branch runs, so the method returns null and
                // leaves parameterBindings untouched.
                IConditional conditional = null;
                // Resolves the table reference whose query entity supplies the column attribute
                // used by both predicate forms in this method.
                ISimpleTableReference tableReference = GetSimpleTableReference("", this.Model.GetEntity(""));

                // Null tests compare the column with no value, so this branch builds a unary
                // predicate from the column and the operator alone and appends nothing to
                // parameterBindings.
                if (criteria.SeaWaterGradientType.Operator == PredicateOperator.IS_NULL ||
                    criteria.SeaWaterGradientType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
                        tableReference.QueryEntity.GetAttribute("SeaWaterGradientType"), tableReference), criteria.SeaWaterGradientType.Operator);
                }
                else if (criteria.SeaWaterGradientType.Operator != PredicateOperator.BETWEEN &&
                         criteria.SeaWaterGradientType.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter operand takes parameterBindings.Count as its index before the
                    // matching value is appended below, so index and list position agree. For
                    // example, with two bindings already present this operand gets index 2 and the
                    // value lands at position 2. Appending first would make the index point one
                    // past the value.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
                                                                                                        tableReference.QueryEntity.GetAttribute("SeaWaterGradientType"),
                                                                                                        tableReference),
                                                                         criteria.SeaWaterGradientType.Operator,
                                                                         StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                     QueryDataTypes.NVARCHAR,
                                                                                                                     ""));
                    // A non-null set is bound as one array value; otherwise the single value is
                    // bound. Either way exactly one operand is appended, which keeps later
                    // parameter indexes aligned.
                    if (criteria.SeaWaterGradientType.SetConstraintValues != null)
                    {
                        // The converted strings go into a new array sized from the set's count, so
                        // an empty set yields an empty array.
                        string[] internalValuesArray = new string[criteria.SeaWaterGradientType.SetConstraintValues.Count];
                        // The cast requires the set to be a List<SeaWaterGradient> at runtime; any
                        // other collection type throws InvalidCastException here.
                        List<SeaWaterGradient> typespecificList = (List<SeaWaterGradient>)criteria.SeaWaterGradientType.SetConstraintValues;
                        for (int i = 0; i < criteria.SeaWaterGradientType.SetConstraintValues.Count; i++)
                        {
                            // Each enum value is stored in its string form, matching the NVARCHAR
                            // parameter type declared above.
                            internalValuesArray[i] = ModelSeabedImpl.ConvertToString(typespecificList[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(internalValuesArray)));
                    }
                    else
                    {
                        // The single value goes through the same string conversion as set members,
                        // so both forms compare against the column in the same representation.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ModelSeabedImpl.ConvertToString(criteria.SeaWaterGradientType.SingletonConstraintValue))));
                    }

                    return conditional;
                }

                // Reached after a null test, where conditional is set but no binding was added, or
                // for BETWEEN and NOT_BETWEEN, where conditional is still null.
                return conditional;
            }
            /// <summary>
            /// Handles queries of type SeawaterSurfaceTemperature.
            /// </summary>
            protected IConditional GetSeawaterSurfaceTemperature(ModelAccessor.QueryCriteria criteria,
                                                   IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference tableReference = GetSimpleTableReference("", this.Model.GetEntity(""));

                // Follows the same flow as the gradient method, but here the column is bound as
                // DOUBLE and values need no conversion.
                if (criteria.SeawaterSurfaceTemperature.Operator == PredicateOperator.IS_NULL ||
                    criteria.SeawaterSurfaceTemperature.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
                        tableReference.QueryEntity.GetAttribute("SeawaterSurfaceTemperature"), tableReference), criteria.SeawaterSurfaceTemperature.Operator);
                }
                else if (criteria.SeawaterSurfaceTemperature.Operator != PredicateOperator.BETWEEN &&
                         criteria.SeawaterSurfaceTemperature.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The index again comes from the current Count, so the one value appended next
                    // sits at exactly that index in parameterBindings.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
                                                                                                        tableReference.QueryEntity.GetAttribute("SeawaterSurfaceTemperature"),
                                                                                                        tableReference),
                                                                         criteria.SeawaterSurfaceTemperature.Operator,
                                                                         StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                     QueryDataTypes.DOUBLE,
                                                                                                                     ""));
                    if (criteria.SeawaterSurfaceTemperature.SetConstraintValues != null)
                    {
                        // The direct cast needs the set to be a double[] at runtime. The array is
                        // passed to CreateDataValue as it is, without the element-by-element
                        // conversion loop the enum and bool methods use.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.SeawaterSurfaceTemperature.SetConstraintValues)));
                    }
                    else
                    {
                        // The single double is bound unchanged as the parameter's value.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.SeawaterSurfaceTemperature.SingletonConstraintValue)));
                    }

                    return conditional;
                }

                // Null here only for BETWEEN or NOT_BETWEEN; after a null test it holds the unary
                // predicate.
                return conditional;
            }
            /// <summary>
            /// Handles queries of type ShowAllComponents.
            /// </summary>
            protected IConditional GetShowAllComponents(ModelAccessor.QueryCriteria criteria,
                                                   IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference tableReference = GetSimpleTableReference("", this.Model.GetEntity(""));

                // The null tests build the same unary predicate as the other methods and bind no
                // value.
                if (criteria.ShowAllComponents.Operator == PredicateOperator.IS_NULL ||
                    criteria.ShowAllComponents.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
                        tableReference.QueryEntity.GetAttribute("ShowAllComponents"), tableReference), criteria.ShowAllComponents.Operator);
                }
                else if (criteria.ShowAllComponents.Operator != PredicateOperator.BETWEEN &&
                         criteria.ShowAllComponents.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The column is compared as INTEGER, so boolean criterion values must be
                    // turned into ints before they are bound.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
                                                                                                        tableReference.QueryEntity.GetAttribute("ShowAllComponents"),
                                                                                                        tableReference),
                                                                         criteria.ShowAllComponents.Operator,
                                                                         StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                     QueryDataTypes.INTEGER,
                                                                                                                     ""));
                    if (criteria.ShowAllComponents.SetConstraintValues != null)
                    {
                        // Builds a parallel int array with one slot per boolean in the set, in the
                        // same order.
                        int[] internalValuesArray = new int[criteria.ShowAllComponents.SetConstraintValues.Count];
                        // Requires the set to be a List<bool> at runtime. Each element passes
                        // through ConvertToInt32Internal into the matching slot of the int array.
                        List<bool> typespecificList = (List<bool>)criteria.ShowAllComponents.SetConstraintValues;
                        for (int i = 0; i < criteria.ShowAllComponents.SetConstraintValues.Count; i++)
                        {
                            internalValuesArray[i] = ModelSeabedImpl.ConvertToInt32Internal(typespecificList[i]);
                        }
                        // The (int[]) cast is applied to a variable already typed int[], so it has
                        // no effect on the bound value.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[])internalValuesArray)));
                    }
                    else
                    {
                        // The single bool uses the same conversion as set members, so a singleton
                        // and a one-element set bind the same integer.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ModelSeabedImpl.ConvertToInt32Internal(criteria.ShowAllComponents.SingletonConstraintValue))));
                    }

                    return conditional;
                }

                return conditional;
            }
            /// <summary>
            /// Handles queries of type SingleBranchKeywords.
            /// </summary>
            protected IConditional GetSingleBranchKeywords(ModelAccessor.QueryCriteria criteria,
                                                   IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference tableReference = GetSimpleTableReference("", this.Model.GetEntity(""));

                // Null tests ignore IsCaseInsensitive and compare the raw column.
                if (criteria.SingleBranchKeywords.Operator == PredicateOperator.IS_NULL ||
                    criteria.SingleBranchKeywords.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
                        tableReference.QueryEntity.GetAttribute("SingleBranchKeywords"), tableReference), criteria.SingleBranchKeywords.Operator);
                }
                else if (criteria.SingleBranchKeywords.Operator != PredicateOperator.BETWEEN &&
                         criteria.SingleBranchKeywords.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Case-insensitive matching uppercases both sides: the column through an UPPER
                    // scalar function and the bound values through ToUpper. For example, a stored
                    // "abc" and a criterion "Abc" both compare as "ABC".
                    if (criteria.SingleBranchKeywords.IsCaseInsensitive)
                    {
                        // Wraps the column attribute in UPPER instead of referencing it directly.
                        // The parameter index still comes from the current Count, before the value
                        // is appended.
                        conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(
                                                                            ScalarFunctionType.UPPER,
                                                                            new IAttributeOperand[] { StarfishQueryFactory.CreateAttributeOperand(
                                                                                                                                tableReference.QueryEntity.GetAttribute("SingleBranchKeywords"),
                                                                                                                                tableReference) }),
                                                                         criteria.SingleBranchKeywords.Operator,
                                                                         StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                     QueryDataTypes.NVARCHAR,
                                                                                                                     ""));
                        if (criteria.SingleBranchKeywords.SetConstraintValues != null)
                        {
                            // Copies the set into a new array, so the uppercasing below changes
                            // only the copy and leaves the caller's criteria as they were.
                            string[] modifiedArray = new string[criteria.SingleBranchKeywords.SetConstraintValues.Count];
                            criteria.SingleBranchKeywords.SetConstraintValues.CopyTo(modifiedArray, 0);
                            for (int i = 0; i < modifiedArray.Length; i++)
                            {
                                // String.ToUpper() follows the current culture, and every element
                                // must be non-null for this call to succeed.
                                modifiedArray[i] = modifiedArray[i].ToUpper();
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(modifiedArray)));
                        }
                        else
                        {
                            // The singleton value must also be non-null, since it is uppercased
                            // before binding.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.SingleBranchKeywords.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        // Without case folding, the column is referenced directly and values bind
                        // exactly as given.
                        conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
                                                                                                        tableReference.QueryEntity.GetAttribute("SingleBranchKeywords"),
                                                                                                        tableReference),
                                                                         criteria.SingleBranchKeywords.Operator,
                                                                         StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                     QueryDataTypes.NVARCHAR,
                                                                                                                     ""));
                        if (criteria.SingleBranchKeywords.SetConstraintValues != null)
                        {
                            // This cast needs the set to be a string[] at runtime; elements are
                            // bound without any change.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.SingleBranchKeywords.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.SingleBranchKeywords.SingletonConstraintValue)));
                        }
                    }

                    return conditional;
                }

                // Null only when the operator is BETWEEN or NOT_BETWEEN.
                return conditional;
            }
            /// <summary>
            /// Handles queries of type SoilConductivity.
            /// </summary>
            protected IConditional GetSoilConductivity(ModelAccessor.QueryCriteria criteria,
                                                   IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference tableReference = GetSimpleTableReference("", this.Model.GetEntity(""));

                // Same structure as the temperature method: a unary predicate for null tests,
                // otherwise a DOUBLE parameter.
                if (criteria.SoilConductivity.Operator == PredicateOperator.IS_NULL ||
                    criteria.SoilConductivity.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
                        tableReference.QueryEntity.GetAttribute("SoilConductivity"), tableReference), criteria.SoilConductivity.Operator);
                }
                else if (criteria.SoilConductivity.Operator != PredicateOperator.BETWEEN &&
                         criteria.SoilConductivity.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Reads parameterBindings.Count for the index before the single value is
                    // appended, keeping index and position equal.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
                                                                                                        tableReference.QueryEntity.GetAttribute("SoilConductivity"),
                                                                                                        tableReference),
                                                                         criteria.SoilConductivity.Operator,
                                                                         StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                     QueryDataTypes.DOUBLE,
                                                                                                                     ""));
                    if (criteria.SoilConductivity.SetConstraintValues != null)
                    {
                        // Needs the set to be a double[] at runtime; the array is bound without
                        // conversion.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.SoilConductivity.SetConstraintValues)));
                    }
                    else
                    {
                        // The single double is bound as it is.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.SoilConductivity.SingletonConstraintValue)));
                    }

                    return conditional;
                }

                // Returns null for BETWEEN and NOT_BETWEEN, and no binding is added for them.
                return conditional;
            }
            /// <summary>
            /// Handles queries of type SoilType.
            /// </summary>
            protected IConditional GetSoilType(ModelAccessor.QueryCriteria criteria,
                                                   IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference tableReference = GetSimpleTableReference("", this.Model.GetEntity(""));

                // Null tests build the unary predicate and need no string conversion of the enum.
                if (criteria.SoilType.Operator == PredicateOperator.IS_NULL ||
                    criteria.SoilType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
                        tableReference.QueryEntity.GetAttribute("SoilType"), tableReference), criteria.SoilType.Operator);
                }
                else if (criteria.SoilType.Operator != PredicateOperator.BETWEEN &&
                         criteria.SoilType.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The enum column is compared as NVARCHAR, so every bound value below is first
                    // converted to a string.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
                                                                                                        tableReference.QueryEntity.GetAttribute("SoilType"),
                                                                                                        tableReference),
                                                                         criteria.SoilType.Operator,
                                                                         StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                     QueryDataTypes.NVARCHAR,
                                                                                                                     ""));
                    if (criteria.SoilType.SetConstraintValues != null)
                    {
                        // New string array with one slot per set member; an empty set gives an
                        // empty array.
                        string[] internalValuesArray = new string[criteria.SoilType.SetConstraintValues.Count];
                        // Requires the set to be a List<SoilType> at runtime; any other collection
                        // type throws InvalidCastException.
                        List<SoilType> typespecificList = (List<SoilType>)criteria.SoilType.SetConstraintValues;
                        for (int i = 0; i < criteria.SoilType.SetConstraintValues.Count; i++)
                        {
                            // Converts each enum to the string form that the NVARCHAR parameter
                            // compares against.
                            internalValuesArray[i] = ModelSeabedImpl.ConvertToString(typespecificList[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(internalValuesArray)));
                    }
                    else
                    {
                        // The singleton uses the same ConvertToString overload as set members, so
                        // both forms match the stored representation.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ModelSeabedImpl.ConvertToString(criteria.SoilType.SingletonConstraintValue))));
                    }

                    return conditional;
                }

                // Null for BETWEEN and NOT_BETWEEN; otherwise the null-test predicate built above.
                return conditional;
            }
        }
        #endregion

    }
}
