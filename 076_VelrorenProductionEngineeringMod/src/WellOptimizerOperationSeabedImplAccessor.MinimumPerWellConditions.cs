/*
 * Builds query conditions on six numeric columns of the WELL_OPTIMIZER_OPERATION entity from a
 * WellOptimizerOperationAccessor.QueryCriteria, one method per criterion. Each method reads the
 * criterion's operator. IS_NULL and IS_NOT_NULL become a unary predicate on the column. Most other
 * operators become a binary predicate against a numbered parameter placeholder, and the matching
 * value is appended to the caller's parameterBindings list. BETWEEN and NOT_BETWEEN produce null.
 * Each placeholder is numbered by the list's count just before its value is appended. So when one
 * list is shared across several calls, every placeholder gets its own index, and that index is the
 * position of its value.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Linq;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// <b>WellOptimizerOperationSeabedImplAccessor</b> is the implementation accessor for IImplWellOptimizerOperation mapped to the Seabed data store.
    /// </summary>
    public partial class WellOptimizerOperationSeabedImplAccessor : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplAccessor<IImplWellOptimizerOperation>,
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplOperation>,
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem>
    {
        internal partial class QueryProcessor : OperationSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Turns the MaxSpeedPerWell criterion into a condition on the MAXIMUM_SPEED_PER_WELL
            /// column. For a comparison operator it also appends exactly one bound value to
            /// parameterBindings. The returned conditional refers to that value by position, so the
            /// two must be used together.
            /// </summary>
            protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetMaxSpeedPerWell(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
            {
                // Stays null unless a branch assigns it, so BETWEEN and NOT_BETWEEN reach the
                // final return with null and leave parameterBindings unchanged.
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional conditional = null;
                // The attribute operands below are built from this reference, so the column and
                // the table it is read from always come from the same lookup of the entity.
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference = this.GetSimpleTableReference("WELL_OPTIMIZER_OPERATION", this.Model.GetEntity("WELL_OPTIMIZER_OPERATION"));
                // A null test compares the column with nothing, so it takes the unary predicate
                // form and needs no placeholder or binding.
                if (criteria.MaxSpeedPerWell.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || criteria.MaxSpeedPerWell.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL)
                {
                    // The operator is passed through as given, so one call serves both IS_NULL and
                    // IS_NOT_NULL.
                    conditional = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("MAXIMUM_SPEED_PER_WELL"), tableReference),
                        criteria.MaxSpeedPerWell.Operator);

                    // Returning here keeps parameterBindings the same length before and after a
                    // null test, so later placeholders keep their numbering.
                    return conditional;
                }
                // Every operator not handled above, except the two range operators, gets a single
                // right-hand operand here.
                if (criteria.MaxSpeedPerWell.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && criteria.MaxSpeedPerWell.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN)
                {
                    // The placeholder index is read from parameterBindings.Count before the value
                    // is added below, so it names the slot that value will fill. With two bindings
                    // already present, the placeholder gets index 2 and the value lands at index
                    // 2. Appending first would point the placeholder one slot past its value.
                    conditional = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("MAXIMUM_SPEED_PER_WELL"), tableReference),
                        criteria.MaxSpeedPerWell.Operator,
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                                                      Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE,
                                                                                                                                                      "constant"));
                    // A set of values takes precedence over the single value, and only one of the
                    // two is ever bound for this placeholder.
                    if (criteria.MaxSpeedPerWell.SetConstraintValues != null)
                    {
                        // The whole array is bound as one value under the single placeholder. The
                        // cast throws InvalidCastException if the set holds anything other than a
                        // double array.
                        parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(((double[]) (criteria.MaxSpeedPerWell.SetConstraintValues)))));
                    }
                    else
                    {
                        // With no set given, the single constraint value is bound, and it still
                        // goes into the slot whose index the placeholder already holds.
                        parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.MaxSpeedPerWell.SingletonConstraintValue)));
                    }

                    // Exactly one binding has been added on this path, so the list has grown by
                    // one.
                    return conditional;
                }

                // Reached only for BETWEEN and NOT_BETWEEN, where conditional is still null and
                // nothing was bound.
                return conditional;
            }

            /// <summary>
            /// Builds the condition for the MinBeanSizePerWell criterion against the
            /// MINIMUM_BEAN_SIZE_PER_WELL column. It follows the same three-way split on the
            /// operator and the same placeholder numbering as the other criterion methods here.
            /// </summary>
            protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetMinBeanSizePerWell(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
            {
                // Left null when the operator is BETWEEN or NOT_BETWEEN, which is what the caller
                // receives in that case.
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional conditional = null;
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference = this.GetSimpleTableReference("WELL_OPTIMIZER_OPERATION", this.Model.GetEntity("WELL_OPTIMIZER_OPERATION"));
                // IS_NULL and IS_NOT_NULL are checked first, so they never reach the binary
                // branch, where a binding would otherwise be appended for a value that is not
                // used.
                if (criteria.MinBeanSizePerWell.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || criteria.MinBeanSizePerWell.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL)
                {
                    // Only the column and the operator go into this predicate, and no parameter
                    // index is consumed.
                    conditional = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("MINIMUM_BEAN_SIZE_PER_WELL"), tableReference),
                        criteria.MinBeanSizePerWell.Operator);

                    return conditional;
                }
                // Range operators fall past this test. All others compare the column against one
                // parameter of type DOUBLE.
                if (criteria.MinBeanSizePerWell.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && criteria.MinBeanSizePerWell.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter operand is typed DOUBLE and numbered by the current binding
                    // count. The value appended next must therefore be the next entry in the list,
                    // or the placeholder and its value drift apart.
                    conditional = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("MINIMUM_BEAN_SIZE_PER_WELL"), tableReference),
                        criteria.MinBeanSizePerWell.Operator,
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                                                      Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE,
                                                                                                                                                      "constant"));
                    // Checking for a set first means a criterion that carries both a set and a
                    // single value binds only the set.
                    if (criteria.MinBeanSizePerWell.SetConstraintValues != null)
                    {
                        // Binds the array as a single value. If SetConstraintValues is not a
                        // double array, the cast fails here after the conditional has been built
                        // but before anything is appended.
                        parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(((double[]) (criteria.MinBeanSizePerWell.SetConstraintValues)))));
                    }
                    else
                    {
                        // Binds the singleton value under the same placeholder index that the set
                        // would have used.
                        parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.MinBeanSizePerWell.SingletonConstraintValue)));
                    }

                    return conditional;
                }

                // Reached only by the two range operators, with null returned and the list
                // untouched.
                return conditional;
            }

            /// <summary>
            /// Produces the MinFrequencyPerWell condition on the MINIMUM_FREQUENCY_PER_WELL column.
            /// A comparison operator adds one value to parameterBindings, a null test adds none,
            /// and a range operator yields null.
            /// </summary>
            protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetMinFrequencyPerWell(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional conditional = null;
                // Both the null-test and the comparison branches read the
                // MINIMUM_FREQUENCY_PER_WELL attribute from this reference's query entity.
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference = this.GetSimpleTableReference("WELL_OPTIMIZER_OPERATION", this.Model.GetEntity("WELL_OPTIMIZER_OPERATION"));
                // A null test on the frequency column is answered without any value from the
                // criterion.
                if (criteria.MinFrequencyPerWell.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || criteria.MinFrequencyPerWell.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL)
                {
                    conditional = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("MINIMUM_FREQUENCY_PER_WELL"), tableReference),
                        criteria.MinFrequencyPerWell.Operator);

                    // No binding is added on this path, so a following criterion's placeholder
                    // reuses the index this method did not take.
                    return conditional;
                }
                // Range operators are excluded here and fall through to return null.
                if (criteria.MinFrequencyPerWell.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && criteria.MinFrequencyPerWell.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN)
                {
                    // If parameterBindings holds three entries on entry, this placeholder is
                    // numbered 3, and the value appended below becomes entry 3.
                    conditional = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("MINIMUM_FREQUENCY_PER_WELL"), tableReference),
                        criteria.MinFrequencyPerWell.Operator,
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                                                      Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE,
                                                                                                                                                      "constant"));
                    // Choosing the set or the single value decides what is bound, but not how many
                    // bindings are added, which is always one on this path.
                    if (criteria.MinFrequencyPerWell.SetConstraintValues != null)
                    {
                        // Sends the array as one bound value. The cast requires the stored set to
                        // be a double array.
                        parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(((double[]) (criteria.MinFrequencyPerWell.SetConstraintValues)))));
                    }
                    else
                    {
                        // Falls back to the single value when no set is present.
                        parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.MinFrequencyPerWell.SingletonConstraintValue)));
                    }

                    return conditional;
                }

                // Null here means the operator was BETWEEN or NOT_BETWEEN.
                return conditional;
            }

            /// <summary>
            /// Builds the MinGasliftPerWell condition on the MINIMUM_GASLIFT_PER_WELL column, in
            /// the same shape as the other per-well minimum methods.
            /// </summary>
            protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetMinGasliftPerWell(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional conditional = null;
                // Each call fetches the table reference afresh by entity name, so the method needs
                // no state from earlier calls.
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference = this.GetSimpleTableReference("WELL_OPTIMIZER_OPERATION", this.Model.GetEntity("WELL_OPTIMIZER_OPERATION"));
                // Operators that only test for the presence of a value are split off before any
                // parameter is numbered.
                if (criteria.MinGasliftPerWell.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || criteria.MinGasliftPerWell.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL)
                {
                    // A unary predicate holds just the gas-lift column and the operator.
                    conditional = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("MINIMUM_GASLIFT_PER_WELL"), tableReference),
                        criteria.MinGasliftPerWell.Operator);

                    return conditional;
                }
                // Any operator except BETWEEN and NOT_BETWEEN is treated as a comparison with one
                // parameter.
                if (criteria.MinGasliftPerWell.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && criteria.MinGasliftPerWell.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN)
                {
                    // The binding count at this moment becomes the placeholder index. Any caller
                    // that reorders or removes entries in parameterBindings afterwards breaks the
                    // link between this predicate and its value.
                    conditional = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("MINIMUM_GASLIFT_PER_WELL"), tableReference),
                        criteria.MinGasliftPerWell.Operator,
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                                                      Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE,
                                                                                                                                                      "constant"));
                    // The set path is taken whenever SetConstraintValues is non-null, even if a
                    // single value is also present.
                    if (criteria.MinGasliftPerWell.SetConstraintValues != null)
                    {
                        // One binding holds the whole double array.
                        parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(((double[]) (criteria.MinGasliftPerWell.SetConstraintValues)))));
                    }
                    else
                    {
                        // Otherwise the single value fills the placeholder's slot.
                        parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.MinGasliftPerWell.SingletonConstraintValue)));
                    }

                    return conditional;
                }

                // No predicate is built and no binding is added for the two range operators.
                return conditional;
            }

            /// <summary>
            /// Builds the MinimumTotalGasRate condition on the MINIMUM_TOTAL_GAS_RATE column and
            /// appends the compared value to parameterBindings when a comparison is requested.
            /// </summary>
            protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetMinimumTotalGasRate(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional conditional = null;
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference = this.GetSimpleTableReference("WELL_OPTIMIZER_OPERATION", this.Model.GetEntity("WELL_OPTIMIZER_OPERATION"));
                // An IS_NULL or IS_NOT_NULL criterion on the total gas rate is satisfied by the
                // column alone.
                if (criteria.MinimumTotalGasRate.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || criteria.MinimumTotalGasRate.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL)
                {
                    conditional = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("MINIMUM_TOTAL_GAS_RATE"), tableReference),
                        criteria.MinimumTotalGasRate.Operator);

                    // Early return keeps the binding count unchanged for null tests.
                    return conditional;
                }
                // Range operators would need two operands and are not built here.
                if (criteria.MinimumTotalGasRate.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && criteria.MinimumTotalGasRate.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN)
                {
                    // Numbered from parameterBindings.Count, so on an empty list this placeholder
                    // is 0 and the value appended below is entry 0.
                    conditional = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("MINIMUM_TOTAL_GAS_RATE"), tableReference),
                        criteria.MinimumTotalGasRate.Operator,
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                                                      Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE,
                                                                                                                                                      "constant"));
                    // The set, when present, replaces the single value as what gets bound.
                    if (criteria.MinimumTotalGasRate.SetConstraintValues != null)
                    {
                        // The array is cast to double[] and bound as one value, matching the
                        // DOUBLE-typed placeholder.
                        parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(((double[]) (criteria.MinimumTotalGasRate.SetConstraintValues)))));
                    }
                    else
                    {
                        // Binds the single total-gas-rate value instead when no set was supplied.
                        parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.MinimumTotalGasRate.SingletonConstraintValue)));
                    }

                    return conditional;
                }

                // Returns null for BETWEEN and NOT_BETWEEN.
                return conditional;
            }

            /// <summary>
            /// Builds the MinSpeedPerWell condition on the MINIMUM_SPEED_PER_WELL column. It uses
            /// the same entity and parameter rules as the maximum-speed method at the top, but a
            /// different column.
            /// </summary>
            protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetMinSpeedPerWell(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional conditional = null;
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference = this.GetSimpleTableReference("WELL_OPTIMIZER_OPERATION", this.Model.GetEntity("WELL_OPTIMIZER_OPERATION"));
                // Null tests on the minimum speed column need no bound value.
                if (criteria.MinSpeedPerWell.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || criteria.MinSpeedPerWell.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL)
                {
                    conditional = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("MINIMUM_SPEED_PER_WELL"), tableReference),
                        criteria.MinSpeedPerWell.Operator);

                    return conditional;
                }
                // For any operator except the two range ones, the column is compared with one
                // parameter.
                if (criteria.MinSpeedPerWell.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && criteria.MinSpeedPerWell.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN)
                {
                    // The placeholder takes the next free index in parameterBindings, which is the
                    // one the appended value occupies.
                    conditional = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("MINIMUM_SPEED_PER_WELL"), tableReference),
                        criteria.MinSpeedPerWell.Operator,
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                                                      Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE,
                                                                                                                                                      "constant"));
                    // Only one of the set or the single value is bound, with the set checked
                    // first.
                    if (criteria.MinSpeedPerWell.SetConstraintValues != null)
                    {
                        // Binds the whole double array under the one placeholder. Another array
                        // type makes the cast throw.
                        parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(((double[]) (criteria.MinSpeedPerWell.SetConstraintValues)))));
                    }
                    else
                    {
                        // Binds the single minimum-speed value when there is no set.
                        parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.MinSpeedPerWell.SingletonConstraintValue)));
                    }

                    return conditional;
                }

                // The null result here covers only BETWEEN and NOT_BETWEEN, and parameterBindings
                // is left as it was.
                return conditional;
            }
        }
    }
}
