/*
 * Turns individual fields of a model query criteria object into query predicates over the model
 * table, one method per attribute: disable-well-change-tracking, EoS, erosion efficiency and
 * erosion geometry constant. Each method looks up the model table reference, picks a predicate
 * shape from the criterion's operator and, for comparison operators, appends the matching value to
 * the shared parameterBindings list. The parameter operand's index is taken from the list's count
 * before the value is appended, so the predicate and its binding must be created in that order and
 * the caller's list must not be changed in between.
 */
using JetBrains.Annotations;
using System;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System.Collections.Generic;
using Query = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// The <b>ModelSeabedImplAccessor</b> is an implementation accessor for the IImplModel for the Seabed backend.
    /// </summary>
    public partial class ModelSeabedImplAccessor
        : ImplAccessor<IImplModel>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        internal partial class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Builds the predicate on the DisableWellChangeTracking column; booleans are bound as
            /// INTEGER, so each value goes through ConvertToInt32Internal before binding.
            /// </summary>
            protected IConditional GetDisableWellChangeTracking(ModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                // The same alias and entity are used by every method here, so all predicates refer
                // to one model table reference in the query.
                var modelQE = GetSimpleTableReference(QueryFormat.MODEL_TABLE_ALIAS, Model.GetEntity(QueryFormat.MODEL_ENTITY));
                // Null tests compare the column with nothing, so a unary predicate is returned and
                // no binding is added; parameterBindings keeps its count.
                if ((criteria.DisableWellChangeTracking.Operator == PredicateOperator.IS_NULL) || (criteria.DisableWellChangeTracking.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(modelQE.QueryEntity.GetAttribute("DisableWellChangeTracking"), modelQE), criteria.DisableWellChangeTracking.Operator);
                    return predicate;
                }
                // Only operators other than BETWEEN and NOT_BETWEEN reach this branch; for those
                // two the method falls through to the final return with predicate still null and
                // adds no binding.
                if ((criteria.DisableWellChangeTracking.Operator != PredicateOperator.BETWEEN) && (criteria.DisableWellChangeTracking.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // The parameter index is the current count, e.g. with two bindings already
                    // present the operand gets index 2, and the value appended below becomes
                    // element 2.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(modelQE.QueryEntity.GetAttribute("DisableWellChangeTracking"), modelQE), criteria.DisableWellChangeTracking.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, _sCUEIdentifier23056));

                    // A non-null set means a multi-value operator such as IN, bound as one array
                    // value; otherwise the single value is bound.
                    if (criteria.DisableWellChangeTracking.SetConstraintValues != null)
                    {
                        var temp = new int[criteria.DisableWellChangeTracking.SetConstraintValues.Count];
                        // The cast requires the set to be a List<bool> at runtime; any other IList
                        // type throws InvalidCastException here.
                        var tempList = (List<bool>)criteria.DisableWellChangeTracking.SetConstraintValues;
                        for (int i = 0; i < criteria.DisableWellChangeTracking.SetConstraintValues.Count; i++)
                        {
                            // Each boolean is converted one by one into the int array, keeping the
                            // set's order.
                            temp[i] = ModelSeabedImpl.ConvertToInt32Internal(tempList[i]);
                        }
                        // Exactly one binding is added whether the set holds one value or many,
                        // which keeps the index chosen above aligned with this entry.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(temp)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ModelSeabedImpl.ConvertToInt32Internal(criteria.DisableWellChangeTracking.SingletonConstraintValue))));
                    }
                    return predicate;
                }
                // Reached only for BETWEEN and NOT_BETWEEN, returning null.
                return predicate;
            }
            /// <summary>
            /// Builds the predicate on the DefaultEoS column; EoS values are bound as NVARCHAR
            /// strings through ConvertToString, for both the set and singleton cases.
            /// </summary>
            protected IConditional GetEoS(ModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                var modelQE = GetSimpleTableReference(QueryFormat.MODEL_TABLE_ALIAS, Model.GetEntity(QueryFormat.MODEL_ENTITY));
                if ((criteria.EoS.Operator == PredicateOperator.IS_NULL) || (criteria.EoS.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(modelQE.QueryEntity.GetAttribute("DefaultEoS"), modelQE), criteria.EoS.Operator);
                    return predicate;
                }
                if ((criteria.EoS.Operator != PredicateOperator.BETWEEN) && (criteria.EoS.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // Same index rule as the other methods: the operand refers to the binding
                    // appended immediately after this line.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(modelQE.QueryEntity.GetAttribute("DefaultEoS"), modelQE), criteria.EoS.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, _sCUEIdentifier64751));

                    if (criteria.EoS.SetConstraintValues != null)
                    {
                        var temp = new string[criteria.EoS.SetConstraintValues.Count];
                        // The set must be a List<EoS> at runtime or the cast throws.
                        var tempList = (List<EoS>)criteria.EoS.SetConstraintValues;
                        for (int i = 0; i < criteria.EoS.SetConstraintValues.Count; i++)
                        {
                            // Each EoS value becomes a string, so the bound array matches the
                            // NVARCHAR parameter type.
                            temp[i] = ModelSeabedImpl.ConvertToString(tempList[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(temp)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ModelSeabedImpl.ConvertToString(criteria.EoS.SingletonConstraintValue))));
                    }
                    return predicate;
                }
                return predicate;
            }
            /// <summary>
            /// Builds the predicate on the ErosionEfficiency column; values are already doubles, so
            /// no element conversion is needed.
            /// </summary>
            protected IConditional GetErosionEfficiency(ModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                var modelQE = GetSimpleTableReference(QueryFormat.MODEL_TABLE_ALIAS, Model.GetEntity(QueryFormat.MODEL_ENTITY));
                if ((criteria.ErosionEfficiency.Operator == PredicateOperator.IS_NULL) || (criteria.ErosionEfficiency.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(modelQE.QueryEntity.GetAttribute("ErosionEfficiency"), modelQE), criteria.ErosionEfficiency.Operator);
                    return predicate;
                }
                if ((criteria.ErosionEfficiency.Operator != PredicateOperator.BETWEEN) && (criteria.ErosionEfficiency.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // Uses the DOUBLE type and the same identifier field as the geometry-constant
                    // method.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(modelQE.QueryEntity.GetAttribute("ErosionEfficiency"), modelQE), criteria.ErosionEfficiency.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, _sCUEIdentifier14321));

                    if (criteria.ErosionEfficiency.SetConstraintValues != null)
                    {
                        // Unlike the list casts elsewhere, the set must be a double[] array
                        // itself; a List<double> would fail this cast.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.ErosionEfficiency.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ErosionEfficiency.SingletonConstraintValue)));
                    }
                    return predicate;
                }
                return predicate;
            }
            /// <summary>
            /// Builds the predicate on the ErosionGeometryConstant column, following the same steps
            /// as the erosion efficiency method.
            /// </summary>
            protected IConditional GetErosionGeometryConstant(ModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                var modelQE = GetSimpleTableReference(QueryFormat.MODEL_TABLE_ALIAS, Model.GetEntity(QueryFormat.MODEL_ENTITY));
                if ((criteria.ErosionGeometryConstant.Operator == PredicateOperator.IS_NULL) || (criteria.ErosionGeometryConstant.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(modelQE.QueryEntity.GetAttribute("ErosionGeometryConstant"), modelQE), criteria.ErosionGeometryConstant.Operator);
                    return predicate;
                }
                if ((criteria.ErosionGeometryConstant.Operator != PredicateOperator.BETWEEN) && (criteria.ErosionGeometryConstant.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // The parameter index again equals the count before the append below, so one
                    // binding is added per predicate.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(modelQE.QueryEntity.GetAttribute("ErosionGeometryConstant"), modelQE), criteria.ErosionGeometryConstant.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, _sCUEIdentifier14321));

                    if (criteria.ErosionGeometryConstant.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.ErosionGeometryConstant.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ErosionGeometryConstant.SingletonConstraintValue)));
                    }
                    return predicate;
                }
                // Null here signals that BETWEEN and NOT_BETWEEN produced no condition for this
                // attribute.
                return predicate;
            }
        }
    }
}
