/*
 * Turns each per-attribute criterion of a BoundaryPair query into a condition for the Seabed
 * store, with one method per attribute. Each method resolves the BoundaryPair table reference,
 * then picks a branch by operator: null tests give a parameterless predicate, and any operator
 * other than BETWEEN or NOT_BETWEEN gives a binary predicate against a positional parameter. The
 * caller's parameterBindings list is shared: the parameter takes the list's current count as its
 * index, and its value is appended straight after, so bindings stay aligned with parameters in
 * call order. Boolean criteria are converted to integers first, while doubles and dates are bound
 * as given.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    /// <summary>
    /// <b>BoundaryPairSeabedImplAccessor</b> is the implementation accessor for
    /// IImplBoundaryPair mapped to the Seabed data store.
    /// </summary>
    public partial class BoundaryPairSeabedImplAccessor : ImplAccessor<IImplBoundaryPair>,
        IAbstractEntityImplAccessor<IImplNamedItem>,
        IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// Original QueryProcessor
        /// </summary>
        internal partial class QueryProcessor : NamedItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Gets the criteria back based on defined criteria model
            /// </summary>
            /// <param name="criteria">
            /// Criteria definition
            /// </param>
            /// <param name="parameterBindings">
            /// Parameter bindings
            /// </param>
            /// <returns>
            /// Criteria result
            /// </returns>
            protected IConditional GetInjectionRate(
                BoundaryPairAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                // Stays null unless one of the two branches below assigns it; for BETWEEN and
                // NOT_BETWEEN neither does, so the method returns null and leaves
                // parameterBindings untouched.
                IConditional conditional = null;
                // The attribute operand built below is bound to this reference, so the resulting
                // condition targets the INJECTION_RATE attribute of the BoundaryPair entity's
                // query entity.
                ISimpleTableReference simpleTableReference = GetSimpleTableReference(
                    "BoundaryPair", Model.GetEntity(StandardDomainEntities.BOUNDARYPAIR));

                // A null test needs no comparison value, so this branch adds nothing to
                // parameterBindings and returns at once.
                if (criteria.InjectionRate.Operator == PredicateOperator.IS_NULL ||
                    criteria.InjectionRate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // CreatePredicate takes only the attribute operand and the operator, which is
                    // why no parameter operand is created on this path.
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute(
                            "INJECTION_RATE"), simpleTableReference),
                            criteria.InjectionRate.Operator);
                    // Returning here keeps the binary branch from also running for a null test,
                    // which would otherwise append a binding that no parameter uses.
                    return conditional;
                }

                // Every remaining operator except the two range operators is handled as a binary
                // predicate with exactly one parameter.
                if (criteria.InjectionRate.Operator != PredicateOperator.BETWEEN &&
                    criteria.InjectionRate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter index is parameterBindings.Count read before the Add below.
                    // With 2 bindings already present, the operand gets index 2 and the value
                    // appended next lands at position 2. DOUBLE matches the double values bound
                    // below.
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                        simpleTableReference.QueryEntity.GetAttribute("INJECTION_RATE"),
                        simpleTableReference),
                        criteria.InjectionRate.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                        parameterBindings.Count, QueryDataTypes.DOUBLE, "NUMBER"));
                    // A non-null set means the criterion carries several values; otherwise the
                    // singleton is bound. The set is cast to double[], so it must really hold an
                    // array of that type or the cast throws InvalidCastException.
                    if (criteria.InjectionRate.SetConstraintValues != null)
                    {
                        // The whole array becomes one value operand, so a set of any length still
                        // occupies a single parameter slot.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.InjectionRate.
                            SetConstraintValues)));
                    }
                    else
                    {
                        // Either path performs exactly one Add, which keeps the next method's
                        // parameter index equal to the list's count.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                            criteria.InjectionRate.SingletonConstraintValue)));
                    }

                    // The predicate is returned only after its value has been appended, so the
                    // index chosen above now points at that value.
                    return conditional;
                }

                // Reached only for BETWEEN and NOT_BETWEEN, returning the still-null conditional.
                return conditional;
            }

            /// <summary>
            /// Gets the criteria back based on defined criteria model
            /// </summary>
            /// <param name="criteria">
            /// Criteria definition
            /// </param>
            /// <param name="parameterBindings">
            /// Parameter bindings
            /// </param>
            /// <returns>
            /// Criteria result
            /// </returns>
            protected IConditional GetIsBottomCompletion(
                BoundaryPairAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                // As in the other methods, this remains null for the two range operators, which
                // fall through to the final return.
                IConditional conditional = null;
                // Resolved afresh on each call; the IS_BOTTOM_COMPLETION attribute below is looked
                // up on this reference's query entity.
                ISimpleTableReference simpleTableReference = GetSimpleTableReference(
                    "BoundaryPair", Model.GetEntity(StandardDomainEntities.BOUNDARYPAIR));
                // IS_NULL and IS_NOT_NULL on the flag produce a unary predicate with no bound
                // value.
                if (criteria.IsBottomCompletion.Operator == PredicateOperator.IS_NULL ||
                    criteria.IsBottomCompletion.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // The operator is passed straight through, so the same call serves both the
                    // null and the not-null test.
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(
                            "IS_BOTTOM_COMPLETION"), simpleTableReference),
                            criteria.IsBottomCompletion.Operator);
                    return conditional;
                }

                // Any other non-range operator compares the flag against one positional parameter.
                if (criteria.IsBottomCompletion.Operator != PredicateOperator.BETWEEN &&
                    criteria.IsBottomCompletion.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter is declared INTEGER rather than boolean, which is why each
                    // bool is converted before binding. Its index is the binding count at this
                    // moment.
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                        simpleTableReference.QueryEntity.GetAttribute("IS_BOTTOM_COMPLETION"),
                        simpleTableReference),
                        criteria.IsBottomCompletion.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                        parameterBindings.Count, QueryDataTypes.INTEGER, "NUMBER"));
                    // When a set is present, each element is converted; otherwise only the
                    // singleton is converted.
                    if (criteria.IsBottomCompletion.SetConstraintValues != null)
                    {
                        // The target array is sized from the set's Count, so an empty set yields
                        // an empty array that is still bound as one parameter.
                        int[] convertedisBottomCompletion = new int[criteria.IsBottomCompletion.SetConstraintValues.Count];
                        // The set must really be a List<bool>; any other collection type makes
                        // this cast throw InvalidCastException before anything is added to
                        // parameterBindings.
                        List<bool> isBottomCompletionValues = (List<bool>)criteria.IsBottomCompletion.SetConstraintValues;
                        // Index i walks the list and the array in step, so the converted values
                        // keep the order of the original set.
                        for (int i = 0; i < criteria.IsBottomCompletion.SetConstraintValues.Count; i++)
                        {
                            // ConvertToInt32Internal turns each bool into an int so the bound
                            // values fit the INTEGER parameter declared above.
                            convertedisBottomCompletion[i] = NamedItemSeabedImpl.ConvertToInt32Internal(isBottomCompletionValues[i]);
                        }

                        // The converted int array is bound as a single value operand at the index
                        // reserved for the parameter.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(convertedisBottomCompletion)));
                    }
                    else
                    {
                        // The single bool goes through the same conversion, so both paths bind
                        // integers.
                        parameterBindings.Add(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                        NamedItemSeabedImpl.ConvertToInt32Internal(criteria.IsBottomCompletion.SingletonConstraintValue))));
                    }

                    // The comparison predicate is returned only after its one binding has been
                    // added.
                    return conditional;
                }

                // Only BETWEEN and NOT_BETWEEN get here, and they receive null.
                return conditional;
            }

            /// <summary>
            /// Gets the criteria back based on defined criteria model
            /// </summary>
            /// <param name="criteria">
            /// Criteria definition
            /// </param>
            /// <param name="parameterBindings">
            /// Parameter bindings
            /// </param>
            /// <returns>
            /// Criteria result
            /// </returns>
            protected IConditional GetIsSurfaceCondition(
                BoundaryPairAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                // Null unless a branch below assigns it; the two range operators leave it null.
                IConditional conditional = null;
                // The IS_SURFACE_CONDITION attribute used in both branches comes from this
                // reference's query entity.
                ISimpleTableReference simpleTableReference = GetSimpleTableReference(
                    "BoundaryPair", Model.GetEntity(StandardDomainEntities.BOUNDARYPAIR));

                // A null test on the surface flag binds no value and returns immediately.
                if (criteria.IsSurfaceCondition.Operator == PredicateOperator.IS_NULL ||
                    criteria.IsSurfaceCondition.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // Only the attribute operand and the operator are supplied, so no parameter
                    // index is consumed.
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(
                            "IS_SURFACE_CONDITION"), simpleTableReference),
                            criteria.IsSurfaceCondition.Operator);
                    return conditional;
                }

                // Operators other than the null tests and the two range operators fall into the
                // binary comparison.
                if (criteria.IsSurfaceCondition.Operator != PredicateOperator.BETWEEN &&
                    criteria.IsSurfaceCondition.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // As with the bottom-completion flag, the parameter is typed INTEGER and takes
                    // the current binding count as its index.
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                        simpleTableReference.QueryEntity.GetAttribute("IS_SURFACE_CONDITION"),
                        simpleTableReference),
                        criteria.IsSurfaceCondition.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                        parameterBindings.Count, QueryDataTypes.INTEGER, "NUMBER"));
                    // The set path converts element by element; the else path converts the one
                    // value.
                    if (criteria.IsSurfaceCondition.SetConstraintValues != null)
                    {
                        // One int slot per element of the set; a zero-length set produces a
                        // zero-length array.
                        int[] convertedisSurfaceCondition = new int[criteria.IsSurfaceCondition.SetConstraintValues.Count];
                        // This cast throws InvalidCastException if the set is not actually a
                        // List<bool>.
                        List<bool> isSurfaceConditionValues = (List<bool>)criteria.IsSurfaceCondition.SetConstraintValues;
                        // Values are copied in list order, keeping the bound array aligned with
                        // the criterion's set.
                        for (int i = 0; i < criteria.IsSurfaceCondition.SetConstraintValues.Count; i++)
                        {
                            // Converted through ConvertToInt32Internal so the array matches the
                            // INTEGER parameter.
                            convertedisSurfaceCondition[i] = NamedItemSeabedImpl.ConvertToInt32Internal(isSurfaceConditionValues[i]);
                        }

                        // One value operand carries the whole int array, matching the single
                        // parameter created above.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(convertedisSurfaceCondition)));
                    }
                    else
                    {
                        // The singleton bool is converted the same way, so the parameter always
                        // receives an integer.
                        parameterBindings.Add(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                        NamedItemSeabedImpl.ConvertToInt32Internal(criteria.IsSurfaceCondition.SingletonConstraintValue))));
                    }
                    // Returned after exactly one binding was appended for its parameter.
                    return conditional;
                }

                // Null for BETWEEN and NOT_BETWEEN.
                return conditional;
            }

            /// <summary>
            /// Gets the criteria back based on defined criteria model
            /// </summary>
            /// <param name="criteria">
            /// Criteria definition
            /// </param>
            /// <param name="parameterBindings">
            /// Parameter bindings
            /// </param>
            /// <returns>
            /// Criteria result
            /// </returns>
            protected IConditional GetLastChanged(
                BoundaryPairAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                // Left null for the range operators, which this method does not turn into a
                // condition.
                IConditional conditional = null;
                // The LASTCHANGED attribute below is resolved on the BoundaryPair query entity
                // held by this reference.
                ISimpleTableReference simpleTableReference = GetSimpleTableReference(
                    "BoundaryPair", Model.GetEntity(StandardDomainEntities.BOUNDARYPAIR));

                // Null tests on the timestamp need no value and bind nothing.
                if (criteria.LastChanged.Operator == PredicateOperator.IS_NULL ||
                    criteria.LastChanged.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // Builds the unary null or not-null predicate on LASTCHANGED.
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute(
                            "LASTCHANGED"), simpleTableReference),
                            criteria.LastChanged.Operator);
                    // Returning early avoids appending a binding that no parameter would use.
                    return conditional;
                }

                // Every other non-range operator becomes a comparison against one date parameter.
                if (criteria.LastChanged.Operator != PredicateOperator.BETWEEN &&
                    criteria.LastChanged.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter is typed DATE with "DATETIME" passed alongside, and its index
                    // is the binding count before the Add below.
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(
                        "LASTCHANGED"),
                        simpleTableReference),
                        criteria.LastChanged.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                        parameterBindings.Count, QueryDataTypes.DATE, "DATETIME"));
                    // A non-null set is bound as an array; otherwise the singleton timestamp is
                    // bound.
                    if (criteria.LastChanged.SetConstraintValues != null)
                    {
                        // The set is cast to DateTime[], so it must really be such an array or an
                        // InvalidCastException is thrown.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                            (DateTime[])criteria.LastChanged.SetConstraintValues)));
                    }
                    else
                    {
                        // The singleton DateTime is bound as is; no conversion happens on either
                        // date path.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.LastChanged.SingletonConstraintValue)));
                    }

                    // Returned once its value occupies the index the parameter was given.
                    return conditional;
                }

                // Null here means the operator was BETWEEN or NOT_BETWEEN.
                return conditional;
            }

            /// <summary>
            /// Gets the criteria back based on defined criteria model
            /// </summary>
            /// <param name="criteria">
            /// Criteria definition
            /// </param>
            /// <param name="parameterBindings">
            /// Parameter bindings
            /// </param>
            /// <returns>
            /// Criteria result
            /// </returns>
            protected IConditional GetLGR(
                BoundaryPairAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                // Assigned only by the null-test or binary branch; otherwise returned as null.
                IConditional conditional = null;
                // The LGR attribute operand is bound to this BoundaryPair table reference.
                ISimpleTableReference simpleTableReference = GetSimpleTableReference(
                    "BoundaryPair", Model.GetEntity(StandardDomainEntities.BOUNDARYPAIR));

                // IS_NULL and IS_NOT_NULL on LGR produce a predicate with no parameter.
                if (criteria.LGR.Operator == PredicateOperator.IS_NULL ||
                    criteria.LGR.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // Only the attribute operand and operator are passed, so parameterBindings is
                    // left as it was.
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(
                            "LGR"), simpleTableReference),
                            criteria.LGR.Operator);
                    return conditional;
                }

                // Remaining non-range operators compare LGR with one DOUBLE parameter.
                if (criteria.LGR.Operator != PredicateOperator.BETWEEN &&
                    criteria.LGR.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter index equals parameterBindings.Count, which is exactly where
                    // the Add below puts the value.
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(
                        "LGR"),
                        simpleTableReference),
                        criteria.LGR.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                        parameterBindings.Count, QueryDataTypes.DOUBLE, "NUMBER"));
                    // A set is cast to double[] and bound whole; a wrong underlying type makes the
                    // cast throw InvalidCastException.
                    if (criteria.LGR.SetConstraintValues != null)
                    {
                        // The array becomes one value operand regardless of its length.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.LGR.SetConstraintValues)));
                    }
                    else
                    {
                        // Without a set, the singleton double is bound directly.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.LGR.SingletonConstraintValue)));
                    }

                    // One binding was added, so later parameters keep consistent indexes.
                    return conditional;
                }

                // Reached only for the two range operators, returning null.
                return conditional;
            }

            /// <summary>
            /// Gets the criteria back based on defined criteria model
            /// </summary>
            /// <param name="criteria">
            /// Criteria definition
            /// </param>
            /// <param name="parameterBindings">
            /// Parameter bindings
            /// </param>
            /// <returns>
            /// Criteria result
            /// </returns>
            protected IConditional GetLiquidFlowRate(
                BoundaryPairAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                // Null until a branch assigns it; BETWEEN and NOT_BETWEEN never do.
                IConditional conditional = null;
                // LIQUIDFLOWRATE is looked up on this reference's query entity in both branches.
                ISimpleTableReference simpleTableReference = GetSimpleTableReference(
                    "BoundaryPair", Model.GetEntity(StandardDomainEntities.BOUNDARYPAIR));

                // Null tests on the flow rate carry no value and bind nothing.
                if (criteria.LiquidFlowRate.Operator == PredicateOperator.IS_NULL ||
                    criteria.LiquidFlowRate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // The unary predicate tests LIQUIDFLOWRATE for null or not null depending on
                    // the operator passed through.
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute(
                            "LIQUIDFLOWRATE"), simpleTableReference),
                            criteria.LiquidFlowRate.Operator);
                    return conditional;
                }

                // Other non-range operators compare the flow rate against one DOUBLE parameter.
                if (criteria.LiquidFlowRate.Operator != PredicateOperator.BETWEEN &&
                    criteria.LiquidFlowRate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter's index is the binding count read here; the value appended
                    // below fills that position.
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                        simpleTableReference.QueryEntity.GetAttribute(
                        "LIQUIDFLOWRATE"),
                        simpleTableReference),
                        criteria.LiquidFlowRate.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                        parameterBindings.Count, QueryDataTypes.DOUBLE, "NUMBER"));
                    // A non-null set must be a double[] for the cast to succeed; otherwise the
                    // singleton path runs.
                    if (criteria.LiquidFlowRate.SetConstraintValues != null)
                    {
                        // The whole set is bound as one value operand in the reserved slot.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                            (double[])criteria.LiquidFlowRate.SetConstraintValues)));
                    }
                    else
                    {
                        // The single double is bound without conversion.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                            criteria.LiquidFlowRate.SingletonConstraintValue)));
                    }

                    // Returned after its single binding has been appended.
                    return conditional;
                }

                // Null for BETWEEN and NOT_BETWEEN.
                return conditional;
            }

            /// <summary>
            /// Gets the criteria back based on defined criteria model
            /// </summary>
            /// <param name="criteria">
            /// Criteria definition
            /// </param>
            /// <param name="parameterBindings">
            /// Parameter bindings
            /// </param>
            /// <returns>
            /// Criteria result
            /// </returns>
            protected IConditional GetLiquidLevel(
                BoundaryPairAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                // Remains null for the range operators, which neither branch handles.
                IConditional conditional = null;
                // The LIQUIDLEVEL attribute in both branches is taken from this BoundaryPair
                // reference.
                ISimpleTableReference simpleTableReference = GetSimpleTableReference(
                    "BoundaryPair", Model.GetEntity(StandardDomainEntities.BOUNDARYPAIR));

                // A null test on the liquid level needs no parameter and returns at once.
                if (criteria.LiquidLevel.Operator == PredicateOperator.IS_NULL ||
                    criteria.LiquidLevel.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // Builds the unary null or not-null predicate on LIQUIDLEVEL.
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute(
                            "LIQUIDLEVEL"), simpleTableReference),
                            criteria.LiquidLevel.Operator);
                    return conditional;
                }

                // Every other non-range operator becomes a comparison with one DOUBLE parameter.
                if (criteria.LiquidLevel.Operator != PredicateOperator.BETWEEN &&
                    criteria.LiquidLevel.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Index parameterBindings.Count pairs this parameter with the value added
                    // next; with an empty list it is index 0.
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                        simpleTableReference.QueryEntity.GetAttribute(
                        "LIQUIDLEVEL"),
                        simpleTableReference),
                        criteria.LiquidLevel.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                        parameterBindings.Count, QueryDataTypes.DOUBLE, "NUMBER"));
                    // A set is bound whole after a cast to double[], which throws
                    // InvalidCastException if the set holds another type.
                    if (criteria.LiquidLevel.SetConstraintValues != null)
                    {
                        // One value operand carries every value in the set.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                            (double[])criteria.LiquidLevel.SetConstraintValues)));
                    }
                    else
                    {
                        // The singleton double is bound as given.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                            criteria.LiquidLevel.SingletonConstraintValue)));
                    }

                    // Returned with its one binding in place, keeping later indexes aligned.
                    return conditional;
                }

                // Reached only for BETWEEN and NOT_BETWEEN, returning null.
                return conditional;
            }
        }
    }
}
