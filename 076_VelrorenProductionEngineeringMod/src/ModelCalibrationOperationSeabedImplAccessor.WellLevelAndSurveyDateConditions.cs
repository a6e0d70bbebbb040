/*
 * These query-processor members turn single criteria on a ModelCalibrationOperation query into
 * where-clause conditionals over the SB_SB9_WELLACTIVITY_V entity, each method mapping one query
 * attribute to one column (JOBGUID, COMMENTTEXT, T1ENDDATE, T1GASFLOW). Every builder checks the
 * criterion's operator first: IS_NULL and IS_NOT_NULL become unary predicates with no bound value,
 * and other non-range operators become binary predicates against a numbered parameter. The
 * parameterBindings list is shared across calls. A parameter's index is the list's Count at the
 * moment the predicate is built, and the matching value is appended right after, so bindings and
 * placeholders stay aligned only if callers pass one list in statement order. The text attributes
 * also support case-insensitive matching by upper-casing both the column and the bound values.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using System.ComponentModel;
using Toolkit = Velroren.Production.Engineering.Model.Infrastructure.Toolkit;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary><b>ModelCalibrationOperationSeabedImplAccessor</b> is the implementation accessor for <see cref="IImplModelCalibrationOperation"/> mapped to the Seabed data store.</summary>
	public partial class ModelCalibrationOperationSeabedImplAccessor :
		Toolkit.Common.ImplAccessor<IImplModelCalibrationOperation>,
		Toolkit.Common.IAbstractEntityImplAccessor<IImplModelCalibrationOperation>,
		Toolkit.Common.IAbstractEntityImplAccessor<IImplSingleBranchOperation>,
		Toolkit.Common.IAbstractEntityImplAccessor<IImplOperation>,
		Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem>
	{

		/// <summary>Seabed implementation query processor for ModelCalibrationOperation entities.</summary>
		[ExcludeFromCodeCoverage]
		internal partial class QueryProcessor :
			SingleBranchOperationSeabedImplAccessor.QueryProcessor
		{
			/// <summary>Generates the where clause for query attribute WellLevelMeasuredData.</summary>
			/// <param name="criteria">The query criteria.</param>
			/// <param name="parameterBindings">The parameter bindings.</param>
			/// <returns>The resulting conditional.</returns>
			protected Toolkit.Query.IConditional GetWellLevelMeasuredData(ModelCalibrationOperationAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Toolkit.Query.IValueOperand> parameterBindings)
			{
				Toolkit.Query.IEntityDefinition rootEntity = base.Model.GetEntity("SB_SB9_WELLACTIVITY_V");
				Toolkit.Query.ISimpleTableReference simpleTable = base.GetSimpleTableReference("SB_SB9_WELLACTIVITY_V", rootEntity);
				return null;
			}

			/// <summary>Generates the where clause for query attribute WellLevelSurveyDataGuid.</summary>
			/// <param name="criteria">The query criteria.</param>
			/// <param name="parameterBindings">The parameter bindings.</param>
			/// <returns>The resulting conditional.</returns>
			protected Toolkit.Query.IConditional GetWellLevelSurveyDataGuid(ModelCalibrationOperationAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Toolkit.Query.IValueOperand> parameterBindings)
			{
				Toolkit.Query.IConditional whereClause = null;
				// The table reference is obtained from the base processor for the view's entity
				// definition, and the same reference is passed to every attribute operand so the
				// predicate is tied to that table in the generated query.
				Toolkit.Query.ISimpleTableReference simpleTable = base.GetSimpleTableReference("SB_SB9_WELLACTIVITY_V", base.Model.GetEntity("SB_SB9_WELLACTIVITY_V"));
				// Null tests compare the column against nothing, so they return immediately
				// without adding to parameterBindings; a later parameter therefore keeps the index
				// it would have had.
				if (criteria.WellLevelSurveyDataGuid.Operator == Toolkit.Query.PredicateOperator.IS_NULL || criteria.WellLevelSurveyDataGuid.Operator == Toolkit.Query.PredicateOperator.IS_NOT_NULL) {
					whereClause = Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTable.QueryEntity.GetAttribute("JOBGUID"), simpleTable), criteria.WellLevelSurveyDataGuid.Operator);
					return whereClause;
				}
				// BETWEEN and NOT_BETWEEN skip this block entirely and reach the final return with
				// whereClause still null, adding no binding.
				if (criteria.WellLevelSurveyDataGuid.Operator != Toolkit.Query.PredicateOperator.BETWEEN && criteria.WellLevelSurveyDataGuid.Operator != Toolkit.Query.PredicateOperator.NOT_BETWEEN) {
					if (criteria.WellLevelSurveyDataGuid.IsCaseInsensitive) {
						// Case-insensitive match: the column is wrapped in UPPER and the values
						// are upper-cased below, so a stored "abc" and a supplied "ABC" compare
						// equal. The parameter index is parameterBindings.Count before the Add
						// that follows; with two bindings already present the placeholder gets
						// index 2 and the value added next becomes element 2.
						whereClause = Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateScalarFunctionOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ScalarFunctionType.UPPER, Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTable.QueryEntity.GetAttribute("JOBGUID"), simpleTable)), criteria.WellLevelSurveyDataGuid.Operator, Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Toolkit.Query.QueryDataTypes.NVARCHAR, "WhereClause"));
						// A non-null set (for operators that take several values) takes precedence
						// over the singleton value; exactly one of the two branches adds a
						// binding.
						if (criteria.WellLevelSurveyDataGuid.SetConstraintValues != null)
						{
							// The values are copied into a new array before upper-casing, so the
							// strings held by the criteria's set are not replaced; each array slot
							// is overwritten with the upper-cased copy.
							string[] constraintArray = new string[criteria.WellLevelSurveyDataGuid.SetConstraintValues.Count];
							criteria.WellLevelSurveyDataGuid.SetConstraintValues.CopyTo(constraintArray, 0);
							for (int i = 0; i < constraintArray.Length; ++i)
							{
								// ToUpper uses the current culture, and every element must be
								// non-null or this throws.
								constraintArray[i] = constraintArray[i].ToUpper();
							}
							// The whole array is bound as one value, so a set still uses a single
							// parameter index.
							parameterBindings.Add(Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(constraintArray)));
						}
						else
						{
							// The singleton is upper-cased to match the UPPER applied to the
							// column; it must be non-null here since ToUpper is called on it.
							parameterBindings.Add(Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.WellLevelSurveyDataGuid.SingletonConstraintValue.ToUpper())));
						}
					}
					else
					{
						// Case-sensitive match: the raw column is compared directly, again with
						// the placeholder index taken from the current binding count.
						whereClause = Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTable.QueryEntity.GetAttribute("JOBGUID"), simpleTable), criteria.WellLevelSurveyDataGuid.Operator, Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Toolkit.Query.QueryDataTypes.NVARCHAR, "WhereClause"));
						if (criteria.WellLevelSurveyDataGuid.SetConstraintValues != null)
						{
							// The cast requires the set's runtime type to be a string array; any
							// other collection type throws an InvalidCastException here.
							parameterBindings.Add(Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((string[])criteria.WellLevelSurveyDataGuid.SetConstraintValues)));
						}
						else
						{
							// The singleton is bound unchanged, so comparison follows the column's
							// own case handling in the data store.
							parameterBindings.Add(Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.WellLevelSurveyDataGuid.SingletonConstraintValue)));
						}
					}
					// Returning here, after exactly one binding has been appended, keeps the
					// predicate and its value paired for the caller.
					return whereClause;
				}
				return whereClause;
			}

			/// <summary>Generates the where clause for query attribute WellSurveyComment.</summary>
			/// <param name="criteria">The query criteria.</param>
			/// <param name="parameterBindings">The parameter bindings.</param>
			/// <returns>The resulting conditional.</returns>
			protected Toolkit.Query.IConditional GetWellSurveyComment(ModelCalibrationOperationAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Toolkit.Query.IValueOperand> parameterBindings)
			{
				Toolkit.Query.IConditional whereClause = null;
				Toolkit.Query.ISimpleTableReference simpleTable = base.GetSimpleTableReference("SB_SB9_WELLACTIVITY_V", base.Model.GetEntity("SB_SB9_WELLACTIVITY_V"));
				if (criteria.WellSurveyComment.Operator == Toolkit.Query.PredicateOperator.IS_NULL || criteria.WellSurveyComment.Operator == Toolkit.Query.PredicateOperator.IS_NOT_NULL) {
					// Null tests on COMMENTTEXT carry no parameter, so parameterBindings is left
					// unchanged.
					whereClause = Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTable.QueryEntity.GetAttribute("COMMENTTEXT"), simpleTable), criteria.WellSurveyComment.Operator);
					return whereClause;
				}
				// Range operators are not handled for COMMENTTEXT; they fall through to the final
				// return with no predicate and no binding.
				if (criteria.WellSurveyComment.Operator != Toolkit.Query.PredicateOperator.BETWEEN && criteria.WellSurveyComment.Operator != Toolkit.Query.PredicateOperator.NOT_BETWEEN) {
					if (criteria.WellSurveyComment.IsCaseInsensitive) {
						// UPPER on COMMENTTEXT plus upper-cased values give a case-insensitive
						// compare; the placeholder index equals the count of bindings before this
						// call's Add.
						whereClause = Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateScalarFunctionOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ScalarFunctionType.UPPER, Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTable.QueryEntity.GetAttribute("COMMENTTEXT"), simpleTable)), criteria.WellSurveyComment.Operator, Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Toolkit.Query.QueryDataTypes.NVARCHAR, "WhereClause"));
						if (criteria.WellSurveyComment.SetConstraintValues != null)
						{
							// Copying into a fresh array keeps the criteria's own set untouched
							// while its values are upper-cased.
							string[] constraintArray = new string[criteria.WellSurveyComment.SetConstraintValues.Count];
							criteria.WellSurveyComment.SetConstraintValues.CopyTo(constraintArray, 0);
							for (int i = 0; i < constraintArray.Length; ++i)
							{
								// Every element is upper-cased in place in the copy, so a null
								// element throws.
								constraintArray[i] = constraintArray[i].ToUpper();
							}
							parameterBindings.Add(Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(constraintArray)));
						}
						else
						{
							// The single comment value is upper-cased to line up with the UPPER
							// column operand and must not be null.
							parameterBindings.Add(Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.WellSurveyComment.SingletonConstraintValue.ToUpper())));
						}
					}
					else
					{
						// Without case-insensitivity the COMMENTTEXT column is compared as stored
						// against an NVARCHAR parameter.
						whereClause = Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTable.QueryEntity.GetAttribute("COMMENTTEXT"), simpleTable), criteria.WellSurveyComment.Operator, Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Toolkit.Query.QueryDataTypes.NVARCHAR, "WhereClause"));
						if (criteria.WellSurveyComment.SetConstraintValues != null)
						{
							// The set must be a string array at run time for this cast to succeed;
							// it is bound as one value under one index.
							parameterBindings.Add(Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((string[])criteria.WellSurveyComment.SetConstraintValues)));
						}
						else
						{
							// The singleton comment value is bound without any case change.
							parameterBindings.Add(Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.WellSurveyComment.SingletonConstraintValue)));
						}
					}
					return whereClause;
				}
				// Only BETWEEN and NOT_BETWEEN reach this point, and they yield null.
				return whereClause;
			}

			/// <summary>Generates the where clause for query attribute WellSurveyDate.</summary>
			/// <param name="criteria">The query criteria.</param>
			/// <param name="parameterBindings">The parameter bindings.</param>
			/// <returns>The resulting conditional.</returns>
			protected Toolkit.Query.IConditional GetWellSurveyDate(ModelCalibrationOperationAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Toolkit.Query.IValueOperand> parameterBindings)
			{
				Toolkit.Query.IConditional whereClause = null;
				Toolkit.Query.ISimpleTableReference simpleTable = base.GetSimpleTableReference("SB_SB9_WELLACTIVITY_V", base.Model.GetEntity("SB_SB9_WELLACTIVITY_V"));
				if (criteria.WellSurveyDate.Operator == Toolkit.Query.PredicateOperator.IS_NULL || criteria.WellSurveyDate.Operator == Toolkit.Query.PredicateOperator.IS_NOT_NULL) {
					// Null tests on T1ENDDATE return a unary predicate and leave the bindings list
					// unchanged.
					whereClause = Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTable.QueryEntity.GetAttribute("T1ENDDATE"), simpleTable), criteria.WellSurveyDate.Operator);
					return whereClause;
				}
				if (criteria.WellSurveyDate.Operator != Toolkit.Query.PredicateOperator.BETWEEN && criteria.WellSurveyDate.Operator != Toolkit.Query.PredicateOperator.NOT_BETWEEN) {
					// Dates have no case-insensitive branch; the T1ENDDATE column is compared
					// against a parameter typed DATE, whose index is the binding count before the
					// Add below.
					whereClause = Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTable.QueryEntity.GetAttribute("T1ENDDATE"), simpleTable), criteria.WellSurveyDate.Operator, Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Toolkit.Query.QueryDataTypes.DATE, "WhereClause"));
					if (criteria.WellSurveyDate.SetConstraintValues != null)
					{
						// A set of dates must be a DateTime array at run time for the cast, and is
						// bound as a single value.
						parameterBindings.Add(Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((System.DateTime[])criteria.WellSurveyDate.SetConstraintValues)));
					}
					else
					{
						// The single date is bound as supplied; the DATE parameter type is
						// declared on the operand above, not on the value.
						parameterBindings.Add(Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.WellSurveyDate.SingletonConstraintValue)));
					}
					return whereClause;
				}
				// BETWEEN and NOT_BETWEEN on WellSurveyDate fall through to here and return null
				// without a binding.
				return whereClause;
			}

			/// <summary>Generates the where clause for query attribute WellSurveyGasRate.</summary>
			/// <param name="criteria">The query criteria.</param>
			/// <param name="parameterBindings">The parameter bindings.</param>
			/// <returns>The resulting conditional.</returns>
			protected Toolkit.Query.IConditional GetWellSurveyGasRate(ModelCalibrationOperationAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Toolkit.Query.IValueOperand> parameterBindings)
			{
				Toolkit.Query.IConditional whereClause = null;
				Toolkit.Query.ISimpleTableReference simpleTable = base.GetSimpleTableReference("SB_SB9_WELLACTIVITY_V", base.Model.GetEntity("SB_SB9_WELLACTIVITY_V"));
				if (criteria.WellSurveyGasRate.Operator == Toolkit.Query.PredicateOperator.IS_NULL || criteria.WellSurveyGasRate.Operator == Toolkit.Query.PredicateOperator.IS_NOT_NULL) {
					// Null tests on T1GASFLOW need no value, so no binding is appended.
					whereClause = Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTable.QueryEntity.GetAttribute("T1GASFLOW"), simpleTable), criteria.WellSurveyGasRate.Operator);
					return whereClause;
				}
				if (criteria.WellSurveyGasRate.Operator != Toolkit.Query.PredicateOperator.BETWEEN && criteria.WellSurveyGasRate.Operator != Toolkit.Query.PredicateOperator.NOT_BETWEEN) {
					// The T1GASFLOW column is compared against a DOUBLE parameter; as in the other
					// builders, the index is parameterBindings.Count taken before the value is
					// appended.
					whereClause = Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTable.QueryEntity.GetAttribute("T1GASFLOW"), simpleTable), criteria.WellSurveyGasRate.Operator, Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Toolkit.Query.QueryDataTypes.DOUBLE, "WhereClause"));
					if (criteria.WellSurveyGasRate.SetConstraintValues != null)
					{
						// A set of rates must be a double array at run time for this cast; the
						// array is bound under one index.
						parameterBindings.Add(Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.WellSurveyGasRate.SetConstraintValues)));
					}
					else
					{
						// The single rate is bound as supplied, pairing with the placeholder built
						// just above.
						parameterBindings.Add(Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.WellSurveyGasRate.SingletonConstraintValue)));
					}
					return whereClause;
				}
				// Range operators on WellSurveyGasRate reach this return with whereClause still
				// null and no binding added.
				return whereClause;
			}
		}
	}
}
