/*
 * Builds the query filter for a well head's OverrideDeWaardCorrosionModel criterion, as a
 * predicate on the overridedewaardcorrosionmodel column of the invcons0 table. The single method
 * branches on the criterion's operator. The null checks produce a predicate with no parameter. The
 * comparison and set operators create a parameter operand and then append the matching bound value
 * to the caller's parameterBindings list, so each parameter's index matches that value's position
 * in the list. Bound values are the integer internal ids read from the root part of each
 * DeWaardCorrosionModel implementation, and an unhandled operator returns null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class WellHeadSeabedImplAccessor : ImplAccessor< IImplWellHead >, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {

        #region Inner Classes
        /// <summary>
        /// QueryProcessor for the WellHead accessor class in a Seabed data store. 
        /// **The difficult part here is handling all the possibilities of querying subclasses.
        /// The post generation should fill in all the possibilities by introspection**
        /// </summary>
        internal new partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
        {
            #region GetOverrideDeWaardCorrosionModel
            /// <summary>
            /// builds model condition for singleton constraint of type DeWaardCorrosionModel that does not support direct query
            /// </summary>
            /// <param name="criteria">constraint criteria</param>
            /// <param name="parameterBindings">list of parameter bindings</param>
            /// <returns>conditional filter for singleton constraint OverrideDeWaardCorrosionModel</returns>
            protected IConditional GetOverrideDeWaardCorrosionModel(WellHeadAccessor.QueryCriteria criteria, System.Collections.Generic.IList<IValueOperand> parameterBindings)
            {
                IEntityDefinition invCons0Entity= Model.GetEntity(@"InvCons0"); // Model.GetEntity<T>() is not generated for 'InvCons0' because it is generated Toolkit class
                // Every predicate below refers to the column through this one table reference, so
                // every condition built here points at the same invcons0 alias.
                ISimpleTableReference invCons0TableRef = this.GetSimpleTableReference(@"invcons0", invCons0Entity);
                IModel model = Model;

                // optimize IS_NULL,IS_NOT_NULL for null value,
                if (criteria.OverrideDeWaardCorrosionModel.Operator == PredicateOperator.IS_NULL)
                {
                    // IS_NULL builds a unary predicate with no parameter operand, so
                    // parameterBindings is left unchanged.
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(invCons0Entity.GetAttribute(@"overridedewaardcorrosionmodel"), invCons0TableRef), PredicateOperator.IS_NULL);
                }
                // IS_NOT_NULL mirrors the IS_NULL branch and also adds no binding.
                if (criteria.OverrideDeWaardCorrosionModel.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(invCons0Entity.GetAttribute(@"overridedewaardcorrosionmodel"), invCons0TableRef), PredicateOperator.IS_NOT_NULL);
                }
                // The parameter index is read from parameterBindings.Count before the value is
                // added, so it equals the position the value will take. For example, with two
                // bindings already in the list, the operand gets index 2 and the id added next
                // becomes element 2.
                if (criteria.OverrideDeWaardCorrosionModel.Operator == PredicateOperator.EQUAL_TO)
                {
                    IConditional invCons0OverrideDeWaardCorrosionModelBinaryPredicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(invCons0Entity.GetAttribute(@"overridedewaardcorrosionmodel"), invCons0TableRef), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,QueryDataTypes.INTEGER, @"OvDeWardCorrosionM", 0));
                    // The singleton constraint value is converted to its Seabed implementation,
                    // and its integer internal id is bound. The column is therefore compared
                    // against ids as INTEGER data rather than against the model object itself.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<DeWaardCorrosionModelSeabedImpl>(criteria.OverrideDeWaardCorrosionModel.SingletonConstraintValue).GetRootPart().GetInt(@"dewaardcorrosionmodelinternalid"))));
                    return invCons0OverrideDeWaardCorrosionModelBinaryPredicate;
                }
                // Same as the EQUAL_TO branch with only the operator changed; the parameter is
                // still indexed before its value is appended.
                if (criteria.OverrideDeWaardCorrosionModel.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    IConditional invCons0OverrideDeWaardCorrosionModelBinaryPredicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(invCons0Entity.GetAttribute(@"overridedewaardcorrosionmodel"), invCons0TableRef), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,QueryDataTypes.INTEGER, @"OvDeWardCorrosionM", 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<DeWaardCorrosionModelSeabedImpl>(criteria.OverrideDeWaardCorrosionModel.SingletonConstraintValue).GetRootPart().GetInt(@"dewaardcorrosionmodelinternalid"))));
                    return invCons0OverrideDeWaardCorrosionModelBinaryPredicate;
                }
                // For IN, a single parameter operand stands for the whole set, so exactly one
                // binding is appended whichever path below is taken.
                if (criteria.OverrideDeWaardCorrosionModel.Operator == PredicateOperator.IN)
                {
                    IConditional invCons0OverrideDeWaardCorrosionModelBinaryPredicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(invCons0Entity.GetAttribute(@"overridedewaardcorrosionmodel"), invCons0TableRef), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,QueryDataTypes.INTEGER, @"OvDeWardCorrosionM", 0));
                    // When a set is supplied, each member's internal id is copied into an int
                    // array in the same order. For example, models with ids 4, 9 and 12 become {4,
                    // 9, 12}, bound as one value. An empty set produces an empty array.
                    if(criteria.OverrideDeWaardCorrosionModel.SetConstraintValues != null)
                    {
                        int[] array = new int[criteria.OverrideDeWaardCorrosionModel.SetConstraintValues.Count];
                        for (int i = 0;  i < criteria.OverrideDeWaardCorrosionModel.SetConstraintValues.Count; i++)
                        {
                            array[i] = ToImpl<DeWaardCorrosionModelSeabedImpl>(criteria.OverrideDeWaardCorrosionModel.SetConstraintValues[i]).GetRootPart().GetInt(@"dewaardcorrosionmodelinternalid");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(array)));
                    }
                    else
                    {
                        // With no set supplied, the singleton value's id is bound instead, as a
                        // single int rather than an array.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<DeWaardCorrosionModelSeabedImpl>(criteria.OverrideDeWaardCorrosionModel.SingletonConstraintValue).GetRootPart().GetInt(@"dewaardcorrosionmodelinternalid"))));
                    }
                    return invCons0OverrideDeWaardCorrosionModelBinaryPredicate;
                }
                else if(criteria.OverrideDeWaardCorrosionModel.Operator == PredicateOperator.NOT_IN)
                {
                    // NOT_IN repeats the IN logic with the negated operator: one parameter, then
                    // either an id array from the set or the singleton id.
                    IConditional invCons0OverrideDeWaardCorrosionModelBinaryPredicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(invCons0Entity.GetAttribute(@"overridedewaardcorrosionmodel"), invCons0TableRef), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,QueryDataTypes.INTEGER, @"OvDeWardCorrosionM", 0));
                    if(criteria.OverrideDeWaardCorrosionModel.SetConstraintValues != null)
                    {
                        int[] array = new int[criteria.OverrideDeWaardCorrosionModel.SetConstraintValues.Count];
                        for (int i = 0;  i < criteria.OverrideDeWaardCorrosionModel.SetConstraintValues.Count; i++)
                        {
                            // Every set member must convert to a DeWaardCorrosionModelSeabedImpl
                            // and have a root part carrying the internal id attribute, because the
                            // id is read from it directly.
                            array[i] = ToImpl<DeWaardCorrosionModelSeabedImpl>(criteria.OverrideDeWaardCorrosionModel.SetConstraintValues[i]).GetRootPart().GetInt(@"dewaardcorrosionmodelinternalid");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(array)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<DeWaardCorrosionModelSeabedImpl>(criteria.OverrideDeWaardCorrosionModel.SingletonConstraintValue).GetRootPart().GetInt(@"dewaardcorrosionmodelinternalid"))));
                    }
                    return invCons0OverrideDeWaardCorrosionModelBinaryPredicate;
                }
                // Any other operator gets no condition and adds no binding, so the caller receives
                // null and parameterBindings keeps its previous count.
                return null;
            }
            #endregion

        }
        #endregion
    }
}
