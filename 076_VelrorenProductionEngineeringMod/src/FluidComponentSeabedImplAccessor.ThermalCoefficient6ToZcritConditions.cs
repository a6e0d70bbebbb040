/*
 * Builds query conditions on individual double-valued columns of the FLUIDCOMPONENT table for the
 * Seabed store's query processor. Each condition method receives the caller's criteria object and
 * a shared list of parameter bindings, resolves the table reference, and looks at the operator set
 * on its own criterion property. Null tests become predicates over the bare column with no
 * parameter. Comparison operators become binary predicates whose right side is a positional
 * parameter, and the matching value is appended to the shared list so that placeholder index and
 * list position stay equal. Callers that build several conditions against one list therefore get
 * consecutive indexes, one per comparison, in the order the methods are called.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

using JetBrains.Annotations; 

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>FluidComponentSeabedImplAccessor</b> is the implementation accessor for IImplFluidComponent mapped to the Seabed data store.
    /// </summary>
    public partial class FluidComponentSeabedImplAccessor : ImplAccessor<IImplFluidComponent>,
        IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region Nested QueryProcessor class declaration

        /// <summary>
        /// QueryProcessor processes the query criteria and builds plugin specific Query.
        /// </summary>
        internal partial class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            #region GetXXX methods implementation

            /// <summary>
            /// Turns the ThermalCoefficient6 criterion into a condition on the THERMALCOEFFICIENT6
            /// column. The result is either a null test that binds nothing, or a comparison that
            /// appends exactly one value to parameterBindings. The sibling column methods below
            /// repeat this sequence with their own property and column name.
            /// </summary>
            protected IConditional GetThermalCoefficient6([NotNull] FluidComponentAccessor.QueryCriteria criteria, [NotNull] IList<IValueOperand> parameterBindings)
            {
                IConditional retVal = null;
                // The table reference is looked up by table name and entity on each call, and the
                // column used in either branch is resolved through its QueryEntity by attribute
                // name.
                ISimpleTableReference tblref = GetSimpleTableReference(@"FLUIDCOMPONENT", Model.GetEntity(@"FluidComponent"));

                // Null tests compare the column against nothing, so this branch returns before any
                // binding is added and leaves parameterBindings.Count unchanged. It is checked
                // first because letting these operators reach the binary branch below would create
                // a parameter operand and append a value for an operator that takes no right-hand
                // side.
                if (criteria.ThermalCoefficient6.Operator == PredicateOperator.IS_NULL ||
                    criteria.ThermalCoefficient6.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    retVal = StarfishQueryFactory.CreatePredicate(
                         StarfishQueryFactory.CreateAttributeOperand(tblref.QueryEntity.GetAttribute(@"THERMALCOEFFICIENT6"), tblref),
                        criteria.ThermalCoefficient6.Operator);
                    return retVal;
                }

               
                // Comparison operators other than the two range forms get a single placeholder on
                // the right side of the predicate.
                if (criteria.ThermalCoefficient6.Operator != PredicateOperator.BETWEEN && criteria.ThermalCoefficient6.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The placeholder index is read from parameterBindings.Count before the value
                    // is added, so it names the slot the next Add fills. For example, with two
                    // bindings already present the operand gets index 2 and the value lands at
                    // position 2. Adding the value first would make the index point one past it.
                    retVal = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tblref.QueryEntity.GetAttribute(@"THERMALCOEFFICIENT6"), tblref),
                        criteria.ThermalCoefficient6.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, @""));

                    // When both a set of values and a single value are present, the set takes
                    // precedence. Only one binding is added either way, matching the one
                    // placeholder created above.
                    if (criteria.ThermalCoefficient6.SetConstraintValues != null)
                    {
                        // Casting through object lets this compile whatever the property's
                        // declared type is. If the stored value is not a double[] at runtime, the
                        // cast throws InvalidCastException before anything is added, so
                        // parameterBindings stays as it was, though no predicate is returned
                        // either.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])(object)criteria.ThermalCoefficient6.SetConstraintValues)));
                    }
                    else
                    {
                        // The single value fills the same slot that the placeholder index
                        // reserved.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ThermalCoefficient6.SingletonConstraintValue)));
                    }
                    return retVal;
                 }

                
                return retVal;
            }

            /// <summary>
            /// Applies the GetThermalCoefficient6 sequence to the ThermExpCoeff criterion and the
            /// THERMEXPCOEFF column, so the binding rules and index arithmetic are identical.
            /// </summary>
            protected IConditional GetThermExpCoeff([NotNull] FluidComponentAccessor.QueryCriteria criteria, [NotNull] IList<IValueOperand> parameterBindings)
            {
                IConditional retVal = null;
                ISimpleTableReference tblref = GetSimpleTableReference(@"FLUIDCOMPONENT", Model.GetEntity(@"FluidComponent"));

                // A null test here adds no binding, so a comparison built after it reuses the same
                // next index.
                if (criteria.ThermExpCoeff.Operator == PredicateOperator.IS_NULL ||
                    criteria.ThermExpCoeff.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    retVal = StarfishQueryFactory.CreatePredicate(
                         StarfishQueryFactory.CreateAttributeOperand(tblref.QueryEntity.GetAttribute(@"THERMEXPCOEFF"), tblref),
                        criteria.ThermExpCoeff.Operator);
                    return retVal;
                }

               
                if (criteria.ThermExpCoeff.Operator != PredicateOperator.BETWEEN && criteria.ThermExpCoeff.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // If earlier conditions in the same build left three bindings, this
                    // placeholder gets index 3 and the value added below becomes the fourth entry.
                    retVal = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tblref.QueryEntity.GetAttribute(@"THERMEXPCOEFF"), tblref),
                        criteria.ThermExpCoeff.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, @""));

                    // A non-null set replaces the single value as the bound data. The set is
                    // passed as one data value, not split into several bindings.
                    if (criteria.ThermExpCoeff.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])(object)criteria.ThermExpCoeff.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ThermExpCoeff.SingletonConstraintValue)));
                    }
                    return retVal;
                 }

                
                return retVal;
            }

            /// <summary>
            /// Builds the condition for the Tmelt criterion against the TMELT column using the same
            /// null-test and single-placeholder rules as the methods above.
            /// </summary>
            protected IConditional GetTmelt([NotNull] FluidComponentAccessor.QueryCriteria criteria, [NotNull] IList<IValueOperand> parameterBindings)
            {
                IConditional retVal = null;
                ISimpleTableReference tblref = GetSimpleTableReference(@"FLUIDCOMPONENT", Model.GetEntity(@"FluidComponent"));

                if (criteria.Tmelt.Operator == PredicateOperator.IS_NULL ||
                    criteria.Tmelt.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // The operator is passed through unchanged, so the predicate reflects
                    // whichever of the two null tests the criterion carries.
                    retVal = StarfishQueryFactory.CreatePredicate(
                         StarfishQueryFactory.CreateAttributeOperand(tblref.QueryEntity.GetAttribute(@"TMELT"), tblref),
                        criteria.Tmelt.Operator);
                    return retVal;
                }

               
                if (criteria.Tmelt.Operator != PredicateOperator.BETWEEN && criteria.Tmelt.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The operator from the criterion becomes the comparison verbatim; this method
                    // does not check which comparison it is beyond the exclusions above.
                    retVal = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tblref.QueryEntity.GetAttribute(@"TMELT"), tblref),
                        criteria.Tmelt.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, @""));

                    // Only one of the two constraint forms is bound, so exactly one entry is
                    // appended per comparison.
                    if (criteria.Tmelt.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])(object)criteria.Tmelt.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Tmelt.SingletonConstraintValue)));
                    }
                    return retVal;
                 }

                
                return retVal;
            }

            protected IConditional GetUsedBy([NotNull] FluidComponentAccessor.QueryCriteria criteria, [NotNull] IList<IValueOperand> parameterBindings)
            {
                IEntityDefinition entity = Model.GetEntity(@"FluidComponent");
                ISimpleTableReference tblref = GetSimpleTableReference(@"FLUIDCOMPONENT", entity);
                IModel model = Model;
                return null;
            }

            /// <summary>
            /// Builds the condition for the Vcrit criterion against the VCRIT column. Its structure
            /// matches GetThermalCoefficient6, including reading the index before appending.
            /// </summary>
            protected IConditional GetVcrit([NotNull] FluidComponentAccessor.QueryCriteria criteria, [NotNull] IList<IValueOperand> parameterBindings)
            {
                IConditional retVal = null;
                ISimpleTableReference tblref = GetSimpleTableReference(@"FLUIDCOMPONENT", Model.GetEntity(@"FluidComponent"));

                if (criteria.Vcrit.Operator == PredicateOperator.IS_NULL ||
                    criteria.Vcrit.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    retVal = StarfishQueryFactory.CreatePredicate(
                         StarfishQueryFactory.CreateAttributeOperand(tblref.QueryEntity.GetAttribute(@"VCRIT"), tblref),
                        criteria.Vcrit.Operator);
                    return retVal;
                }

               
                if (criteria.Vcrit.Operator != PredicateOperator.BETWEEN && criteria.Vcrit.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter is declared as DOUBLE, matching the double value or double[]
                    // set that is bound below.
                    retVal = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tblref.QueryEntity.GetAttribute(@"VCRIT"), tblref),
                        criteria.Vcrit.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, @""));

                    // As elsewhere, the set form is checked first, and the single value is used
                    // only when no set is present.
                    if (criteria.Vcrit.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])(object)criteria.Vcrit.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Vcrit.SingletonConstraintValue)));
                    }
                    return retVal;
                 }

                
                return retVal;
            }

            /// <summary>
            /// Builds the condition for the VcritViscosity criterion. It targets the VCRITVISCOSITY
            /// column, which this code treats as an attribute separate from VCRIT even though the
            /// two criteria are handled the same way.
            /// </summary>
            protected IConditional GetVcritViscosity([NotNull] FluidComponentAccessor.QueryCriteria criteria, [NotNull] IList<IValueOperand> parameterBindings)
            {
                IConditional retVal = null;
                ISimpleTableReference tblref = GetSimpleTableReference(@"FLUIDCOMPONENT", Model.GetEntity(@"FluidComponent"));

                if (criteria.VcritViscosity.Operator == PredicateOperator.IS_NULL ||
                    criteria.VcritViscosity.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    retVal = StarfishQueryFactory.CreatePredicate(
                         StarfishQueryFactory.CreateAttributeOperand(tblref.QueryEntity.GetAttribute(@"VCRITVISCOSITY"), tblref),
                        criteria.VcritViscosity.Operator);
                    return retVal;
                }

               
                if (criteria.VcritViscosity.Operator != PredicateOperator.BETWEEN && criteria.VcritViscosity.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The attribute is resolved again here rather than reused from the null-test
                    // branch, because only one branch runs per call.
                    retVal = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tblref.QueryEntity.GetAttribute(@"VCRITVISCOSITY"), tblref),
                        criteria.VcritViscosity.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, @""));

                    // Whichever constraint form is bound, parameterBindings grows by exactly one,
                    // keeping later placeholder indexes in step.
                    if (criteria.VcritViscosity.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])(object)criteria.VcritViscosity.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.VcritViscosity.SingletonConstraintValue)));
                    }
                    return retVal;
                 }

                
                return retVal;
            }

            /// <summary>
            /// Builds the condition for the WatsonKFactor criterion against the WATSONKFACTOR
            /// column with the same two outcomes as the other column methods: a null test with no
            /// binding, or a comparison with one binding.
            /// </summary>
            protected IConditional GetWatsonKFactor([NotNull] FluidComponentAccessor.QueryCriteria criteria, [NotNull] IList<IValueOperand> parameterBindings)
            {
                IConditional retVal = null;
                ISimpleTableReference tblref = GetSimpleTableReference(@"FLUIDCOMPONENT", Model.GetEntity(@"FluidComponent"));

                if (criteria.WatsonKFactor.Operator == PredicateOperator.IS_NULL ||
                    criteria.WatsonKFactor.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    retVal = StarfishQueryFactory.CreatePredicate(
                         StarfishQueryFactory.CreateAttributeOperand(tblref.QueryEntity.GetAttribute(@"WATSONKFACTOR"), tblref),
                        criteria.WatsonKFactor.Operator);
                    return retVal;
                }

               
                if (criteria.WatsonKFactor.Operator != PredicateOperator.BETWEEN && criteria.WatsonKFactor.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // With an empty binding list this placeholder gets index 0 and the value added
                    // below becomes the first entry.
                    retVal = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tblref.QueryEntity.GetAttribute(@"WATSONKFACTOR"), tblref),
                        criteria.WatsonKFactor.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, @""));

                    // A set value must be a double[] at runtime for the cast below to succeed.
                    if (criteria.WatsonKFactor.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])(object)criteria.WatsonKFactor.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.WatsonKFactor.SingletonConstraintValue)));
                    }
                    return retVal;
                 }

                
                return retVal;
            }

            /// <summary>
            /// Builds the condition for the Zcrit criterion against the ZCRIT column, following the
            /// same sequence as the other column methods.
            /// </summary>
            protected IConditional GetZcrit([NotNull] FluidComponentAccessor.QueryCriteria criteria, [NotNull] IList<IValueOperand> parameterBindings)
            {
                IConditional retVal = null;
                ISimpleTableReference tblref = GetSimpleTableReference(@"FLUIDCOMPONENT", Model.GetEntity(@"FluidComponent"));

                if (criteria.Zcrit.Operator == PredicateOperator.IS_NULL ||
                    criteria.Zcrit.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // No parameter operand is created on this path, so the shared binding list is
                    // left as the caller passed it.
                    retVal = StarfishQueryFactory.CreatePredicate(
                         StarfishQueryFactory.CreateAttributeOperand(tblref.QueryEntity.GetAttribute(@"ZCRIT"), tblref),
                        criteria.Zcrit.Operator);
                    return retVal;
                }

               
                if (criteria.Zcrit.Operator != PredicateOperator.BETWEEN && criteria.Zcrit.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The index is taken from the current count, so if GetWatsonKFactor appended
                    // one value just before on an empty list, this placeholder gets index 1.
                    retVal = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tblref.QueryEntity.GetAttribute(@"ZCRIT"), tblref),
                        criteria.Zcrit.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, @""));

                    // Both constraint forms go into the slot reserved by the placeholder above.
                    if (criteria.Zcrit.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])(object)criteria.Zcrit.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Zcrit.SingletonConstraintValue)));
                    }
                    return retVal;
                 }

                
                return retVal;
            }

            #endregion
        }

        #endregion
    }
}
