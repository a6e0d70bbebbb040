/*
 * Builds filter conditions for flowline queries, one criterion at a time: each Get method reads
 * one field of a FlowlineAccessor.QueryCriteria and returns an IConditional for it. Each of these
 * methods resolves a table reference and takes a column from its QueryEntity. For IS_NULL or
 * IS_NOT_NULL it returns a value-free predicate. For other operators except BETWEEN and
 * NOT_BETWEEN it returns a binary predicate with a numbered parameter operand and appends the
 * matching value to the shared parameterBindings list. Because each operand's number is the list's
 * count at that moment, the order in which callers invoke these methods fixes which binding each
 * parameter reads. Three of the methods return null without touching the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class FlowlineSeabedImplAccessor : ImplAccessor<IImplFlowline>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        internal partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Builds the condition for DepthAtStart as a DOUBLE parameter. It is resolved by the
            /// same operator switch used by every value-bearing method below.
            /// </summary>
            protected IConditional GetDepthAtStart(FlowlineAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Stays null when the operator is BETWEEN or NOT_BETWEEN, since neither branch
                // below runs then.
                IConditional predicate = null;
                // Every builder here resolves the table from the same two lookups. The reference
                // supplies both the attribute, through QueryEntity, and the table the attribute
                // operand is bound to.
                var flowlineTableRef = GetSimpleTableReference(dh17u8.mf5ztghr("", 1184), Model.GetEntity(dh17u8.mf5ztghr("", 4359)));
                
                // Null checks carry no value, so this branch adds no binding and parameterBindings
                // keeps its length.
                if (criteria.DepthAtStart.Operator == PredicateOperator.IS_NULL || criteria.DepthAtStart.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(flowlineTableRef.QueryEntity.GetAttribute(dh17u8.mf5ztghr("", 33823)), flowlineTableRef), criteria.DepthAtStart.Operator); 
                    return predicate;
                }
                else if (criteria.DepthAtStart.Operator != PredicateOperator.BETWEEN && criteria.DepthAtStart.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter index is read from parameterBindings.Count before the Add
                    // below, so it equals the slot the value will take. For example, with two
                    // bindings already present, the operand gets index 2 and the value added next
                    // lands at position 2. Adding first would shift the index by one.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(flowlineTableRef.QueryEntity.GetAttribute(dh17u8.mf5ztghr("", 33823)), flowlineTableRef), criteria.DepthAtStart.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, dh17u8.mf5ztghr("", 42544))); 

                    // A non-null set takes precedence and the singleton value is ignored. The
                    // explicit cast requires the stored set to be a double array at run time,
                    // otherwise the cast throws.
                    if (criteria.DepthAtStart.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((double[])criteria.DepthAtStart.SetConstraintValues))); 
                    }
                    else
                    {
                        // The singleton is passed to CreateDataValue as stored, with no
                        // conversion, unlike the bool and DistanceType criteria further down.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(criteria.DepthAtStart.SingletonConstraintValue))); 
                    }

                    return predicate;
                }
                // Reached only for BETWEEN and NOT_BETWEEN, which return null here and add no
                // binding.
                return predicate;
            }

            /// <summary>
            /// Returns null whatever the criteria hold, so it contributes no condition and leaves
            /// parameterBindings unchanged. The lookups before the return do not affect the result.
            /// </summary>
            protected IConditional GetDetailedGeographicSurveys(FlowlineAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var equipmentEntity = Model.GetEntity(dh17u8.mf5ztghr("", 4359));
                var joinTable = GetSimpleTableReference(dh17u8.mf5ztghr("", 1184), equipmentEntity);
                var attributeMappings = Model;
                return null;
            }

            /// <summary>
            /// Builds the condition for DetailedModel, whose values are bools but are bound as an
            /// INTEGER parameter. Each value is converted through
            /// NamedItemSeabedImpl.ConvertToInt32Internal.
            /// </summary>
            protected IConditional GetDetailedModel(FlowlineAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                var flowlineTableRef = GetSimpleTableReference(dh17u8.mf5ztghr("", 1184), Model.GetEntity(dh17u8.mf5ztghr("", 4359)));
                
                // As in the other builders, the null-check operators bypass the value conversion
                // entirely, so a null-check criterion needs no set or singleton value.
                if (criteria.DetailedModel.Operator == PredicateOperator.IS_NULL || criteria.DetailedModel.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(flowlineTableRef.QueryEntity.GetAttribute(dh17u8.mf5ztghr("", 38256)), flowlineTableRef), criteria.DetailedModel.Operator); 
                    return predicate;
                }
                else if (criteria.DetailedModel.Operator != PredicateOperator.BETWEEN && criteria.DetailedModel.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter name comes from the same lookup as in GetEnterSurveyLength.
                    // Both bind converted bools as INTEGER.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(flowlineTableRef.QueryEntity.GetAttribute(dh17u8.mf5ztghr("", 38256)), flowlineTableRef), criteria.DetailedModel.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227))); 

                    if (criteria.DetailedModel.SetConstraintValues != null)
                    {
                        // The int array has one slot per set element. The as-cast yields null
                        // unless the set is really a List<bool>, in which case indexing values
                        // below throws. For example, a set of [true, false] becomes a two-element
                        // int array holding the converted values in the same order.
                        var setConstraintValues = new int[criteria.DetailedModel.SetConstraintValues.Count]; var values = criteria.DetailedModel.SetConstraintValues as List<bool>;
                        for (int i = 0; i < criteria.DetailedModel.SetConstraintValues.Count; i++)
                        {
                            // The conversion runs element by element, so the array order matches
                            // the criterion's set order.
                            setConstraintValues[i] = NamedItemSeabedImpl.ConvertToInt32Internal(values[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((int[])setConstraintValues))); 
                    }
                    else
                    {
                        // Unboxing with (bool) throws if the singleton holds null or a non-bool. A
                        // bool singleton is therefore required whenever no set is given.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal((bool)criteria.DetailedModel.SingletonConstraintValue)))); 
                    }

                    return predicate;
                }
                return predicate;
            }

            /// <summary>
            /// Builds the condition for DeviationSurveyCalc, whose values are DistanceType. They
            /// are bound as an NVARCHAR parameter after each is turned into a string by
            /// FlowlineSeabedImpl.ConvertToString.
            /// </summary>
            protected IConditional GetDeviationSurveyCalc(FlowlineAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                var flowlineTableRef = GetSimpleTableReference(dh17u8.mf5ztghr("", 1184), Model.GetEntity(dh17u8.mf5ztghr("", 4359)));
                
                if (criteria.DeviationSurveyCalc.Operator == PredicateOperator.IS_NULL || criteria.DeviationSurveyCalc.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(flowlineTableRef.QueryEntity.GetAttribute(dh17u8.mf5ztghr("", 45732)), flowlineTableRef), criteria.DeviationSurveyCalc.Operator); 
                    return predicate;
                }
                else if (criteria.DeviationSurveyCalc.Operator != PredicateOperator.BETWEEN && criteria.DeviationSurveyCalc.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Uses the NVARCHAR parameter name also used by GetGeothermalSurveyIndex. The
                    // string form of the DistanceType is what the column is compared with.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(flowlineTableRef.QueryEntity.GetAttribute(dh17u8.mf5ztghr("", 45732)), flowlineTableRef), criteria.DeviationSurveyCalc.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, dh17u8.mf5ztghr("", 56119))); 

                    if (criteria.DeviationSurveyCalc.SetConstraintValues != null)
                    {
                        // The set must be a List<DistanceType>, otherwise the as-cast gives null
                        // and the loop throws on the first element.
                        var setConstraintValues = new string[criteria.DeviationSurveyCalc.SetConstraintValues.Count]; var values = criteria.DeviationSurveyCalc.SetConstraintValues as List<DistanceType>;
                        for (int i = 0; i < criteria.DeviationSurveyCalc.SetConstraintValues.Count; i++)
                        {
                            setConstraintValues[i] = FlowlineSeabedImpl.ConvertToString(values[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((string[])setConstraintValues))); 
                    }
                    else
                    {
                        // The cast to DistanceType unboxes the singleton, so it must hold a
                        // DistanceType value when no set is present.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(FlowlineSeabedImpl.ConvertToString((DistanceType)criteria.DeviationSurveyCalc.SingletonConstraintValue)))); 
                    }

                    return predicate;
                }
                // BETWEEN and NOT_BETWEEN end here with a null result, as in the other builders.
                return predicate;
            }

            /// <summary>
            /// Returns null regardless of input, adding nothing to parameterBindings, so callers
            /// receive no condition for this criterion.
            /// </summary>
            protected IConditional GetDeviationSurveys(FlowlineAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var equipmentEntity = Model.GetEntity(dh17u8.mf5ztghr("", 4359));
                var joinTable = GetSimpleTableReference(dh17u8.mf5ztghr("", 1184), equipmentEntity);
                var attributeMappings = Model;
                return null;
            }

            /// <summary>
            /// Builds the condition for ElevationDifference the same way as GetDepthAtStart. It
            /// uses the same DOUBLE parameter name but a different attribute lookup.
            /// </summary>
            protected IConditional GetElevationDifference(FlowlineAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                var flowlineTableRef = GetSimpleTableReference(dh17u8.mf5ztghr("", 1184), Model.GetEntity(dh17u8.mf5ztghr("", 4359)));
                
                if (criteria.ElevationDifference.Operator == PredicateOperator.IS_NULL || criteria.ElevationDifference.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(flowlineTableRef.QueryEntity.GetAttribute(dh17u8.mf5ztghr("", 2632)), flowlineTableRef), criteria.ElevationDifference.Operator); 
                    return predicate;
                }
                else if (criteria.ElevationDifference.Operator != PredicateOperator.BETWEEN && criteria.ElevationDifference.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Same numbering rule: the operand's index is the binding count before this
                    // method appends its value.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(flowlineTableRef.QueryEntity.GetAttribute(dh17u8.mf5ztghr("", 2632)), flowlineTableRef), criteria.ElevationDifference.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, dh17u8.mf5ztghr("", 42544))); 

                    // A set must be a double array at run time for this cast to succeed. A
                    // non-null set overrides the singleton.
                    if (criteria.ElevationDifference.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((double[])criteria.ElevationDifference.SetConstraintValues))); 
                    }
                    else
                    {
                        // The singleton is bound unconverted, mirroring GetDepthAtStart.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(criteria.ElevationDifference.SingletonConstraintValue))); 
                    }

                    return predicate;
                }
                // Only BETWEEN and NOT_BETWEEN arrive here, returning null with no binding added.
                return predicate;
            }

            /// <summary>
            /// Builds the condition for EnterSurveyLength. Its values are bools, converted to
            /// INTEGER exactly as in GetDetailedModel, though the attribute lookup differs.
            /// </summary>
            protected IConditional GetEnterSurveyLength(FlowlineAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                var flowlineTableRef = GetSimpleTableReference(dh17u8.mf5ztghr("", 1184), Model.GetEntity(dh17u8.mf5ztghr("", 4359)));
                
                if (criteria.EnterSurveyLength.Operator == PredicateOperator.IS_NULL || criteria.EnterSurveyLength.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(flowlineTableRef.QueryEntity.GetAttribute(dh17u8.mf5ztghr("", 33871)), flowlineTableRef), criteria.EnterSurveyLength.Operator); 
                    return predicate;
                }
                else if (criteria.EnterSurveyLength.Operator != PredicateOperator.BETWEEN && criteria.EnterSurveyLength.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(flowlineTableRef.QueryEntity.GetAttribute(dh17u8.mf5ztghr("", 33871)), flowlineTableRef), criteria.EnterSurveyLength.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227))); 

                    if (criteria.EnterSurveyLength.SetConstraintValues != null)
                    {
                        // Requires the set to be a List<bool>. The int array is sized from the
                        // set's Count so each converted value keeps its position.
                        var setConstraintValues = new int[criteria.EnterSurveyLength.SetConstraintValues.Count]; var values = criteria.EnterSurveyLength.SetConstraintValues as List<bool>;
                        for (int i = 0; i < criteria.EnterSurveyLength.SetConstraintValues.Count; i++)
                        {
                            setConstraintValues[i] = NamedItemSeabedImpl.ConvertToInt32Internal(values[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((int[])setConstraintValues))); 
                    }
                    else
                    {
                        // The singleton must unbox to bool, otherwise this line throws before any
                        // binding is added.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal((bool)criteria.EnterSurveyLength.SingletonConstraintValue)))); 
                    }

                    return predicate;
                }
                return predicate;
            }

            /// <summary>
            /// Like the other two survey methods, returns null and leaves parameterBindings
            /// untouched.
            /// </summary>
            protected IConditional GetGeoSurveys(FlowlineAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var equipmentEntity = Model.GetEntity(dh17u8.mf5ztghr("", 4359));
                var joinTable = GetSimpleTableReference(dh17u8.mf5ztghr("", 1184), equipmentEntity);
                var attributeMappings = Model;
                return null;
            }

            /// <summary>
            /// Builds the condition for GeothermalSurveyIndex. It converts DistanceType values to
            /// strings and binds them as NVARCHAR, exactly as GetDeviationSurveyCalc does but
            /// against a different attribute.
            /// </summary>
            protected IConditional GetGeothermalSurveyIndex(FlowlineAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                var flowlineTableRef = GetSimpleTableReference(dh17u8.mf5ztghr("", 1184), Model.GetEntity(dh17u8.mf5ztghr("", 4359)));
                
                if (criteria.GeothermalSurveyIndex.Operator == PredicateOperator.IS_NULL || criteria.GeothermalSurveyIndex.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(flowlineTableRef.QueryEntity.GetAttribute(dh17u8.mf5ztghr("", 39885)), flowlineTableRef), criteria.GeothermalSurveyIndex.Operator); 
                    return predicate;
                }
                else if (criteria.GeothermalSurveyIndex.Operator != PredicateOperator.BETWEEN && criteria.GeothermalSurveyIndex.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter operand's index comes from the current binding count, so it
                    // pairs with the value appended just below.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(flowlineTableRef.QueryEntity.GetAttribute(dh17u8.mf5ztghr("", 39885)), flowlineTableRef), criteria.GeothermalSurveyIndex.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, dh17u8.mf5ztghr("", 56119))); 

                    if (criteria.GeothermalSurveyIndex.SetConstraintValues != null)
                    {
                        // Requires a List<DistanceType> set. Each element is converted in order
                        // into a string array of equal length.
                        var setConstraintValues = new string[criteria.GeothermalSurveyIndex.SetConstraintValues.Count]; var values = criteria.GeothermalSurveyIndex.SetConstraintValues as List<DistanceType>;
                        for (int i = 0; i < criteria.GeothermalSurveyIndex.SetConstraintValues.Count; i++)
                        {
                            setConstraintValues[i] = FlowlineSeabedImpl.ConvertToString(values[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((string[])setConstraintValues))); 
                    }
                    else
                    {
                        // The singleton must unbox to DistanceType before ConvertToString is
                        // applied.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(FlowlineSeabedImpl.ConvertToString((DistanceType)criteria.GeothermalSurveyIndex.SingletonConstraintValue)))); 
                    }

                    return predicate;
                }
                // BETWEEN and NOT_BETWEEN return null here without adding a binding.
                return predicate;
            }
        }
    }
}
