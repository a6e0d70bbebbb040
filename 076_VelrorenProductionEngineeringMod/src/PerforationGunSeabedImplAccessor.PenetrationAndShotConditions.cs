/*
 * Builds query predicates that filter perforation-gun records on four double-valued columns:
 * modified API penetration, nominal shot density, offset angle and open perforations. Each of the
 * four methods resolves the same table reference, using the names in the nested Common class, and
 * picks a predicate shape from the criterion's operator. The null tests become a unary predicate
 * with no parameter. The other handled operators become a binary predicate whose right side is a
 * numbered parameter, and the matching value is appended to the caller's parameterBindings list.
 * Parameter numbers come from that list's current length, so conditions built in sequence must
 * share one list.
 */
using System.Linq;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// <b>PerforationGunSeabedImplAccessor</b> is the implementation accessor for IImplPerforationGun mapped to the Seabed data store.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public partial class PerforationGunSeabedImplAccessor
        : ImplAccessor<IImplPerforationGun>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// QueryProcessor (for PerforationGunSeabedImplAccessor)
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        internal new partial class QueryProcessor
            : NamedItemSeabedImplAccessor.QueryProcessor

        {
            /// <summary>
            /// The names this part's conditions use: the entity and its table, each property's
            /// attribute (named after the property) and the data type of the parameters.
            /// </summary>
            private static class Common
            {
                /// <summary>
                /// Entity name passed to Model.GetEntity to find the queried table.
                /// </summary>
                internal const string PerforationGun = "PerforationGun";
                /// <summary>
                /// Alias for the simple table reference; its text equals PerforationGun, so the
                /// reference and the entity carry the same name.
                /// </summary>
                internal const string BigRewriteModelItem = "PerforationGun";
                /// <summary>
                /// Attribute read by GetModifiedAPIPenetration; the string, not the constant's
                /// name, is what the query looks up.
                /// </summary>
                internal const string NegBHP = "ModifiedAPIPenetration";
                /// <summary>
                /// Attribute read by GetNominalShotDensity.
                /// </summary>
                internal const string PerforationHoldDensityProp = "NominalShotDensity";
                /// <summary>
                /// Attribute read by GetOffsetAngle.
                /// </summary>
                internal const string PerforationHoldPhaseProp = "OffsetAngle";
                /// <summary>
                /// Attribute read by GetOpenPerforations.
                /// </summary>
                internal const string OpenHoleLengthProp = "OpenPerforations";
                /// <summary>
                /// Type name given to every parameter operand built here, alongside
                /// QueryDataTypes.DOUBLE.
                /// </summary>
                internal const string Actual = "DOUBLE";
            }

            /// <summary>
            /// Gets the query conditional for `ModifiedApiPenetration`.
            /// </summary>
            protected IConditional GetModifiedAPIPenetration(PerforationGunAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Stays null on any path that builds no predicate, and that null is then the
                // result.
                IConditional conditional = null;
                // Every attribute operand in this method is bound to this reference, so the
                // predicate targets the PerforationGun table.
                ISimpleTableReference tableReference = GetSimpleTableReference(Common.BigRewriteModelItem, Model.GetEntity(Common.PerforationGun));
                // IS_NULL and IS_NOT_NULL compare with no value, so they take the unary form and
                // leave parameterBindings untouched.
                if (criteria.ModifiedAPIPenetration.Operator == PredicateOperator.IS_NULL || criteria.ModifiedAPIPenetration.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(Common.NegBHP), tableReference),
                        criteria.ModifiedAPIPenetration.Operator);
                    return conditional;
                }

                // Every operator except the null tests, BETWEEN and NOT_BETWEEN takes one
                // right-hand parameter. For BETWEEN or NOT_BETWEEN this block is skipped, so the
                // method returns null and adds no binding.
                if (criteria.ModifiedAPIPenetration.Operator != PredicateOperator.BETWEEN && criteria.ModifiedAPIPenetration.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter index is the list's count read before the value is added, so
                    // operand and value line up: with two bindings already present, the operand
                    // gets index 2 and its value lands at position 2.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(Common.NegBHP), tableReference),
                            criteria.ModifiedAPIPenetration.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, Common.Actual));
                    // A non-null set is copied to an array and bound as a single value, so a set
                    // operator still fills one parameter slot; otherwise the single value is
                    // bound.
                    if (criteria.ModifiedAPIPenetration.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ModifiedAPIPenetration.SetConstraintValues.ToArray())));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ModifiedAPIPenetration.SingletonConstraintValue)));
                    }

                    // The list has grown by exactly one here, so the next condition built with it
                    // gets the following index.
                    return conditional;
                }

                // Reached only for BETWEEN and NOT_BETWEEN.
                return conditional;
            }

            /// <summary>
            /// Gets the query conditional for `NominalShotDensity`.
            /// </summary>
            protected IConditional GetNominalShotDensity(PerforationGunAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference tableReference = GetSimpleTableReference(Common.BigRewriteModelItem, Model.GetEntity(Common.PerforationGun));
                // Same branching as GetModifiedAPIPenetration, applied to the NominalShotDensity
                // criterion and the NominalShotDensity attribute.
                if (criteria.NominalShotDensity.Operator == PredicateOperator.IS_NULL || criteria.NominalShotDensity.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(Common.PerforationHoldDensityProp), tableReference),
                        criteria.NominalShotDensity.Operator);
                    return conditional;
                }

                if (criteria.NominalShotDensity.Operator != PredicateOperator.BETWEEN && criteria.NominalShotDensity.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The operand must be created before the Add below; adding first would shift
                    // its index one past its own value.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(Common.PerforationHoldDensityProp), tableReference),
                            criteria.NominalShotDensity.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, Common.Actual));
                    // When the set is present it takes precedence and SingletonConstraintValue is
                    // ignored.
                    if (criteria.NominalShotDensity.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.NominalShotDensity.SetConstraintValues.ToArray())));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.NominalShotDensity.SingletonConstraintValue)));
                    }

                    return conditional;
                }

                // Null here means BETWEEN or NOT_BETWEEN was requested for shot density.
                return conditional;
            }

            /// <summary>
            /// Gets the query conditional for `OffsetAngle`.
            /// </summary>
            protected IConditional GetOffsetAngle(PerforationGunAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference tableReference = GetSimpleTableReference(Common.BigRewriteModelItem, Model.GetEntity(Common.PerforationGun));
                // The offset angle follows the same three cases: null test, single-parameter
                // operator, or the range operators that fall through.
                if (criteria.OffsetAngle.Operator == PredicateOperator.IS_NULL || criteria.OffsetAngle.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(Common.PerforationHoldPhaseProp), tableReference),
                        criteria.OffsetAngle.Operator);
                    return conditional;
                }

                if (criteria.OffsetAngle.Operator != PredicateOperator.BETWEEN && criteria.OffsetAngle.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The offset angle is compared as a double parameter like the other three
                    // columns.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(Common.PerforationHoldPhaseProp), tableReference),
                            criteria.OffsetAngle.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, Common.Actual));
                    // Exactly one of these two branches runs, so the binding count rises by one
                    // whatever the value's shape.
                    if (criteria.OffsetAngle.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.OffsetAngle.SetConstraintValues.ToArray())));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.OffsetAngle.SingletonConstraintValue)));
                    }

                    return conditional;
                }

                // Null result for the range operators, with parameterBindings unchanged.
                return conditional;
            }

            /// <summary>
            /// Gets the query conditional for `OpenPerforations`.
            /// </summary>
            protected IConditional GetOpenPerforations(PerforationGunAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference tableReference = GetSimpleTableReference(Common.BigRewriteModelItem, Model.GetEntity(Common.PerforationGun));
                // Open perforations use the OpenPerforations attribute, with the same operator
                // split as the other three methods.
                if (criteria.OpenPerforations.Operator == PredicateOperator.IS_NULL || criteria.OpenPerforations.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(Common.OpenHoleLengthProp), tableReference),
                        criteria.OpenPerforations.Operator);
                    return conditional;
                }

                if (criteria.OpenPerforations.Operator != PredicateOperator.BETWEEN && criteria.OpenPerforations.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Index taken from the current count, as in the other methods, keeps this
                    // parameter in step with any bindings added earlier by the caller.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(Common.OpenHoleLengthProp), tableReference),
                            criteria.OpenPerforations.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, Common.Actual));
                    // A set is turned into an array before binding; a singleton value is bound as
                    // it is.
                    if (criteria.OpenPerforations.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.OpenPerforations.SetConstraintValues.ToArray())));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.OpenPerforations.SingletonConstraintValue)));
                    }

                    return conditional;
                }

                // Reached only for BETWEEN and NOT_BETWEEN, returning null.
                return conditional;
            }
        }
    }
}
