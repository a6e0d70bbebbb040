#region File Header
//-----------------------------------------------------
// @brief
//   Generated code for mapping ImplAccessor Classes w.r.t Seabed datastore.
//
//
// NOTE: This is a generated code. Any changes done to this file will be 
//       lost after regeneration.
//-----------------------------------------------------
#pragma warning disable 1591
#endregion
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	#region PipelineSim.Model.Store.StoreImpl.Seabed Region

    ///<summary>
    ///<b>WellOptimizerOperationSeabedImplAccessor</b> is the implementation accessor for IImplWellOptimizerOperation mapped to the
    ///Seabed data store.
    ///</summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated code.")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("PersonalPlugin.Rules", "File lines must be limited.", Justification = "Generated code.")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated code.")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("PersonalPlugin.Rules", "File lines must be limited.", Justification = "Generated code.")]
	public partial class WellOptimizerOperationSeabedImplAccessor : ImplAccessor<IImplWellOptimizerOperation>,IAbstractEntityImplAccessor<IImplOperation>,IAbstractEntityImplAccessor<IImplModelItem>
	{

		///<summary>
		///Inner class that inherits from QueryProcessor that is used to perform queries.
		///</summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated code.")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("PersonalPlugin.Rules", "File lines must be limited.", Justification = "Generated code.")]
		internal partial class QueryProcessor : OperationSeabedImplAccessor.QueryProcessor
		{

#pragma warning restore 1591
#region CriteriaHelper

			///<summary>
			///This method constructs IConditional object that encapsulates query logic for constraint on MaximumRestarts
			///and returns back to the caller.
			///</summary>
			protected IConditional GetMaximumRestarts(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Stays null unless one of the operator branches below assigns it, so BETWEEN and
				// NOT_BETWEEN leave this method with a null result.
				IConditional conditional = null;

				// Resolves the table reference under the alias "optimizedOps" for the
				// PipelineSim.WellOptimizerOperation entity; every constraint method here asks for
				// the same alias and entity, so the predicates they build name the same reference
				// when a caller combines them.
				ISimpleTableReference optimizedOps = this.GetSimpleTableReference("optimizedOps", this.Model.GetEntity("PipelineSim.WellOptimizerOperation"));

				// IS_NULL and IS_NOT_NULL test only the stored Rst value and take no operand, so
				// this branch adds nothing to parameterBindings.
				if (criteria.MaximumRestarts.Operator == PredicateOperator.IS_NULL || criteria.MaximumRestarts.Operator == PredicateOperator.IS_NOT_NULL)
				{
					// Builds a unary predicate from the Rst attribute and the null-test operator
					// and returns it at once, skipping the value binding below.
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(optimizedOps.QueryEntity.GetAttribute("Rst"), optimizedOps), criteria.MaximumRestarts.Operator);
					return conditional;
				}
				else if (criteria.MaximumRestarts.Operator != PredicateOperator.BETWEEN && criteria.MaximumRestarts.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The parameter operand takes parameterBindings.Count as its index before the
					// matching value is added below, so index and list position line up: with two
					// bindings already in the list, the operand gets index 2 and the value added
					// next lands at position 2. Swapping this call and the Add would shift the
					// index by one.
					conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(optimizedOps.QueryEntity.GetAttribute("Rst"), optimizedOps),
                                                                                        criteria.MaximumRestarts.Operator,
                                                                                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "@NumOfVarRestrPntOp"));
					// A non-null set of values takes precedence over the single value; either way
					// exactly one binding is added, matching the one parameter operand created
					// above.
					if (criteria.MaximumRestarts.SetConstraintValues != null)
					{
						// The cast requires SetConstraintValues to hold an int[] at run time; any
						// other array type throws InvalidCastException here.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[])criteria.MaximumRestarts.SetConstraintValues)));
					}
					else
					{
						// Only reached when SetConstraintValues is null, so the single value is
						// bound in its place.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MaximumRestarts.SingletonConstraintValue)));
					}
					return conditional;
				}

				// Reached only for BETWEEN and NOT_BETWEEN: returns null and leaves
				// parameterBindings unchanged, so the caller must handle a null conditional for
				// these two operators.
				return conditional;
			}


			///<summary>
			///This method constructs IConditional object that encapsulates query logic for constraint on MaximumTotalGasRate
			///and returns back to the caller.
			///</summary>
			protected IConditional GetMaximumTotalGasRate(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Follows the same three-way operator split as GetMaximumRestarts, applied to the
				// MaxTotalGasRate attribute with double values.
				IConditional conditional = null;

				ISimpleTableReference optimizedOps = this.GetSimpleTableReference("optimizedOps", this.Model.GetEntity("PipelineSim.WellOptimizerOperation"));

				// A null test on MaxTotalGasRate needs no bound value, so parameterBindings is
				// left as it is.
				if (criteria.MaximumTotalGasRate.Operator == PredicateOperator.IS_NULL || criteria.MaximumTotalGasRate.Operator == PredicateOperator.IS_NOT_NULL)
				{
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(optimizedOps.QueryEntity.GetAttribute("MaxTotalGasRate"), optimizedOps), criteria.MaximumTotalGasRate.Operator);
					return conditional;
				}
				else if (criteria.MaximumTotalGasRate.Operator != PredicateOperator.BETWEEN && criteria.MaximumTotalGasRate.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The operand is typed DOUBLE, unlike the INTEGER operands used for the
					// restart and iteration counts, and its index is the binding count read before
					// the Add below.
					conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(optimizedOps.QueryEntity.GetAttribute("MaxTotalGasRate"), optimizedOps),
                                                                                        criteria.MaximumTotalGasRate.Operator,
                                                                                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "@MTGR"));
					// The set branch wins whenever SetConstraintValues is non-null, even if a
					// single value is also present.
					if (criteria.MaximumTotalGasRate.SetConstraintValues != null)
					{
						// SetConstraintValues must be a double[] at run time for this cast to
						// succeed.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.MaximumTotalGasRate.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MaximumTotalGasRate.SingletonConstraintValue)));
					}
					return conditional;
				}

				// Null result for BETWEEN and NOT_BETWEEN, with no binding added.
				return conditional;
			}


			///<summary>
			///This method constructs IConditional object that encapsulates query logic for constraint on MaximumTotalGOR
			///and returns back to the caller.
			///</summary>
			protected IConditional GetMaximumTotalGOR(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Same pattern again, here on the MaxTotalGOR attribute with double values.
				IConditional conditional = null;

				ISimpleTableReference optimizedOps = this.GetSimpleTableReference("optimizedOps", this.Model.GetEntity("PipelineSim.WellOptimizerOperation"));

				// IS_NULL and IS_NOT_NULL on MaxTotalGOR return a predicate with no parameter.
				if (criteria.MaximumTotalGOR.Operator == PredicateOperator.IS_NULL || criteria.MaximumTotalGOR.Operator == PredicateOperator.IS_NOT_NULL)
				{
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(optimizedOps.QueryEntity.GetAttribute("MaxTotalGOR"), optimizedOps), criteria.MaximumTotalGOR.Operator);
					return conditional;
				}
				else if (criteria.MaximumTotalGOR.Operator != PredicateOperator.BETWEEN && criteria.MaximumTotalGOR.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The parameter operand name here is the same "@MTGR" passed in the gas-rate
					// and water-rate methods; the operand index, taken from
					// parameterBindings.Count, is what ties it to its value in the list.
					conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(optimizedOps.QueryEntity.GetAttribute("MaxTotalGOR"), optimizedOps),
                                                                                        criteria.MaximumTotalGOR.Operator,
                                                                                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "@MTGR"));
					if (criteria.MaximumTotalGOR.SetConstraintValues != null)
					{
						// Requires a double[] in SetConstraintValues; the value operand is
						// appended at the index the parameter operand was given.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.MaximumTotalGOR.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MaximumTotalGOR.SingletonConstraintValue)));
					}
					return conditional;
				}

				// BETWEEN and NOT_BETWEEN fall through to here and yield null.
				return conditional;
			}


			///<summary>
			///This method constructs IConditional object that encapsulates query logic for constraint on MaximumWaterRate
			///and returns back to the caller.
			///</summary>
			protected IConditional GetMaximumWaterRate(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Builds the constraint on the MaxWaterRate attribute in the same way as the other
				// double-valued limits in this class.
				IConditional conditional = null;

				ISimpleTableReference optimizedOps = this.GetSimpleTableReference("optimizedOps", this.Model.GetEntity("PipelineSim.WellOptimizerOperation"));

				// Null tests on MaxWaterRate bypass parameter creation entirely.
				if (criteria.MaximumWaterRate.Operator == PredicateOperator.IS_NULL || criteria.MaximumWaterRate.Operator == PredicateOperator.IS_NOT_NULL)
				{
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(optimizedOps.QueryEntity.GetAttribute("MaxWaterRate"), optimizedOps), criteria.MaximumWaterRate.Operator);
					return conditional;
				}
				else if (criteria.MaximumWaterRate.Operator != PredicateOperator.BETWEEN && criteria.MaximumWaterRate.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// Binary predicate of MaxWaterRate, the caller's operator and a DOUBLE
					// parameter whose index equals the current binding count.
					conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(optimizedOps.QueryEntity.GetAttribute("MaxWaterRate"), optimizedOps),
                                                                                        criteria.MaximumWaterRate.Operator,
                                                                                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "@MTGR"));
					if (criteria.MaximumWaterRate.SetConstraintValues != null)
					{
						// A non-null SetConstraintValues must hold a double[]; exactly one value
						// operand is appended.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.MaximumWaterRate.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MaximumWaterRate.SingletonConstraintValue)));
					}
					return conditional;
				}

				// No condition and no binding for the two range operators.
				return conditional;
			}


			///<summary>
			///This method constructs IConditional object that encapsulates query logic for constraint on MaxIterationsConstraint
			///and returns back to the caller.
			///</summary>
			protected IConditional GetMaxIterationsConstraint(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Same structure for the MaxIters attribute, bound as an integer like the restart
				// count.
				IConditional conditional = null;

				ISimpleTableReference optimizedOps = this.GetSimpleTableReference("optimizedOps", this.Model.GetEntity("PipelineSim.WellOptimizerOperation"));

				// Null tests on MaxIters need no value and add no binding.
				if (criteria.MaxIterationsConstraint.Operator == PredicateOperator.IS_NULL || criteria.MaxIterationsConstraint.Operator == PredicateOperator.IS_NOT_NULL)
				{
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(optimizedOps.QueryEntity.GetAttribute("MaxIters"), optimizedOps), criteria.MaxIterationsConstraint.Operator);
					return conditional;
				}
				else if (criteria.MaxIterationsConstraint.Operator != PredicateOperator.BETWEEN && criteria.MaxIterationsConstraint.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// INTEGER operand indexed by parameterBindings.Count, so repeated calls that
					// share one list give each constraint its own position: after
					// GetMaximumRestarts adds one binding to an empty list, this operand gets
					// index 1.
					conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(optimizedOps.QueryEntity.GetAttribute("MaxIters"), optimizedOps),
                                                                                        criteria.MaxIterationsConstraint.Operator,
                                                                                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "@NumOfVarRestrPntOp"));
					if (criteria.MaxIterationsConstraint.SetConstraintValues != null)
					{
						// SetConstraintValues must be an int[] here; the single value is used only
						// when it is null.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[])criteria.MaxIterationsConstraint.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MaxIterationsConstraint.SingletonConstraintValue)));
					}
					return conditional;
				}

				// Returns null for BETWEEN and NOT_BETWEEN.
				return conditional;
			}


			///<summary>
			///This method constructs IConditional object that encapsulates query logic for constraint on MaxIterationsPressure
			///and returns back to the caller.
			///</summary>
			protected IConditional GetMaxIterationsPressure(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Same structure for the MaxPressIters attribute with integer values.
				IConditional conditional = null;

				ISimpleTableReference optimizedOps = this.GetSimpleTableReference("optimizedOps", this.Model.GetEntity("PipelineSim.WellOptimizerOperation"));

				// A null test on MaxPressIters returns a predicate that uses no parameter.
				if (criteria.MaxIterationsPressure.Operator == PredicateOperator.IS_NULL || criteria.MaxIterationsPressure.Operator == PredicateOperator.IS_NOT_NULL)
				{
					conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(optimizedOps.QueryEntity.GetAttribute("MaxPressIters"), optimizedOps), criteria.MaxIterationsPressure.Operator);
					return conditional;
				}
				else if (criteria.MaxIterationsPressure.Operator != PredicateOperator.BETWEEN && criteria.MaxIterationsPressure.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// INTEGER parameter whose index is read from the binding count before the
					// value is appended below.
					conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(optimizedOps.QueryEntity.GetAttribute("MaxPressIters"), optimizedOps),
                                                                                        criteria.MaxIterationsPressure.Operator,
                                                                                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "@NumOfVarRestrPntOp"));
					if (criteria.MaxIterationsPressure.SetConstraintValues != null)
					{
						// The int[] cast applies when a set of values is supplied; otherwise the
						// single value is appended instead.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[])criteria.MaxIterationsPressure.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MaxIterationsPressure.SingletonConstraintValue)));
					}
					return conditional;
				}

				// The two range operators get a null conditional, and parameterBindings keeps its
				// count.
				return conditional;
			}

#endregion
#pragma warning disable 1591
		}

	}

    #endregion

}
