/*
 * Builds Starfish query conditions that filter BoundaryPair rows in the Seabed store on six
 * columns: pressure, temperature, the gas and water ratio kinds, the PQ curve flag and water cut.
 * Each method reads one criterion from the query criteria and resolves the entity's table
 * reference. It then returns a null test, a comparison against a positional parameter, or null.
 * The caller's parameterBindings list is shared state: a comparison takes its parameter index from
 * the list's current count and then appends exactly one value, so the order of calls decides where
 * each value lands. Values are first converted to the column's stored form: doubles pass through
 * unchanged, enum kinds become strings and the boolean flag becomes an integer.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>BoundaryPairSeabedImplAccessor</b> is the implementation accessor for IImplBoundaryPair mapped to the Seabed data store.
    /// </summary>  
    public partial class BoundaryPairSeabedImplAccessor : ImplAccessor<IImplBoundaryPair>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
                /// <summary>
        /// <b>QueryProcessor</b> is the accessor's concrete Seabed/Starfish query processor implementation.
        /// </summary>
        internal partial class QueryProcessor : NamedItemSeabedImplAccessor.QueryProcessor
        {
                        /// <summary>
            /// Pressure is the query criteria property containing the Pressure values to be filtered within the Get() operation.
            /// </summary>
            /// <returns>IConditional</returns>
            protected IConditional GetPressure(BoundaryPairAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Stays null when the operator is BETWEEN or NOT_BETWEEN, because neither branch
                // below handles those operators.
                IConditional condition = null;

                // Resolves the BoundaryPair entity's table reference; both branches look up the
                // Pressure attribute on it and pass it along so the operand is tied to this table.
                ISimpleTableReference rtRef = base.GetSimpleTableReference(AbstractGeneratedImpl.DbaoFeature, Model.GetEntity(BoundaryPairAccessor.EntityName));
           
                // A null test needs no value, so this branch builds a unary predicate and leaves
                // parameterBindings untouched. criteria.Pressure is dereferenced without a check,
                // so it must be non-null.
                if (criteria.Pressure.Operator == PredicateOperator.IS_NULL || criteria.Pressure.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rtRef.QueryEntity.GetAttribute(BoundaryPairSeabedImpl.COL_Pressure), rtRef), criteria.Pressure.Operator);
                    return condition;
                }
                else if (criteria.Pressure.Operator != PredicateOperator.BETWEEN && criteria.Pressure.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter index is parameterBindings.Count read before the Add below, so
                    // it names the slot the value is about to fill. With two bindings already
                    // present, the operand gets index 2 and the value becomes element 2. Adding
                    // the value first would point the operand one slot too far.
                    condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rtRef.QueryEntity.GetAttribute(BoundaryPairSeabedImpl.COL_Pressure), rtRef),
                criteria.Pressure.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, BoundaryPairSeabedImpl.PN_Pressure)
                );
                    // When a set of values is given, it is copied into an array and bound as a
                    // single parameter value; otherwise the single constraint value is bound.
                    // Either way exactly one binding is appended, which keeps later indices in
                    // step.
                    if (criteria.Pressure.SetConstraintValues != null)
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Pressure.SetConstraintValues.ToArray())));
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Pressure.SingletonConstraintValue)));
                    return condition;
                }

                // Reached only for BETWEEN and NOT_BETWEEN: no condition is built, no binding is
                // added, and the caller receives null.
                return condition;
            }

            /// <summary>
            /// Temperature is the query criteria property containing the Temperature values to be filtered within the Get() operation.
            /// </summary>
            /// <returns>IConditional</returns>
            protected IConditional GetTemperature(BoundaryPairAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Same three outcomes as GetPressure: a null test, a bound comparison, or null for
                // BETWEEN and NOT_BETWEEN.
                IConditional condition = null;

                ISimpleTableReference rtRef = base.GetSimpleTableReference(AbstractGeneratedImpl.DbaoFeature, Model.GetEntity(BoundaryPairAccessor.EntityName));
           
                // IS_NULL and IS_NOT_NULL consume no parameter slot, so later indices are
                // unaffected by this criterion.
                if (criteria.Temperature.Operator == PredicateOperator.IS_NULL || criteria.Temperature.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rtRef.QueryEntity.GetAttribute(BoundaryPairSeabedImpl.COL_Temperature), rtRef), criteria.Temperature.Operator);
                    return condition;
                }
                else if (criteria.Temperature.Operator != PredicateOperator.BETWEEN && criteria.Temperature.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Temperature is bound as DOUBLE, like Pressure and WaterCut. The index again
                    // equals the list's count just before the single Add that follows.
                    condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rtRef.QueryEntity.GetAttribute(BoundaryPairSeabedImpl.COL_Temperature), rtRef),
                criteria.Temperature.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, BoundaryPairSeabedImpl.PN_Temperature)
                );
                    // A set becomes one array binding and a singleton becomes one scalar binding,
                    // so the list grows by exactly one either way.
                    if (criteria.Temperature.SetConstraintValues != null)
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Temperature.SetConstraintValues.ToArray())));
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Temperature.SingletonConstraintValue)));
                    return condition;
                }

                // Null for BETWEEN and NOT_BETWEEN, with parameterBindings left unchanged.
                return condition;
            }

            /// <summary>
            /// UseGasRatio is the query criteria property containing the UseGasRatio values to be filtered within the Get() operation.
            /// </summary>
            /// <returns>IConditional</returns>
            protected IConditional GetUseGasRatio(BoundaryPairAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;

                ISimpleTableReference rtRef = base.GetSimpleTableReference(AbstractGeneratedImpl.DbaoFeature, Model.GetEntity(BoundaryPairAccessor.EntityName));
           
                // The null tests check the stored column directly, so no enum conversion is needed
                // on this path.
                if (criteria.UseGasRatio.Operator == PredicateOperator.IS_NULL || criteria.UseGasRatio.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rtRef.QueryEntity.GetAttribute(BoundaryPairSeabedImpl.COL_UseGasRatio), rtRef), criteria.UseGasRatio.Operator);
                    return condition;
                }
                else if (criteria.UseGasRatio.Operator != PredicateOperator.BETWEEN && criteria.UseGasRatio.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The column parameter is NVARCHAR, so GasOilRatioType criterion values are
                    // turned into strings by BoundaryPairSeabedImpl.ConvertToString before binding
                    // instead of being passed as enum values.
                    condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rtRef.QueryEntity.GetAttribute(BoundaryPairSeabedImpl.COL_UseGasRatio), rtRef),
                criteria.UseGasRatio.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, BoundaryPairSeabedImpl.PN_UseGasRatio)
                );
                    if (criteria.UseGasRatio.SetConstraintValues != null)
                    {
                        // Sized to the set's count and filled in enumeration order. An empty set
                        // gives an empty array, which is still bound as one parameter.
                        string[] useGasRatioValues = new string[criteria.UseGasRatio.SetConstraintValues.Count];
                        int iUseGasRatioIndex = 0;
                        // The set is enumerated rather than indexed, so iUseGasRatioIndex tracks
                        // the next free slot. The foreach casts each element to GasOilRatioType.
                        foreach (GasOilRatioType value in criteria.UseGasRatio.SetConstraintValues)
                        {
                            useGasRatioValues[iUseGasRatioIndex] = BoundaryPairSeabedImpl.ConvertToString(value);
                            ++iUseGasRatioIndex;
                        }
                        // The whole string array is bound as one value, so the single parameter
                        // index taken above covers every member of the set.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(useGasRatioValues)));
                        
                    }
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(BoundaryPairSeabedImpl.ConvertToString(criteria.UseGasRatio.SingletonConstraintValue))));
                    return condition;
                }

                // Null for BETWEEN and NOT_BETWEEN; nothing is appended.
                return condition;
            }

            /// <summary>
            /// UsePQCurve is the query criteria property containing the UsePQCurve values to be filtered within the Get() operation.
            /// </summary>
            /// <returns>IConditional</returns>
            protected IConditional GetUsePQCurve(BoundaryPairAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;

                ISimpleTableReference rtRef = base.GetSimpleTableReference(AbstractGeneratedImpl.DbaoFeature, Model.GetEntity(BoundaryPairAccessor.EntityName));
           
                // Null tests on the flag column bind nothing and skip the bool to int conversion.
                if (criteria.UsePQCurve.Operator == PredicateOperator.IS_NULL || criteria.UsePQCurve.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rtRef.QueryEntity.GetAttribute(BoundaryPairSeabedImpl.COL_UsePQCurve), rtRef), criteria.UsePQCurve.Operator);
                    return condition;
                }
                else if (criteria.UsePQCurve.Operator != PredicateOperator.BETWEEN && criteria.UsePQCurve.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // UsePQCurve values are booleans but the parameter type is INTEGER, so each
                    // value passes through NamedItemSeabedImpl.ConvertToInt32Internal, both for
                    // the set and for the singleton.
                    condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rtRef.QueryEntity.GetAttribute(BoundaryPairSeabedImpl.COL_UsePQCurve), rtRef),
                criteria.UsePQCurve.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, BoundaryPairSeabedImpl.PN_UsePQCurve)
                );
                    if (criteria.UsePQCurve.SetConstraintValues != null)
                    {
                        // One int for each set element, written in enumeration order through
                        // iUsePQCurveIndex; an empty set still yields one empty array binding.
                        int[] usePQCurveValues = new int[criteria.UsePQCurve.SetConstraintValues.Count];
                        int iUsePQCurveIndex = 0;
                        foreach (bool value in criteria.UsePQCurve.SetConstraintValues)
                        {
                            usePQCurveValues[iUsePQCurveIndex] = NamedItemSeabedImpl.ConvertToInt32Internal(value);
                            ++iUsePQCurveIndex;
                        }
                        // One binding for the whole converted set keeps the index from
                        // CreateParameterOperand aligned with this entry.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(usePQCurveValues)));
                        
                    }
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.UsePQCurve.SingletonConstraintValue))));
                    return condition;
                }

                // Null for BETWEEN and NOT_BETWEEN, with no binding added.
                return condition;
            }

            /// <summary>
            /// UseWaterRatio is the query criteria property containing the UseWaterRatio values to be filtered within the Get() operation.
            /// </summary>
            /// <returns>IConditional</returns>
            protected IConditional GetUseWaterRatio(BoundaryPairAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;

                ISimpleTableReference rtRef = base.GetSimpleTableReference(AbstractGeneratedImpl.DbaoFeature, Model.GetEntity(BoundaryPairAccessor.EntityName));
           
                // A null test on the water ratio column adds no binding, so it leaves the indices
                // used by later criteria unchanged.
                if (criteria.UseWaterRatio.Operator == PredicateOperator.IS_NULL || criteria.UseWaterRatio.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rtRef.QueryEntity.GetAttribute(BoundaryPairSeabedImpl.COL_UseWaterRatio), rtRef), criteria.UseWaterRatio.Operator);
                    return condition;
                }
                else if (criteria.UseWaterRatio.Operator != PredicateOperator.BETWEEN && criteria.UseWaterRatio.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Compared as NVARCHAR, like UseGasRatio, but the criterion values are
                    // GasWaterRatioType and are converted with the ConvertToString overload for
                    // that type.
                    condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rtRef.QueryEntity.GetAttribute(BoundaryPairSeabedImpl.COL_UseWaterRatio), rtRef),
                criteria.UseWaterRatio.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, BoundaryPairSeabedImpl.PN_UseWaterRatio)
                );
                    if (criteria.UseWaterRatio.SetConstraintValues != null)
                    {
                        // Sized to the set's count; each converted string is placed at
                        // iUseWaterRatioIndex as the set is enumerated.
                        string[] useWaterRatioValues = new string[criteria.UseWaterRatio.SetConstraintValues.Count];
                        int iUseWaterRatioIndex = 0;
                        foreach (GasWaterRatioType value in criteria.UseWaterRatio.SetConstraintValues)
                        {
                            useWaterRatioValues[iUseWaterRatioIndex] = BoundaryPairSeabedImpl.ConvertToString(value);
                            ++iUseWaterRatioIndex;
                        }
                        // Bound as one array value, so the whole set shares the single parameter
                        // slot reserved above.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(useWaterRatioValues)));
                        
                    }
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(BoundaryPairSeabedImpl.ConvertToString(criteria.UseWaterRatio.SingletonConstraintValue))));
                    return condition;
                }

                // Null for BETWEEN and NOT_BETWEEN, with nothing appended.
                return condition;
            }

            /// <summary>
            /// WaterCut is the query criteria property containing the WaterCut values to be filtered within the Get() operation.
            /// </summary>
            /// <returns>IConditional</returns>
            protected IConditional GetWaterCut(BoundaryPairAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;

                ISimpleTableReference rtRef = base.GetSimpleTableReference(AbstractGeneratedImpl.DbaoFeature, Model.GetEntity(BoundaryPairAccessor.EntityName));
           
                // IS_NULL and IS_NOT_NULL go to a unary predicate with no parameter;
                // criteria.WaterCut must be non-null.
                if (criteria.WaterCut.Operator == PredicateOperator.IS_NULL || criteria.WaterCut.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rtRef.QueryEntity.GetAttribute(BoundaryPairSeabedImpl.COL_WaterCut), rtRef), criteria.WaterCut.Operator);
                    return condition;
                }
                else if (criteria.WaterCut.Operator != PredicateOperator.BETWEEN && criteria.WaterCut.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // WaterCut is bound as DOUBLE, with the parameter index taken from the current
                    // binding count before the Add below.
                    condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rtRef.QueryEntity.GetAttribute(BoundaryPairSeabedImpl.COL_WaterCut), rtRef),
                criteria.WaterCut.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, BoundaryPairSeabedImpl.PN_WaterCut)
                );
                    // A set is copied to an array and bound once; otherwise the single value is
                    // bound, so the list always grows by one on this path.
                    if (criteria.WaterCut.SetConstraintValues != null)
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.WaterCut.SetConstraintValues.ToArray())));
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.WaterCut.SingletonConstraintValue)));
                    return condition;
                }

                // Null for BETWEEN and NOT_BETWEEN, leaving parameterBindings as it was.
                return condition;
            }

        }
    }
}
