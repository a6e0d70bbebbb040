/*
 * Turns the per-attribute filters held in a PerforationGunAccessor.QueryCriteria into Starfish
 * query conditionals over the "PerforationGun" table, and supplies that table's key column. The
 * six Get methods follow one pattern, chosen by the attribute's operator. IS_NULL and IS_NOT_NULL
 * give a value-free predicate. BETWEEN and NOT_BETWEEN give null. Any other operator gives a
 * binary predicate whose parameter slot is numbered by the current size of the shared
 * parameterBindings list, and the matching value is then appended to that list. Because slot
 * numbers come from that list's count, every predicate built for one query must use the same list,
 * and each value must be appended right after its predicate is created.
 */
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>PerforationGunSeabedImplAccessor</b> is the implementation accessor for IImplPerforationGun
    /// mapped to the Seabed data store. 
    /// </summary>
    public partial class PerforationGunSeabedImplAccessor : ImplAccessor<IImplPerforationGun>
    {
        /// <summary>
        /// Enables GetElements to retrieve data stored by accessing the Seabed data store
        /// through the Starfish API. 
        /// </summary>
        internal partial class QueryProcessor : NamedItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Provides a mechanism for mapping entity attributes onto bespoke query conditionals.
            /// </summary>
            /// <param name="criteria">Specifies query criteria.</param>
            protected IConditional GetSectionIStandOff(PerforationGunAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Stays null on the BETWEEN/NOT_BETWEEN path, so that path returns null and adds
                // no binding.
                IConditional additionalConstraint = null;
                // The table reference is looked up again on every call; the attribute operand
                // below is tied to this reference.
                ISimpleTableReference perforationGunSeabedProviderReference = base.GetSimpleTableReference("PerforationGun", base.Model.GetEntity("PerforationGun"));
                // Null tests compare against no value, so this branch creates no parameter operand
                // and leaves parameterBindings unchanged.
                if (criteria.SectionIStandOff.Operator == PredicateOperator.IS_NULL || criteria.SectionIStandOff.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // Passes the criterion's own operator through, so the same call serves both
                    // IS_NULL and IS_NOT_NULL.
                    additionalConstraint = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(perforationGunSeabedProviderReference.QueryEntity.GetAttribute("SectionIStandOff"), perforationGunSeabedProviderReference), criteria.SectionIStandOff.Operator);
                    return additionalConstraint;
                }
                else if (criteria.SectionIStandOff.Operator != PredicateOperator.BETWEEN && criteria.SectionIStandOff.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter index is read from parameterBindings.Count before anything is
                    // added. For example, if two bindings already exist, this operand gets index
                    // 2, and the value added next lands at position 2, keeping slot and value
                    // aligned.
                    additionalConstraint = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(perforationGunSeabedProviderReference.QueryEntity.GetAttribute("SectionIStandOff"), perforationGunSeabedProviderReference), criteria.SectionIStandOff.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "value"));
                    // A set of values takes priority over the single value; when both are present,
                    // the singleton is ignored.
                    if (criteria.SectionIStandOff.SetConstraintValues != null)
                    {
                        // The whole set is bound as one array value under the single parameter
                        // slot. SetConstraintValues must really be a double[] at run time, or the
                        // cast throws InvalidCastException.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.SectionIStandOff.SetConstraintValues)));
                    }
                    else
                    {
                        // Exactly one binding is added on either branch, so each binary predicate
                        // consumes one slot.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.SectionIStandOff.SingletonConstraintValue)));
                    }
                    return additionalConstraint;
                }
                else
                {
                    // BETWEEN and NOT_BETWEEN reach here and return null without touching
                    // parameterBindings.
                    return additionalConstraint;
                }
            }

            /// <summary>
            /// Provides a mechanism for mapping entity attributes onto bespoke query conditionals.
            /// </summary>
            /// <param name="criteria">Specifies query criteria.</param>
            protected IConditional GetSectionITotalPenetration(PerforationGunAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional additionalConstraint = null;
                // Same three-way pattern as GetSectionIStandOff, applied to the
                // SectionITotalPenetration attribute and criterion.
                ISimpleTableReference perforationGunSeabedProviderReference = base.GetSimpleTableReference("PerforationGun", base.Model.GetEntity("PerforationGun"));
                if (criteria.SectionITotalPenetration.Operator == PredicateOperator.IS_NULL || criteria.SectionITotalPenetration.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    additionalConstraint = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(perforationGunSeabedProviderReference.QueryEntity.GetAttribute("SectionITotalPenetration"), perforationGunSeabedProviderReference), criteria.SectionITotalPenetration.Operator);
                    return additionalConstraint;
                }
                else if (criteria.SectionITotalPenetration.Operator != PredicateOperator.BETWEEN && criteria.SectionITotalPenetration.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The slot index is taken before the Add below, so the relative order of this
                    // line and the Add must not be swapped.
                    additionalConstraint = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(perforationGunSeabedProviderReference.QueryEntity.GetAttribute("SectionITotalPenetration"), perforationGunSeabedProviderReference), criteria.SectionITotalPenetration.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "value"));
                    if (criteria.SectionITotalPenetration.SetConstraintValues != null)
                    {
                        // The set value must be a double[] instance for this cast to succeed.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.SectionITotalPenetration.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.SectionITotalPenetration.SingletonConstraintValue)));
                    }
                    return additionalConstraint;
                }
                else
                {
                    // Null for BETWEEN/NOT_BETWEEN, with no binding appended.
                    return additionalConstraint;
                }
            }

            /// <summary>
            /// Provides a mechanism for mapping entity attributes onto bespoke query conditionals.
            /// </summary>
            /// <param name="criteria">Specifies query criteria.</param>
            protected IConditional GetShotDensity(PerforationGunAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional additionalConstraint = null;
                ISimpleTableReference perforationGunSeabedProviderReference = base.GetSimpleTableReference("PerforationGun", base.Model.GetEntity("PerforationGun"));
                // Same pattern again, for ShotDensity: null tests give a unary predicate, and
                // other operators except the range pair give a bound double parameter.
                if (criteria.ShotDensity.Operator == PredicateOperator.IS_NULL || criteria.ShotDensity.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    additionalConstraint = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(perforationGunSeabedProviderReference.QueryEntity.GetAttribute("ShotDensity"), perforationGunSeabedProviderReference), criteria.ShotDensity.Operator);
                    return additionalConstraint;
                }
                else if (criteria.ShotDensity.Operator != PredicateOperator.BETWEEN && criteria.ShotDensity.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Count-based slot index again, so a ShotDensity predicate built after, say, a
                    // StandOff predicate on the same list gets the next index.
                    additionalConstraint = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(perforationGunSeabedProviderReference.QueryEntity.GetAttribute("ShotDensity"), perforationGunSeabedProviderReference), criteria.ShotDensity.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "value"));
                    if (criteria.ShotDensity.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.ShotDensity.SetConstraintValues)));
                    }
                    else
                    {
                        // The single double value is bound when no set is given.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ShotDensity.SingletonConstraintValue)));
                    }
                    return additionalConstraint;
                }
                else
                {
                    return additionalConstraint;
                }
            }

            /// <summary>
            /// Provides a mechanism for mapping entity attributes onto bespoke query conditionals.
            /// </summary>
            /// <param name="criteria">Specifies query criteria.</param>
            protected IConditional GetStandOff(PerforationGunAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional additionalConstraint = null;
                ISimpleTableReference perforationGunSeabedProviderReference = base.GetSimpleTableReference("PerforationGun", base.Model.GetEntity("PerforationGun"));
                // Same pattern for the StandOff attribute.
                if (criteria.StandOff.Operator == PredicateOperator.IS_NULL || criteria.StandOff.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    additionalConstraint = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(perforationGunSeabedProviderReference.QueryEntity.GetAttribute("StandOff"), perforationGunSeabedProviderReference), criteria.StandOff.Operator);
                    return additionalConstraint;
                }
                else if (criteria.StandOff.Operator != PredicateOperator.BETWEEN && criteria.StandOff.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Binary predicate on StandOff with a DOUBLE parameter operand named "value".
                    additionalConstraint = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(perforationGunSeabedProviderReference.QueryEntity.GetAttribute("StandOff"), perforationGunSeabedProviderReference), criteria.StandOff.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "value"));
                    if (criteria.StandOff.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.StandOff.SetConstraintValues)));
                    }
                    else
                    {
                        // Singleton fallback; one binding is appended whichever branch runs.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.StandOff.SingletonConstraintValue)));
                    }
                    return additionalConstraint;
                }
                else
                {
                    // Range operators produce no conditional here.
                    return additionalConstraint;
                }
            }

            /// <summary>
            /// Provides a mechanism for mapping entity attributes onto bespoke query conditionals.
            /// </summary>
            /// <param name="criteria">Specifies query criteria.</param>
            protected IConditional GetUseAPI19BToRP43(PerforationGunAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional additionalConstraint = null;
                ISimpleTableReference perforationGunSeabedProviderReference = base.GetSimpleTableReference("PerforationGun", base.Model.GetEntity("PerforationGun"));
                // Same operator split, but this attribute holds a bool that the query side treats
                // as an integer.
                if (criteria.UseAPI19BToRP43.Operator == PredicateOperator.IS_NULL || criteria.UseAPI19BToRP43.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    additionalConstraint = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(perforationGunSeabedProviderReference.QueryEntity.GetAttribute("UseAPI19BToRP43"), perforationGunSeabedProviderReference), criteria.UseAPI19BToRP43.Operator);
                    return additionalConstraint;
                }
                else if (criteria.UseAPI19BToRP43.Operator != PredicateOperator.BETWEEN && criteria.UseAPI19BToRP43.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter operand is typed INTEGER and named "boolean", so the values
                    // bound below must be ints rather than bools.
                    additionalConstraint = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(perforationGunSeabedProviderReference.QueryEntity.GetAttribute("UseAPI19BToRP43"), perforationGunSeabedProviderReference), criteria.UseAPI19BToRP43.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "boolean"));
                    if (criteria.UseAPI19BToRP43.SetConstraintValues != null)
                    {
                        // The int array is sized from the set's Count, so it has one slot per
                        // bool.
                        int[] setConstraintValues = new int[criteria.UseAPI19BToRP43.SetConstraintValues.Count];
                        // The set must really be a List<bool>, or this cast throws
                        // InvalidCastException.
                        List<bool> setConstraintValues0 = (List<bool>)criteria.UseAPI19BToRP43.SetConstraintValues;
                        for (int i0 = 0; i0 < criteria.UseAPI19BToRP43.SetConstraintValues.Count; i0++)
                        {
                            // Each bool is converted element by element through
                            // NamedItemSeabedImpl.ConvertToInt32Internal, so the query sees the
                            // same integer encoding as the single-value case.
                            setConstraintValues[i0] = NamedItemSeabedImpl.ConvertToInt32Internal(setConstraintValues0[i0]);
                        }
                        // The converted int array is bound as one value under the single slot
                        // reserved above.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintValues)));
                    }
                    else
                    {
                        // The single bool is converted with the same helper before binding,
                        // keeping single and set comparisons consistent.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.UseAPI19BToRP43.SingletonConstraintValue))));
                    }
                    return additionalConstraint;
                }
                else
                {
                    // Null for BETWEEN/NOT_BETWEEN, matching the double-valued methods.
                    return additionalConstraint;
                }
            }

            /// <summary>
            /// Provides a mechanism for mapping entity attributes onto bespoke query conditionals.
            /// </summary>
            /// <param name="criteria">Specifies query criteria.</param>
            protected IConditional GetWebThickness(PerforationGunAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional additionalConstraint = null;
                ISimpleTableReference perforationGunSeabedProviderReference = base.GetSimpleTableReference("PerforationGun", base.Model.GetEntity("PerforationGun"));
                // Same pattern for WebThickness, with double values like the other numeric
                // attributes.
                if (criteria.WebThickness.Operator == PredicateOperator.IS_NULL || criteria.WebThickness.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    additionalConstraint = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(perforationGunSeabedProviderReference.QueryEntity.GetAttribute("WebThickness"), perforationGunSeabedProviderReference), criteria.WebThickness.Operator);
                    return additionalConstraint;
                }
                else if (criteria.WebThickness.Operator != PredicateOperator.BETWEEN && criteria.WebThickness.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The slot index comes from the current binding count, as in the other
                    // methods.
                    additionalConstraint = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(perforationGunSeabedProviderReference.QueryEntity.GetAttribute("WebThickness"), perforationGunSeabedProviderReference), criteria.WebThickness.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "value"));
                    if (criteria.WebThickness.SetConstraintValues != null)
                    {
                        // The set of values must be a double[] at run time.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.WebThickness.SetConstraintValues)));
                    }
                    else
                    {
                        // One binding is added for the single value, keeping the list aligned with
                        // the slot indices.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.WebThickness.SingletonConstraintValue)));
                    }
                    return additionalConstraint;
                }
                else
                {
                    // Range operators fall through to null here too.
                    return additionalConstraint;
                }
            }

            /// <summary>
            /// Returns the primary keys for implementations of this type
            /// </summary>
            /// <returns>Returns the Primary Key Attributes for this entity constructed for the queried subset of columns.</returns>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                // The entity definition is fetched once and used both to resolve the key attribute
                // and to build the table reference.
                IEntityDefinition perforationGunEntity = base.Model.GetEntity("PerforationGun");
                // Returns a one-element array holding only the PerforationGunId column, bound to
                // the same "PerforationGun" table reference used by the conditionals above.
                return new IOperand[] { 
                StarfishQueryFactory.CreateAttributeOperand(perforationGunEntity.GetAttribute("PerforationGunId"), base.GetSimpleTableReference("PerforationGun", perforationGunEntity))};
            }
        }
    }
}
