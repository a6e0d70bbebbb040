using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;


namespace Velroren.Production.Engineering.Model.StandardDomain {
    /// <summary>
    /// <b>VFPTablesOperationSeabedImplAccessor</b> is the implementation accessor for IImplVFPTablesOperation mapped to the Seabed data store.
    /// </summary>
    public partial class VFPTablesOperationSeabedImplAccessor : ImplAccessor<IImplVFPTablesOperation>, IAbstractEntityImplAccessor<IImplSingleBranchOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        internal partial class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor {

            /// <summary>
            /// Generates a conditional expression snippet to be injected into into the where clause of the generated query for a criteria based on the domain's pressureCondition.
            /// </summary>
            /// <param name="criteria">Criteria object that specifies the pressureCondition criteria.</param>
            /// <param name="parameterBindings">The query's parameter bindings. The command text will use numbered (sequential) parameter markers, for example, :0, :1, :2, and so on.</param>
            /// <returns>A conditional expression to be injected into into the where clause of the generated query, or null to skip.</returns>
            protected IConditional GetPressureCondition(VFPTablesOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                IEntityDefinition VFPTABLE = Model.GetEntity("VFPTABLE");
                var VFPTABLE_TableReference = GetSimpleTableReference("VFPTABLE", VFPTABLE);

                if (criteria.PressureCondition.Operator == PredicateOperator.IS_NULL) {
                    var pressureConditionIsNullCondition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(VFPTABLE.GetAttribute("PRESSUREINDEX"), VFPTABLE_TableReference),
                        PredicateOperator.IS_NULL);
                    return pressureConditionIsNullCondition;
                }
                if (criteria.PressureCondition.Operator == PredicateOperator.IS_NOT_NULL) {
                    var pressureConditionIsNotNullCondition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(VFPTABLE.GetAttribute("PRESSUREINDEX"), VFPTABLE_TableReference),
                        PredicateOperator.IS_NOT_NULL);
                    return pressureConditionIsNotNullCondition;
                }
                if (criteria.PressureCondition.Operator == PredicateOperator.EQUAL_TO) {
                    var pressureConditionEqualToCondition = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(VFPTABLE.GetAttribute("PRESSUREINDEX"), VFPTABLE_TableReference),
                        PredicateOperator.EQUAL_TO,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "PRESSUREINDEX_criteria", 0)
                    );
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SensitivityVariableSeabedImpl>(criteria.PressureCondition.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfNeeded).GetInt("oid"))));
                    return pressureConditionEqualToCondition;
                }
                if (criteria.PressureCondition.Operator == PredicateOperator.NOT_EQUAL_TO) {
                    var pressureConditionNotEqualToCondition = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(VFPTABLE.GetAttribute("PRESSUREINDEX"), VFPTABLE_TableReference),
                        PredicateOperator.NOT_EQUAL_TO,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "PRESSUREINDEX_criteria", 0)
                    );
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SensitivityVariableSeabedImpl>(criteria.PressureCondition.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfNeeded).GetInt("oid"))));
                    return pressureConditionNotEqualToCondition;
                }
                if (criteria.PressureCondition.Operator == PredicateOperator.IN) {
                    var pressureConditionInCondition = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(VFPTABLE.GetAttribute("PRESSUREINDEX"), VFPTABLE_TableReference),
                        PredicateOperator.IN,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "PRESSUREINDEX_criteria", 0)
                    );
                    if (criteria.PressureCondition.SetConstraintValues != null) {
                        int[] setConstraintValues = new int[criteria.PressureCondition.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.PressureCondition.SetConstraintValues.Count; i++) {
                            setConstraintValues[i] = ToImpl<SensitivityVariableSeabedImpl>(criteria.PressureCondition.SetConstraintValues[i]).GetRootPart(EntityCreateOption.CreateIfNeeded).GetInt("oid");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintValues)));
                    }
                    else {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SensitivityVariableSeabedImpl>(criteria.PressureCondition.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfNeeded).GetInt("oid"))));
                    }
                    return pressureConditionInCondition;
                }
                if (criteria.PressureCondition.Operator == PredicateOperator.NOT_IN) {
                    var pressureConditionNotInCondition = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(VFPTABLE.GetAttribute("PRESSUREINDEX"), VFPTABLE_TableReference),
                        PredicateOperator.NOT_IN,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "PRESSUREINDEX_criteria", 0)
                    );
                    if (criteria.PressureCondition.SetConstraintValues != null) {
                        int[] setConstraintValues = new int[criteria.PressureCondition.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.PressureCondition.SetConstraintValues.Count; i++) {
                            setConstraintValues[i] = ToImpl<SensitivityVariableSeabedImpl>(criteria.PressureCondition.SetConstraintValues[i]).GetRootPart(EntityCreateOption.CreateIfNeeded).GetInt("oid");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintValues)));
                    }
                    else {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<SensitivityVariableSeabedImpl>(criteria.PressureCondition.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfNeeded).GetInt("oid"))));
                    }
                    return pressureConditionNotInCondition;
                }
                return null;
            }

            /// <summary>
            /// Generates a conditional expression snippet to be injected into into the where clause of the generated query for a criteria based on the domain's rateType.
            /// </summary>
            /// <param name="criteria">Criteria object that specifies the rateType criteria.</param>
            /// <param name="parameterBindings">The query's parameter bindings. The command text will use numbered (sequential) parameter markers, for example, :0, :1, :2, and so on.</param>
            /// <returns>A conditional expression to be injected into into the where clause of the generated query, or null to skip.</returns>
            protected IConditional GetRateType(VFPTablesOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                IConditional result = null;
                var tableTableReference = GetSimpleTableReference("VFPTABLE", Model.GetEntity("VFPTABLE"));
                if (criteria.RateType.Operator == PredicateOperator.IS_NULL || criteria.RateType.Operator == PredicateOperator.IS_NOT_NULL) {
                    result = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tableTableReference.QueryEntity.GetAttribute("ratetypeid"), tableTableReference),
                        criteria.RateType.Operator);
                    return result;
                }
                if (criteria.RateType.Operator != PredicateOperator.BETWEEN && criteria.RateType.Operator != PredicateOperator.NOT_BETWEEN) {
                    result = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tableTableReference.QueryEntity.GetAttribute("ratetypeid"), tableTableReference),
                        criteria.RateType.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "ratetypeid_criteria")
                        );
                    if (criteria.RateType.SetConstraintValues != null) {
                        string[] setConstraintValues = new string[criteria.RateType.SetConstraintValues.Count];
                        List<FlowRateType> newList = (List<FlowRateType>)criteria.RateType.SetConstraintValues;
                        for (int i = 0; i < criteria.RateType.SetConstraintValues.Count; i++) {
                            setConstraintValues[i] = VFPTablesOperationSeabedImpl.ConvertToString(newList[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintValues)));
                    }
                    else {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(VFPTablesOperationSeabedImpl.ConvertToString(criteria.RateType.SingletonConstraintValue))));
                    }
                    return result;
                }
                return result;
            }

            /// <summary>
            /// Generates a conditional expression snippet to be injected into into the where clause of the generated query for a criteria based on the domain's tableNumber.
            /// </summary>
            /// <param name="criteria">Criteria object that specifies the tableNumber criteria.</param>
            /// <param name="parameterBindings">The query's parameter bindings. The command text will use numbered (sequential) parameter markers, for example, :0, :1, :2, and so on.</param>
            /// <returns>A conditional expression to be injected into into the where clause of the generated query, or null to skip.</returns>
            protected IConditional GetTableNumber(VFPTablesOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                IConditional result = null;
                var tableTableReference = GetSimpleTableReference("VFPTABLE", Model.GetEntity("VFPTABLE"));
                if (criteria.TableNumber.Operator == PredicateOperator.IS_NULL || criteria.TableNumber.Operator == PredicateOperator.IS_NOT_NULL) {
                    result = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tableTableReference.QueryEntity.GetAttribute("vfpnumber"), tableTableReference),
                        criteria.TableNumber.Operator);
                    return result;
                }
                if (criteria.TableNumber.Operator != PredicateOperator.BETWEEN && criteria.TableNumber.Operator != PredicateOperator.NOT_BETWEEN) {
                    result = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tableTableReference.QueryEntity.GetAttribute("vfpnumber"), tableTableReference),
                        criteria.TableNumber.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "vfpnumber_criteria")
                        );
                    if (criteria.TableNumber.SetConstraintValues != null) {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[])criteria.TableNumber.SetConstraintValues)));
                    }
                    else {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.TableNumber.SingletonConstraintValue)));
                    }
                    return result;
                }
                return result;
            }

            /// <summary>
            /// Generates a conditional expression snippet to be injected into into the where clause of the generated query for a criteria based on the domain's tableType.
            /// </summary>
            /// <param name="criteria">Criteria object that specifies the tableType criteria.</param>
            /// <param name="parameterBindings">The query's parameter bindings. The command text will use numbered (sequential) parameter markers, for example, :0, :1, :2, and so on.</param>
            /// <returns>A conditional expression to be injected into into the where clause of the generated query, or null to skip.</returns>
            protected IConditional GetTableType(VFPTablesOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
                IConditional result = null;
                var tableTableReference = GetSimpleTableReference("VFPTABLE", Model.GetEntity("VFPTABLE"));
                if (criteria.TableType.Operator == PredicateOperator.IS_NULL || criteria.TableType.Operator == PredicateOperator.IS_NOT_NULL) {
                    result = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tableTableReference.QueryEntity.GetAttribute("TYPEID"), tableTableReference),
                        criteria.TableType.Operator);
                    return result;
                }
                if (criteria.TableType.Operator != PredicateOperator.BETWEEN && criteria.TableType.Operator != PredicateOperator.NOT_BETWEEN) {
                    result = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tableTableReference.QueryEntity.GetAttribute("TYPEID"), tableTableReference),
                        criteria.TableType.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "TYPEID_criteria")
                        );
                    if (criteria.TableType.SetConstraintValues != null) {
                        string[] setConstraintValues = new string[criteria.TableType.SetConstraintValues.Count];
                        List<ReservoirTableType> newList = (List<ReservoirTableType>)criteria.TableType.SetConstraintValues;
                        for (int i = 0; i < criteria.TableType.SetConstraintValues.Count; i++) {
                            setConstraintValues[i] = VFPTablesOperationSeabedImpl.ConvertToString(newList[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintValues)));
                    }
                    else {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(VFPTablesOperationSeabedImpl.ConvertToString(criteria.TableType.SingletonConstraintValue))));
                    }
                    return result;
                }
                return result;
            }
        }
    }
}
