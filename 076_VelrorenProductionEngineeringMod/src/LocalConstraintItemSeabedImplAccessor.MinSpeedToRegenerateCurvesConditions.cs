/*
 * Builds query conditions for four criteria of a local constraint item query: two double-valued
 * attributes, one attribute holding an integer read from a linked operation object, and one
 * boolean criterion bound as integers. Each method resolves a table reference and turns one
 * criterion's operator and values into an IConditional. All four share the caller's
 * parameterBindings list: a condition that needs a value first creates a parameter operand indexed
 * by the list's current count, then appends the matching value, so each index points at its own
 * value. Null checks add no binding, and operators a method does not handle yield null with the
 * list left untouched.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// <b>LocalConstraintItemSeabedImplAccessor</b> is the implementation accessor for <see cref="IImplLocalConstraintItem"/> mapped to the Seabed data store.
	/// </summary>
	public partial class LocalConstraintItemSeabedImplAccessor : ImplAccessor<IImplLocalConstraintItem>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		internal partial class QueryProcessor : NamedItemSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// Returns a predicate for the minimum speed criterion, appending at most one value to
			/// parameterBindings.
			/// </summary>
			protected IConditional GetMinSpeed(LocalConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional conditional = null;
				ISimpleTableReference simpleTableReference = GetSimpleTableReference("", Model.GetEntity(""));
				// IS_NULL and IS_NOT_NULL test the column alone, so the operator is passed through
				// and no parameter is created or bound.
				if (criteria.MinSpeed.Operator == PredicateOperator.IS_NULL || criteria.MinSpeed.Operator == PredicateOperator.IS_NOT_NULL)
				{
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(""), simpleTableReference), criteria.MinSpeed.Operator);
					return conditional;
				}
				// BETWEEN and NOT_BETWEEN fall through to the final return, so they produce null
				// and add nothing to parameterBindings.
				if (criteria.MinSpeed.Operator != PredicateOperator.BETWEEN && criteria.MinSpeed.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The parameter index is taken before the Add below. If two values are already
					// bound, this operand gets index 2 and the value appended next lands at
					// position 2.
					conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(""), simpleTableReference), criteria.MinSpeed.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, ""));
					// A set of values is cast to double[] and bound as a single array value at one
					// index; without a set, the singleton double is bound instead.
					if (criteria.MinSpeed.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])(object)criteria.MinSpeed.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MinSpeed.SingletonConstraintValue)));
					}
					return conditional;
				}
				// Reached only for BETWEEN or NOT_BETWEEN; conditional is still null here.
				return conditional;
			}

			/// <summary>
			/// Follows the same steps as GetMinSpeed for the minimum total gas rate, with the value
			/// typed as DOUBLE.
			/// </summary>
			protected IConditional GetMinTotalGasRate(LocalConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional conditional = null;
				ISimpleTableReference simpleTableReference = GetSimpleTableReference("", Model.GetEntity(""));
				if (criteria.MinTotalGasRate.Operator == PredicateOperator.IS_NULL || criteria.MinTotalGasRate.Operator == PredicateOperator.IS_NOT_NULL)
				{
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(""), simpleTableReference), criteria.MinTotalGasRate.Operator);
					return conditional;
				}
				if (criteria.MinTotalGasRate.Operator != PredicateOperator.BETWEEN && criteria.MinTotalGasRate.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// As in GetMinSpeed, the index equals the count before the value is appended,
					// which keeps the operand and its binding paired.
					conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(""), simpleTableReference), criteria.MinTotalGasRate.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, ""));
					if (criteria.MinTotalGasRate.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])(object)criteria.MinTotalGasRate.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MinTotalGasRate.SingletonConstraintValue)));
					}
					return conditional;
				}
				return conditional;
			}

			/// <summary>
			/// Builds a condition on the linked operation by comparing a stored integer. Each
			/// operation object is converted to that integer before it is bound. Handles six
			/// operators and returns null for any other.
			/// </summary>
			protected IConditional GetOperation(LocalConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// The attribute is read from the entity definition directly rather than through
				// simpleTableReference.QueryEntity as the other methods do.
				IEntityDefinition entity = Model.GetEntity("");
				ISimpleTableReference simpleTableReference = GetSimpleTableReference("", entity);
				_ = Model;
				// IS_NULL and IS_NOT_NULL need no value, so they return at once without touching
				// parameterBindings.
				if (criteria.Operation.Operator == PredicateOperator.IS_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(""), simpleTableReference), PredicateOperator.IS_NULL);
				}
				if (criteria.Operation.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(""), simpleTableReference), PredicateOperator.IS_NOT_NULL);
				}
				// EQUAL_TO binds one INTEGER parameter at the current binding count.
				if (criteria.Operation.Operator == PredicateOperator.EQUAL_TO)
				{
					IConditional conditional3 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(""), simpleTableReference), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "", 0));
					// The operation is converted to its Seabed implementation, and the integer
					// comes from its root part. CreateIfNotExists means a root part is created
					// when none exists, so building the query can alter the operation object.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)base.ToImpl<WellOptimizerOperationSeabedImpl>((IDomainObject)(object)criteria.Operation.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(""))));
					return conditional3;
				}
				// NOT_EQUAL_TO mirrors EQUAL_TO, changing only the operator.
				if (criteria.Operation.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional conditional4 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(""), simpleTableReference), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)base.ToImpl<WellOptimizerOperationSeabedImpl>((IDomainObject)(object)criteria.Operation.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(""))));
					return conditional4;
				}
				// IN accepts either a set of operations or a single one; both cases bind exactly
				// one value.
				if (criteria.Operation.Operator == PredicateOperator.IN)
				{
					IConditional conditional5 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(""), simpleTableReference), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "", 0));
					if (criteria.Operation.SetConstraintValues != null)
					{
						// The array is sized to the set. Three operations give an int[3] filled in
						// order and bound as one array value at the single parameter index.
						int[] array = new int[criteria.Operation.SetConstraintValues.Count];
						for (int i = 0; i < criteria.Operation.SetConstraintValues.Count; i++)
						{
							// Each element is cast to WellOptimizerOperation and resolved to its
							// integer the same way as the singleton case, including creating a
							// missing root part.
							array[i] = ((AbstractDOGObject)base.ToImpl<WellOptimizerOperationSeabedImpl>((IDomainObject)((IList<WellOptimizerOperation>)(object)criteria.Operation.SetConstraintValues)[i])).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt("");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(array)));
					}
					else
					{
						// Without a set, the singleton operation's integer is bound as a single
						// value even though the operator is IN.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)base.ToImpl<WellOptimizerOperationSeabedImpl>((IDomainObject)(object)criteria.Operation.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(""))));
					}
					return conditional5;
				}
				// NOT_IN repeats the IN logic, changing only the operator.
				if (criteria.Operation.Operator == PredicateOperator.NOT_IN)
				{
					IConditional conditional6 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(""), simpleTableReference), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "", 0));
					if (criteria.Operation.SetConstraintValues != null)
					{
						int[] array2 = new int[criteria.Operation.SetConstraintValues.Count];
						for (int i = 0; i < criteria.Operation.SetConstraintValues.Count; i++)
						{
							array2[i] = ((AbstractDOGObject)base.ToImpl<WellOptimizerOperationSeabedImpl>((IDomainObject)((IList<WellOptimizerOperation>)(object)criteria.Operation.SetConstraintValues)[i])).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt("");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(array2)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)base.ToImpl<WellOptimizerOperationSeabedImpl>((IDomainObject)(object)criteria.Operation.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt(""))));
					}
					return conditional6;
				}
				// Any other operator, such as BETWEEN, returns null and adds no binding.
				return null;
			}

			/// <summary>
			/// Returns a predicate for the regenerate-curves flag. Boolean values are converted
			/// with NamedItemSeabedImpl.ConvertToInt32Internal and bound as INTEGER.
			/// </summary>
			protected IConditional GetRegenerateCurves(LocalConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional conditional = null;
				ISimpleTableReference simpleTableReference = GetSimpleTableReference("", Model.GetEntity(""));
				// Null tests pass the operator through and need no binding.
				if (criteria.RegenerateCurves.Operator == PredicateOperator.IS_NULL || criteria.RegenerateCurves.Operator == PredicateOperator.IS_NOT_NULL)
				{
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(""), simpleTableReference), criteria.RegenerateCurves.Operator);
					return conditional;
				}
				if (criteria.RegenerateCurves.Operator != PredicateOperator.BETWEEN && criteria.RegenerateCurves.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The parameter is typed INTEGER rather than boolean, so every bound value
					// must first be converted to int.
					conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(""), simpleTableReference), criteria.RegenerateCurves.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, ""));
					if (criteria.RegenerateCurves.SetConstraintValues != null)
					{
						int[] array = new int[criteria.RegenerateCurves.SetConstraintValues.Count];
						// The set is cast to List<bool> so each element can be read as a bool for
						// conversion.
						List<bool> values = (List<bool>)(object)criteria.RegenerateCurves.SetConstraintValues;
						for (int i = 0; i < criteria.RegenerateCurves.SetConstraintValues.Count; i++)
						{
							// Each flag is converted individually, so the array keeps the same
							// order and length as the set.
							array[i] = NamedItemSeabedImpl.ConvertToInt32Internal(values[i]);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(array)));
					}
					else
					{
						// Without a set, only the singleton flag is converted and bound.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.RegenerateCurves.SingletonConstraintValue))));
					}
					return conditional;
				}
				// Reached only for BETWEEN or NOT_BETWEEN, which return null with no binding
				// added.
				return conditional;
			}
		}
	}
}
