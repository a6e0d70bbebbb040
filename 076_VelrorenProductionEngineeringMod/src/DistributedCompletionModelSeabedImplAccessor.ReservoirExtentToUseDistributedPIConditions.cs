/*
 * Builds query conditions on columns of the TCompletion table, one method per criterion of a
 * distributed completion model query: reservoir extent, thickness, X and Y dimensions, skin and
 * the distributed PI flag. Each method resolves the table reference and then branches on the
 * criterion's operator. IS_NULL and IS_NOT_NULL produce a predicate with no parameter, and the
 * other operators outside the between pair produce a binary predicate against a positional
 * parameter. The caller's parameterBindings list is shared across all calls. Each binary predicate
 * takes the list's current count as its parameter index and then appends exactly one value. The
 * five numeric columns bind doubles, and the flag is converted to integers before it is bound.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System;
using System.Collections.Generic;
using MIP=Velroren.Production.Engineering.Model.Infrastructure.Toolkit;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>DistributedCompletionModelSeabedImplAccessor</b> is the implementation accessor for 
    /// IImplDistributedCompletionModel mapped to the Seabed data store.
    /// </summary>
   public partial class DistributedCompletionModelSeabedImplAccessor: Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplAccessor<IImplDistributedCompletionModel>, IAbstractEntityImplAccessor<IImplCompletionModel>, IAbstractEntityImplAccessor<IImplModelItem>
   {       
        
        internal partial class QueryProcessor : Velroren.Production.Engineering.Model.StandardDomain.CompletionModelSeabedImplAccessor.QueryProcessor
        {
            //property access-methods
            protected IConditional GetReservoirExtent(DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {

                IConditional predicate = null;

                // Every method here resolves this same TCompletion reference through the
                // CompletionModel entity, so all six criteria filter columns of one table
                // reference; only the attribute name and parameter type differ between them.
                ISimpleTableReference tableReference = GetSimpleTableReference(@"TCompletion", Model.GetEntity("CompletionModel"));

                //Null operator
                if (((PredicateOperator)criteria.ReservoirExtent.Operator == PredicateOperator.IS_NULL) || ((PredicateOperator)criteria.ReservoirExtent.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    // A null test only checks whether Extent holds a value, so no parameter
                    // operand is created and parameterBindings is left unchanged; returning here
                    // keeps the number of bindings equal to the number of parameter operands in
                    // the query.
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Extent"), tableReference), criteria.ReservoirExtent.Operator);
                    return predicate;
                }
                
                //between operator
                if (((PredicateOperator)criteria.ReservoirExtent.Operator == PredicateOperator.BETWEEN) || ((PredicateOperator)criteria.ReservoirExtent.Operator == PredicateOperator.NOT_BETWEEN))
                {
                    return predicate;
                }

                //Unary and binary 
                { 
                    // The parameter index is read from parameterBindings.Count before the value is
                    // appended below, so it names the slot about to be filled; for example, with
                    // two bindings already present the operand gets index 2 and the value added
                    // next lands at position 2. Appending before building the operand would shift
                    // the index by one and mismatch every later parameter.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Extent"), tableReference), 
                                                                      criteria.ReservoirExtent.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "paramProperty"));

                    // When the criterion carries a list of constraint values, the whole list is
                    // cast to double[] and bound as a single value in the one slot; otherwise the
                    // singleton value fills it. Either branch appends exactly one binding,
                    // matching the single operand created above.
                    if (criteria.ReservoirExtent.SetConstraintValues != null)
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.ReservoirExtent.SetConstraintValues)));
                    else                            
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ReservoirExtent.SingletonConstraintValue)));

                    return predicate;
                }
            }

            /// <summary>
            /// Builds the condition on the Thickness column with the same operator split as
            /// GetReservoirExtent: a parameterless null test, or a binary predicate whose DOUBLE
            /// parameter takes the next free binding index.
            /// </summary>
            protected IConditional GetReservoirThickness(DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {

                IConditional predicate = null;

                ISimpleTableReference tableReference = GetSimpleTableReference(@"TCompletion", Model.GetEntity("CompletionModel"));

                //Null operator
                if (((PredicateOperator)criteria.ReservoirThickness.Operator == PredicateOperator.IS_NULL) || ((PredicateOperator)criteria.ReservoirThickness.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    // The null-test branch for Thickness adds nothing to parameterBindings, so the
                    // next parameterised criterion reuses the current count as its index.
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Thickness"), tableReference), criteria.ReservoirThickness.Operator);
                    return predicate;
                }
                
                //between operator
                if (((PredicateOperator)criteria.ReservoirThickness.Operator == PredicateOperator.BETWEEN) || ((PredicateOperator)criteria.ReservoirThickness.Operator == PredicateOperator.NOT_BETWEEN))
                {
                    return predicate;
                }

                //Unary and binary 
                { 
                    // The index depends on what earlier calls appended; for example, if
                    // GetReservoirExtent ran first on an empty list it used index 0 and added one
                    // binding, so this Thickness operand gets index 1.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Thickness"), tableReference), 
                                                                      criteria.ReservoirThickness.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "paramProperty"));

                    // A set of values is bound as one double array and a single value as one
                    // double, keeping one binding per operand either way.
                    if (criteria.ReservoirThickness.SetConstraintValues != null)
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.ReservoirThickness.SetConstraintValues)));
                    else                            
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ReservoirThickness.SingletonConstraintValue)));

                    return predicate;
                }
            }

            /// <summary>
            /// Builds the condition on the XDim column, following the same null-test or
            /// binary-predicate split and the same count-then-append binding order as the other
            /// numeric criteria.
            /// </summary>
            protected IConditional GetReservoirXDim(DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {

                IConditional predicate = null;

                ISimpleTableReference tableReference = GetSimpleTableReference(@"TCompletion", Model.GetEntity("CompletionModel"));

                //Null operator
                if (((PredicateOperator)criteria.ReservoirXDim.Operator == PredicateOperator.IS_NULL) || ((PredicateOperator)criteria.ReservoirXDim.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    // Null tests on XDim need no bound value, so the binding list is returned
                    // untouched.
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("XDim"), tableReference), criteria.ReservoirXDim.Operator);
                    return predicate;
                }
                
                //between operator
                if (((PredicateOperator)criteria.ReservoirXDim.Operator == PredicateOperator.BETWEEN) || ((PredicateOperator)criteria.ReservoirXDim.Operator == PredicateOperator.NOT_BETWEEN))
                {
                    return predicate;
                }

                //Unary and binary 
                { 
                    // The index equals the count before this call's append, so it stays aligned
                    // with the value added on the next lines.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("XDim"), tableReference), 
                                                                      criteria.ReservoirXDim.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "paramProperty"));

                    // The list of values is cast to double[] to match the DOUBLE operand type;
                    // otherwise the singleton double is bound.
                    if (criteria.ReservoirXDim.SetConstraintValues != null)
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.ReservoirXDim.SetConstraintValues)));
                    else                            
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ReservoirXDim.SingletonConstraintValue)));

                    return predicate;
                }
            }

            /// <summary>
            /// Builds the condition on the YDim column in the same way as GetReservoirXDim, and
            /// differs only in the criterion it reads and the attribute it targets.
            /// </summary>
            protected IConditional GetReservoirYDim(DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {

                IConditional predicate = null;

                ISimpleTableReference tableReference = GetSimpleTableReference(@"TCompletion", Model.GetEntity("CompletionModel"));

                //Null operator
                if (((PredicateOperator)criteria.ReservoirYDim.Operator == PredicateOperator.IS_NULL) || ((PredicateOperator)criteria.ReservoirYDim.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    // IS_NULL or IS_NOT_NULL on YDim returns a predicate with no parameter and
                    // leaves the binding list unchanged.
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("YDim"), tableReference), criteria.ReservoirYDim.Operator);
                    return predicate;
                }
                
                //between operator
                if (((PredicateOperator)criteria.ReservoirYDim.Operator == PredicateOperator.BETWEEN) || ((PredicateOperator)criteria.ReservoirYDim.Operator == PredicateOperator.NOT_BETWEEN))
                {
                    return predicate;
                }

                //Unary and binary 
                { 
                    // The DOUBLE parameter takes the next free binding index, which is read before
                    // the matching value is appended.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("YDim"), tableReference), 
                                                                      criteria.ReservoirYDim.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "paramProperty"));

                    // Exactly one binding is appended, either the double array of set values or
                    // the singleton value.
                    if (criteria.ReservoirYDim.SetConstraintValues != null)
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.ReservoirYDim.SetConstraintValues)));
                    else                            
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ReservoirYDim.SingletonConstraintValue)));

                    return predicate;
                }
            }

            /// <summary>
            /// The SpecifiedSkin criterion is matched against the attribute named Skin, not
            /// SpecifiedSkin, so a rename on either side has to be reflected in this method.
            /// </summary>
            protected IConditional GetSpecifiedSkin(DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {

                IConditional predicate = null;

                ISimpleTableReference tableReference = GetSimpleTableReference(@"TCompletion", Model.GetEntity("CompletionModel"));

                //Null operator
                if (((PredicateOperator)criteria.SpecifiedSkin.Operator == PredicateOperator.IS_NULL) || ((PredicateOperator)criteria.SpecifiedSkin.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    // Testing Skin for null or not null creates no parameter operand and adds no
                    // binding.
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Skin"), tableReference), criteria.SpecifiedSkin.Operator);
                    return predicate;
                }
                
                //between operator
                if (((PredicateOperator)criteria.SpecifiedSkin.Operator == PredicateOperator.BETWEEN) || ((PredicateOperator)criteria.SpecifiedSkin.Operator == PredicateOperator.NOT_BETWEEN))
                {
                    return predicate;
                }

                //Unary and binary 
                { 
                    // Skin is compared as a DOUBLE parameter whose index is the binding count
                    // before the append below.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Skin"), tableReference), 
                                                                      criteria.SpecifiedSkin.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "paramProperty"));

                    // A list of skin values is bound as one double array and a single value as one
                    // double, so one slot is used either way.
                    if (criteria.SpecifiedSkin.SetConstraintValues != null)
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.SpecifiedSkin.SetConstraintValues)));
                    else                            
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.SpecifiedSkin.SingletonConstraintValue)));

                    return predicate;
                }
            }

            /// <summary>
            /// Builds the condition on the UseDistributedPI column. Unlike the numeric criteria,
            /// its parameter is typed INTEGER, and each boolean constraint value passes through
            /// ConvertToInt32Internal before it is bound.
            /// </summary>
            protected IConditional GetUseDistributedPI(DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {

                IConditional predicate = null;

                ISimpleTableReference tableReference = GetSimpleTableReference(@"TCompletion", Model.GetEntity("CompletionModel"));

                //Null operator
                if (((PredicateOperator)criteria.UseDistributedPI.Operator == PredicateOperator.IS_NULL) || ((PredicateOperator)criteria.UseDistributedPI.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    // A null test on UseDistributedPI needs no value, so no conversion happens and
                    // no binding is added.
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("UseDistributedPI"), tableReference), criteria.UseDistributedPI.Operator);
                    return predicate;
                }
                
                //between operator
                if (((PredicateOperator)criteria.UseDistributedPI.Operator == PredicateOperator.BETWEEN) || ((PredicateOperator)criteria.UseDistributedPI.Operator == PredicateOperator.NOT_BETWEEN))
                {
                    return predicate;
                }

                //Unary and binary 
                { 
                    // The operand is typed INTEGER rather than DOUBLE, so the bound values must be
                    // the converted Int32 values and not the raw booleans.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("UseDistributedPI"), tableReference), criteria.UseDistributedPI.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "paramProperty"));
                    if (criteria.UseDistributedPI.SetConstraintValues != null)
                    {
                        // The integer array is sized to the set's count so that each boolean
                        // constraint value gets exactly one converted slot.
                        Int32[] localVar= new Int32[criteria.UseDistributedPI.SetConstraintValues.Count];
                        // The set is read as a List<bool> for indexed access; the loop below walks
                        // it in order, so position i of localVar holds the converted form of
                        // position i of the criterion's set.
                        List<bool> localVarTemp = (List<bool>)criteria.UseDistributedPI.SetConstraintValues;
                        for (int counter = 0; counter < criteria.UseDistributedPI.SetConstraintValues.Count; counter++)
                        {
                            // Each flag is converted by ConvertToInt32Internal on
                            // DistributedCompletionModelSeabedImpl, so the integer form used here
                            // is whatever that converter produces.
                            localVar[counter] = DistributedCompletionModelSeabedImpl.ConvertToInt32Internal(localVarTemp[counter]);
                        }
                        // The whole converted array is bound as one value, filling the single slot
                        // whose index was taken before this append.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(localVar)));
                    }
                    else                            
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(DistributedCompletionModelSeabedImpl.ConvertToInt32Internal(criteria.UseDistributedPI.SingletonConstraintValue))));

                    // Whether the branch above bound a set or a singleton, exactly one binding has
                    // been appended by this point, matching the one INTEGER operand in the
                    // predicate.
                    return predicate;
                }
            }


        }
    }
}
