/*
 * Builds the SQL-style WHERE conditions for flowline queries that filter on the override flow
 * correlation and the override corrosion type, both read from the SIMPLE_SEABED entity under the
 * table alias "SS". Each method looks at the operator on the criterion, creates a predicate on the
 * matching column and, when the predicate needs a value, adds one entry to the shared
 * parameterBindings list. The parameter operand's index is taken from parameterBindings.Count just
 * before that entry is added, so the placeholder and its bound value always line up. An operator
 * that neither method handles yields null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <p>
    /// <b>FlowlineSeabedImplAccessor</b> is the implementation accessor for IImplFlowline mapped to the Seabed data store.
    /// </p>
    /// </summary>
    public partial class FlowlineSeabedImplAccessor : ImplAccessor<IImplFlowline>
    {
        #region query processor

        internal new partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
        {
            // add condition for overridecorrelation property.
            // should be add condition after call base class method because override's flow correlation is data from infolding.
            protected IConditional GetOverrideCorrelation(FlowlineAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // The entity definition is fetched once so that each branch below can read the
                // OVERRIDE_CORRELATION_ID attribute from it.
                IEntityDefinition tableDefinition = Model.GetEntity("SIMPLE_SEABED");
                // The alias "SS" must be the same alias the rest of the query uses for
                // SIMPLE_SEABED, or the predicate would refer to a different table reference.
                ISimpleTableReference reference = GetSimpleTableReference("SS", tableDefinition);
                // Each branch below returns straight away, so only one predicate is ever built per
                // call, chosen by the criterion's operator.
                if (criteria.OverrideCorrelation.Operator == PredicateOperator.IS_NULL)
                {
                    // IS_NULL and IS_NOT_NULL are unary tests on the column, so they use
                    // CreatePredicate and add nothing to parameterBindings.
                    IConditional conditionalCorrelation = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
                        tableDefinition.GetAttribute("OVERRIDE_CORRELATION_ID"), reference),
                        PredicateOperator.IS_NULL);
                    return (conditionalCorrelation);
                }
                else if (criteria.OverrideCorrelation.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    IConditional conditionalCorrelation = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
                        tableDefinition.GetAttribute("OVERRIDE_CORRELATION_ID"), reference),
                        PredicateOperator.IS_NOT_NULL);
                    return (conditionalCorrelation);
                }
                else if (criteria.OverrideCorrelation.Operator == PredicateOperator.EQUAL_TO)
                {
                    // The placeholder's index is the current count of bindings. For example, if
                    // two bindings already exist, this operand gets index 2, and the Add below
                    // puts the value at position 2.
                    IConditional conditionalCorrelation = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
                        tableDefinition.GetAttribute("OVERRIDE_CORRELATION_ID"), reference),
                        PredicateOperator.EQUAL_TO,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER,
                            "OVERRIDE_CORRELATION_ID", 0));
                    // The criterion holds a FlowCorrelation domain object, but the column stores
                    // an integer. The object is turned into its FlowCorrelationSeabedImpl by
                    // ToImpl, and its FLOW_CORRELATION_NO is read from its root part as the bound
                    // value.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                        this.ToImpl<FlowCorrelationSeabedImpl>(criteria.OverrideCorrelation.SingletonConstraintValue as FlowCorrelation).
                        GetRootPart(EntityCreateOption.UpdateIfExists).GetInt("FLOW_CORRELATION_NO"))));
                    return (conditionalCorrelation);
                }
                else if (criteria.OverrideCorrelation.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    // Built the same way as the EQUAL_TO branch, with only the comparison operator
                    // changed.
                    IConditional conditionalCorrelation = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
                        tableDefinition.GetAttribute("OVERRIDE_CORRELATION_ID"), reference),
                        PredicateOperator.NOT_EQUAL_TO,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER,
                            "OVERRIDE_CORRELATION_ID", 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                        this.ToImpl<FlowCorrelationSeabedImpl>(criteria.OverrideCorrelation.SingletonConstraintValue as FlowCorrelation).
                        GetRootPart(EntityCreateOption.UpdateIfExists).GetInt("FLOW_CORRELATION_NO"))));
                    return (conditionalCorrelation);
                }
                else if (criteria.OverrideCorrelation.Operator == PredicateOperator.IN)
                {
                    // For IN there is still a single placeholder. When a set of values is given,
                    // the whole set is bound to it as one array value.
                    IConditional conditionalCorrelation = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
                        tableDefinition.GetAttribute("OVERRIDE_CORRELATION_ID"), reference), PredicateOperator.IN,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER,
                            "OVERRIDE_CORRELATION_ID", 0));
                    // A set takes precedence. Only when SetConstraintValues is null is the single
                    // SingletonConstraintValue bound instead.
                    if (criteria.OverrideCorrelation.SetConstraintValues != null)
                    {
                        // The array has one slot per correlation in the set. For example, three
                        // FlowCorrelations give an int[3] of their FLOW_CORRELATION_NO values, in
                        // the order of the list.
                        int[] correlationNo = new int[criteria.OverrideCorrelation.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.OverrideCorrelation.SetConstraintValues.Count; i++)
                        {
                            // The set is indexed as an IList<FlowCorrelation>, and each element
                            // goes through the same ToImpl and root part lookup as the
                            // single-value branches.
                            correlationNo[i] = this.ToImpl<FlowCorrelationSeabedImpl>(
                                ((IList<FlowCorrelation>)criteria.OverrideCorrelation.SetConstraintValues)[i]).
                                GetRootPart(EntityCreateOption.UpdateIfExists).GetInt("FLOW_CORRELATION_NO");
                        }
                        // Exactly one binding is added for the whole array, which matches the one
                        // placeholder created above.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(correlationNo)));
                    }
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                            this.ToImpl<FlowCorrelationSeabedImpl>(criteria.OverrideCorrelation.SingletonConstraintValue as FlowCorrelation).
                            GetRootPart(EntityCreateOption.UpdateIfExists).GetInt("FLOW_CORRELATION_NO"))));
                    return (conditionalCorrelation);
                }
                else if (criteria.OverrideCorrelation.Operator == PredicateOperator.NOT_IN)
                {
                    // NOT_IN follows the IN branch step for step, with the operator negated.
                    IConditional conditionalCorrelation = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(
                        tableDefinition.GetAttribute("OVERRIDE_CORRELATION_ID"), reference), PredicateOperator.NOT_IN,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER,
                            "OVERRIDE_CORRELATION_ID", 0));
                    // As with IN, a non-null set is bound as one integer array. Otherwise the
                    // single value is bound.
                    if (criteria.OverrideCorrelation.SetConstraintValues != null)
                    {
                        int[] correlationNo = new int[criteria.OverrideCorrelation.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.OverrideCorrelation.SetConstraintValues.Count; i++)
                        {
                            correlationNo[i] = this.ToImpl<FlowCorrelationSeabedImpl>(
                                ((IList<FlowCorrelation>)criteria.OverrideCorrelation.SetConstraintValues)[i]).
                                GetRootPart(EntityCreateOption.UpdateIfExists).GetInt("FLOW_CORRELATION_NO");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(correlationNo)));
                    }
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                            this.ToImpl<FlowCorrelationSeabedImpl>(criteria.OverrideCorrelation.SingletonConstraintValue as FlowCorrelation).
                            GetRootPart(EntityCreateOption.UpdateIfExists).GetInt("FLOW_CORRELATION_NO"))));
                    // Any operator not tested above falls through to the final else and returns
                    // null, so callers must be ready for a null condition.
                    return (conditionalCorrelation);
                }
                else
                    return (null);
            }

            // add condition for OverrideCorrosion property.
            // should be add condition after call base class method because override's corrosion is data from infolding.
            protected IConditional GetOverrideCorrosion(FlowlineAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Starts as null so that the BETWEEN and NOT_BETWEEN operators, which no branch
                // handles, reach the final return with no condition.
                IConditional conditional = null;
                // The attribute is taken from reference.QueryEntity rather than from a separately
                // held definition, since the reference is built over the SIMPLE_SEABED entity.
                ISimpleTableReference reference = GetSimpleTableReference("SS", Model.GetEntity("SIMPLE_SEABED"));
                // Both null tests share one unary predicate that passes the criterion's operator
                // through unchanged, so no parameter is bound.
                if (criteria.OverrideCorrosion.Operator == PredicateOperator.IS_NULL || criteria.OverrideCorrosion.Operator ==
                    PredicateOperator.IS_NOT_NULL)
                {
                    // The column is OVERRIDE_CORROSION_TYPE, tested for null or not null with the
                    // operator taken from the criterion.
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(reference.QueryEntity.
                        GetAttribute("OVERRIDE_CORROSION_TYPE"), reference), criteria.OverrideCorrosion.Operator);
                    return (conditional);
                }
                else if (criteria.OverrideCorrosion.Operator != PredicateOperator.BETWEEN && criteria.OverrideCorrosion.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Every remaining operator except BETWEEN and NOT_BETWEEN is passed straight
                    // into a binary predicate against one integer placeholder, indexed by the
                    // current binding count.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(reference.QueryEntity.GetAttribute("OVERRIDE_CORROSION_TYPE"), reference),
                        criteria.OverrideCorrosion.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER,
                        "OVERRIDE_CORROSION_TYPE"));
                    // When a set of values is given, it is bound as one integer array. Otherwise
                    // the single constraint value is converted and bound.
                    if (criteria.OverrideCorrosion.SetConstraintValues != null)
                    {
                        int[] val = new int[criteria.OverrideCorrosion.SetConstraintValues.Count];
                        // The set values are read as booleans, and each one is converted to the
                        // integer the column stores.
                        List<bool> _val = (List<bool>)criteria.OverrideCorrosion.SetConstraintValues;
                        for (int i = 0; i < criteria.OverrideCorrosion.SetConstraintValues.Count; i++)
                        {
                            // The conversion goes through
                            // NamedItemSeabedImpl.ConvertToInt32Internal, the same helper the
                            // single-value branch uses.
                            val[i] = NamedItemSeabedImpl.ConvertToInt32Internal(_val[i]);
                        }
                        // Exactly one binding is added for the array, matching the single
                        // placeholder, whatever the number of elements.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(val)));
                    }
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                            NamedItemSeabedImpl.ConvertToInt32Internal(criteria.OverrideCorrosion.SingletonConstraintValue))));
                    // Returns the binary predicate after its one value has been added to
                    // parameterBindings.
                    return (conditional);
                }
                // Reached only for BETWEEN or NOT_BETWEEN, where conditional is still null and
                // nothing has been added to parameterBindings.
                return (conditional);
            }
        }

        #endregion//query processor
    }
}
