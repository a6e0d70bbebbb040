/*
 * Builds query predicates for two single-point calibration criteria: one on a calibration point
 * key column and one on a calibration type column. Each method reads the operator from the
 * criteria and returns either a null-check predicate or a binary predicate whose right side is a
 * positional parameter. For the binary predicate it appends the matching value to the shared
 * parameterBindings list. The parameter index is the list count taken just before that append, so
 * predicates and values stay aligned only when every builder receives the same list and each
 * finishes its append before the next one runs. Operators a method does not handle yield null and
 * add no binding.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	#region SinglePointCalibrationSeabedImplAccessor

	/// <summary>
	/// <b>SinglePointCalibrationSeabedImplAccessor</b> is the implementation accessor for <see cref="IImplSinglePointCalibration" />
	/// mapped to the Seabed data store.
	/// </summary>
	public partial class SinglePointCalibrationSeabedImplAccessor:
		ImplAccessor<IImplSinglePointCalibration>
	{
		#region package class QueryProcessor

		/// <summary>
		/// <b>QueryProcessor</b> processes the query definition and constructs the querying logic and
		/// returns the result.
		/// </summary>
		internal partial class QueryProcessor:
			BlackOilCalibrationSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// GetAboveBBPOFVF
			/// </summary>
			/// <param name="criteria">SinglePointCalibrationAccessor.QueryCriteria</param>
			/// <param name="parameterBindings">aram name="parameterBindings"</param>
			/// <returns> IConditional</returns>
			protected IConditional GetAboveBBPOFVF(
										SinglePointCalibrationAccessor.QueryCriteria criteria,
										IList<IValueOperand> parameterBindings)
			{
				// The attribute is looked up on the BlackOilCalibration entity definition, while
				// the table reference is built for the CalibrationPoint entity name against that
				// same definition.
				var tableDefinition = Model.GetEntity(BlackOilCalibration.EntityName);
				var simpleTableReference = GetSimpleTableReference(CalibrationPoint.EntityName, tableDefinition);
				// Null checks compare the column only, so no parameter operand is created and
				// parameterBindings is left untouched.
				if (criteria.AboveBBPOFVF.Operator == PredicateOperator.IS_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableDefinition.GetAttribute(CalibrationPoint.ResidualKey), simpleTableReference), PredicateOperator.IS_NULL);
				}
				else
				if (criteria.AboveBBPOFVF.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableDefinition.GetAttribute(CalibrationPoint.ResidualKey), simpleTableReference), PredicateOperator.IS_NOT_NULL);
				}
				else
				if (criteria.AboveBBPOFVF.Operator == PredicateOperator.EQUAL_TO)
				{
					// The parameter index is read from parameterBindings.Count before the Add on
					// the next line. For example, with two existing bindings the predicate
					// references parameter 2 and the ID lands at index 2. Adding first would point
					// the predicate one slot past its value.
					var conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableDefinition.GetAttribute(CalibrationPoint.ResidualKey), simpleTableReference),PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, DomainConstants.ModelConstants.VALUE, 0));
					// The bound value is the integer ID read from the root part of the
					// constraint's CalibrationPointSeabedImpl, fetched with the CreateOnNotFound
					// option.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CalibrationPointSeabedImpl>(criteria.AboveBBPOFVF.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateOnNotFound).GetInt(DomainConstants.ModelConstants.ID_KEY))));
					return conditional;
				}
				else
				if (criteria.AboveBBPOFVF.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					// Same construction as the equality branch, with only the operator changed, so
					// the index-before-append rule applies here too.
					var conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableDefinition.GetAttribute(CalibrationPoint.ResidualKey), simpleTableReference),PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, DomainConstants.ModelConstants.VALUE, 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CalibrationPointSeabedImpl>(criteria.AboveBBPOFVF.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateOnNotFound).GetInt(DomainConstants.ModelConstants.ID_KEY))));
					return conditional;
				}
				else
				if (criteria.AboveBBPOFVF.Operator == PredicateOperator.IN)
				{
					// IN uses a single integer parameter. The value bound to it is either an array
					// of IDs or one ID.
					var conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableDefinition.GetAttribute(CalibrationPoint.ResidualKey), simpleTableReference),PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, DomainConstants.ModelConstants.VALUE, 0));
					// When no set values are supplied, the branch falls back to the singleton
					// constraint value and binds one ID instead of an array.
					if (criteria.AboveBBPOFVF.SetConstraintValues != null)
					{
						// The array length matches the set count, so an empty set binds an empty
						// array rather than falling back to the singleton.
						int[] keyValue = new int[criteria.AboveBBPOFVF.SetConstraintValues.Count];
						for (int i = 0; i < criteria.AboveBBPOFVF.SetConstraintValues.Count; i++)
							keyValue[i] = ToImpl<CalibrationPointSeabedImpl>(criteria.AboveBBPOFVF.SetConstraintValues[i]).GetRootPart(EntityCreateOption.CreateOnNotFound).GetInt(DomainConstants.ModelConstants.ID_KEY);
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(keyValue)));
					}
					else
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CalibrationPointSeabedImpl>(criteria.AboveBBPOFVF.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateOnNotFound).GetInt(DomainConstants.ModelConstants.ID_KEY))));
					return conditional;
				}
				else
				if (criteria.AboveBBPOFVF.Operator == PredicateOperator.NOT_IN)
				{
					// Mirrors the IN branch with the negated operator, including the singleton
					// fallback when no set is given.
					var conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableDefinition.GetAttribute(CalibrationPoint.ResidualKey), simpleTableReference),PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, DomainConstants.ModelConstants.VALUE, 0));
					if (criteria.AboveBBPOFVF.SetConstraintValues != null)
					{
						int[] keyValue = new int[criteria.AboveBBPOFVF.SetConstraintValues.Count];
						for (int i = 0; i < criteria.AboveBBPOFVF.SetConstraintValues.Count; i++)
							keyValue[i] = ToImpl<CalibrationPointSeabedImpl>(criteria.AboveBBPOFVF.SetConstraintValues[i]).GetRootPart(EntityCreateOption.CreateOnNotFound).GetInt(DomainConstants.ModelConstants.ID_KEY);
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(keyValue)));
					}
					else
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CalibrationPointSeabedImpl>(criteria.AboveBBPOFVF.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateOnNotFound).GetInt(DomainConstants.ModelConstants.ID_KEY))));
					return conditional;
				}
				// Any other operator, such as BETWEEN or LESS_THAN, ends here with null and no
				// binding appended, so callers must expect a null conditional.
				return null;
			}

			/// <summary>
			/// GetAboveBBPType
			/// </summary>
			/// <param name="criteria">SinglePointCalibrationAccessor.QueryCriteria</param>
			/// <param name="parameterBindings">aram name="parameterBindings"</param>
			/// <returns> IConditional</returns>
			protected IConditional GetAboveBBPType(
										SinglePointCalibrationAccessor.QueryCriteria criteria,
										IList<IValueOperand> parameterBindings)
			{
				// Stays null unless one of the branches below assigns a predicate.
				IConditional out_predicate = null;
				// Unlike the method above, the column attribute is resolved later through the
				// table reference's QueryEntity rather than through a separately held entity
				// definition.
				var simpleTableReference = GetSimpleTableReference(CalibrationPoint.EntityName, Model.GetEntity(BlackOilCalibration.EntityName));

				if (criteria.AboveBBPType.Operator == PredicateOperator.IS_NULL || criteria.AboveBBPType.Operator == PredicateOperator.IS_NOT_NULL)
				{
					// The criteria operator is passed straight through, since both null checks
					// share the same unary call and need no parameter.
					out_predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(CalibrationPoint.CalibrationTypeKey), simpleTableReference), criteria.AboveBBPType.Operator);
					return out_predicate;
				}

				//Create the condition only if the Operator is not of type '<Not>Between'
				if (criteria.AboveBBPType.Operator != PredicateOperator.BETWEEN
					&& criteria.AboveBBPType.Operator != PredicateOperator.NOT_BETWEEN)
				{

					// Every operator except the two between variants is forwarded as given. The
					// value is bound as an NVARCHAR parameter at the current binding count.
					out_predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(CalibrationPoint.CalibrationTypeKey), simpleTableReference),
													criteria.AboveBBPType.Operator,
													StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
																QueryDataTypes.NVARCHAR, DomainConstants.ModelConstants.VALUE));

					//Add setconstraint.
					if (criteria.AboveBBPType.SetConstraintValues != null)
					{
						string[] keyValue = new string[criteria.AboveBBPType.SetConstraintValues.Count];
						// The cast requires the runtime object to be a List<CalibrationType>. Any
						// other IList implementation makes this line throw InvalidCastException.
						var list = (List<CalibrationType>)criteria.AboveBBPType.SetConstraintValues;
						for (int i = 0; i < criteria.AboveBBPType.SetConstraintValues.Count; i++)
							keyValue[i] = SinglePointCalibrationSeabedImpl.ConvertToString(list[i]);
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(keyValue)));
					}
					else
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(SinglePointCalibrationSeabedImpl.ConvertToString(criteria.AboveBBPType.SingletonConstraintValue))));

					return out_predicate;
				}
				// Reached only for BETWEEN and NOT_BETWEEN. It returns null with no binding added,
				// because no range parameters are built.
				return out_predicate;
			}
		}

		#endregion package class
	}

	#endregion	// End of class SinglePointCalibrationSeabedImplAccessor
}
