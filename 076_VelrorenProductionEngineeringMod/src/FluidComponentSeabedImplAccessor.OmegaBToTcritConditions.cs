/*
 * Builds query conditions that filter fluid components on single numeric columns of the
 * PVT_COMPONENT table, with one method per criterion held in FluidComponentAccessor.QueryCriteria.
 * Each method resolves the table reference, then picks a predicate shape from the criterion's
 * operator: a null test with no parameter, or a binary comparison against a DOUBLE parameter whose
 * value it appends to the shared parameterBindings list. The parameter's index is read from that
 * list's count just before the append, so the same list has to be passed to every method, in the
 * order the conditions are built. BETWEEN and NOT_BETWEEN yield null and add no binding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class FluidComponentSeabedImplAccessor : ImplAccessor<IImplFluidComponent>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        internal partial class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Builds the OmegaB condition against the AC column. For BETWEEN and NOT_BETWEEN it
            /// returns null and leaves parameterBindings untouched, so the caller must cope with a
            /// null condition.
            /// </summary>
            protected IConditional GetOmegaB(FluidComponentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var predicate = default(IConditional);

                // Every method here asks for the alias PVT_COMPONENT bound to the
                // PVTFluidComponent entity, and the reference is fetched on each call rather than
                // kept; column attributes below are looked up through this reference's
                // QueryEntity.
                var componentTableReference = this.GetSimpleTableReference(
                    "PVT_COMPONENT", this.Model.GetEntity("PVTFluidComponent"));

                // A null test needs no right-hand value, so this branch returns before any
                // parameter operand is made and the count of parameterBindings stays as it was.
                if (criteria.OmegaB.Operator == PredicateOperator.IS_NULL ||
                    criteria.OmegaB.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            componentTableReference.QueryEntity.GetAttribute("AC"),
                            componentTableReference), criteria.OmegaB.Operator);

                    return predicate;
                }

                // Any operator that is neither a null test nor one of the two range forms gets a
                // single right-hand parameter.
                if (criteria.OmegaB.Operator != PredicateOperator.BETWEEN &&
                    criteria.OmegaB.Operator != PredicateOperator.NOT_BETWEEN)
                {

                    // The operand index is parameterBindings.Count taken before the Add below, so
                    // it names the slot the value is about to fill: with two bindings already
                    // present, the operand gets index 2 and the value lands at index 2. Adding the
                    // value first would leave the operand pointing one past it.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            componentTableReference.QueryEntity.GetAttribute("AC"),
                            componentTableReference), criteria.OmegaB.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "omegaB"));

                    // A non-null set wins over the singleton value. The whole double array goes
                    // into one data value, so exactly one binding is appended on either branch and
                    // the index stays in step.
                    if (criteria.OmegaB.SetConstraintValues != null)
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue((double[])
                                    criteria.OmegaB.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(criteria.OmegaB.SingletonConstraintValue)));
                    }

                    return predicate;
                }

                // Only BETWEEN and NOT_BETWEEN reach this line, which returns the default null.
                return predicate;
            }

            /// <summary>
            /// Same shape as GetOmegaB, applied to the PARACHOR column with the parameter named
            /// parachor.
            /// </summary>
            protected IConditional GetParachor(FluidComponentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var predicate = default(IConditional);

                var componentTableReference = this.GetSimpleTableReference(
                    "PVT_COMPONENT", this.Model.GetEntity("PVTFluidComponent"));

                // IS_NULL and IS_NOT_NULL build a unary predicate on PARACHOR and return without
                // touching the bindings.
                if (criteria.Parachor.Operator == PredicateOperator.IS_NULL ||
                    criteria.Parachor.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            componentTableReference.QueryEntity.GetAttribute("PARACHOR"),
                            componentTableReference), criteria.Parachor.Operator);

                    return predicate;
                }

                if (criteria.Parachor.Operator != PredicateOperator.BETWEEN &&
                    criteria.Parachor.Operator != PredicateOperator.NOT_BETWEEN)
                {

                    // The index is read from the current count, so this condition's value must be
                    // appended before any other method adds to the same list.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            componentTableReference.QueryEntity.GetAttribute("PARACHOR"),
                            componentTableReference), criteria.Parachor.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "parachor"));

                    // The explicit cast requires the stored set to be a double array; either
                    // branch appends one value.
                    if (criteria.Parachor.SetConstraintValues != null)
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue((double[])
                                    criteria.Parachor.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(criteria.Parachor.SingletonConstraintValue)));
                    }

                    return predicate;
                }

                // Reached for the two range operators only, giving null with no binding added.
                return predicate;
            }

            /// <summary>
            /// Builds the Pcrit condition on the PCRIT column, following the same three-way split
            /// on the operator as the other methods here.
            /// </summary>
            protected IConditional GetPcrit(FluidComponentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var predicate = default(IConditional);

                var componentTableReference = this.GetSimpleTableReference(
                    "PVT_COMPONENT", this.Model.GetEntity("PVTFluidComponent"));

                // Null tests produce a parameterless predicate and return at once.
                if (criteria.Pcrit.Operator == PredicateOperator.IS_NULL ||
                    criteria.Pcrit.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            componentTableReference.QueryEntity.GetAttribute("PCRIT"),
                            componentTableReference), criteria.Pcrit.Operator);

                    return predicate;
                }

                if (criteria.Pcrit.Operator != PredicateOperator.BETWEEN &&
                    criteria.Pcrit.Operator != PredicateOperator.NOT_BETWEEN)
                {

                    // If an earlier condition in the same build added one binding, this operand
                    // gets index 1 and the value appended below sits at index 1, matching it.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            componentTableReference.QueryEntity.GetAttribute("PCRIT"),
                            componentTableReference), criteria.Pcrit.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "pcrit"));

                    // The set, when present, takes priority over the singleton; one binding is
                    // added in both cases.
                    if (criteria.Pcrit.SetConstraintValues != null)
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue((double[])
                                    criteria.Pcrit.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(criteria.Pcrit.SingletonConstraintValue)));
                    }

                    return predicate;
                }

                // Range operators fall through to here and return null.
                return predicate;
            }

            /// <summary>
            /// Builds the ReferenceDensity condition, which reads the MWT column; the column name
            /// differs from the criterion name, so both attribute lookups in this method have to be
            /// changed together.
            /// </summary>
            protected IConditional GetReferenceDensity(FluidComponentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var predicate = default(IConditional);

                var componentTableReference = this.GetSimpleTableReference(
                    "PVT_COMPONENT", this.Model.GetEntity("PVTFluidComponent"));

                // For IS_NULL and IS_NOT_NULL the MWT column is tested directly with no parameter.
                if (criteria.ReferenceDensity.Operator == PredicateOperator.IS_NULL ||
                    criteria.ReferenceDensity.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            componentTableReference.QueryEntity.GetAttribute("MWT"),
                            componentTableReference), criteria.ReferenceDensity.Operator);

                    return predicate;
                }

                if (criteria.ReferenceDensity.Operator != PredicateOperator.BETWEEN &&
                    criteria.ReferenceDensity.Operator != PredicateOperator.NOT_BETWEEN)
                {

                    // The parameter is named referenceDensity and typed DOUBLE; its index is the
                    // binding count before the Add that follows, as in every method here.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            componentTableReference.QueryEntity.GetAttribute("MWT"),
                            componentTableReference), criteria.ReferenceDensity.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "referenceDensity"));

                    // Exactly one value is appended, taken from the set if one is given and
                    // otherwise from the singleton.
                    if (criteria.ReferenceDensity.SetConstraintValues != null)
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue((double[])
                                    criteria.ReferenceDensity.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(criteria.ReferenceDensity.SingletonConstraintValue)));
                    }

                    return predicate;
                }

                // Only BETWEEN and NOT_BETWEEN end here, returning null without a binding.
                return predicate;
            }

            /// <summary>
            /// Builds the SpecificGravity condition against the SPECBP column; as with
            /// ReferenceDensity, the column name is not derived from the criterion name.
            /// </summary>
            protected IConditional GetSpecificGravity(FluidComponentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var predicate = default(IConditional);

                var componentTableReference = this.GetSimpleTableReference(
                    "PVT_COMPONENT", this.Model.GetEntity("PVTFluidComponent"));

                // Null tests on SPECBP return a unary predicate and leave the bindings unchanged.
                if (criteria.SpecificGravity.Operator == PredicateOperator.IS_NULL ||
                    criteria.SpecificGravity.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            componentTableReference.QueryEntity.GetAttribute("SPECBP"),
                            componentTableReference), criteria.SpecificGravity.Operator);

                    return predicate;
                }

                if (criteria.SpecificGravity.Operator != PredicateOperator.BETWEEN &&
                    criteria.SpecificGravity.Operator != PredicateOperator.NOT_BETWEEN)
                {

                    // The operand index equals the binding count now, which the Add below makes
                    // valid by filling that exact slot.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            componentTableReference.QueryEntity.GetAttribute("SPECBP"),
                            componentTableReference), criteria.SpecificGravity.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "specificGravity"));

                    // The explicit cast requires the stored set to be a double array; otherwise
                    // the singleton value is bound.
                    if (criteria.SpecificGravity.SetConstraintValues != null)
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue((double[])
                                    criteria.SpecificGravity.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(criteria.SpecificGravity.SingletonConstraintValue)));
                    }

                    return predicate;
                }

                // The range operators reach this line and return the default null.
                return predicate;
            }

            /// <summary>
            /// Builds the Tboil condition against the BP column with the parameter named tboil.
            /// </summary>
            protected IConditional GetTboil(FluidComponentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var predicate = default(IConditional);

                var componentTableReference = this.GetSimpleTableReference(
                    "PVT_COMPONENT", this.Model.GetEntity("PVTFluidComponent"));

                // IS_NULL and IS_NOT_NULL take the short path with no parameter.
                if (criteria.Tboil.Operator == PredicateOperator.IS_NULL ||
                    criteria.Tboil.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            componentTableReference.QueryEntity.GetAttribute("BP"),
                            componentTableReference), criteria.Tboil.Operator);

                    return predicate;
                }

                if (criteria.Tboil.Operator != PredicateOperator.BETWEEN &&
                    criteria.Tboil.Operator != PredicateOperator.NOT_BETWEEN)
                {

                    // With an empty bindings list the operand gets index 0 and the value below
                    // becomes the first binding.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            componentTableReference.QueryEntity.GetAttribute("BP"),
                            componentTableReference), criteria.Tboil.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "tboil"));

                    // One binding is added on either branch, so the next method's index starts one
                    // higher.
                    if (criteria.Tboil.SetConstraintValues != null)
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue((double[])
                                    criteria.Tboil.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(criteria.Tboil.SingletonConstraintValue)));
                    }

                    return predicate;
                }

                // Only the range operators fall through, giving null.
                return predicate;
            }

            /// <summary>
            /// Builds the Tcrit condition on the TCRIT column, the last of the seven methods
            /// sharing this pattern.
            /// </summary>
            protected IConditional GetTcrit(FluidComponentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var predicate = default(IConditional);

                var componentTableReference = this.GetSimpleTableReference(
                    "PVT_COMPONENT", this.Model.GetEntity("PVTFluidComponent"));

                // A null test on TCRIT returns before any parameter is created.
                if (criteria.Tcrit.Operator == PredicateOperator.IS_NULL ||
                    criteria.Tcrit.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            componentTableReference.QueryEntity.GetAttribute("TCRIT"),
                            componentTableReference), criteria.Tcrit.Operator);

                    return predicate;
                }

                if (criteria.Tcrit.Operator != PredicateOperator.BETWEEN &&
                    criteria.Tcrit.Operator != PredicateOperator.NOT_BETWEEN)
                {

                    // The parameter is named tcrit; its index is the count read here, so no
                    // binding may be added between this call and the Add below.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            componentTableReference.QueryEntity.GetAttribute("TCRIT"),
                            componentTableReference), criteria.Tcrit.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "tcrit"));

                    // The set takes priority when it is not null; otherwise the singleton value is
                    // bound, and either way the count grows by one.
                    if (criteria.Tcrit.SetConstraintValues != null)
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue((double[])
                                    criteria.Tcrit.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(criteria.Tcrit.SingletonConstraintValue)));
                    }

                    return predicate;
                }

                // BETWEEN and NOT_BETWEEN end here with a null condition and no binding added.
                return predicate;
            }
        }
    }
}
