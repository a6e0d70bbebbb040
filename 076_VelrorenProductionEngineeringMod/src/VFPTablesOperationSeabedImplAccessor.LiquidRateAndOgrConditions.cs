/*
 * Turns the liquid-rate and oil-gas-ratio parts of a VFPTablesOperation query criteria into
 * predicates over the VFPTable table reference. Each method reads the operator on its condition
 * and builds a predicate on one integer column, LiquidRateId or OilGasRatioId. Operators that
 * compare against values get a positional parameter whose index is the current count of the shared
 * parameterBindings list, and the matching value is appended to that list straight after. Because
 * of this, every condition builder of one query has to share the same list. Operators other than
 * the six handled yield null.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

/// <summary>
/// <para><b>VFPTablesOperationSeabedImplAccessor</b> is the implementation accessor for <see cref="IImplVFPTablesOperation"/> mapped to the Seabed data store.</para>
/// </summary>
public partial class VFPTablesOperationSeabedImplAccessor : ImplAccessor<IImplVFPTablesOperation>, IAbstractEntityImplAccessor<IImplSingleBranchOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>
{
    internal partial class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor
    {
        /// <summary>
        /// Builds the predicate for criteria.LiquidRateCondition. The null tests bind nothing. The
        /// equality and set operators bind sensitivity variable InternalId integers, not the
        /// variable objects, to match the INTEGER parameter type. For any other operator it returns
        /// null and leaves parameterBindings untouched.
        /// </summary>
        protected IConditional GetLiquidRateCondition(VFPTablesOperationAccessor.QueryCriteria criteria, System.Collections.Generic.IList<IValueOperand> parameterBindings)
        {
            IEntityDefinition vfpTablesOperationEntityDefinition = this.Model.GetEntity("VFPTablesOperation");
            // Every predicate below pairs this table reference with an attribute read from the
            // same entity definition, so both must come from the VFPTablesOperation mapping.
            ISimpleTableReference vFPTablesOperationSimpleTableReference = this.GetSimpleTableReference("VFPTable", vfpTablesOperationEntityDefinition);
            IModel model = this.Model;

            // IS_NULL and IS_NOT_NULL are unary. They add nothing to parameterBindings, so the
            // next parameter index stays where it was.
            if (criteria.LiquidRateCondition.Operator == PredicateOperator.IS_NULL)
            {
                // CreatePredicate takes no right operand, unlike the CreateBinaryPredicate calls
                // used for the comparison operators.
                IConditional cond = StarfishQueryFactory.CreatePredicate(
                    StarfishQueryFactory.CreateAttributeOperand(
                        vfpTablesOperationEntityDefinition.GetAttribute(this.Layout.VFPTable.LiquidRateId),
                        vFPTablesOperationSimpleTableReference),
                    PredicateOperator.IS_NULL);

                return cond;
            }
            else if (criteria.LiquidRateCondition.Operator == PredicateOperator.IS_NOT_NULL)
            {
                IConditional cond = StarfishQueryFactory.CreatePredicate(
                    StarfishQueryFactory.CreateAttributeOperand(
                        vfpTablesOperationEntityDefinition.GetAttribute(this.Layout.VFPTable.LiquidRateId),
                        vFPTablesOperationSimpleTableReference),
                    PredicateOperator.IS_NOT_NULL);

                return cond;
            }
            else if (criteria.LiquidRateCondition.Operator == PredicateOperator.EQUAL_TO)
            {
                // The parameter index is read from parameterBindings.Count before the value is
                // added, so it points at the slot the Add below fills. Example: with two bindings
                // already present, the operand uses index 2, the liquid-rate id lands at position
                // 2, and the count becomes 3.
                IConditional cond = StarfishQueryFactory.CreateBinaryPredicate(
                    StarfishQueryFactory.CreateAttributeOperand(
                        vfpTablesOperationEntityDefinition.GetAttribute(this.Layout.VFPTable.LiquidRateId),
                        vFPTablesOperationSimpleTableReference),
                    PredicateOperator.EQUAL_TO,
                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Variable", 0));

                // The singleton value is converted to its Seabed implementation, and the
                // InternalId integer of its root part is what gets bound.
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                    StarfishQueryFactory.CreateDataValue(this.ToImpl<SensitivityVariableSeabedImpl>(criteria.LiquidRateCondition.SingletonConstraintValue).GetRootPart().GetInt(this.Layout.SensitivityVariableSeabed.InternalId))));

                // Returning right after the Add keeps exactly one binding per parameter operand
                // created.
                return cond;
            }
            else if (criteria.LiquidRateCondition.Operator == PredicateOperator.NOT_EQUAL_TO)
            {
                // Same as EQUAL_TO except for the operator, with the same index-then-append order.
                IConditional cond = StarfishQueryFactory.CreateBinaryPredicate(
                    StarfishQueryFactory.CreateAttributeOperand(
                        vfpTablesOperationEntityDefinition.GetAttribute(this.Layout.VFPTable.LiquidRateId),
                        vFPTablesOperationSimpleTableReference),
                    PredicateOperator.NOT_EQUAL_TO,
                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Variable", 0));

                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                    StarfishQueryFactory.CreateDataValue(this.ToImpl<SensitivityVariableSeabedImpl>(criteria.LiquidRateCondition.SingletonConstraintValue).GetRootPart().GetInt(this.Layout.SensitivityVariableSeabed.InternalId))));

                return cond;
            }
            else if (criteria.LiquidRateCondition.Operator == PredicateOperator.IN)
            {
                // For set operators, one parameter stands for the whole set. A single binding
                // holds either an int array or one id.
                IConditional cond = StarfishQueryFactory.CreateBinaryPredicate(
                    StarfishQueryFactory.CreateAttributeOperand(
                        vfpTablesOperationEntityDefinition.GetAttribute(this.Layout.VFPTable.LiquidRateId),
                        vFPTablesOperationSimpleTableReference),
                    PredicateOperator.IN,
                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Variable", 0));

                // A non-null SetConstraintValues takes precedence over SingletonConstraintValue.
                // An empty set still adds one binding, a zero-length array, so the parameter index
                // stays matched to its slot.
                if (criteria.LiquidRateCondition.SetConstraintValues != null)
                {
                    // The array is sized to the set's count up front and filled by position.
                    int[] internalIds = new int[criteria.LiquidRateCondition.SetConstraintValues.Count];
                    for (int index = 0; index < criteria.LiquidRateCondition.SetConstraintValues.Count; index++)
                    {
                        // Ids keep the order of SetConstraintValues, one per element, and
                        // duplicates pass through as they are.
                        internalIds[index] = this.ToImpl<SensitivityVariableSeabedImpl>(criteria.LiquidRateCondition.SetConstraintValues[index]).GetRootPart().GetInt(this.Layout.SensitivityVariableSeabed.InternalId);
                    }

                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(internalIds)));
                }
                else
                {
                    // Without a set, the IN test uses the single value, bound as a plain int
                    // rather than an array.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(this.ToImpl<SensitivityVariableSeabedImpl>(criteria.LiquidRateCondition.SingletonConstraintValue).GetRootPart().GetInt(this.Layout.SensitivityVariableSeabed.InternalId))));
                }

                return cond;
            }
            else if (criteria.LiquidRateCondition.Operator == PredicateOperator.NOT_IN)
            {
                // NOT_IN mirrors IN and differs only in the operator passed to the predicate.
                IConditional cond = StarfishQueryFactory.CreateBinaryPredicate(
                    StarfishQueryFactory.CreateAttributeOperand(
                        vfpTablesOperationEntityDefinition.GetAttribute(this.Layout.VFPTable.LiquidRateId),
                        vFPTablesOperationSimpleTableReference),
                    PredicateOperator.NOT_IN,
                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Variable", 0));

                // The same rule as for IN applies: the set wins when present, and either way
                // exactly one binding is appended.
                if (criteria.LiquidRateCondition.SetConstraintValues != null)
                {
                    int[] internalIds = new int[criteria.LiquidRateCondition.SetConstraintValues.Count];
                    for (int index = 0; index < criteria.LiquidRateCondition.SetConstraintValues.Count; index++)
                    {
                        internalIds[index] = this.ToImpl<SensitivityVariableSeabedImpl>(criteria.LiquidRateCondition.SetConstraintValues[index]).GetRootPart().GetInt(this.Layout.SensitivityVariableSeabed.InternalId);
                    }

                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(internalIds)));
                }
                else
                {
                    // With no set, one id is bound from SingletonConstraintValue.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(this.ToImpl<SensitivityVariableSeabedImpl>(criteria.LiquidRateCondition.SingletonConstraintValue).GetRootPart().GetInt(this.Layout.SensitivityVariableSeabed.InternalId))));
                }

                return cond;
            }

            // Unhandled operators fall through to here, so the caller receives null and no binding
            // has been added.
            return null;
        }

        /// <summary>
        /// Builds the predicate for criteria.OGRCondition against the OilGasRatioId column. Its
        /// branches, value conversion and binding order mirror GetLiquidRateCondition step for
        /// step.
        /// </summary>
        protected IConditional GetOGRCondition(VFPTablesOperationAccessor.QueryCriteria criteria, System.Collections.Generic.IList<IValueOperand> parameterBindings)
        {
            IEntityDefinition vfpTablesOperationEntityDefinition = this.Model.GetEntity("VFPTablesOperation");
            ISimpleTableReference vFPTablesOperationSimpleTableReference = this.GetSimpleTableReference("VFPTable", vfpTablesOperationEntityDefinition);
            IModel model = this.Model;

            // Null tests on the ratio column bind no value and leave the parameter count as it is.
            if (criteria.OGRCondition.Operator == PredicateOperator.IS_NULL)
            {
                IConditional cond = StarfishQueryFactory.CreatePredicate(
                    StarfishQueryFactory.CreateAttributeOperand(
                        vfpTablesOperationEntityDefinition.GetAttribute(this.Layout.VFPTable.OilGasRatioId),
                        vFPTablesOperationSimpleTableReference),
                    PredicateOperator.IS_NULL);

                return cond;
            }
            else if (criteria.OGRCondition.Operator == PredicateOperator.IS_NOT_NULL)
            {
                IConditional cond = StarfishQueryFactory.CreatePredicate(
                    StarfishQueryFactory.CreateAttributeOperand(
                        vfpTablesOperationEntityDefinition.GetAttribute(this.Layout.VFPTable.OilGasRatioId),
                        vFPTablesOperationSimpleTableReference),
                    PredicateOperator.IS_NOT_NULL);

                return cond;
            }
            else if (criteria.OGRCondition.Operator == PredicateOperator.EQUAL_TO)
            {
                // The index comes from parameterBindings.Count before the append. Example: if a
                // liquid-rate EQUAL_TO has already added one binding to the same list, this
                // operand gets index 1 and its id is appended second.
                IConditional cond = StarfishQueryFactory.CreateBinaryPredicate(
                    StarfishQueryFactory.CreateAttributeOperand(
                        vfpTablesOperationEntityDefinition.GetAttribute(this.Layout.VFPTable.OilGasRatioId),
                        vFPTablesOperationSimpleTableReference),
                    PredicateOperator.EQUAL_TO,
                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Variable", 0));

                // The ratio value is bound as the InternalId integer of its Seabed sensitivity
                // variable.
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                    StarfishQueryFactory.CreateDataValue(this.ToImpl<SensitivityVariableSeabedImpl>(criteria.OGRCondition.SingletonConstraintValue).GetRootPart().GetInt(this.Layout.SensitivityVariableSeabed.InternalId))));

                return cond;
            }
            else if (criteria.OGRCondition.Operator == PredicateOperator.NOT_EQUAL_TO)
            {
                // NOT_EQUAL_TO differs from EQUAL_TO only in the operator; the binding is appended
                // the same way.
                IConditional cond = StarfishQueryFactory.CreateBinaryPredicate(
                    StarfishQueryFactory.CreateAttributeOperand(
                        vfpTablesOperationEntityDefinition.GetAttribute(this.Layout.VFPTable.OilGasRatioId),
                        vFPTablesOperationSimpleTableReference),
                    PredicateOperator.NOT_EQUAL_TO,
                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Variable", 0));

                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                    StarfishQueryFactory.CreateDataValue(this.ToImpl<SensitivityVariableSeabedImpl>(criteria.OGRCondition.SingletonConstraintValue).GetRootPart().GetInt(this.Layout.SensitivityVariableSeabed.InternalId))));

                return cond;
            }
            else if (criteria.OGRCondition.Operator == PredicateOperator.IN)
            {
                // One parameter slot covers the whole set of ratio ids.
                IConditional cond = StarfishQueryFactory.CreateBinaryPredicate(
                    StarfishQueryFactory.CreateAttributeOperand(
                        vfpTablesOperationEntityDefinition.GetAttribute(this.Layout.VFPTable.OilGasRatioId),
                        vFPTablesOperationSimpleTableReference),
                    PredicateOperator.IN,
                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Variable", 0));

                // When SetConstraintValues is present it is used in place of the singleton value.
                // A set of three variables binds an int array of their three InternalIds at the
                // one parameter index.
                if (criteria.OGRCondition.SetConstraintValues != null)
                {
                    int[] internalIds = new int[criteria.OGRCondition.SetConstraintValues.Count];
                    for (int index = 0; index < criteria.OGRCondition.SetConstraintValues.Count; index++)
                    {
                        // Each element is converted and read the same way as the singleton case,
                        // keeping the set's order.
                        internalIds[index] = this.ToImpl<SensitivityVariableSeabedImpl>(criteria.OGRCondition.SetConstraintValues[index]).GetRootPart().GetInt(this.Layout.SensitivityVariableSeabed.InternalId);
                    }

                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(internalIds)));
                }
                else
                {
                    // Without a set, a lone int id is bound for the IN test.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(this.ToImpl<SensitivityVariableSeabedImpl>(criteria.OGRCondition.SingletonConstraintValue).GetRootPart().GetInt(this.Layout.SensitivityVariableSeabed.InternalId))));
                }

                return cond;
            }
            else if (criteria.OGRCondition.Operator == PredicateOperator.NOT_IN)
            {
                // NOT_IN uses the same parameter layout as IN, with only the operator changed.
                IConditional cond = StarfishQueryFactory.CreateBinaryPredicate(
                    StarfishQueryFactory.CreateAttributeOperand(
                        vfpTablesOperationEntityDefinition.GetAttribute(this.Layout.VFPTable.OilGasRatioId),
                        vFPTablesOperationSimpleTableReference),
                    PredicateOperator.NOT_IN,
                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Variable", 0));

                // Here too a present set wins over the singleton, and exactly one binding is
                // appended in either case.
                if (criteria.OGRCondition.SetConstraintValues != null)
                {
                    int[] internalIds = new int[criteria.OGRCondition.SetConstraintValues.Count];
                    for (int index = 0; index < criteria.OGRCondition.SetConstraintValues.Count; index++)
                    {
                        internalIds[index] = this.ToImpl<SensitivityVariableSeabedImpl>(criteria.OGRCondition.SetConstraintValues[index]).GetRootPart().GetInt(this.Layout.SensitivityVariableSeabed.InternalId);
                    }

                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(internalIds)));
                }
                else
                {
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(this.ToImpl<SensitivityVariableSeabedImpl>(criteria.OGRCondition.SingletonConstraintValue).GetRootPart().GetInt(this.Layout.SensitivityVariableSeabed.InternalId))));
                }

                return cond;
            }

            // Any other operator on the ratio condition yields null, with parameterBindings left
            // unchanged.
            return null;
        }
    }
}
