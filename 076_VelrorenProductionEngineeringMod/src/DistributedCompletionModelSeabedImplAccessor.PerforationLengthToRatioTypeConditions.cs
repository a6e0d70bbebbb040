/*
 * Turns query criteria on perforation interval columns into query conditions for a data store, one
 * method per criterion, each reading the "length", "shot_density", "skin", "perm_x", "perm_y",
 * "perm_z" or "ratio_type" attribute of the "perf_interval_coord" entity. Every method follows the
 * same path: it gets a table reference, chooses a unary or binary predicate from the criterion's
 * operator, and, for a binary predicate, appends the bound value to the caller's shared
 * parameterBindings list. The caller owns that list and passes the same one to each method, so the
 * order of calls sets the index each parameter gets. The numeric criteria bind doubles, while
 * RatioType binds NVARCHAR strings made from enum values.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System.Collections.Generic;

    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    /// <summary>
    /// <b>DistributedCompletionModelSeabedImplAccessor</b> is the implementation accessor for IImplDistributedCompletionModel mapped to the Seabed data store.
    /// </summary>
    public partial class DistributedCompletionModelSeabedImplAccessor : ImplAccessor<IImplDistributedCompletionModel>,
                                                                IAbstractEntityImplAccessor<IImplCompletionModel>,
                                                                IAbstractEntityImplAccessor<IImplModelItem>
    {
        internal new partial class QueryProcessor : CompletionModelSeabedImplAccessor.QueryProcessor
        {
            #region Methods

            /// <summary>
            /// Builds the condition on the "length" column from criteria.PerforationLength and may
            /// append one value to parameterBindings; the returned conditional is either a null
            /// test, a comparison against a new parameter, or null.
            /// </summary>
            protected IConditional GetPerforationLength(DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                // Each of these methods asks for the same PerfIntervalCoord table with the
                // "perf_interval_coord" entity, so all the conditions they build point at one
                // table reference for that entity.
                ISimpleTableReference tableReference = this.GetSimpleTableReference(TableNames.PerfIntervalCoord, this.Model.GetEntity("perf_interval_coord"));
                // IS_NULL and IS_NOT_NULL take no operand value, so they become a unary predicate
                // on the column and no binding is added; parameterBindings.Count stays the same
                // for the next method.
                if ((criteria.PerforationLength.Operator == PredicateOperator.IS_NULL) || (criteria.PerforationLength.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("length"), tableReference), criteria.PerforationLength.Operator);

                    return conditional;
                }

                // Every operator other than the null tests and the two range operators goes
                // through this branch as a binary predicate whose right side is a placeholder
                // parameter.
                if (!(criteria.PerforationLength.Operator == PredicateOperator.BETWEEN) && !(criteria.PerforationLength.Operator == PredicateOperator.NOT_BETWEEN))
                {
                    // The parameter index is read from parameterBindings.Count before the Add
                    // below, so the placeholder points at the slot the value is about to fill:
                    // with two bindings already present the index is 2, and after the Add the
                    // value sits at position 2 and Count becomes 3. Moving the Add above this call
                    // would shift the index by one.
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("length"), tableReference),
                        criteria.PerforationLength.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "length"));

                    // When the criterion carries a set of values, the whole set is bound as one
                    // array value, so the single placeholder stands for the full list rather than
                    // one parameter per item.
                    if (criteria.PerforationLength.SetConstraintValues != null)
                    {
                        // The set is cast to double[] to match the DOUBLE type given to the
                        // placeholder; the operand and value types must agree for the binding to
                        // line up.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.PerforationLength.SetConstraintValues)));
                    }
                    else
                    {
                        // With no set, the single constraint value is bound instead, so exactly
                        // one binding is added on this path whichever kind of value the criterion
                        // holds.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.PerforationLength.SingletonConstraintValue)));
                    }

                    return conditional;
                }

                // This return is reached only for BETWEEN and NOT_BETWEEN; conditional is still
                // null here and parameterBindings has not changed.
                return conditional;
            }

            /// <summary>
            /// Same steps as GetPerforationLength, applied to criteria.PerforationShotDensity and
            /// the "shot_density" column, with the value bound as a DOUBLE.
            /// </summary>
            protected IConditional GetPerforationShotDensity(DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference tableReference = this.GetSimpleTableReference(TableNames.PerfIntervalCoord, this.Model.GetEntity("perf_interval_coord"));
                if ((criteria.PerforationShotDensity.Operator == PredicateOperator.IS_NULL) || (criteria.PerforationShotDensity.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("shot_density"), tableReference), criteria.PerforationShotDensity.Operator);

                    return conditional;
                }

                // As in the other methods, this test lets every operator through except BETWEEN
                // and NOT_BETWEEN, which fall to the final return with a null result.
                if (!(criteria.PerforationShotDensity.Operator == PredicateOperator.BETWEEN) && !(criteria.PerforationShotDensity.Operator == PredicateOperator.NOT_BETWEEN))
                {
                    // The placeholder index again comes from the current Count, so when this
                    // method runs after GetPerforationLength has added one value, the index here
                    // is 1.
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("shot_density"), tableReference),
                        criteria.PerforationShotDensity.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "shot_density"));

                    if (criteria.PerforationShotDensity.SetConstraintValues != null)
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.PerforationShotDensity.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.PerforationShotDensity.SingletonConstraintValue)));
                    }

                    return conditional;
                }

                return conditional;
            }

            /// <summary>
            /// Same steps for criteria.PerforationSkin against the "skin" column, binding a DOUBLE
            /// parameter and adding at most one entry to parameterBindings.
            /// </summary>
            protected IConditional GetPerforationSkin(DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference tableReference = this.GetSimpleTableReference(TableNames.PerfIntervalCoord, this.Model.GetEntity("perf_interval_coord"));
                // A null test on skin yields a predicate with no parameter, so it adds nothing to
                // the shared binding list.
                if ((criteria.PerforationSkin.Operator == PredicateOperator.IS_NULL) || (criteria.PerforationSkin.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("skin"), tableReference), criteria.PerforationSkin.Operator);

                    return conditional;
                }

                if (!(criteria.PerforationSkin.Operator == PredicateOperator.BETWEEN) && !(criteria.PerforationSkin.Operator == PredicateOperator.NOT_BETWEEN))
                {
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("skin"), tableReference),
                        criteria.PerforationSkin.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "skin"));

                    if (criteria.PerforationSkin.SetConstraintValues != null)
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.PerforationSkin.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.PerforationSkin.SingletonConstraintValue)));
                    }

                    return conditional;
                }

                return conditional;
            }

            /// <summary>
            /// Same steps for criteria.PermeabilityX against the "perm_x" column, with a DOUBLE
            /// placeholder.
            /// </summary>
            protected IConditional GetPermeabilityX(DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference tableReference = this.GetSimpleTableReference(TableNames.PerfIntervalCoord, this.Model.GetEntity("perf_interval_coord"));
                if ((criteria.PermeabilityX.Operator == PredicateOperator.IS_NULL) || (criteria.PermeabilityX.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("perm_x"), tableReference), criteria.PermeabilityX.Operator);

                    return conditional;
                }

                // Only the binary-comparison branch touches parameterBindings, keeping placeholder
                // indexes in step with the list.
                if (!(criteria.PermeabilityX.Operator == PredicateOperator.BETWEEN) && !(criteria.PermeabilityX.Operator == PredicateOperator.NOT_BETWEEN))
                {
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("perm_x"), tableReference),
                        criteria.PermeabilityX.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "perm_x"));

                    if (criteria.PermeabilityX.SetConstraintValues != null)
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.PermeabilityX.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.PermeabilityX.SingletonConstraintValue)));
                    }

                    return conditional;
                }

                return conditional;
            }

            /// <summary>
            /// Same steps for criteria.PermeabilityY against the "perm_y" column, with a DOUBLE
            /// placeholder.
            /// </summary>
            protected IConditional GetPermeabilityY(DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference tableReference = this.GetSimpleTableReference(TableNames.PerfIntervalCoord, this.Model.GetEntity("perf_interval_coord"));
                if ((criteria.PermeabilityY.Operator == PredicateOperator.IS_NULL) || (criteria.PermeabilityY.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("perm_y"), tableReference), criteria.PermeabilityY.Operator);

                    return conditional;
                }

                // Operators outside the null tests and the range pair produce a comparison that
                // adds one binding.
                if (!(criteria.PermeabilityY.Operator == PredicateOperator.BETWEEN) && !(criteria.PermeabilityY.Operator == PredicateOperator.NOT_BETWEEN))
                {
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("perm_y"), tableReference),
                        criteria.PermeabilityY.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "perm_y"));

                    if (criteria.PermeabilityY.SetConstraintValues != null)
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.PermeabilityY.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.PermeabilityY.SingletonConstraintValue)));
                    }

                    return conditional;
                }

                return conditional;
            }

            /// <summary>
            /// Same steps for criteria.PermeabilityZ against the "perm_z" column, with a DOUBLE
            /// placeholder.
            /// </summary>
            protected IConditional GetPermeabilityZ(DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference tableReference = this.GetSimpleTableReference(TableNames.PerfIntervalCoord, this.Model.GetEntity("perf_interval_coord"));
                if ((criteria.PermeabilityZ.Operator == PredicateOperator.IS_NULL) || (criteria.PermeabilityZ.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("perm_z"), tableReference), criteria.PermeabilityZ.Operator);

                    return conditional;
                }

                // As with the X and Y permeability methods, BETWEEN and NOT_BETWEEN skip this
                // branch and leave parameterBindings untouched.
                if (!(criteria.PermeabilityZ.Operator == PredicateOperator.BETWEEN) && !(criteria.PermeabilityZ.Operator == PredicateOperator.NOT_BETWEEN))
                {
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("perm_z"), tableReference),
                        criteria.PermeabilityZ.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "perm_z"));

                    if (criteria.PermeabilityZ.SetConstraintValues != null)
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.PermeabilityZ.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.PermeabilityZ.SingletonConstraintValue)));
                    }

                    return conditional;
                }

                return conditional;
            }

            /// <summary>
            /// Builds the condition on the "ratio_type" column from criteria.RatioType; unlike the
            /// numeric methods, the constraint values are CompletionRatioType values and must be
            /// turned into strings before they are bound.
            /// </summary>
            protected IConditional GetRatioType(DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference tableReference = this.GetSimpleTableReference(TableNames.PerfIntervalCoord, this.Model.GetEntity("perf_interval_coord"));
                if ((criteria.RatioType.Operator == PredicateOperator.IS_NULL) || (criteria.RatioType.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("ratio_type"), tableReference), criteria.RatioType.Operator);

                    return conditional;
                }

                if (!(criteria.RatioType.Operator == PredicateOperator.BETWEEN) && !(criteria.RatioType.Operator == PredicateOperator.NOT_BETWEEN))
                {
                    // The placeholder is typed NVARCHAR, so every bound value below has to be a
                    // string or a string array.
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("ratio_type"), tableReference),
                        criteria.RatioType.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "ratio_type"));

                    // A set of ratio types is bound as one string array behind the single
                    // placeholder, mirroring how the numeric methods bind a double array.
                    if (criteria.RatioType.SetConstraintValues != null)
                    {
                        // The array is sized from the set's Count, so an empty set gives an empty
                        // array, and that empty array is still bound as one value.
                        string[] stringData = new string[criteria.RatioType.SetConstraintValues.Count];
                        // The set is read through a List<CompletionRatioType> cast so each element
                        // can be reached by index in the loop below.
                        var collection = (List<CompletionRatioType>)criteria.RatioType.SetConstraintValues;
                        for (int i = 0; i < criteria.RatioType.SetConstraintValues.Count; i++)
                        {
                            // Each enum value is converted in place, keeping the order of the set:
                            // a set of two ratio types gives a two-element array whose first entry
                            // comes from collection[0].
                            stringData[i] = DistributedCompletionModelSeabedImpl.ConvertToString(collection[i]);
                        }

                        // The finished array is added as one value, so the placeholder index taken
                        // from Count above matches this entry's position.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(stringData)));
                    }
                    else
                    {
                        // A single ratio type is converted with the same ConvertToString helper,
                        // so the set and single cases store the same string form.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(DistributedCompletionModelSeabedImpl.ConvertToString(criteria.RatioType.SingletonConstraintValue))));
                    }

                    return conditional;
                }

                // Reached only for BETWEEN and NOT_BETWEEN on ratio_type, returning null with no
                // binding added.
                return conditional;
            }
            #endregion
        }
    }
}
