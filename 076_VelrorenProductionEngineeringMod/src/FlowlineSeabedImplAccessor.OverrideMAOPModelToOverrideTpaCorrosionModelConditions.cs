#region file information
// Static Class stateful variables: 0
// Inner or private classes: 1
#endregion


using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class FlowlineSeabedImplAccessor : ImplAccessor<IImplFlowline>
    {
        #region QueryProcessor Class

        internal partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Builds a query condition on the flowline table's override MAOP model attribute,
            /// chosen by the operator in criteria.OverrideMAOPModel. Any value it needs is appended
            /// to parameterBindings, which the caller shares across conditions, so each
            /// placeholder's index must match the position of its value in that list. IS_NULL and
            /// IS_NOT_NULL add no binding. Any operator without a case returns null and leaves
            /// parameterBindings unchanged.
            /// </summary>
            protected IConditional GetOverrideMAOPModel(FlowlineAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // The entity and table reference are looked up fresh on each call, so the returned
                // operand is bound to the table reference made here.
                var flowline = Model.GetEntity(ImplSchemaConstants.FlowlineEntity);
                var flowlineTable = GetSimpleTableReference(ImplSchemaConstants.FlowlineTable, flowline);

                // The current model supplies the extent name that each parameter placeholder below
                // carries.
                IModel sourceModel = this.Model;

                // Cases are tried in order through when guards that compare with ==; the first
                // match returns, so at most one branch adds a binding.
                switch (criteria.OverrideMAOPModel.Operator)
                {
                    // Null tests compare the column with nothing, so no parameter placeholder or
                    // binding is created.
                    case var op when op == PredicateOperator.IS_NULL:
                        return StarfishQueryFactory.CreatePredicate((IOperand)StarfishQueryFactory.CreateAttributeOperand(flowline.GetAttribute(ImplSchemaConstants.AttributeOverrideMAOPModel), flowlineTable), PredicateOperator.IS_NULL);
                    case var op when op == PredicateOperator.IS_NOT_NULL:
                        return StarfishQueryFactory.CreatePredicate((IOperand)StarfishQueryFactory.CreateAttributeOperand(flowline.GetAttribute(ImplSchemaConstants.AttributeOverrideMAOPModel), flowlineTable), PredicateOperator.IS_NOT_NULL);
                    case var op when op == PredicateOperator.EQUAL_TO:
                        {
                            // The placeholder index is read from parameterBindings.Count before
                            // the Add below; for example, with 2 earlier bindings this placeholder
                            // gets index 2 and the value added next lands at index 2. Swapping
                            // these two steps would shift the index by one and pair the
                            // placeholder with the wrong value.
                            IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate((IOperand)StarfishQueryFactory.CreateAttributeOperand(flowline.GetAttribute(ImplSchemaConstants.AttributeOverrideMAOPModel), flowlineTable),
                                     PredicateOperator.EQUAL_TO,
                                     (IOperand)StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, ImplInfraCommsHelper.GetExtentName(sourceModel), 0));
                            // The singleton constraint is turned into its seabed implementation,
                            // and its root part, fetched with EntityCreateOption.Dummy, yields the
                            // integer read from AttributeModelId; that integer is what the column
                            // is compared with.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                                 ToImpl<MAOPModelSeabedImpl>(criteria.OverrideMAOPModel.SingletonConstraintValue).GetRootPart(EntityCreateOption.Dummy).GetInt(ImplSchemaConstants.AttributeModelId))));
                            // The predicate is returned only after its value has been bound, so
                            // the list already holds the matching entry.
                            return predicate;
                        }
                    case var op when op == PredicateOperator.NOT_EQUAL_TO:
                        {
                            // Same as the EQUAL_TO branch apart from the operator: the placeholder
                            // takes the current binding count as its index, and exactly one value
                            // follows it.
                            IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate((IOperand)StarfishQueryFactory.CreateAttributeOperand(flowline.GetAttribute(ImplSchemaConstants.AttributeOverrideMAOPModel), flowlineTable),
                                     PredicateOperator.NOT_EQUAL_TO,
                                     (IOperand)StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, ImplInfraCommsHelper.GetExtentName(sourceModel), 0));
                            // Only SingletonConstraintValue is read here; SetConstraintValues is
                            // not consulted for NOT_EQUAL_TO.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                                 ToImpl<MAOPModelSeabedImpl>(criteria.OverrideMAOPModel.SingletonConstraintValue).GetRootPart(EntityCreateOption.Dummy).GetInt(ImplSchemaConstants.AttributeModelId))));
                            return predicate;
                        }

                    case var op when op == PredicateOperator.IN:
                        {
                            // An IN test still uses a single INTEGER placeholder; the whole list
                            // of ids is later bound to that one index as one array value.
                            IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate((IOperand)StarfishQueryFactory.CreateAttributeOperand(flowline.GetAttribute(ImplSchemaConstants.AttributeOverrideMAOPModel), flowlineTable),
                                PredicateOperator.IN,
                                (IOperand)StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, ImplInfraCommsHelper.GetExtentName(sourceModel), 0));

                            // When a set is supplied it takes priority, and the singleton value is
                            // ignored even if it is also set.
                            if (criteria.OverrideMAOPModel.SetConstraintValues != null)
                            {
                                // The array is sized to the set's count, so an empty set produces
                                // a zero-length array that is still bound as one value.
                                Int32[] constraintValues = new Int32[criteria.OverrideMAOPModel.SetConstraintValues.Count];
                                for (int i = 0; i < criteria.OverrideMAOPModel.SetConstraintValues.Count; i++)
                                {
                                    // Each set member is mapped to its model id in list order; for
                                    // example, members with ids 4, 9 and 12 give the array {4, 9,
                                    // 12}.
                                    constraintValues[i] = ToImpl<MAOPModelSeabedImpl>(criteria.OverrideMAOPModel.SetConstraintValues[i]).GetRootPart(EntityCreateOption.Dummy).GetInt(ImplSchemaConstants.AttributeModelId);
                                }
                                // One binding holds the whole array, so parameterBindings grows by
                                // exactly one whatever the set size, and its index matches the
                                // placeholder made above.
                                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constraintValues)));
                            }
                            else
                            {
                                // Without a set, the singleton's model id is bound on its own, so
                                // the IN test is made against a single value.
                                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                                    ToImpl<MAOPModelSeabedImpl>(criteria.OverrideMAOPModel.SingletonConstraintValue).GetRootPart(EntityCreateOption.Dummy).GetInt(ImplSchemaConstants.AttributeModelId))));
                            }

                            // This branch has added exactly one binding, whichever path it took.
                            return predicate;
                        }

                    case var op when op == PredicateOperator.NOT_IN:
                        {
                            // Mirrors the IN branch with NOT_IN; the placeholder index is taken
                            // from the current binding count before anything is added.
                            IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate((IOperand)StarfishQueryFactory.CreateAttributeOperand(flowline.GetAttribute(ImplSchemaConstants.AttributeOverrideMAOPModel), flowlineTable),
                                PredicateOperator.NOT_IN,
                                (IOperand)StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, ImplInfraCommsHelper.GetExtentName(sourceModel), 0));

                            // As with IN, a non-null set wins over the singleton value.
                            if (criteria.OverrideMAOPModel.SetConstraintValues != null)
                            {
                                Int32[] constraintValues = new Int32[criteria.OverrideMAOPModel.SetConstraintValues.Count];
                                for (int i = 0; i < criteria.OverrideMAOPModel.SetConstraintValues.Count; i++)
                                {
                                    // Ids are read one member at a time through the same root-part
                                    // lookup that the singleton branches use.
                                    constraintValues[i] = ToImpl<MAOPModelSeabedImpl>(criteria.OverrideMAOPModel.SetConstraintValues[i]).GetRootPart(EntityCreateOption.Dummy).GetInt(ImplSchemaConstants.AttributeModelId);
                                }
                                // The array of excluded ids is bound as a single value at the
                                // placeholder's index.
                                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constraintValues)));
                            }
                            else
                            {
                                // The fallback binds one id, so NOT_IN then excludes just that
                                // model.
                                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                                    ToImpl<MAOPModelSeabedImpl>(criteria.OverrideMAOPModel.SingletonConstraintValue).GetRootPart(EntityCreateOption.Dummy).GetInt(ImplSchemaConstants.AttributeModelId))));
                            }

                            return predicate;
                        }
                }
                // Reached for any operator outside the six handled cases; no predicate is built
                // and no binding is added.
                return null;
            }

            /// <summary>
            /// Builds the same kinds of conditions as GetOverrideMAOPModel, but on the override TPA
            /// corrosion model attribute, reading criteria.OverrideTpaCorrosionModel and converting
            /// constraint values through TpaCorrosionModelSeabedImpl. The bindings follow the same
            /// rule: one appended value per placeholder, at the index taken from the list's count
            /// just before the append.
            /// </summary>
            protected IConditional GetOverrideTpaCorrosionModel(FlowlineAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var flowline = Model.GetEntity(ImplSchemaConstants.FlowlineEntity);
                var flowlineTable = GetSimpleTableReference(ImplSchemaConstants.FlowlineTable, flowline);

                IModel sourceModel = this.Model;

                // The operator comes only from OverrideTpaCorrosionModel, so the MAOP criteria
                // have no effect on this condition.
                switch (criteria.OverrideTpaCorrosionModel.Operator)
                {
                    case var op when op == PredicateOperator.IS_NULL:
                        // As in the MAOP method, the null checks bind nothing.
                        return StarfishQueryFactory.CreatePredicate((IOperand)StarfishQueryFactory.CreateAttributeOperand(flowline.GetAttribute(ImplSchemaConstants.AttributeOverrideTpaCorrosionModel), flowlineTable), PredicateOperator.IS_NULL);
                    case var op when op == PredicateOperator.IS_NOT_NULL:
                        return StarfishQueryFactory.CreatePredicate((IOperand)StarfishQueryFactory.CreateAttributeOperand(flowline.GetAttribute(ImplSchemaConstants.AttributeOverrideTpaCorrosionModel), flowlineTable), PredicateOperator.IS_NOT_NULL);
                    case var op when op == PredicateOperator.EQUAL_TO:
                        {
                            // The placeholder index equals the binding count before the Add on the
                            // next statement; for example, with 0 earlier bindings the placeholder
                            // uses index 0 and the value lands at index 0.
                            IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate((IOperand)StarfishQueryFactory.CreateAttributeOperand(flowline.GetAttribute(ImplSchemaConstants.AttributeOverrideTpaCorrosionModel), flowlineTable),
                                     PredicateOperator.EQUAL_TO,
                                     (IOperand)StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, ImplInfraCommsHelper.GetExtentName(sourceModel), 0));
                            // The compared value is the model id read from the root part of the
                            // singleton's TpaCorrosionModelSeabedImpl.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                                 ToImpl<TpaCorrosionModelSeabedImpl>(criteria.OverrideTpaCorrosionModel.SingletonConstraintValue).GetRootPart(EntityCreateOption.Dummy).GetInt(ImplSchemaConstants.AttributeModelId))));
                            return predicate;
                        }
                    case var op when op == PredicateOperator.NOT_EQUAL_TO:
                        {
                            // Identical in shape to EQUAL_TO, with the NOT_EQUAL_TO operator and
                            // one bound singleton id.
                            IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate((IOperand)StarfishQueryFactory.CreateAttributeOperand(flowline.GetAttribute(ImplSchemaConstants.AttributeOverrideTpaCorrosionModel), flowlineTable),
                                     PredicateOperator.NOT_EQUAL_TO,
                                     (IOperand)StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, ImplInfraCommsHelper.GetExtentName(sourceModel), 0));
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                                 ToImpl<TpaCorrosionModelSeabedImpl>(criteria.OverrideTpaCorrosionModel.SingletonConstraintValue).GetRootPart(EntityCreateOption.Dummy).GetInt(ImplSchemaConstants.AttributeModelId))));
                            return predicate;
                        }

                    case var op when op == PredicateOperator.IN:
                        {
                            // One placeholder stands for the whole IN list; the list itself is
                            // bound below as a single array value.
                            IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate((IOperand)StarfishQueryFactory.CreateAttributeOperand(flowline.GetAttribute(ImplSchemaConstants.AttributeOverrideTpaCorrosionModel), flowlineTable),
                                PredicateOperator.IN,
                                (IOperand)StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, ImplInfraCommsHelper.GetExtentName(sourceModel), 0));

                            // A non-null set takes priority over the singleton value.
                            if (criteria.OverrideTpaCorrosionModel.SetConstraintValues != null)
                            {
                                // The array length follows the set count, so an empty set binds an
                                // empty array.
                                Int32[] constraintValues = new Int32[criteria.OverrideTpaCorrosionModel.SetConstraintValues.Count];
                                for (int i = 0; i < criteria.OverrideTpaCorrosionModel.SetConstraintValues.Count; i++)
                                {
                                    // Each member is converted to its model id, keeping the set's
                                    // order in the array.
                                    constraintValues[i] = ToImpl<TpaCorrosionModelSeabedImpl>(criteria.OverrideTpaCorrosionModel.SetConstraintValues[i]).GetRootPart(EntityCreateOption.Dummy).GetInt(ImplSchemaConstants.AttributeModelId);
                                }
                                // Adding the array as one binding keeps the count in step with the
                                // single placeholder created above.
                                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constraintValues)));
                            }
                            else
                            {
                                // Without a set, the singleton's id alone is bound.
                                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                                    ToImpl<TpaCorrosionModelSeabedImpl>(criteria.OverrideTpaCorrosionModel.SingletonConstraintValue).GetRootPart(EntityCreateOption.Dummy).GetInt(ImplSchemaConstants.AttributeModelId))));
                            }

                            return predicate;
                        }

                    case var op when op == PredicateOperator.NOT_IN:
                        {
                            // The NOT_IN branch repeats the IN logic with the operator negated.
                            IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate((IOperand)StarfishQueryFactory.CreateAttributeOperand(flowline.GetAttribute(ImplSchemaConstants.AttributeOverrideTpaCorrosionModel), flowlineTable),
                                PredicateOperator.NOT_IN,
                                (IOperand)StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, ImplInfraCommsHelper.GetExtentName(sourceModel), 0));

                            // As in IN, the set wins when present.
                            if (criteria.OverrideTpaCorrosionModel.SetConstraintValues != null)
                            {
                                Int32[] constraintValues = new Int32[criteria.OverrideTpaCorrosionModel.SetConstraintValues.Count];
                                for (int i = 0; i < criteria.OverrideTpaCorrosionModel.SetConstraintValues.Count; i++)
                                {
                                    // The same per-member id extraction is used as in the IN
                                    // branch.
                                    constraintValues[i] = ToImpl<TpaCorrosionModelSeabedImpl>(criteria.OverrideTpaCorrosionModel.SetConstraintValues[i]).GetRootPart(EntityCreateOption.Dummy).GetInt(ImplSchemaConstants.AttributeModelId);
                                }
                                // The array of excluded ids is bound as one value.
                                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constraintValues)));
                            }
                            else
                            {
                                // The singleton fallback binds a single excluded id.
                                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                                    ToImpl<TpaCorrosionModelSeabedImpl>(criteria.OverrideTpaCorrosionModel.SingletonConstraintValue).GetRootPart(EntityCreateOption.Dummy).GetInt(ImplSchemaConstants.AttributeModelId))));
                            }

                            return predicate;
                        }
                }
                // Any operator without a case yields null, and parameterBindings is left as it
                // was.
                return null;
            }
        }
        #endregion
    }
}
