#pragma warning disable 1591

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System;
	using System.CodeDom.Compiler;
	using System.Collections;
	using System.Collections.Generic;

	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using Velroren.Production.Engineering.Model.StandardDomain;

	/// <summary>
	/// An implementation for the <see ref="Velroren.Production.Engineering.Model.StandardDomain.IImplWellOptimizerOperation"/> entity accessor interface for the Seabed data store.
	/// </summary>
	public partial class WellOptimizerOperationSeabedImplAccessor
		: ImplAccessor<IImplWellOptimizerOperation>
		, IAbstractEntityImplAccessor<IImplOperation>
		, IAbstractEntityImplAccessor<IImplModelItem>
	{
		#region Query Processor

		/// <summary>
		/// Seabed implementation of the query processor class for the <see ref="Velroren.Production.Engineering.Model.StandardDomain.IImplWellOptimizerOperation"/> entity accessor interface.
		/// </summary>
		new internal partial class QueryProcessor
			: OperationSeabedImplAccessor.QueryProcessor
		{

			#region Attribute Query Evaluators

			/// <summary>
			/// Method to define and set the conditions for the Gas Lift Rate ("GasliftRate") attribute query when present.
			/// </summary>
			/// <param name="criteria">The entity accessor query criteria class containing the attribute query conditions.</param>
			/// <param name="parameterBindings">List of value operands for the query parameters.</param>
			/// <returns>Query conditional if the "GasliftRate" attribute query is specified, otherwise null.</returns>
			///
			protected IConditional GetGasliftRate(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional andCondition = null;

				ISimpleTableReference tableReference = GetSimpleTableReference(OperationSeabedImpl.TableName, Model.GetEntity(ImplOperationHelper.ImplOperation));

				// NULL/NOT NULL predicates
				if (criteria.GasliftRate.Operator == PredicateOperator.IS_NULL || criteria.GasliftRate.Operator == PredicateOperator.IS_NOT_NULL)
				{
					andCondition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(OperationSeabedImpl.GasliftRateAttributeName), tableReference), criteria.GasliftRate.Operator);
					return andCondition;
				}

				// Set or Range predicates
				if (!(criteria.GasliftRate.Operator == PredicateOperator.BETWEEN) && !(criteria.GasliftRate.Operator == PredicateOperator.NOT_BETWEEN))
				{
					andCondition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(OperationSeabedImpl.GasliftRateAttributeName), tableReference)
																		, criteria.GasliftRate.Operator
																		, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, OperationSeabedImpl.GasliftRateAttributeName)
																		);
					if (criteria.GasliftRate.SetConstraintValues != null)
					{
						var setValues = new int[criteria.GasliftRate.SetConstraintValues.Count];
						var ivalues = (List<bool>)(object)criteria.GasliftRate.SetConstraintValues;
						for (int i = 0; i < criteria.GasliftRate.SetConstraintValues.Count; i++)
						{
							setValues[i] = OperationSeabedImpl.ConvertToInt32Internal(ivalues[i]);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(OperationSeabedImpl.ConvertToInt32Internal(criteria.GasliftRate.SingletonConstraintValue))));
					}
					return andCondition;
				}
				return andCondition;
			}
			/// <summary>
			/// Method to define and set the conditions for the Generate Curves Type ("GenerateCurvesType") attribute query when present.
			/// </summary>
			/// <param name="criteria">The entity accessor query criteria class containing the attribute query conditions.</param>
			/// <param name="parameterBindings">List of value operands for the query parameters.</param>
			/// <returns>Query conditional if the "GenerateCurvesType" attribute query is specified, otherwise null.</returns>
			///

			protected IConditional GetGenerateCurvesType(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional andCondition = null;

				ISimpleTableReference tableReference = GetSimpleTableReference(OperationSeabedImpl.TableName, Model.GetEntity(ImplOperationHelper.ImplOperation));

				// NULL/NOT NULL predicates
				if (criteria.GenerateCurvesType.Operator == PredicateOperator.IS_NULL || criteria.GenerateCurvesType.Operator == PredicateOperator.IS_NOT_NULL)
				{
					andCondition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(WellOptimizerOperationSeabedImpl.GenerateCurvesTypeAttributeName), tableReference), criteria.GenerateCurvesType.Operator);
					return andCondition;
				}

				// Set or Range predicates
				if (!(criteria.GenerateCurvesType.Operator == PredicateOperator.BETWEEN) && !(criteria.GenerateCurvesType.Operator == PredicateOperator.NOT_BETWEEN))
				{
					andCondition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(WellOptimizerOperationSeabedImpl.GenerateCurvesTypeAttributeName), tableReference)
																		, criteria.GenerateCurvesType.Operator
																		, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, WellOptimizerOperationSeabedImpl.GenerateCurvesTypeAttributeName)
																		);
					if (criteria.GenerateCurvesType.SetConstraintValues != null)
					{
						var setValues = new string[criteria.GenerateCurvesType.SetConstraintValues.Count];
						var ivalues = (List<OptimizerGenerateCurvesTypes>)(object)criteria.GenerateCurvesType.SetConstraintValues;
						for (int i = 0; i < criteria.GenerateCurvesType.SetConstraintValues.Count; i++)
						{
							setValues[i] = WellOptimizerOperationSeabedImpl.ConvertToString(ivalues[i]);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(WellOptimizerOperationSeabedImpl.ConvertToString(criteria.GenerateCurvesType.SingletonConstraintValue))));
					}
					return andCondition;
				}
				return andCondition;
			}
			/// <summary>
			/// Method to define the group entities attribute query.
			/// </summary>
			/// <param name="criteria">The entity accessor query criteria class containing the attribute query conditions.</param>
			/// <param name="parameterBindings">List of value operands for the query parameters.</param>
			/// <returns>Always null.</returns>
			///

			protected IConditional GetGroupEntities(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition entity = Model.GetEntity(ImplOperationHelper.ImplOperation);

				ISimpleTableReference tableReference = GetSimpleTableReference(OperationSeabedImpl.TableName, entity);

				IModel standardDomain = Model;

				return null;
			}

			/// <summary>
			/// Method to define and set the conditions for the Ignore Global Constrain ("IgnoreGlobalConstrains") attribute query when present.
			/// </summary>
			/// <param name="criteria">The entity accessor query criteria class containing the attribute query conditions.</param>
			/// <param name="parameterBindings">List of value operands for the query parameters.</param>
			/// <returns>Query conditional if the "IgnoreGlobalConstrains" attribute query is specified, otherwise null.</returns>
			///
			protected IConditional GetIgnoreGlobalConstrains(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional andCondition = null;

				ISimpleTableReference tableReference = GetSimpleTableReference(OperationSeabedImpl.TableName, Model.GetEntity(ImplOperationHelper.ImplOperation));

				// NULL/NOT NULL predicates
				if (criteria.IgnoreGlobalConstrains.Operator == PredicateOperator.IS_NULL || criteria.IgnoreGlobalConstrains.Operator == PredicateOperator.IS_NOT_NULL)
				{
					andCondition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(OperationSeabedImpl.IgnoreGlobalConstrainsAttributeName), tableReference), criteria.IgnoreGlobalConstrains.Operator);
					return andCondition;
				}

				// Set or Range predicates
				if (!(criteria.IgnoreGlobalConstrains.Operator == PredicateOperator.BETWEEN) && !(criteria.IgnoreGlobalConstrains.Operator == PredicateOperator.NOT_BETWEEN))
				{
					andCondition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(OperationSeabedImpl.IgnoreGlobalConstrainsAttributeName), tableReference)
																		, criteria.IgnoreGlobalConstrains.Operator
																		, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, OperationSeabedImpl.IgnoreGlobalConstrainsAttributeName)
																		);
					if (criteria.IgnoreGlobalConstrains.SetConstraintValues != null)
					{
						var setValues = new int[criteria.IgnoreGlobalConstrains.SetConstraintValues.Count];
						var ivalues = (List<bool>)(object)criteria.IgnoreGlobalConstrains.SetConstraintValues;
						for (int i = 0; i < criteria.IgnoreGlobalConstrains.SetConstraintValues.Count; i++)
						{
							setValues[i] = OperationSeabedImpl.ConvertToInt32Internal(ivalues[i]);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(OperationSeabedImpl.ConvertToInt32Internal(criteria.IgnoreGlobalConstrains.SingletonConstraintValue))));
					}
					return andCondition;
				}
				return andCondition;
			}
			/// <summary>
			/// Method to define and set the conditions for the Ignore Local Constrains ("IgnoreLocalConstrains") attribute query when present.
			/// </summary>
			/// <param name="criteria">The entity accessor query criteria class containing the attribute query conditions.</param>
			/// <param name="parameterBindings">List of value operands for the query parameters.</param>
			/// <returns>Query conditional if the "IgnoreLocalConstrains" attribute query is specified, otherwise null.</returns>
			///
			protected IConditional GetIgnoreLocalConstrains(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional andCondition = null;

				ISimpleTableReference tableReference = GetSimpleTableReference(OperationSeabedImpl.TableName, Model.GetEntity(ImplOperationHelper.ImplOperation));

				// NULL/NOT NULL predicates
				if (criteria.IgnoreLocalConstrains.Operator == PredicateOperator.IS_NULL || criteria.IgnoreLocalConstrains.Operator == PredicateOperator.IS_NOT_NULL)
				{
					andCondition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(OperationSeabedImpl.IgnoreLocalConstrainsAttributeName), tableReference), criteria.IgnoreLocalConstrains.Operator);
					return andCondition;
				}

				// Set or Range predicates
				if (!(criteria.IgnoreLocalConstrains.Operator == PredicateOperator.BETWEEN) && !(criteria.IgnoreLocalConstrains.Operator == PredicateOperator.NOT_BETWEEN))
				{
					andCondition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(OperationSeabedImpl.IgnoreLocalConstrainsAttributeName), tableReference)
																		, criteria.IgnoreLocalConstrains.Operator
																		, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, OperationSeabedImpl.IgnoreLocalConstrainsAttributeName)
																		);
					if (criteria.IgnoreLocalConstrains.SetConstraintValues != null)
					{
						var setValues = new int[criteria.IgnoreLocalConstrains.SetConstraintValues.Count];
						var ivalues = (List<bool>)(object)criteria.IgnoreLocalConstrains.SetConstraintValues;
						for (int i = 0; i < criteria.IgnoreLocalConstrains.SetConstraintValues.Count; i++)
						{
							setValues[i] = OperationSeabedImpl.ConvertToInt32Internal(ivalues[i]);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(OperationSeabedImpl.ConvertToInt32Internal(criteria.IgnoreLocalConstrains.SingletonConstraintValue))));
					}
					return andCondition;
				}
				return andCondition;
			}
			/// <summary>
			/// Method to define and set the conditions for the Initial Wellhead Pressure ("InitialWellheadPressure") attribute query when present.
			/// </summary>
			/// <param name="criteria">The entity accessor query criteria class containing the attribute query conditions.</param>
			/// <param name="parameterBindings">List of value operands for the query parameters.</param>
			/// <returns>Query conditional if the "InitialWellheadPressure" attribute query is specified, otherwise null.</returns>
			///
			protected IConditional GetInitialWellheadPressure(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional andCondition = null;

				ISimpleTableReference tableReference = GetSimpleTableReference(OperationSeabedImpl.TableName, Model.GetEntity(ImplOperationHelper.ImplOperation));

				// NULL/NOT NULL predicates
				if (criteria.InitialWellheadPressure.Operator == PredicateOperator.IS_NULL || criteria.InitialWellheadPressure.Operator == PredicateOperator.IS_NOT_NULL)
				{
					andCondition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(OperationSeabedImpl.InitialWellheadPressureAttributeName), tableReference), criteria.InitialWellheadPressure.Operator);
					return andCondition;
				}

				// Set or Range predicates
				if (!(criteria.InitialWellheadPressure.Operator == PredicateOperator.BETWEEN) && !(criteria.InitialWellheadPressure.Operator == PredicateOperator.NOT_BETWEEN))
				{
					andCondition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(OperationSeabedImpl.InitialWellheadPressureAttributeName), tableReference)
																		, criteria.InitialWellheadPressure.Operator
																		, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, OperationSeabedImpl.InitialWellheadPressureAttributeName)
																		);
					if (criteria.InitialWellheadPressure.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])(object)criteria.InitialWellheadPressure.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.InitialWellheadPressure.SingletonConstraintValue)));
					}
					return andCondition;
				}
				return andCondition;
			}
			/// <summary>
			/// Method to define and set the conditions for the Injection Gas Rate ("InjectionGasRate") attribute query when present.
			/// </summary>
			/// <param name="criteria">The entity accessor query criteria class containing the attribute query conditions.</param>
			/// <param name="parameterBindings">List of value operands for the query parameters.</param>
			/// <returns>Query conditional if the "InjectionGasRate" attribute query is specified, otherwise null.</returns>
			///
			protected IConditional GetInjectionGasRate(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional andCondition = null;

				ISimpleTableReference tableReference = GetSimpleTableReference(OperationSeabedImpl.TableName, Model.GetEntity(ImplOperationHelper.ImplOperation));

				// NULL/NOT NULL predicates
				if (criteria.InjectionGasRate.Operator == PredicateOperator.IS_NULL || criteria.InjectionGasRate.Operator == PredicateOperator.IS_NOT_NULL)
				{
					andCondition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(OperationSeabedImpl.InjectionGasRateAttributeName), tableReference), criteria.InjectionGasRate.Operator);
					return andCondition;
				}

				// Set or Range predicates
				if (!(criteria.InjectionGasRate.Operator == PredicateOperator.BETWEEN) && !(criteria.InjectionGasRate.Operator == PredicateOperator.NOT_BETWEEN))
				{
					andCondition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(OperationSeabedImpl.InjectionGasRateAttributeName), tableReference)
																		, criteria.InjectionGasRate.Operator
																		, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, OperationSeabedImpl.InjectionGasRateAttributeName)
																		);
					if (criteria.InjectionGasRate.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])(object)criteria.InjectionGasRate.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.InjectionGasRate.SingletonConstraintValue)));
					}
					return andCondition;
				}
				return andCondition;
			}
			#endregion
		}

		#endregion
	}
}
#pragma warning restore 1591
