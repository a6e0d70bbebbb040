/*
 * Builds query conditions for six criterion fields of a GLDesignOperationAccessor.QueryCriteria,
 * one method per field, inside the nested QueryProcessor. Each method asks for the entity
 * reference aliased "T1", picks the field's attribute from it, and returns a predicate whose shape
 * follows the criterion's operator. The caller's parameterBindings list is the state shared by all
 * six: a binary predicate takes its parameter index from the list's current Count and then appends
 * exactly one value, so index and value stay aligned only if nothing else changes the list in
 * between. Numeric fields are bound as DOUBLE values; enumeration fields are first converted to
 * strings and bound as NVARCHAR.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.CompilerServices;
	using Velroren.Production.Common.Diagnostics;
	using Velroren.Production.Engineering.Model.Infrastructure;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using Velroren.Production.Engineering.Model.StandardDomain;

	/// <summary>
	/// <b>GLDesignOperationSeabedImplAccessor</b> is the implementation accessor for IImplGLDesignOperation mapped to the Seabed data store.
	/// </summary>
	
	public partial class GLDesignOperationSeabedImplAccessor : ImplAccessor<IImplGLDesignOperation>, IAbstractEntityImplAccessor<IImplSingleBranchOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		
		internal new partial class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// Turns the TestRackTemperature criterion into a condition on the "T1" entity's
			/// attribute; null checks leave parameterBindings untouched, while binary operators
			/// append one double or double-array value to it.
			/// </summary>
			protected IConditional GetTestRackTemperature(GLDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Stays null unless one of the two operator branches below assigns it, and null is
				// what the caller receives for BETWEEN and NOT_BETWEEN.
				IConditional conditional_ = null;
				// Every method here asks for alias "T1" with the same entity lookup, so all the
				// conditions they build name that one alias.
				ISimpleTableReference tableReference_ = this.GetSimpleTableReference(@"T1", this.Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 55272)));

				// The leading false is only a neutral start for the OR chain; just IS_NULL and
				// IS_NOT_NULL enter this branch, and neither needs a comparison value.
				if (false
					|| (criteria.TestRackTemperature.Operator == PredicateOperator.IS_NULL)
					|| (criteria.TestRackTemperature.Operator == PredicateOperator.IS_NOT_NULL)
				)
				{
					
					//Operator is of type: NULLARY
					conditional_ = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference_.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 6019)), tableReference_), criteria.TestRackTemperature.Operator);
					// Returning here adds nothing to parameterBindings, so the index handed to the
					// next binary condition is unchanged.
					return conditional_;
				}
				else if (false
					|| (criteria.TestRackTemperature.Operator != PredicateOperator.BETWEEN)
					&& (criteria.TestRackTemperature.Operator != PredicateOperator.NOT_BETWEEN)
				)
				{
					
					//Operator is of type: BINARY
					conditional_ = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference_.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 6019)), tableReference_), criteria.TestRackTemperature.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, @"testRackTemperatureDimensionless"));
					// The branch was entered because && binds tighter than ||, which makes its
					// test mean the operator is neither BETWEEN nor NOT_BETWEEN. The operand above
					// took parameterBindings.Count as its index, so the value added next lands at
					// that position. For example, with 2 bindings already present the operand gets
					// index 2, and the value becomes element 2.
					if (criteria.TestRackTemperature.SetConstraintValues != null)
					{
						// The set form is cast directly to double[]; a set held in any other
						// collection type would throw InvalidCastException here.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.TestRackTemperature.SetConstraintValues)));
					}
					else
					{
						// Without a set, the single constant is bound instead; exactly one binding
						// is appended either way, which keeps the operand's index valid.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.TestRackTemperature.SingletonConstraintValue)));
					}
					
					return conditional_;
				}

				// Reached only for BETWEEN and NOT_BETWEEN, which leave conditional_ null and add
				// no binding.
				return conditional_;
			}
			
			/// <summary>
			/// Same pattern for TopUnloadingTempType, except the value is an enumeration: the
			/// operand is typed NVARCHAR under the name "parameterDummy", and values pass through
			/// GLDesignOperationSeabedImpl.ConvertToString before binding.
			/// </summary>
			protected IConditional GetTopUnloadingTempType(GLDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional conditional_ = null;
				ISimpleTableReference tableReference_ = this.GetSimpleTableReference(@"T1", this.Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 55272)));

				if (false
					|| (criteria.TopUnloadingTempType.Operator == PredicateOperator.IS_NULL)
					|| (criteria.TopUnloadingTempType.Operator == PredicateOperator.IS_NOT_NULL)
				)
				{
					
					//Operator is of type: NULLARY
					conditional_ = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference_.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 7105)), tableReference_), criteria.TopUnloadingTempType.Operator);
					return conditional_;
				}
				else if (false
					|| (criteria.TopUnloadingTempType.Operator != PredicateOperator.BETWEEN)
					&& (criteria.TopUnloadingTempType.Operator != PredicateOperator.NOT_BETWEEN)
				)
				{
					
					//Operator is of type: BINARY
					conditional_ = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference_.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 7105)), tableReference_), criteria.TopUnloadingTempType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"parameterDummy"));
					// A non-null set takes precedence over the singleton value, as in the numeric
					// methods.
					if (criteria.TopUnloadingTempType.SetConstraintValues != null)
					{
						// The set is expected as List<UnloadingTempType>; the string array is
						// sized to its Count so that each converted member fills one slot in list
						// order, e.g. a two-member list yields a two-element array.
						var dataValue__ = new String[((System.Collections.Generic.List<UnloadingTempType>)criteria.TopUnloadingTempType.SetConstraintValues).Count];

						var i = 0;
						// The list is cast again for iteration; i tracks the array slot because
						// foreach supplies no index.
						foreach (var value in (System.Collections.Generic.List<UnloadingTempType>)criteria.TopUnloadingTempType.SetConstraintValues)
						{
							dataValue__[i] = GLDesignOperationSeabedImpl.ConvertToString(value);
							i++;
						}

						// The whole array goes in as one binding, so a set constraint still uses
						// just one parameter index.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(dataValue__)));
					}
					else
					{
						// A single enumeration value is converted the same way, so set and
						// singleton constraints bind text produced by one conversion.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(GLDesignOperationSeabedImpl.ConvertToString(criteria.TopUnloadingTempType.SingletonConstraintValue))));
					}
					
					return conditional_;
				}

				// As in the numeric methods, BETWEEN and NOT_BETWEEN fall through to a null result
				// with no binding.
				return conditional_;
			}
			
			/// <summary>
			/// Repeats the TopUnloadingTempType logic for TopValveLocationType, with its own
			/// attribute and the set cast to List&lt;TopValveLocationType&gt;.
			/// </summary>
			protected IConditional GetTopValveLocationType(GLDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional conditional_ = null;
				ISimpleTableReference tableReference_ = this.GetSimpleTableReference(@"T1", this.Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 55272)));

				if (false
					|| (criteria.TopValveLocationType.Operator == PredicateOperator.IS_NULL)
					|| (criteria.TopValveLocationType.Operator == PredicateOperator.IS_NOT_NULL)
				)
				{
					
					//Operator is of type: NULLARY
					conditional_ = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference_.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 64584)), tableReference_), criteria.TopValveLocationType.Operator);
					return conditional_;
				}
				else if (false
					|| (criteria.TopValveLocationType.Operator != PredicateOperator.BETWEEN)
					&& (criteria.TopValveLocationType.Operator != PredicateOperator.NOT_BETWEEN)
				)
				{
					
					//Operator is of type: BINARY
					conditional_ = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference_.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 64584)), tableReference_), criteria.TopValveLocationType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"parameterDummy"));
					if (criteria.TopValveLocationType.SetConstraintValues != null)
					{
						// The cast must match the criterion's enumeration type; a list of another
						// element type would throw here.
						var dataValue__ = new String[((System.Collections.Generic.List<TopValveLocationType>)criteria.TopValveLocationType.SetConstraintValues).Count];

						var i = 0;
						foreach (var value in (System.Collections.Generic.List<TopValveLocationType>)criteria.TopValveLocationType.SetConstraintValues)
						{
							dataValue__[i] = GLDesignOperationSeabedImpl.ConvertToString(value);
							i++;
						}

						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(dataValue__)));
					}
					else
					{
						// One converted string is appended, consuming the single index taken by
						// the operand above.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(GLDesignOperationSeabedImpl.ConvertToString(criteria.TopValveLocationType.SingletonConstraintValue))));
					}
					
					return conditional_;
				}

				// Null for BETWEEN and NOT_BETWEEN, as in the other methods.
				return conditional_;
			}
			
			/// <summary>
			/// Numeric counterpart for TransferFactorpProd: bound as DOUBLE under the name
			/// "transferFactorpProdDimensionless", with the value passed through unconverted.
			/// </summary>
			protected IConditional GetTransferFactorpProd(GLDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional conditional_ = null;
				ISimpleTableReference tableReference_ = this.GetSimpleTableReference(@"T1", this.Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 55272)));

				if (false
					|| (criteria.TransferFactorpProd.Operator == PredicateOperator.IS_NULL)
					|| (criteria.TransferFactorpProd.Operator == PredicateOperator.IS_NOT_NULL)
				)
				{
					
					//Operator is of type: NULLARY
					conditional_ = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference_.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 23689)), tableReference_), criteria.TransferFactorpProd.Operator);
					return conditional_;
				}
				else if (false
					|| (criteria.TransferFactorpProd.Operator != PredicateOperator.BETWEEN)
					&& (criteria.TransferFactorpProd.Operator != PredicateOperator.NOT_BETWEEN)
				)
				{
					
					//Operator is of type: BINARY
					conditional_ = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference_.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 23689)), tableReference_), criteria.TransferFactorpProd.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, @"transferFactorpProdDimensionless"));
					if (criteria.TransferFactorpProd.SetConstraintValues != null)
					{
						// A set must arrive as double[] for this cast to succeed; the whole array
						// becomes one binding.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.TransferFactorpProd.SetConstraintValues)));
					}
					else
					{
						// The single double is bound as is.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.TransferFactorpProd.SingletonConstraintValue)));
					}
					
					return conditional_;
				}

				// BETWEEN and NOT_BETWEEN reach this line and yield null.
				return conditional_;
			}
			
			/// <summary>
			/// Same numeric pattern for TransferFactorpProdpInj, differing only in the attribute
			/// looked up and the parameter name "transferFactorpProdpInjDimensionless".
			/// </summary>
			protected IConditional GetTransferFactorpProdpInj(GLDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional conditional_ = null;
				ISimpleTableReference tableReference_ = this.GetSimpleTableReference(@"T1", this.Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 55272)));

				if (false
					|| (criteria.TransferFactorpProdpInj.Operator == PredicateOperator.IS_NULL)
					|| (criteria.TransferFactorpProdpInj.Operator == PredicateOperator.IS_NOT_NULL)
				)
				{
					
					//Operator is of type: NULLARY
					conditional_ = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference_.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 7484)), tableReference_), criteria.TransferFactorpProdpInj.Operator);
					return conditional_;
				}
				else if (false
					|| (criteria.TransferFactorpProdpInj.Operator != PredicateOperator.BETWEEN)
					&& (criteria.TransferFactorpProdpInj.Operator != PredicateOperator.NOT_BETWEEN)
				)
				{
					
					//Operator is of type: BINARY
					conditional_ = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference_.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 7484)), tableReference_), criteria.TransferFactorpProdpInj.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, @"transferFactorpProdpInjDimensionless"));
					if (criteria.TransferFactorpProdpInj.SetConstraintValues != null)
					{
						// Set constraints are cast to double[], as in the other numeric methods.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.TransferFactorpProdpInj.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.TransferFactorpProdpInj.SingletonConstraintValue)));
					}
					
					return conditional_;
				}

				// Null result for BETWEEN and NOT_BETWEEN.
				return conditional_;
			}
			
			/// <summary>
			/// Enumeration pattern for TransferFactorType: NVARCHAR operand, values converted with
			/// ConvertToString.
			/// </summary>
			protected IConditional GetTransferFactorType(GLDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional conditional_ = null;
				ISimpleTableReference tableReference_ = this.GetSimpleTableReference(@"T1", this.Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 55272)));

				if (false
					|| (criteria.TransferFactorType.Operator == PredicateOperator.IS_NULL)
					|| (criteria.TransferFactorType.Operator == PredicateOperator.IS_NOT_NULL)
				)
				{
					
					//Operator is of type: NULLARY
					conditional_ = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference_.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 26916)), tableReference_), criteria.TransferFactorType.Operator);
					return conditional_;
				}
				else if (false
					|| (criteria.TransferFactorType.Operator != PredicateOperator.BETWEEN)
					&& (criteria.TransferFactorType.Operator != PredicateOperator.NOT_BETWEEN)
				)
				{
					
					//Operator is of type: BINARY
					conditional_ = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference_.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 26916)), tableReference_), criteria.TransferFactorType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"parameterDummy"));
					if (criteria.TransferFactorType.SetConstraintValues != null)
					{
						// Expects List<TransferFactorType>; the array length equals the list
						// Count, so every member gets a slot.
						var dataValue__ = new String[((System.Collections.Generic.List<TransferFactorType>)criteria.TransferFactorType.SetConstraintValues).Count];

						var i = 0;
						foreach (var value in (System.Collections.Generic.List<TransferFactorType>)criteria.TransferFactorType.SetConstraintValues)
						{
							dataValue__[i] = GLDesignOperationSeabedImpl.ConvertToString(value);
							i++;
						}

						// One binding carries the full converted array.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(dataValue__)));
					}
					else
					{
						// The singleton value goes through the same string conversion as set
						// members.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(GLDesignOperationSeabedImpl.ConvertToString(criteria.TransferFactorType.SingletonConstraintValue))));
					}
					
					return conditional_;
				}

				// Final fall-through for BETWEEN and NOT_BETWEEN, returning null without touching
				// parameterBindings.
				return conditional_;
			}

		}
	}
}
