/* ModelSeabedImplAccessor.cs
 * SBED domain accessor for ModelAccessor.
 */


using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Security;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class ModelSeabedImplAccessor : ImplAccessor<IImplModel>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        internal partial class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            protected IConditional GetTemplateWells(
            ModelAccessor.QueryCriteria criteria,
            IList<IValueOperand> parameterBindings)
            {
                var _sourceEntity = Model.GetEntity("Wells");

                var _sourceTable = GetSimpleTableReference("Model", _sourceEntity);

                var model = Model;

                return null;
            }

            /// <summary>
            /// Builds the filter on the Wells entity's ThermalCoefficientsMethod attribute from the
            /// ThermalCoefficientsCorrelation criterion. Enum values are compared as strings, and
            /// each call appends at most one value to parameterBindings.
            /// </summary>
            protected IConditional GetThermalCoefficientsCorrelation(
                ModelAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {

                IConditional _predicate = null;
                // The Wells table reference under the "Model" alias does two jobs: its QueryEntity
                // supplies the attribute, and the attribute operand is bound to this same table.
                var _sourceTable = GetSimpleTableReference("Model", Model.GetEntity("Wells"));


                // A null test compares the column with nothing, so it returns a unary predicate
                // and adds no binding; parameterBindings keeps its length.
                if(criteria.ThermalCoefficientsCorrelation.Operator == PredicateOperator.IS_NULL || criteria.ThermalCoefficientsCorrelation.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    
                    _predicate =
                        StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(_sourceTable.QueryEntity.GetAttribute("ThermalCoefficientsMethod"), _sourceTable), criteria.ThermalCoefficientsCorrelation.Operator);

                    return _predicate;
                }

                else if(criteria.ThermalCoefficientsCorrelation.Operator != PredicateOperator.BETWEEN && criteria.ThermalCoefficientsCorrelation.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter operand takes parameterBindings.Count as its index, which is
                    // the slot the value added below will fill. For example, with two bindings
                    // already present the operand gets index 2, and the Add puts its value at
                    // index 2. Creating the operand after the Add would put them out of step by
                    // one.
                    _predicate =
                        StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(_sourceTable.QueryEntity.GetAttribute("ThermalCoefficientsMethod"), _sourceTable), criteria.ThermalCoefficientsCorrelation.Operator,
                        StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count, QueryDataTypes.NVARCHAR, "ThermalCoefficientsMethodINT"));

                    // When a set of values is given, each enum value is converted to a string and
                    // the whole array is bound as one value in the reserved slot. Otherwise the
                    // single value is converted and bound instead.
                    if (criteria.ThermalCoefficientsCorrelation.SetConstraintValues != null)
                    {
                        
                        var thermalCoefficientsMethodCriteria = new string[criteria.ThermalCoefficientsCorrelation.SetConstraintValues.Count];
                        // internalCriteria is indexed with the same i as the output array, so
                        // element i of the set becomes element i of
                        // thermalCoefficientsMethodCriteria and the order is kept.
                        var internalCriteria = (List<ThermalCoefficientsMethod>)criteria.ThermalCoefficientsCorrelation.SetConstraintValues;
                        for (var i = 0; i < criteria.ThermalCoefficientsCorrelation.SetConstraintValues.Count; i++)
                        {
                            thermalCoefficientsMethodCriteria[i] = ModelSeabedImpl.ConvertToString(internalCriteria[i]);   
                        }

                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(thermalCoefficientsMethodCriteria)));

                        return _predicate;
                    }
                    // Reached when SetConstraintValues is null. SingletonConstraintValue is
                    // converted to a string and placed in the slot the parameter operand refers
                    // to.
                    parameterBindings.Add(
                             StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                                 ModelSeabedImpl.ConvertToString(criteria.ThermalCoefficientsCorrelation.SingletonConstraintValue))));

                    return _predicate;
                }
                
                // Reached only for BETWEEN and NOT_BETWEEN. No predicate is built for them here,
                // so _predicate is still null and no binding is added.
                return _predicate;

            }
            /// <summary>
            /// Builds the filter on the Wells entity's TpaCorrosionLimits attribute, which refers
            /// to a RiskIndexLimits item. Each value is matched through the integer "RID" read from
            /// the root part of the item's RiskIndexLimitsSeabedImpl, and every branch handles one
            /// operator and returns at once.
            /// </summary>
            protected IConditional GetTpaCorrosionLimits(
                ModelAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                var _sourceEntity = Model.GetEntity("Wells");
                var _sourceTable = GetSimpleTableReference("Model", _sourceEntity);

                var model = Model;

                // IS_NULL and IS_NOT_NULL give unary predicates on the column with no parameter,
                // so parameterBindings is left unchanged in both branches.
                if (criteria.TpaCorrosionLimits.Operator == PredicateOperator.IS_NULL)
                {
                    var _result =
                        StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(_sourceEntity.GetAttribute("TpaCorrosionLimits"), _sourceTable), PredicateOperator.IS_NULL
                                                );
                    return _result;

                }
                if (criteria.TpaCorrosionLimits.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    var _result =
                        StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(_sourceEntity.GetAttribute("TpaCorrosionLimits"), _sourceTable), PredicateOperator.IS_NOT_NULL
                                                );
                    return _result;

                } 

                // Equality compares the column with the referenced item's RID. The parameter index
                // is the binding count before the Add that follows, which keeps the operand and
                // its value aligned.
                if (criteria.TpaCorrosionLimits.Operator == PredicateOperator.EQUAL_TO )
                {
                    var _result =
                    StarfishQueryFactory.CreateBinaryPredicate(
                    StarfishQueryFactory.CreateAttributeOperand(_sourceEntity.GetAttribute("TpaCorrosionLimits"), _sourceTable), PredicateOperator.EQUAL_TO,
                    StarfishQueryFactory.CreateParameterOperand(
                        parameterBindings.Count, QueryDataTypes.INTEGER, "TpaCorrosionLimits", 0));


                    // ToImpl turns the public RiskIndexLimits value into its
                    // RiskIndexLimitsSeabedImpl, whose root part holds the "RID" integer that the
                    // column stores.
                    parameterBindings.Add(
                        StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(

                        ToImpl<RiskIndexLimitsSeabedImpl>(criteria.TpaCorrosionLimits.SingletonConstraintValue).GetRootPart().GetInt("RID"))));

                    return _result;
                    
                }
                

                // Works like the equality branch, with the comparison inverted. It reserves one
                // INTEGER slot and binds one RID.
                if (criteria.TpaCorrosionLimits.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    var _result =
                    StarfishQueryFactory.CreateBinaryPredicate(
                    StarfishQueryFactory.CreateAttributeOperand(_sourceEntity.GetAttribute("TpaCorrosionLimits"), _sourceTable), PredicateOperator.NOT_EQUAL_TO,
                    StarfishQueryFactory.CreateParameterOperand(
                        parameterBindings.Count, QueryDataTypes.INTEGER, "TpaCorrosionLimits", 0));

                    parameterBindings.Add(
                        StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(

                        ToImpl<RiskIndexLimitsSeabedImpl>(criteria.TpaCorrosionLimits.SingletonConstraintValue).GetRootPart().GetInt("RID"))));
                    return _result;
                         
                }
                // For IN, a non-null SetConstraintValues becomes an int array of RIDs in list
                // order, bound as one value. For example, three items with RIDs 4, 9 and 12 bind
                // {4, 9, 12} in a single slot.
                if (criteria.TpaCorrosionLimits.Operator == PredicateOperator.IN)
                {
                    var _result =
                        StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(_sourceEntity.GetAttribute("TpaCorrosionLimits"), _sourceTable), PredicateOperator.IN,
                        StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count, QueryDataTypes.INTEGER, "TpaCorrosionLimits", 0));

                    if (criteria.TpaCorrosionLimits.SetConstraintValues != null)
                    {
                        var _tpaCorrosionLimits = new int[criteria.TpaCorrosionLimits.SetConstraintValues.Count];
                        // Each list element is cast and converted the same way as a singleton, so
                        // the array has exactly as many entries as SetConstraintValues.
                        for (var i = 0; i < criteria.TpaCorrosionLimits.SetConstraintValues.Count; i++)
                            _tpaCorrosionLimits[i] = ToImpl<RiskIndexLimitsSeabedImpl>(((IList<RiskIndexLimits>)criteria.TpaCorrosionLimits.SetConstraintValues)[i]).GetRootPart().GetInt("RID");
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(_tpaCorrosionLimits))
                            );
                        return _result;
                    }

                    // With no set, IN falls back to the RID of SingletonConstraintValue, which
                    // acts as a list of one.
                    parameterBindings.Add(
                             StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                                 ToImpl<RiskIndexLimitsSeabedImpl>(criteria.TpaCorrosionLimits.SingletonConstraintValue).GetRootPart().GetInt("RID"))));

                    return _result;

                }
                // NOT_IN follows the IN branch step for step, including the fallback to a single
                // value and the reserved slot at the current binding count.
                if (criteria.TpaCorrosionLimits.Operator == PredicateOperator.NOT_IN)
                {
                    var _result =
                        StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(_sourceEntity.GetAttribute("TpaCorrosionLimits"), _sourceTable), PredicateOperator.NOT_IN,
                        StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count, QueryDataTypes.INTEGER, "TpaCorrosionLimits", 0));

                    if (criteria.TpaCorrosionLimits.SetConstraintValues != null)
                    {
                        var _tpaCorrosionLimits = new int[criteria.TpaCorrosionLimits.SetConstraintValues.Count];
                        for (var i = 0; i < criteria.TpaCorrosionLimits.SetConstraintValues.Count; i++)
                            _tpaCorrosionLimits[i] = ToImpl<RiskIndexLimitsSeabedImpl>(((IList<RiskIndexLimits>)criteria.TpaCorrosionLimits.SetConstraintValues)[i]).GetRootPart().GetInt("RID");
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(_tpaCorrosionLimits))
                            );
                        return _result;
                    }

                    parameterBindings.Add(
                             StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                                 ToImpl<RiskIndexLimitsSeabedImpl>(criteria.TpaCorrosionLimits.SingletonConstraintValue).GetRootPart().GetInt("RID"))));

                    return _result;

                }

                // Any operator other than the six handled above builds no predicate and adds no
                // binding, so the caller receives null.
                return null;

            }
        }
    }
}
