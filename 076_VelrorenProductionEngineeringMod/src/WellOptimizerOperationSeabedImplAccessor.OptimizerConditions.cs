/*
 * Builds WHERE-clause conditions for six optimizer attributes stored on the Operation entity, one
 * method per attribute, for the query processor's attribute filtering. Each method reads the
 * attribute's operator from the criteria. IS_NULL and IS_NOT_NULL give a unary predicate with no
 * parameter. Any operator other than BETWEEN or NOT_BETWEEN gives a binary predicate against a
 * positional parameter, whose value is then appended to the shared parameterBindings list; BETWEEN
 * and NOT_BETWEEN give null. A caller passing the same list through several of these methods gets
 * parameters numbered in the order the methods are called.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// <b>WellOptimizerOperationSeabedImplAccessor</b> is the implementation accessor for IImplWellOptimizerOperation mapped to the Seabed data store.
	/// </summary>
	public partial class WellOptimizerOperationSeabedImplAccessor : ImplAccessor<IImplWellOptimizerOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		#region Query Processor

		internal partial class QueryProcessor : OperationSeabedImplAccessor.QueryProcessor
		{
			#region Attribute processors

			/// <summary>
			/// Returns a condition on the NetworkSolveOnly column, or null for BETWEEN and
			/// NOT_BETWEEN. When a parameter is used, exactly one entry is added to
			/// parameterBindings.
			/// </summary>
			protected IConditional GetNetworkSolveOnly(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;
				// The attribute lives on the Operation entity under TABLE_ALIAS, so the predicate
				// refers to that alias rather than a WellOptimizerOperation table.
				ISimpleTableReference currentTable = GetSimpleTableReference(TABLE_ALIAS, Model.GetEntity("Operation"));
				// Null checks compare the column with nothing, so this branch returns before any
				// parameter is created and leaves parameterBindings unchanged.
				if (criteria.NetworkSolveOnly.Operator == PredicateOperator.IS_NULL || criteria.NetworkSolveOnly.Operator == PredicateOperator.IS_NOT_NULL)
				{
					result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory
				.CreateAttributeOperand(currentTable.QueryEntity.GetAttribute("NetworkSolveOnly"), currentTable), criteria.NetworkSolveOnly.Operator);
					return result;
				}
				// The remaining operators, except the range pair, compare the column with one
				// bound value or one bound set.
				if (criteria.NetworkSolveOnly.Operator != PredicateOperator.BETWEEN && criteria.NetworkSolveOnly.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The parameter index is taken from parameterBindings.Count before the value
					// is added, so operand and binding share a position. For example, with two
					// bindings already present the operand gets index 2 and the value added below
					// lands at index 2.
					result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory
				.CreateAttributeOperand(currentTable.QueryEntity.GetAttribute("NetworkSolveOnly"), currentTable), criteria.NetworkSolveOnly.Operator, AbstractQueryProcessor.StarfishQueryFactory
				.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "int?"));
					// A non-null set takes precedence over the singleton value; the whole set is
					// bound as one array value under the single parameter index.
					if (criteria.NetworkSolveOnly.SetConstraintValues != null)
					{
						// The criteria hold bool values, but the parameter is declared INTEGER, so
						// each element is converted one by one into an int array of the same
						// length. An empty set yields an empty array.
						int[] targetArray = new int[criteria.NetworkSolveOnly.SetConstraintValues.Count];
						List<bool> sourceList = (List<bool>)(object)(criteria.NetworkSolveOnly.SetConstraintValues);
						for (int index = 0; index < criteria.NetworkSolveOnly.SetConstraintValues.Count; index++)
						{
							targetArray[index] = OperationSeabedImpl.ConvertToInt32Internal(sourceList[index]);
						}
						parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(targetArray)));
					}
					else
					{
						// The singleton bool passes through the same conversion so it matches the
						// INTEGER parameter type.
						parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory
				.CreateDataValue(OperationSeabedImpl.ConvertToInt32Internal(criteria.NetworkSolveOnly.SingletonConstraintValue))));
					}
					return result;
				}
				// Reached only for BETWEEN and NOT_BETWEEN, with result still null and no binding
				// added.
				return result;
			}

			/// <summary>
			/// Returns a condition on the ObjectiveFunction column, or null for BETWEEN and
			/// NOT_BETWEEN. It follows the same steps as the NetworkSolveOnly method but binds
			/// text.
			/// </summary>
			protected IConditional GetObjectiveFunction(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;
				ISimpleTableReference currentTable = GetSimpleTableReference(TABLE_ALIAS, Model.GetEntity("Operation"));
				if (criteria.ObjectiveFunction.Operator == PredicateOperator.IS_NULL || criteria.ObjectiveFunction.Operator == PredicateOperator.IS_NOT_NULL)
				{
					result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory
				.CreateAttributeOperand(currentTable.QueryEntity.GetAttribute("ObjectiveFunction"), currentTable), criteria.ObjectiveFunction.Operator);
					return result;
				}
				if (criteria.ObjectiveFunction.Operator != PredicateOperator.BETWEEN && criteria.ObjectiveFunction.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The parameter is declared NVARCHAR with CLR type string, because the enum
					// values are stored in their string form.
					result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory
				.CreateAttributeOperand(currentTable.QueryEntity.GetAttribute("ObjectiveFunction"), currentTable), criteria.ObjectiveFunction.Operator, AbstractQueryProcessor.StarfishQueryFactory
				.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "string"));
					if (criteria.ObjectiveFunction.SetConstraintValues != null)
					{
						string[] targetArray = new string[criteria.ObjectiveFunction.SetConstraintValues.Count];
						// The set is read as a list of OptimizerObjectiveFunction values and each
						// is mapped through WellOptimizerOperationSeabedImpl.ConvertToString into
						// a string array of equal length.
						List<OptimizerObjectiveFunction> sourceList = (List<OptimizerObjectiveFunction>)(object)(criteria.ObjectiveFunction.SetConstraintValues);
						for (int index = 0; index < criteria.ObjectiveFunction.SetConstraintValues.Count; index++)
						{
							targetArray[index] = WellOptimizerOperationSeabedImpl.ConvertToString(sourceList[index]);
						}
						parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(targetArray)));
					}
					else
					{
						// A single enum value uses the same string conversion, so set and
						// singleton comparisons see the same stored form.
						parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory
				.CreateDataValue(WellOptimizerOperationSeabedImpl.ConvertToString(criteria.ObjectiveFunction.SingletonConstraintValue))));
					}
					return result;
				}
				return result;
			}

			/// <summary>
			/// Returns a condition on the OptimizerMaxFunction column, or null for BETWEEN and
			/// NOT_BETWEEN. The value is already an integer, so no per-element conversion is done.
			/// </summary>
			protected IConditional GetOptimizerMaxFunction(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;
				ISimpleTableReference currentTable = GetSimpleTableReference(TABLE_ALIAS, Model.GetEntity("Operation"));
				if (criteria.OptimizerMaxFunction.Operator == PredicateOperator.IS_NULL || criteria.OptimizerMaxFunction.Operator == PredicateOperator.IS_NOT_NULL)
				{
					result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory
				.CreateAttributeOperand(currentTable.QueryEntity.GetAttribute("OptimizerMaxFunction"), currentTable), criteria.OptimizerMaxFunction.Operator);
					return result;
				}
				if (criteria.OptimizerMaxFunction.Operator != PredicateOperator.BETWEEN && criteria.OptimizerMaxFunction.Operator != PredicateOperator.NOT_BETWEEN)
				{
					result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory
				.CreateAttributeOperand(currentTable.QueryEntity.GetAttribute("OptimizerMaxFunction"), currentTable), criteria.OptimizerMaxFunction.Operator, AbstractQueryProcessor.StarfishQueryFactory
				.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "int?"));
					if (criteria.OptimizerMaxFunction.SetConstraintValues != null)
					{
						// The set is bound directly by casting it to int[], rather than being
						// copied element by element as the bool and enum attributes are.
						parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((int[])(object)(criteria.OptimizerMaxFunction.SetConstraintValues))));
					}
					else
					{
						// The singleton value is bound as it is, matching the int? parameter type.
						parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory
				.CreateDataValue(criteria.OptimizerMaxFunction.SingletonConstraintValue)));
					}
					return result;
				}
				return result;
			}

			/// <summary>
			/// Returns a condition on the OptimizerMaxIterations column, or null for BETWEEN and
			/// NOT_BETWEEN. It binds integers exactly as OptimizerMaxFunction does.
			/// </summary>
			protected IConditional GetOptimizerMaxIterations(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;
				ISimpleTableReference currentTable = GetSimpleTableReference(TABLE_ALIAS, Model.GetEntity("Operation"));
				if (criteria.OptimizerMaxIterations.Operator == PredicateOperator.IS_NULL || criteria.OptimizerMaxIterations.Operator == PredicateOperator.IS_NOT_NULL)
				{
					result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory
				.CreateAttributeOperand(currentTable.QueryEntity.GetAttribute("OptimizerMaxIterations"), currentTable), criteria.OptimizerMaxIterations.Operator);
					return result;
				}
				if (criteria.OptimizerMaxIterations.Operator != PredicateOperator.BETWEEN && criteria.OptimizerMaxIterations.Operator != PredicateOperator.NOT_BETWEEN)
				{
					result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory
				.CreateAttributeOperand(currentTable.QueryEntity.GetAttribute("OptimizerMaxIterations"), currentTable), criteria.OptimizerMaxIterations.Operator, AbstractQueryProcessor.StarfishQueryFactory
				.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "int?"));
					if (criteria.OptimizerMaxIterations.SetConstraintValues != null)
					{
						// The set is cast to int[] and bound whole under the parameter index
						// created just above.
						parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((int[])(object)(criteria.OptimizerMaxIterations.SetConstraintValues))));
					}
					else
					{
						parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory
				.CreateDataValue(criteria.OptimizerMaxIterations.SingletonConstraintValue)));
					}
					return result;
				}
				return result;
			}

			/// <summary>
			/// Returns a condition on the OptimizerMaxNoProgress column, or null for BETWEEN and
			/// NOT_BETWEEN. It uses the same integer binding path as the two methods before it.
			/// </summary>
			protected IConditional GetOptimizerMaxNoProgress(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;
				ISimpleTableReference currentTable = GetSimpleTableReference(TABLE_ALIAS, Model.GetEntity("Operation"));
				if (criteria.OptimizerMaxNoProgress.Operator == PredicateOperator.IS_NULL || criteria.OptimizerMaxNoProgress.Operator == PredicateOperator.IS_NOT_NULL)
				{
					result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory
				.CreateAttributeOperand(currentTable.QueryEntity.GetAttribute("OptimizerMaxNoProgress"), currentTable), criteria.OptimizerMaxNoProgress.Operator);
					return result;
				}
				if (criteria.OptimizerMaxNoProgress.Operator != PredicateOperator.BETWEEN && criteria.OptimizerMaxNoProgress.Operator != PredicateOperator.NOT_BETWEEN)
				{
					result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory
				.CreateAttributeOperand(currentTable.QueryEntity.GetAttribute("OptimizerMaxNoProgress"), currentTable), criteria.OptimizerMaxNoProgress.Operator, AbstractQueryProcessor.StarfishQueryFactory
				.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "int?"));
					if (criteria.OptimizerMaxNoProgress.SetConstraintValues != null)
					{
						// One array binding covers the whole set, so parameterBindings grows by
						// exactly one entry whatever the set's size.
						parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((int[])(object)(criteria.OptimizerMaxNoProgress.SetConstraintValues))));
					}
					else
					{
						parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory
				.CreateDataValue(criteria.OptimizerMaxNoProgress.SingletonConstraintValue)));
					}
					return result;
				}
				return result;
			}

			/// <summary>
			/// Returns a condition on the PCPSpeed column, or null for BETWEEN and NOT_BETWEEN. Its
			/// binding steps match NetworkSolveOnly: the parameter is declared INTEGER and values
			/// pass through ConvertToInt32Internal.
			/// </summary>
			protected IConditional GetPCPSpeed(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional result = null;
				ISimpleTableReference currentTable = GetSimpleTableReference(TABLE_ALIAS, Model.GetEntity("Operation"));
				if (criteria.PCPSpeed.Operator == PredicateOperator.IS_NULL || criteria.PCPSpeed.Operator == PredicateOperator.IS_NOT_NULL)
				{
					result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory
				.CreateAttributeOperand(currentTable.QueryEntity.GetAttribute("PCPSpeed"), currentTable), criteria.PCPSpeed.Operator);
					return result;
				}
				if (criteria.PCPSpeed.Operator != PredicateOperator.BETWEEN && criteria.PCPSpeed.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// As in the other methods, the operand's index must be read from
					// parameterBindings.Count before the value is added below. Reversing these
					// steps would shift every later parameter by one.
					result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory
				.CreateAttributeOperand(currentTable.QueryEntity.GetAttribute("PCPSpeed"), currentTable), criteria.PCPSpeed.Operator, AbstractQueryProcessor.StarfishQueryFactory
				.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "int?"));
					if (criteria.PCPSpeed.SetConstraintValues != null)
					{
						int[] targetArray = new int[criteria.PCPSpeed.SetConstraintValues.Count];
						// The set is read as a list of bool, and each element is converted into
						// the int array bound below.
						List<bool> sourceList = (List<bool>)(object)(criteria.PCPSpeed.SetConstraintValues);
						for (int index = 0; index < criteria.PCPSpeed.SetConstraintValues.Count; index++)
						{
							targetArray[index] = OperationSeabedImpl.ConvertToInt32Internal(sourceList[index]);
						}
						parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(targetArray)));
					}
					else
					{
						// The singleton value goes through the same int conversion before it is
						// bound.
						parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory
				.CreateDataValue(OperationSeabedImpl.ConvertToInt32Internal(criteria.PCPSpeed.SingletonConstraintValue))));
					}
					return result;
				}
				// Range operators fall through to here and return null without adding a binding.
				return result;
			}

			#endregion
		}
		#endregion
	}
}
