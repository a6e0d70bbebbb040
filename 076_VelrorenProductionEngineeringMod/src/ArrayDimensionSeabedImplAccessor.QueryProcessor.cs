/*
 * Translates the search criteria of an ArrayDimension query into predicates, parameter values and
 * orderings over the single concrete Seabed entity, through the nested QueryProcessor that the
 * accessor plugs into AbstractQueryProcessor. MakeQueryFromCriteria walks the criteria in a fixed
 * order. For each criterion that is set, it calls the matching Get method, which builds one
 * condition against a column of the table reference under ms_ConcreteAlias and appends its value
 * to the shared parameterBindings list. Each condition's parameter operand carries the list's
 * count taken just before its own value is added, so conditions and bindings must be produced in
 * the same sequence. String columns can be matched case-insensitively by wrapping the column in
 * UPPER and upper-casing the values, while the TabularDataItem reference is matched by the related
 * object's integer id.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

    /// <content>
    /// Inner delegate class <b>QueryProcessor</b> processes the create delegates associated per specific concrete class schema.
    /// </content>
    public partial class ArrayDimensionSeabedImplAccessor
    {
        /// <summary>
        /// The <b>QueryProcessor</b> class holds delegates for create and attribute mappings.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : AbstractQueryProcessor
        {
            #region Constructors

            /// <summary>
            /// Initializes a new instance of the <b>QueryProcessor</b> class.
            /// </summary>
            /// <param name="metaModel">The specific meta-model from the implementation accessor.</param>
            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
            }

            #endregion

            #region Properties and Indexers

            /// <summary>
            /// Gets the concrete class name.
            /// </summary>
            protected override string RootEntityTypeName
            {
                // Names the entity that every table reference in this processor is built from; the
                // same ConcreteClassName is passed to Model.GetEntity by each Get method and by
                // MakeQueryFromCriteria.
                get { return ArrayDimensionSeabedImpl.ConcreteClassName; }
            }

            #endregion

            #region Other Methods

            /// <summary>
            /// Gets the concrete class table names inclusively.
            /// </summary>
            /// <returns>An array of string table names.</returns>
            protected override string[] GetConcreteSubtypeNames()
            {
                // Returns the shared static array itself rather than a copy. It holds one name,
                // the concrete class, so any caller that writes into the returned array changes it
                // for every QueryProcessor instance.
                return ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// Get description condition.
            /// </summary>
            /// <param name="criteria">The computed query class argument.</param>
            /// <param name="parameterBindings">The parameter bindings expression accumulator.</param>
            /// <returns>Boolean conditional expression on success, null on failure.</returns>
            protected IConditional GetDescription(
                ArrayDimensionAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                // Stays null for BETWEEN and NOT_BETWEEN, which no branch below handles, so those
                // operators yield a null result with no binding added.
                IConditional predicate = null;
                // Resolved on each call through the base GetSimpleTableReference with the concrete
                // alias; its QueryEntity supplies the Description attribute for every branch
                // below.
                ISimpleTableReference contextTable =
                    this.GetSimpleTableReference(
                        ArrayDimensionSeabedImpl.ms_ConcreteAlias,
                        this.Model.GetEntity(ArrayDimensionSeabedImpl.ConcreteClassName));
                // Null tests compare the column alone, so they take no parameter and leave
                // parameterBindings unchanged; returning here keeps the parameter numbering in
                // step for the criteria handled after this one.
                if (criteria.Description.Operator == PredicateOperator.IS_NULL 
                    || criteria.Description.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // CreatePredicate takes the operator from the criterion itself, so this one
                    // call serves both IS_NULL and IS_NOT_NULL.
                    predicate =
                        StarfishQueryFactory.CreatePredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                contextTable.QueryEntity.GetAttribute(ArrayDimensionSeabedImpl.ms_DescriptionColumn),
                                contextTable),
                            criteria.Description.Operator);
                    return predicate;
                }
                // Every remaining operator except the two range forms becomes a binary predicate
                // with one parameter on the right. Whether the bound value is an array or a single
                // string depends only on whether SetConstraintValues is set, not on which operator
                // was chosen.
                if (criteria.Description.Operator != PredicateOperator.BETWEEN 
                    && criteria.Description.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Case-insensitive matching compares upper-cased text on both sides: UPPER is
                    // applied to the column in the query and ToUpper to the values here, so
                    // 'Depth' and 'DEPTH' both match a stored 'depth'.
                    if (criteria.Description.IsCaseInsensitive)
                    {
                        // The parameter operand is created with parameterBindings.Count before the
                        // value is added below, so its number equals the position the value will
                        // take. With two bindings already present, this one is number 2 and its
                        // value goes into slot 2. Type and size come from the Description column's
                        // NVARCHAR definition.
                        predicate =
                            StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateScalarFunctionOperand(
                                    ScalarFunctionType.UPPER,
                                    new IAttributeOperand[]
                                        {
                                            StarfishQueryFactory.CreateAttributeOperand(
                                                contextTable.QueryEntity.GetAttribute(
                                                    ArrayDimensionSeabedImpl.ms_DescriptionColumn),
                                                contextTable)
                                        }),
                                criteria.Description.Operator,
                                StarfishQueryFactory.CreateParameterOperand(
                                    parameterBindings.Count,
                                    QueryDataTypes.NVARCHAR,
                                    ArrayDimensionSeabedImpl.DescriptionSize));
                        // A set of values takes precedence over SingletonConstraintValue; either
                        // way one binding is added, an array for the set and a scalar otherwise.
                        if (criteria.Description.SetConstraintValues != null)
                        {
                            // Copying into a new array keeps the caller's criteria untouched by
                            // the upper-casing that follows. Count and CopyTo are all this path
                            // needs, so the set may be any collection exposing them.
                            string[] setConstraintValue = new string[criteria.Description.SetConstraintValues.Count];
                            criteria.Description.SetConstraintValues.CopyTo(setConstraintValue, 0);
                            for (int i = 0; i < setConstraintValue.Length; i++)
                            {
                                // string.ToUpper without arguments follows the current culture;
                                // for example {"Top", "base"} is bound as {"TOP", "BASE"}.
                                setConstraintValue[i] = setConstraintValue[i].ToUpper();
                            }
                            // The whole upper-cased array becomes a single value operand, so an IN
                            // list of any length uses exactly one parameter number.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintValue)));
                        }
                        else
                        {
                            // Without a set, SingletonConstraintValue is upper-cased and bound as
                            // one scalar.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Description.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        // In the case-sensitive path the column is compared as stored, with no
                        // UPPER wrapper, and values are bound unchanged.
                        predicate =
                            StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateAttributeOperand(
                                    contextTable.QueryEntity.GetAttribute(
                                        ArrayDimensionSeabedImpl.ms_DescriptionColumn),
                                    contextTable),
                                criteria.Description.Operator,
                                StarfishQueryFactory.CreateParameterOperand(
                                    parameterBindings.Count,
                                    QueryDataTypes.NVARCHAR,
                                    ArrayDimensionSeabedImpl.DescriptionSize));
                        if (criteria.Description.SetConstraintValues != null)
                        {
                            // Unlike the case-insensitive path, the set is cast straight to
                            // string[] and bound without copying, so it must be a string array at
                            // run time; another collection type throws InvalidCastException here.
                            parameterBindings.Add(
                                StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue(
                                        (string[])criteria.Description.SetConstraintValues)));
                        }
                        else
                        {
                            // A single case-sensitive value is bound exactly as supplied.
                            parameterBindings.Add(
                                StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue(criteria.Description.SingletonConstraintValue)));
                        }
                    }
                    return predicate;
                }
                // Reached only for BETWEEN and NOT_BETWEEN, where predicate is still null.
                return predicate;
            }

            /// <summary>
            /// Builds the DictionaryKey condition by the same steps as GetDescription. Null tests
            /// get no parameter and the range operators give null. Every other operator binds one
            /// NVARCHAR value sized by DictionaryKeySize, upper-cased on both sides when the
            /// criterion is case-insensitive.
            /// </summary>
            protected IConditional GetDictionaryKey(
                ArrayDimensionAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference contextTable =
                    this.GetSimpleTableReference(
                        ArrayDimensionSeabedImpl.ms_ConcreteAlias,
                        this.Model.GetEntity(ArrayDimensionSeabedImpl.ConcreteClassName));
                // IS_NULL and IS_NOT_NULL return before any binding is added, so a DictionaryKey
                // null test consumes no parameter number.
                if (criteria.DictionaryKey.Operator == PredicateOperator.IS_NULL 
                    || criteria.DictionaryKey.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate =
                        StarfishQueryFactory.CreatePredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                contextTable.QueryEntity.GetAttribute(ArrayDimensionSeabedImpl.ms_DictionaryKeyColumn),
                                contextTable),
                            criteria.DictionaryKey.Operator);
                    return predicate;
                }
                // Range operators skip this block and leave predicate null.
                if (criteria.DictionaryKey.Operator != PredicateOperator.BETWEEN 
                    && criteria.DictionaryKey.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // With IsCaseInsensitive set, a key such as "abc" is bound as "ABC" and
                    // compared with UPPER of the stored key, so "Abc" in the table matches.
                    if (criteria.DictionaryKey.IsCaseInsensitive)
                    {
                        predicate =
                            StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateScalarFunctionOperand(
                                    ScalarFunctionType.UPPER,
                                    new IAttributeOperand[]
                                        {
                                            StarfishQueryFactory.CreateAttributeOperand(
                                                contextTable.QueryEntity.GetAttribute(
                                                    ArrayDimensionSeabedImpl.ms_DictionaryKeyColumn),
                                                contextTable)
                                        }),
                                criteria.DictionaryKey.Operator,
                                StarfishQueryFactory.CreateParameterOperand(
                                    parameterBindings.Count,
                                    QueryDataTypes.NVARCHAR,
                                    ArrayDimensionSeabedImpl.DictionaryKeySize));
                        if (criteria.DictionaryKey.SetConstraintValues != null)
                        {
                            // The set is copied first so the upper-casing below does not alter the
                            // criteria's own collection; a three-value set becomes a three-element
                            // array bound as one parameter.
                            string[] setConstraintValue = new string[criteria.DictionaryKey.SetConstraintValues.Count];
                            criteria.DictionaryKey.SetConstraintValues.CopyTo(setConstraintValue, 0);
                            for (int i = 0; i < setConstraintValue.Length; i++)
                            {
                                setConstraintValue[i] = setConstraintValue[i].ToUpper();
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintValue)));
                        }
                        else
                        {
                            // A single key is upper-cased and bound as one scalar value.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.DictionaryKey.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        predicate =
                            StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateAttributeOperand(
                                    contextTable.QueryEntity.GetAttribute(
                                        ArrayDimensionSeabedImpl.ms_DictionaryKeyColumn),
                                    contextTable),
                                criteria.DictionaryKey.Operator,
                                StarfishQueryFactory.CreateParameterOperand(
                                    parameterBindings.Count,
                                    QueryDataTypes.NVARCHAR,
                                    ArrayDimensionSeabedImpl.DictionaryKeySize));
                        // Case-sensitive sets must already be string[] at run time because of the
                        // direct cast below; they are bound as they are.
                        if (criteria.DictionaryKey.SetConstraintValues != null)
                        {
                            parameterBindings.Add(
                                StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue(
                                        (string[])criteria.DictionaryKey.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(
                                StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue(criteria.DictionaryKey.SingletonConstraintValue)));
                        }
                    }
                    return predicate;
                }
                // Null when the operator is BETWEEN or NOT_BETWEEN.
                return predicate;
            }

            /// <summary>
            /// Builds the Id condition, the integer counterpart of the string builders, with no
            /// case handling. Null tests bind nothing and BETWEEN and NOT_BETWEEN return null.
            /// Every other operator binds one INTEGER parameter sized by IdSize.
            /// </summary>
            protected IConditional GetId(
                ArrayDimensionAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference contextTable =
                    this.GetSimpleTableReference(
                        ArrayDimensionSeabedImpl.ms_ConcreteAlias,
                        this.Model.GetEntity(ArrayDimensionSeabedImpl.ConcreteClassName));
                // A null test on the key column takes no parameter, so the binding list is left as
                // it was.
                if (criteria.Id.Operator == PredicateOperator.IS_NULL 
                    || criteria.Id.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate =
                        StarfishQueryFactory.CreatePredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                contextTable.QueryEntity.GetAttribute(ArrayDimensionSeabedImpl.ms_IdColumn),
                                contextTable),
                            criteria.Id.Operator);
                    return predicate;
                }
                if (criteria.Id.Operator != PredicateOperator.BETWEEN 
                    && criteria.Id.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The operand number is the binding count before the Add below. For example,
                    // if an earlier criterion already bound one value, this Id parameter is number
                    // 1 and its value lands at index 1.
                    predicate =
                        StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                contextTable.QueryEntity.GetAttribute(ArrayDimensionSeabedImpl.ms_IdColumn),
                                contextTable),
                            criteria.Id.Operator,
                            StarfishQueryFactory.CreateParameterOperand(
                                parameterBindings.Count,
                                QueryDataTypes.INTEGER,
                                ArrayDimensionSeabedImpl.IdSize));
                    // A set is bound as one int[] value, so IN over ids 3, 7 and 9 adds a single
                    // binding holding all three rather than three bindings.
                    if (criteria.Id.SetConstraintValues != null)
                    {
                        // The direct cast requires the set to be an int[] at run time; any other
                        // collection type throws InvalidCastException.
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue((int[])criteria.Id.SetConstraintValues)));
                    }
                    else
                    {
                        // Without a set, SingletonConstraintValue is bound as the one scalar
                        // value.
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(criteria.Id.SingletonConstraintValue)));
                    }
                    return predicate;
                }
                // Null for the two range operators, which this builder does not turn into a
                // condition.
                return predicate;
            }

            /// <summary>
            /// Builds the Index condition with the same integer pattern as GetId, using the Index
            /// column and IndexSize. Null tests get no parameter, BETWEEN and NOT_BETWEEN give
            /// null, and every other operator binds one INTEGER value.
            /// </summary>
            protected IConditional GetIndex(
                ArrayDimensionAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference contextTable =
                    this.GetSimpleTableReference(
                        ArrayDimensionSeabedImpl.ms_ConcreteAlias,
                        this.Model.GetEntity(ArrayDimensionSeabedImpl.ConcreteClassName));
                if (criteria.Index.Operator == PredicateOperator.IS_NULL 
                    || criteria.Index.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate =
                        StarfishQueryFactory.CreatePredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                contextTable.QueryEntity.GetAttribute(ArrayDimensionSeabedImpl.ms_IndexColumn),
                                contextTable),
                            criteria.Index.Operator);
                    return predicate;
                }
                // Any operator other than the null tests and the two range forms reaches the
                // binary predicate; the right-hand side is always a parameter, never a literal.
                if (criteria.Index.Operator != PredicateOperator.BETWEEN 
                    && criteria.Index.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    predicate =
                        StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                contextTable.QueryEntity.GetAttribute(ArrayDimensionSeabedImpl.ms_IndexColumn),
                                contextTable),
                            criteria.Index.Operator,
                            StarfishQueryFactory.CreateParameterOperand(
                                parameterBindings.Count,
                                QueryDataTypes.INTEGER,
                                ArrayDimensionSeabedImpl.IndexSize));
                    // A set is bound whole as int[] through a direct cast; a single value is bound
                    // as a scalar.
                    if (criteria.Index.SetConstraintValues != null)
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue((int[])criteria.Index.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(criteria.Index.SingletonConstraintValue)));
                    }
                    return predicate;
                }
                return predicate;
            }

            /// <summary>
            /// Builds the InsertDate condition, using a DATE parameter sized by InsertDateSize for
            /// every operator except two kinds. The null tests bind nothing, and the range forms
            /// give null.
            /// </summary>
            protected IConditional GetInsertDate(
                ArrayDimensionAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference contextTable =
                    this.GetSimpleTableReference(
                        ArrayDimensionSeabedImpl.ms_ConcreteAlias,
                        this.Model.GetEntity(ArrayDimensionSeabedImpl.ConcreteClassName));
                if (criteria.InsertDate.Operator == PredicateOperator.IS_NULL 
                    || criteria.InsertDate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate =
                        StarfishQueryFactory.CreatePredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                contextTable.QueryEntity.GetAttribute(ArrayDimensionSeabedImpl.ms_InsertDateColumn),
                                contextTable),
                            criteria.InsertDate.Operator);
                    return predicate;
                }
                if (criteria.InsertDate.Operator != PredicateOperator.BETWEEN 
                    && criteria.InsertDate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The column is compared as stored and the bound DateTime is passed unchanged;
                    // no truncation or conversion happens in this method.
                    predicate =
                        StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                contextTable.QueryEntity.GetAttribute(ArrayDimensionSeabedImpl.ms_InsertDateColumn),
                                contextTable),
                            criteria.InsertDate.Operator,
                            StarfishQueryFactory.CreateParameterOperand(
                                parameterBindings.Count,
                                QueryDataTypes.DATE,
                                ArrayDimensionSeabedImpl.InsertDateSize));
                    // A set is bound as one DateTime[] value; the direct cast requires that
                    // runtime type.
                    if (criteria.InsertDate.SetConstraintValues != null)
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(
                                    (DateTime[])criteria.InsertDate.SetConstraintValues)));
                    }
                    else
                    {
                        // A single date is bound as one scalar value.
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(criteria.InsertDate.SingletonConstraintValue)));
                    }
                    return predicate;
                }
                return predicate;
            }

            /// <summary>
            /// Builds the InsertUser condition on an NVARCHAR column sized by InsertUserSize,
            /// following the string pattern of GetDescription with optional upper-case matching.
            /// </summary>
            protected IConditional GetInsertUser(
                ArrayDimensionAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference contextTable =
                    this.GetSimpleTableReference(
                        ArrayDimensionSeabedImpl.ms_ConcreteAlias,
                        this.Model.GetEntity(ArrayDimensionSeabedImpl.ConcreteClassName));
                if (criteria.InsertUser.Operator == PredicateOperator.IS_NULL 
                    || criteria.InsertUser.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate =
                        StarfishQueryFactory.CreatePredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                contextTable.QueryEntity.GetAttribute(ArrayDimensionSeabedImpl.ms_InsertUserColumn),
                                contextTable),
                            criteria.InsertUser.Operator);
                    return predicate;
                }
                if (criteria.InsertUser.Operator != PredicateOperator.BETWEEN 
                    && criteria.InsertUser.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Case-insensitive mode wraps the column in UPPER and upper-cases every bound
                    // value, so both sides of the comparison use the same letter case.
                    if (criteria.InsertUser.IsCaseInsensitive)
                    {
                        predicate =
                            StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateScalarFunctionOperand(
                                    ScalarFunctionType.UPPER,
                                    new IAttributeOperand[]
                                        {
                                            StarfishQueryFactory.CreateAttributeOperand(
                                                contextTable.QueryEntity.GetAttribute(
                                                    ArrayDimensionSeabedImpl.ms_InsertUserColumn),
                                                contextTable)
                                        }),
                                criteria.InsertUser.Operator,
                                StarfishQueryFactory.CreateParameterOperand(
                                    parameterBindings.Count,
                                    QueryDataTypes.NVARCHAR,
                                    ArrayDimensionSeabedImpl.InsertUserSize));
                        if (criteria.InsertUser.SetConstraintValues != null)
                        {
                            // The new array, sized from Count and filled with CopyTo, is the one
                            // that gets upper-cased and bound; the criteria's collection keeps its
                            // original values.
                            string[] setConstraintValue = new string[criteria.InsertUser.SetConstraintValues.Count];
                            criteria.InsertUser.SetConstraintValues.CopyTo(setConstraintValue, 0);
                            for (int i = 0; i < setConstraintValue.Length; i++)
                            {
                                setConstraintValue[i] = setConstraintValue[i].ToUpper();
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintValue)));
                        }
                        else
                        {
                            // A single user value is upper-cased with the current culture before
                            // binding.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.InsertUser.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        predicate =
                            StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateAttributeOperand(
                                    contextTable.QueryEntity.GetAttribute(
                                        ArrayDimensionSeabedImpl.ms_InsertUserColumn),
                                    contextTable),
                                criteria.InsertUser.Operator,
                                StarfishQueryFactory.CreateParameterOperand(
                                    parameterBindings.Count,
                                    QueryDataTypes.NVARCHAR,
                                    ArrayDimensionSeabedImpl.InsertUserSize));
                        // Case-sensitive set values go through the string[] cast and are bound
                        // without copying.
                        if (criteria.InsertUser.SetConstraintValues != null)
                        {
                            parameterBindings.Add(
                                StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue(
                                        (string[])criteria.InsertUser.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(
                                StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue(criteria.InsertUser.SingletonConstraintValue)));
                        }
                    }
                    return predicate;
                }
                return predicate;
            }

            /// <summary>
            /// Builds the Measurement condition. The column is handled as NVARCHAR text sized by
            /// MeasurementSize, so values are bound and compared as strings, with optional
            /// upper-case matching.
            /// </summary>
            protected IConditional GetMeasurement(
                ArrayDimensionAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference contextTable =
                    this.GetSimpleTableReference(
                        ArrayDimensionSeabedImpl.ms_ConcreteAlias,
                        this.Model.GetEntity(ArrayDimensionSeabedImpl.ConcreteClassName));
                if (criteria.Measurement.Operator == PredicateOperator.IS_NULL 
                    || criteria.Measurement.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate =
                        StarfishQueryFactory.CreatePredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                contextTable.QueryEntity.GetAttribute(ArrayDimensionSeabedImpl.ms_MeasurementColumn),
                                contextTable),
                            criteria.Measurement.Operator);
                    return predicate;
                }
                if (criteria.Measurement.Operator != PredicateOperator.BETWEEN 
                    && criteria.Measurement.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // With IsCaseInsensitive set, UPPER on the column and ToUpper on the values
                    // make the comparison ignore letter case.
                    if (criteria.Measurement.IsCaseInsensitive)
                    {
                        predicate =
                            StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateScalarFunctionOperand(
                                    ScalarFunctionType.UPPER,
                                    new IAttributeOperand[]
                                        {
                                            StarfishQueryFactory.CreateAttributeOperand(
                                                contextTable.QueryEntity.GetAttribute(
                                                    ArrayDimensionSeabedImpl.ms_MeasurementColumn),
                                                contextTable)
                                        }),
                                criteria.Measurement.Operator,
                                StarfishQueryFactory.CreateParameterOperand(
                                    parameterBindings.Count,
                                    QueryDataTypes.NVARCHAR,
                                    ArrayDimensionSeabedImpl.MeasurementSize));
                        // Set values are copied before upper-casing so the criteria are not
                        // modified.
                        if (criteria.Measurement.SetConstraintValues != null)
                        {
                            string[] setConstraintValue = new string[criteria.Measurement.SetConstraintValues.Count];
                            criteria.Measurement.SetConstraintValues.CopyTo(setConstraintValue, 0);
                            for (int i = 0; i < setConstraintValue.Length; i++)
                            {
                                setConstraintValue[i] = setConstraintValue[i].ToUpper();
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintValue)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Measurement.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        predicate =
                            StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateAttributeOperand(
                                    contextTable.QueryEntity.GetAttribute(
                                        ArrayDimensionSeabedImpl.ms_MeasurementColumn),
                                    contextTable),
                                criteria.Measurement.Operator,
                                StarfishQueryFactory.CreateParameterOperand(
                                    parameterBindings.Count,
                                    QueryDataTypes.NVARCHAR,
                                    ArrayDimensionSeabedImpl.MeasurementSize));
                        // Case-sensitive sets are bound as the same string[] instance, without
                        // copying.
                        if (criteria.Measurement.SetConstraintValues != null)
                        {
                            parameterBindings.Add(
                                StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue(
                                        (string[])criteria.Measurement.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(
                                StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue(criteria.Measurement.SingletonConstraintValue)));
                        }
                    }
                    return predicate;
                }
                return predicate;
            }

            /// <summary>
            /// Builds the Name condition by the string pattern. Null tests get no parameter,
            /// BETWEEN and NOT_BETWEEN give null, and any other operator binds one NVARCHAR value
            /// sized by NameSize.
            /// </summary>
            protected IConditional GetName(
                ArrayDimensionAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference contextTable =
                    this.GetSimpleTableReference(
                        ArrayDimensionSeabedImpl.ms_ConcreteAlias,
                        this.Model.GetEntity(ArrayDimensionSeabedImpl.ConcreteClassName));
                if (criteria.Name.Operator == PredicateOperator.IS_NULL 
                    || criteria.Name.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate =
                        StarfishQueryFactory.CreatePredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                contextTable.QueryEntity.GetAttribute(ArrayDimensionSeabedImpl.ms_NameColumn),
                                contextTable),
                            criteria.Name.Operator);
                    return predicate;
                }
                if (criteria.Name.Operator != PredicateOperator.BETWEEN 
                    && criteria.Name.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // For example, a case-insensitive EQUAL_TO on "Length" binds "LENGTH" and
                    // compares it with UPPER of the stored name.
                    if (criteria.Name.IsCaseInsensitive)
                    {
                        predicate =
                            StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateScalarFunctionOperand(
                                    ScalarFunctionType.UPPER,
                                    new IAttributeOperand[]
                                        {
                                            StarfishQueryFactory.CreateAttributeOperand(
                                                contextTable.QueryEntity.GetAttribute(
                                                    ArrayDimensionSeabedImpl.ms_NameColumn),
                                                contextTable)
                                        }),
                                criteria.Name.Operator,
                                StarfishQueryFactory.CreateParameterOperand(
                                    parameterBindings.Count,
                                    QueryDataTypes.NVARCHAR,
                                    ArrayDimensionSeabedImpl.NameSize));
                        if (criteria.Name.SetConstraintValues != null)
                        {
                            // One binding holds the whole upper-cased set; for IN over {"x", "Y"}
                            // the bound array is {"X", "Y"}.
                            string[] setConstraintValue = new string[criteria.Name.SetConstraintValues.Count];
                            criteria.Name.SetConstraintValues.CopyTo(setConstraintValue, 0);
                            for (int i = 0; i < setConstraintValue.Length; i++)
                            {
                                setConstraintValue[i] = setConstraintValue[i].ToUpper();
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintValue)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Name.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        // The case-sensitive branch compares the raw column with the raw value.
                        predicate =
                            StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateAttributeOperand(
                                    contextTable.QueryEntity.GetAttribute(ArrayDimensionSeabedImpl.ms_NameColumn),
                                    contextTable),
                                criteria.Name.Operator,
                                StarfishQueryFactory.CreateParameterOperand(
                                    parameterBindings.Count,
                                    QueryDataTypes.NVARCHAR,
                                    ArrayDimensionSeabedImpl.NameSize));
                        if (criteria.Name.SetConstraintValues != null)
                        {
                            parameterBindings.Add(
                                StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue(
                                        (string[])criteria.Name.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(
                                StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue(criteria.Name.SingletonConstraintValue)));
                        }
                    }
                    return predicate;
                }
                // Null for the range operators.
                return predicate;
            }

            /// <summary>
            /// Builds the condition on the TabularDataItem reference column. Unlike the scalar
            /// builders, it handles an explicit list of operators. Instead of binding the
            /// criterion's values, it binds the integer id read from each referenced object's root
            /// part, so the column is matched against related ids.
            /// </summary>
            protected IConditional GetTabularDataItem(
                ArrayDimensionAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                // The entity is fetched once and used both for the table reference and directly
                // for GetAttribute in every branch.
                IEntityDefinition entity = this.Model.GetEntity(ArrayDimensionSeabedImpl.ConcreteClassName);
                // tableF is the reference under the concrete alias that every attribute operand in
                // this method is bound to.
                ISimpleTableReference tableF = this.GetSimpleTableReference(ArrayDimensionSeabedImpl.ms_ConcreteAlias, entity);
                IModel model = this.Model;
                // IS_NULL and IS_NOT_NULL compare the reference column alone and bind nothing.
                if (criteria.TabularDataItem.Operator == PredicateOperator.IS_NULL)
                {
                    return
                      StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                          entity.GetAttribute(ArrayDimensionSeabedImpl.ms_TabularDataItemColumn),
                          tableF),
                        PredicateOperator.IS_NULL);
                }
                else if (criteria.TabularDataItem.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return
                      StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                          entity.GetAttribute(ArrayDimensionSeabedImpl.ms_TabularDataItemColumn),
                          tableF),
                        PredicateOperator.IS_NOT_NULL);
                }
                else if (criteria.TabularDataItem.Operator == PredicateOperator.EQUAL_TO)
                {
                    // EQUAL_TO binds one INTEGER parameter sized by the related entity's IdSize,
                    // matching the ids the reference column is compared with.
                    IConditional predicate =
                      StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                          entity.GetAttribute(ArrayDimensionSeabedImpl.ms_TabularDataItemColumn),
                          tableF),
                        PredicateOperator.EQUAL_TO,
                        StarfishQueryFactory.CreateParameterOperand(
                          parameterBindings.Count,
                          QueryDataTypes.INTEGER,
                          TabularDataItemSeabedImpl.IdSize));
                    // The singleton is cast to IDomainObject and converted by ToImpl to its
                    // TabularDataItemSeabedImpl. Its root part's Id column is then read with
                    // GetInt, and that integer, not the object, becomes the bound value.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<TabularDataItemSeabedImpl>((IDomainObject)criteria.TabularDataItem.SingletonConstraintValue).GetRootPart(EntityCreateOption.None).GetInt(TabularDataItemSeabedImpl.ms_IdColumn))));
                    return predicate;
                }
                else if (criteria.TabularDataItem.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    // NOT_EQUAL_TO follows the EQUAL_TO steps with the negated operator.
                    IConditional predicate =
                      StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                          entity.GetAttribute(ArrayDimensionSeabedImpl.ms_TabularDataItemColumn),
                          tableF),
                        PredicateOperator.NOT_EQUAL_TO,
                        StarfishQueryFactory.CreateParameterOperand(
                          parameterBindings.Count,
                          QueryDataTypes.INTEGER,
                          TabularDataItemSeabedImpl.IdSize));
                    // The singleton's id is read the same way as for EQUAL_TO.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<TabularDataItemSeabedImpl>((IDomainObject)criteria.TabularDataItem.SingletonConstraintValue).GetRootPart(EntityCreateOption.None).GetInt(TabularDataItemSeabedImpl.ms_IdColumn))));
                    return predicate;
                }
                else if (criteria.TabularDataItem.Operator == PredicateOperator.IN)
                {
                    // IN takes one parameter whose value is either an int[] of ids or a single id,
                    // depending on whether a set was supplied.
                    IConditional predicate =
                      StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                          entity.GetAttribute(ArrayDimensionSeabedImpl.ms_TabularDataItemColumn),
                          tableF),
                        PredicateOperator.IN,
                        StarfishQueryFactory.CreateParameterOperand(
                          parameterBindings.Count,
                          QueryDataTypes.INTEGER,
                          TabularDataItemSeabedImpl.IdSize));
                    if (criteria.TabularDataItem.SetConstraintValues != null)
                    {
                        // The array has one slot per supplied item; an empty set yields an empty
                        // int[] bound as the parameter.
                        var values =
                          new int[criteria.TabularDataItem.SetConstraintValues.Count];
                        // Each item is read through an IList<TabularDataItem> cast, so the set
                        // must be such a list at run time. Ids keep the set's order; for example,
                        // items whose ids are 12 and 40 give {12, 40}.
                        for (int i = 0; i < criteria.TabularDataItem.SetConstraintValues.Count; i++)
                        {
                            values[i] =
                            this.ToImpl<TabularDataItemSeabedImpl>(((IList<TabularDataItem>)criteria.TabularDataItem.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.None).GetInt(TabularDataItemSeabedImpl.ms_IdColumn);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        // With no set, IN is bound against the singleton's id alone.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<TabularDataItemSeabedImpl>((IDomainObject)criteria.TabularDataItem.SingletonConstraintValue).GetRootPart(EntityCreateOption.None).GetInt(TabularDataItemSeabedImpl.ms_IdColumn))));
                    }
                    return predicate;
                }
                else if (criteria.TabularDataItem.Operator == PredicateOperator.NOT_IN)
                {
                    // NOT_IN mirrors IN, binding the same id array or single id under the negated
                    // operator.
                    IConditional predicate =
                      StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                          entity.GetAttribute(ArrayDimensionSeabedImpl.ms_TabularDataItemColumn),
                          tableF),
                        PredicateOperator.NOT_IN,
                        StarfishQueryFactory.CreateParameterOperand(
                          parameterBindings.Count,
                          QueryDataTypes.INTEGER,
                          TabularDataItemSeabedImpl.IdSize));
                    // Ids are collected one per item in set order, as for IN, and bound as a
                    // single int[].
                    if (criteria.TabularDataItem.SetConstraintValues != null)
                    {
                        var values =
                          new int[criteria.TabularDataItem.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.TabularDataItem.SetConstraintValues.Count; i++)
                        {
                            values[i] =
                            this.ToImpl<TabularDataItemSeabedImpl>(((IList<TabularDataItem>)criteria.TabularDataItem.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.None).GetInt(TabularDataItemSeabedImpl.ms_IdColumn);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<TabularDataItemSeabedImpl>((IDomainObject)criteria.TabularDataItem.SingletonConstraintValue).GetRootPart(EntityCreateOption.None).GetInt(TabularDataItemSeabedImpl.ms_IdColumn))));
                    }
                    return predicate;
                }
                // Any operator outside the six above, such as BETWEEN, gives null, which
                // MakeQueryFromCriteria answers by returning false.
                return null;
            }

            /// <summary>
            /// Builds the UpdateDate condition with the DATE pattern of GetInsertDate, using
            /// UpdateDateSize. Null tests bind nothing and the range operators give null.
            /// </summary>
            protected IConditional GetUpdateDate(
                ArrayDimensionAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference contextTable =
                    this.GetSimpleTableReference(
                        ArrayDimensionSeabedImpl.ms_ConcreteAlias,
                        this.Model.GetEntity(ArrayDimensionSeabedImpl.ConcreteClassName));
                if (criteria.UpdateDate.Operator == PredicateOperator.IS_NULL 
                    || criteria.UpdateDate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate =
                        StarfishQueryFactory.CreatePredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                contextTable.QueryEntity.GetAttribute(ArrayDimensionSeabedImpl.ms_UpdateDateColumn),
                                contextTable),
                            criteria.UpdateDate.Operator);
                    return predicate;
                }
                if (criteria.UpdateDate.Operator != PredicateOperator.BETWEEN 
                    && criteria.UpdateDate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter number is taken from the current binding count before the
                    // value is added, keeping operand and value aligned.
                    predicate =
                        StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                contextTable.QueryEntity.GetAttribute(ArrayDimensionSeabedImpl.ms_UpdateDateColumn),
                                contextTable),
                            criteria.UpdateDate.Operator,
                            StarfishQueryFactory.CreateParameterOperand(
                                parameterBindings.Count,
                                QueryDataTypes.DATE,
                                ArrayDimensionSeabedImpl.UpdateDateSize));
                    // A set must be a DateTime[] at run time and is bound as one array value.
                    if (criteria.UpdateDate.SetConstraintValues != null)
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(
                                    (DateTime[])criteria.UpdateDate.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(criteria.UpdateDate.SingletonConstraintValue)));
                    }
                    return predicate;
                }
                return predicate;
            }

            /// <summary>
            /// Builds the UpdateUser condition by the string pattern on an NVARCHAR column sized by
            /// UpdateUserSize, with optional upper-case matching.
            /// </summary>
            protected IConditional GetUpdateUser(
                ArrayDimensionAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                ISimpleTableReference contextTable =
                    this.GetSimpleTableReference(
                        ArrayDimensionSeabedImpl.ms_ConcreteAlias,
                        this.Model.GetEntity(ArrayDimensionSeabedImpl.ConcreteClassName));
                if (criteria.UpdateUser.Operator == PredicateOperator.IS_NULL 
                    || criteria.UpdateUser.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate =
                        StarfishQueryFactory.CreatePredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                contextTable.QueryEntity.GetAttribute(ArrayDimensionSeabedImpl.ms_UpdateUserColumn),
                                contextTable),
                            criteria.UpdateUser.Operator);
                    return predicate;
                }
                if (criteria.UpdateUser.Operator != PredicateOperator.BETWEEN 
                    && criteria.UpdateUser.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Case-insensitive comparisons put UPPER on the column and upper-cased values
                    // in the binding.
                    if (criteria.UpdateUser.IsCaseInsensitive)
                    {
                        predicate =
                            StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateScalarFunctionOperand(
                                    ScalarFunctionType.UPPER,
                                    new IAttributeOperand[]
                                        {
                                            StarfishQueryFactory.CreateAttributeOperand(
                                                contextTable.QueryEntity.GetAttribute(
                                                    ArrayDimensionSeabedImpl.ms_UpdateUserColumn),
                                                contextTable)
                                        }),
                                criteria.UpdateUser.Operator,
                                StarfishQueryFactory.CreateParameterOperand(
                                    parameterBindings.Count,
                                    QueryDataTypes.NVARCHAR,
                                    ArrayDimensionSeabedImpl.UpdateUserSize));
                        if (criteria.UpdateUser.SetConstraintValues != null)
                        {
                            string[] setConstraintValue = new string[criteria.UpdateUser.SetConstraintValues.Count];
                            criteria.UpdateUser.SetConstraintValues.CopyTo(setConstraintValue, 0);
                            for (int i = 0; i < setConstraintValue.Length; i++)
                            {
                                setConstraintValue[i] = setConstraintValue[i].ToUpper();
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintValue)));
                        }
                        else
                        {
                            // A single value is upper-cased with the current culture and bound as
                            // a scalar.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.UpdateUser.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        predicate =
                            StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateAttributeOperand(
                                    contextTable.QueryEntity.GetAttribute(
                                        ArrayDimensionSeabedImpl.ms_UpdateUserColumn),
                                    contextTable),
                                criteria.UpdateUser.Operator,
                                StarfishQueryFactory.CreateParameterOperand(
                                    parameterBindings.Count,
                                    QueryDataTypes.NVARCHAR,
                                    ArrayDimensionSeabedImpl.UpdateUserSize));
                        // Case-sensitive sets are bound as the given string[] without copying.
                        if (criteria.UpdateUser.SetConstraintValues != null)
                        {
                            parameterBindings.Add(
                                StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue(
                                        (string[])criteria.UpdateUser.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(
                                StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue(criteria.UpdateUser.SingletonConstraintValue)));
                        }
                    }
                    return predicate;
                }
                // Null for BETWEEN and NOT_BETWEEN.
                return predicate;
            }

            /// <summary>
            /// Gets an array of primary key attributes in the concrete database tables (or views).
            /// </summary>
            /// <returns>Array of primary key attributes.</returns>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                // The key is the Id column alone, on the table reference under the concrete alias,
                // so the returned array has exactly one operand.
                IEntityDefinition entity = this.Model.GetEntity(ArrayDimensionSeabedImpl.ConcreteClassName);
                return new IOperand[] 
					{
						StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ArrayDimensionSeabedImpl.ms_IdColumn), this.GetSimpleTableReference(ArrayDimensionSeabedImpl.ms_ConcreteAlias, entity)),
					};
            }

            /// <summary>
            /// Make query from criteria
            /// </summary>
            /// <param name="xcriteria">The instance of AbstractQueryCriteria, ArrayDimensionAccessor.QueryCriteria</param>
            /// <param name="conditions">Conditional expression accumulator.</param>
            /// <param name="parameterBindings">The partameter bindings expression accumulator.</param>
            /// <returns>True is successfull.</returns>
            public override bool MakeQueryFromCriteria(
                AbstractQueryCriteria xcriteria,
                IList<IConditional> conditions,
                IList<IValueOperand> parameterBindings)
            {
                var queryFactory = new StructuredQueryFactory();
                // Throws InvalidCastException if the criteria object is of any other type.
                var criteria = (ArrayDimensionAccessor.QueryCriteria)xcriteria;
                // Stays true on every path here; the only false result comes from the
                // TabularDataItem check below.
                bool result = true;
                // Criteria are visited in a fixed order: Id, InsertUser, InsertDate, UpdateUser,
                // UpdateDate, Name, Index, DictionaryKey, Description, Measurement, then
                // TabularDataItem. Each builder numbers its parameter from the current binding
                // count, so this order decides the numbers. With empty bindings, an Id filter and
                // a Name filter get parameters 0 and 1.
                if (!(criteria.Id.IsNull()))
                {
                    // A criterion without an operator adds no condition but can still contribute
                    // ordering below.
                    if (!(criteria.Id.Operator.IsNull()))
                    {
                        // The builder returns null for BETWEEN and NOT_BETWEEN, and that null is
                        // what reaches AddIfNonNull in those cases.
                        this.AddIfNonNull(conditions, this.GetId(criteria, parameterBindings));
                    }
                    // Ordering resolves its own table reference with the same alias and entity as
                    // the builders.
                    var contextTable =
                        this.GetSimpleTableReference(
                            ArrayDimensionSeabedImpl.ms_ConcreteAlias,
                            this.Model.GetEntity(ArrayDimensionSeabedImpl.ConcreteClassName));
                    // Ordering and OrderRank are passed on for every set criterion, whether or not
                    // it filtered anything.
                    this.AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(
                            contextTable.QueryEntity.GetAttribute(ArrayDimensionSeabedImpl.ms_IdColumn),
                            contextTable),
                        criteria.Id.Ordering,
                        criteria.Id.OrderRank);
                }
                // InsertUser follows the same steps: it filters when an operator is set, then
                // passes its ordering on.
                if (!(criteria.InsertUser.IsNull()))
                {
                    if (!(criteria.InsertUser.Operator.IsNull()))
                    {
                        this.AddIfNonNull(conditions, this.GetInsertUser(criteria, parameterBindings));
                    }
                    var contextTable =
                        this.GetSimpleTableReference(
                            ArrayDimensionSeabedImpl.ms_ConcreteAlias,
                            this.Model.GetEntity(ArrayDimensionSeabedImpl.ConcreteClassName));
                    this.AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(
                            contextTable.QueryEntity.GetAttribute(ArrayDimensionSeabedImpl.ms_InsertUserColumn),
                            contextTable),
                        criteria.InsertUser.Ordering,
                        criteria.InsertUser.OrderRank);
                }
                if (!(criteria.InsertDate.IsNull()))
                {
                    if (!(criteria.InsertDate.Operator.IsNull()))
                    {
                        this.AddIfNonNull(conditions, this.GetInsertDate(criteria, parameterBindings));
                    }
                    var contextTable =
                        this.GetSimpleTableReference(
                            ArrayDimensionSeabedImpl.ms_ConcreteAlias,
                            this.Model.GetEntity(ArrayDimensionSeabedImpl.ConcreteClassName));
                    this.AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(
                            contextTable.QueryEntity.GetAttribute(ArrayDimensionSeabedImpl.ms_InsertDateColumn),
                            contextTable),
                        criteria.InsertDate.Ordering,
                        criteria.InsertDate.OrderRank);
                }
                if (!(criteria.UpdateUser.IsNull()))
                {
                    if (!(criteria.UpdateUser.Operator.IsNull()))
                    {
                        this.AddIfNonNull(conditions, this.GetUpdateUser(criteria, parameterBindings));
                    }
                    var contextTable =
                        this.GetSimpleTableReference(
                            ArrayDimensionSeabedImpl.ms_ConcreteAlias,
                            this.Model.GetEntity(ArrayDimensionSeabedImpl.ConcreteClassName));
                    this.AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(
                            contextTable.QueryEntity.GetAttribute(ArrayDimensionSeabedImpl.ms_UpdateUserColumn),
                            contextTable),
                        criteria.UpdateUser.Ordering,
                        criteria.UpdateUser.OrderRank);
                }
                if (!(criteria.UpdateDate.IsNull()))
                {
                    if (!(criteria.UpdateDate.Operator.IsNull()))
                    {
                        this.AddIfNonNull(conditions, this.GetUpdateDate(criteria, parameterBindings));
                    }
                    var contextTable =
                        this.GetSimpleTableReference(
                            ArrayDimensionSeabedImpl.ms_ConcreteAlias,
                            this.Model.GetEntity(ArrayDimensionSeabedImpl.ConcreteClassName));
                    this.AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(
                            contextTable.QueryEntity.GetAttribute(ArrayDimensionSeabedImpl.ms_UpdateDateColumn),
                            contextTable),
                        criteria.UpdateDate.Ordering,
                        criteria.UpdateDate.OrderRank);
                }
                if (!(criteria.Name.IsNull()))
                {
                    if (!(criteria.Name.Operator.IsNull()))
                    {
                        this.AddIfNonNull(conditions, this.GetName(criteria, parameterBindings));
                    }
                    var contextTable =
                        this.GetSimpleTableReference(
                            ArrayDimensionSeabedImpl.ms_ConcreteAlias,
                            this.Model.GetEntity(ArrayDimensionSeabedImpl.ConcreteClassName));
                    this.AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(
                            contextTable.QueryEntity.GetAttribute(ArrayDimensionSeabedImpl.ms_NameColumn),
                            contextTable),
                        criteria.Name.Ordering,
                        criteria.Name.OrderRank);
                }
                // Index and DictionaryKey run after Name, so their parameters follow any Name
                // binding in the list.
                if (!(criteria.Index.IsNull()))
                {
                    if (!(criteria.Index.Operator.IsNull()))
                    {
                        this.AddIfNonNull(conditions, this.GetIndex(criteria, parameterBindings));
                    }
                    var contextTable =
                        this.GetSimpleTableReference(
                            ArrayDimensionSeabedImpl.ms_ConcreteAlias,
                            this.Model.GetEntity(ArrayDimensionSeabedImpl.ConcreteClassName));
                    this.AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(
                            contextTable.QueryEntity.GetAttribute(ArrayDimensionSeabedImpl.ms_IndexColumn),
                            contextTable),
                        criteria.Index.Ordering,
                        criteria.Index.OrderRank);
                }
                if (!(criteria.DictionaryKey.IsNull()))
                {
                    if (!(criteria.DictionaryKey.Operator.IsNull()))
                    {
                        this.AddIfNonNull(conditions, this.GetDictionaryKey(criteria, parameterBindings));
                    }
                    var contextTable =
                        this.GetSimpleTableReference(
                            ArrayDimensionSeabedImpl.ms_ConcreteAlias,
                            this.Model.GetEntity(ArrayDimensionSeabedImpl.ConcreteClassName));
                    this.AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(
                            contextTable.QueryEntity.GetAttribute(ArrayDimensionSeabedImpl.ms_DictionaryKeyColumn),
                            contextTable),
                        criteria.DictionaryKey.Ordering,
                        criteria.DictionaryKey.OrderRank);
                }
                // Description follows the same filter-then-ordering steps; its parameter, if any,
                // is numbered after those of the criteria handled above it.
                if (!(criteria.Description.IsNull()))
                {
                    if (!(criteria.Description.Operator.IsNull()))
                    {
                        this.AddIfNonNull(conditions, this.GetDescription(criteria, parameterBindings));
                    }
                    var contextTable =
                        this.GetSimpleTableReference(
                            ArrayDimensionSeabedImpl.ms_ConcreteAlias,
                            this.Model.GetEntity(ArrayDimensionSeabedImpl.ConcreteClassName));
                    this.AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(
                            contextTable.QueryEntity.GetAttribute(ArrayDimensionSeabedImpl.ms_DescriptionColumn),
                            contextTable),
                        criteria.Description.Ordering,
                        criteria.Description.OrderRank);
                }
                // Measurement is the last plain column, so its parameter comes after all other
                // column bindings and before any TabularDataItem id.
                if (!(criteria.Measurement.IsNull()))
                {
                    if (!(criteria.Measurement.Operator.IsNull()))
                    {
                        this.AddIfNonNull(conditions, this.GetMeasurement(criteria, parameterBindings));
                    }
                    var contextTable =
                        this.GetSimpleTableReference(
                            ArrayDimensionSeabedImpl.ms_ConcreteAlias,
                            this.Model.GetEntity(ArrayDimensionSeabedImpl.ConcreteClassName));
                    this.AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(
                            contextTable.QueryEntity.GetAttribute(ArrayDimensionSeabedImpl.ms_MeasurementColumn),
                            contextTable),
                        criteria.Measurement.Ordering,
                        criteria.Measurement.OrderRank);
                }
                // TabularDataItem is handled last and differently: a null predicate aborts the
                // whole method, and ordering on it is not supported.
                if (!(criteria.TabularDataItem.IsNull()))
                {
                    // Called whenever the criterion is set, with no prior check of its operator.
                    IConditional predicate = this.GetTabularDataItem(criteria, parameterBindings);
                    // A null predicate here means GetTabularDataItem met an operator outside
                    // IS_NULL, IS_NOT_NULL, EQUAL_TO, NOT_EQUAL_TO, IN and NOT_IN.
                    if (!(predicate.IsNull()))
                    {
                        this.AddIfNonNull(conditions, predicate);
                    }
                    else
                    {
                        // Returning false leaves in conditions and parameterBindings whatever the
                        // earlier criteria already appended, and skips the table reference
                        // assignment below.
                        return false;
                    }
                    // Any Ordering other than None on this reference throws
                    // NotImplementedException. The check runs after the condition and its binding
                    // have been added, so those are already in the lists when the exception is
                    // thrown.
                    if (criteria.TabularDataItem.Ordering != Ordering.None)
                    {
                        throw new NotImplementedException();
                    }
                }

                // Assigns a freshly created table reference for the concrete entity under
                // ms_ConcreteAlias through the TableReferences indexer on every call that gets
                // this far.
                this.TableReferences[ArrayDimensionSeabedImpl.ms_ConcreteAlias] =
                    StarfishQueryFactory.CreateSimpleTableReference(
                        this.Model.GetEntity(ArrayDimensionSeabedImpl.ConcreteClassName), 
                        ArrayDimensionSeabedImpl.ms_ConcreteAlias);
                var tableF = this.Model.GetEntity(ArrayDimensionSeabedImpl.ConcreteClassName);
                var tableQ = this.GetSimpleTableReference(ArrayDimensionSeabedImpl.ms_ConcreteAlias, tableF);
                // Reached only when no earlier return fired, so result is true.
                return result;
            }

            /// <summary>
            /// The implementation accessor concrete data model entity type names array.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = 
            {
                ArrayDimensionSeabedImpl.ConcreteClassName
            };
        }
        #endregion
    }

    // The null test that the query processor writes as a call on a criterion, its operator or a
    // predicate: an unset criterion (or one the processor could not build) is null.
    internal static class QueryProcessorNullExtensions
    {
        /// <summary>
        /// The class constraint makes value == null a reference comparison, so user-defined
        /// equality operators on T are not consulted and a non-null object is never reported as
        /// null.
        /// </summary>
        internal static bool IsNull<T>(this T value) where T : class
        {
            return value == null;
        }
    }
}
