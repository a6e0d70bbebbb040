/*
 * Translates boundary-pair query criteria into conditions on the VELROREN_BOUNDARY table of the
 * ENGINEERING entity, one method per criterion. Each method reads the operator of its criterion
 * and picks a branch that builds a conditional with StarfishQueryFactory. Where a value must be
 * bound, the method creates a parameter operand indexed by the current parameterBindings.Count and
 * then appends the value, so the caller's shared list grows in the same order that placeholders
 * appear. Unhandled operators leave the method returning null, which means no condition is
 * produced for that criterion.
 */
namespace  Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;


    /// <summary>
    ///   <b>BoundaryPairSeabedImplAccessor</b> is the implementation accessor for IImplBoundaryPair mapped to the Seabed data store.
    /// </summary>
    public partial class BoundaryPairSeabedImplAccessor : ImplAccessor<IImplBoundaryPair>
    {
        /// <summary>
        ///   <b>QueryProcessor</b> extends <see cref="NamedItemSeabedImplAccessor.QueryProcessor" />
        ///   with BoundaryPair specific query logic.
        /// </summary>
        internal partial class QueryProcessor : NamedItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Builds the BoundaryNode condition. The null tests look at both START_NODE and
            /// END_NODE, but every value comparison looks only at END_NODE, matched against the
            /// NODE_ID of the named item given as the constraint.
            /// </summary>
            protected IConditional GetBoundaryNode(BoundaryPairAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // The entity and table reference are looked up again on every call and are shared
                // by all the branches below.
                IEntityDefinition entityDefinition = this.Model.GetEntity(@"ENGINEERING");
                ISimpleTableReference tableReference = this.GetSimpleTableReference(@"VELROREN_BOUNDARY", entityDefinition);

                // IS_NULL is joined with OR, so a row matches when either end has no node; a row
                // with START_NODE set and END_NODE null still counts as null.
                if (criteria.BoundaryNode.Operator == PredicateOperator.IS_NULL)
                {
                    return
                        AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryConditional(
                            AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                                    entityDefinition.GetAttribute(@"START_NODE"), 
                                    tableReference), 
                                PredicateOperator.IS_NULL), 
                            LogicalOperator.OR, 
                            AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                                    entityDefinition.GetAttribute(@"END_NODE"), 
                                    tableReference), 
                                PredicateOperator.IS_NULL));
                }

                // IS_NOT_NULL is joined with AND, so it matches only rows where both ends are set;
                // it is the exact complement of the IS_NULL branch above.
                if (criteria.BoundaryNode.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return
                        AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryConditional(
                            AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                                    entityDefinition.GetAttribute(@"START_NODE"), 
                                    tableReference), 
                                PredicateOperator.IS_NOT_NULL), 
                            LogicalOperator.AND, 
                            AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                                    entityDefinition.GetAttribute(@"END_NODE"), 
                                    tableReference), 
                                PredicateOperator.IS_NOT_NULL));
                }

                // The placeholder index is read from parameterBindings.Count before the value is
                // added. For example, with two bindings already present the operand gets index 2
                // and the Add below puts the node id at position 2, keeping the two aligned.
                if (criteria.BoundaryNode.Operator == PredicateOperator.EQUAL_TO)
                {
                    IConditional condition =
                        AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                                entityDefinition.GetAttribute(@"END_NODE"), 
                                tableReference), 
                            PredicateOperator.EQUAL_TO, 
                            AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                                parameterBindings.Count, QueryDataTypes.INTEGER));
                    // The constraint value is converted to NamedItemSeabedImpl, and its NODE_ID is
                    // read from the root part opened read-only. The integer id, not the object, is
                    // what gets bound.
                    parameterBindings.Add(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                                this.ToImpl<NamedItemSeabedImpl>(criteria.BoundaryNode.SingletonConstraintValue)
                                .GetRootPart(EntityCreateOption.ReadOnly).GetInt(@"NODE_ID"))));
                    return condition;
                }

                // NOT_EQUAL_TO follows the same steps as EQUAL_TO and differs only in the
                // operator, so it also compares END_NODE alone.
                if (criteria.BoundaryNode.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    IConditional condition =
                        AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                                entityDefinition.GetAttribute(@"END_NODE"), 
                                tableReference), 
                            PredicateOperator.NOT_EQUAL_TO, 
                            AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                                parameterBindings.Count, QueryDataTypes.INTEGER));
                    parameterBindings.Add(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                                this.ToImpl<NamedItemSeabedImpl>(criteria.BoundaryNode.SingletonConstraintValue)
                                .GetRootPart(EntityCreateOption.ReadOnly).GetInt(@"NODE_ID"))));
                    return condition;
                }

                // The IN placeholder is typed INTEGER even when an array of ids is bound to it
                // below; a single id is also accepted.
                if (criteria.BoundaryNode.Operator == PredicateOperator.IN)
                {
                    IConditional condition =
                        AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                                entityDefinition.GetAttribute(@"END_NODE"), 
                                tableReference), 
                            PredicateOperator.IN, 
                            AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                                parameterBindings.Count, QueryDataTypes.INTEGER));

                    // When no set is supplied, the branch falls back to the singleton value, so IN
                    // behaves like equality on one node id.
                    if (criteria.BoundaryNode.SetConstraintValues != null)
                    {
                        // The array is sized to the set's count, so an empty set binds an empty
                        // int array rather than skipping the binding.
                        var endNodes = new int[criteria.BoundaryNode.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.BoundaryNode.SetConstraintValues.Count; i++)
                        {
                            // Each set member goes through the same NamedItemSeabedImpl conversion
                            // as the singleton case, keeping the ids in the order of the set.
                            endNodes[i] = 
                                this.ToImpl<NamedItemSeabedImpl>(criteria.BoundaryNode.SetConstraintValues[i])
                                .GetRootPart(EntityCreateOption.ReadOnly).GetInt(@"NODE_ID");
                        }

                        // Exactly one binding is added for the whole set, matching the single
                        // placeholder created above.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(endNodes)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                                    this.ToImpl<NamedItemSeabedImpl>(criteria.BoundaryNode.SingletonConstraintValue)
                                    .GetRootPart(EntityCreateOption.ReadOnly).GetInt(@"NODE_ID"))));
                    }

                    return condition;
                }

                // NOT_IN mirrors the IN branch step for step, with the same fallback from set to
                // singleton and the same single binding.
                if (criteria.BoundaryNode.Operator == PredicateOperator.NOT_IN)
                {
                    IConditional condition =
                        AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                                entityDefinition.GetAttribute(@"END_NODE"), 
                                tableReference), 
                            PredicateOperator.NOT_IN, 
                            AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                                parameterBindings.Count, QueryDataTypes.INTEGER));

                    if (criteria.BoundaryNode.SetConstraintValues != null)
                    {
                        var endNodes = new int[criteria.BoundaryNode.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.BoundaryNode.SetConstraintValues.Count; i++)
                        {
                            endNodes[i] = 
                                this.ToImpl<NamedItemSeabedImpl>(criteria.BoundaryNode.SetConstraintValues[i])
                                .GetRootPart(EntityCreateOption.ReadOnly).GetInt(@"NODE_ID");
                        }

                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(endNodes)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                                    this.ToImpl<NamedItemSeabedImpl>(criteria.BoundaryNode.SingletonConstraintValue)
                                    .GetRootPart(EntityCreateOption.ReadOnly).GetInt(@"NODE_ID"))));
                    }

                    return condition;
                }

                // Any operator not tested above ends here, for example BETWEEN or NOT_BETWEEN, and
                // yields null with no binding added.
                return null;
            }


            /// <summary>
            /// Builds the CasingHeadPressure condition on column PCIN_OFFSH, with values bound as
            /// DOUBLE. Unlike GetBoundaryNode, the attribute is read through
            /// tableReference.QueryEntity.
            /// </summary>
            protected IConditional GetCasingHeadPressure(BoundaryPairAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                ISimpleTableReference tableReference = this.GetSimpleTableReference(@"VELROREN_BOUNDARY", this.Model.GetEntity(@"ENGINEERING"));


                // The null tests pass the caller's operator straight to the predicate and bind
                // nothing, so parameterBindings is left unchanged.
                if (criteria.CasingHeadPressure.Operator == PredicateOperator.IS_NULL ||
                    criteria.CasingHeadPressure.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition =
                        AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                                tableReference.QueryEntity.GetAttribute(@"PCIN_OFFSH"), 
                                tableReference), 
                            criteria.CasingHeadPressure.Operator);
                    return condition;
                }

                // Every operator except BETWEEN and NOT_BETWEEN, such as EQUAL_TO, IN or a
                // comparison, uses the same binary predicate with the operator passed through
                // unchanged.
                if (criteria.CasingHeadPressure.Operator != PredicateOperator.BETWEEN &&
                    criteria.CasingHeadPressure.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    condition =
                        AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                                tableReference.QueryEntity.GetAttribute(@"PCIN_OFFSH"), 
                                tableReference), 
                            criteria.CasingHeadPressure.Operator, 
                            AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                                parameterBindings.Count, QueryDataTypes.DOUBLE));

                    // A non-null set is cast directly to Double[], so at run time it must already
                    // be that array type or the cast throws InvalidCastException. One binding
                    // holds the whole array.
                    if (criteria.CasingHeadPressure.SetConstraintValues != null)
                    {
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                                    (Double[])criteria.CasingHeadPressure.SetConstraintValues)));
                    }
                    else
                    {
                        // With no set, the single value is bound as is under the one placeholder
                        // created above.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                                    criteria.CasingHeadPressure.SingletonConstraintValue)));
                    }

                    return condition;
                }

                // BETWEEN and NOT_BETWEEN reach this line with condition still null, so a range on
                // this criterion produces no condition and no binding.
                return condition;
            }


            /// <summary>
            /// Builds the CompletionName condition on column END_NID, with values bound as
            /// NVARCHAR. It is the only method here that offers a case-insensitive match.
            /// </summary>
            protected IConditional GetCompletionName(BoundaryPairAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                ISimpleTableReference tableReference = this.GetSimpleTableReference(@"VELROREN_BOUNDARY", this.Model.GetEntity(@"ENGINEERING"));


                // As with pressure, the null tests forward the operator unchanged and consume no
                // parameter slot.
                if (criteria.CompletionName.Operator == PredicateOperator.IS_NULL ||
                    criteria.CompletionName.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition =
                        AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                                tableReference.QueryEntity.GetAttribute(@"END_NID"), 
                                tableReference), 
                            criteria.CompletionName.Operator);
                    return condition;
                }

                if (criteria.CompletionName.Operator != PredicateOperator.BETWEEN &&
                    criteria.CompletionName.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Case-insensitive matching wraps the column in UPPER and uppercases the bound
                    // values. For example, "Well-a" compares as "WELL-A" on both sides and so
                    // matches a stored "well-A". String.ToUpper uses the current culture.
                    if (criteria.CompletionName.IsCaseInsensitive)
                    {
                        condition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateScalarFunctionOperand(
                                ScalarFunctionType.UPPER, 
                                AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                                    tableReference.QueryEntity.GetAttribute(@"END_NID"), 
                                    tableReference)), 
                            criteria.CompletionName.Operator, 
                            AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                                parameterBindings.Count, QueryDataTypes.NVARCHAR));

                        if (criteria.CompletionName.SetConstraintValues != null)
                        {
                            // The set is copied into a new array before uppercasing, so the
                            // strings in the criteria object are left as they were.
                            String[] caseInsensitiveValues = new String[criteria.CompletionName.SetConstraintValues.Count];
                            criteria.CompletionName.SetConstraintValues.CopyTo(caseInsensitiveValues, 0);
                            for (int i = 0; i < caseInsensitiveValues.Length; i++)
                            {
                                // A null element in the set would throw NullReferenceException
                                // here, because ToUpper is called on every element.
                                caseInsensitiveValues[i] = caseInsensitiveValues[i].ToUpper();
                            }

                            parameterBindings.Add(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(caseInsensitiveValues)));
                        }
                        else
                        {
                            // The singleton is uppercased before binding, so a null singleton in
                            // case-insensitive mode throws at this point.
                            parameterBindings.Add(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.CompletionName.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        // The case-sensitive path compares the raw column with no UPPER wrapper,
                        // so the result depends on the data store's own string comparison.
                        condition =
                            AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                                    tableReference.QueryEntity.GetAttribute(@"END_NID"), 
                                    tableReference), 
                                criteria.CompletionName.Operator, 
                                AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                                    parameterBindings.Count, QueryDataTypes.NVARCHAR));

                        if (criteria.CompletionName.SetConstraintValues != null)
                        {
                            // The set is cast directly to String[], so it must already be that
                            // array type or the cast throws; unlike the branch above, no copy is
                            // made.
                            parameterBindings.Add(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                                        (String[])criteria.CompletionName.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                    AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.CompletionName.SingletonConstraintValue)));
                        }
                    }

                    return condition;
                }

                // BETWEEN and NOT_BETWEEN fall through here as null, the same as for casing head
                // pressure.
                return condition;
            }


            /// <summary>
            /// Overrides the base hook by returning ms_ConcreteSubtypeNames as it is; no copy is
            /// made here.
            /// </summary>
            override protected String[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }
        }
    }
}
