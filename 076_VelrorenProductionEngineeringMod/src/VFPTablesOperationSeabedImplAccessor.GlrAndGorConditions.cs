/*
 * Turns the GLR or GOR condition held by a VFP tables operation query criteria object into one
 * predicate over a column of the aliased criteria table. Each method works in three steps. It
 * resolves the condition entity and its table reference. It then chooses a branch from the
 * condition's operator and appends any comparison values to the caller's parameterBindings list.
 * Both methods share that list: each parameter placeholder takes the list's current count as its
 * index, so the values end up in the same order as the placeholders. Only null tests, equality,
 * inequality and set membership are handled, and any other operator yields null.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq.Expressions;
    using System.Diagnostics.CodeAnalysis;
    
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using SystemToolkit = Velroren.Production.Engineering.Model.Infrastructure.Toolkit;

    /// <summary>
    /// <b>VFPTablesOperationSeabedImplAccessor</b> is the implementation accessor for IImplVFPTablesOperation mapped to the Seabed data store.
    /// </summary>
    public partial class VFPTablesOperationSeabedImplAccessor: ImplAccessor<IImplVFPTablesOperation>, IAbstractEntityImplAccessor<IImplSingleBranchOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// The query processor for Seabed implementation.
        /// </summary>
        internal new partial class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Builds the GLR filter on the condition-variable surrogate key column and appends at
            /// most one value to parameterBindings. criteria.GLRCondition must not be null, because
            /// its Operator is read before any check. An operator outside the six tested leaves the
            /// list untouched and returns null.
            /// </summary>
            protected IConditional GetGLRCondition(VFPTablesOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
             {
                // This entity definition supplies both the table alias and the attribute that
                // every branch below compares.
                IEntityDefinition entity = Model.GetEntity(Constants.VFPTABLESOPERATIONGLRCONDITIONENTITYNAME);
                // Every predicate in this method is anchored to this one reference, so all
                // branches filter the same aliased criteria table.
                ISimpleTableReference selectedTableReference = GetSimpleTableReference(Constants.CRITERIATABLENAME, entity);
                IModel model = Model;
                
                // Null tests need no comparison value, so this branch and the next build a unary
                // predicate and leave parameterBindings unchanged.
                if (criteria.GLRCondition.Operator == PredicateOperator.IS_NULL)
                {
                    IConditional predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(Constants.CONDITIONVARIABLESURROGATEKEY), selectedTableReference),
                                                                                          PredicateOperator.IS_NULL);
                    return predicate;
            
                }
                // Mirrors the IS_NULL branch with the test negated; no value is bound.
                if (criteria.GLRCondition.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    IConditional predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(Constants.CONDITIONVARIABLESURROGATEKEY), selectedTableReference),
                                                                                          PredicateOperator.IS_NOT_NULL);
                    return predicate;
            
                }
                // The placeholder index is read from parameterBindings.Count before the value is
                // added, which keeps the placeholder and its value aligned. For example, with two
                // bindings already present, the predicate refers to parameter 2 and the Add below
                // fills element 2.
                if (criteria.GLRCondition.Operator == PredicateOperator.EQUAL_TO)
                {
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(
                               StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(Constants.CONDITIONVARIABLESURROGATEKEY), selectedTableReference), PredicateOperator.EQUAL_TO,
                               StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, Constants.CONDITIONVARIABLESURROGATEKEYPARAM, 0));
                    // The bound value is the integer surrogate key read from the root part of the
                    // sensitivity variable implementation behind SingletonConstraintValue, which
                    // matches the INTEGER type declared on the placeholder.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SensitivityVariableSeabedImpl>(criteria.GLRCondition.SingletonConstraintValue).GetRootPart(EntityCreateOption.Open).GetInt(Constants.SENSITIVITYVARIABLESURROGATEKEY))));
                    return predicate;
            
                }
                // Same as EQUAL_TO with the comparison negated; exactly one integer value is
                // bound.
                if (criteria.GLRCondition.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(
                               StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(Constants.CONDITIONVARIABLESURROGATEKEY), selectedTableReference), PredicateOperator.NOT_EQUAL_TO,
                               StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, Constants.CONDITIONVARIABLESURROGATEKEYPARAM, 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SensitivityVariableSeabedImpl>(criteria.GLRCondition.SingletonConstraintValue).GetRootPart(EntityCreateOption.Open).GetInt(Constants.SENSITIVITYVARIABLESURROGATEKEY))));
                    return predicate;
            
                }
                // For IN, one placeholder carries the whole set, so the binding count grows by
                // exactly one whether a set or a single variable is supplied.
                if (criteria.GLRCondition.Operator == PredicateOperator.IN)
                {
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(Constants.CONDITIONVARIABLESURROGATEKEY), selectedTableReference),
                        PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, Constants.CONDITIONVARIABLESURROGATEKEYPARAM, 0));
                    // A null set falls back to the singleton value, so IN with only
                    // SingletonConstraintValue behaves like a one-element set.
                    if (criteria.GLRCondition.SetConstraintValues != null) {
                        // The array keeps the order of SetConstraintValues. For three variables
                        // with keys 4, 9 and 12, the bound value is {4, 9, 12}. An empty set
                        // produces a zero-length array rather than falling back to the singleton.
                        var paramValues = new int[criteria.GLRCondition.SetConstraintValues.Count];
                        for(var i = 0; i < criteria.GLRCondition.SetConstraintValues.Count; i++) {
                            // Each element is resolved the same way as the singleton case, through
                            // the root part's sensitivity-variable surrogate key.
                            paramValues[i] = ToImpl<SensitivityVariableSeabedImpl>(criteria.GLRCondition.SetConstraintValues[i]).GetRootPart(EntityCreateOption.Open).GetInt(Constants.SENSITIVITYVARIABLESURROGATEKEY);
                        }
                        // The whole array is wrapped as one data value, so it occupies the single
                        // position reserved by the placeholder above.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(paramValues)));
                    } else {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SensitivityVariableSeabedImpl>(criteria.GLRCondition.SingletonConstraintValue).GetRootPart(EntityCreateOption.Open).GetInt(Constants.SENSITIVITYVARIABLESURROGATEKEY))));
                    }
                    return predicate;
            
                }
                // NOT_IN mirrors IN: it binds either the set as one int array or the singleton
                // key, always as one entry.
                if (criteria.GLRCondition.Operator == PredicateOperator.NOT_IN)
                {
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(Constants.CONDITIONVARIABLESURROGATEKEY), selectedTableReference),
                        PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, Constants.CONDITIONVARIABLESURROGATEKEYPARAM, 0));
                    // As with IN, only a null set falls back to SingletonConstraintValue; an empty
                    // set is still bound as an empty array.
                    if (criteria.GLRCondition.SetConstraintValues != null) {
                        var paramValues = new int[criteria.GLRCondition.SetConstraintValues.Count];
                        for(var i = 0; i < criteria.GLRCondition.SetConstraintValues.Count; i++) {
                            paramValues[i] = ToImpl<SensitivityVariableSeabedImpl>(criteria.GLRCondition.SetConstraintValues[i]).GetRootPart(EntityCreateOption.Open).GetInt(Constants.SENSITIVITYVARIABLESURROGATEKEY);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(paramValues)));
                    } else {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SensitivityVariableSeabedImpl>(criteria.GLRCondition.SingletonConstraintValue).GetRootPart(EntityCreateOption.Open).GetInt(Constants.SENSITIVITYVARIABLESURROGATEKEY))));
                    }
                    return predicate;
            
                }
                 
                // Reached only for operators without a branch here; no predicate is built and
                // parameterBindings is left as it was.
                return null;
            }
            /// <summary>
            /// Builds the GOR filter with the same operator branches as GetGLRCondition, but
            /// compares the condition-result surrogate key column. criteria.GORCondition must not
            /// be null, and unhandled operators return null.
            /// </summary>
            protected IConditional GetGORCondition(VFPTablesOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
             {
                // The entity is looked up with the same constant as in GetGLRCondition, so both
                // filters are anchored to the same criteria table alias.
                IEntityDefinition entity = Model.GetEntity(Constants.VFPTABLESOPERATIONGLRCONDITIONENTITYNAME);
                ISimpleTableReference selectedTableReference = GetSimpleTableReference(Constants.CRITERIATABLENAME, entity);
                IModel model = Model;
                
                // Null tests on the condition-result key bind no parameter, so this branch and the
                // next leave the shared list untouched.
                if (criteria.GORCondition.Operator == PredicateOperator.IS_NULL)
                {
                    IConditional predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(Constants.CONDITIONRESULTSURROGATEKEY), selectedTableReference),
                                                                                          PredicateOperator.IS_NULL);
                    return predicate;
            
                }
                if (criteria.GORCondition.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    IConditional predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(Constants.CONDITIONRESULTSURROGATEKEY), selectedTableReference),
                                                                                          PredicateOperator.IS_NOT_NULL);
                    return predicate;
            
                }
                // Placeholder positions again come from parameterBindings.Count. If
                // GetGLRCondition ran first on the same list and bound one value, this predicate
                // uses index 1.
                if (criteria.GORCondition.Operator == PredicateOperator.EQUAL_TO)
                {
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(
                               StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(Constants.CONDITIONRESULTSURROGATEKEY), selectedTableReference), PredicateOperator.EQUAL_TO,
                               StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, Constants.CONDITIONVARIABLESURROGATEKEYPARAM, 0));
                    // The singleton is resolved to its integer surrogate key exactly as in the GLR
                    // branches, then appended at the index the placeholder just reserved.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SensitivityVariableSeabedImpl>(criteria.GORCondition.SingletonConstraintValue).GetRootPart(EntityCreateOption.Open).GetInt(Constants.SENSITIVITYVARIABLESURROGATEKEY))));
                    return predicate;
            
                }
                // Negated form of the EQUAL_TO branch; it adds one value to the list.
                if (criteria.GORCondition.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(
                               StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(Constants.CONDITIONRESULTSURROGATEKEY), selectedTableReference), PredicateOperator.NOT_EQUAL_TO,
                               StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, Constants.CONDITIONVARIABLESURROGATEKEYPARAM, 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SensitivityVariableSeabedImpl>(criteria.GORCondition.SingletonConstraintValue).GetRootPart(EntityCreateOption.Open).GetInt(Constants.SENSITIVITYVARIABLESURROGATEKEY))));
                    return predicate;
            
                }
                // Set membership works as in GetGLRCondition: one placeholder, one bound value
                // holding either an int array or a single key.
                if (criteria.GORCondition.Operator == PredicateOperator.IN)
                {
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(Constants.CONDITIONRESULTSURROGATEKEY), selectedTableReference),
                        PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, Constants.CONDITIONVARIABLESURROGATEKEYPARAM, 0));
                    // A null set falls back to SingletonConstraintValue; a non-null set, even an
                    // empty one, is converted element by element.
                    if (criteria.GORCondition.SetConstraintValues != null) {
                        var paramValues = new int[criteria.GORCondition.SetConstraintValues.Count];
                        for(var i = 0; i < criteria.GORCondition.SetConstraintValues.Count; i++) {
                            // Elements keep their list order in the array, each resolved through
                            // its sensitivity variable root part.
                            paramValues[i] = ToImpl<SensitivityVariableSeabedImpl>(criteria.GORCondition.SetConstraintValues[i]).GetRootPart(EntityCreateOption.Open).GetInt(Constants.SENSITIVITYVARIABLESURROGATEKEY);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(paramValues)));
                    } else {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SensitivityVariableSeabedImpl>(criteria.GORCondition.SingletonConstraintValue).GetRootPart(EntityCreateOption.Open).GetInt(Constants.SENSITIVITYVARIABLESURROGATEKEY))));
                    }
                    return predicate;
            
                }
                // NOT_IN mirrors the IN branch, including the fallback to the singleton value when
                // no set is supplied.
                if (criteria.GORCondition.Operator == PredicateOperator.NOT_IN)
                {
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(Constants.CONDITIONRESULTSURROGATEKEY), selectedTableReference),
                        PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, Constants.CONDITIONVARIABLESURROGATEKEYPARAM, 0));
                    if (criteria.GORCondition.SetConstraintValues != null) {
                        var paramValues = new int[criteria.GORCondition.SetConstraintValues.Count];
                        for(var i = 0; i < criteria.GORCondition.SetConstraintValues.Count; i++) {
                            paramValues[i] = ToImpl<SensitivityVariableSeabedImpl>(criteria.GORCondition.SetConstraintValues[i]).GetRootPart(EntityCreateOption.Open).GetInt(Constants.SENSITIVITYVARIABLESURROGATEKEY);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(paramValues)));
                    } else {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SensitivityVariableSeabedImpl>(criteria.GORCondition.SingletonConstraintValue).GetRootPart(EntityCreateOption.Open).GetInt(Constants.SENSITIVITYVARIABLESURROGATEKEY))));
                    }
                    return predicate;
            
                }
                 
                // No GOR predicate is built for other operators, and no binding is added.
                return null;
            }
        }
    }
}
