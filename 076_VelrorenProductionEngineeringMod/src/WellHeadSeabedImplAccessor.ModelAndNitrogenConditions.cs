/*
 * Builds where-clause conditions for well-head queries from two criteria, the pipe model and the
 * nitrogen correction type, and tests both against columns of a simple-pipe table reference. Each
 * method reads the criterion's operator and creates an attribute operand on that table. Null tests
 * stand alone; every other supported operator becomes a binary predicate whose right side is a
 * parameter operand indexed at the current count of parameterBindings, and the matching value is
 * then appended so that index points at it. Model values are bound as integer model object IDs
 * taken from each model's root part, and correction types are bound as strings. Unsupported
 * operators return null and add no binding.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Tracing;
using JetBrains.Annotations;
using Velroren.Production.Common.Radix;
using Velroren.Production.Common.Radix.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain 
{
    /// <summary>
    /// <b>WellHeadSeabedImplAccessor</b> is the implementation accessor for 
    /// <see cref="IImplWellHead"/> mapped to the 
    /// Seabed data store.
    /// </summary>
    public partial class WellHeadSeabedImplAccessor : ImplAccessor<IImplWellHead>
    {
        #region Inner Classes

        /// <summary>
        /// The structured query processor for the <see cref="WellHeadSeabedImplAccessor"/> class.
        /// </summary>
        internal new partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor 
        {
            #region Conditions

            /// <summary>
            /// Function to generate the conditional expression to be used in the where clause of the query.
            /// </summary>        
            /// <param name="criteria">The criteria to use when generating the conditional expression</param>
            /// <param name="parameterBindings">The value operands that should be added to the query as parameters</param>
            /// <returns>The conditional expression for the given criteria</returns>            
            protected IConditional GetModel(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // The pipe model attribute is taken from the simple-pipe entity and referenced
                // through the table reference built here, so every branch below compares the same
                // column of the same table reference.
                var simplePipeEntity = Model.GetEntity(SymbolsILP.SIMPLE_PIPE);
                var simplePipeTable = GetSimpleTableReference(Symbols.SIMPLE_PIPE, simplePipeEntity);

                var pipeModelAttribute = simplePipeEntity.GetAttribute(Symbols.PIPE_MODEL_ID);
                // IS_NULL and IS_NOT_NULL need no operand, so these two branches return without
                // touching parameterBindings.
                if (criteria.Model.Operator == PredicateOperator.IS_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(pipeModelAttribute, simplePipeTable),
                        PredicateOperator.IS_NULL);
                }
                if (criteria.Model.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(pipeModelAttribute, simplePipeTable),
                        PredicateOperator.IS_NOT_NULL);
                }
                if (criteria.Model.Operator == PredicateOperator.EQUAL_TO)
                {
                    // The parameter index is parameterBindings.Count read before the Add below.
                    // For example, with two bindings already present this predicate refers to
                    // parameter 2, and the value added next lands at index 2, so creation must
                    // come before the Add.
                    IConditional pred = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(pipeModelAttribute, simplePipeTable),
                        PredicateOperator.EQUAL_TO,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, Symbols.MODEL_OBJECT_ID, 0));

                    // The constraint model is mapped to its Seabed impl, and the integer
                    // MODEL_OBJECT_ID from its root part is bound rather than the model object
                    // itself.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ModelSeabedImpl>(criteria.Model.SingletonConstraintValue).GetRootPart().GetInt(SymbolsILP.MODEL_OBJECT_ID))));

                    return pred;
                }
                else if (criteria.Model.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    IConditional pred = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(pipeModelAttribute, simplePipeTable),
                        PredicateOperator.NOT_EQUAL_TO,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, Symbols.MODEL_OBJECT_ID, 0));

                    // NOT_EQUAL_TO binds the same single model ID as EQUAL_TO and differs only in
                    // the operator.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ModelSeabedImpl>(criteria.Model.SingletonConstraintValue).GetRootPart().GetInt(SymbolsILP.MODEL_OBJECT_ID))));

                    return pred;
                }
                else if (criteria.Model.Operator == PredicateOperator.IN)
                {
                    IConditional pred = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(pipeModelAttribute, simplePipeTable),
                        PredicateOperator.IN,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, Symbols.MODEL_OBJECT_ID, 0));

                    // When a set is supplied, each model is converted in list order to its ID, and
                    // all IDs are bound together as one int array value behind the single
                    // parameter. An empty set yields a zero-length array.
                    if (criteria.Model.SetConstraintValues != null)
                    {
                        int[] modelVals = new int[criteria.Model.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.Model.SetConstraintValues.Count; i++)
                        {
                            modelVals[i] = ToImpl<ModelSeabedImpl>(criteria.Model.SetConstraintValues[i]).GetRootPart().GetInt(SymbolsILP.MODEL_OBJECT_ID);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(modelVals)));
                    }
                    else
                    {
                        // Without a set, IN falls back to the single constraint value and binds it
                        // as a scalar integer under the same parameter.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ModelSeabedImpl>(criteria.Model.SingletonConstraintValue).GetRootPart().GetInt(SymbolsILP.MODEL_OBJECT_ID))));
                    }

                    return pred;
                }
                else if (criteria.Model.Operator == PredicateOperator.NOT_IN)
                {
                    // NOT_IN follows the IN branch step for step, with only the operator negated.
                    IConditional pred = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(pipeModelAttribute, simplePipeTable),
                        PredicateOperator.NOT_IN,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, Symbols.MODEL_OBJECT_ID, 0));

                    if (criteria.Model.SetConstraintValues != null)
                    {
                        int[] modelVals = new int[criteria.Model.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.Model.SetConstraintValues.Count; i++)
                        {
                            modelVals[i] = ToImpl<ModelSeabedImpl>(criteria.Model.SetConstraintValues[i]).GetRootPart().GetInt(SymbolsILP.MODEL_OBJECT_ID);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(modelVals)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ModelSeabedImpl>(criteria.Model.SingletonConstraintValue).GetRootPart().GetInt(SymbolsILP.MODEL_OBJECT_ID))));
                    }

                    return pred;
                }

                // Any other operator yields null rather than a predicate, and parameterBindings is
                // left unchanged.
                return null;
            }

            /// <summary>
            /// Function to generate the conditional expression to be used in the where clause of the query.
            /// </summary>        
            /// <param name="criteria">The criteria to use when generating the conditional expression</param>
            /// <param name="parameterBindings">The value operands that should be added to the query as parameters</param>
            /// <returns>The conditional expression for the given criteria</returns>            
            protected IConditional GetNitrogenCorrectionType(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional pred = null;

                // The correction type is compared against the FLUID_ID attribute of this table
                // reference's query entity.
                ISimpleTableReference isolatedPipeTable = GetSimpleTableReference(Symbols.SIMPLE_PIPE,
                    Model.GetEntity(SymbolsILP.SIMPLE_PIPE));
                
                if (criteria.NitrogenCorrectionType.Operator == PredicateOperator.IS_NULL ||
                    criteria.NitrogenCorrectionType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // Both null tests pass the criterion's own operator straight through and need
                    // no parameter, so nothing is bound.
                    pred =
                        StarfishQueryFactory.CreatePredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                isolatedPipeTable.QueryEntity.GetAttribute(Symbols.FLUID_ID),
                                isolatedPipeTable),
                            criteria.NitrogenCorrectionType.Operator);
                }
                else if (criteria.NitrogenCorrectionType.Operator == PredicateOperator.BETWEEN ||
                         criteria.NitrogenCorrectionType.Operator == PredicateOperator.NOT_BETWEEN)
                {
                    // Range operators are not handled here. Returning early gives null and keeps
                    // parameterBindings unchanged.
                    return null;
                }
                else
                {
                    // Every remaining operator uses one NVARCHAR parameter at the current bindings
                    // count, and its value is appended in the branch below.
                    pred =
                        StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                isolatedPipeTable.QueryEntity.GetAttribute(Symbols.FLUID_ID), isolatedPipeTable),
                            criteria.NitrogenCorrectionType.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR,
                                Symbols.VALUE));
                    if (criteria.NitrogenCorrectionType.SetConstraintValues != null)
                    {

                        string[] strValues = new string[criteria.NitrogenCorrectionType.SetConstraintValues.Count];
                        // The set is cast to a concrete List of NitrogenTemperatureCorrectionType,
                        // so the set must be that list type or the cast throws
                        // InvalidCastException.
                        List<NitrogenTemperatureCorrectionType> types = (List<NitrogenTemperatureCorrectionType>)criteria.NitrogenCorrectionType.SetConstraintValues;
                        for (int i = 0; i < criteria.NitrogenCorrectionType.SetConstraintValues.Count; i++)
                        {
                            // Each enum value is turned into its stored string through
                            // WellHeadSeabedImpl.ConvertToString, in the set's order, so position
                            // i of the bound array matches entry i of the set.
                            strValues[i] = WellHeadSeabedImpl.ConvertToString(types[i]);
                        }
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(strValues)));
                    }
                    else
                    {
                        // With no set, the single constraint value is cast to the enum, converted
                        // to its string, and bound as a scalar.
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(
                                    WellHeadSeabedImpl.ConvertToString((NitrogenTemperatureCorrectionType)criteria.NitrogenCorrectionType.
                                        SingletonConstraintValue))));
                    }
                }

                // Only the null-test branch and the binary branch reach this line, and both have
                // assigned pred, so a non-null predicate is returned.
                return pred;
            }
            #endregion
        }
        #endregion
    }
}
