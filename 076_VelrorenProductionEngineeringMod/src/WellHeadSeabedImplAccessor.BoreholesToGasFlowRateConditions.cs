/*
 * Builds query conditions that filter wellhead records on single attributes of the WELLBORE table
 * reference, which each method obtains for the WELLHEAD entity. Each value-based method reads the
 * operator of one criterion. IS_NULL and IS_NOT_NULL yield a predicate with no parameter, BETWEEN
 * and NOT_BETWEEN yield null, and any other operator yields a binary predicate against a numbered
 * parameter placeholder, with the matching value appended to the caller's parameterBindings list.
 * The caller shares that list across calls, so the placeholder numbers of every method depend on
 * the order in which the methods are invoked. Enum criteria are converted to strings through
 * WellHeadSeabedImpl.ConvertToString before they are bound.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// <b>WellHeadSeabedImplAccessor</b> is the implementation accessor for IImplWellHead mapped to the Seabed data store.
	/// </summary>
	public partial class WellHeadSeabedImplAccessor : ImplAccessor<IImplWellHead>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		#region SeabedQueryProcessor

		internal partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
		{
			#region Get Query Methods

			/// <summary>
			/// Looks up the WELLHEAD entity and its WELLBORE table reference but builds no
			/// predicate, so it returns null and never adds to parameterBindings.
			/// </summary>
			protected IConditional GetBoreholes(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition trackedEntity = base.Model.GetEntity(@"WELLHEAD");
				ISimpleTableReference table = base.GetSimpleTableReference(@"WELLBORE", trackedEntity);
				IModel model = base.Model;

				#region Fill in the query condition tree here

				return null;

				#endregion
			}

			/// <summary>
			/// Produces the condition for the check valve setting by comparing the
			/// CHECKVALVESETTING column with a parameter that holds enum values converted to
			/// NVARCHAR strings.
			/// </summary>
			protected IConditional GetCheckValveSetting(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional conditionalPredicate = null;

				ISimpleTableReference table = base.GetSimpleTableReference(@"WELLBORE", base.Model.GetEntity(@"WELLHEAD"));

				#region Fill in the query condition tree here

				// A null test needs no value, so this branch returns a unary predicate and leaves
				// parameterBindings unchanged.
				if (criteria.CheckValveSetting.Operator == PredicateOperator.IS_NULL ||
					criteria.CheckValveSetting.Operator == PredicateOperator.IS_NOT_NULL)
				{
					conditionalPredicate = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"CHECKVALVESETTING"), table),
						criteria.CheckValveSetting.Operator);

					return conditionalPredicate;
				}
				else if (criteria.CheckValveSetting.Operator == PredicateOperator.BETWEEN ||
						 criteria.CheckValveSetting.Operator == PredicateOperator.NOT_BETWEEN)
				{
					// no query
				}
				else
				{
					// The placeholder index is taken from parameterBindings.Count before the value
					// is added, so it equals the position of the value appended just below; for
					// example, with two bindings already present the placeholder is 2 and the new
					// value lands at index 2, so the Add must stay after this call.
					conditionalPredicate = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"CHECKVALVESETTING"), table),
						criteria.CheckValveSetting.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, Queries.ParameterKey));

					// A non-null set means the operator compares against several values, which are
					// bound together as one string array; otherwise the single constraint value is
					// bound.
					if (criteria.CheckValveSetting.SetConstraintValues != null)
					{
						string[] queryValue = new string[criteria.CheckValveSetting.SetConstraintValues.Count];
						// The cast requires SetConstraintValues to be a List<CheckValveOptions> at
						// runtime; any other collection type throws InvalidCastException.
						List<CheckValveOptions> list = (List<CheckValveOptions>)criteria.CheckValveSetting.SetConstraintValues;
						for (int i = 0; i < criteria.CheckValveSetting.SetConstraintValues.Count; ++i)
							queryValue[i] = WellHeadSeabedImpl.ConvertToString(list[i]);
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(queryValue)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(WellHeadSeabedImpl.ConvertToString(criteria.CheckValveSetting.SingletonConstraintValue))));
					}

					return conditionalPredicate;
				}

				#endregion

				// Only the BETWEEN and NOT_BETWEEN branch reaches this line, and there
				// conditionalPredicate is still null and no binding has been added.
				return conditionalPredicate;
			}

			/// <summary>
			/// Produces the condition on the COMMENTS column and, when IsCaseInsensitive is set,
			/// makes the match case-insensitive by upper-casing both sides.
			/// </summary>
			protected IConditional GetComments(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional conditionalPredicate = null;

				ISimpleTableReference table = base.GetSimpleTableReference(@"WELLBORE", base.Model.GetEntity(@"WELLHEAD"));

				#region Fill in the query condition tree here

				if (criteria.Comments.Operator == PredicateOperator.IS_NULL ||
					criteria.Comments.Operator == PredicateOperator.IS_NOT_NULL)
				{
					conditionalPredicate = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"COMMENTS"), table),
						criteria.Comments.Operator);

					return conditionalPredicate;
				}
				else if (criteria.Comments.Operator == PredicateOperator.BETWEEN ||
						 criteria.Comments.Operator == PredicateOperator.NOT_BETWEEN)
				{
					// no query
				}
				else
				{
					// Case-insensitive matching wraps the column in UPPER and upper-cases every
					// bound value, so "abc" is bound as "ABC" and matches a stored "Abc".
					if (criteria.Comments.IsCaseInsensitive)
					{
						conditionalPredicate = StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER,
							StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"COMMENTS"), table)),
							criteria.Comments.Operator,
							StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, Queries.ParameterKey));

						if (criteria.Comments.SetConstraintValues != null)
						{
							string[] upperQueryValue = new string[criteria.Comments.SetConstraintValues.Count];
							// The values are copied into a new array before upper-casing, so the
							// criterion's own set keeps its original casing.
							criteria.Comments.SetConstraintValues.CopyTo(upperQueryValue, 0);
							// ToUpper without arguments uses the current culture, and a null
							// element in the set throws NullReferenceException here.
							for (int i = 0; i < upperQueryValue.Length; i++)
								upperQueryValue[i] = upperQueryValue[i].ToUpper();
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(upperQueryValue)));
						}
						else
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(criteria.Comments.SingletonConstraintValue.ToUpper())));
						}
					}
					else
					{
						conditionalPredicate = StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"COMMENTS"), table),
							criteria.Comments.Operator,
							StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, Queries.ParameterKey));

						// In the case-sensitive path the set is cast straight to string[], so it
						// must be a string array at runtime.
						if (criteria.Comments.SetConstraintValues != null)
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue((string[])criteria.Comments.SetConstraintValues)));
						else
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
								StarfishQueryFactory.CreateDataValue(criteria.Comments.SingletonConstraintValue)));
					}

					return conditionalPredicate;
				}

				#endregion

				return conditionalPredicate;
			}

			/// <summary>
			/// Returns the shared ms_ConcreteSubtypeNames array itself, so a caller that writes
			/// into it changes what every later call returns.
			/// </summary>
			protected override string[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
				}

			/// <summary>
			/// Produces the condition on the DIAGNOSTICSTYPE column, binding GLDiagnosticType
			/// values as strings in the same way the check valve setting binds its values.
			/// </summary>
			protected IConditional GetDiagnosticsType(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional conditionalPredicate = null;

				ISimpleTableReference table = base.GetSimpleTableReference(@"WELLBORE", base.Model.GetEntity(@"WELLHEAD"));

				#region Fill in the query condition tree here

				if (criteria.DiagnosticsType.Operator == PredicateOperator.IS_NULL ||
					criteria.DiagnosticsType.Operator == PredicateOperator.IS_NOT_NULL)
				{
					conditionalPredicate = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"DIAGNOSTICSTYPE"), table),
						criteria.DiagnosticsType.Operator);

					return conditionalPredicate;
				}
				else if (criteria.DiagnosticsType.Operator == PredicateOperator.BETWEEN ||
						 criteria.DiagnosticsType.Operator == PredicateOperator.NOT_BETWEEN)
				{
					// no query
				}
				else
				{
					conditionalPredicate = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"DIAGNOSTICSTYPE"), table),
						criteria.DiagnosticsType.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, Queries.ParameterKey));

					if (criteria.DiagnosticsType.SetConstraintValues != null)
					{
						string[] queryValue = new string[criteria.DiagnosticsType.SetConstraintValues.Count];
						// The set must be a List<GLDiagnosticType> at runtime for this cast to
						// succeed, and each element is converted separately into the string array.
						List<GLDiagnosticType> list = (List<GLDiagnosticType>)criteria.DiagnosticsType.SetConstraintValues;
						for (int i = 0; i < criteria.DiagnosticsType.SetConstraintValues.Count; ++i)
							queryValue[i] = WellHeadSeabedImpl.ConvertToString(list[i]);
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(queryValue)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(WellHeadSeabedImpl.ConvertToString(criteria.DiagnosticsType.SingletonConstraintValue))));
					}

					return conditionalPredicate;
				}

				#endregion

				return conditionalPredicate;
			}

			/// <summary>
			/// Produces the condition on the FLOWRATETYPE column, converting FlowRateType enum
			/// values to NVARCHAR strings before binding them.
			/// </summary>
			protected IConditional GetFlowRateType(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional conditionalPredicate = null;

				ISimpleTableReference table = base.GetSimpleTableReference(@"WELLBORE", base.Model.GetEntity(@"WELLHEAD"));

				#region Fill in the query condition tree here

				if (criteria.FlowRateType.Operator == PredicateOperator.IS_NULL ||
					criteria.FlowRateType.Operator == PredicateOperator.IS_NOT_NULL)
				{
					conditionalPredicate = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"FLOWRATETYPE"), table),
						criteria.FlowRateType.Operator);

					return conditionalPredicate;
				}
				else if (criteria.FlowRateType.Operator == PredicateOperator.BETWEEN ||
						 criteria.FlowRateType.Operator == PredicateOperator.NOT_BETWEEN)
				{
					// no query
				}
				else
				{
					conditionalPredicate = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"FLOWRATETYPE"), table),
						criteria.FlowRateType.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, Queries.ParameterKey));

					if (criteria.FlowRateType.SetConstraintValues != null)
					{
						string[] queryValue = new string[criteria.FlowRateType.SetConstraintValues.Count];
						// As with the other enum criteria, the set must be a List<FlowRateType> at
						// runtime, and its order is kept in the bound array.
						List<FlowRateType> list = (List<FlowRateType>)criteria.FlowRateType.SetConstraintValues;
						for (int i = 0; i < criteria.FlowRateType.SetConstraintValues.Count; ++i)
							queryValue[i] = WellHeadSeabedImpl.ConvertToString(list[i]);
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(queryValue)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(WellHeadSeabedImpl.ConvertToString(criteria.FlowRateType.SingletonConstraintValue))));
					}

					return conditionalPredicate;
				}

				#endregion

				return conditionalPredicate;
			}

			/// <summary>
			/// Resolves the same entity and table reference as the other methods but builds no
			/// predicate, returning null without touching parameterBindings.
			/// </summary>
			protected IConditional GetFluids(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition trackedEntity = base.Model.GetEntity(@"WELLHEAD");
				ISimpleTableReference table = base.GetSimpleTableReference(@"WELLBORE", trackedEntity);
				IModel model = base.Model;

				#region Fill in the query condition tree here

				return null;

				#endregion
			}

			/// <summary>
			/// Produces the condition on the GASFLOWRATE column, the only criterion here whose
			/// placeholder is typed DOUBLE instead of NVARCHAR.
			/// </summary>
			protected IConditional GetGasFlowRate(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional conditionalPredicate = null;

				ISimpleTableReference table = base.GetSimpleTableReference(@"WELLBORE", base.Model.GetEntity(@"WELLHEAD"));

				#region Fill in the query condition tree here

				if (criteria.GasFlowRate.Operator == PredicateOperator.IS_NULL ||
					criteria.GasFlowRate.Operator == PredicateOperator.IS_NOT_NULL)
				{
					conditionalPredicate = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"GASFLOWRATE"), table),
						criteria.GasFlowRate.Operator);

					return conditionalPredicate;
				}
				else if (criteria.GasFlowRate.Operator == PredicateOperator.BETWEEN ||
						 criteria.GasFlowRate.Operator == PredicateOperator.NOT_BETWEEN)
				{
					// no query
				}
				else
				{
					// The DOUBLE placeholder is numbered from the current binding count, as in the
					// other methods, so the value added next must be its only binding.
					conditionalPredicate = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(@"GASFLOWRATE"), table),
						criteria.GasFlowRate.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, Queries.ParameterKey));

					// A set of values is cast straight to double[], so it must be a double array
					// at runtime; a single value is bound as it is, with no string conversion.
					if (criteria.GasFlowRate.SetConstraintValues != null)
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue((double[])criteria.GasFlowRate.SetConstraintValues)));
					else
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(criteria.GasFlowRate.SingletonConstraintValue)));

					return conditionalPredicate;
				}

				#endregion

				// Reached only for BETWEEN and NOT_BETWEEN, so null is returned and
				// parameterBindings is unchanged.
				return conditionalPredicate;
			}
			#endregion
		}
		#endregion
	}
}
