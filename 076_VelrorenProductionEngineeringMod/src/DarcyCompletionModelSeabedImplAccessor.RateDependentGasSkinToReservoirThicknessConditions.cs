/*
 * Turns single attribute constraints from a DarcyCompletionModel query criteria object into query
 * conditionals against the entity's AE_STARTABLE table reference, with one protected handler per
 * attribute. Apart from GetRelativePermeabilityData, which returns null, each handler picks a
 * shape from the constraint's operator. IS_NULL and IS_NOT_NULL become a predicate with no
 * parameter. BETWEEN and NOT_BETWEEN yield null. Every other operator becomes a binary predicate
 * on a positional parameter, and its value is appended to the caller's shared parameterBindings
 * list. The index is read from the list's count just before the append, so parameter positions and
 * bindings stay aligned across handlers that share one list.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Common.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Common.Radix;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>DarcyCompletionModelSeabedImplAccessor</b> is the implementation accessor for IImplDarcyCompletionModel mapped to the Seabed data store.
    /// </summary>
    public partial class DarcyCompletionModelSeabedImplAccessor : ImplAccessor<IImplDarcyCompletionModel>,
        IAbstractEntityImplAccessor<IImplCompletionModel>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        internal partial class QueryProcessor : CompletionModelSeabedImplAccessor.QueryProcessor
        {
            #region Sub Handlers for Base Attributes
            /// <summary>
            /// Builds the condition for criteria.RateDependentGasSkin with a DOUBLE parameter. The
            /// caller must pass the same parameterBindings list it later binds to the query,
            /// because this method appends to it. It returns null for BETWEEN and NOT_BETWEEN, so
            /// the caller has to accept a null conditional.
            /// </summary>
            protected IConditional GetRateDependentGasSkin(DarcyCompletionModelAccessor.QueryCriteria criteria
                , IList<IValueOperand> parameterBindings)
            {
                // Stays null unless one of the two operator branches below assigns it.
                IConditional conditional = null;
                // The table reference for the DarcyCompletionModel entity is fetched again on
                // every call. Its QueryEntity supplies the attribute metadata used in both
                // branches.
                ISimpleTableReference mainTable = GetSimpleTableReference("AE_STARTABLE", Model.GetEntity("DarcyCompletionModel"));

                // Null tests need no value, so this branch returns before touching
                // parameterBindings and leaves the list's count unchanged.
                if (criteria.RateDependentGasSkin.Operator == PredicateOperator.IS_NULL
                    || criteria.RateDependentGasSkin.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(mainTable.QueryEntity.GetAttribute("RateDependentGasSkin"),
                        mainTable),
                        criteria.RateDependentGasSkin.Operator);

                    return conditional;
                }

                // Range operators are excluded here and no other branch handles them, so BETWEEN
                // and NOT_BETWEEN reach the final return with conditional still null and add no
                // binding.
                if (criteria.RateDependentGasSkin.Operator != PredicateOperator.BETWEEN
                    && criteria.RateDependentGasSkin.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter position is read from parameterBindings.Count before the value
                    // is added below. For example, with two bindings already present the operand
                    // refers to index 2, and the Add that follows puts the value at index 2,
                    // making the count 3. Swapping these two steps would point the operand one
                    // slot past its value.
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(mainTable.QueryEntity.GetAttribute("RateDependentGasSkin"), mainTable),
                        criteria.RateDependentGasSkin.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count, QueryDataTypes.DOUBLE, "rateDependentGasSkin"));

                    // A non-null set of values takes precedence over the singleton value. The set
                    // is cast to double[] and bound as one value operand, not one binding per
                    // element, so a single parameter slot covers the whole set.
                    if (criteria.RateDependentGasSkin.SetConstraintValues != null)
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.RateDependentGasSkin.SetConstraintValues)));
                    }
                    else
                    {
                        // Exactly one binding is added in either branch, which keeps the
                        // one-to-one match between parameter operands and bindings.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.RateDependentGasSkin.SingletonConstraintValue)));
                    }
                    return conditional;
                }

                // Reached only for BETWEEN and NOT_BETWEEN, and returns null.
                return conditional;
            }


            /// <summary>
            /// Follows the same construction as the gas skin handler, applied to
            /// criteria.RateDependentLiquidSkin with a DOUBLE parameter named
            /// rateDependentLiquidSkin. It also returns null for BETWEEN and NOT_BETWEEN.
            /// </summary>
            protected IConditional GetRateDependentLiquidSkin(DarcyCompletionModelAccessor.QueryCriteria criteria
                , IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference mainTable = GetSimpleTableReference("AE_STARTABLE", Model.GetEntity("DarcyCompletionModel"));

                if (criteria.RateDependentLiquidSkin.Operator == PredicateOperator.IS_NULL
                    || criteria.RateDependentLiquidSkin.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(mainTable.QueryEntity.GetAttribute("RateDependentLiquidSkin"),
                        mainTable),
                        criteria.RateDependentLiquidSkin.Operator);

                    return conditional;
                }

                // The same index rule applies: the operand built next takes the current count as
                // its position, and exactly one value is appended afterwards.
                if (criteria.RateDependentLiquidSkin.Operator != PredicateOperator.BETWEEN
                    && criteria.RateDependentLiquidSkin.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(mainTable.QueryEntity.GetAttribute("RateDependentLiquidSkin"), mainTable),
                        criteria.RateDependentLiquidSkin.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count, QueryDataTypes.DOUBLE, "rateDependentLiquidSkin"));

                    if (criteria.RateDependentLiquidSkin.SetConstraintValues != null)
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.RateDependentLiquidSkin.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.RateDependentLiquidSkin.SingletonConstraintValue)));
                    }
                    return conditional;
                }

                return conditional;
            }


            /// <summary>
            /// Handles criteria.RatioType, whose values are CompletionRatioType members. Unlike the
            /// numeric handlers, it binds them as NVARCHAR strings produced by
            /// DarcyCompletionModelSeabedImpl.ConvertToString, so the comparison uses the string
            /// form of each member.
            /// </summary>
            protected IConditional GetRatioType(DarcyCompletionModelAccessor.QueryCriteria criteria
                , IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference mainTable = GetSimpleTableReference("AE_STARTABLE", Model.GetEntity("DarcyCompletionModel"));

                if (criteria.RatioType.Operator == PredicateOperator.IS_NULL
                    || criteria.RatioType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(mainTable.QueryEntity.GetAttribute("RatioType"),
                        mainTable),
                        criteria.RatioType.Operator);

                    return conditional;
                }

                if (criteria.RatioType.Operator != PredicateOperator.BETWEEN
                    && criteria.RatioType.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter is typed NVARCHAR to match the converted strings bound below,
                    // not the enum itself.
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(mainTable.QueryEntity.GetAttribute("RatioType"), mainTable),
                        criteria.RatioType.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count, QueryDataTypes.NVARCHAR, "ratioType"));

                    if (criteria.RatioType.SetConstraintValues != null)
                    {
                        // The array named intValues holds strings, one slot per element of the
                        // set, sized from SetConstraintValues.Count.
                        var intValues = new string[criteria.RatioType.SetConstraintValues.Count];
                        // The cast through object reinterprets the set as
                        // List<CompletionRatioType>. If the runtime object is of any other type,
                        // this cast throws InvalidCastException.
                        var enumValues = (List<CompletionRatioType>)(object)criteria.RatioType.SetConstraintValues;
                        for (int i = 0; i < criteria.RatioType.SetConstraintValues.Count; i++)
                        {
                            // Members are converted in list order, so the string array keeps the
                            // set's original ordering.
                            intValues[i] = DarcyCompletionModelSeabedImpl.ConvertToString(enumValues[i]);
                        }

                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(intValues)));
                    }
                    else
                    {
                        // The singleton enum value goes through the same conversion, so single and
                        // set constraints produce matching string forms.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(DarcyCompletionModelSeabedImpl.ConvertToString(criteria.RatioType.SingletonConstraintValue))));
                    }
                    return conditional;
                }

                return conditional;
            }


            /// <summary>
            /// Resolves the entity definition, table reference and model into locals, then returns
            /// null for every criteria without adding anything to parameterBindings.
            /// </summary>
            protected IConditional GetRelativePermeabilityData(DarcyCompletionModelAccessor.QueryCriteria criteria
                , IList<IValueOperand> parameterBindings)
            {
                IEntityDefinition srcEntDef = Model.GetEntity("DarcyCompletionModel");
                ISimpleTableReference srcTable = GetSimpleTableReference("AE_STARTABLE", srcEntDef);
                IModel theModel = Model;

                return null;
            }


            /// <summary>
            /// Builds the ReservoirArea condition with the same operator rules as the other numeric
            /// handlers. It produces a null test with no parameter, null for range operators, or a
            /// DOUBLE parameter named reservoirArea whose value is appended at index
            /// parameterBindings.Count.
            /// </summary>
            protected IConditional GetReservoirArea(DarcyCompletionModelAccessor.QueryCriteria criteria
                , IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference mainTable = GetSimpleTableReference("AE_STARTABLE", Model.GetEntity("DarcyCompletionModel"));

                if (criteria.ReservoirArea.Operator == PredicateOperator.IS_NULL
                    || criteria.ReservoirArea.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(mainTable.QueryEntity.GetAttribute("ReservoirArea"),
                        mainTable),
                        criteria.ReservoirArea.Operator);

                    return conditional;
                }

                if (criteria.ReservoirArea.Operator != PredicateOperator.BETWEEN
                    && criteria.ReservoirArea.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(mainTable.QueryEntity.GetAttribute("ReservoirArea"), mainTable),
                        criteria.ReservoirArea.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count, QueryDataTypes.DOUBLE, "reservoirArea"));

                    // Set values are bound as one double[] value, matching the single parameter
                    // operand created above.
                    if (criteria.ReservoirArea.SetConstraintValues != null)
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.ReservoirArea.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.ReservoirArea.SingletonConstraintValue)));
                    }
                    return conditional;
                }

                return conditional;
            }


            /// <summary>
            /// Builds the ReservoirPermeability condition. Its operator handling and parameter
            /// indexing match the other DOUBLE handlers, with the parameter named
            /// reservoirPermeability.
            /// </summary>
            protected IConditional GetReservoirPermeability(DarcyCompletionModelAccessor.QueryCriteria criteria
                , IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference mainTable = GetSimpleTableReference("AE_STARTABLE", Model.GetEntity("DarcyCompletionModel"));

                if (criteria.ReservoirPermeability.Operator == PredicateOperator.IS_NULL
                    || criteria.ReservoirPermeability.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(mainTable.QueryEntity.GetAttribute("ReservoirPermeability"),
                        mainTable),
                        criteria.ReservoirPermeability.Operator);

                    // Returning here keeps null tests from adding a binding, so a later handler
                    // that shares the list still gets the next free index.
                    return conditional;
                }

                if (criteria.ReservoirPermeability.Operator != PredicateOperator.BETWEEN
                    && criteria.ReservoirPermeability.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(mainTable.QueryEntity.GetAttribute("ReservoirPermeability"), mainTable),
                        criteria.ReservoirPermeability.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count, QueryDataTypes.DOUBLE, "reservoirPermeability"));

                    if (criteria.ReservoirPermeability.SetConstraintValues != null)
                    {
                        // The cast to double[] requires the set to hold a double array at runtime;
                        // any other array type throws InvalidCastException.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.ReservoirPermeability.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.ReservoirPermeability.SingletonConstraintValue)));
                    }
                    return conditional;
                }

                return conditional;
            }


            /// <summary>
            /// Builds the ReservoirThickness condition with the same rules, using a DOUBLE
            /// parameter named reservoirThickness.
            /// </summary>
            protected IConditional GetReservoirThickness(DarcyCompletionModelAccessor.QueryCriteria criteria
                , IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference mainTable = GetSimpleTableReference("AE_STARTABLE", Model.GetEntity("DarcyCompletionModel"));

                if (criteria.ReservoirThickness.Operator == PredicateOperator.IS_NULL
                    || criteria.ReservoirThickness.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(mainTable.QueryEntity.GetAttribute("ReservoirThickness"),
                        mainTable),
                        criteria.ReservoirThickness.Operator);

                    return conditional;
                }

                if (criteria.ReservoirThickness.Operator != PredicateOperator.BETWEEN
                    && criteria.ReservoirThickness.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The position comes from the current count. For instance, an empty list gives
                    // index 0, and the binding added below becomes element 0.
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(mainTable.QueryEntity.GetAttribute("ReservoirThickness"), mainTable),
                        criteria.ReservoirThickness.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count, QueryDataTypes.DOUBLE, "reservoirThickness"));

                    if (criteria.ReservoirThickness.SetConstraintValues != null)
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.ReservoirThickness.SetConstraintValues)));
                    }
                    else
                    {
                        // The singleton value is bound when no set is supplied, so one binding is
                        // still added for this parameter.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.ReservoirThickness.SingletonConstraintValue)));
                    }
                    return conditional;
                }

                // Range operators end here with null and add no binding.
                return conditional;
            }
            #endregion
        }
    }
}
