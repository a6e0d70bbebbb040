/*
 * Turns individual fields of a source query's criteria into predicate conditions against one table
 * reference of the Seabed store, for the parent accessor's query methods to use. Each field method
 * resolves the same model entity and simple table reference, then branches on that field's
 * operator. IS_NULL and IS_NOT_NULL become a unary predicate with no parameter. The range
 * operators BETWEEN and NOT_BETWEEN yield null. Any other operator becomes a binary predicate on a
 * DOUBLE parameter whose value is appended to the shared parameterBindings list, and the
 * parameter's index is the list's count at that moment, so it always matches the position of the
 * value appended.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	#region Imports

	using System.Collections.Generic;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

	#endregion

	/// <summary>
	/// <b> SourceSeabedImplAccessor</b> is the implementation accessor for IImplSource mapped to the Seabed data store.
	/// </summary>
	public partial class SourceSeabedImplAccessor
	{
		/// <summary>
		/// QueryProcessor is a partial class of <b>Source</b> that implements all the query methods that the parent class invokes. Caveat Emptor - By no means is this part of the public API.
		/// </summary>
		internal new partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// Resolves the entity and table reference in the same way as the other methods, but
			/// builds no condition: it reads neither criteria nor parameterBindings and returns
			/// null.
			/// </summary>
			protected IConditional GetFluids(SourceAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Every method here passes this same entity key, so all conditions built in this
				// class refer to one entity.
				var entity = Model.GetEntity(
				"OTy8yrO2trrT6NXL0ej31fDR/Ov37/25/dnv5v/75PXm7/X+4fKx5em93uW9tdK2stC1sdq4trSyvdW91tSxvdO7voTj5uHo94T+KA/o1JnTwcOVwO3WjPfbvtrA3JrT");

				// Every method also pairs that entity with this same table-reference name, so
				// their predicates can be combined over one table.
				var tableReference = this.GetSimpleTableReference(
				"Bxkq9DQGGRoY2ubZVVRxPQV4AjXQ6RtHUdw+HCMd5ehEDDbpBhZk8SlboVgr9EC1xxOEyGMdugsM888W7uaOztuAA5yyQA==", entity);
				return null;
			}

			/// <summary>
			/// Builds the condition for criteria.GasFlowRate on its attribute key. The same
			/// three-way operator branch recurs in every method below; only the criteria field and
			/// the attribute key change.
			/// </summary>
			protected IConditional GetGasFlowRate(SourceAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Stays null unless one of the two branches below assigns it, which is how the
				// range operators end up returning null.
				IConditional condition = null;
				var tableReference = this.GetSimpleTableReference(
				"Bxkq9DQGGRoY2ubZVVRxPQV4AjXQ6RtHUdw+HCMd5ehEDDbpBhZk8SlboVgr9EC1xxOEyGMdugsM888W7uaOztuAA5yyQA==", this.Model.GetEntity(

				"OTy8yrO2trrT6NXL0ej31fDR/Ov37/25/dnv5v/75PXm7/X+4fKx5em93uW9tdK2stC1sdq4trSyvdW91tSxvdO7voTj5uHo94T+KA/o1JnTwcOVwO3WjPfbvtrA3JrT"));
				// Casting both sides to object makes these reference comparisons against the
				// shared PredicateOperator instances, bypassing any == overload the type may
				// define.
				if ((object)criteria.GasFlowRate.Operator == (object)PredicateOperator.IS_NULL || (object)criteria.GasFlowRate.Operator == (object)PredicateOperator.IS_NOT_NULL)
				{
					// A null test needs no operand value, so a unary predicate is built and
					// parameterBindings is left untouched.
					condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(
					"QvEq9h62rE9ERw2HOC8AnQ=="), tableReference), criteria.GasFlowRate.Operator);
					return condition;
				}
				// Every operator that is not a null test and not one of the two range forms is
				// handled as one comparison against one bound parameter.
				if ((object)criteria.GasFlowRate.Operator != (object)PredicateOperator.BETWEEN && (object)criteria.GasFlowRate.Operator != (object)PredicateOperator.NOT_BETWEEN)
				{
					// The parameter index is parameterBindings.Count, read before the value is
					// appended below. With two bindings already present, the operand gets index 2
					// and the value added next lands at position 2. Appending first would shift
					// the index by one and point the parameter at the wrong value.
					condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(
					"QvEq9h62rE9ERw2HOC8AnQ=="), tableReference), criteria.GasFlowRate.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, 
					QueryDataTypes.DOUBLE, 
					"lCBk3cTJyBvUviUl+j9c+A=="));

					// When set values are present they take precedence over the singleton and are
					// cast to double[], then bound as one array-valued operand, so a set-valued
					// operator uses a single parameter slot rather than one per element.
					if (criteria.GasFlowRate.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.GasFlowRate.SetConstraintValues)));
					}
					else
					{
						// Without set values the singleton is bound instead; either way this path
						// adds exactly one binding, matching the one parameter operand created
						// above.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GasFlowRate.SingletonConstraintValue)));
					}

					return condition;
				}

				// Reached only for BETWEEN and NOT_BETWEEN, returning the initial null with no
				// binding added.
				return condition;
			}

			/// <summary>
			/// Applies the same operator branches as GetGasFlowRate to criteria.GLR and its own
			/// attribute key; the table reference, parameter type and parameter name are unchanged.
			/// </summary>
			protected IConditional GetGLR(SourceAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional condition = null;
				var tableReference = this.GetSimpleTableReference(
				"Bxkq9DQGGRoY2ubZVVRxPQV4AjXQ6RtHUdw+HCMd5ehEDDbpBhZk8SlboVgr9EC1xxOEyGMdugsM888W7uaOztuAA5yyQA==", this.Model.GetEntity(

				"OTy8yrO2trrT6NXL0ej31fDR/Ov37/25/dnv5v/75PXm7/X+4fKx5em93uW9tdK2stC1sdq4trSyvdW91tSxvdO7voTj5uHo94T+KA/o1JnTwcOVwO3WjPfbvtrA3JrT"));
				// Null tests are checked first so they never reach the binary branch, which would
				// otherwise create a parameter and bind a value for them.
				if ((object)criteria.GLR.Operator == (object)PredicateOperator.IS_NULL || (object)criteria.GLR.Operator == (object)PredicateOperator.IS_NOT_NULL)
				{
					condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(
					"Af5j3yBXr8GuE6CRRSo4CQ=="), tableReference), criteria.GLR.Operator);
					return condition;
				}
				if ((object)criteria.GLR.Operator != (object)PredicateOperator.BETWEEN && (object)criteria.GLR.Operator != (object)PredicateOperator.NOT_BETWEEN)
				{
					condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(
					"Af5j3yBXr8GuE6CRRSo4CQ=="), tableReference), criteria.GLR.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, 
					QueryDataTypes.DOUBLE, 
					"lCBk3cTJyBvUviUl+j9c+A=="));

					// Only one of the set or singleton values is bound, keeping the list length in
					// step with the parameter indexes handed out.
					if (criteria.GLR.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.GLR.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GLR.SingletonConstraintValue)));
					}

					return condition;
				}

				// BETWEEN and NOT_BETWEEN end here with null.
				return condition;
			}

			/// <summary>
			/// Builds the condition for criteria.GOR on its attribute key, with the same operator
			/// branches as the methods above.
			/// </summary>
			protected IConditional GetGOR(SourceAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional condition = null;
				var tableReference = this.GetSimpleTableReference(
				"Bxkq9DQGGRoY2ubZVVRxPQV4AjXQ6RtHUdw+HCMd5ehEDDbpBhZk8SlboVgr9EC1xxOEyGMdugsM888W7uaOztuAA5yyQA==", this.Model.GetEntity(
				"OTy8yrO2trrT6NXL0ej31fDR/Ov37/25/dnv5v/75PXm7/X+4fKx5em93uW9tdK2stC1sdq4trSyvdW91tSxvdO7voTj5uHo94T+KA/o1JnTwcOVwO3WjPfbvtrA3JrT"));
				if ((object)criteria.GOR.Operator == (object)PredicateOperator.IS_NULL || (object)criteria.GOR.Operator == (object)PredicateOperator.IS_NOT_NULL)
				{
					condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(
					"lSexT3CoZIw9youxP117Tw=="), tableReference), criteria.GOR.Operator);
					return condition;
				}
				if ((object)criteria.GOR.Operator != (object)PredicateOperator.BETWEEN && (object)criteria.GOR.Operator != (object)PredicateOperator.NOT_BETWEEN)
				{
					// Example: an operator other than the four tested above, with singleton 500.0
					// and an empty bindings list, yields a binary predicate on parameter 0 and
					// leaves the list holding the single value 500.0.
					condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(
					"lSexT3CoZIw9youxP117Tw=="), tableReference), criteria.GOR.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, 
					QueryDataTypes.DOUBLE, 
					"lCBk3cTJyBvUviUl+j9c+A=="));

					// A non-null set is bound as one double[] value instead of the singleton.
					if (criteria.GOR.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.GOR.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GOR.SingletonConstraintValue)));
					}

					return condition;
				}

				return condition;
			}

			/// <summary>
			/// Builds the condition for criteria.GWR on its attribute key, with the same operator
			/// branches as the methods above.
			/// </summary>
			protected IConditional GetGWR(SourceAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional condition = null;
				var tableReference = this.GetSimpleTableReference(
				"Bxkq9DQGGRoY2ubZVVRxPQV4AjXQ6RtHUdw+HCMd5ehEDDbpBhZk8SlboVgr9EC1xxOEyGMdugsM888W7uaOztuAA5yyQA==", this.Model.GetEntity(

				"OTy8yrO2trrT6NXL0ej31fDR/Ov37/25/dnv5v/75PXm7/X+4fKx5em93uW9tdK2stC1sdq4trSyvdW91tSxvdO7voTj5uHo94T+KA/o1JnTwcOVwO3WjPfbvtrA3JrT"));
				// IS_NULL or IS_NOT_NULL produce a parameterless predicate and return immediately.
				if ((object)criteria.GWR.Operator == (object)PredicateOperator.IS_NULL || (object)criteria.GWR.Operator == (object)PredicateOperator.IS_NOT_NULL)
				{
					condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(
					"xO9FuKh2J6ifl0QLBfAdfw=="), tableReference), criteria.GWR.Operator);
					return condition;
				}
				if ((object)criteria.GWR.Operator != (object)PredicateOperator.BETWEEN && (object)criteria.GWR.Operator != (object)PredicateOperator.NOT_BETWEEN)
				{
					// Continuing the example: if GOR's condition already appended one value, this
					// call's parameter gets index 1 and its value becomes the second binding.
					condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(
					"xO9FuKh2J6ifl0QLBfAdfw=="), tableReference), criteria.GWR.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, 
					QueryDataTypes.DOUBLE, 
					"lCBk3cTJyBvUviUl+j9c+A=="));

					if (criteria.GWR.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.GWR.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GWR.SingletonConstraintValue)));
					}

					return condition;
				}

				return condition;
			}

			/// <summary>
			/// Builds the condition for criteria.LGR on its attribute key, with the same operator
			/// branches as the methods above.
			/// </summary>
			protected IConditional GetLGR(SourceAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional condition = null;
				var tableReference = this.GetSimpleTableReference(
				"Bxkq9DQGGRoY2ubZVVRxPQV4AjXQ6RtHUdw+HCMd5ehEDDbpBhZk8SlboVgr9EC1xxOEyGMdugsM888W7uaOztuAA5yyQA==", this.Model.GetEntity(

				"OTy8yrO2trrT6NXL0ej31fDR/Ov37/25/dnv5v/75PXm7/X+4fKx5em93uW9tdK2stC1sdq4trSyvdW91tSxvdO7voTj5uHo94T+KA/o1JnTwcOVwO3WjPfbvtrA3JrT"));
				if ((object)criteria.LGR.Operator == (object)PredicateOperator.IS_NULL || (object)criteria.LGR.Operator == (object)PredicateOperator.IS_NOT_NULL)
				{
					condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(
					"uFZwkPDQsmXa6fsxiRB3iA=="), tableReference), criteria.LGR.Operator);
					return condition;
				}
				if ((object)criteria.LGR.Operator != (object)PredicateOperator.BETWEEN && (object)criteria.LGR.Operator != (object)PredicateOperator.NOT_BETWEEN)
				{
					// The parameter name string is identical in every method, so when several of
					// these conditions share one bindings list, their parameters differ by index
					// alone.
					condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(
					"uFZwkPDQsmXa6fsxiRB3iA=="), tableReference), criteria.LGR.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, 
					QueryDataTypes.DOUBLE, 
					"lCBk3cTJyBvUviUl+j9c+A=="));

					if (criteria.LGR.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.LGR.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.LGR.SingletonConstraintValue)));
					}

					return condition;
				}

				// The range operators return null here without touching parameterBindings.
				return condition;
			}

			/// <summary>
			/// Builds the condition for criteria.LiquidFlowRate on its attribute key, with the same
			/// operator branches as the methods above.
			/// </summary>
			protected IConditional GetLiquidFlowRate(SourceAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional condition = null;
				var tableReference = this.GetSimpleTableReference(
				"Bxkq9DQGGRoY2ubZVVRxPQV4AjXQ6RtHUdw+HCMd5ehEDDbpBhZk8SlboVgr9EC1xxOEyGMdugsM888W7uaOztuAA5yyQA==", this.Model.GetEntity(
				"OTy8yrO2trrT6NXL0ej31fDR/Ov37/25/dnv5v/75PXm7/X+4fKx5em93uW9tdK2stC1sdq4trSyvdW91tSxvdO7voTj5uHo94T+KA/o1JnTwcOVwO3WjPfbvtrA3JrT"));
				if ((object)criteria.LiquidFlowRate.Operator == (object)PredicateOperator.IS_NULL || (object)criteria.LiquidFlowRate.Operator == (object)PredicateOperator.IS_NOT_NULL)
				{
					condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(
					"5iyKi4lvhTS+QrF9MvE7Zw=="), tableReference), criteria.LiquidFlowRate.Operator);
					return condition;
				}
				if ((object)criteria.LiquidFlowRate.Operator != (object)PredicateOperator.BETWEEN && (object)criteria.LiquidFlowRate.Operator != (object)PredicateOperator.NOT_BETWEEN)
				{
					// Each parameter is declared DOUBLE, and the values bound below are doubles or
					// double arrays, so the declared type and the bound value agree.
					condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(
					"5iyKi4lvhTS+QrF9MvE7Zw=="), tableReference), criteria.LiquidFlowRate.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, 
					QueryDataTypes.DOUBLE, 
					"lCBk3cTJyBvUviUl+j9c+A=="));

					// Set values take precedence over the singleton; exactly one value is
					// appended.
					if (criteria.LiquidFlowRate.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.LiquidFlowRate.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.LiquidFlowRate.SingletonConstraintValue)));
					}

					return condition;
				}

				return condition;
			}

			/// <summary>
			/// Builds the condition for criteria.MassFlowRate on its attribute key, with the same
			/// operator branches as the methods above.
			/// </summary>
			protected IConditional GetMassFlowRate(SourceAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional condition = null;
				var tableReference = this.GetSimpleTableReference(
				"Bxkq9DQGGRoY2ubZVVRxPQV4AjXQ6RtHUdw+HCMd5ehEDDbpBhZk8SlboVgr9EC1xxOEyGMdugsM888W7uaOztuAA5yyQA==", this.Model.GetEntity(
				"OTy8yrO2trrT6NXL0ej31fDR/Ov37/25/dnv5v/75PXm7/X+4fKx5em93uW9tdK2stC1sdq4trSyvdW91tSxvdO7voTj5uHo94T+KA/o1JnTwcOVwO3WjPfbvtrA3JrT"));
				// A null test on this attribute needs no bound value, so the list count is
				// unchanged after this return.
				if ((object)criteria.MassFlowRate.Operator == (object)PredicateOperator.IS_NULL || (object)criteria.MassFlowRate.Operator == (object)PredicateOperator.IS_NOT_NULL)
				{
					condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(
					"3WLBHv1XLFJl33nnuaabYQ=="), tableReference), criteria.MassFlowRate.Operator);
					return condition;
				}
				if ((object)criteria.MassFlowRate.Operator != (object)PredicateOperator.BETWEEN && (object)criteria.MassFlowRate.Operator != (object)PredicateOperator.NOT_BETWEEN)
				{
					// The index comes from the list count before the append below, so it stays
					// aligned with the value about to be added.
					condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(
					"3WLBHv1XLFJl33nnuaabYQ=="), tableReference), criteria.MassFlowRate.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, 
					QueryDataTypes.DOUBLE, 
					"lCBk3cTJyBvUviUl+j9c+A=="));

					// An array of set values is bound as one operand; otherwise the singleton is
					// bound.
					if (criteria.MassFlowRate.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.MassFlowRate.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MassFlowRate.SingletonConstraintValue)));
					}

					return condition;
				}

				// BETWEEN and NOT_BETWEEN reach here and return null with no binding added.
				return condition;
			}
		}
	}
}
