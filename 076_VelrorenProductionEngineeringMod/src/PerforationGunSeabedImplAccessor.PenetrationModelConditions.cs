/*
 * Builds query predicates that filter perforation guns on four fields of the related
 * PerforationAnalysisOperation entity: the operation reference, the penetration model options, the
 * penetration model type and the gun phase angle type. Each method reads one criterion from
 * PerforationGunAccessor.QueryCriteria and picks a predicate shape from its operator. When the
 * predicate needs a value, it first creates a parameter operand whose index is the current count
 * of parameterBindings and then appends the matching value, so each binding's position equals its
 * parameter index. Operation references are bound as integer IDs, and enum values are bound as
 * strings.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    #region Imports
    using System;
    using System.Linq;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    using Velroren.Production.Engineering.Model;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    #endregion

    /// <summary>
    /// <b>PerforationGunSeabedImplAccessor</b> is the implementation accessor for IImplPerforationGun mapped to the Seabed data store.
    /// </summary>
    public partial class PerforationGunSeabedImplAccessor : ImplAccessor<IImplPerforationGun>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// Interface query processor class (Internal Use Only).
        /// </summary>
        internal partial class QueryProcessor : NamedItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>GetOperation.</summary>
            protected IConditional GetOperation(PerforationGunAccessor.QueryCriteria criteria, System.Collections.Generic.IList<IValueOperand> parameterBindings)
            {
                // Only one branch runs, and each branch returns straight away; the method builds
                // at most one predicate for each call.
                IConditional predicate;
                // The entity definition is looked up by name, and the table reference is obtained
                // for the key PERFORATIONANALYSIS_ID on that entity. Every operand below is built
                // from that reference.
                IEntityDefinition entityDefinition = Model.GetEntity("PerforationAnalysisOperation");
                ISimpleTableReference stRef = GetSimpleTableReference("PERFORATIONANALYSIS_ID", entityDefinition);
                IModel model = this.Model;
                // The operator decides whether the predicate is unary (the null checks) or binary
                // with a parameter (equality and set membership).
                if (criteria.Operation.Operator == PredicateOperator.IS_NULL)
                {
                    // A unary IS NULL predicate needs no value, so parameterBindings is left
                    // unchanged.
                    predicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("Operation"), stRef),
                        PredicateOperator.IS_NULL);
                    return predicate;
                }
                else if (criteria.Operation.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // Like IS NULL, this adds no binding, so a later predicate built with the same
                    // list gets the next index.
                    predicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("Operation"), stRef),
                        PredicateOperator.IS_NOT_NULL);
                    return predicate;
                }
                else if (criteria.Operation.Operator == PredicateOperator.EQUAL_TO)
                {
                    // The parameter index is read from parameterBindings.Count before the value is
                    // added. For example, with two bindings already in the list, this operand gets
                    // index 2 and the ID added just below becomes entry 2. Swapping the two steps
                    // would shift the index by one.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("Operation"), stRef),
                        PredicateOperator.EQUAL_TO,
                        StarfishQueryFactory.CreateParameterOperand(
                        parameterBindings.Count, QueryDataTypes.INTEGER, "Operation", 0
                        ));
                    // The referenced operation is converted to its Seabed implementation, and the
                    // integer ID is read from its root part. This matches the INTEGER type
                    // declared on the parameter operand above.
                    parameterBindings.Add(
                        StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(ToImpl<PerforationAnalysisOperationSeabedImpl>(criteria.Operation.SingletonConstraintValue).GetRootPart().GetInt("ID")))
                      );
                    return predicate;
                }
                else if (criteria.Operation.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    // Same as EQUAL_TO except for the operator: one INTEGER parameter and one ID
                    // binding taken from the singleton value.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("Operation"), stRef),
                        PredicateOperator.NOT_EQUAL_TO,
                        StarfishQueryFactory.CreateParameterOperand(
                        parameterBindings.Count, QueryDataTypes.INTEGER, "Operation", 0
                        ));
                    parameterBindings.Add(
                        StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(ToImpl<PerforationAnalysisOperationSeabedImpl>(criteria.Operation.SingletonConstraintValue).GetRootPart().GetInt("ID")))
                      );
                    return predicate;
                }
                else if (criteria.Operation.Operator == PredicateOperator.IN)
                {
                    // Even for a set test there is only one parameter operand. The whole set is
                    // bound to it as a single value.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("Operation"), stRef),
                        PredicateOperator.IN,
                        StarfishQueryFactory.CreateParameterOperand(
                        parameterBindings.Count, QueryDataTypes.INTEGER, "Operation", 0
                        ));
                    // When set values are present, all of their IDs go into one int array and make
                    // up one binding. An empty set gives a zero-length array, but it still adds
                    // one binding.
                    if (criteria.Operation.SetConstraintValues != null)
                    {
                        int[] valueArray =
                            new int[criteria.Operation.SetConstraintValues.Count];
                        for (int vIndex = 0;
                            vIndex < criteria.Operation.SetConstraintValues.Count;
                            vIndex++)
                        {
                            // Each element is mapped to its Seabed implementation's root-part ID,
                            // in the same order as the set.
                            valueArray[vIndex] = ToImpl<PerforationAnalysisOperationSeabedImpl>(criteria.Operation.SetConstraintValues[vIndex]).GetRootPart().GetInt("ID");
                        }
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(valueArray))
                          );
                    }
                    else
                    {
                        // With no set, IN falls back to the singleton value, so the binding is a
                        // single ID rather than an array.
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(ToImpl<PerforationAnalysisOperationSeabedImpl>(criteria.Operation.SingletonConstraintValue).GetRootPart().GetInt("ID")))
                          );
                    }
                    return predicate;
                }
                else if (criteria.Operation.Operator == PredicateOperator.NOT_IN)
                {
                    // NOT_IN follows the IN branch step for step. Only the operator passed to the
                    // binary predicate differs.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("Operation"), stRef),
                        PredicateOperator.NOT_IN,
                        StarfishQueryFactory.CreateParameterOperand(
                        parameterBindings.Count, QueryDataTypes.INTEGER, "Operation", 0
                        ));
                    // Set values again become one int array binding. Without a set, the singleton
                    // ID is bound instead.
                    if (criteria.Operation.SetConstraintValues != null)
                    {
                        int[] valueArray =
                            new int[criteria.Operation.SetConstraintValues.Count];
                        for (int vIndex = 0;
                            vIndex < criteria.Operation.SetConstraintValues.Count;
                            vIndex++)
                        {
                            valueArray[vIndex] = ToImpl<PerforationAnalysisOperationSeabedImpl>(criteria.Operation.SetConstraintValues[vIndex]).GetRootPart().GetInt("ID");
                        }
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(valueArray))
                          );
                    }
                    else
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(ToImpl<PerforationAnalysisOperationSeabedImpl>(criteria.Operation.SingletonConstraintValue).GetRootPart().GetInt("ID")))
                          );
                    }
                    return predicate;
                }
                // Operators other than the six handled above return null and add no binding, so
                // parameterBindings keeps its previous count.
                return null;
            }

            /// <summary>GetPenetrationModelOptions.</summary>
            protected IConditional GetPenetrationModelOptions(PerforationGunAccessor.QueryCriteria criteria, System.Collections.Generic.IList<IValueOperand> parameterBindings)
            {
                // Starting with null means BETWEEN and NOT_BETWEEN, which neither branch handles,
                // end up returning null.
                IConditional predicate = null;
                // The attribute is looked up through stRef.QueryEntity, so it comes from the same
                // entity that the table reference was built for.
                ISimpleTableReference stRef = GetSimpleTableReference("PERFORATIONANALYSIS_ID", Model.GetEntity("PerforationAnalysisOperation"));

                // Both null checks share one branch, and the criterion's operator is passed
                // through as it is. No parameter or binding is created.
                if (criteria.PenetrationModelOptions.Operator == PredicateOperator.IS_NULL ||
                    criteria.PenetrationModelOptions.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(stRef.QueryEntity.GetAttribute("Penetration_ModelOptions"), stRef),
                        criteria.PenetrationModelOptions.Operator);
                    return predicate;
                }
                else if (criteria.PenetrationModelOptions.Operator != PredicateOperator.BETWEEN &&
                    criteria.PenetrationModelOptions.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Every operator other than the null checks and the two range operators gets
                    // one NVARCHAR parameter, because the enum is stored as a string. The index
                    // again comes from the count before the value is added.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(stRef.QueryEntity.GetAttribute("Penetration_ModelOptions"), stRef),
                        criteria.PenetrationModelOptions.Operator,
                        StarfishQueryFactory.CreateParameterOperand(
                        parameterBindings.Count, QueryDataTypes.NVARCHAR, "Penetration_ModelOptions"
                        ));
                    // If set values exist, they are bound as one string array. Otherwise only the
                    // converted singleton value is bound.
                    if (criteria.PenetrationModelOptions.SetConstraintValues != null)
                    {
                        string[] valueArray =
                            new string[criteria.PenetrationModelOptions.SetConstraintValues.Count];
                        // The set is cast to List<PenetrationModelOptions>. If SetConstraintValues
                        // holds any other IList type, the cast throws InvalidCastException before
                        // anything is added to the list.
                        List<PenetrationModelOptions> templist = (List<PenetrationModelOptions>)criteria.PenetrationModelOptions.SetConstraintValues;
                        for (int vIndex = 0; vIndex < criteria.PenetrationModelOptions.SetConstraintValues.Count; vIndex++)
                        {
                            // Each enum value is turned into its stored string by
                            // PerforationGunSeabedImpl.ConvertToString, and the set order is kept.
                            valueArray[vIndex] = PerforationGunSeabedImpl.ConvertToString(templist[vIndex]);
                        }
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(valueArray))
                          );
                    }
                    else
                    {
                        // The singleton is converted with the same ConvertToString used for sets,
                        // so single values and set values are stored alike.
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(PerforationGunSeabedImpl.ConvertToString(criteria.PenetrationModelOptions.SingletonConstraintValue)))
                          );
                    }
                    return predicate;
                }
                // Reached only for BETWEEN or NOT_BETWEEN. In that case predicate is still null
                // and no binding has been added.
                return predicate;
            }

            /// <summary>GetPenetrationModelType.</summary>
            protected IConditional GetPenetrationModelType(PerforationGunAccessor.QueryCriteria criteria, System.Collections.Generic.IList<IValueOperand> parameterBindings)
            {
                // As in the model options method, the null start makes the range operators return
                // null with no binding.
                IConditional predicate = null;
                ISimpleTableReference stRef = GetSimpleTableReference("PERFORATIONANALYSIS_ID", Model.GetEntity("PerforationAnalysisOperation"));

                // The null checks build a unary predicate on Penetration_ModelType and leave
                // parameterBindings unchanged.
                if (criteria.PenetrationModelType.Operator == PredicateOperator.IS_NULL ||
                    criteria.PenetrationModelType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(stRef.QueryEntity.GetAttribute("Penetration_ModelType"), stRef),
                        criteria.PenetrationModelType.Operator);
                    return predicate;
                }
                else if (criteria.PenetrationModelType.Operator != PredicateOperator.BETWEEN &&
                    criteria.PenetrationModelType.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Any remaining non-range operator is bound as one NVARCHAR parameter. Its
                    // index equals the binding count before the value below is added.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(stRef.QueryEntity.GetAttribute("Penetration_ModelType"), stRef),
                        criteria.PenetrationModelType.Operator,
                        StarfishQueryFactory.CreateParameterOperand(
                        parameterBindings.Count, QueryDataTypes.NVARCHAR, "Penetration_ModelType"
                        ));
                    // A set becomes one string array binding, and an absent set falls back to the
                    // singleton value. Either way exactly one binding is added.
                    if (criteria.PenetrationModelType.SetConstraintValues != null)
                    {
                        string[] valueArray =
                            new string[criteria.PenetrationModelType.SetConstraintValues.Count];
                        // The cast requires the set to be a List<PenetrationModelType>. Any other
                        // list type throws before the array is filled.
                        List<PenetrationModelType> templist = (List<PenetrationModelType>)criteria.PenetrationModelType.SetConstraintValues;
                        for (int vIndex = 0; vIndex < criteria.PenetrationModelType.SetConstraintValues.Count; vIndex++)
                        {
                            // Each enum value is converted to its stored string, in set order.
                            valueArray[vIndex] = PerforationGunSeabedImpl.ConvertToString(templist[vIndex]);
                        }
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(valueArray))
                          );
                    }
                    else
                    {
                        // The singleton value goes through the same conversion as the set
                        // elements.
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(PerforationGunSeabedImpl.ConvertToString(criteria.PenetrationModelType.SingletonConstraintValue)))
                          );
                    }
                    return predicate;
                }
                // BETWEEN and NOT_BETWEEN end here with a null predicate and no binding.
                return predicate;
            }

            /// <summary>GetPhaseAngleType.</summary>
            protected IConditional GetPhaseAngleType(PerforationGunAccessor.QueryCriteria criteria, System.Collections.Generic.IList<IValueOperand> parameterBindings)
            {
                // A null start again covers the range operators, which no branch builds.
                IConditional predicate = null;
                // The table reference is built from the PerforationAnalysisOperation entity, and
                // the attribute Gun_PhaseAngleType is read from its query entity.
                ISimpleTableReference stRef = GetSimpleTableReference("PERFORATIONANALYSIS_ID", Model.GetEntity("PerforationAnalysisOperation"));

                // Both null checks give a unary predicate with the operator passed through, and no
                // binding is added.
                if (criteria.PhaseAngleType.Operator == PredicateOperator.IS_NULL ||
                    criteria.PhaseAngleType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(stRef.QueryEntity.GetAttribute("Gun_PhaseAngleType"), stRef),
                        criteria.PhaseAngleType.Operator);
                    return predicate;
                }
                else if (criteria.PhaseAngleType.Operator != PredicateOperator.BETWEEN &&
                    criteria.PhaseAngleType.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Other non-range operators compare Gun_PhaseAngleType against one NVARCHAR
                    // parameter, whose index is taken before its value is appended.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(stRef.QueryEntity.GetAttribute("Gun_PhaseAngleType"), stRef),
                        criteria.PhaseAngleType.Operator,
                        StarfishQueryFactory.CreateParameterOperand(
                        parameterBindings.Count, QueryDataTypes.NVARCHAR, "Gun_PhaseAngleType"
                        ));
                    // Set values are bound together as one string array. Without a set, the single
                    // converted value is bound instead.
                    if (criteria.PhaseAngleType.SetConstraintValues != null)
                    {
                        string[] valueArray =
                            new string[criteria.PhaseAngleType.SetConstraintValues.Count];
                        // The set must be a List<GunPhaseAngleType>. A different list type fails
                        // at this cast with InvalidCastException.
                        List<GunPhaseAngleType> templist = (List<GunPhaseAngleType>)criteria.PhaseAngleType.SetConstraintValues;
                        for (int vIndex = 0; vIndex < criteria.PhaseAngleType.SetConstraintValues.Count; vIndex++)
                        {
                            // Each phase angle enum is converted by
                            // PerforationGunSeabedImpl.ConvertToString, in the same order as the
                            // set.
                            valueArray[vIndex] = PerforationGunSeabedImpl.ConvertToString(templist[vIndex]);
                        }
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(valueArray))
                          );
                    }
                    else
                    {
                        // The singleton is converted like the set elements, giving one string
                        // binding.
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(PerforationGunSeabedImpl.ConvertToString(criteria.PhaseAngleType.SingletonConstraintValue)))
                          );
                    }
                    return predicate;
                }
                // Only BETWEEN and NOT_BETWEEN reach this line. They return null and leave
                // parameterBindings unchanged.
                return predicate;
            }
        }
    }
}
