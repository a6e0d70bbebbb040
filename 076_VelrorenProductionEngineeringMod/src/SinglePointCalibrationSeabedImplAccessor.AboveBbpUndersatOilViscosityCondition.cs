/*
 * Builds the query condition that filters CalibrationPoint rows on their
 * AboveBBPUndersatOilViscosity attribute, according to the operator held in the caller's criteria.
 * The null tests produce a predicate with no parameter. The equality and set operators produce a
 * parameter placeholder and append the matching value to the caller's shared parameterBindings
 * list, so each placeholder's position and its bound value line up. Constraint values arrive as
 * entities and are reduced to their integer CalibrationPointId through their root part before
 * binding. Any operator not handled here yields null and binds nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// <b>SinglePointCalibrationSeabedImplAccessor</b> is the implementation
	/// accessor for IImplSinglePointCalibration mapped to the Seabed data
	/// store.
	/// </summary>
	public partial class SinglePointCalibrationSeabedImplAccessor : ImplAccessor<IImplSinglePointCalibration>,
		IAbstractEntityImplAccessor<IImplBlackOilCalibration>,
		IAbstractEntityImplAccessor<IImplModelItem>
	{
		#region Query Processor
		/// <summary>
		/// QueryProcessor implements the query interpretation for this
		/// accessor.  The focus of the query processor implementation is
		/// to convert the criteria into a LINQ expression to make use of
		/// a caller-provided data context.
		/// </summary>
		internal partial class QueryProcessor : BlackOilCalibrationSeabedImplAccessor.QueryProcessor
		{
			protected IConditional GetAboveBBPUndersatOilViscosity(SinglePointCalibrationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// The entity definition and its table reference are resolved once up front, and
				// every branch below builds its attribute operand from this same pair.
				IEntityDefinition _entity = this.Model.GetEntity("CalibrationPoint");
				ISimpleTableReference _tableRef = GetSimpleTableReference("CalibrationPoint", _entity);
				IModel model = this.Model;
				// IS_NULL and IS_NOT_NULL compare the attribute alone, so these branches leave
				// parameterBindings untouched.
				if (criteria.AboveBBPUndersatOilViscosity.Operator == PredicateOperator.IS_NULL)
				{
					return StarfishQueryFactory.CreatePredicate((IOperand) StarfishQueryFactory.CreateAttributeOperand(_entity.GetAttribute("AboveBBPUndersatOilViscosity"), _tableRef), PredicateOperator.IS_NULL);
				}
				if (criteria.AboveBBPUndersatOilViscosity.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreatePredicate((IOperand) StarfishQueryFactory.CreateAttributeOperand(_entity.GetAttribute("AboveBBPUndersatOilViscosity"), _tableRef), PredicateOperator.IS_NOT_NULL);
				}
				if (criteria.AboveBBPUndersatOilViscosity.Operator == PredicateOperator.EQUAL_TO)
				{
					// The placeholder index is parameterBindings.Count read before the Add below,
					// so it points at the slot the value is about to fill. For example, with two
					// bindings already present, the placeholder gets index 2 and the ID is stored
					// at index 2. Swapping the order would shift the index by one.
					IConditional _predicate_2 = StarfishQueryFactory.CreateBinaryPredicate((IOperand) StarfishQueryFactory.CreateAttributeOperand(
                        _entity.GetAttribute("AboveBBPUndersatOilViscosity"), _tableRef), PredicateOperator.EQUAL_TO, (IOperand) StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "CalibrationPointId", 0));
					// The singleton constraint is converted to CalibrationPointSeabedImpl, and its
					// existing root part is asked for the integer CalibrationPointId. That
					// integer, not the entity, is what the INTEGER placeholder is bound to.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(
                            ToImpl<CalibrationPointSeabedImpl>(criteria.AboveBBPUndersatOilViscosity.SingletonConstraintValue).GetRootPart(EntityCreateOption.USE_EXISTING).GetInt("CalibrationPointId"))));

					return _predicate_2;
				}
				// Builds the same parameter as the equality branch, with the comparison reversed
				// to NOT_EQUAL_TO.
				if (criteria.AboveBBPUndersatOilViscosity.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional _predicate_3 = StarfishQueryFactory.CreateBinaryPredicate((IOperand) StarfishQueryFactory.CreateAttributeOperand(
                        _entity.GetAttribute("AboveBBPUndersatOilViscosity"), _tableRef), PredicateOperator.NOT_EQUAL_TO, (IOperand) StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "CalibrationPointId", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(
                            ToImpl<CalibrationPointSeabedImpl>(criteria.AboveBBPUndersatOilViscosity.SingletonConstraintValue).GetRootPart(EntityCreateOption.USE_EXISTING).GetInt("CalibrationPointId"))));

					return _predicate_3;
				}
				if (criteria.AboveBBPUndersatOilViscosity.Operator == PredicateOperator.IN)
				{
					// IN uses a single placeholder even for many values, because the whole set is
					// later bound as one value in one slot.
					IConditional _predicate_4 = StarfishQueryFactory.CreateBinaryPredicate((IOperand) StarfishQueryFactory.CreateAttributeOperand(_entity.GetAttribute("AboveBBPUndersatOilViscosity"), _tableRef), PredicateOperator.IN, (IOperand) StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "CalibrationPointId", 0));
					if (criteria.AboveBBPUndersatOilViscosity.SetConstraintValues != null)
					{
						// The array is sized to the set's count and filled in order. For example,
						// three calibration points give a three-element int array of their IDs,
						// added as one binding.
						int[] _valueList = new int[criteria.AboveBBPUndersatOilViscosity.SetConstraintValues.Count];
						for (int _loop = 0; _loop < criteria.AboveBBPUndersatOilViscosity.SetConstraintValues.Count; ++_loop)
						{
							_valueList[_loop] = ToImpl<CalibrationPointSeabedImpl>(criteria.AboveBBPUndersatOilViscosity.SetConstraintValues[_loop]).GetRootPart(EntityCreateOption.USE_EXISTING).GetInt("CalibrationPointId");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(_valueList)));
					}
					else
					{
						// With no set supplied, the singleton constraint is bound instead, so the
						// IN test runs against one ID.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								ToImpl<CalibrationPointSeabedImpl>(criteria.AboveBBPUndersatOilViscosity.SingletonConstraintValue).GetRootPart(EntityCreateOption.USE_EXISTING).GetInt("CalibrationPointId"))));
					}
					return _predicate_4;
				}
				if (criteria.AboveBBPUndersatOilViscosity.Operator == PredicateOperator.NOT_IN)
				{
					// Mirrors the IN branch with NOT_IN. It has the same single placeholder, the
					// same array-or-singleton binding, and the same index-before-Add ordering.
					IConditional _predicate_5 = StarfishQueryFactory.CreateBinaryPredicate((IOperand) StarfishQueryFactory.CreateAttributeOperand(_entity.GetAttribute("AboveBBPUndersatOilViscosity"), _tableRef), PredicateOperator.NOT_IN, (IOperand) StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "CalibrationPointId", 0));
					if (criteria.AboveBBPUndersatOilViscosity.SetConstraintValues != null)
					{
						int[] _valueList = new int[criteria.AboveBBPUndersatOilViscosity.SetConstraintValues.Count];
						for (int _loop = 0; _loop < criteria.AboveBBPUndersatOilViscosity.SetConstraintValues.Count; ++_loop)
						{
							_valueList[_loop] = ToImpl<CalibrationPointSeabedImpl>(criteria.AboveBBPUndersatOilViscosity.SetConstraintValues[_loop]).GetRootPart(EntityCreateOption.USE_EXISTING).GetInt("CalibrationPointId");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(_valueList)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
							ToImpl<CalibrationPointSeabedImpl>(criteria.AboveBBPUndersatOilViscosity.SingletonConstraintValue).GetRootPart(EntityCreateOption.USE_EXISTING).GetInt("CalibrationPointId"))));
					}
					return _predicate_5;
				}

				// An operator outside the six handled above returns null and adds no binding,
				// leaving parameterBindings as it was passed in.
				return null;
			}
		}
		#endregion
	}
}
