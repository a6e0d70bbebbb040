/*
 * Builds query conditions on the maximum-limit attributes of the WellOptimizerOperation entity:
 * MaxGasliftPerWell, MaximumCO2, MaximumH2S, MaximumLiquidRate, MaximumOilRate and
 * MaximumProducedGasRate. Each method looks up the attribute's operator in the criteria. It
 * returns a null-check predicate, a comparison against a positional DOUBLE parameter, or null.
 * Only the comparison path appends a value to the parameterBindings list passed in by the caller.
 * That list's count at the moment of the call becomes the new parameter's index, so callers must
 * share one list across calls and treat the bound values as positional.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    /// <summary>
    /// <c>WellOptimizerOperationSeabedImplAccessor</c> is the implementation accessor for
    /// IImplWellOptimizerOperation mapped to the Seabed data store.
    /// </summary>
    public partial class WellOptimizerOperationSeabedImplAccessor : ImplAccessor<IImplWellOptimizerOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        internal partial class QueryProcessor : OperationSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Returns the MaxGasliftPerWell condition. The caller's parameterBindings list grows
            /// by exactly one entry when a comparison predicate is built, and stays unchanged
            /// otherwise.
            /// </summary>
            protected IConditional GetMaxGasliftPerWell(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                // The attribute is looked up by its string name on this entity, so the literal
                // must match the model's attribute name exactly.
                ISimpleTableReference rootTableRef = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity("Model::WellOptimizerOperation"));

                // IS_NULL and IS_NOT_NULL take no operand, so this branch builds a unary predicate
                // and binds no value.
                if (criteria.MaxGasliftPerWell.Operator == PredicateOperator.IS_NULL || criteria.MaxGasliftPerWell.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute("MaxGasliftPerWell"), rootTableRef), criteria.MaxGasliftPerWell.Operator);
                }
                else if (criteria.MaxGasliftPerWell.Operator != PredicateOperator.BETWEEN && criteria.MaxGasliftPerWell.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Operators other than the null checks, BETWEEN and NOT_BETWEEN reach this
                    // point. Those two range operators match neither branch, so the method returns
                    // null without adding a binding. The placeholder index is read from
                    // parameterBindings.Count before the Add below, so it equals the slot the
                    // value will fill. For example, with two bindings already present, the operand
                    // uses index 2 and the value lands at index 2, leaving a count of 3.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute("MaxGasliftPerWell"), rootTableRef), criteria.MaxGasliftPerWell.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "ParameterBasedQuery"));

                    // A non-null SetConstraintValues takes priority over SingletonConstraintValue.
                    // The set is copied to an array and bound as one value, so the list still
                    // grows by one, not by the number of elements.
                    if (criteria.MaxGasliftPerWell.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(System.Linq.Enumerable.ToArray(criteria.MaxGasliftPerWell.SetConstraintValues))));
                    }
                    else
                    {
                        // Without a set, the single value is bound in the slot the placeholder
                        // already points to.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MaxGasliftPerWell.SingletonConstraintValue)));
                    }
                }

                // Null tells the caller that no condition was produced for this attribute.
                return predicate;
            }

            /// <summary>
            /// Applies the GetMaxGasliftPerWell logic to MaximumCO2. Each method carries its own
            /// copy of the branching, so a change to operator handling must be made in all six.
            /// </summary>
            protected IConditional GetMaximumCO2(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference rootTableRef = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity("Model::WellOptimizerOperation"));

                if (criteria.MaximumCO2.Operator == PredicateOperator.IS_NULL || criteria.MaximumCO2.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute("MaximumCO2"), rootTableRef), criteria.MaximumCO2.Operator);
                }
                else if (criteria.MaximumCO2.Operator != PredicateOperator.BETWEEN && criteria.MaximumCO2.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Declaring the parameter and appending its value must stay in this order.
                    // Appending first would shift the count, and the placeholder would point one
                    // slot past its value.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute("MaximumCO2"), rootTableRef), criteria.MaximumCO2.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "ParameterBasedQuery"));

                    if (criteria.MaximumCO2.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(System.Linq.Enumerable.ToArray(criteria.MaximumCO2.SetConstraintValues))));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MaximumCO2.SingletonConstraintValue)));
                    }
                }

                return predicate;
            }

            /// <summary>
            /// Builds the MaximumH2S condition from criteria.MaximumH2S. The null checks add no
            /// binding, a comparison adds one, and BETWEEN or NOT_BETWEEN yield null.
            /// </summary>
            protected IConditional GetMaximumH2S(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference rootTableRef = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity("Model::WellOptimizerOperation"));

                if (criteria.MaximumH2S.Operator == PredicateOperator.IS_NULL || criteria.MaximumH2S.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute("MaximumH2S"), rootTableRef), criteria.MaximumH2S.Operator);
                }
                else if (criteria.MaximumH2S.Operator != PredicateOperator.BETWEEN && criteria.MaximumH2S.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter is declared as DOUBLE here for both the singleton and the set
                    // case, so bound values are expected to fit that type.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute("MaximumH2S"), rootTableRef), criteria.MaximumH2S.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "ParameterBasedQuery"));

                    if (criteria.MaximumH2S.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(System.Linq.Enumerable.ToArray(criteria.MaximumH2S.SetConstraintValues))));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MaximumH2S.SingletonConstraintValue)));
                    }
                }

                return predicate;
            }

            /// <summary>
            /// Builds the MaximumLiquidRate condition, appending at most one value to
            /// parameterBindings.
            /// </summary>
            protected IConditional GetMaximumLiquidRate(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference rootTableRef = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity("Model::WellOptimizerOperation"));

                if (criteria.MaximumLiquidRate.Operator == PredicateOperator.IS_NULL || criteria.MaximumLiquidRate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute("MaximumLiquidRate"), rootTableRef), criteria.MaximumLiquidRate.Operator);
                }
                else if (criteria.MaximumLiquidRate.Operator != PredicateOperator.BETWEEN && criteria.MaximumLiquidRate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Indexes stay unique across calls only because each call reads the count
                    // after earlier calls have appended theirs. For example, if a comparison on
                    // MaximumH2S ran first on an empty list, this placeholder gets index 1.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute("MaximumLiquidRate"), rootTableRef), criteria.MaximumLiquidRate.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "ParameterBasedQuery"));

                    if (criteria.MaximumLiquidRate.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(System.Linq.Enumerable.ToArray(criteria.MaximumLiquidRate.SetConstraintValues))));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MaximumLiquidRate.SingletonConstraintValue)));
                    }
                }

                return predicate;
            }

            /// <summary>
            /// Builds the MaximumOilRate condition, following the same three outcomes as the other
            /// methods here.
            /// </summary>
            protected IConditional GetMaximumOilRate(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference rootTableRef = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity("Model::WellOptimizerOperation"));

                if (criteria.MaximumOilRate.Operator == PredicateOperator.IS_NULL || criteria.MaximumOilRate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute("MaximumOilRate"), rootTableRef), criteria.MaximumOilRate.Operator);
                }
                else if (criteria.MaximumOilRate.Operator != PredicateOperator.BETWEEN && criteria.MaximumOilRate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The comparison is built from whichever operator the criteria carries, passed
                    // through unchanged, with the attribute on the left and the parameter on the
                    // right.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute("MaximumOilRate"), rootTableRef), criteria.MaximumOilRate.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "ParameterBasedQuery"));

                    if (criteria.MaximumOilRate.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(System.Linq.Enumerable.ToArray(criteria.MaximumOilRate.SetConstraintValues))));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MaximumOilRate.SingletonConstraintValue)));
                    }
                }

                return predicate;
            }

            /// <summary>
            /// Builds the MaximumProducedGasRate condition, the last of the six maximum-limit
            /// attributes handled here.
            /// </summary>
            protected IConditional GetMaximumProducedGasRate(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference rootTableRef = this.GetSimpleTableReference(Tables.operation, this.Model.GetEntity("Model::WellOptimizerOperation"));

                if (criteria.MaximumProducedGasRate.Operator == PredicateOperator.IS_NULL || criteria.MaximumProducedGasRate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute("MaximumProducedGasRate"), rootTableRef), criteria.MaximumProducedGasRate.Operator);
                }
                else if (criteria.MaximumProducedGasRate.Operator != PredicateOperator.BETWEEN && criteria.MaximumProducedGasRate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Same index rule as the other methods: the placeholder takes the current
                    // binding count, and the value is appended right after.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootTableRef.QueryEntity.GetAttribute("MaximumProducedGasRate"), rootTableRef), criteria.MaximumProducedGasRate.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "ParameterBasedQuery"));

                    if (criteria.MaximumProducedGasRate.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(System.Linq.Enumerable.ToArray(criteria.MaximumProducedGasRate.SetConstraintValues))));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MaximumProducedGasRate.SingletonConstraintValue)));
                    }
                }

                // The caller has to handle a null result, which occurs for the range operators,
                // before combining this predicate with others.
                return predicate;
            }
        }
    }
}
