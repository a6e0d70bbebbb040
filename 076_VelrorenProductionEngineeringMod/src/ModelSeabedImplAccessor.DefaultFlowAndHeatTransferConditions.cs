/*
 * Turns the default flow correlation and default heat transfer options constraints of a model
 * query into predicates for the Seabed store's flow correlation table. Both methods look up the
 * "FlowCorrelation$SEABED" entity and its "FLOW_CORR_TABLE_REF" table reference, then branch on
 * the constraint's operator. Null checks give a unary predicate and add nothing to the shared
 * parameter list. Comparison and set operators give a binary predicate whose parameter index is
 * the list's count at that moment, then append exactly one value, so the index and the list
 * position match. Each constrained entity becomes the integer read from the "GUID$1" field of its
 * root part.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.StandardDomain;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// <b>ModelSeabedImplAccessor</b> is the implementation accessor for IImplModel mapped to the Seabed data store.
	/// </summary>
    public partial class ModelSeabedImplAccessor : ImplAccessor<IImplModel>, IAbstractEntityImplAccessor<IImplModelItem>
	{
        internal partial class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Builds the condition for criteria.DefaultFlowCorrelation against the FLOW_CORR_GUID
            /// column and appends at most one entry to parameterBindings. It returns null when the
            /// operator is none of the six handled here, and then the list is left unchanged.
            /// </summary>
            protected IConditional GetDefaultFlowCorrelation(ModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // The entity definition and table reference are fetched by name on every call.
                // GetDefaultHeatTransferOptions asks for the same entity and the same alias.
                IEntityDefinition flowCorrelationEntity = Model.GetEntity("FlowCorrelation$SEABED");
                ISimpleTableReference flowCorrelationEntityTableReference = GetSimpleTableReference("FLOW_CORR_TABLE_REF", flowCorrelationEntity);
                IModel model = Model;
                // IS_NULL and IS_NOT_NULL test the column with no right-hand operand, so neither
                // path binds a parameter.
                if (criteria.DefaultFlowCorrelation.Operator == PredicateOperator.IS_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(flowCorrelationEntity.GetAttribute("FLOW_CORR_GUID"), flowCorrelationEntityTableReference), PredicateOperator.IS_NULL);
                }

                if (criteria.DefaultFlowCorrelation.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(flowCorrelationEntity.GetAttribute("FLOW_CORR_GUID"), flowCorrelationEntityTableReference), PredicateOperator.IS_NOT_NULL);
                }

                if (criteria.DefaultFlowCorrelation.Operator == PredicateOperator.EQUAL_TO)
                {
                    // The parameter operand takes parameterBindings.Count as its index before the
                    // value is added, so it names the slot the next line fills. For example, with
                    // two bindings already present, the predicate refers to parameter 2, the value
                    // lands at index 2 and the count becomes 3. Adding first would make the index
                    // point one past the value.
                    var binaryPredicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(flowCorrelationEntity.GetAttribute("FLOW_CORR_GUID"), flowCorrelationEntityTableReference), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "$Placeholder$", 0));
                    // The singleton constraint value is converted to FlowCorrelationSeabedImpl,
                    // and the "GUID$1" integer of its root part, fetched with
                    // EntityCreateOption.TryOnly, becomes the bound value.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<FlowCorrelationSeabedImpl>(criteria.DefaultFlowCorrelation.SingletonConstraintValue).GetRootPart(EntityCreateOption.TryOnly).GetInt("GUID$1"))));
                    return binaryPredicate;
                }

                // Identical to the EQUAL_TO path except for the operator, including the rule that
                // the index is taken before the Add.
                if (criteria.DefaultFlowCorrelation.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    var binaryPredicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(flowCorrelationEntity.GetAttribute("FLOW_CORR_GUID"), flowCorrelationEntityTableReference), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "$Placeholder$", 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<FlowCorrelationSeabedImpl>(criteria.DefaultFlowCorrelation.SingletonConstraintValue).GetRootPart(EntityCreateOption.TryOnly).GetInt("GUID$1"))));
                    return binaryPredicate;
                }

                // IN still uses a single parameter operand declared as INTEGER. The whole list of
                // keys travels as one bound value, not as one parameter per member.
                if (criteria.DefaultFlowCorrelation.Operator == PredicateOperator.IN)
                {
                    var binaryPredicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(flowCorrelationEntity.GetAttribute("FLOW_CORR_GUID"), flowCorrelationEntityTableReference), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "$Placeholder$", 0));
                    // When SetConstraintValues is non-null, its members are used and the singleton
                    // value is ignored. Otherwise the singleton key alone is bound to the IN
                    // parameter.
                    if (criteria.DefaultFlowCorrelation.SetConstraintValues != null)
                    {
                        // The array follows the order of SetConstraintValues. For example, three
                        // flow correlations give a three-element array and one new binding, not
                        // three. An empty set gives an empty array.
                        var values = new int[criteria.DefaultFlowCorrelation.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.DefaultFlowCorrelation.SetConstraintValues.Count; i++)
                            values[i] = ToImpl<FlowCorrelationSeabedImpl>(criteria.DefaultFlowCorrelation.SetConstraintValues[i]).GetRootPart(EntityCreateOption.TryOnly).GetInt("GUID$1");
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<FlowCorrelationSeabedImpl>(criteria.DefaultFlowCorrelation.SingletonConstraintValue).GetRootPart(EntityCreateOption.TryOnly).GetInt("GUID$1"))));
                    // Both branches have added exactly one binding, which matches the one
                    // parameter operand created above.
                    return binaryPredicate;
                }

                // Follows the IN path with the operator negated, including the choice between set
                // values and the singleton.
                if (criteria.DefaultFlowCorrelation.Operator == PredicateOperator.NOT_IN)
                {
                    var binaryPredicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(flowCorrelationEntity.GetAttribute("FLOW_CORR_GUID"), flowCorrelationEntityTableReference), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "$Placeholder$", 0));
                    if (criteria.DefaultFlowCorrelation.SetConstraintValues != null)
                    {
                        var values = new int[criteria.DefaultFlowCorrelation.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.DefaultFlowCorrelation.SetConstraintValues.Count; i++)
                            values[i] = ToImpl<FlowCorrelationSeabedImpl>(criteria.DefaultFlowCorrelation.SetConstraintValues[i]).GetRootPart(EntityCreateOption.TryOnly).GetInt("GUID$1");
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<FlowCorrelationSeabedImpl>(criteria.DefaultFlowCorrelation.SingletonConstraintValue).GetRootPart(EntityCreateOption.TryOnly).GetInt("GUID$1"))));
                    return binaryPredicate;
                }

                // Any other operator yields no condition and no binding, so the caller receives
                // null.
                return null;
            }
            /// <summary>
            /// Same construction as GetDefaultFlowCorrelation, but for
            /// criteria.DefaultHeatTransferOptions against the DEFAULT_HEAT_XFER_OPTION column of
            /// the flow correlation entity. Keys come from HeatTransferOptionsSeabedImpl instances
            /// instead of flow correlations.
            /// </summary>
            protected IConditional GetDefaultHeatTransferOptions(ModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // The flow correlation entity and alias are used here because the heat transfer
                // option is filtered as a column on that table reference.
                IEntityDefinition flowCorrelationEntity = Model.GetEntity("FlowCorrelation$SEABED");
                ISimpleTableReference flowCorrelationEntityTableReference = GetSimpleTableReference("FLOW_CORR_TABLE_REF", flowCorrelationEntity);
                IModel model = Model;
                // As in the flow correlation method, the null tests bind no parameter and return
                // right away.
                if (criteria.DefaultHeatTransferOptions.Operator == PredicateOperator.IS_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(flowCorrelationEntity.GetAttribute("DEFAULT_HEAT_XFER_OPTION"), flowCorrelationEntityTableReference), PredicateOperator.IS_NULL);
                }

                if (criteria.DefaultHeatTransferOptions.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(flowCorrelationEntity.GetAttribute("DEFAULT_HEAT_XFER_OPTION"), flowCorrelationEntityTableReference), PredicateOperator.IS_NOT_NULL);
                }

                if (criteria.DefaultHeatTransferOptions.Operator == PredicateOperator.EQUAL_TO)
                {
                    // The index is read from parameterBindings.Count before the value is appended,
                    // so the predicate and its value stay paired even when earlier conditions have
                    // already added bindings.
                    var binaryPredicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(flowCorrelationEntity.GetAttribute("DEFAULT_HEAT_XFER_OPTION"), flowCorrelationEntityTableReference), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "$Placeholder$", 0));
                    // The singleton is converted to HeatTransferOptionsSeabedImpl, and its root
                    // part's "GUID$1" integer is what gets compared with DEFAULT_HEAT_XFER_OPTION.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<HeatTransferOptionsSeabedImpl>(criteria.DefaultHeatTransferOptions.SingletonConstraintValue).GetRootPart(EntityCreateOption.TryOnly).GetInt("GUID$1"))));
                    return binaryPredicate;
                }

                if (criteria.DefaultHeatTransferOptions.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    // Mirrors EQUAL_TO with the operator inverted. It still appends exactly one
                    // binding.
                    var binaryPredicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(flowCorrelationEntity.GetAttribute("DEFAULT_HEAT_XFER_OPTION"), flowCorrelationEntityTableReference), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "$Placeholder$", 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<HeatTransferOptionsSeabedImpl>(criteria.DefaultHeatTransferOptions.SingletonConstraintValue).GetRootPart(EntityCreateOption.TryOnly).GetInt("GUID$1"))));
                    return binaryPredicate;
                }

                if (criteria.DefaultHeatTransferOptions.Operator == PredicateOperator.IN)
                {
                    // One INTEGER-typed parameter stands for the whole set of heat transfer option
                    // keys.
                    var binaryPredicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(flowCorrelationEntity.GetAttribute("DEFAULT_HEAT_XFER_OPTION"), flowCorrelationEntityTableReference), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "$Placeholder$", 0));
                    // A non-null SetConstraintValues takes precedence. Otherwise the singleton key
                    // is bound by itself.
                    if (criteria.DefaultHeatTransferOptions.SetConstraintValues != null)
                    {
                        // The array keeps the order of SetConstraintValues and is added as a
                        // single binding, whatever its length, including zero.
                        var values = new int[criteria.DefaultHeatTransferOptions.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.DefaultHeatTransferOptions.SetConstraintValues.Count; i++)
                            values[i] = ToImpl<HeatTransferOptionsSeabedImpl>(criteria.DefaultHeatTransferOptions.SetConstraintValues[i]).GetRootPart(EntityCreateOption.TryOnly).GetInt("GUID$1");
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<HeatTransferOptionsSeabedImpl>(criteria.DefaultHeatTransferOptions.SingletonConstraintValue).GetRootPart(EntityCreateOption.TryOnly).GetInt("GUID$1"))));
                    return binaryPredicate;
                }

                if (criteria.DefaultHeatTransferOptions.Operator == PredicateOperator.NOT_IN)
                {
                    // NOT_IN repeats the IN logic with the negated operator and the same
                    // single-binding rule.
                    var binaryPredicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(flowCorrelationEntity.GetAttribute("DEFAULT_HEAT_XFER_OPTION"), flowCorrelationEntityTableReference), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "$Placeholder$", 0));
                    if (criteria.DefaultHeatTransferOptions.SetConstraintValues != null)
                    {
                        var values = new int[criteria.DefaultHeatTransferOptions.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.DefaultHeatTransferOptions.SetConstraintValues.Count; i++)
                            values[i] = ToImpl<HeatTransferOptionsSeabedImpl>(criteria.DefaultHeatTransferOptions.SetConstraintValues[i]).GetRootPart(EntityCreateOption.TryOnly).GetInt("GUID$1");
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<HeatTransferOptionsSeabedImpl>(criteria.DefaultHeatTransferOptions.SingletonConstraintValue).GetRootPart(EntityCreateOption.TryOnly).GetInt("GUID$1"))));
                    return binaryPredicate;
                }

                // Unhandled operators produce null and leave parameterBindings untouched.
                return null;
            }
        }
    }
}
