/*
 * Builds query conditions for single attributes of the CompositionalFluids table, one method per
 * criterion, reading the operator and constraint values from a QueryCriteria object. Null tests
 * become a unary predicate with no parameter, while other operators except BETWEEN and NOT_BETWEEN
 * become a binary predicate against a positional parameter whose value is appended to the shared
 * parameterBindings list. Each parameter operand is numbered with the list's current count just
 * before its value is added, so these methods can be called one after another on one list and
 * every operand lines up with its own binding. The ion criteria bind doubles, while the
 * fraction-type criterion converts FluidUnitFraction values to strings and binds them as NVARCHAR.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    /// <summary>
    /// This class provides a <code><see cref="IImplCompositionalFluid" /></code> implementation
    /// aCompositionalFluidor that maps to the data store specified in the abstract class.
    /// </summary>
    public partial class CompositionalFluidSeabedImplAccessor : ImplAccessor<IImplCompositionalFluid>,
                                                                 IAbstractEntityImplAccessor<IImplFluid>,
                                                                 IAbstractEntityImplAccessor<IImplNamedItem>,
                                                                 IAbstractEntityImplAccessor<IImplModelItem>
    {
        internal partial class QueryProcessor : FluidSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Generates conditional expression for predicate "BariumIon".
            /// </summary>
            /// <param name="criteria">The container to store the query criteria</param>
            /// <param name="parameterBindings">The container to store the parameter bindings</param>
            /// <returns>The conditional expression for predicate "BariumIon"</returns>
            protected IConditional GetBariumIon(CompositionalFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Stays null unless one of the two branches below assigns it.
                IConditional resultConditional = null;
                // The table reference is resolved on every call, and the attribute below is looked
                // up through this same reference's QueryEntity, so the attribute operand and the
                // table it is paired with always come from one lookup.
                ISimpleTableReference table = GetSimpleTableReference(STAR_Others.CompositionalFluids_TableName, Model.GetEntity("CompositionalFluidSeabed"));
                // IS_NULL and IS_NOT_NULL compare against no value, so they yield a unary
                // predicate and add no binding; testing them first keeps them out of the binary
                // branch, which always appends one value.
                if (criteria.BariumIon.Operator == PredicateOperator.IS_NULL || criteria.BariumIon.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    resultConditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("BariumIon"), table), criteria.BariumIon.Operator);
                    return resultConditional;
                }

                // Every remaining operator other than the two range forms gets a binary predicate
                // with exactly one positional parameter.
                if (criteria.BariumIon.Operator != PredicateOperator.BETWEEN && criteria.BariumIon.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter index is read from parameterBindings.Count before the matching
                    // value is added below, so index and list position agree: with 2 bindings
                    // already present the operand gets index 2, the value lands at position 2 and
                    // Count becomes 3. Adding the value first would make the index point one past
                    // it.
                    resultConditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("BariumIon"), table), criteria.BariumIon.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, STAR_Others.Parameter_Name));

                    // A non-null set is bound as one array value; the explicit cast throws
                    // InvalidCastException if the stored collection is not actually a double[] at
                    // run time.
                    if (criteria.BariumIon.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.BariumIon.SetConstraintValues)));
                    }
                    else
                    {
                        // With no set, the single value is bound instead, so either way exactly
                        // one binding is added for the one parameter created above.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.BariumIon.SingletonConstraintValue)));
                    }
                    return resultConditional;
                }

                // Reached only for BETWEEN and NOT_BETWEEN, returning null with parameterBindings
                // left unchanged.
                return resultConditional;
            }

            /// <summary>
            /// Generates conditional expression for predicate "BicarbonateIon".
            /// </summary>
            /// <param name="criteria">The container to store the query criteria</param>
            /// <param name="parameterBindings">The container to store the parameter bindings</param>
            /// <returns>The conditional expression for predicate "BicarbonateIon"</returns>
            protected IConditional GetBicarbonateIon(CompositionalFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Mirrors GetBariumIon step for step with the BicarbonateIon attribute and
                // criterion, so a change to the binding rules in one of these methods needs the
                // same change in the others.
                IConditional resultConditional = null;
                ISimpleTableReference table = GetSimpleTableReference(STAR_Others.CompositionalFluids_TableName, Model.GetEntity("CompositionalFluidSeabed"));
                // Null tests build a predicate with no parameter and leave the binding list as it
                // was.
                if (criteria.BicarbonateIon.Operator == PredicateOperator.IS_NULL || criteria.BicarbonateIon.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    resultConditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("BicarbonateIon"), table), criteria.BicarbonateIon.Operator);
                    return resultConditional;
                }

                if (criteria.BicarbonateIon.Operator != PredicateOperator.BETWEEN && criteria.BicarbonateIon.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The index taken from Count here must precede the Add below so the operand
                    // refers to the value about to be appended.
                    resultConditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("BicarbonateIon"), table), criteria.BicarbonateIon.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, STAR_Others.Parameter_Name));

                    // The set path casts to double[]; a set stored as any other collection type
                    // fails the cast.
                    if (criteria.BicarbonateIon.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.BicarbonateIon.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.BicarbonateIon.SingletonConstraintValue)));
                    }
                    return resultConditional;
                }

                // BETWEEN and NOT_BETWEEN fall through to here and produce null without touching
                // the bindings.
                return resultConditional;
            }

            /// <summary>
            /// Generates conditional expression for predicate "BromideIon".
            /// </summary>
            /// <param name="criteria">The container to store the query criteria</param>
            /// <param name="parameterBindings">The container to store the parameter bindings</param>
            /// <returns>The conditional expression for predicate "BromideIon"</returns>
            protected IConditional GetBromideIon(CompositionalFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Same structure as the other ion methods, applied to the BromideIon attribute and
                // criterion.
                IConditional resultConditional = null;
                ISimpleTableReference table = GetSimpleTableReference(STAR_Others.CompositionalFluids_TableName, Model.GetEntity("CompositionalFluidSeabed"));
                // IS_NULL and IS_NOT_NULL are handled first because they take no value to bind.
                if (criteria.BromideIon.Operator == PredicateOperator.IS_NULL || criteria.BromideIon.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    resultConditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("BromideIon"), table), criteria.BromideIon.Operator);
                    return resultConditional;
                }

                if (criteria.BromideIon.Operator != PredicateOperator.BETWEEN && criteria.BromideIon.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // One parameter operand is created per predicate, numbered with the current
                    // binding count, which the single Add below then fills.
                    resultConditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("BromideIon"), table), criteria.BromideIon.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, STAR_Others.Parameter_Name));

                    // Either the whole set is bound as one array value or the singleton is bound,
                    // never both.
                    if (criteria.BromideIon.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.BromideIon.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.BromideIon.SingletonConstraintValue)));
                    }
                    return resultConditional;
                }

                // Returns null for the range operators, which neither branch above handles.
                return resultConditional;
            }

            /// <summary>
            /// Generates conditional expression for predicate "CalciumIon".
            /// </summary>
            /// <param name="criteria">The container to store the query criteria</param>
            /// <param name="parameterBindings">The container to store the parameter bindings</param>
            /// <returns>The conditional expression for predicate "CalciumIon"</returns>
            protected IConditional GetCalciumIon(CompositionalFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Same structure as the other ion methods, applied to the CalciumIon attribute and
                // criterion.
                IConditional resultConditional = null;
                ISimpleTableReference table = GetSimpleTableReference(STAR_Others.CompositionalFluids_TableName, Model.GetEntity("CompositionalFluidSeabed"));
                // Null tests produce a unary predicate and return before any binding is added.
                if (criteria.CalciumIon.Operator == PredicateOperator.IS_NULL || criteria.CalciumIon.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    resultConditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("CalciumIon"), table), criteria.CalciumIon.Operator);
                    return resultConditional;
                }

                if (criteria.CalciumIon.Operator != PredicateOperator.BETWEEN && criteria.CalciumIon.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The DOUBLE parameter type matches the double values bound below, both for
                    // the cast set and for the singleton.
                    resultConditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("CalciumIon"), table), criteria.CalciumIon.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, STAR_Others.Parameter_Name));

                    // Only one of the two Add calls runs, keeping one binding per parameter
                    // operand.
                    if (criteria.CalciumIon.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.CalciumIon.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CalciumIon.SingletonConstraintValue)));
                    }
                    return resultConditional;
                }

                // Range operators end here with a null result and no new binding.
                return resultConditional;
            }

            /// <summary>
            /// Generates conditional expression for predicate "ChlorideIon".
            /// </summary>
            /// <param name="criteria">The container to store the query criteria</param>
            /// <param name="parameterBindings">The container to store the parameter bindings</param>
            /// <returns>The conditional expression for predicate "ChlorideIon"</returns>
            protected IConditional GetChlorideIon(CompositionalFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Same structure as the other ion methods, applied to the ChlorideIon attribute
                // and criterion.
                IConditional resultConditional = null;
                ISimpleTableReference table = GetSimpleTableReference(STAR_Others.CompositionalFluids_TableName, Model.GetEntity("CompositionalFluidSeabed"));
                // Null checks come first since they need no parameter value.
                if (criteria.ChlorideIon.Operator == PredicateOperator.IS_NULL || criteria.ChlorideIon.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    resultConditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("ChlorideIon"), table), criteria.ChlorideIon.Operator);
                    return resultConditional;
                }

                if (criteria.ChlorideIon.Operator != PredicateOperator.BETWEEN && criteria.ChlorideIon.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Numbering the parameter from parameterBindings.Count before adding keeps it
                    // aligned with the position its value will occupy, however many bindings
                    // earlier calls added.
                    resultConditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("ChlorideIon"), table), criteria.ChlorideIon.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, STAR_Others.Parameter_Name));

                    // A set is bound as a single double[] value; otherwise the singleton value is
                    // bound.
                    if (criteria.ChlorideIon.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.ChlorideIon.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ChlorideIon.SingletonConstraintValue)));
                    }
                    return resultConditional;
                }

                // Null is returned for BETWEEN and NOT_BETWEEN.
                return resultConditional;
            }

            /// <summary>
            /// Generates conditional expression for predicate "ComponentFractions".
            /// </summary>
            /// <param name="criteria">The container to store the query criteria</param>
            /// <param name="parameterBindings">The container to store the parameter bindings</param>
            /// <returns>The conditional expression for predicate "ComponentFractions"</returns>
            protected IConditional GetComponentFractions(CompositionalFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IEntityDefinition compositionalFluidSeabedEntity = Model.GetEntity("CompositionalFluidSeabed");

                ISimpleTableReference table = GetSimpleTableReference(STAR_Others.CompositionalFluids_TableName, compositionalFluidSeabedEntity);

                IModel model = Model; // make sure STAR Metadata cache is initialized for FluidUnitFraction

                return null;
            }

            /// <summary>
            /// Generates conditional expression for predicate "ComponentFractionType".
            /// </summary>
            /// <param name="criteria">The container to store the query criteria</param>
            /// <param name="parameterBindings">The container to store the parameter bindings</param>
            /// <returns>The conditional expression for predicate "ComponentFractionType"</returns>
            protected IConditional GetComponentFractionType(CompositionalFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Follows the same branch structure as the ion methods but binds text: each
                // FluidUnitFraction constraint is converted to a string before binding.
                IConditional resultConditional = null;
                ISimpleTableReference table = GetSimpleTableReference(STAR_Others.CompositionalFluids_TableName, Model.GetEntity("CompositionalFluidSeabed"));
                // Null tests build a unary predicate on the ComponentFractionType attribute and
                // bind nothing.
                if (criteria.ComponentFractionType.Operator == PredicateOperator.IS_NULL || criteria.ComponentFractionType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    resultConditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("ComponentFractionType"), table), criteria.ComponentFractionType.Operator);
                    return resultConditional;
                }

                if (criteria.ComponentFractionType.Operator != PredicateOperator.BETWEEN && criteria.ComponentFractionType.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter is declared NVARCHAR rather than DOUBLE because the values
                    // bound below are strings produced by ConvertToString.
                    resultConditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("ComponentFractionType"), table), criteria.ComponentFractionType.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, STAR_Others.Parameter_Name));

                    if (criteria.ComponentFractionType.SetConstraintValues != null)
                    {
                        // The string array is sized from the set's Count and filled position by
                        // position, so its order matches the criteria list; a set of three
                        // fractions yields a three-element array with values[0] converted into
                        // stringValues[0].
                        String[] stringValues = new String[criteria.ComponentFractionType.SetConstraintValues.Count];
                        // The explicit cast requires the set to be a List<FluidUnitFraction> at
                        // run time; any other collection type throws InvalidCastException here.
                        List<FluidUnitFraction> values = (List<FluidUnitFraction>)criteria.ComponentFractionType.SetConstraintValues;
                        for (int i = 0; i < criteria.ComponentFractionType.SetConstraintValues.Count; i++)
                        {
                            stringValues[i] = CompositionalFluidSeabedImpl.ConvertToString(values[i]);
                        }

                        // The whole converted array becomes one binding, matching the single
                        // parameter operand created above.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(stringValues)));
                    }
                    else
                    {
                        // A single value goes through the same ConvertToString call, so set and
                        // singleton criteria are bound in the same text form.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(CompositionalFluidSeabedImpl.ConvertToString(criteria.ComponentFractionType.SingletonConstraintValue))));
                    }
                    return resultConditional;
                }

                // Range operators reach this point and return null with no binding added.
                return resultConditional;
            }

            /// <summary>
            /// Retrieves the concrete subtype names for the subtype entity Impl class being mapped.
            /// </summary>
            /// <returns>The concrete subtype names for the subtype entity Impl class</returns>
            protected override string[] GetConcreteSubtypeNames()
            {
                // Returns the same array reference on every call rather than a copy, so a caller
                // that alters its elements changes what later calls see.
                return ms_ConcreteSubtypeNames;
            }
        }
    }
}
