/*
 * Builds query filter conditions on the seabed model table from the fields of a model query
 * criteria object, with one method per criterion field. Each method reads the field's operator and
 * produces either a null-check predicate or a comparison against a positional parameter, appending
 * the value to bind to the shared parameterBindings list. That list is the only state the methods
 * share: each placeholder's index is the list's count when it is created, so the value must be
 * appended right after, and calls for several criteria must use one list so indexes keep growing
 * in step with the bindings. A criterion with no operator yields null, meaning no condition.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure;

#endregion

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <para>

    /// <b>ModelSeabedImplAccessor</b> is the implementation accessor for its <see cref="IModel"/> counterpart 
    /// mapping to the Seabed data store. 

    /// </para>
    /// </summary>
    public partial class ModelSeabedImplAccessor : ImplAccessor<IImplModel>, IAbstractEntityImplAccessor<IImplModelItem>

    {
        #region Miscellaneous

        internal partial class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Filters on the total erosion limit attribute, which holds a reference to a
            /// RiskIndexLimits entity. Only IS_NULL, IS_NOT_NULL, EQUAL_TO, NOT_EQUAL_TO, IN and
            /// NOT_IN produce a condition; any other operator returns null and adds no binding.
            /// </summary>
            protected IConditional GetErosionLimits(ModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // The table is referenced through the alias "S" on the seabed model entity, the
                // same alias every condition-building method here uses.
                IEntityDefinition entity = Model.GetEntity("BoSSeabedModel");
                ISimpleTableReference tableRef = GetSimpleTableReference("S", entity);
                IModel model = Model;

                // No operator means this criterion was not set, so null is returned and
                // parameterBindings is left untouched.
                if (null != criteria.ErosionLimits.Operator)
                {
                    // The null checks compare the column alone, so they create no placeholder and
                    // add nothing to parameterBindings.
                    if (criteria.ErosionLimits.Operator.Equals(PredicateOperator.IS_NULL))
                    {
                        IConditional conditional = StarfishQueryFactory.CreatePredicate(
                                                        StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(RiskIndexLimitsSeabedImpl.kBoTotalErosionLimitAttr), tableRef),
                                                        PredicateOperator.IS_NULL);
                        return conditional;
                    }
                    else if (criteria.ErosionLimits.Operator.Equals(PredicateOperator.IS_NOT_NULL))
                    {
                        IConditional conditional = StarfishQueryFactory.CreatePredicate(
                                                        StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(RiskIndexLimitsSeabedImpl.kBoTotalErosionLimitAttr), tableRef),
                                                        PredicateOperator.IS_NOT_NULL);
                        return conditional;
                    }
                    else if (criteria.ErosionLimits.Operator.Equals(PredicateOperator.EQUAL_TO))
                    {
                        // The placeholder index is read before the value is appended, so it points
                        // at the slot the next Add fills: with two bindings already in the list,
                        // the placeholder gets index 2 and the ID lands at index 2.
                        IConditional conditional = StarfishQueryFactory.CreateBinaryPredicate(
                                                        StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(RiskIndexLimitsSeabedImpl.kBoTotalErosionLimitAttr), tableRef),
                                                        PredicateOperator.EQUAL_TO,
                                                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER));
                        // The bound value is the integer ID of the referenced limits entity, read
                        // from the root part of its implementation; EntityCreateOption.Existing
                        // asks for the part that already exists rather than creating one.
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(ToImpl<RiskIndexLimitsSeabedImpl>(criteria.ErosionLimits.SingletonConstraintValue).GetRootPart(EntityCreateOption.Existing).GetInt(RiskIndexLimitsSeabedImpl.ID_PROPERTY_KEY))));
                        return conditional;
                    }
                    else if (criteria.ErosionLimits.Operator.Equals(PredicateOperator.NOT_EQUAL_TO))
                    {
                        // Same as EQUAL_TO with the operator negated; the placeholder and its
                        // binding are again created as a pair.
                        IConditional conditional = StarfishQueryFactory.CreateBinaryPredicate(
                                                        StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(RiskIndexLimitsSeabedImpl.kBoTotalErosionLimitAttr), tableRef),
                                                        PredicateOperator.NOT_EQUAL_TO,
                                                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER));
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(ToImpl<RiskIndexLimitsSeabedImpl>(criteria.ErosionLimits.SingletonConstraintValue).GetRootPart(EntityCreateOption.Existing).GetInt(RiskIndexLimitsSeabedImpl.ID_PROPERTY_KEY))));
                        return conditional;
                    }
                    else if (criteria.ErosionLimits.Operator.Equals(PredicateOperator.IN))
                    {
                        // IN uses one INTEGER placeholder, which is bound either to an array of
                        // IDs or to a single ID.
                        IConditional conditional = StarfishQueryFactory.CreateBinaryPredicate(
                                                        StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(RiskIndexLimitsSeabedImpl.kBoTotalErosionLimitAttr), tableRef),
                                                        PredicateOperator.IN,
                                                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER));
                        // When no set of values is given, the singleton value is bound instead, so
                        // IN behaves like a single-value match.
                        if (null != criteria.ErosionLimits.SetConstraintValues)
                        {
                            // The array is sized to the set's count, so an empty set binds an
                            // empty array.
                            int[] arr = new int[criteria.ErosionLimits.SetConstraintValues.Count];
                            for (int i = 0; i < criteria.ErosionLimits.SetConstraintValues.Count; i++)
                            {
                                // The set is cast to IList of RiskIndexLimits, so it must support
                                // that interface or an InvalidCastException is thrown; each
                                // element becomes its entity ID, cast to int.
                                arr[i] = (int)(ToImpl<RiskIndexLimitsSeabedImpl>(((IList<RiskIndexLimits>)criteria.ErosionLimits.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.Existing).GetInt(RiskIndexLimitsSeabedImpl.ID_PROPERTY_KEY));
                            }
                            // All IDs go into one binding, matching the single placeholder created
                            // above.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(arr)));
                        }
                        else
                        {
                            parameterBindings.Add(
                                StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(ToImpl<RiskIndexLimitsSeabedImpl>(criteria.ErosionLimits.SingletonConstraintValue).GetRootPart(EntityCreateOption.Existing).GetInt(RiskIndexLimitsSeabedImpl.ID_PROPERTY_KEY))));
                        }
                        return conditional;
                    }
                    else if (criteria.ErosionLimits.Operator.Equals(PredicateOperator.NOT_IN))
                    {
                        // NOT_IN builds its parameter the same way as IN: an ID array when a set
                        // is given, otherwise the singleton ID.
                        IConditional conditional = StarfishQueryFactory.CreateBinaryPredicate(
                                                       StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(RiskIndexLimitsSeabedImpl.kBoTotalErosionLimitAttr), tableRef),
                                                       PredicateOperator.NOT_IN,
                                                       StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER));
                      if (null != criteria.ErosionLimits.SetConstraintValues)
                        {
                           int[] arr = new int[criteria.ErosionLimits.SetConstraintValues.Count];
                           for (int i = 0; i < criteria.ErosionLimits.SetConstraintValues.Count; i++)
                            {
                              arr[i] = (int)(ToImpl<RiskIndexLimitsSeabedImpl>(((IList<RiskIndexLimits>)criteria.ErosionLimits.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.Existing).GetInt(RiskIndexLimitsSeabedImpl.ID_PROPERTY_KEY));
                            }
                           parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(arr)));
                        }
                     else
                        {
                           // Fallback to the singleton value when no set is given, as in the IN
                           // branch.
                           parameterBindings.Add(
                               StarfishQueryFactory.CreateValueOperand(
                               StarfishQueryFactory.CreateDataValue(ToImpl<RiskIndexLimitsSeabedImpl>(criteria.ErosionLimits.SingletonConstraintValue).GetRootPart(EntityCreateOption.Existing).GetInt(RiskIndexLimitsSeabedImpl.ID_PROPERTY_KEY))));
                        }
                        return conditional;
                    }
                    else return null;
                }

                else
                {

                    return null;
                }
            }


            protected IConditional GetFluidComponentLibrary(ModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IEntityDefinition entity = Model.GetEntity("BoSSeabedModel");
                ISimpleTableReference tableRef = GetSimpleTableReference("S", entity);
                IModel model = Model;


                return null;
            }

            /// <summary>
            /// Filters on the "Fluid_package" string column. Enum values from the criteria are
            /// turned into their stored string form before binding, so the column is compared as
            /// NVARCHAR text.
            /// </summary>
            protected IConditional GetFluidPackage(ModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference tableRef = GetSimpleTableReference("S", Model.GetEntity("BoSSeabedModel"));
                // An unset operator returns the predicate, which is still null here, so no
                // condition is added.
                if (null != criteria.FluidPackage.Operator)
                {
                    // The criteria's operator is passed straight through, so one call covers both
                    // null checks; no parameter is bound.
                    if (criteria.FluidPackage.Operator.Equals(PredicateOperator.IS_NULL) || criteria.FluidPackage.Operator.Equals(PredicateOperator.IS_NOT_NULL))
                    {                      
                        predicate = StarfishQueryFactory.CreatePredicate(
                                    StarfishQueryFactory.CreateAttributeOperand(
                                    tableRef.QueryEntity.GetAttribute("Fluid_package"), tableRef), criteria.FluidPackage.Operator);
                        return predicate;
                    }
                    else if (criteria.FluidPackage.Operator.Equals(PredicateOperator.BETWEEN) ||
                                                criteria.FluidPackage.Operator.Equals(PredicateOperator.NOT_BETWEEN))
                    {
                        return predicate;
                    }
                    else
                    {
                        // Every other operator is passed through unchanged with an NVARCHAR
                        // placeholder, so the comparison's meaning depends entirely on the
                        // operator supplied in the criteria.
                        predicate = StarfishQueryFactory.CreateBinaryPredicate(
                                    StarfishQueryFactory.CreateAttributeOperand(
                                    tableRef.QueryEntity.GetAttribute("Fluid_package"), tableRef), criteria.FluidPackage.Operator,
                                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR));
                        if (null != criteria.FluidPackage.SetConstraintValues)
                        {
                            string[] arr = new string[criteria.FluidPackage.SetConstraintValues.Count];
                                   // This cast requires the set to be a List of FluidPackageType
                                   // exactly; any other collection type throws
                                   // InvalidCastException.
                                   List<FluidPackageType> setConstraintValues = (List<FluidPackageType>)criteria.FluidPackage.SetConstraintValues;
                            for (int i = 0; i < criteria.FluidPackage.SetConstraintValues.Count; i++)
                            {
                                // Each enum value is converted by ModelSeabedImpl.ConvertToString,
                                // so the bound strings match the form stored in the column.
                                arr[i] = ModelSeabedImpl.ConvertToString(setConstraintValues[i]); ;
                            }
                            // The whole converted set is bound as one string array to the single
                            // placeholder.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(arr)));
                        }
                        else
                        {
                            // With no set given, only the singleton value is converted and bound.
                            parameterBindings.Add(
                                    StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue(ModelSeabedImpl.ConvertToString(criteria.FluidPackage.SingletonConstraintValue))));
                        }
                        return predicate;
                    }
                }
                else
                {
                    return predicate;
                }
                
            }

            protected IConditional GetFluids(ModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IEntityDefinition entity = Model.GetEntity("BoSSeabedModel");
                ISimpleTableReference tableRef = GetSimpleTableReference("S", entity);
                IModel model = Model;
               
                return null;
            }

            /// <summary>
            /// Filters on the "Fluid_type" string column in the same way as the fluid package
            /// filter, except that the criteria values are FluidMode enums converted by
            /// ModelSeabedImpl.ConvertToString.
            /// </summary>
            protected IConditional GetFluidType(ModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;

                ISimpleTableReference tableRef = GetSimpleTableReference("S", Model.GetEntity("BoSSeabedModel"));
                if (null != criteria.FluidType.Operator)
                {
                    // Both null checks share one branch by passing the criteria's operator
                    // straight into the predicate.
                    if (criteria.FluidType.Operator.Equals(PredicateOperator.IS_NULL) || criteria.FluidType.Operator.Equals(PredicateOperator.IS_NOT_NULL))
                    {
                        predicate = StarfishQueryFactory.CreatePredicate(
                                    StarfishQueryFactory.CreateAttributeOperand(
                                    tableRef.QueryEntity.GetAttribute("Fluid_type"), tableRef), criteria.FluidType.Operator);
                        return predicate;
                    }
                    else if (criteria.FluidType.Operator.Equals(PredicateOperator.BETWEEN) ||
                                                criteria.FluidType.Operator.Equals(PredicateOperator.NOT_BETWEEN))
                    {
                        return predicate;
                    }
                    else
                    {
                        // The placeholder takes the current binding count as its index; the
                        // matching value is appended in one of the two branches below.
                        predicate = StarfishQueryFactory.CreateBinaryPredicate(
                                    StarfishQueryFactory.CreateAttributeOperand(
                                    tableRef.QueryEntity.GetAttribute("Fluid_type"), tableRef), criteria.FluidType.Operator,
                                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR));
                        if (null != criteria.FluidType.SetConstraintValues)
                        {
                            string[] arr = new string[criteria.FluidType.SetConstraintValues.Count];
                            // The set must be a List of FluidMode exactly, or this cast throws.
                            List<FluidMode> setConstraintValues = (List<FluidMode>)criteria.FluidType.SetConstraintValues;
                            for (int i = 0; i < criteria.FluidType.SetConstraintValues.Count; i++)
                            {
                                arr[i] = ModelSeabedImpl.ConvertToString(setConstraintValues[i]); ;
                            }
                            // One binding holds the whole string array for the single placeholder.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(arr)));
                        }
                        else
                        {
                            // Without a set, only the singleton FluidMode is converted and bound.
                            parameterBindings.Add(
                                    StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue(ModelSeabedImpl.ConvertToString(criteria.FluidType.SingletonConstraintValue))));
                        }
                        return predicate;
                    }
                }
                else
                {
                    return predicate;
                }
            }

            /// <summary>
            /// Filters on the "Geothermal_gradient" numeric column, using a DOUBLE placeholder.
            /// Unlike the enum-valued filters, values are bound as numbers with no string
            /// conversion.
            /// </summary>
            protected IConditional GetGeothermalGradient(ModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;

                ISimpleTableReference tableRef = GetSimpleTableReference("S", Model.GetEntity("BoSSeabedModel"));

                if (null != criteria.GeothermalGradient.Operator)
                {
                    // The null checks bind no parameter and pass the criteria's operator through
                    // unchanged.
                    if (criteria.GeothermalGradient.Operator.Equals(PredicateOperator.IS_NULL) || criteria.GeothermalGradient.Operator.Equals(PredicateOperator.IS_NOT_NULL))
                    {
                        predicate = StarfishQueryFactory.CreatePredicate(
                                    StarfishQueryFactory.CreateAttributeOperand(
                                    tableRef.QueryEntity.GetAttribute("Geothermal_gradient"), tableRef), criteria.GeothermalGradient.Operator);
                        return predicate;
                    }
                    else if (criteria.GeothermalGradient.Operator.Equals(PredicateOperator.BETWEEN) ||
                                                criteria.GeothermalGradient.Operator.Equals(PredicateOperator.NOT_BETWEEN))
                    {
                        return predicate;
                    }
                    else
                    {
                        // Any remaining operator becomes a binary comparison against the next
                        // parameter slot, typed DOUBLE.
                        predicate = StarfishQueryFactory.CreateBinaryPredicate(
                                    StarfishQueryFactory.CreateAttributeOperand(
                                    tableRef.QueryEntity.GetAttribute("Geothermal_gradient"), tableRef), criteria.GeothermalGradient.Operator,
                                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE));
                        if (null != criteria.GeothermalGradient.SetConstraintValues)
                        {
                            // The set is cast directly to a double array and bound as one value,
                            // so it must already be a double array at run time.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.GeothermalGradient.SetConstraintValues)));
                        }
                        else
                        {
                            // The singleton value is bound as it comes, with no conversion.
                            parameterBindings.Add(
                                    StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue(criteria.GeothermalGradient.SingletonConstraintValue)));
                        }
                        return predicate;
                    }
                }
                else
                {
                    return predicate;
                }
            }
        }
        #endregion
    }
}
