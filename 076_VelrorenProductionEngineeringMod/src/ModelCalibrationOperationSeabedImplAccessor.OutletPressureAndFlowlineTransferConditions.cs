/*
 * Translates two fields of a model calibration operation query criteria object into query
 * predicates over the C_MODEL_CAL_OPERATION table, for the enclosing QueryProcessor to combine
 * into a larger query. Each method reads the criteria's operator, builds a predicate against one
 * column and, when that predicate needs a value, appends the value to the shared parameterBindings
 * list. The parameter operand is numbered with the list's count taken just before the append, so
 * predicate parameters and bound values stay aligned by position across every call that shares the
 * list. Operators a method does not handle yield null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <BR><b>ModelCalibrationOperationSeabedImplAccessor</b> is the implementation accessor for IImplModelCalibrationOperation mapped
    /// to the Seabed data store.
    /// </BR>
    /// </summary>
    public partial class ModelCalibrationOperationSeabedImplAccessor : ImplAccessor<IImplModelCalibrationOperation>
    {
        internal partial class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Builds the predicate on the OUTLETPRESSURE column, binding at most one value and
            /// returning null when the operator is BETWEEN or NOT_BETWEEN.
            /// </summary>
            protected IConditional GetOutletPressure(ModelCalibrationOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional expression = null;
                // The table reference ties the attribute operand to the C_MODEL_CAL_OPERATION
                // table used in the query.
                ISimpleTableReference modelCalibrationOperationReference = GetSimpleTableReference("C_MODEL_CAL_OPERATION", Model.GetEntity("MODEL_CALIBRATION_OPERATION"));
                // Null checks compare the column with no operand, so nothing is added to
                // parameterBindings on this path.
                if (criteria.OutletPressure.Operator == PredicateOperator.IS_NULL || criteria.OutletPressure.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    expression = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(modelCalibrationOperationReference.QueryEntity.GetAttribute("OUTLETPRESSURE"), modelCalibrationOperationReference), criteria.OutletPressure.Operator);
                    return expression;
                }
                // Every remaining operator except the two range operators takes a single DOUBLE
                // parameter.
                if (criteria.OutletPressure.Operator != PredicateOperator.BETWEEN && criteria.OutletPressure.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter index is read before the value is added, so if
                    // parameterBindings already holds 2 values this predicate uses index 2 and the
                    // value below lands at position 2; adding first would shift the index by one.
                    expression = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(modelCalibrationOperationReference.QueryEntity.GetAttribute("OUTLETPRESSURE"), modelCalibrationOperationReference), criteria.OutletPressure.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, @"QUERY2_OUTLETPRESSURE_P0"));
                    // A set of values, as IN uses, is bound as one array operand and not as one
                    // parameter per element.
                    if (null != criteria.OutletPressure.SetConstraintValues)
                    {
                        // The set is cast to double[], so a set of any other element type fails
                        // here with an invalid cast.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.OutletPressure.SetConstraintValues)));
                    }
                    else
                    {
                        // With no set, the single constraint value is bound as a scalar double.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.OutletPressure.SingletonConstraintValue)));
                    }
                    return expression;
                }
                // Reached only for BETWEEN and NOT_BETWEEN, where expression is still null and no
                // binding has been added.
                return expression;
            }

            /// <summary>
            /// Builds the predicate for the override flowline transfer options criterion, which is
            /// stored in the MODE column as an integer index of a HeatTransferOptionsSeabedImpl
            /// value; only null checks, equality, inequality, IN and NOT_IN are handled.
            /// </summary>
            protected IConditional GetOverrideFlowlineTransferOptions(ModelCalibrationOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // The entity definition is fetched once and used both for the table reference and
                // for looking up the MODE attribute in each branch.
                IEntityDefinition modelCalibrationOperationEntity = Model.GetEntity("MODEL_CALIBRATION_OPERATION");
                ISimpleTableReference modelCalibrationOperationReference = GetSimpleTableReference("C_MODEL_CAL_OPERATION", modelCalibrationOperationEntity);
                IModel queryModel = Model;

                // Both null checks work on the column alone and bind no parameter.
                if (criteria.OverrideFlowlineTransferOptions.Operator == PredicateOperator.IS_NULL)
                {
                    return AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(modelCalibrationOperationEntity.GetAttribute("MODE"), modelCalibrationOperationReference), PredicateOperator.IS_NULL);
                }
                else if (criteria.OverrideFlowlineTransferOptions.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(modelCalibrationOperationEntity.GetAttribute("MODE"), modelCalibrationOperationReference), PredicateOperator.IS_NOT_NULL);
                }
                else if (criteria.OverrideFlowlineTransferOptions.Operator == PredicateOperator.EQUAL_TO)
                {
                    // The INTEGER parameter is numbered with the current binding count so that the
                    // index added on the next line sits at the matching position.
                    IConditional expression = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(modelCalibrationOperationEntity.GetAttribute("MODE"), modelCalibrationOperationReference), PredicateOperator.EQUAL_TO, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"QUERY2_OVERRIDEFLOWLINETRANSFEROPTIONS_P0", 0));
                    // Each option object is converted to its implementation type and its root
                    // part's _Index integer is what gets compared with MODE, not the object
                    // itself.
                    parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(ToImpl<HeatTransferOptionsSeabedImpl>(criteria.OverrideFlowlineTransferOptions.SingletonConstraintValue).GetRootPart().GetInt("_Index"))));
                    return expression;
                }
                else if (criteria.OverrideFlowlineTransferOptions.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    IConditional expression = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(modelCalibrationOperationEntity.GetAttribute("MODE"), modelCalibrationOperationReference), PredicateOperator.NOT_EQUAL_TO, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"QUERY2_OVERRIDEFLOWLINETRANSFEROPTIONS_P0", 0));
                    parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(ToImpl<HeatTransferOptionsSeabedImpl>(criteria.OverrideFlowlineTransferOptions.SingletonConstraintValue).GetRootPart().GetInt("_Index"))));
                    return expression;
                }
                else if (criteria.OverrideFlowlineTransferOptions.Operator == PredicateOperator.IN)
                {
                    // IN uses one INTEGER parameter whether one value or many are supplied.
                    IConditional expression = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(modelCalibrationOperationEntity.GetAttribute("MODE"), modelCalibrationOperationReference), PredicateOperator.IN, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"QUERY2_OVERRIDEFLOWLINETRANSFEROPTIONS_P0", 0));

                    // When a set is given, every option is turned into its _Index; for example,
                    // two options whose indexes are 1 and 3 bind the array {1, 3}.
                    if (null != criteria.OverrideFlowlineTransferOptions.SetConstraintValues)
                    {
                        // The array is sized from the set's Count, and the loop fills it in the
                        // set's own order.
                        int[] enumArray = new int[criteria.OverrideFlowlineTransferOptions.SetConstraintValues.Count];
                        for(int enumIndex = 0; enumIndex < criteria.OverrideFlowlineTransferOptions.SetConstraintValues.Count; enumIndex++)
                            enumArray[enumIndex] =  ToImpl<HeatTransferOptionsSeabedImpl>(criteria.OverrideFlowlineTransferOptions.SetConstraintValues[enumIndex]).GetRootPart().GetInt("_Index");
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(enumArray)));
                    }
                    else
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(ToImpl<HeatTransferOptionsSeabedImpl>(criteria.OverrideFlowlineTransferOptions.SingletonConstraintValue).GetRootPart().GetInt("_Index"))));
                    // Without a set, the single constraint option is bound as a scalar index, the
                    // same as in the EQUAL_TO branch.
                    return expression;
                }
                else if (criteria.OverrideFlowlineTransferOptions.Operator == PredicateOperator.NOT_IN)
                {
                    // NOT_IN follows the same binding rules as IN, with only the operator
                    // reversed.
                    IConditional expression = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(modelCalibrationOperationEntity.GetAttribute("MODE"), modelCalibrationOperationReference), PredicateOperator.NOT_IN, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"QUERY2_OVERRIDEFLOWLINETRANSFEROPTIONS_P0", 0));

                    // A given set is converted element by element to _Index values and bound as
                    // one array operand.
                    if (null != criteria.OverrideFlowlineTransferOptions.SetConstraintValues)
                    {
                        int[] enumArray = new int[criteria.OverrideFlowlineTransferOptions.SetConstraintValues.Count];
                        for(int enumIndex = 0; enumIndex < criteria.OverrideFlowlineTransferOptions.SetConstraintValues.Count; enumIndex++)
                            enumArray[enumIndex] =  ToImpl<HeatTransferOptionsSeabedImpl>(criteria.OverrideFlowlineTransferOptions.SetConstraintValues[enumIndex]).GetRootPart().GetInt("_Index");
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(enumArray)));
                    }
                    else
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(ToImpl<HeatTransferOptionsSeabedImpl>(criteria.OverrideFlowlineTransferOptions.SingletonConstraintValue).GetRootPart().GetInt("_Index"))));
                    // Any other operator falls to the final else and returns null with
                    // parameterBindings unchanged.
                    return expression;
                }
                else
                    return null;
            }
        }
    }
}
