/*
 * Turns four BlackOilFluid query criteria into predicates on the Seabed BlackOilFluid table: the
 * linked thermal data record, the undersaturated oil viscosity correlation, and that correlation's
 * two numeric parameters. Each method reads one criterion's operator and returns an IConditional
 * over the matching column. Any constant the predicate compares against is appended to the shared
 * parameterBindings list. Each placeholder is numbered by the list's count just before its value
 * is added, so every method building one query must receive the same list, and the bindings must
 * stay in the order the methods append them.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary> <b>BlackOilFluidSeabedImplAccessor</b> is the implementation accessor for IImplBlackOilFluid mapped to the Seabed data store.</summary>
	public partial class BlackOilFluidSeabedImplAccessor : ImplAccessor<IImplBlackOilFluid>
	{
		internal partial class QueryProcessor : FluidSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// Translates the ThermalData criterion into a test on the ThermalDataID foreign-key
			/// column, matching related objects by the integer ID held in their Seabed root part
			/// rather than by object identity.
			/// </summary>
			protected IConditional GetThermalData(BlackOilFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// The entity definition is fetched once and reused to resolve the table reference
				// and to look up the ThermalDataID attribute in every branch.
				IEntityDefinition entity = Model.GetEntity("BlackOilFluid");
				ISimpleTableReference tableReference = GetSimpleTableReference("BlackOilFluid", entity);
				// Null tests compare against no constant, so this branch and the next leave
				// parameterBindings untouched.
				if (criteria.ThermalData.Operator == PredicateOperator.IS_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("ThermalDataID"), tableReference), PredicateOperator.IS_NULL);
				}
				else if (criteria.ThermalData.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("ThermalDataID"), tableReference), PredicateOperator.IS_NOT_NULL);
				}
				else if (criteria.ThermalData.Operator == PredicateOperator.EQUAL_TO)
				{
					// The placeholder index is read from parameterBindings.Count before the Add
					// below, so it names the slot the ID is about to fill; with two bindings
					// already present, the placeholder is 2 and the ID lands at index 2.
					IConditional expression = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("ThermalDataID"), tableReference), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "ThermalData", 0));
					// Converts the constraint object to its Seabed implementation and reads the
					// root part's ID, the value stored in ThermalDataID.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<BlackOilThermalDataSeabedImpl>(criteria.ThermalData.SingletonConstraintValue).GetRootPart().GetInt("ID"))));
					return expression;
				}
				else if (criteria.ThermalData.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional expression = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("ThermalDataID"), tableReference), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "ThermalData", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<BlackOilThermalDataSeabedImpl>(criteria.ThermalData.SingletonConstraintValue).GetRootPart().GetInt("ID"))));
					return expression;
				}
				else if (criteria.ThermalData.Operator == PredicateOperator.IN)
				{
					// One placeholder carries the whole IN list, so the set is bound as a single
					// int array rather than one parameter per member.
					IConditional expression = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("ThermalDataID"), tableReference), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "ThermalData", 0));
					// When no set is supplied, the singleton value is bound instead, and IN then
					// compares against one ID.
					if (criteria.ThermalData.SetConstraintValues != null)
					{
						int[] criteriaValues = new int[criteria.ThermalData.SetConstraintValues.Count];
						for (int index = 0; index < criteria.ThermalData.SetConstraintValues.Count; index++)
						{
							// For example, three thermal data objects whose root parts hold IDs 4,
							// 7 and 9 produce the array {4, 7, 9}.
							criteriaValues[index] = ToImpl<BlackOilThermalDataSeabedImpl>((criteria.ThermalData.SetConstraintValues as IList<BlackOilThermalData>)[index]).GetRootPart().GetInt("ID");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteriaValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<BlackOilThermalDataSeabedImpl>(criteria.ThermalData.SingletonConstraintValue).GetRootPart().GetInt("ID"))));
					}

					return expression;
				}
				else if (criteria.ThermalData.Operator == PredicateOperator.NOT_IN)
				{
					// Follows the IN branch with the negated operator, using the same rules for
					// binding an array or a singleton.
					IConditional expression = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("ThermalDataID"), tableReference), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "ThermalData", 0));
					if (criteria.ThermalData.SetConstraintValues != null)
					{
						int[] criteriaValues = new int[criteria.ThermalData.SetConstraintValues.Count];
						for (int index = 0; index < criteria.ThermalData.SetConstraintValues.Count; index++)
						{
							criteriaValues[index] = ToImpl<BlackOilThermalDataSeabedImpl>((criteria.ThermalData.SetConstraintValues as IList<BlackOilThermalData>)[index]).GetRootPart().GetInt("ID");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteriaValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<BlackOilThermalDataSeabedImpl>(criteria.ThermalData.SingletonConstraintValue).GetRootPart().GetInt("ID"))));
					}

					return expression;
				}
				// Any other operator, including BETWEEN, yields no predicate and adds no binding.
				return null;
			}

			/// <summary>
			/// Filters on the UndersaturatedOilViscosityCorr column, which stores the correlation
			/// as text, so enum values are converted to strings before they are bound.
			/// </summary>
			protected IConditional GetUndersaturatedOilViscosityCorr(BlackOilFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional expression = null;
				ISimpleTableReference tableReference = GetSimpleTableReference("BlackOilFluid", Model.GetEntity("BlackOilFluid"));
				// Both null tests pass the criterion's own operator straight through and bind
				// nothing.
				if (criteria.UndersaturatedOilViscosityCorr.Operator == PredicateOperator.IS_NULL || criteria.UndersaturatedOilViscosityCorr.Operator == PredicateOperator.IS_NOT_NULL)
				{
					expression =
						StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("UndersaturatedOilViscosityCorr"), tableReference), criteria.UndersaturatedOilViscosityCorr.Operator);
					return expression;
				}
				else
					if (criteria.UndersaturatedOilViscosityCorr.Operator != PredicateOperator.BETWEEN && criteria.UndersaturatedOilViscosityCorr.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// Every remaining operator except BETWEEN and NOT_BETWEEN becomes one binary
					// predicate with an NVARCHAR placeholder, numbered by the current binding
					// count.
					expression =
						StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("UndersaturatedOilViscosityCorr"), tableReference), criteria.UndersaturatedOilViscosityCorr.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "UndersaturatedOilViscosityCorr"));
					if (criteria.UndersaturatedOilViscosityCorr.SetConstraintValues != null)
					{
						string[] criteriaValues = new string[criteria.UndersaturatedOilViscosityCorr.SetConstraintValues.Count];
						// Each enum member goes through BlackOilFluidSeabedImpl.ConvertToString,
						// so the bound strings use the same text form as the stored column.
						List<UndersaturatedOilViscosityCorrelation> criterias = criteria.UndersaturatedOilViscosityCorr.SetConstraintValues as List<UndersaturatedOilViscosityCorrelation>;
						for (int index = 0; index < criteria.UndersaturatedOilViscosityCorr.SetConstraintValues.Count; index++)
						{
							criteriaValues[index] = BlackOilFluidSeabedImpl.ConvertToString(criterias[index]);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteriaValues)));
					}
					else
					{
						// Without a set, the single enum value is converted and bound on its own.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(BlackOilFluidSeabedImpl.ConvertToString(criteria.UndersaturatedOilViscosityCorr.SingletonConstraintValue))));
					}

					return expression;
				}

				// Only BETWEEN and NOT_BETWEEN reach this return, which gives null and adds
				// nothing to parameterBindings.
				return expression;
			}

			/// <summary>
			/// Filters on the double-valued UndersaturatedOilViscosityParA column with the same
			/// operator split as the correlation filter, but binds the numbers directly with no
			/// conversion.
			/// </summary>
			protected IConditional GetUndersaturatedOilViscosityParA(BlackOilFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional expression = null;
				ISimpleTableReference tableReference = GetSimpleTableReference("BlackOilFluid", Model.GetEntity("BlackOilFluid"));
				if (criteria.UndersaturatedOilViscosityParA.Operator == PredicateOperator.IS_NULL || criteria.UndersaturatedOilViscosityParA.Operator == PredicateOperator.IS_NOT_NULL)
				{
					expression =
						StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("UndersaturatedOilViscosityParA"), tableReference), criteria.UndersaturatedOilViscosityParA.Operator);
					return expression;
				}
				else
					if (criteria.UndersaturatedOilViscosityParA.Operator != PredicateOperator.BETWEEN && criteria.UndersaturatedOilViscosityParA.Operator != PredicateOperator.NOT_BETWEEN)
				{
					expression =
						StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("UndersaturatedOilViscosityParA"), tableReference), criteria.UndersaturatedOilViscosityParA.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "UndersaturatedOilViscosityParA"));
					// A set of values is bound as one double array behind the single placeholder,
					// mirroring the int-array binding used for thermal data IDs.
					if (criteria.UndersaturatedOilViscosityParA.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.UndersaturatedOilViscosityParA.SetConstraintValues)));
					}
					else
					{
						// The singleton double is bound as is; no string or ID conversion applies
						// to this column.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.UndersaturatedOilViscosityParA.SingletonConstraintValue)));
					}

					return expression;
				}

				// BETWEEN and NOT_BETWEEN end here with a null result and no binding.
				return expression;
			}

			/// <summary>
			/// Applies the same pattern to the UndersaturatedOilViscosityParB column: null tests
			/// bind nothing, and other operators outside the range pair bind a double or a double
			/// array.
			/// </summary>
			protected IConditional GetUndersaturatedOilViscosityParB(BlackOilFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional expression = null;
				ISimpleTableReference tableReference = GetSimpleTableReference("BlackOilFluid", Model.GetEntity("BlackOilFluid"));
				if (criteria.UndersaturatedOilViscosityParB.Operator == PredicateOperator.IS_NULL || criteria.UndersaturatedOilViscosityParB.Operator == PredicateOperator.IS_NOT_NULL)
				{
					expression =
						StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("UndersaturatedOilViscosityParB"), tableReference), criteria.UndersaturatedOilViscosityParB.Operator);
					return expression;
				}
				else
					if (criteria.UndersaturatedOilViscosityParB.Operator != PredicateOperator.BETWEEN && criteria.UndersaturatedOilViscosityParB.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The placeholder number is again parameterBindings.Count, read before the
					// value is appended below, so the predicate and its binding stay aligned.
					expression =
						StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("UndersaturatedOilViscosityParB"), tableReference), criteria.UndersaturatedOilViscosityParB.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "UndersaturatedOilViscosityParA"));
					// A non-null set takes precedence over the singleton value, as in every other
					// branch in this class.
					if (criteria.UndersaturatedOilViscosityParB.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.UndersaturatedOilViscosityParB.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.UndersaturatedOilViscosityParB.SingletonConstraintValue)));
					}

					return expression;
				}

				// The range operators reach this return with expression still null.
				return expression;
			}
		}
	}
}
