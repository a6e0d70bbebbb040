/*
 * Builds query conditions for a source's PQ curve reference, pressure, selected rate type and
 * temperature, as methods of the Seabed query processor. Each method reads one field of a
 * SourceAccessor.QueryCriteria, picks a predicate shape from that field's operator, and returns an
 * IConditional for the caller to combine with other conditions. When a predicate needs a value,
 * the method first creates a parameter operand whose index is the current count of
 * parameterBindings and then appends exactly one value operand, so each placeholder lines up with
 * its bound value. Every condition of one query must therefore share a single bindings list,
 * filled in the order the conditions are built.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// <b>SourceSeabedImplAccessor</b> is the implementation accessor for <see cref="IImplSource"/> mapped to the Seabed data store.
	/// </summary>
	public partial class SourceSeabedImplAccessor : ImplAccessor<IImplSource>,
	                                                IAbstractEntityImplAccessor<IImplEquipment>,
	                                                IAbstractEntityImplAccessor<IImplNamedItem>,
	                                                IAbstractEntityImplAccessor<IImplModelItem>
	{
		#region Inner Classes

		internal new partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// Turns the PQ curve criterion into a condition on the source table's PQ curve id
			/// column, returning null when the operator is none of IS_NULL, IS_NOT_NULL, EQUAL_TO,
			/// NOT_EQUAL_TO, IN or NOT_IN.
			/// </summary>
			protected IConditional GetPQCurve(SourceAccessor.QueryCriteria criteria, [NotNull] IList<IValueOperand> parameterBindings)
			{
				var entity = Model.GetEntity(ImplConstants.SourceSeabedData.TableName);
				var tableRef = GetSimpleTableReference(ImplConstants.SourceSeabedData.PQCurveId, entity);
				var model = Model;
				// Null tests take no parameter, so nothing is added to parameterBindings on these
				// two paths.
				if (criteria.PQCurve.Operator == PredicateOperator.IS_NULL)
				{
					IConditional isNullCondition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ImplConstants.SourceSeabedData.PQCurveId), tableRef), PredicateOperator.IS_NULL);
					return (isNullCondition);
				}
				if (criteria.PQCurve.Operator == PredicateOperator.IS_NOT_NULL)
				{
					IConditional isNotNullCondition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ImplConstants.SourceSeabedData.PQCurveId), tableRef), PredicateOperator.IS_NOT_NULL);
					return (isNotNullCondition);
				}
				// The placeholder index is taken from parameterBindings.Count before the value is
				// added; for example, with two bindings already present the operand gets index 2
				// and the id appended next lands at index 2.
				if (criteria.PQCurve.Operator == PredicateOperator.EQUAL_TO)
				{
					IConditional singleSingletonEquals = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ImplConstants.SourceSeabedData.PQCurveId), tableRef), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, Constants.TYPE_NUMERIC, 0 /* Constraint on ID field */));
					// The criterion holds a PQ curve object, not an id, so it is converted to its
					// Seabed implementation and the integer id is read from its root part, opened
					// with OnlyIfExists.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<PQCurveSeabedImpl>(criteria.PQCurve.SingletonConstraintValue).GetRootPart(EntityCreateOption.OnlyIfExists).GetInt(ImplConstants.PQCurveSeabedData.PQCurveId))));
					return (singleSingletonEquals);
				}
				// Same as the equality branch, with only the operator changed.
				if (criteria.PQCurve.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional singleSingletonNotEquals = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ImplConstants.SourceSeabedData.PQCurveId), tableRef), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, Constants.TYPE_NUMERIC, 0 /* Constraint on ID field */));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<PQCurveSeabedImpl>(criteria.PQCurve.SingletonConstraintValue).GetRootPart(EntityCreateOption.OnlyIfExists).GetInt(ImplConstants.PQCurveSeabedData.PQCurveId))));
					return (singleSingletonNotEquals);
				}
				// IN binds one parameter whatever the number of curves: an int array of ids when a
				// set is given, otherwise the single id.
				if (criteria.PQCurve.Operator == PredicateOperator.IN)
				{
					IConditional setSingletonIN = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ImplConstants.SourceSeabedData.PQCurveId), tableRef), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, Constants.TYPE_NUMERIC, 0 /* Constraint on ID field */));
					if (criteria.PQCurve.SetConstraintValues != null)
					{
						// The id array has the same length and order as SetConstraintValues; for
						// three curves it holds three ids in that order.
						int[] pressureSeabedIds = new int[criteria.PQCurve.SetConstraintValues.Count];
						for (int i = 0; i < criteria.PQCurve.SetConstraintValues.Count; i++)
						{
							pressureSeabedIds[i] = ToImpl<PQCurveSeabedImpl>(criteria.PQCurve.SetConstraintValues[i]).GetRootPart(EntityCreateOption.OnlyIfExists).GetInt(ImplConstants.PQCurveSeabedData.PQCurveId);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(pressureSeabedIds)));
					}
					else
					{
						// With no set supplied, the singleton value is used, so IN behaves like a
						// comparison against one id.
						int pressureSeabedId = ToImpl<PQCurveSeabedImpl>(criteria.PQCurve.SingletonConstraintValue).GetRootPart(EntityCreateOption.OnlyIfExists).GetInt(ImplConstants.PQCurveSeabedData.PQCurveId);
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(pressureSeabedId)));
					}
					return (setSingletonIN);
				}
				// Mirrors the IN branch, with NOT_IN as the operator and the same set-or-singleton
				// choice of bound value.
				if (criteria.PQCurve.Operator == PredicateOperator.NOT_IN)
				{
					IConditional setSingletonNOTIN = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(ImplConstants.SourceSeabedData.PQCurveId), tableRef), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, Constants.TYPE_NUMERIC, 0 /* Constraint on ID field */));
					if (criteria.PQCurve.SetConstraintValues != null)
					{
						int[] pressureSeabedId= new int[criteria.PQCurve.SetConstraintValues.Count];
						for (int i = 0; i < criteria.PQCurve.SetConstraintValues.Count; i++)
						{
							pressureSeabedId[i] = ToImpl<PQCurveSeabedImpl>(criteria.PQCurve.SetConstraintValues[i]).GetRootPart(EntityCreateOption.OnlyIfExists).GetInt(ImplConstants.PQCurveSeabedData.PQCurveId);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(pressureSeabedId)));
					}
					else
					{
						int pressureSeabedId = ToImpl<PQCurveSeabedImpl>(criteria.PQCurve.SingletonConstraintValue).GetRootPart(EntityCreateOption.OnlyIfExists).GetInt(ImplConstants.PQCurveSeabedData.PQCurveId);
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(pressureSeabedId)));
					}
					return (setSingletonNOTIN);
				}
				// Any other operator yields no condition and leaves parameterBindings untouched.
				return null;
			}

			/// <summary>
			/// Builds a condition on the pressure attribute, looked up on the entity carried by the
			/// same table reference used for the PQ curve id, and binds a double parameter for
			/// value operators.
			/// </summary>
			protected IConditional GetPressure(SourceAccessor.QueryCriteria criteria, [NotNull] IList<IValueOperand> parameterBindings)
			{
				IConditional generatedPredicate = null;
				var tableRef = GetSimpleTableReference(ImplConstants.SourceSeabedData.PQCurveId, Model.GetEntity(ImplConstants.SourceSeabedData.TableName));
				// The criterion's own operator is passed through, so one branch serves both null
				// tests without a binding.
				if (criteria.Pressure.Operator == PredicateOperator.IS_NULL || criteria.Pressure.Operator == PredicateOperator.IS_NOT_NULL)
				{
					generatedPredicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(ImpPQCurve.PressureField), tableRef), criteria.Pressure.Operator);
					return (generatedPredicate);
				}
				// Every operator other than the null tests and the two BETWEEN forms becomes a
				// binary predicate with one parameter.
				if (criteria.Pressure.Operator != PredicateOperator.BETWEEN && criteria.Pressure.Operator != PredicateOperator.NOT_BETWEEN)
				{
					generatedPredicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(ImpPQCurve.PressureField), tableRef), criteria.Pressure.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, Constants.TYPE_PRESSURE));
					// A set of values is bound as a single array parameter; otherwise the
					// singleton value is bound.
					if (criteria.Pressure.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.Pressure.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Pressure.SingletonConstraintValue)));
					}
					return (generatedPredicate);
				}

				// For BETWEEN and NOT_BETWEEN no predicate is built, null is returned and no
				// binding is added.
				return (generatedPredicate);
			}

			/// <summary>
			/// Builds a condition on the selected rate type attribute, binding rate types as
			/// NVARCHAR strings rather than as the enum values held in the criteria.
			/// </summary>
			protected IConditional GetSelectedRateType(SourceAccessor.QueryCriteria criteria, [NotNull] IList<IValueOperand> parameterBindings)
			{
				IConditional generatedPredicate = null;
				var tableRef = GetSimpleTableReference(ImplConstants.SourceSeabedData.PQCurveId, Model.GetEntity(ImplConstants.SourceSeabedData.TableName));
				// Null tests reuse the criterion's operator and need no parameter.
				if (criteria.SelectedRateType.Operator == PredicateOperator.IS_NULL || criteria.SelectedRateType.Operator == PredicateOperator.IS_NOT_NULL)
				{
					generatedPredicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(ImpPQCurve.SelectedRateTypeField), tableRef), criteria.SelectedRateType.Operator);
					return (generatedPredicate);
				}
				if (criteria.SelectedRateType.Operator != PredicateOperator.BETWEEN && criteria.SelectedRateType.Operator != PredicateOperator.NOT_BETWEEN)
				{
					generatedPredicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(ImpPQCurve.SelectedRateTypeField), tableRef), criteria.SelectedRateType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, Constants.TYPE_STRING));
					if (criteria.SelectedRateType.SetConstraintValues != null)
					{
						var flowRateTypes = new string[criteria.SelectedRateType.SetConstraintValues.Count];
						// The set is read as a List of FlowRateType and each entry is converted
						// with SourceSeabedImpl.ConvertToString, so the bound string array keeps
						// the list's order and length.
						var sourceSeabedData = (List<FlowRateType>)criteria.SelectedRateType.SetConstraintValues;
						for (var i = 0; i < criteria.SelectedRateType.SetConstraintValues.Count; i++)
						{
							flowRateTypes[i] = SourceSeabedImpl.ConvertToString(sourceSeabedData[i]);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(flowRateTypes)));
					}
					else
					{
						// A single rate type goes through the same conversion, keeping stored and
						// compared text in one form.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(SourceSeabedImpl.ConvertToString(criteria.SelectedRateType.SingletonConstraintValue))));
					}
					return (generatedPredicate);
				}

				// BETWEEN and NOT_BETWEEN produce null here as well, leaving the bindings
				// unchanged.
				return (generatedPredicate);
			}


			/// <summary>
			/// Builds a condition on the attribute named "TEMPERATURE" of the same table reference,
			/// following the same operator rules as the pressure condition.
			/// </summary>
			protected IConditional GetTemperature(SourceAccessor.QueryCriteria criteria, [NotNull] IList<IValueOperand> parameterBindings)
			{
				IConditional generatedPredicate = null;
				var tableRef = GetSimpleTableReference(ImplConstants.SourceSeabedData.PQCurveId, Model.GetEntity(ImplConstants.SourceSeabedData.TableName));
				// Null tests return at once, with no parameter bound.
				if (criteria.Temperature.Operator == PredicateOperator.IS_NULL || criteria.Temperature.Operator == PredicateOperator.IS_NOT_NULL)
				{
					generatedPredicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("TEMPERATURE"), tableRef), criteria.Temperature.Operator);
					return (generatedPredicate);
				}
				if (criteria.Temperature.Operator != PredicateOperator.BETWEEN && criteria.Temperature.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The parameter index is again the bindings count taken before the append
					// below, keeping placeholder and value aligned.
					generatedPredicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("TEMPERATURE"), tableRef), criteria.Temperature.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, Constants.TYPE_PRESSURE));
					// As with pressure, a set of values is bound as one array parameter, and
					// otherwise the singleton value is bound.
					if (criteria.Temperature.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.Temperature.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Temperature.SingletonConstraintValue)));
					}
					return (generatedPredicate);
				}

				// Reached only for BETWEEN and NOT_BETWEEN, and returns null.
				return (generatedPredicate);
			}

		}

		#endregion
	}
}
