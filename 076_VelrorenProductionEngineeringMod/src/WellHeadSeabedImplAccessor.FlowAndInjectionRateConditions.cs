/*
 * Builds query conditions for five numeric well head columns, all read from the "EquipmentAsIs"
 * entity, with one method per column and the same steps in each. Each method reads the operator
 * and constraint values from its own property of the query criteria and returns a predicate on
 * that column. The predicate is either a null test or a comparison against a positional DOUBLE
 * parameter. The parameterBindings list is shared across calls: a comparison takes its parameter
 * index from the list's current length and then appends exactly one value, so conditions built in
 * sequence keep parameter indices and bound values aligned, while null tests append nothing.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    #region Imports

    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    using System.Collections.Generic;

    #endregion // Imports

    /// <summary>
    /// <b>WellHeadSeabedImplAccessor</b> is the implementation accessor for IImplWellHead mapped
    /// to the Seabed data store.
    /// </summary>
    public partial class WellHeadSeabedImplAccessor
    {
        /// <summary>
        /// A query processor for WellHeadSeabedImplAccessor. This class implements elements of a query 
        /// that are implementation specific: refer to AbstractQueryProcessor for more details.
        /// </summary> 
        internal partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
        {
            #region Protected Methods

            /// <summary>
            /// Builds the predicate for LiquidFlowRate
            /// </summary>
            /// <param name="criteria">Query Criteria</param>
            /// <param name="parameterBindings">Parameter Bindings</param>
            protected IConditional GetLiquidFlowRate(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Stays null unless one of the two operator branches below assigns it.
                IConditional predicate = null;

                // Resolves the table reference for the "EquipmentAsIs" entity; both branches read
                // the liquid flow rate column from it.
                ISimpleTableReference singleItem = GetSimpleTableReference("EquipmentAsIs", this.Model.GetEntity("EquipmentAsIs"));

                // IS_NULL and IS_NOT_NULL compare the column with no value, so a unary predicate
                // is built and parameterBindings is left as it was, keeping later parameter
                // indices unchanged.
                if (criteria.LiquidFlowRate.Operator == PredicateOperator.IS_NULL || criteria.LiquidFlowRate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(singleItem.QueryEntity.GetAttribute("v_LIQUID_FLOW_RATE"), singleItem), criteria.LiquidFlowRate.Operator);
                    return predicate;
                }

                // Every operator except the null tests and the two BETWEEN forms becomes a
                // comparison between the column and one bound parameter.
                if (criteria.LiquidFlowRate.Operator != PredicateOperator.BETWEEN && criteria.LiquidFlowRate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter index is the list's length before the Add below, so the value
                    // appended next lands at that index. For example, with two values already
                    // bound, the operand uses index 2 and the new value becomes element 2; putting
                    // the Add first would shift the index by one.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(singleItem.QueryEntity.GetAttribute("v_LIQUID_FLOW_RATE"), singleItem),
                        criteria.LiquidFlowRate.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "WHERE Clause"));
                    // A non-null set of constraint values takes precedence over the singleton
                    // value. The set is cast to double[], so an array of any other element type
                    // throws InvalidCastException at the cast.
                    if (criteria.LiquidFlowRate.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.LiquidFlowRate.SetConstraintValues)));
                    }
                    else
                    {
                        // With no set present, the single constraint value is bound instead, still
                        // as exactly one entry.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.LiquidFlowRate.SingletonConstraintValue)));
                    }
                    return predicate;
                }

                return predicate;
            }

            /// <summary>
            /// Builds the predicate for MassFlowRate
            /// </summary>
            /// <param name="criteria">Query Criteria</param>
            /// <param name="parameterBindings">Parameter Bindings</param>
            protected IConditional GetMassFlowRate(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;

                // Uses the same entity as the liquid flow rate condition; only the column name and
                // the criteria property differ.
                ISimpleTableReference singleItem = GetSimpleTableReference("EquipmentAsIs", this.Model.GetEntity("EquipmentAsIs"));

                // A null test needs no value, so this branch returns before anything is added to
                // parameterBindings.
                if (criteria.MassFlowRate.Operator == PredicateOperator.IS_NULL || criteria.MassFlowRate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(singleItem.QueryEntity.GetAttribute("v_MASS_FLOW_RATE"), singleItem), criteria.MassFlowRate.Operator);
                    return predicate;
                }

                if (criteria.MassFlowRate.Operator != PredicateOperator.BETWEEN && criteria.MassFlowRate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The operand's index equals parameterBindings.Count at this moment and must
                    // be taken before the value is appended below.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(singleItem.QueryEntity.GetAttribute("v_MASS_FLOW_RATE"), singleItem),
                        criteria.MassFlowRate.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "WHERE Clause"));
                    // Whichever of the set or singleton is bound, one entry is appended, matching
                    // the single parameter operand created above.
                    if (criteria.MassFlowRate.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.MassFlowRate.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MassFlowRate.SingletonConstraintValue)));
                    }
                    return predicate;
                }

                return predicate;
            }

            /// <summary>
            /// Builds the predicate for MaximumInjectionRate
            /// </summary>
            /// <param name="criteria">Query Criteria</param>
            /// <param name="parameterBindings">Parameter Bindings</param>
            protected IConditional GetMaximumInjectionRate(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;

                // The maximum injection rate column is also read from the "EquipmentAsIs" entity.
                ISimpleTableReference singleItem = GetSimpleTableReference("EquipmentAsIs", this.Model.GetEntity("EquipmentAsIs"));

                // Unary null test on the column; the criteria's constraint values are not read on
                // this path.
                if (criteria.MaximumInjectionRate.Operator == PredicateOperator.IS_NULL || criteria.MaximumInjectionRate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(singleItem.QueryEntity.GetAttribute("v_MAXIMUM_INJ_RATE"), singleItem), criteria.MaximumInjectionRate.Operator);
                    return predicate;
                }

                if (criteria.MaximumInjectionRate.Operator != PredicateOperator.BETWEEN && criteria.MaximumInjectionRate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Comparison operand; for example, if parameterBindings is empty, the operand
                    // gets index 0 and the value bound next becomes element 0.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(singleItem.QueryEntity.GetAttribute("v_MAXIMUM_INJ_RATE"), singleItem),
                        criteria.MaximumInjectionRate.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "WHERE Clause"));
                    // A set of values, when supplied, is bound as a single double[] value rather
                    // than as one entry per element.
                    if (criteria.MaximumInjectionRate.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.MaximumInjectionRate.SetConstraintValues)));
                    }
                    else
                    {
                        // Singleton fallback, used when SetConstraintValues is null.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MaximumInjectionRate.SingletonConstraintValue)));
                    }
                    return predicate;
                }

                return predicate;
            }

            /// <summary>
            /// Builds the predicate for MinimumInjectionRate
            /// </summary>
            /// <param name="criteria">Query Criteria</param>
            /// <param name="parameterBindings">Parameter Bindings</param>
            protected IConditional GetMinimumInjectionRate(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;

                // Table reference for the minimum injection rate column, again the "EquipmentAsIs"
                // entity.
                ISimpleTableReference singleItem = GetSimpleTableReference("EquipmentAsIs", this.Model.GetEntity("EquipmentAsIs"));

                // Null tests return early and add no binding, like the other four conditions.
                if (criteria.MinimumInjectionRate.Operator == PredicateOperator.IS_NULL || criteria.MinimumInjectionRate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(singleItem.QueryEntity.GetAttribute("v_MINIMUM_INJ_RATE"), singleItem), criteria.MinimumInjectionRate.Operator);
                    return predicate;
                }

                if (criteria.MinimumInjectionRate.Operator != PredicateOperator.BETWEEN && criteria.MinimumInjectionRate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Takes its parameter index from the list length before the Add, so this
                    // predicate and its value stay paired by position.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(singleItem.QueryEntity.GetAttribute("v_MINIMUM_INJ_RATE"), singleItem),
                        criteria.MinimumInjectionRate.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "WHERE Clause"));
                    // The set is used when non-null; otherwise the singleton is bound, so exactly
                    // one value follows the operand either way.
                    if (criteria.MinimumInjectionRate.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.MinimumInjectionRate.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MinimumInjectionRate.SingletonConstraintValue)));
                    }
                    return predicate;
                }

                return predicate;
            }

            /// <summary>
            /// Builds the predicate for MinValveInjectionDP
            /// </summary>
            /// <param name="criteria">Query Criteria</param>
            /// <param name="parameterBindings">Parameter Bindings</param>
            protected IConditional GetMinValveInjectionDP(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;

                // The injection differential pressure column is read from the same "EquipmentAsIs"
                // table reference as the other conditions.
                ISimpleTableReference singleItem = GetSimpleTableReference("EquipmentAsIs", this.Model.GetEntity("EquipmentAsIs"));

                // IS_NULL and IS_NOT_NULL map directly to a unary predicate on the column, with no
                // parameter.
                if (criteria.MinValveInjectionDP.Operator == PredicateOperator.IS_NULL || criteria.MinValveInjectionDP.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(singleItem.QueryEntity.GetAttribute("v_MIN_VALVE_INJ_DP"), singleItem), criteria.MinValveInjectionDP.Operator);
                    return predicate;
                }

                if (criteria.MinValveInjectionDP.Operator != PredicateOperator.BETWEEN && criteria.MinValveInjectionDP.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Same positional scheme as the other comparisons: the index is the current
                    // list length, and the value is appended right after.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(singleItem.QueryEntity.GetAttribute("v_MIN_VALVE_INJ_DP"), singleItem),
                        criteria.MinValveInjectionDP.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "WHERE Clause"));
                    // The set cast assumes a double[], matching the DOUBLE type declared on the
                    // parameter operand above.
                    if (criteria.MinValveInjectionDP.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.MinValveInjectionDP.SetConstraintValues)));
                    }
                    else
                    {
                        // Binds the singleton value when no set is given, so the list still grows
                        // by exactly one entry.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MinValveInjectionDP.SingletonConstraintValue)));
                    }
                    return predicate;
                }

                return predicate;
            }

            #endregion Protected Methods
        }
    }
}
