/*
 * Builds query conditions on seven floating-point columns of the Darcy completion entity, each
 * joined through the damaged-zone reference entity, for the Seabed store's query processor. Each
 * builder takes the shared criteria and a caller-owned list of parameter bindings, resolves the
 * same table reference, and picks its output by the criterion's operator. A null test yields a
 * unary predicate with no binding. BETWEEN and NOT_BETWEEN yield null. Any other operator yields a
 * binary predicate plus exactly one appended value, whose position is the index its parameter
 * operand was given. The processor also reports the single concrete subtype name it handles.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Description("<b>DarcyCompletionModelSeabedImplAccessor</b> is the implementation accessor for " +
    "IImplDarcyCompletionModel mapped to the " +
    "Seabed data store.")]
[ExcludeFromCodeCoverage]
public partial class DarcyCompletionModelSeabedImplAccessor :
                        ImplAccessor<IImplDarcyCompletionModel>,
                        IAbstractEntityImplAccessor<IImplCompletionModel>,
                        IAbstractEntityImplAccessor<IImplModelItem>
{
[ExcludeFromCodeCoverage]
  internal partial class QueryProcessor : CompletionModelSeabedImplAccessor.QueryProcessor
    {
        /// <summary>
        /// Builds the condition on the completion vertical permeability ratio column. Example: with
        /// IS_NULL it returns a unary predicate and leaves parameterBindings as it was. With a
        /// comparison operator and two bindings already in the list, it creates parameter operand 2
        /// and appends one value, so the list grows to three entries.
        /// </summary>
        protected IConditional GetCompletionVerticalPermRatio(
            DarcyCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            // Stays null when the operator is BETWEEN or NOT_BETWEEN, because neither branch below
            // handles those and the last return passes this initial value back.
            IConditional result = null;
            // Resolved before the operator is inspected, so the lookup also runs for the BETWEEN
            // cases that end up returning null. All seven builders pass the same entity name and
            // reference entity here.
            ISimpleTableReference starTableRef = GetSimpleTableReference(
                            DarcyCompletionModelEntityConstants.DC_ENTITY_NAME,
                            this.Model.GetEntity(SeabedConstants.DAMAGED_ZONE_REFERENCE_ENTITY_NAME));

            // Null tests carry no value, so they take the unary CreatePredicate path and add
            // nothing to parameterBindings. The criterion's constraint values are never read on
            // this path.
            if (criteria.CompletionVerticalPermRatio.Operator == PredicateOperator.IS_NULL ||
                criteria.CompletionVerticalPermRatio.Operator == PredicateOperator.IS_NOT_NULL)
            {
                result = StarfishQueryFactory.CreatePredicate(
                                     StarfishQueryFactory.CreateAttributeOperand(
                                        starTableRef.QueryEntity.GetAttribute(SeabedConstants.DC_CPVR_COLUMN_NAME),
                                        starTableRef), criteria.CompletionVerticalPermRatio.Operator);
                return result;
            }
            else if (criteria.CompletionVerticalPermRatio.Operator != PredicateOperator.BETWEEN &&
                    criteria.CompletionVerticalPermRatio.Operator != PredicateOperator.NOT_BETWEEN)
            {
                // The parameter operand's index is read from parameterBindings.Count before the
                // value is appended below, so the operand refers to the slot that the following
                // Add fills. Adding any other binding between these two steps would shift that
                // slot.
                result = StarfishQueryFactory.CreateBinaryPredicate(
                                  StarfishQueryFactory.CreateAttributeOperand(
                                     starTableRef.QueryEntity.GetAttribute(SeabedConstants.DC_CPVR_COLUMN_NAME),
                                     starTableRef),
                                  criteria.CompletionVerticalPermRatio.Operator,
                                  StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                    QueryDataTypes.DOUBLE, "squawk"));
                // A non-null SetConstraintValues takes precedence over SingletonConstraintValue.
                // The cast to double[] throws InvalidCastException if the set holds another array
                // type. Either branch appends exactly one binding per call.
                if (criteria.CompletionVerticalPermRatio.SetConstraintValues != null)
                {
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue((double[])criteria.CompletionVerticalPermRatio.SetConstraintValues)));
                }
                else
                {
                    // Reached only when no set is given. The singleton is bound as it stands, with
                    // no null or range check in this method.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(criteria.CompletionVerticalPermRatio.SingletonConstraintValue)));
                }
                return result;
            }
            // Reached only for BETWEEN and NOT_BETWEEN, returning null with parameterBindings
            // unchanged.
            return result;
        }

        /// <summary>
        /// Applies the same operator dispatch to the compressibility column. With NOT_BETWEEN it
        /// returns null without touching parameterBindings, so code that combines several
        /// conditions has to handle a null result.
        /// </summary>
        protected IConditional GetCompressibility(
            DarcyCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            IConditional result = null;
            // The damaged-zone reference entity is fetched from this.Model on every call. Nothing
            // is kept between builders or between calls.
            ISimpleTableReference starTableRef = GetSimpleTableReference(
                            DarcyCompletionModelEntityConstants.DC_ENTITY_NAME,
                            this.Model.GetEntity(SeabedConstants.DAMAGED_ZONE_REFERENCE_ENTITY_NAME));

            if (criteria.Compressibility.Operator == PredicateOperator.IS_NULL ||
                criteria.Compressibility.Operator == PredicateOperator.IS_NOT_NULL)
            {
                // The criterion's operator is forwarded unchanged, so CreatePredicate decides
                // whether the test is for null or not null.
                result = StarfishQueryFactory.CreatePredicate(
                                     StarfishQueryFactory.CreateAttributeOperand(
                                        starTableRef.QueryEntity.GetAttribute(SeabedConstants.DC_COMPRESSIBILITY_COLUMN_NAME),
                                        starTableRef), criteria.Compressibility.Operator);
                return result;
            }
            else if (criteria.Compressibility.Operator != PredicateOperator.BETWEEN &&
                    criteria.Compressibility.Operator != PredicateOperator.NOT_BETWEEN)
            {
                // Example: if this is the first comparison built against an empty list, the
                // operand gets index 0 and the value appended below becomes entry 0.
                result = StarfishQueryFactory.CreateBinaryPredicate(
                                  StarfishQueryFactory.CreateAttributeOperand(
                                     starTableRef.QueryEntity.GetAttribute(SeabedConstants.DC_COMPRESSIBILITY_COLUMN_NAME),
                                     starTableRef),
                                  criteria.Compressibility.Operator,
                                  StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                    QueryDataTypes.DOUBLE, "squawk"));
                // The set form is checked before the singleton. A criterion that carries both
                // binds only the set.
                if (criteria.Compressibility.SetConstraintValues != null)
                {
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue((double[])criteria.Compressibility.SetConstraintValues)));
                }
                else
                {
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(criteria.Compressibility.SingletonConstraintValue)));
                }
                return result;
            }

            // Only BETWEEN and NOT_BETWEEN arrive here, and the initial null is returned.
            return result;
        }

        /// <summary>
        /// Overrides the base processor's subtype list. The same static array instance is returned
        /// on every call, so writing into the returned array changes what later calls see.
        /// </summary>
        protected override string[] GetConcreteSubtypeNames()
        {
            return ms_ConcreteSubtypeNames;
        }
        /// <summary>
        /// Holds one fully qualified type name. Because the field is static, a single array is
        /// shared by all QueryProcessor instances.
        /// </summary>
        private static string[] ms_ConcreteSubtypeNames = new[] { "Velroren.Production.Engineering.Core.Model.Seabed.DarcyCompletionModel" };

        /// <summary>
        /// Builds the condition on the damage depth column, using the same three-way split on the
        /// operator as the other builders.
        /// </summary>
        protected IConditional GetDamageDepth(
            DarcyCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            IConditional result = null;
            ISimpleTableReference starTableRef = GetSimpleTableReference(
                            DarcyCompletionModelEntityConstants.DC_ENTITY_NAME,
                            this.Model.GetEntity(SeabedConstants.DAMAGED_ZONE_REFERENCE_ENTITY_NAME));

            // IS_NOT_NULL produces the same unary shape as IS_NULL. The operator itself is what
            // tells them apart when it is passed to CreatePredicate.
            if (criteria.DamageDepth.Operator == PredicateOperator.IS_NULL || criteria.DamageDepth.Operator == PredicateOperator.IS_NOT_NULL)
            {
                result = StarfishQueryFactory.CreatePredicate(
                                     StarfishQueryFactory.CreateAttributeOperand(
                                        starTableRef.QueryEntity.GetAttribute(SeabedConstants.DC_CDDPTH_COLUMN_NAME),
                                        starTableRef), criteria.DamageDepth.Operator);
                return result;
            }
            else if (criteria.DamageDepth.Operator != PredicateOperator.BETWEEN &&
                            criteria.DamageDepth.Operator != PredicateOperator.NOT_BETWEEN)
            {
                // Example: after three earlier comparisons have been added to the same list, this
                // operand gets index 3 and the depth value becomes entry 3.
                result = StarfishQueryFactory.CreateBinaryPredicate(
                                  StarfishQueryFactory.CreateAttributeOperand(
                                     starTableRef.QueryEntity.GetAttribute(SeabedConstants.DC_CDDPTH_COLUMN_NAME),
                                     starTableRef),
                                  criteria.DamageDepth.Operator,
                                  StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                    QueryDataTypes.DOUBLE, "squawk"));
                // When the set is non-null, it is bound as a single array value rather than one
                // binding per element, so the list still grows by exactly one.
                if (criteria.DamageDepth.SetConstraintValues != null)
                {
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue((double[])criteria.DamageDepth.SetConstraintValues)));
                }
                else
                {
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(criteria.DamageDepth.SingletonConstraintValue)));
                }
                return result;
            }
            // Null is returned for BETWEEN and NOT_BETWEEN.
            return result;
        }

        /// <summary>
        /// Builds the condition on the damaged-zone permeability column. Its result and its effect
        /// on parameterBindings follow the same operator rules as the sibling builders.
        /// </summary>
        protected IConditional GetDamagedZonePermeability(
            DarcyCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            IConditional result = null;
            ISimpleTableReference starTableRef = GetSimpleTableReference(
                            DarcyCompletionModelEntityConstants.DC_ENTITY_NAME,
                            this.Model.GetEntity(SeabedConstants.DAMAGED_ZONE_REFERENCE_ENTITY_NAME));

            if (criteria.DamagedZonePermeability.Operator == PredicateOperator.IS_NULL ||
                    criteria.DamagedZonePermeability.Operator == PredicateOperator.IS_NOT_NULL)
            {
                // No parameter operand is created here, so Count-based indices for later builders
                // are unaffected by null tests.
                result = StarfishQueryFactory.CreatePredicate(
                                     StarfishQueryFactory.CreateAttributeOperand(
                                        starTableRef.QueryEntity.GetAttribute(SeabedConstants.DC_PERMEABILITY_COLUMN_NAME),
                                        starTableRef), criteria.DamagedZonePermeability.Operator);
                return result;
            }
            else if (criteria.DamagedZonePermeability.Operator != PredicateOperator.BETWEEN &&
                            criteria.DamagedZonePermeability.Operator != PredicateOperator.NOT_BETWEEN)
            {
                // The operand is typed DOUBLE. The bound value comes from a double or a double
                // array, so the declared type and the bound data agree.
                result = StarfishQueryFactory.CreateBinaryPredicate(
                                  StarfishQueryFactory.CreateAttributeOperand(
                                     starTableRef.QueryEntity.GetAttribute(SeabedConstants.DC_PERMEABILITY_COLUMN_NAME),
                                     starTableRef),
                                  criteria.DamagedZonePermeability.Operator,
                                  StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                    QueryDataTypes.DOUBLE, "squawk"));
                // Precedence is set over singleton. If the set is null, the singleton is bound
                // even when its value is the type's default.
                if (criteria.DamagedZonePermeability.SetConstraintValues != null)
                {
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue((double[])criteria.DamagedZonePermeability.SetConstraintValues)));
                }
                else
                {
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(criteria.DamagedZonePermeability.SingletonConstraintValue)));
                }
                return result;
            }
            return result;
        }

        /// <summary>
        /// Builds the condition on the damaged-zone permeability ratio column. This is a different
        /// column from the vertical permeability ratio handled by the first builder.
        /// </summary>
        protected IConditional GetDamagedZonePermRatio(
            DarcyCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            IConditional result = null;
            ISimpleTableReference starTableRef = GetSimpleTableReference(
                            DarcyCompletionModelEntityConstants.DC_ENTITY_NAME,
                            this.Model.GetEntity(SeabedConstants.DAMAGED_ZONE_REFERENCE_ENTITY_NAME));

            if (criteria.DamagedZonePermRatio.Operator == PredicateOperator.IS_NULL ||
                    criteria.DamagedZonePermRatio.Operator == PredicateOperator.IS_NOT_NULL)
            {
                // The unary predicate refers to the ratio attribute through the table reference
                // resolved above, so it shares that reference's table with the other conditions.
                result = StarfishQueryFactory.CreatePredicate(
                                     StarfishQueryFactory.CreateAttributeOperand(
                                        starTableRef.QueryEntity.GetAttribute(SeabedConstants.DC_PERMEABILITYRATIO_COLUMN_NAME),
                                        starTableRef), criteria.DamagedZonePermRatio.Operator);
                return result;
            }
            else if (criteria.DamagedZonePermRatio.Operator != PredicateOperator.BETWEEN &&
                            criteria.DamagedZonePermRatio.Operator != PredicateOperator.NOT_BETWEEN)
            {
                // The index comes from the current list length. If a caller builds this after the
                // skin and thickness conditions, it takes the index after theirs, whatever order
                // the conditions are later combined in.
                result = StarfishQueryFactory.CreateBinaryPredicate(
                                  StarfishQueryFactory.CreateAttributeOperand(
                                     starTableRef.QueryEntity.GetAttribute(SeabedConstants.DC_PERMEABILITYRATIO_COLUMN_NAME),
                                     starTableRef),
                                  criteria.DamagedZonePermRatio.Operator,
                                  StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                    QueryDataTypes.DOUBLE, "squawk"));
                // The cast mirrors the other builders. A set of another element type fails here
                // before anything is appended, leaving the list as it was.
                if (criteria.DamagedZonePermRatio.SetConstraintValues != null)
                {
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue((double[])criteria.DamagedZonePermRatio.SetConstraintValues)));
                }
                else
                {
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(criteria.DamagedZonePermRatio.SingletonConstraintValue)));
                }
                return result;
            }
            return result;
        }

        /// <summary>
        /// Builds the condition on the damaged-zone skin column. Null tests give a unary predicate,
        /// BETWEEN forms give null, and other operators give a binary predicate with one binding.
        /// </summary>
        protected IConditional GetDamagedZoneSkin(
            DarcyCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            IConditional result = null;
            ISimpleTableReference starTableRef = GetSimpleTableReference(
                            DarcyCompletionModelEntityConstants.DC_ENTITY_NAME,
                            this.Model.GetEntity(SeabedConstants.DAMAGED_ZONE_REFERENCE_ENTITY_NAME));

            if (criteria.DamagedZoneSkin.Operator == PredicateOperator.IS_NULL ||
                criteria.DamagedZoneSkin.Operator == PredicateOperator.IS_NOT_NULL)
            {
                // The returned predicate has no parameter, so a query made only of null tests ends
                // with an empty binding list.
                result = StarfishQueryFactory.CreatePredicate(
                                     StarfishQueryFactory.CreateAttributeOperand(
                                        starTableRef.QueryEntity.GetAttribute(SeabedConstants.DC_SKIN_COLUMN_NAME),
                                        starTableRef), criteria.DamagedZoneSkin.Operator);
                return result;
            }
            else if (criteria.DamagedZoneSkin.Operator != PredicateOperator.BETWEEN &&
                                criteria.DamagedZoneSkin.Operator != PredicateOperator.NOT_BETWEEN)
            {
                // Example: with an empty list and a single skin value of 2.5, this creates operand
                // 0 and appends 2.5 as entry 0.
                result = StarfishQueryFactory.CreateBinaryPredicate(
                                  StarfishQueryFactory.CreateAttributeOperand(
                                     starTableRef.QueryEntity.GetAttribute(SeabedConstants.DC_SKIN_COLUMN_NAME),
                                     starTableRef),
                                  criteria.DamagedZoneSkin.Operator,
                                  StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                    QueryDataTypes.DOUBLE, "squawk"));
                // The set branch and the singleton branch differ only in what is bound. Both leave
                // the predicate built above unchanged.
                if (criteria.DamagedZoneSkin.SetConstraintValues != null)
                {
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue((double[])criteria.DamagedZoneSkin.SetConstraintValues)));
                }
                else
                {
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(criteria.DamagedZoneSkin.SingletonConstraintValue)));
                }
                return result;
            }

            // Returns the initial null for BETWEEN and NOT_BETWEEN.
            return result;
        }

        /// <summary>
        /// Builds the condition on the damaged-zone thickness column, in the same shape as every
        /// other builder here.
        /// </summary>
        protected IConditional GetDamagedZoneThickness(
            DarcyCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            IConditional result = null;
            ISimpleTableReference starTableRef = GetSimpleTableReference(
                            DarcyCompletionModelEntityConstants.DC_ENTITY_NAME,
                            this.Model.GetEntity(SeabedConstants.DAMAGED_ZONE_REFERENCE_ENTITY_NAME));

            // Checked first, so a null test never reaches the BETWEEN check or touches the
            // constraint values.
            if (criteria.DamagedZoneThickness.Operator == PredicateOperator.IS_NULL ||
                    criteria.DamagedZoneThickness.Operator == PredicateOperator.IS_NOT_NULL)
            {
                result = StarfishQueryFactory.CreatePredicate(
                                     StarfishQueryFactory.CreateAttributeOperand(
                                        starTableRef.QueryEntity.GetAttribute(SeabedConstants.DC_THICKNESS_COLUMN_NAME),
                                        starTableRef), criteria.DamagedZoneThickness.Operator);
                return result;
            }
            else if (criteria.DamagedZoneThickness.Operator != PredicateOperator.BETWEEN &&
                            criteria.DamagedZoneThickness.Operator != PredicateOperator.NOT_BETWEEN)
            {
                // The operator is passed into the binary predicate as given. Only BETWEEN and
                // NOT_BETWEEN are excluded before this point.
                result = StarfishQueryFactory.CreateBinaryPredicate(
                                  StarfishQueryFactory.CreateAttributeOperand(
                                     starTableRef.QueryEntity.GetAttribute(SeabedConstants.DC_THICKNESS_COLUMN_NAME),
                                     starTableRef),
                                  criteria.DamagedZoneThickness.Operator,
                                  StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                    QueryDataTypes.DOUBLE, "squawk"));
                // Exactly one value is appended, matching the single parameter operand created
                // above. This keeps the list length equal to the number of comparison operands
                // built so far.
                if (criteria.DamagedZoneThickness.SetConstraintValues != null)
                {
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue((double[])criteria.DamagedZoneThickness.SetConstraintValues)));
                }
                else
                {
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(criteria.DamagedZoneThickness.SingletonConstraintValue)));
                }
                return result;
            }
            // Only the BETWEEN and NOT_BETWEEN cases end here, returning null and adding no
            // binding.
            return result;
        }
    }
}
}
