/*
 * Turns the two fluid-association filters of a well-head query criteria object into query
 * predicates on the WellHead entity's root table. Each method reads the operator set for one
 * association and builds a predicate on the matching foreign-key attribute,
 * AssociatedCompositionalFluidId or AssociatedMFLFluidId. The null checks bind nothing. Every
 * other handled operator creates a positional integer parameter whose index is the current count
 * of the shared bindings list, then appends exactly one bound value, so the index and the
 * binding's position stay in step. That is why predicates that share one list must each add their
 * binding before the next predicate is built.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class WellHeadSeabedImplAccessor : ImplAccessor<IImplWellHead>,
                                                      IAbstractEntityImplAccessor<IImplEquipment>,
                                                      IAbstractEntityImplAccessor<IImplNamedItem>,
                                                      IAbstractEntityImplAccessor<IImplModelItem>
    {
        internal partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Builds the filter for the compositional-fluid association from
            /// criteria.AssociatedCompositionalFluid, which must be non-null because its Operator
            /// is read at once. It adds at most one entry to parameterBindings. It returns null,
            /// binding nothing, when the operator is not one of the six handled here.
            /// </summary>
            protected IConditional GetAssociatedCompositionalFluid(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Every predicate below refers to the "Root" table reference of the WellHead
                // entity, so the caller's query must contain that reference for the attribute
                // operand to resolve.
                IEntityDefinition entity = Model.GetEntity("WellHead");
                ISimpleTableReference simpleTableReference = GetSimpleTableReference("Root", entity);
                IModel model = Model;
                // The null tests compare the foreign-key column directly and need no parameter, so
                // parameterBindings is left unchanged.
                if (criteria.AssociatedCompositionalFluid.Operator == PredicateOperator.IS_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("AssociatedCompositionalFluidId"), simpleTableReference), PredicateOperator.IS_NULL);
                }
                if (criteria.AssociatedCompositionalFluid.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("AssociatedCompositionalFluidId"), simpleTableReference), PredicateOperator.IS_NOT_NULL);
                }
                if (criteria.AssociatedCompositionalFluid.Operator == PredicateOperator.EQUAL_TO)
                {
                    // The parameter index is read from parameterBindings.Count before the Add on
                    // the next line. For example, if two bindings already exist, this parameter
                    // gets index 2 and the fluid id added next lands at position 2.
                    IConditional conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("AssociatedCompositionalFluidId"), simpleTableReference), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "ParameterName", 0));
                    // The fluid's id is read from its root part with DoNotCreate, so the part is
                    // only looked up and never created here. This is the same integer the
                    // foreign-key column is compared against.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CompositionalFluidSeabedImpl>(criteria.AssociatedCompositionalFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("Id"))));
                    return conditional;
                }
                if (criteria.AssociatedCompositionalFluid.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    // Same as EQUAL_TO with the operator inverted; one integer binding is added in
                    // the same order.
                    IConditional conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("AssociatedCompositionalFluidId"), simpleTableReference), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "ParameterName", 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CompositionalFluidSeabedImpl>(criteria.AssociatedCompositionalFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("Id"))));
                    return conditional;
                }
                if (criteria.AssociatedCompositionalFluid.Operator == PredicateOperator.IN)
                {
                    // IN uses a single parameter that carries the whole set of ids, not one
                    // parameter per member, so only one binding is added whatever the set size.
                    IConditional conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("AssociatedCompositionalFluidId"), simpleTableReference), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "ParameterName", 0));
                    // When no set is given, the singleton value is bound instead, so IN then
                    // behaves like a one-member set.
                    if (criteria.AssociatedCompositionalFluid.SetConstraintValues != null)
                    {
                        // The ids array keeps the order of SetConstraintValues. Three fluids give
                        // a three-int array bound as one value, and an empty set binds an empty
                        // array.
                        int[] ids = new int[criteria.AssociatedCompositionalFluid.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.AssociatedCompositionalFluid.SetConstraintValues.Count; ++i)
                        {
                            // Each set member is converted and read the same way as the singleton,
                            // through its root part's "Id" without creating the part.
                            ids[i] = ToImpl<CompositionalFluidSeabedImpl>(criteria.AssociatedCompositionalFluid.SetConstraintValues[i]).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("Id");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ids)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CompositionalFluidSeabedImpl>(criteria.AssociatedCompositionalFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("Id"))));
                    }
                    return conditional;
                }
                // NOT_IN follows the same path as IN, including the singleton fallback, with the
                // operator inverted.
                if (criteria.AssociatedCompositionalFluid.Operator == PredicateOperator.NOT_IN)
                {
                    IConditional conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("AssociatedCompositionalFluidId"), simpleTableReference), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "ParameterName", 0));
                    // The same null test on SetConstraintValues picks between an id array and the
                    // singleton id.
                    if (criteria.AssociatedCompositionalFluid.SetConstraintValues != null)
                    {
                        int[] ids = new int[criteria.AssociatedCompositionalFluid.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.AssociatedCompositionalFluid.SetConstraintValues.Count; ++i)
                        {
                            ids[i] = ToImpl<CompositionalFluidSeabedImpl>(criteria.AssociatedCompositionalFluid.SetConstraintValues[i]).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("Id");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ids)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CompositionalFluidSeabedImpl>(criteria.AssociatedCompositionalFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("Id"))));
                    }
                    return conditional;
                }
                // Any other operator reaches here with nothing bound, so a caller that combines
                // predicates has to expect null.
                return null;
            }

            /// <summary>
            /// Does the same for the MFL-fluid association, reading criteria.AssociatedMFLFluid,
            /// filtering on AssociatedMFLFluidId, and converting values through MFLFluidSeabedImpl
            /// before reading their "Id". It also returns null for operators it does not handle.
            /// </summary>
            protected IConditional GetAssociatedMFLFluid(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IEntityDefinition entity = Model.GetEntity("WellHead");
                ISimpleTableReference simpleTableReference = GetSimpleTableReference("Root", entity);
                IModel model = Model;
                // IS_NULL and IS_NOT_NULL add no binding, so the next parameter index built by any
                // later predicate is unchanged.
                if (criteria.AssociatedMFLFluid.Operator == PredicateOperator.IS_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("AssociatedMFLFluidId"), simpleTableReference), PredicateOperator.IS_NULL);
                }
                if (criteria.AssociatedMFLFluid.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("AssociatedMFLFluidId"), simpleTableReference), PredicateOperator.IS_NOT_NULL);
                }
                if (criteria.AssociatedMFLFluid.Operator == PredicateOperator.EQUAL_TO)
                {
                    // The index is again taken from the count before the Add that follows, keeping
                    // the parameter and its integer binding aligned.
                    IConditional conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("AssociatedMFLFluidId"), simpleTableReference), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "ParameterName", 0));
                    // The id comes from the MFL fluid's root part, looked up with DoNotCreate.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<MFLFluidSeabedImpl>(criteria.AssociatedMFLFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("Id"))));
                    return conditional;
                }
                if (criteria.AssociatedMFLFluid.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    IConditional conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("AssociatedMFLFluidId"), simpleTableReference), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "ParameterName", 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<MFLFluidSeabedImpl>(criteria.AssociatedMFLFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("Id"))));
                    return conditional;
                }
                if (criteria.AssociatedMFLFluid.Operator == PredicateOperator.IN)
                {
                    // A single parameter holds the full id set for IN.
                    IConditional conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("AssociatedMFLFluidId"), simpleTableReference), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "ParameterName", 0));
                    // A null set falls back to binding the singleton id.
                    if (criteria.AssociatedMFLFluid.SetConstraintValues != null)
                    {
                        // The array length equals the set count and ids are filled in set order;
                        // an empty set binds an empty array.
                        int[] ids = new int[criteria.AssociatedMFLFluid.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.AssociatedMFLFluid.SetConstraintValues.Count; ++i)
                        {
                            ids[i] = ToImpl<MFLFluidSeabedImpl>(criteria.AssociatedMFLFluid.SetConstraintValues[i]).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("Id");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ids)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<MFLFluidSeabedImpl>(criteria.AssociatedMFLFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("Id"))));
                    }
                    return conditional;
                }
                if (criteria.AssociatedMFLFluid.Operator == PredicateOperator.NOT_IN)
                {
                    // NOT_IN mirrors IN with the operator inverted.
                    IConditional conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("AssociatedMFLFluidId"), simpleTableReference), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "ParameterName", 0));
                    if (criteria.AssociatedMFLFluid.SetConstraintValues != null)
                    {
                        int[] ids = new int[criteria.AssociatedMFLFluid.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.AssociatedMFLFluid.SetConstraintValues.Count; ++i)
                        {
                            ids[i] = ToImpl<MFLFluidSeabedImpl>(criteria.AssociatedMFLFluid.SetConstraintValues[i]).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("Id");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ids)));
                    }
                    else
                    {
                        // The singleton fallback binds one integer where the set path would bind
                        // an array.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<MFLFluidSeabedImpl>(criteria.AssociatedMFLFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("Id"))));
                    }
                    return conditional;
                }
                // Operators outside the six handled here yield null and leave parameterBindings
                // untouched.
                return null;
            }
        }
    }
}
