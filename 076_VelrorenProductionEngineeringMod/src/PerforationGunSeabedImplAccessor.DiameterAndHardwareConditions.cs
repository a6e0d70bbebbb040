/*
 * Builds query predicates that filter the perforation gun table on one attribute each, from that
 * attribute's criterion in PerforationGunAccessor.QueryCriteria. Each method resolves the table
 * reference and then branches on the operator. IS_NULL and IS_NOT_NULL become a unary predicate
 * with no bound value. BETWEEN and NOT_BETWEEN yield null. Any other operator becomes a binary
 * predicate whose parameter operand takes its index from the current count of parameterBindings,
 * with the matching value appended straight after, so each operand index equals the position of
 * its value in the list.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// <b>PerforationGunSeabedImplAccessor</b> is the implementation accessor for IImplPerforationGun mapped to the Seabed data store.
	/// </summary>
	public partial class PerforationGunSeabedImplAccessor : ImplAccessor<IImplPerforationGun>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		#region QueryProcessor
		internal partial class QueryProcessor: NamedItemSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// Filters on the integer CHARGENO column, binding values as INTEGER under
			/// ParameterNames.MIN_MAX; for example, with two bindings already present, the operand
			/// gets index 2 and the appended value lands at position 2.
			/// </summary>
			protected IConditional GetChargeNo(
				PerforationGunAccessor.QueryCriteria criteria,
				IList<IValueOperand> parameterBindings)
			{
				// Stays null on the BETWEEN and NOT_BETWEEN path, which is the only path that
				// returns it unchanged.
				IConditional predicate = null;
				// Every method in this class resolves the same PERFORATIONGUN table reference, so
				// all of their predicates address one table.
				ISimpleTableReference tableRef0 = GetSimpleTableReference(TableNames.PERFORATIONGUN, Model.GetEntity(EntityNames.PERFORATIONGUN));
				// A null test carries no value, so nothing is added to parameterBindings and its
				// count stays the same for the next operand.
				if ((criteria.ChargeNo.Operator == PredicateOperator.IS_NULL) || (criteria.ChargeNo.Operator == PredicateOperator.IS_NOT_NULL))
				{
					predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef0.QueryEntity.GetAttribute(AttributeNames.CHARGENO), tableRef0), criteria.ChargeNo.Operator);
					return predicate;
				}
				else if ((criteria.ChargeNo.Operator != PredicateOperator.BETWEEN) && (criteria.ChargeNo.Operator != PredicateOperator.NOT_BETWEEN))
				{
					// The index is read from parameterBindings.Count before the Add below; adding
					// first would shift the index one past its value.
					predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef0.QueryEntity.GetAttribute(AttributeNames.CHARGENO), tableRef0), criteria.ChargeNo.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, ParameterNames.MIN_MAX));
					// A set of values is bound as one array value, which needs SetConstraintValues
					// to really be an Int32[]; otherwise the cast throws InvalidCastException.
					if (criteria.ChargeNo.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Int32[]) criteria.ChargeNo.SetConstraintValues)));
					}
					else
					{
						// With no set, the single value is cast to Int32, so it must hold an Int32
						// to unbox.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Int32) criteria.ChargeNo.SingletonConstraintValue)));
					}
					return predicate;
				}
				else
				{
					// Neither a predicate nor a binding is produced here, so parameterBindings is
					// left exactly as it was passed in.
					return predicate;
				}
			}
			/// <summary>
			/// Returns the static ms_ConcreteSubtypeNames array itself rather than a copy, so every
			/// call hands out the same instance.
			/// </summary>
			protected override String[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
			}
			/// <summary>
			/// Same shape as GetChargeNo, applied to the DIAMETER column with DOUBLE parameters
			/// under ParameterNames.DIMENSIONLESS.
			/// </summary>
			protected IConditional GetDiameter(
				PerforationGunAccessor.QueryCriteria criteria,
				IList<IValueOperand> parameterBindings)
			{
				IConditional predicate = null;
				ISimpleTableReference tableRef0 = GetSimpleTableReference(TableNames.PERFORATIONGUN, Model.GetEntity(EntityNames.PERFORATIONGUN));
				if ((criteria.Diameter.Operator == PredicateOperator.IS_NULL) || (criteria.Diameter.Operator == PredicateOperator.IS_NOT_NULL))
				{
					predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef0.QueryEntity.GetAttribute(AttributeNames.DIAMETER), tableRef0), criteria.Diameter.Operator);
					return predicate;
				}
				else if ((criteria.Diameter.Operator != PredicateOperator.BETWEEN) && (criteria.Diameter.Operator != PredicateOperator.NOT_BETWEEN))
				{
					predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef0.QueryEntity.GetAttribute(AttributeNames.DIAMETER), tableRef0), criteria.Diameter.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, ParameterNames.DIMENSIONLESS));
					// A set must be a Double[] and is bound as a single array value taking one
					// slot in parameterBindings.
					if (criteria.Diameter.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[]) criteria.Diameter.SetConstraintValues)));
					}
					else
					{
						// A single value must unbox as Double; an Int32 stored here would fail the
						// cast.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double) criteria.Diameter.SingletonConstraintValue)));
					}
					return predicate;
				}
				else
				{
					return predicate;
				}
			}
			/// <summary>
			/// The criterion EntranceHoleDiameterZeroStandoff maps to the ENTRANCE_HOLE_DIAMETER
			/// attribute and binds DOUBLE values under ParameterNames.DIMENSIONLESS.
			/// </summary>
			protected IConditional GetEntranceHoleDiameterZeroStandoff(
				PerforationGunAccessor.QueryCriteria criteria,
				IList<IValueOperand> parameterBindings)
			{
				IConditional predicate = null;
				ISimpleTableReference tableRef0 = GetSimpleTableReference(TableNames.PERFORATIONGUN, Model.GetEntity(EntityNames.PERFORATIONGUN));
				if ((criteria.EntranceHoleDiameterZeroStandoff.Operator == PredicateOperator.IS_NULL) || (criteria.EntranceHoleDiameterZeroStandoff.Operator == PredicateOperator.IS_NOT_NULL))
				{
					predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef0.QueryEntity.GetAttribute(AttributeNames.ENTRANCE_HOLE_DIAMETER), tableRef0), criteria.EntranceHoleDiameterZeroStandoff.Operator);
					return predicate;
				}
				else if ((criteria.EntranceHoleDiameterZeroStandoff.Operator != PredicateOperator.BETWEEN) && (criteria.EntranceHoleDiameterZeroStandoff.Operator != PredicateOperator.NOT_BETWEEN))
				{
					predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef0.QueryEntity.GetAttribute(AttributeNames.ENTRANCE_HOLE_DIAMETER), tableRef0), criteria.EntranceHoleDiameterZeroStandoff.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, ParameterNames.DIMENSIONLESS));
					if (criteria.EntranceHoleDiameterZeroStandoff.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[]) criteria.EntranceHoleDiameterZeroStandoff.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double) criteria.EntranceHoleDiameterZeroStandoff.SingletonConstraintValue)));
					}
					return predicate;
				}
				else
				{
					return predicate;
				}
			}
			/// <summary>
			/// Hardware types are enum values in the criteria but are stored as text, so each value
			/// passes through PerforationGunSeabedImpl.ConvertToString and is bound as NVARCHAR.
			/// </summary>
			protected IConditional GetHardwareType(
				PerforationGunAccessor.QueryCriteria criteria,
				IList<IValueOperand> parameterBindings)
			{
				IConditional predicate = null;
				ISimpleTableReference tableRef0 = GetSimpleTableReference(TableNames.PERFORATIONGUN, Model.GetEntity(EntityNames.PERFORATIONGUN));
				if ((criteria.HardwareType.Operator == PredicateOperator.IS_NULL) || (criteria.HardwareType.Operator == PredicateOperator.IS_NOT_NULL))
				{
					predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef0.QueryEntity.GetAttribute(AttributeNames.HARDWARE_TYPE), tableRef0), criteria.HardwareType.Operator);
					return predicate;
				}
				else if ((criteria.HardwareType.Operator != PredicateOperator.BETWEEN) && (criteria.HardwareType.Operator != PredicateOperator.NOT_BETWEEN))
				{
					predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef0.QueryEntity.GetAttribute(AttributeNames.HARDWARE_TYPE), tableRef0), criteria.HardwareType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, ParameterNames.GUN_HARDWARE_TYPE));
					if (criteria.HardwareType.SetConstraintValues != null)
					{
						// The array is sized from the set's count, so an empty set binds an empty
						// string array and still uses one parameter slot.
						String[] tmpArray = new String[criteria.HardwareType.SetConstraintValues.Count];
						// The set must really be a List<GunHardwareType>; another collection type
						// makes this cast throw.
						List<GunHardwareType> criteriaList = (List<GunHardwareType>) criteria.HardwareType.SetConstraintValues;
						for (Int32 idx = 0; idx < criteria.HardwareType.SetConstraintValues.Count; idx++)
						{
							// Conversion keeps the order of the list, so a set of two types
							// becomes a two-element string array with the same order.
							tmpArray[idx] = PerforationGunSeabedImpl.ConvertToString(criteriaList[idx]);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(tmpArray)));
					}
					else
					{
						// The single value is cast to GunHardwareType before conversion, so it
						// must hold that enum type.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(PerforationGunSeabedImpl.ConvertToString((GunHardwareType) criteria.HardwareType.SingletonConstraintValue))));
					}
					return predicate;
				}
				else
				{
					return predicate;
				}
			}
			/// <summary>
			/// Same shape as the other methods, with an added case-insensitive mode for the
			/// LONGNAME text column.
			/// </summary>
			protected IConditional GetLongName(
				PerforationGunAccessor.QueryCriteria criteria,
				IList<IValueOperand> parameterBindings)
			{
				IConditional predicate = null;
				ISimpleTableReference tableRef0 = GetSimpleTableReference(TableNames.PERFORATIONGUN, Model.GetEntity(EntityNames.PERFORATIONGUN));
				if ((criteria.LongName.Operator == PredicateOperator.IS_NULL) || (criteria.LongName.Operator == PredicateOperator.IS_NOT_NULL))
				{
					predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef0.QueryEntity.GetAttribute(AttributeNames.LONGNAME), tableRef0), criteria.LongName.Operator);
					return predicate;
				}
				else if ((criteria.LongName.Operator != PredicateOperator.BETWEEN) && (criteria.LongName.Operator != PredicateOperator.NOT_BETWEEN))
				{
					if (criteria.LongName.IsCaseInsensitive)
					{
						// For case-insensitive matching the column is wrapped in UPPER, and the
						// bound values below are upper-cased too, so both sides are compared in
						// upper case.
						predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(tableRef0.QueryEntity.GetAttribute(AttributeNames.LONGNAME), tableRef0)), criteria.LongName.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, ParameterNames.GUN_HARDWARE_TYPE));
						if (criteria.LongName.SetConstraintValues != null)
						{
							String[] tmpArray = new String[criteria.LongName.SetConstraintValues.Count];
							// Copying into a new array lets the values be upper-cased without
							// changing the criteria's own set.
							criteria.LongName.SetConstraintValues.CopyTo(tmpArray, 0);
							for (int i = 0; i < tmpArray.Length; i++)
							{
								// The parameterless ToUpper follows the current culture, and a
								// null element would throw NullReferenceException here.
								tmpArray[i] = tmpArray[i].ToUpper();
							}
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(tmpArray)));
						}
						else
						{
							// The single value is upper-cased directly, so it must not be null on
							// this path.
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.LongName.SingletonConstraintValue.ToUpper())));
						}
					}
					else
					{
						// Case-sensitive mode compares the raw column against values bound as
						// given, with no upper-casing on either side.
						predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef0.QueryEntity.GetAttribute(AttributeNames.LONGNAME), tableRef0), criteria.LongName.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, ParameterNames.GUN_HARDWARE_TYPE));
						if (criteria.LongName.SetConstraintValues != null)
						{
							// Here the set must be a String[], unlike the case-insensitive path,
							// which copies from any collection with a matching CopyTo.
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((String[]) criteria.LongName.SetConstraintValues)));
						}
						else
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((String) criteria.LongName.SingletonConstraintValue)));
						}
					}
					return predicate;
				}
				else
				{
					return predicate;
				}
			}
			/// <summary>
			/// Applies the same pattern to MODIFIED_API_ENTRANCE_HOLE_DIAMETER, binding DOUBLE
			/// values under ParameterNames.DIMENSIONLESS.
			/// </summary>
			protected IConditional GetModifiedAPIEntranceHoleDiameter(
				PerforationGunAccessor.QueryCriteria criteria,
				IList<IValueOperand> parameterBindings)
			{
				IConditional predicate = null;
				ISimpleTableReference tableRef0 = GetSimpleTableReference(TableNames.PERFORATIONGUN, Model.GetEntity(EntityNames.PERFORATIONGUN));
				if ((criteria.ModifiedAPIEntranceHoleDiameter.Operator == PredicateOperator.IS_NULL) || (criteria.ModifiedAPIEntranceHoleDiameter.Operator == PredicateOperator.IS_NOT_NULL))
				{
					predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef0.QueryEntity.GetAttribute(AttributeNames.MODIFIED_API_ENTRANCE_HOLE_DIAMETER), tableRef0), criteria.ModifiedAPIEntranceHoleDiameter.Operator);
					return predicate;
				}
				else if ((criteria.ModifiedAPIEntranceHoleDiameter.Operator != PredicateOperator.BETWEEN) && (criteria.ModifiedAPIEntranceHoleDiameter.Operator != PredicateOperator.NOT_BETWEEN))
				{
					predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableRef0.QueryEntity.GetAttribute(AttributeNames.MODIFIED_API_ENTRANCE_HOLE_DIAMETER), tableRef0), criteria.ModifiedAPIEntranceHoleDiameter.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, ParameterNames.DIMENSIONLESS));
					// As in GetDiameter, a set is bound as one Double[] value and a single value
					// as one Double, each taking one slot.
					if (criteria.ModifiedAPIEntranceHoleDiameter.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[]) criteria.ModifiedAPIEntranceHoleDiameter.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double) criteria.ModifiedAPIEntranceHoleDiameter.SingletonConstraintValue)));
					}
					return predicate;
				}
				else
				{
					// BETWEEN and NOT_BETWEEN return null here as in the other methods, adding no
					// binding.
					return predicate;
				}
			}
		} 
		#endregion
	}
}
