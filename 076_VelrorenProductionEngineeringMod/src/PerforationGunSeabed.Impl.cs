/*
 * Builds query conditions on single columns of the perforation gun table from a criteria object,
 * and collects the values those conditions need in a parameter list shared by the caller. Each
 * method looks up the table reference, then picks a shape by operator: IS_NULL and IS_NOT_NULL
 * compare the column alone, while other operators except BETWEEN and NOT_BETWEEN make a binary
 * predicate against a parameter placeholder and append exactly one value for it. A placeholder's
 * index is the list's count at the moment it is created, so the list must be passed through every
 * call in the order the conditions are built. For BETWEEN and NOT_BETWEEN these methods return
 * null and add nothing. The text columns can match without regard to case by applying UPPER to the
 * column and upper-casing the values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;

using JetBrains.Annotations;

using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    #region Implementation Accessor
    public partial class PerforationGunSeabedImplAccessor : ImplAccessor<IImplPerforationGun>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region Nested type: QueryProcessor
        internal partial class QueryProcessor : NamedItemSeabedImplAccessor.QueryProcessor
        {
            #region Protected Methods and Operators
            /// <summary>
            /// Builds the condition on the API19BToRP43 column, a DOUBLE column, from that member
            /// of the criteria.
            /// </summary>
            protected IConditional GetAPI19BToRP43(PerforationGunAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // No branch below assigns this for BETWEEN or NOT_BETWEEN, so those operators get
                // null back.
                IConditional fragment = null;
                // The table reference is looked up on each call from the schema table name and the
                // model entity of the perforation gun query, and it supplies the column attribute
                // used below.
                var table = this.GetSimpleTableReference(SeabedSchema.PERFORATION_GUN_TABLE, this.Model.GetEntity(PerforationGunAccessor.QUERY_ENTITY_NAME));

                // Null checks need no value, so this branch leaves parameterBindings unchanged.
                if ((criteria.API19BToRP43.Operator == PredicateOperator.IS_NULL) || (criteria.API19BToRP43.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    fragment = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(SeabedSchema.PERFORATION_GUN_API19BTORP43_COLUMN), table), criteria.API19BToRP43.Operator);

                    return fragment;
                }

                // Every remaining operator except the two range operators takes exactly one bound
                // value.
                if ((criteria.API19BToRP43.Operator != PredicateOperator.BETWEEN) && (criteria.API19BToRP43.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // The placeholder index is read from parameterBindings.Count before the Add
                    // below. For example, with two bindings already present the placeholder gets
                    // index 2 and the value added next lands at position 2. Adding the value
                    // before creating the placeholder would shift that match by one.
                    fragment = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(SeabedSchema.PERFORATION_GUN_API19BTORP43_COLUMN), table), 
                        criteria.API19BToRP43.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "DOUBLE"));

                    // A set of values, when present, is bound as one array value and takes
                    // precedence over the single value, so the condition always uses one binding.
                    if (criteria.API19BToRP43.SetConstraintValues != null)
                    {
                        // The cast requires the set values to be a double array at runtime.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double [])criteria.API19BToRP43.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.API19BToRP43.SingletonConstraintValue)));
                    }

                    return fragment;
                }

                return fragment;
            }

            /// <summary>
            /// Builds the condition on the NVARCHAR API test edition column, turning each
            /// APITestEdition criteria value into a string with
            /// PerforationGunSeabedImpl.ConvertToString before binding it.
            /// </summary>
            protected IConditional GetAPITestEdition(PerforationGunAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional fragment = null;
                var table = this.GetSimpleTableReference(SeabedSchema.PERFORATION_GUN_TABLE, this.Model.GetEntity(PerforationGunAccessor.QUERY_ENTITY_NAME));

                // Null checks compare the column alone and add no binding.
                if ((criteria.APITestEdition.Operator == PredicateOperator.IS_NULL) || (criteria.APITestEdition.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    fragment = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(SeabedSchema.PERFORATION_GUN_API_TEST_EDITION_COLUMN), table), criteria.APITestEdition.Operator);

                    return fragment;
                }

                if ((criteria.APITestEdition.Operator != PredicateOperator.BETWEEN) && (criteria.APITestEdition.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // As with the other columns, the placeholder index is the count before the
                    // single Add in the branch below.
                    fragment = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(SeabedSchema.PERFORATION_GUN_API_TEST_EDITION_COLUMN), table), 
                        criteria.APITestEdition.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "NVARCHAR"));

                    if (criteria.APITestEdition.SetConstraintValues != null)
                    {
                        // The converted array has the same length and order as the set values, so
                        // position i holds the string for element i.
                        var convertedArray = new string [criteria.APITestEdition.SetConstraintValues.Count];
                        // The cast requires the set values to be a List of APITestEdition at
                        // runtime.
                        var temporaryList = (List<APITestEdition>) criteria.APITestEdition.SetConstraintValues;
                        for (int i = 0; i < criteria.APITestEdition.SetConstraintValues.Count; i++)
                        {
                            convertedArray[i] = PerforationGunSeabedImpl.ConvertToString(temporaryList[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(convertedArray)));
                    }
                    else
                    {
                        // A single value goes through the same conversion, so the column is
                        // compared with the same string form whether one value or a set is given.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(PerforationGunSeabedImpl.ConvertToString(criteria.APITestEdition.SingletonConstraintValue))));
                    }

                    return fragment;
                }

                return fragment;
            }
            /// <summary>
            /// Builds the condition on the NVARCHAR carrier long name column, with an option to
            /// match without regard to case.
            /// </summary>
            protected IConditional GetCarrierLongName(PerforationGunAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional fragment = null;
                var table = this.GetSimpleTableReference(SeabedSchema.PERFORATION_GUN_TABLE, this.Model.GetEntity(PerforationGunAccessor.QUERY_ENTITY_NAME));

                // Null checks compare the column alone and add no binding, whatever the case
                // setting.
                if ((criteria.CarrierLongName.Operator == PredicateOperator.IS_NULL) || (criteria.CarrierLongName.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    fragment = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(SeabedSchema.PERFORATION_GUN_CARRIER_LONG_NAME_COLUMN), table), criteria.CarrierLongName.Operator);

                    return fragment;
                }

                if ((criteria.CarrierLongName.Operator != PredicateOperator.BETWEEN) && (criteria.CarrierLongName.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // For case-insensitive matching both sides are upper-cased: UPPER is applied
                    // to the column in the query and ToUpper to the values here. For example, a
                    // value "Tcp" becomes "TCP" and matches a stored "tcp", since UPPER turns that
                    // into "TCP" too.
                    if (criteria.CarrierLongName.IsCaseInsensitive)
                    {
                        fragment = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(SeabedSchema.PERFORATION_GUN_CARRIER_LONG_NAME_COLUMN), table)), 
                            criteria.CarrierLongName.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "NVARCHAR"));

                        if (criteria.CarrierLongName.SetConstraintValues != null)
                        {
                            // Copying into a new array keeps the upper-casing from changing the
                            // string array held by the criteria.
                            var copy = new string [criteria.CarrierLongName.SetConstraintValues.Count];
                            criteria.CarrierLongName.SetConstraintValues.CopyTo(copy,0);
                            for(int i=0; i < copy.Length; i++)
                            {
							    // ToUpper uses the current culture, and a null entry in the set
							    // throws here.
							    copy[i] = copy[i].ToUpper();
							}
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(copy)));
                        }
                        else
                        {
                            // The single value is upper-cased in the same way, so a null single
                            // value throws here.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CarrierLongName.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        // Case-sensitive matching compares the column as stored against the values
                        // as given.
                        fragment = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(SeabedSchema.PERFORATION_GUN_CARRIER_LONG_NAME_COLUMN), table), 
                            criteria.CarrierLongName.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "NVARCHAR"));

                        if (criteria.CarrierLongName.SetConstraintValues != null)
                        {
                            // The cast requires the set values to be a string array at runtime,
                            // and that array is bound as it is, without a copy.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string [])criteria.CarrierLongName.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CarrierLongName.SingletonConstraintValue)));
                        }
                    }
                    // Both case branches add exactly one binding before reaching this return.
                    return fragment;
                }

                return fragment;
            }
            /// <summary>
            /// Builds the condition on the NVARCHAR carrier name column; it follows the same steps
            /// as the carrier long name method, including the upper-casing on both sides for
            /// case-insensitive matching.
            /// </summary>
            protected IConditional GetCarrierName(PerforationGunAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional fragment = null;
                var table = this.GetSimpleTableReference(SeabedSchema.PERFORATION_GUN_TABLE, this.Model.GetEntity(PerforationGunAccessor.QUERY_ENTITY_NAME));

                if ((criteria.CarrierName.Operator == PredicateOperator.IS_NULL) || (criteria.CarrierName.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    fragment = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(SeabedSchema.PERFORATION_GUN_CARRIER_NAME_COLUMN), table), criteria.CarrierName.Operator);

                    return fragment;
                }

                if ((criteria.CarrierName.Operator != PredicateOperator.BETWEEN) && (criteria.CarrierName.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // UPPER on the column paired with ToUpper on the values keeps both sides in
                    // the same case.
                    if (criteria.CarrierName.IsCaseInsensitive)
                    {
                        fragment = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(SeabedSchema.PERFORATION_GUN_CARRIER_NAME_COLUMN), table)), 
                            criteria.CarrierName.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "NVARCHAR"));

                        if (criteria.CarrierName.SetConstraintValues != null)
                        {
                            // The copy keeps the criteria's own string array from being changed by
                            // the upper-casing.
                            var copy = new string [criteria.CarrierName.SetConstraintValues.Count];
                            criteria.CarrierName.SetConstraintValues.CopyTo(copy,0);
                            for(int i=0; i < copy.Length; i++)
                            {
							    // A null entry in the set throws at this ToUpper call.
							    copy[i] = copy[i].ToUpper();
							}
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(copy)));
                        }
                        else
                        {
                            // A null single value throws here when case-insensitive matching is
                            // requested.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CarrierName.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        fragment = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(SeabedSchema.PERFORATION_GUN_CARRIER_NAME_COLUMN), table), 
                            criteria.CarrierName.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "NVARCHAR"));

                        if (criteria.CarrierName.SetConstraintValues != null)
                        {
                            // The cast requires the set values to be a string array at runtime.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string [])criteria.CarrierName.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CarrierName.SingletonConstraintValue)));
                        }
                    }
                    return fragment;
                }

                return fragment;
            }
            /// <summary>
            /// Builds the condition on the DOUBLE charge diameter column in the same way as the
            /// API19BToRP43 method, with no case or conversion step.
            /// </summary>
            protected IConditional GetChargeDiameter(PerforationGunAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional fragment = null;
                var table = this.GetSimpleTableReference(SeabedSchema.PERFORATION_GUN_TABLE, this.Model.GetEntity(PerforationGunAccessor.QUERY_ENTITY_NAME));

                // Null checks add no binding, so the next placeholder index stays the same.
                if ((criteria.ChargeDiameter.Operator == PredicateOperator.IS_NULL) || (criteria.ChargeDiameter.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    fragment = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(SeabedSchema.PERFORATION_GUN_CHARGE_DIAMETER_COLUMN), table), criteria.ChargeDiameter.Operator);

                    return fragment;
                }

                if ((criteria.ChargeDiameter.Operator != PredicateOperator.BETWEEN) && (criteria.ChargeDiameter.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // The placeholder index is parameterBindings.Count, read before the one value
                    // is added below.
                    fragment = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(SeabedSchema.PERFORATION_GUN_CHARGE_DIAMETER_COLUMN), table), 
                        criteria.ChargeDiameter.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "DOUBLE"));

                    if (criteria.ChargeDiameter.SetConstraintValues != null)
                    {
                        // The cast requires the set values to be a double array at runtime.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double [])criteria.ChargeDiameter.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ChargeDiameter.SingletonConstraintValue)));
                    }

                    return fragment;
                }

                // This return is reached only for BETWEEN and NOT_BETWEEN, and hands back null
                // with parameterBindings unchanged.
                return fragment;
            }
            #endregion
        }
        #endregion
    }
    #endregion
}
