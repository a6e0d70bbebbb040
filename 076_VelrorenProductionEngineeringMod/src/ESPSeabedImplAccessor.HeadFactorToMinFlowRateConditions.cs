/*
 * Builds the query conditions that filter ESP rows on five columns: head factor, the
 * power-correction flag, manufacturer, maximum flow rate and minimum flow rate. Each method reads
 * one criterion from the ESP query criteria, resolves the ESP table reference and picks a
 * condition shape from the criterion's operator. IS_NULL and IS_NOT_NULL become a unary null test.
 * Most other operators become a binary comparison against a parameter placeholder. For that
 * comparison the method appends one value operand to the shared parameterBindings list, and the
 * list's count at that moment becomes the placeholder's index, so one query's builders must share
 * the list and keep their call order.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// <b>ESPSeabedImplAccessor</b> is the implementation accessor for IImplESP
	/// mapped to the Seabed data store.
	/// </summary>
	public partial class ESPSeabedImplAccessor 
		: ImplAccessor<IImplESP>,
			IAbstractEntityImplAccessor<IImplEquipment>,
			IAbstractEntityImplAccessor<IImplNamedItem>,
			IAbstractEntityImplAccessor<IImplModelItem>
	{
		#region nested types
		internal partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// Builds the head factor condition as a DOUBLE comparison, or as a null test when the
			/// operator asks for one.
			/// </summary>
			protected IConditional GetHeadFactor(ESPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional retValue = null;
				// The ESP table reference is resolved by its alias on every call, so each
				// condition built for the same query points at the same aliased table.
				ISimpleTableReference esps = GetSimpleTableReference(TABLE_ALIASES.ESP, base.Model.GetEntity(ENTITY_NAMES.ESP));
				// Null tests carry no operand, so this branch adds nothing to parameterBindings
				// and the next placeholder index stays unchanged.
				if (criteria.HeadFactor.Operator == PredicateOperator.IS_NULL || criteria.HeadFactor.Operator == PredicateOperator.IS_NOT_NULL)
				{
					retValue = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(esps.QueryEntity.GetAttribute(ATTRIBUTE_NAMES.HEADFACTOR), esps), criteria.HeadFactor.Operator);
					return retValue;
				}

				if (criteria.HeadFactor.Operator != PredicateOperator.BETWEEN && criteria.HeadFactor.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The placeholder index is taken from parameterBindings.Count before the Add
					// below. With two bindings already present, the operand gets index 2 and the
					// value added next lands at position 2. Swapping the two steps would shift the
					// index by one.
					retValue = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
						AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(esps.QueryEntity.GetAttribute(ATTRIBUTE_NAMES.HEADFACTOR), esps),
						criteria.HeadFactor.Operator,
						AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, TABLE_ALIASES.P1));
				
					// A non-null set is bound whole, as one array operand. The cast requires the
					// set to really be a double[]; any other collection type throws
					// InvalidCastException.
					if (criteria.HeadFactor.SetConstraintValues != null)
					{
							parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.HeadFactor.SetConstraintValues)));
					}
					else
					{
							// With no set, the single constraint value is bound instead, so
							// exactly one binding is added either way.
							parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.HeadFactor.SingletonConstraintValue)));
					}
					return retValue;
				}
				return retValue;
			}

			/// <summary>
			/// Builds the power-correction condition. The flag is compared through an INTEGER
			/// parameter, so every bool value is turned into an int before it is bound.
			/// </summary>
			protected IConditional GetIsPowerCorrectionCalculated(ESPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional retValue = null;
				ISimpleTableReference esps = GetSimpleTableReference(TABLE_ALIASES.ESP, base.Model.GetEntity(ENTITY_NAMES.ESP));
				if (criteria.IsPowerCorrectionCalculated.Operator == PredicateOperator.IS_NULL || criteria.IsPowerCorrectionCalculated.Operator == PredicateOperator.IS_NOT_NULL)
				{
					retValue = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(esps.QueryEntity.GetAttribute(ATTRIBUTE_NAMES.ISPOWERCORRECTIONCALCULATED), esps), criteria.IsPowerCorrectionCalculated.Operator);
					return retValue;
				}

				if (criteria.IsPowerCorrectionCalculated.Operator != PredicateOperator.BETWEEN && criteria.IsPowerCorrectionCalculated.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The parameter is typed INTEGER rather than boolean, which is why the values
					// bound below go through ConvertToInt32Internal.
					retValue = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
						AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(esps.QueryEntity.GetAttribute(ATTRIBUTE_NAMES.ISPOWERCORRECTIONCALCULATED), esps),
						criteria.IsPowerCorrectionCalculated.Operator,
						AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, TABLE_ALIASES.P9));
				
					if (criteria.IsPowerCorrectionCalculated.SetConstraintValues != null)
					{
						// The int array is sized from the set's Count, and the loop below fills it
						// in the same order as the set.
						int[] arrayIntValues = new int[criteria.IsPowerCorrectionCalculated.SetConstraintValues.Count];
						// This cast throws InvalidCastException unless the set's runtime type is
						// List<bool>.
						List<bool> boolValues = (List<bool>)criteria.IsPowerCorrectionCalculated.SetConstraintValues;
						for (int i = 0; i < criteria.IsPowerCorrectionCalculated.SetConstraintValues.Count; i++)
						{
							arrayIntValues[i] = NamedItemSeabedImpl.ConvertToInt32Internal(boolValues[i]);
						}
						parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((int[])arrayIntValues)));
					}
					else
					{
						// The single value goes through the same conversion, so set and singleton
						// criteria bind values of the same type.
						parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.IsPowerCorrectionCalculated.SingletonConstraintValue))));
					}
					return retValue;
				}
				return retValue;
			}

			/// <summary>
			/// Builds the manufacturer condition as an NVARCHAR comparison. It can ignore case by
			/// uppercasing both the column and the bound values.
			/// </summary>
			protected IConditional GetManufacturer(ESPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional retValue = null;
				ISimpleTableReference esps = GetSimpleTableReference(TABLE_ALIASES.ESP, base.Model.GetEntity(ENTITY_NAMES.ESP));
				if (criteria.Manufacturer.Operator == PredicateOperator.IS_NULL || criteria.Manufacturer.Operator == PredicateOperator.IS_NOT_NULL)
				{
					retValue = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(esps.QueryEntity.GetAttribute(ATTRIBUTE_NAMES.MANUFACTURER), esps), criteria.Manufacturer.Operator);
					return retValue;
				}

				if (criteria.Manufacturer.Operator != PredicateOperator.BETWEEN && criteria.Manufacturer.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// With case-insensitive matching, the column is wrapped in UPPER and the
					// values are uppercased too. Comparing "acme" with a stored "Acme" then
					// compares "ACME" with "ACME".
					if (criteria.Manufacturer.IsCaseInsensitive)
					{
						retValue = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
							AbstractQueryProcessor.StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(esps.QueryEntity.GetAttribute(ATTRIBUTE_NAMES.MANUFACTURER), esps)),
							criteria.Manufacturer.Operator,
							AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, TABLE_ALIASES.P3));
					
						if (criteria.Manufacturer.SetConstraintValues != null)
						{
							// The set is copied into a new array before uppercasing, so the
							// criterion's own collection keeps its original strings.
							string[] upperStrings = new string[criteria.Manufacturer.SetConstraintValues.Count];
							criteria.Manufacturer.SetConstraintValues.CopyTo(upperStrings, 0);
							for (int i = 0; i < upperStrings.Length; i++)
							{
								// string.ToUpper uses the current culture, and a null element in
								// the set throws NullReferenceException here.
								upperStrings[i] = upperStrings[i].ToUpper();
							}
							parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((string[])upperStrings)));
						}
						else
						{
							// A null singleton value throws NullReferenceException at ToUpper,
							// before anything is added to parameterBindings.
							parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((string)criteria.Manufacturer.SingletonConstraintValue.ToUpper())));
						}
					}
					else
					{
						// Case-sensitive path: the raw column is compared with the values exactly
						// as given.
						retValue = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
							AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(esps.QueryEntity.GetAttribute(ATTRIBUTE_NAMES.MANUFACTURER), esps),
							criteria.Manufacturer.Operator,
							AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, TABLE_ALIASES.P3));
					
						if (criteria.Manufacturer.SetConstraintValues != null)
						{
							// The set must be a string[] at runtime, or this cast throws
							// InvalidCastException.
							parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((string[])criteria.Manufacturer.SetConstraintValues)));
						}
						else
						{
							parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.Manufacturer.SingletonConstraintValue)));
						}
					}
					return retValue;
				}
				return retValue;
			}

			/// <summary>
			/// Builds the maximum flow rate condition. It follows the same pattern as head factor:
			/// a null test, or a DOUBLE comparison with one binding added.
			/// </summary>
			protected IConditional GetMaxFlowRate(ESPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional retValue = null;
				ISimpleTableReference esps = GetSimpleTableReference(TABLE_ALIASES.ESP, base.Model.GetEntity(ENTITY_NAMES.ESP));
				if (criteria.MaxFlowRate.Operator == PredicateOperator.IS_NULL || criteria.MaxFlowRate.Operator == PredicateOperator.IS_NOT_NULL)
				{
					retValue = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(esps.QueryEntity.GetAttribute(ATTRIBUTE_NAMES.MAXFLOWRATE), esps), criteria.MaxFlowRate.Operator);
					return retValue;
				}

				if (criteria.MaxFlowRate.Operator != PredicateOperator.BETWEEN && criteria.MaxFlowRate.Operator != PredicateOperator.NOT_BETWEEN)
				{
					retValue = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
						AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(esps.QueryEntity.GetAttribute(ATTRIBUTE_NAMES.MAXFLOWRATE), esps),
						criteria.MaxFlowRate.Operator,
						AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, TABLE_ALIASES.P1));
				
					// As with head factor, a set must be a double[] and is bound as one array
					// operand. Otherwise the single value is bound.
					if (criteria.MaxFlowRate.SetConstraintValues != null)
					{
							parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.MaxFlowRate.SetConstraintValues)));
					}
					else
					{
							parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.MaxFlowRate.SingletonConstraintValue)));
					}
					return retValue;
				}
				return retValue;
			}

			/// <summary>
			/// Builds the minimum flow rate condition, using the same DOUBLE pattern and
			/// placeholder indexing as maximum flow rate.
			/// </summary>
			protected IConditional GetMinFlowRate(ESPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional retValue = null;
				ISimpleTableReference esps = GetSimpleTableReference(TABLE_ALIASES.ESP, base.Model.GetEntity(ENTITY_NAMES.ESP));
				if (criteria.MinFlowRate.Operator == PredicateOperator.IS_NULL || criteria.MinFlowRate.Operator == PredicateOperator.IS_NOT_NULL)
				{
					retValue = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(esps.QueryEntity.GetAttribute(ATTRIBUTE_NAMES.MINFLOWRATE), esps), criteria.MinFlowRate.Operator);
					return retValue;
				}

				if (criteria.MinFlowRate.Operator != PredicateOperator.BETWEEN && criteria.MinFlowRate.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The placeholder index is read before the value is added below, so it matches
					// the new binding's position in parameterBindings.
					retValue = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
						AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(esps.QueryEntity.GetAttribute(ATTRIBUTE_NAMES.MINFLOWRATE), esps),
						criteria.MinFlowRate.Operator,
						AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, TABLE_ALIASES.P1));
				
					// A non-null set is bound as one double[] operand. Any other runtime type
					// throws InvalidCastException.
					if (criteria.MinFlowRate.SetConstraintValues != null)
					{
							parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.MinFlowRate.SetConstraintValues)));
					}
					else
					{
							// With no set, the single minimum flow rate value becomes the one
							// binding for this condition.
							parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.MinFlowRate.SingletonConstraintValue)));
					}
					return retValue;
				}
				return retValue;
			}
		}
		#endregion // nested types
    }
}
