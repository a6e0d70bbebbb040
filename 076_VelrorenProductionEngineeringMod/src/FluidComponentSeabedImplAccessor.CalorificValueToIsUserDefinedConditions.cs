/*
 * Translates one field of a FluidComponent query criteria object into a predicate on the
 * FluidComponent table, with one method per field, and appends the matching bound values to a
 * shared parameter list. Each method resolves the table reference, then picks one of three paths
 * by operator. IS_NULL or IS_NOT_NULL yields a unary predicate with nothing bound, BETWEEN or
 * NOT_BETWEEN yields null, and any other operator yields a binary predicate against a numbered
 * parameter. The parameter number is the list's count at that moment, and exactly one value
 * operand is then appended, so calling these methods in sequence on the same list keeps each
 * number aligned with its value. Boolean fields are bound as integers and HydrocarbonForm as
 * strings, both converted through FluidComponentSeabedImpl.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq;
	using Infrastructure.Toolkit.Common;
	using Infrastructure.Toolkit.Query;

	/// <summary>The seabed implementation accessor for IImplFluidComponent.</summary>
	public partial class FluidComponentSeabedImplAccessor : ImplAccessor<IImplFluidComponent>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		/// <summary>
		/// The query processor for the Seabed data store.
		/// </summary>
        internal new partial class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
			#region Fields

			#endregion
			#region Get columns delegates

			/// <summary>
			/// Gets the CalorificValue column condition.
			/// </summary>
            ///<param name="criteria">FluidComponent Query Criteria</param>
			///<param name="parameterBindings">Parameter Bindings</param>
			/// <returns>The CalorificValue column condition.</returns>
			protected IConditional GetCalorificValue(FluidComponentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional condition = null;
				// The alias "FluidComponent" is paired with the Domain::FluidComponent model
				// entity, and every column method here uses that same pair, so all attributes
				// below are resolved from that one entity.
				ISimpleTableReference tableReference = this.GetSimpleTableReference("FluidComponent", this.Model.GetEntity("Domain::FluidComponent"));
				// A null test compares the column with nothing, so this path returns before any
				// parameter is numbered or bound, and parameterBindings is left unchanged.
				if (criteria.CalorificValue.Operator == PredicateOperator.IS_NULL ||
					criteria.CalorificValue.Operator == PredicateOperator.IS_NOT_NULL)
				{
					// The CalorificValue criterion is matched against the attribute named "cvpt",
					// not one named after the property.
					condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("cvpt"), tableReference), criteria.CalorificValue.Operator);
					return condition;
				}
				else if (criteria.CalorificValue.Operator != PredicateOperator.BETWEEN &&
					criteria.CalorificValue.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The parameter index is read from parameterBindings.Count before the value is
					// added. With two bindings already present, the operand gets index 2, and the
					// Add below puts its value at position 2.
					condition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("cvpt"), tableReference),
						criteria.CalorificValue.Operator,
StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "CP53"));
					// A non-null set is bound as one array operand rather than one operand per
					// element, so a set uses a single parameter index, just as a singleton does.
					if (criteria.CalorificValue.SetConstraintValues != null)
					{
						// The cast requires the stored set to be a double[] at run time; any other
						// collection type throws InvalidCastException here.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.CalorificValue.SetConstraintValues)));
					}
					else
					{
						// With no set, the single constraint value goes through an explicit cast
						// to double before binding, so it must be convertible to double.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double)criteria.CalorificValue.SingletonConstraintValue)));
					}
					return condition;
				}
				// Reached only for BETWEEN and NOT_BETWEEN: no predicate is built and nothing is
				// bound, so the caller receives null.
				return condition;
			}

			/// <summary>
			/// Return any concrete subtype names for this Entity
			/// </summary>
			/// <returns>Subtypes</returns>
			protected override string[] GetConcreteSubtypeNames()
			{
				// Returns the class-level array ms_ConcreteSubtypeNames as it is, the same
				// instance on every call, rather than building a new list.
				return ms_ConcreteSubtypeNames;
			}

			/// <summary>
			/// Gets the EoSVolumeShift column condition.
			/// </summary>
            ///<param name="criteria">FluidComponent Query Criteria</param>
			///<param name="parameterBindings">Parameter Bindings</param>
			/// <returns>The EoSVolumeShift column condition.</returns>
			protected IConditional GetEoSVolumeShift(FluidComponentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional condition = null;
				ISimpleTableReference tableReference = this.GetSimpleTableReference("FluidComponent", this.Model.GetEntity("Domain::FluidComponent"));
				if (criteria.EoSVolumeShift.Operator == PredicateOperator.IS_NULL ||
					criteria.EoSVolumeShift.Operator == PredicateOperator.IS_NOT_NULL)
				{
					// EoSVolumeShift follows the CalorificValue pattern exactly, using the column
					// named "EoSVolumeShift"; null tests again bind nothing.
					condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("EoSVolumeShift"), tableReference), criteria.EoSVolumeShift.Operator);
					return condition;
				}
				else if (criteria.EoSVolumeShift.Operator != PredicateOperator.BETWEEN &&
					criteria.EoSVolumeShift.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// As in GetCalorificValue, the operand is numbered with the current count so
					// that it lines up with the double value appended next.
					condition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("EoSVolumeShift"), tableReference),
						criteria.EoSVolumeShift.Operator,
StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "CP53"));
					if (criteria.EoSVolumeShift.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.EoSVolumeShift.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double)criteria.EoSVolumeShift.SingletonConstraintValue)));
					}
					return condition;
				}
				// BETWEEN and NOT_BETWEEN fall through to here and produce null, with no binding
				// added.
				return condition;
			}

			/// <summary>
			/// Gets the HeatVapourisation column condition.
			/// </summary>
            ///<param name="criteria">FluidComponent Query Criteria</param>
			///<param name="parameterBindings">Parameter Bindings</param>
			/// <returns>The HeatVapourisation column condition.</returns>
			protected IConditional GetHeatVapourisation(FluidComponentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional condition = null;
				ISimpleTableReference tableReference = this.GetSimpleTableReference("FluidComponent", this.Model.GetEntity("Domain::FluidComponent"));
				if (criteria.HeatVapourisation.Operator == PredicateOperator.IS_NULL ||
					criteria.HeatVapourisation.Operator == PredicateOperator.IS_NOT_NULL)
				{
					// HeatVapourisation uses the same three-way operator split and resolves the
					// column by its own name.
					condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("HeatVapourisation"), tableReference), criteria.HeatVapourisation.Operator);
					return condition;
				}
				else if (criteria.HeatVapourisation.Operator != PredicateOperator.BETWEEN &&
					criteria.HeatVapourisation.Operator != PredicateOperator.NOT_BETWEEN)
				{
					condition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("HeatVapourisation"), tableReference),
						criteria.HeatVapourisation.Operator,
StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "CP53"));
					if (criteria.HeatVapourisation.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.HeatVapourisation.SetConstraintValues)));
					}
					else
					{
						// A singleton value is cast to double and bound as one operand, while a
						// set above must already be a double[].
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double)criteria.HeatVapourisation.SingletonConstraintValue)));
					}
					return condition;
				}
				// Returns null for BETWEEN and NOT_BETWEEN, leaving parameterBindings untouched.
				return condition;
			}

			/// <summary>
			/// Gets the HydrocarbonForm column condition.
			/// </summary>
            ///<param name="criteria">FluidComponent Query Criteria</param>
			///<param name="parameterBindings">Parameter Bindings</param>
			/// <returns>The HydrocarbonForm column condition.</returns>
			protected IConditional GetHydrocarbonForm(FluidComponentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional condition = null;
				ISimpleTableReference tableReference = this.GetSimpleTableReference("FluidComponent", this.Model.GetEntity("Domain::FluidComponent"));
				if (criteria.HydrocarbonForm.Operator == PredicateOperator.IS_NULL ||
					criteria.HydrocarbonForm.Operator == PredicateOperator.IS_NOT_NULL)
				{
					// The HydrocarbonForm criterion is matched against the attribute named "MW".
					condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("MW"), tableReference), criteria.HydrocarbonForm.Operator);
					return condition;
				}
				else if (criteria.HydrocarbonForm.Operator != PredicateOperator.BETWEEN &&
					criteria.HydrocarbonForm.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// This column is compared as text, so the parameter is typed NVARCHAR and the
					// enum values are converted to strings before binding.
					condition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("MW"), tableReference),
						criteria.HydrocarbonForm.Operator,
StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "CP53"));
					if (criteria.HydrocarbonForm.SetConstraintValues != null)
					{
						// The string array is sized from the set's Count, so each enum value maps
						// to the element at the same position.
						string[] strings = new string[criteria.HydrocarbonForm.SetConstraintValues.Count];
                        // The set must be a List<HydrocarbonForm> at run time for this cast to
                        // succeed; the loop then walks it by index up to the same Count used for
                        // the array size.
                        List<HydrocarbonForm> setConstraintValues = (List<HydrocarbonForm>)criteria.HydrocarbonForm.SetConstraintValues;                        for (int i = 0; i < criteria.HydrocarbonForm.SetConstraintValues.Count; i++)
						{
							// Each enum value is converted by
							// FluidComponentSeabedImpl.ConvertToString, and the resulting string
							// array, not the enum list, is what gets bound.
							strings[i] = FluidComponentSeabedImpl.ConvertToString(setConstraintValues[i]);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])strings)));
					}
					else
					{
						// A singleton goes through the same ConvertToString call, so set
						// comparisons and single comparisons use one text form.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string)FluidComponentSeabedImpl.ConvertToString(criteria.HydrocarbonForm.SingletonConstraintValue))));
					}
					return condition;
				}
				// BETWEEN and NOT_BETWEEN yield null here, as in the other column methods.
				return condition;
			}

			/// <summary>
			/// Gets the IsActive column condition.
			/// </summary>
            ///<param name="criteria">FluidComponent Query Criteria</param>
			///<param name="parameterBindings">Parameter Bindings</param>
			/// <returns>The IsActive column condition.</returns>
			protected IConditional GetIsActive(FluidComponentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional condition = null;
				ISimpleTableReference tableReference = this.GetSimpleTableReference("FluidComponent", this.Model.GetEntity("Domain::FluidComponent"));
				if (criteria.IsActive.Operator == PredicateOperator.IS_NULL ||
					criteria.IsActive.Operator == PredicateOperator.IS_NOT_NULL)
				{
					condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("IsActive"), tableReference), criteria.IsActive.Operator);
					return condition;
				}
				else if (criteria.IsActive.Operator != PredicateOperator.BETWEEN &&
					criteria.IsActive.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// Boolean criteria are bound as INTEGER parameters, so the column is compared
					// with converted integer values rather than with bool.
					condition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("IsActive"), tableReference),
						criteria.IsActive.Operator,
StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "CP53"));
					if (criteria.IsActive.SetConstraintValues != null)
					{
						// The array is sized from the set's Count, so index i of the bool list and
						// index i of the integer array refer to the same value.
						int[] ints = new int[criteria.IsActive.SetConstraintValues.Count];
                        List<bool> setConstraintValues = (List<bool>)criteria.IsActive.SetConstraintValues;                        for (int i = 0; i < criteria.IsActive.SetConstraintValues.Count; i++)
						{
							// FluidComponentSeabedImpl.ConvertToInt32Internal maps each bool to
							// the integer that is bound; the cast to List<bool> above throws if
							// the set is of any other type.
							ints[i] = FluidComponentSeabedImpl.ConvertToInt32Internal(setConstraintValues[i]);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[])ints)));
					}
					else
					{
						// A single bool passes through the same conversion, which keeps singleton
						// and set comparisons on one integer encoding.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)FluidComponentSeabedImpl.ConvertToInt32Internal(criteria.IsActive.SingletonConstraintValue))));
					}
					return condition;
				}
				// Returns null when the operator is BETWEEN or NOT_BETWEEN, with nothing bound.
				return condition;
			}

			/// <summary>
			/// Gets the IsUserDefined column condition.
			/// </summary>
            ///<param name="criteria">FluidComponent Query Criteria</param>
			///<param name="parameterBindings">Parameter Bindings</param>
			/// <returns>The IsUserDefined column condition.</returns>
			protected IConditional GetIsUserDefined(FluidComponentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional condition = null;
				ISimpleTableReference tableReference = this.GetSimpleTableReference("FluidComponent", this.Model.GetEntity("Domain::FluidComponent"));
				if (criteria.IsUserDefined.Operator == PredicateOperator.IS_NULL ||
					criteria.IsUserDefined.Operator == PredicateOperator.IS_NOT_NULL)
				{
					// IsUserDefined is matched against the attribute named "isUserDef", and null
					// tests return before any binding is made.
					condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("isUserDef"), tableReference), criteria.IsUserDefined.Operator);
					return condition;
				}
				else if (criteria.IsUserDefined.Operator != PredicateOperator.BETWEEN &&
					criteria.IsUserDefined.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// Uses the same INTEGER parameter scheme as IsActive: the index equals the
					// current binding count, and one operand holding either an int array or a
					// single int is appended.
					condition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("isUserDef"), tableReference),
						criteria.IsUserDefined.Operator,
StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "CP53"));
					if (criteria.IsUserDefined.SetConstraintValues != null)
					{
						int[] ints = new int[criteria.IsUserDefined.SetConstraintValues.Count];
                        // The cast requires a List<bool>, and each element is converted in order
                        // so that the array mirrors the list.
                        List<bool> setConstraintValues = (List<bool>)criteria.IsUserDefined.SetConstraintValues;                        for (int i = 0; i < criteria.IsUserDefined.SetConstraintValues.Count; i++)
						{
							ints[i] = FluidComponentSeabedImpl.ConvertToInt32Internal(setConstraintValues[i]);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[])ints)));
					}
					else
					{
						// The single bool is converted with ConvertToInt32Internal and bound as
						// one int.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)FluidComponentSeabedImpl.ConvertToInt32Internal(criteria.IsUserDefined.SingletonConstraintValue))));
					}
					return condition;
				}
				// Reached only for BETWEEN and NOT_BETWEEN, and returns null.
				return condition;
			}
			#endregion
		}
	}
}
