/*
 * Builds WHERE-clause predicates over the CompositionalFluidSeabedTable for four
 * CompositionalFluid attributes: EmulsionData, IronIon, LiquidViscosityCalc and MagnesiumIon. Each
 * method reads the operator from the matching criterion, builds a predicate on that attribute's
 * column, and appends any bound value to the caller's parameterBindings list. A parameter
 * operand's index is taken from parameterBindings.Count just before its value is appended, so the
 * two stay aligned and the order in which these methods are called fixes each value's parameter
 * position. Each method returns null when the operator is one it does not handle, and then adds no
 * binding.
 */
using System.Collections;
using System.Collections.Generic;

using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>CompositionalFluidSeabedImplAccessor</b> is the implementation accessor for IImplCompositionalFluid mapped to the Seabed data store.
    /// </summary>
    public partial class CompositionalFluidSeabedImplAccessor : ImplAccessor<IImplCompositionalFluid>, IAbstractEntityImplAccessor<IImplFluid>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// Builds the complex portion of a WHERE clause based on search criteria.
        /// </summary>
        internal partial class QueryProcessor : FluidSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Get the query expression for the EmulsionData attribute.
            /// This method searches for CompositionalFluid instances that satisfy search criteria on EmulsionData attribute.
            /// </summary>
            /// <param name="criteria">The search criteria.</param>
            /// <param name="parameterBindings">The list of parameter bindings associated with the query.</param>
            /// <returns>A query predicate/condition for the given attribute constraint.</returns>
            protected IConditional GetEmulsionData(CompositionalFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Resolves the seabed entity definition and its table reference once, because
                // every branch below builds its attribute operand from this pair.
                IEntityDefinition entity = Model.GetEntity(@"CompositionalFluid.Seabed.Entity.CompositionalFluidSeabed");
                ISimpleTableReference tableReference = GetSimpleTableReference(@"CompositionalFluidSeabedTable", entity);

                IModel model = this.Model;


                // The null tests build a unary predicate with no parameter operand, so
                // parameterBindings is left unchanged and the next parameter index stays the same.
                if (criteria.EmulsionData.Operator == PredicateOperator.IS_NULL)
                {
                    IConditional predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(@"EmulsionData"), tableReference),
                                                                  PredicateOperator.IS_NULL);
                    
                        
                    return predicate;
                }

                // Same shape as the IS_NULL branch; only the operator differs and no binding is
                // added.
                if (criteria.EmulsionData.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    IConditional predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(@"EmulsionData"), tableReference),
                                                                  PredicateOperator.IS_NOT_NULL);
                    
                        
                    return predicate;
                }

                // The parameter operand takes parameterBindings.Count as its index before the
                // value is added. For example, with two earlier bindings the operand gets index 2
                // and the Id appended below lands at position 2.
                if (criteria.EmulsionData.Operator == PredicateOperator.EQUAL_TO)
                {
                    // Both results of the conditional are "EmulsionData", so this branch compares
                    // the same column as the NOT_EQUAL_TO branch. The operand is INTEGER and named
                    // Id because the column is matched against the referenced collection's Id, not
                    // against the object.
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(!@"EmulsionData".Equals(@"Id")? @"EmulsionData": @"EmulsionData"), tableReference),
                                                                                   PredicateOperator.EQUAL_TO,
                                                                                   StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"Id", 0));

                    // Converts the single constraint value to EmulsionCollectionSeabedImpl and
                    // reads the integer Id from its root part. That Id, not the object, becomes
                    // the bound value.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<EmulsionCollectionSeabedImpl>(criteria.EmulsionData.SingletonConstraintValue).GetRootPart(EntityCreateOption.ONLY_IF_DIRTY).GetInt(@"Id"))));
                    
                    return predicate;
                }

                // Mirrors EQUAL_TO with the negated operator, binding the same single Id at index
                // parameterBindings.Count.
                if (criteria.EmulsionData.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(@"EmulsionData"), tableReference),
                                                                                   PredicateOperator.NOT_EQUAL_TO,
                                                                                   StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"Id", 0));

                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<EmulsionCollectionSeabedImpl>(criteria.EmulsionData.SingletonConstraintValue).GetRootPart(EntityCreateOption.ONLY_IF_DIRTY).GetInt(@"Id"))));
                    
                    return predicate;
                }

                // IN uses one parameter operand whatever the number of values. The whole set of
                // Ids is bound to that single index as one array value.
                if (criteria.EmulsionData.Operator == PredicateOperator.IN)
                {
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(@"EmulsionData"), tableReference),
                                                                                   PredicateOperator.IN,
                                                                                   StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"Id", 0));

                    
                    // When a set is supplied, it is cast to IList<EmulsionCollection>, which
                    // throws InvalidCastException for any other collection type. Each member's Id
                    // is then copied into an int array in the same order. An empty set yields a
                    // zero-length array, and it is still bound as one value.
                    if (criteria.EmulsionData.SetConstraintValues != null)
                    {
                        int[] valueArray = new int[criteria.EmulsionData.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.EmulsionData.SetConstraintValues.Count; i++)
                        {
                            valueArray[i] = ToImpl<EmulsionCollectionSeabedImpl>(((IList<EmulsionCollection>)criteria.EmulsionData.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.ONLY_IF_DIRTY).GetInt(@"Id");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(valueArray)));
                    }
                    else
                    {
                        // With no set, IN falls back to the single constraint value and binds just
                        // its Id, so the operand still has exactly one matching binding.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<EmulsionCollectionSeabedImpl>(criteria.EmulsionData.SingletonConstraintValue).GetRootPart(EntityCreateOption.ONLY_IF_DIRTY).GetInt(@"Id"))));
                    }

                    return predicate;
                }

                // NOT_IN follows the IN path step for step. A supplied set binds one Id array, and
                // otherwise the single value's Id is bound.
                if (criteria.EmulsionData.Operator == PredicateOperator.NOT_IN)
                {
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(@"EmulsionData"), tableReference),
                                                                                   PredicateOperator.NOT_IN,
                                                                                   StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"Id", 0));

                    
                    if (criteria.EmulsionData.SetConstraintValues != null)
                    {
                        int[] valueArray = new int[criteria.EmulsionData.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.EmulsionData.SetConstraintValues.Count; i++)
                        {
                            valueArray[i] = ToImpl<EmulsionCollectionSeabedImpl>(((IList<EmulsionCollection>)criteria.EmulsionData.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.ONLY_IF_DIRTY).GetInt(@"Id");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(valueArray)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<EmulsionCollectionSeabedImpl>(criteria.EmulsionData.SingletonConstraintValue).GetRootPart(EntityCreateOption.ONLY_IF_DIRTY).GetInt(@"Id"))));
                    }

                    return predicate;
                }


                // Any operator not tested above, such as BETWEEN, reaches this line, so the result
                // is null and parameterBindings is untouched.
                return null;
            }

            /// <summary>
            /// Get the query expression for the IronIon attribute.
            /// This method searches for CompositionalFluid instances that satisfy search criteria on IronIon attribute.
            /// </summary>
            /// <param name="criteria">The search criteria.</param>
            /// <param name="parameterBindings">The list of parameter bindings associated with the query.</param>
            /// <returns>A query predicate/condition for the given attribute constraint.</returns>
            protected IConditional GetIronIon(CompositionalFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Starts as null and stays null when no branch runs, which is what the final
                // return hands back.
                IConditional predicate = null;

                // Unlike GetEmulsionData, this keeps no separate entity variable. The attribute is
                // resolved below through tableReference.QueryEntity.
                ISimpleTableReference tableReference = GetSimpleTableReference(@"CompositionalFluidSeabedTable", Model.GetEntity(@"CompositionalFluid.Seabed.Entity.CompositionalFluidSeabed"));

                // Both null tests share one CreatePredicate call that passes the criterion's
                // operator straight through, so neither adds a binding.
                if (criteria.IronIon.Operator == PredicateOperator.IS_NULL || criteria.IronIon.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(@"IronIon"), tableReference),
                                                                   criteria.IronIon.Operator);
                    
                    
                    return predicate;
                }

                // Every remaining operator except BETWEEN and NOT_BETWEEN, such as EQUAL_TO or IN,
                // is passed through unchanged as a binary predicate against one DOUBLE parameter
                // named IronIon.
                if (criteria.IronIon.Operator != PredicateOperator.BETWEEN && criteria.IronIon.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(@"IronIon"), tableReference),
                                                                                   criteria.IronIon.Operator,
                                                                                   StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, @"IronIon"));

                    // A supplied set is cast directly to double[] and bound as a single array
                    // value. The cast throws InvalidCastException if the set is any other type,
                    // and the singleton value is bound as-is.
                    if (criteria.IronIon.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.IronIon.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.IronIon.SingletonConstraintValue)));

                    }

                    
                    return predicate;
                }

                // Only BETWEEN and NOT_BETWEEN get here, and the predicate is still null.
                return predicate;
            }

            /// <summary>
            /// Get the query expression for the LiquidViscosityCalc attribute.
            /// This method searches for CompositionalFluid instances that satisfy search criteria on LiquidViscosityCalc attribute.
            /// </summary>
            /// <param name="criteria">The search criteria.</param>
            /// <param name="parameterBindings">The list of parameter bindings associated with the query.</param>
            /// <returns>A query predicate/condition for the given attribute constraint.</returns>
            protected IConditional GetLiquidViscosityCalc(CompositionalFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;

                // Resolves the same seabed table reference; the LiquidViscosityCalc column is
                // looked up through its QueryEntity.
                ISimpleTableReference tableReference = GetSimpleTableReference(@"CompositionalFluidSeabedTable", Model.GetEntity(@"CompositionalFluid.Seabed.Entity.CompositionalFluidSeabed"));

                // Null and not-null tests pass the operator straight through and bind nothing.
                if (criteria.LiquidViscosityCalc.Operator == PredicateOperator.IS_NULL || criteria.LiquidViscosityCalc.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(@"LiquidViscosityCalc"), tableReference),
                                                                   criteria.LiquidViscosityCalc.Operator);
                    
                    
                    return predicate;
                }

                // The parameter is NVARCHAR, so EmulsionViscosityMethod values are bound as
                // strings rather than as enum values.
                if (criteria.LiquidViscosityCalc.Operator != PredicateOperator.BETWEEN && criteria.LiquidViscosityCalc.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(@"LiquidViscosityCalc"), tableReference),
                                                                                   criteria.LiquidViscosityCalc.Operator,
                                                                                   StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"LiquidViscosityCalc"));

                    if (criteria.LiquidViscosityCalc.SetConstraintValues != null)
                    {
                        string[] valueArray = new string[criteria.LiquidViscosityCalc.SetConstraintValues.Count];
                        // The set must be exactly a List<EmulsionViscosityMethod>, or this cast
                        // throws. Its count sizes the string array, so an empty set binds a
                        // zero-length array.
                        List<EmulsionViscosityMethod> list = (List<EmulsionViscosityMethod>)criteria.LiquidViscosityCalc.SetConstraintValues;
                        for (int i = 0; i < criteria.LiquidViscosityCalc.SetConstraintValues.Count; i++)
                        {
                           // Each enum value goes through
                           // CompositionalFluidSeabedImpl.ConvertToString, keeping the array in
                           // the same order as the list.
                           valueArray[i] = CompositionalFluidSeabedImpl.ConvertToString(list[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(valueArray)));
                    }
                    else
                    {
                        // The singleton goes through the same ConvertToString call as the set
                        // path. A value therefore compares the same way whether it is given alone
                        // or inside a set.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(CompositionalFluidSeabedImpl.ConvertToString(criteria.LiquidViscosityCalc.SingletonConstraintValue))));

                    }

                    
                    return predicate;
                }

                // Reached only for BETWEEN and NOT_BETWEEN; returns null and adds no binding.
                return predicate;
            }

            /// <summary>
            /// Get the query expression for the MagnesiumIon attribute.
            /// This method searches for CompositionalFluid instances that satisfy search criteria on MagnesiumIon attribute.
            /// </summary>
            /// <param name="criteria">The search criteria.</param>
            /// <param name="parameterBindings">The list of parameter bindings associated with the query.</param>
            /// <returns>A query predicate/condition for the given attribute constraint.</returns>
            protected IConditional GetMagnesiumIon(CompositionalFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;

                // Same table reference as the other methods; MagnesiumIon is resolved through
                // tableReference.QueryEntity.
                ISimpleTableReference tableReference = GetSimpleTableReference(@"CompositionalFluidSeabedTable", Model.GetEntity(@"CompositionalFluid.Seabed.Entity.CompositionalFluidSeabed"));

                // Follows GetIronIon. The null tests pass the operator through and leave
                // parameterBindings unchanged.
                if (criteria.MagnesiumIon.Operator == PredicateOperator.IS_NULL || criteria.MagnesiumIon.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(@"MagnesiumIon"), tableReference),
                                                                   criteria.MagnesiumIon.Operator);
                    
                    
                    return predicate;
                }

                if (criteria.MagnesiumIon.Operator != PredicateOperator.BETWEEN && criteria.MagnesiumIon.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Binary predicate against one DOUBLE parameter named MagnesiumIon, indexed at
                    // the binding count before the value below is appended.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(@"MagnesiumIon"), tableReference),
                                                                                   criteria.MagnesiumIon.Operator,
                                                                                   StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, @"MagnesiumIon"));

                    // A set is cast to double[], which throws InvalidCastException for other
                    // types, and is bound as one array value. Otherwise the singleton is bound
                    // directly.
                    if (criteria.MagnesiumIon.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.MagnesiumIon.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MagnesiumIon.SingletonConstraintValue)));

                    }

                    
                    return predicate;
                }

                // BETWEEN and NOT_BETWEEN fall through to here with a null predicate and no new
                // binding.
                return predicate;
            }

        }
    }
}
