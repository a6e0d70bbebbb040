/*
 * Turns DataItem query criteria into predicates, positional parameter bindings and sort orderings
 * against the DataItem root entity, which is always referenced under the iR_ROOT_ALIAS alias.
 * MakeQueryFromCriteria visits the set attributes in a fixed order, then the Result association,
 * calling one builder for each. A comparison builder creates a predicate whose parameter operand
 * points at parameterBindings.Count and then appends one value. The predicate and its value line
 * up only because bindings are added in that same sequence. Text columns can be matched
 * case-insensitively by uppercasing both sides. Result is matched through integer ids.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

/// <content annotationtype="3" dataclassification="0" />
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <content annotationtype="3" dataclassification="0" />
    public partial class DataItemSeabedImplAccessor
    {
        [ExcludeFromCodeCoverage ()]
        internal partial class QueryProcessor : AbstractQueryProcessor
        {

            /// <summary>
            /// Static, so every QueryProcessor instance shares it. It lists the same three subtype
            /// names as the outer accessor's mapping dictionary and IsCompatibleRootPart.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new string[] {
                ODM_GENERIC.TableDataItem,
                ODM_GENERIC.BinaryDataItem,
                ODM_GENERIC.ScalarDataItem
            };

            /// <content annotationtype="3" dataclassification="0" />
            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
            }

            /// <content annotationtype="3" dataclassification="0" />
            protected override string RootEntityTypeName
            {
                // This is the root entity for every table reference built here. Each attribute
                // lookup below goes through Model.GetEntity with this same name.
                get { return ODM_GENERIC.DataItem; }
            }

            /// <content annotationtype="3" dataclassification="0" />
            protected override string[] GetConcreteSubtypeNames()
            {
                // Returns the shared static array itself, not a copy.
                return ms_ConcreteSubtypeNames;
            }


            // Description
            /// <content annotationtype="3" dataclassification="0" />
            protected IConditional GetDescription(
                DataItemAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                // Builds the Description predicate in one of three shapes chosen by the operator:
                // a null test with no parameter, a comparison with one bound value, or nothing at
                // all for the two range operators.
                IConditional condition = null;
                // The table reference comes from the base class under the root alias. Every
                // builder here therefore targets the same aliased DataItem table.
                ISimpleTableReference tableReference = GetSimpleTableReference (iR_ROOT_ALIAS, Model.GetEntity(ODM_GENERIC.DataItem));
                // IS_NULL and IS_NOT_NULL take only the column. No binding is added, so
                // parameterBindings.Count is unchanged after this branch.
                if (criteria.Description.Operator == PredicateOperator.IS_NULL
                    || criteria.Description.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ODM_GENERIC.DataItem_Description), tableReference), criteria.Description.Operator);
                    return condition;
                }
                else if(criteria.Description.Operator != PredicateOperator.BETWEEN
                    && criteria.Description.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Case-insensitive matching wraps the column in UPPER and uppercases each
                    // supplied value. A stored 'Pump Skid' then matches a search for 'pump skid',
                    // because both sides become 'PUMP SKID'.
                    if (criteria.Description.IsCaseInsensitive)
                    {
                        // The parameter operand's index is the current binding count, and the
                        // value is appended right after. With two bindings already present, this
                        // predicate refers to index 2, and the Add below fills index 2.
                        condition = StarfishQueryFactory.CreateBinaryPredicate(
                           StarfishQueryFactory.CreateScalarFunctionOperand(
                               ScalarFunctionType.UPPER,
                               StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ODM_GENERIC.DataItem_Description), tableReference)
                               ),
                               criteria.Description.Operator,
                           StarfishQueryFactory.CreateParameterOperand(
                           parameterBindings.Count,
                           QueryDataTypes.NVARCHAR,
                           IMPL_PROPERTY_PATH_SEPARATOR_DOUBLE));

                        if (criteria.Description.SetConstraintValues != null)
                        {
                            // The set is copied into a fresh array before uppercasing, so the
                            // criteria's own collection keeps its original case. The parameterless
                            // string.ToUpper uses the current culture, and a null element throws
                            // NullReferenceException here.
                            string[] criteriaValuesUpperCase = new string[criteria.Description.SetConstraintValues.Count];
                            criteria.Description.SetConstraintValues.CopyTo(criteriaValuesUpperCase, 0);
                            for (int valIdx = 0; valIdx < criteriaValuesUpperCase.Length; valIdx++)
                            {
                                criteriaValuesUpperCase[valIdx] = criteriaValuesUpperCase[valIdx].ToUpper();
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                           StarfishQueryFactory.CreateDataValue(criteriaValuesUpperCase)));
                        }
                        else
                        {
                            // Without a set, the singleton value is uppercased. A null singleton
                            // throws NullReferenceException here, whereas the case-sensitive
                            // branch binds it as given.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                           StarfishQueryFactory.CreateDataValue(criteria.Description.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        condition = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ODM_GENERIC.DataItem_Description), tableReference),
                            criteria.Description.Operator,
                            StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count,
                            QueryDataTypes.NVARCHAR,
                            IMPL_PROPERTY_PATH_SEPARATOR_DOUBLE));
                        // The cast needs SetConstraintValues to actually be a string[]; any other
                        // collection type throws InvalidCastException. The whole array goes into
                        // one binding.
                        if (criteria.Description.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((string[])criteria.Description.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(criteria.Description.SingletonConstraintValue)));
                        }
                    }
                    // Exactly one binding was added on every path through this branch, matching
                    // the single parameter operand in the predicate.
                    return condition;
                }
                else
                {
                    // BETWEEN and NOT_BETWEEN reach here with condition still null and no binding
                    // added. That null is what MakeQueryFromCriteria passes to AddIfNonNull.
                    return condition;
                }
            }
            // Id
            /// <content annotationtype="3" dataclassification="0" />
            protected IConditional GetId(
                DataItemAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                ISimpleTableReference tableReference = GetSimpleTableReference (iR_ROOT_ALIAS, Model.GetEntity(ODM_GENERIC.DataItem));
                // Uses the same three-way split as GetDescription, but Id has no case-insensitive
                // branch.
                if (criteria.Id.Operator == PredicateOperator.IS_NULL
                    || criteria.Id.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ODM_GENERIC.DataItem_Id), tableReference), criteria.Id.Operator);
                    return condition;
                }
                else if(criteria.Id.Operator != PredicateOperator.BETWEEN
                    && criteria.Id.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Id is bound as INTEGER with IMPL_PROPERTY_PATH_SEPARATOR_SINGLE. Every
                    // integer column here uses that pairing, text columns use NVARCHAR with the
                    // DOUBLE separator, and date columns use DATE with BACKSLASH.
                    condition = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ODM_GENERIC.DataItem_Id), tableReference),
                        criteria.Id.Operator,
                        StarfishQueryFactory.CreateParameterOperand(
                        parameterBindings.Count,
                        QueryDataTypes.INTEGER,
                        IMPL_PROPERTY_PATH_SEPARATOR_SINGLE));
                    if (criteria.Id.SetConstraintValues != null)
                    {
                        // The set must already be an int[]. Any other collection type fails the
                        // cast with InvalidCastException.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue((int[])criteria.Id.SetConstraintValues)));
                    }
                    else
                    {
                        // The singleton is passed to CreateDataValue exactly as typed on the
                        // criteria, with no conversion.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(criteria.Id.SingletonConstraintValue)));
                    }
                    return condition;
                }
                else
                {
                    return condition;
                }
            }
            // Index
            /// <content annotationtype="3" dataclassification="0" />
            protected IConditional GetIndex(
                DataItemAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                ISimpleTableReference tableReference = GetSimpleTableReference (iR_ROOT_ALIAS, Model.GetEntity(ODM_GENERIC.DataItem));
                // Index follows the same integer pattern as Id. It yields a unary null test, or
                // one INTEGER binding for a comparison, or null for the range operators.
                if (criteria.Index.Operator == PredicateOperator.IS_NULL
                    || criteria.Index.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ODM_GENERIC.DataItem_Index), tableReference), criteria.Index.Operator);
                    return condition;
                }
                else if(criteria.Index.Operator != PredicateOperator.BETWEEN
                    && criteria.Index.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The operand points at parameterBindings.Count before the Add below, so the
                    // new value lands at that index. With an empty list, the index is 0 and the
                    // list then holds one entry.
                    condition = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ODM_GENERIC.DataItem_Index), tableReference),
                        criteria.Index.Operator,
                        StarfishQueryFactory.CreateParameterOperand(
                        parameterBindings.Count,
                        QueryDataTypes.INTEGER,
                        IMPL_PROPERTY_PATH_SEPARATOR_SINGLE));
                    // A set value becomes one binding holding the whole int[], not one binding per
                    // element.
                    if (criteria.Index.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue((int[])criteria.Index.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(criteria.Index.SingletonConstraintValue)));
                    }
                    return condition;
                }
                else
                {
                    return condition;
                }
            }
            // InsertDate
            /// <content annotationtype="3" dataclassification="0" />
            protected IConditional GetInsertDate(
                DataItemAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                // InsertDate uses the same three-way split. Its comparison values are bound as
                // dates.
                IConditional condition = null;
                ISimpleTableReference tableReference = GetSimpleTableReference (iR_ROOT_ALIAS, Model.GetEntity(ODM_GENERIC.DataItem));
                if (criteria.InsertDate.Operator == PredicateOperator.IS_NULL
                    || criteria.InsertDate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ODM_GENERIC.DataItem_InsertDate), tableReference), criteria.InsertDate.Operator);
                    return condition;
                }
                else if(criteria.InsertDate.Operator != PredicateOperator.BETWEEN
                    && criteria.InsertDate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Date columns are bound as DATE with the BACKSLASH separator.
                    condition = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ODM_GENERIC.DataItem_InsertDate), tableReference),
                        criteria.InsertDate.Operator,
                        StarfishQueryFactory.CreateParameterOperand(
                        parameterBindings.Count,
                        QueryDataTypes.DATE,
                        IMPL_PROPERTY_PATH_SEPARATOR_BACKSLASH));
                    if (criteria.InsertDate.SetConstraintValues != null)
                    {
                        // The set must already be a DateTime[]. Values are bound as given, with no
                        // time-of-day or kind adjustment in this code.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue((DateTime[])criteria.InsertDate.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(criteria.InsertDate.SingletonConstraintValue)));
                    }
                    return condition;
                }
                else
                {
                    // Range operators build nothing here, so BETWEEN cannot be used on InsertDate
                    // through this builder.
                    return condition;
                }
            }
            // InsertUser
            /// <content annotationtype="3" dataclassification="0" />
            protected IConditional GetInsertUser(
                DataItemAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                // InsertUser is a text column and follows the same pattern as Description,
                // including the optional case folding.
                IConditional condition = null;
                ISimpleTableReference tableReference = GetSimpleTableReference (iR_ROOT_ALIAS, Model.GetEntity(ODM_GENERIC.DataItem));
                if (criteria.InsertUser.Operator == PredicateOperator.IS_NULL
                    || criteria.InsertUser.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ODM_GENERIC.DataItem_InsertUser), tableReference), criteria.InsertUser.Operator);
                    return condition;
                }
                else if(criteria.InsertUser.Operator != PredicateOperator.BETWEEN
                    && criteria.InsertUser.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Applies UPPER to the InsertUser column and a culture-sensitive ToUpper to
                    // every bound value. Both sides of the comparison are therefore folded the
                    // same way.
                    if (criteria.InsertUser.IsCaseInsensitive)
                    {
                        condition = StarfishQueryFactory.CreateBinaryPredicate(
                           StarfishQueryFactory.CreateScalarFunctionOperand(
                               ScalarFunctionType.UPPER,
                               StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ODM_GENERIC.DataItem_InsertUser), tableReference)
                               ),
                               criteria.InsertUser.Operator,
                           StarfishQueryFactory.CreateParameterOperand(
                           parameterBindings.Count,
                           QueryDataTypes.NVARCHAR,
                           IMPL_PROPERTY_PATH_SEPARATOR_DOUBLE));

                        if (criteria.InsertUser.SetConstraintValues != null)
                        {
                            // The array length comes from the set's Count, and CopyTo fills it
                            // from position 0. A set of three user names gives a three-element
                            // array, which is then uppercased in place.
                            string[] criteriaValuesUpperCase = new string[criteria.InsertUser.SetConstraintValues.Count];
                            criteria.InsertUser.SetConstraintValues.CopyTo(criteriaValuesUpperCase, 0);
                            for (int valIdx = 0; valIdx < criteriaValuesUpperCase.Length; valIdx++)
                            {
                                criteriaValuesUpperCase[valIdx] = criteriaValuesUpperCase[valIdx].ToUpper();
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                           StarfishQueryFactory.CreateDataValue(criteriaValuesUpperCase)));
                        }
                        else
                        {
                            // With no set, the single user name is uppercased before binding. It
                            // must not be null.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                           StarfishQueryFactory.CreateDataValue(criteria.InsertUser.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        condition = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ODM_GENERIC.DataItem_InsertUser), tableReference),
                            criteria.InsertUser.Operator,
                            StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count,
                            QueryDataTypes.NVARCHAR,
                            IMPL_PROPERTY_PATH_SEPARATOR_DOUBLE));
                        // Case-sensitive set comparisons bind the original strings, so the cast to
                        // string[] has to hold.
                        if (criteria.InsertUser.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((string[])criteria.InsertUser.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(criteria.InsertUser.SingletonConstraintValue)));
                        }
                    }
                    return condition;
                }
                else
                {
                    // Returns null for BETWEEN and NOT_BETWEEN, after neither predicate nor
                    // binding was built.
                    return condition;
                }
            }
            // ItemType
            /// <content annotationtype="3" dataclassification="0" />
            protected IConditional GetItemType(
                DataItemAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                // ItemType is a text column on the root entity. It uses the NVARCHAR pattern with
                // optional case folding.
                IConditional condition = null;
                ISimpleTableReference tableReference = GetSimpleTableReference (iR_ROOT_ALIAS, Model.GetEntity(ODM_GENERIC.DataItem));
                if (criteria.ItemType.Operator == PredicateOperator.IS_NULL
                    || criteria.ItemType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ODM_GENERIC.DataItem_ItemType), tableReference), criteria.ItemType.Operator);
                    return condition;
                }
                else if(criteria.ItemType.Operator != PredicateOperator.BETWEEN
                    && criteria.ItemType.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // When IsCaseInsensitive is set, both the ItemType column and the supplied
                    // values are uppercased before comparing.
                    if (criteria.ItemType.IsCaseInsensitive)
                    {
                        condition = StarfishQueryFactory.CreateBinaryPredicate(
                           StarfishQueryFactory.CreateScalarFunctionOperand(
                               ScalarFunctionType.UPPER,
                               StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ODM_GENERIC.DataItem_ItemType), tableReference)
                               ),
                               criteria.ItemType.Operator,
                           StarfishQueryFactory.CreateParameterOperand(
                           parameterBindings.Count,
                           QueryDataTypes.NVARCHAR,
                           IMPL_PROPERTY_PATH_SEPARATOR_DOUBLE));

                        if (criteria.ItemType.SetConstraintValues != null)
                        {
                            // The working copy keeps the criteria's own collection unchanged while
                            // its elements are uppercased.
                            string[] criteriaValuesUpperCase = new string[criteria.ItemType.SetConstraintValues.Count];
                            criteria.ItemType.SetConstraintValues.CopyTo(criteriaValuesUpperCase, 0);
                            for (int valIdx = 0; valIdx < criteriaValuesUpperCase.Length; valIdx++)
                            {
                                criteriaValuesUpperCase[valIdx] = criteriaValuesUpperCase[valIdx].ToUpper();
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                           StarfishQueryFactory.CreateDataValue(criteriaValuesUpperCase)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                           StarfishQueryFactory.CreateDataValue(criteria.ItemType.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        // Without case folding, the ItemType column is compared directly against
                        // the bound NVARCHAR parameter.
                        condition = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ODM_GENERIC.DataItem_ItemType), tableReference),
                            criteria.ItemType.Operator,
                            StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count,
                            QueryDataTypes.NVARCHAR,
                            IMPL_PROPERTY_PATH_SEPARATOR_DOUBLE));
                        if (criteria.ItemType.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((string[])criteria.ItemType.SetConstraintValues)));
                        }
                        else
                        {
                            // The singleton is bound unchanged, so a null singleton reaches
                            // CreateDataValue as null.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(criteria.ItemType.SingletonConstraintValue)));
                        }
                    }
                    return condition;
                }
                else
                {
                    return condition;
                }
            }
            // Name
            /// <content annotationtype="3" dataclassification="0" />
            protected IConditional GetName(
                DataItemAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                // Name follows the text pattern, so its behaviour matches Description, InsertUser
                // and ItemType case by case.
                IConditional condition = null;
                ISimpleTableReference tableReference = GetSimpleTableReference (iR_ROOT_ALIAS, Model.GetEntity(ODM_GENERIC.DataItem));
                if (criteria.Name.Operator == PredicateOperator.IS_NULL
                    || criteria.Name.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ODM_GENERIC.DataItem_Name), tableReference), criteria.Name.Operator);
                    return condition;
                }
                else if(criteria.Name.Operator != PredicateOperator.BETWEEN
                    && criteria.Name.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // In the case-insensitive branch the column and the values are folded to upper
                    // case. The else branch compares them without UPPER.
                    if (criteria.Name.IsCaseInsensitive)
                    {
                        condition = StarfishQueryFactory.CreateBinaryPredicate(
                           StarfishQueryFactory.CreateScalarFunctionOperand(
                               ScalarFunctionType.UPPER,
                               StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ODM_GENERIC.DataItem_Name), tableReference)
                               ),
                               criteria.Name.Operator,
                           StarfishQueryFactory.CreateParameterOperand(
                           parameterBindings.Count,
                           QueryDataTypes.NVARCHAR,
                           IMPL_PROPERTY_PATH_SEPARATOR_DOUBLE));

                        if (criteria.Name.SetConstraintValues != null)
                        {
                            // The set's Count sizes the array, so an empty set yields an empty
                            // array, which is still bound as one parameter.
                            string[] criteriaValuesUpperCase = new string[criteria.Name.SetConstraintValues.Count];
                            criteria.Name.SetConstraintValues.CopyTo(criteriaValuesUpperCase, 0);
                            for (int valIdx = 0; valIdx < criteriaValuesUpperCase.Length; valIdx++)
                            {
                                criteriaValuesUpperCase[valIdx] = criteriaValuesUpperCase[valIdx].ToUpper();
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                           StarfishQueryFactory.CreateDataValue(criteriaValuesUpperCase)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                           StarfishQueryFactory.CreateDataValue(criteria.Name.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        // The parameter index is taken before the Add, keeping the predicate and
                        // its value at the same position.
                        condition = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ODM_GENERIC.DataItem_Name), tableReference),
                            criteria.Name.Operator,
                            StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count,
                            QueryDataTypes.NVARCHAR,
                            IMPL_PROPERTY_PATH_SEPARATOR_DOUBLE));
                        if (criteria.Name.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((string[])criteria.Name.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(criteria.Name.SingletonConstraintValue)));
                        }
                    }
                    return condition;
                }
                else
                {
                    // Returns null for the range operators, leaving the binding list exactly as it
                    // was on entry.
                    return condition;
                }
            }
            // Result
            //Association
            /// <content annotationtype="3" dataclassification="0" />
            protected IConditional GetResult(
                DataItemAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                // Result is an association, so instead of an ordinary attribute this matches the
                // DataItem root entity's Part_Id_Column against integer ids taken from the
                // referenced Result objects.
                IEntityDefinition thisMetaEntity = Model.GetEntity(ODM_GENERIC.DataItem);
                ISimpleTableReference thisTableReference = GetSimpleTableReference(iR_ROOT_ALIAS, thisMetaEntity);
                IModel queryModel = Model;
                // IS_NULL and IS_NOT_NULL test Part_Id_Column directly and bind nothing.
                if (criteria.Result.Operator == PredicateOperator.IS_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(thisMetaEntity.GetAttribute(ODM_GENERIC.Part_Id_Column), thisTableReference),
                        PredicateOperator.IS_NULL);
                }
                else if (criteria.Result.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(thisMetaEntity.GetAttribute(ODM_GENERIC.Part_Id_Column), thisTableReference),
                        PredicateOperator.IS_NOT_NULL);
                }
                else if (criteria.Result.Operator == PredicateOperator.EQUAL_TO)
                {
                    // EQUAL_TO binds one integer. The referenced Result is converted with
                    // ToImpl<ResultSeabedImpl>, and its root part is fetched with
                    // EntityCreateOption.NEVER. The int stored under DataItem_Id is then read from
                    // that root part.
                    IConditional condition = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(thisMetaEntity.GetAttribute(ODM_GENERIC.Part_Id_Column),
                        thisTableReference),
                        PredicateOperator.EQUAL_TO,
                        StarfishQueryFactory.CreateParameterOperand(
                        parameterBindings.Count,
                        QueryDataTypes.INTEGER,
                        IMPL_PROPERTY_PATH_SEPARATOR_SINGLE,
                        0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(ToImpl<ResultSeabedImpl>(criteria.Result.SingletonConstraintValue).GetRootPart(EntityCreateOption.NEVER).GetInt(ODM_GENERIC.DataItem_Id))));
                    return condition;
                }
                else if (criteria.Result.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    // NOT_EQUAL_TO mirrors EQUAL_TO with only the operator changed. The bound
                    // value is read the same way.
                    IConditional condition = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(thisMetaEntity.GetAttribute(ODM_GENERIC.Part_Id_Column),
                        thisTableReference),
                        PredicateOperator.NOT_EQUAL_TO,
                        StarfishQueryFactory.CreateParameterOperand(
                        parameterBindings.Count,
                        QueryDataTypes.INTEGER,
                        IMPL_PROPERTY_PATH_SEPARATOR_SINGLE,
                        0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(ToImpl<ResultSeabedImpl>(criteria.Result.SingletonConstraintValue).GetRootPart(EntityCreateOption.NEVER).GetInt(ODM_GENERIC.DataItem_Id))));
                    return condition;
                }
                else if (criteria.Result.Operator == PredicateOperator.IN)
                {
                    //note that we don't need "in"/"out" semantics for references since "not in" would be
                    // specified with an empty constraint: "UPD.Amdt Not in <empty>"
                    IConditional condition = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(thisMetaEntity.GetAttribute(ODM_GENERIC.Part_Id_Column),
                        thisTableReference),
                        PredicateOperator.IN,
                        StarfishQueryFactory.CreateParameterOperand(
                        parameterBindings.Count,
                        QueryDataTypes.INTEGER,
                        IMPL_PROPERTY_PATH_SEPARATOR_SINGLE,
                        0));
                    // A set of Results becomes an int[] of the same length, filled in list order.
                    // The set has to be an IList<Result>, or the cast throws InvalidCastException.
                    if (criteria.Result.SetConstraintValues != null)
                    {
                        // For example, a set of two Results whose root parts hold 12 and 40 yields
                        // the binding [12, 40]. The condition is then Part_Id_Column IN that
                        // parameter.
                        int[] resultReferencedIds = new int[criteria.Result.SetConstraintValues.Count];
                        for (int idx = 0; idx < criteria.Result.SetConstraintValues.Count; idx++)
                        {
                            resultReferencedIds[idx] = ToImpl<ResultSeabedImpl>(((IList<Result>)criteria.Result.SetConstraintValues)[idx]).GetRootPart(EntityCreateOption.NEVER).GetInt(ODM_GENERIC.DataItem_Id);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(resultReferencedIds)));
                    }
                    else
                    {
                        // Without a set, IN still binds a single id taken from the singleton
                        // value.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(ToImpl<ResultSeabedImpl>(criteria.Result.SingletonConstraintValue).GetRootPart(EntityCreateOption.NEVER).GetInt(ODM_GENERIC.DataItem_Id))));
                    }
                    return condition;
                }
                else if (criteria.Result.Operator == PredicateOperator.NOT_IN)
                {
                    //note that we don't need "in"/"out" semantics for references since "not in" would be
                    // specified with an empty constraint: "UPD.Amdt Not in <empty>"
                    IConditional condition = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(thisMetaEntity.GetAttribute(ODM_GENERIC.Part_Id_Column),
                        thisTableReference),
                        PredicateOperator.NOT_IN,
                        StarfishQueryFactory.CreateParameterOperand(
                        parameterBindings.Count,
                        QueryDataTypes.INTEGER,
                        IMPL_PROPERTY_PATH_SEPARATOR_SINGLE,
                        0));
                    // NOT_IN repeats the IN handling with the negated operator, including the
                    // per-element id lookup.
                    if (criteria.Result.SetConstraintValues != null)
                    {
                        int[] resultReferencedIds = new int[criteria.Result.SetConstraintValues.Count];
                        for (int idx = 0; idx < criteria.Result.SetConstraintValues.Count; idx++)
                        {
                            resultReferencedIds[idx] = ToImpl<ResultSeabedImpl>(((IList<Result>)criteria.Result.SetConstraintValues)[idx]).GetRootPart(EntityCreateOption.NEVER).GetInt(ODM_GENERIC.DataItem_Id);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(resultReferencedIds)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(ToImpl<ResultSeabedImpl>(criteria.Result.SingletonConstraintValue).GetRootPart(EntityCreateOption.NEVER).GetInt(ODM_GENERIC.DataItem_Id))));
                    }
                    return condition;
                }
                // Any operator not handled above, such as BETWEEN or a null Operator, returns
                // null. MakeQueryFromCriteria then stops and returns false.
                return null;
            }
            // UpdateDate
            /// <content annotationtype="3" dataclassification="0" />
            protected IConditional GetUpdateDate(
                DataItemAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                ISimpleTableReference tableReference = GetSimpleTableReference (iR_ROOT_ALIAS, Model.GetEntity(ODM_GENERIC.DataItem));
                if (criteria.UpdateDate.Operator == PredicateOperator.IS_NULL
                    || criteria.UpdateDate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ODM_GENERIC.DataItem_UpdateDate), tableReference), criteria.UpdateDate.Operator);
                    return condition;
                }
                else if(criteria.UpdateDate.Operator != PredicateOperator.BETWEEN
                    && criteria.UpdateDate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    condition = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ODM_GENERIC.DataItem_UpdateDate), tableReference),
                        criteria.UpdateDate.Operator,
                        StarfishQueryFactory.CreateParameterOperand(
                        parameterBindings.Count,
                        QueryDataTypes.DATE,
                        IMPL_PROPERTY_PATH_SEPARATOR_BACKSLASH));
                    if (criteria.UpdateDate.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue((DateTime[])criteria.UpdateDate.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(criteria.UpdateDate.SingletonConstraintValue)));
                    }
                    return condition;
                }
                else
                {
                    return condition;
                }
            }
            // UpdateUser
            /// <content annotationtype="3" dataclassification="0" />
            protected IConditional GetUpdateUser(
                DataItemAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                ISimpleTableReference tableReference = GetSimpleTableReference (iR_ROOT_ALIAS, Model.GetEntity(ODM_GENERIC.DataItem));
                if (criteria.UpdateUser.Operator == PredicateOperator.IS_NULL
                    || criteria.UpdateUser.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ODM_GENERIC.DataItem_UpdateUser), tableReference), criteria.UpdateUser.Operator);
                    return condition;
                }
                else if(criteria.UpdateUser.Operator != PredicateOperator.BETWEEN
                    && criteria.UpdateUser.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    if (criteria.UpdateUser.IsCaseInsensitive)
                    {
                        condition = StarfishQueryFactory.CreateBinaryPredicate(
                           StarfishQueryFactory.CreateScalarFunctionOperand(
                               ScalarFunctionType.UPPER,
                               StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ODM_GENERIC.DataItem_UpdateUser), tableReference)
                               ),
                               criteria.UpdateUser.Operator,
                           StarfishQueryFactory.CreateParameterOperand(
                           parameterBindings.Count,
                           QueryDataTypes.NVARCHAR,
                           IMPL_PROPERTY_PATH_SEPARATOR_DOUBLE));

                        if (criteria.UpdateUser.SetConstraintValues != null)
                        {
                            string[] criteriaValuesUpperCase = new string[criteria.UpdateUser.SetConstraintValues.Count];
                            criteria.UpdateUser.SetConstraintValues.CopyTo(criteriaValuesUpperCase, 0);
                            for (int valIdx = 0; valIdx < criteriaValuesUpperCase.Length; valIdx++)
                            {
                                criteriaValuesUpperCase[valIdx] = criteriaValuesUpperCase[valIdx].ToUpper();
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                           StarfishQueryFactory.CreateDataValue(criteriaValuesUpperCase)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                           StarfishQueryFactory.CreateDataValue(criteria.UpdateUser.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        condition = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ODM_GENERIC.DataItem_UpdateUser), tableReference),
                            criteria.UpdateUser.Operator,
                            StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count,
                            QueryDataTypes.NVARCHAR,
                            IMPL_PROPERTY_PATH_SEPARATOR_DOUBLE));
                        if (criteria.UpdateUser.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((string[])criteria.UpdateUser.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(criteria.UpdateUser.SingletonConstraintValue)));
                        }
                    }
                    return condition;
                }
                else
                {
                    return condition;
                }
            }

            // GetPrimaryKeyAttribute
            //no qualified access for P.K.
            /// <content annotationtype="3" dataclassification="0" />
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                // The key is the single Id column of the DataItem root entity under the root
                // alias, so exactly one operand is returned.
                IEntityDefinition metaEntity = Model.GetEntity(ODM_GENERIC.DataItem);
                return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(metaEntity.GetAttribute(ODM_GENERIC.DataItem_Id), GetSimpleTableReference (iR_ROOT_ALIAS, metaEntity))};
            }
            // MakeQueryFromCriteria
            /// <content annotationtype="3" dataclassification="0" />
            public override bool MakeQueryFromCriteria(
                AbstractQueryCriteria xcriteria,
                IList<IConditional> conditions,
                IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
                // The cast throws InvalidCastException when the criteria object is not a
                // DataItemAccessor.QueryCriteria.
                DataItemAccessor.QueryCriteria criteria = (DataItemAccessor.QueryCriteria)xcriteria;
                // ret is never reassigned. The method returns true unless the Result association
                // produces no predicate.
                bool ret = true;

                // foreach (attribute associated with criteria)
                {
                    // Attribute Id in query criteria
                    if (criteria.Id != null)
                    {
                        // An attribute entry can carry ordering alone. A null Operator skips the
                        // predicate, but the ordering below is still registered.
                        if (criteria.Id.Operator != null)
                        {
                            AddIfNonNull(conditions, GetId(criteria, parameterBindings));
                        }
                        // Ordering is registered with the attribute's own Ordering and OrderRank
                        // values, and only when a criteria entry for the attribute exists.
                        ISimpleTableReference tableReference = GetSimpleTableReference (iR_ROOT_ALIAS, Model.GetEntity(ODM_GENERIC.DataItem));
                        AddOrderingIfNotNone(
                            StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ODM_GENERIC.DataItem_Id), tableReference),
                            criteria.Id.Ordering,
                            criteria.Id.OrderRank);
                    }
                    // Attribute InsertUser in query criteria
                    if (criteria.InsertUser != null)
                    {
                        // The visiting order fixes the order of conditions and bindings. If Id and
                        // InsertUser both hold comparisons, Id's value is binding 0 and
                        // InsertUser's is binding 1.
                        if (criteria.InsertUser.Operator != null)
                        {
                            AddIfNonNull(conditions, GetInsertUser(criteria, parameterBindings));
                        }
                        ISimpleTableReference tableReference = GetSimpleTableReference (iR_ROOT_ALIAS, Model.GetEntity(ODM_GENERIC.DataItem));
                        AddOrderingIfNotNone(
                            StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ODM_GENERIC.DataItem_InsertUser), tableReference),
                            criteria.InsertUser.Ordering,
                            criteria.InsertUser.OrderRank);
                    }
                    // Attribute InsertDate in query criteria
                    if (criteria.InsertDate != null)
                    {
                        if (criteria.InsertDate.Operator != null)
                        {
                            // InsertDate comes after InsertUser, so its binding index follows any
                            // value InsertUser added.
                            AddIfNonNull(conditions, GetInsertDate(criteria, parameterBindings));
                        }
                        ISimpleTableReference tableReference = GetSimpleTableReference (iR_ROOT_ALIAS, Model.GetEntity(ODM_GENERIC.DataItem));
                        AddOrderingIfNotNone(
                            StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ODM_GENERIC.DataItem_InsertDate), tableReference),
                            criteria.InsertDate.Ordering,
                            criteria.InsertDate.OrderRank);
                    }
                    // Attribute UpdateUser in query criteria
                    if (criteria.UpdateUser != null)
                    {
                        if (criteria.UpdateUser.Operator != null)
                        {
                            // UpdateUser may uppercase its values here, just as InsertUser does,
                            // when its entry is case-insensitive.
                            AddIfNonNull(conditions, GetUpdateUser(criteria, parameterBindings));
                        }
                        ISimpleTableReference tableReference = GetSimpleTableReference (iR_ROOT_ALIAS, Model.GetEntity(ODM_GENERIC.DataItem));
                        AddOrderingIfNotNone(
                            StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ODM_GENERIC.DataItem_UpdateUser), tableReference),
                            criteria.UpdateUser.Ordering,
                            criteria.UpdateUser.OrderRank);
                    }
                    // Attribute UpdateDate in query criteria
                    if (criteria.UpdateDate != null)
                    {
                        if (criteria.UpdateDate.Operator != null)
                        {
                            // UpdateDate is built with the same DATE binding as InsertDate.
                            AddIfNonNull(conditions, GetUpdateDate(criteria, parameterBindings));
                        }
                        ISimpleTableReference tableReference = GetSimpleTableReference (iR_ROOT_ALIAS, Model.GetEntity(ODM_GENERIC.DataItem));
                        AddOrderingIfNotNone(
                            StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ODM_GENERIC.DataItem_UpdateDate), tableReference),
                            criteria.UpdateDate.Ordering,
                            criteria.UpdateDate.OrderRank);
                    }
                    // Attribute Name in query criteria
                    if (criteria.Name != null)
                    {
                        if (criteria.Name.Operator != null)
                        {
                            // Name is visited only after the audit columns, so its parameter index
                            // counts any bindings they added.
                            AddIfNonNull(conditions, GetName(criteria, parameterBindings));
                        }
                        ISimpleTableReference tableReference = GetSimpleTableReference (iR_ROOT_ALIAS, Model.GetEntity(ODM_GENERIC.DataItem));
                        AddOrderingIfNotNone(
                            StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ODM_GENERIC.DataItem_Name), tableReference),
                            criteria.Name.Ordering,
                            criteria.Name.OrderRank);
                    }
                    // Attribute Index in query criteria
                    if (criteria.Index != null)
                    {
                        if (criteria.Index.Operator != null)
                        {
                            // Index adds an INTEGER binding when its operator is a comparison.
                            AddIfNonNull(conditions, GetIndex(criteria, parameterBindings));
                        }
                        ISimpleTableReference tableReference = GetSimpleTableReference (iR_ROOT_ALIAS, Model.GetEntity(ODM_GENERIC.DataItem));
                        AddOrderingIfNotNone(
                            StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ODM_GENERIC.DataItem_Index), tableReference),
                            criteria.Index.Ordering,
                            criteria.Index.OrderRank);
                    }
                    // Attribute Description in query criteria
                    if (criteria.Description != null)
                    {
                        if (criteria.Description.Operator != null)
                        {
                            // Description comes after Index even though its builder is defined
                            // first. The call order here, not the order of definition, determines
                            // binding positions.
                            AddIfNonNull(conditions, GetDescription(criteria, parameterBindings));
                        }
                        ISimpleTableReference tableReference = GetSimpleTableReference (iR_ROOT_ALIAS, Model.GetEntity(ODM_GENERIC.DataItem));
                        AddOrderingIfNotNone(
                            StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ODM_GENERIC.DataItem_Description), tableReference),
                            criteria.Description.Ordering,
                            criteria.Description.OrderRank);
                    }
                    // Attribute ItemType in query criteria
                    if (criteria.ItemType != null)
                    {
                        if (criteria.ItemType.Operator != null)
                        {
                            // ItemType is the last plain attribute, so its binding, when present,
                            // is the highest before any Result id.
                            AddIfNonNull(conditions, GetItemType(criteria, parameterBindings));
                        }
                        ISimpleTableReference tableReference = GetSimpleTableReference (iR_ROOT_ALIAS, Model.GetEntity(ODM_GENERIC.DataItem));
                        AddOrderingIfNotNone(
                            StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ODM_GENERIC.DataItem_ItemType), tableReference),
                            criteria.ItemType.Ordering,
                            criteria.ItemType.OrderRank);
                    }

                    // Association Result in query criteria
                    if (criteria.Result != null)
                    {
                        // Result is handled last and differently. Its builder is called without
                        // checking Operator, and a null predicate makes the method return false.
                        // Conditions and bindings added earlier stay in the lists.
                        IConditional predicate = GetResult(criteria, parameterBindings);
                        if (predicate != null)
                        {
                            AddIfNonNull(conditions, predicate);
                        }
                        else
                        {
                            return false;
                        }
                        // Ordering by Result is rejected with NotSupportedException. This check
                        // runs after the predicate was added, so the lists already hold it when
                        // the exception is thrown.
                        if (criteria.Result.Ordering != Ordering.DO_NOT_USE)
                        {
                            // sense is that result is singular, so ordering is N\A
                            throw new NotSupportedException();
                        }
                    }
                }

                // Reaching this point means every set attribute was visited and any Result
                // predicate was added.
                return ret;
            }

        }
    }
}
