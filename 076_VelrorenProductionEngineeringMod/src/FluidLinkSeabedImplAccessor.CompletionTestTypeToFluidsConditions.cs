/*
 * Translates fluid-link query criteria into condition trees over the Seabed_TubularConnection
 * table and the Seabed_GenericComponent table, for use by this QueryProcessor. For an operator
 * that compares with a value, each method builds a predicate that holds a positional parameter
 * operand and appends the matching value to the shared parameterBindings list. The operand's index
 * is the list's count before that append, so the methods must run one after another on the same
 * list. Each method returns the condition it built, or null when it builds none.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public partial class FluidLinkSeabedImplAccessor : ImplAccessor<IImplFluidLink>
	{
#pragma warning disable 219
		internal partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// Filters on the CompletionTestType column of the tubular connection table. IS_NULL
			/// and IS_NOT_NULL give a one-operand predicate. Any other operator except BETWEEN and
			/// NOT_BETWEEN gives column-operator-parameter with an NVARCHAR parameter. BETWEEN and
			/// NOT_BETWEEN return null.
			/// </summary>
			protected IConditional GetCompletionTestType(
				 FluidLinkAccessor.QueryCriteria criteria
				,IList<IValueOperand> parameterBindings)
			{
				IConditional conditionalRet = null;
				IEntityDefinition entDefEntity = this.Model.GetEntity("Seabed_TubularConnection");
				ISimpleTableReference reference1 = this.GetSimpleTableReference("Seabed_TubularConnection", entDefEntity);
				// Null checks carry no value, so this branch leaves parameterBindings unchanged.
				if (criteria.CompletionTestType.Operator == PredicateOperator.IS_NULL ||
					criteria.CompletionTestType.Operator == PredicateOperator.IS_NOT_NULL)
				{
					conditionalRet = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(reference1.QueryEntity.GetAttribute("CompletionTestType"),reference1), 
						criteria.CompletionTestType.Operator);
				}
				else if (criteria.CompletionTestType.Operator != PredicateOperator.BETWEEN &&
					criteria.CompletionTestType.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The parameter index is read as parameterBindings.Count before the Add below,
					// so it points at the slot that value will take. For example, with two
					// bindings already present, the operand gets index 2 and the value is stored
					// at index 2. Adding first would make the index one too high.
					conditionalRet = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(reference1.QueryEntity.GetAttribute("CompletionTestType"),reference1), 
						criteria.CompletionTestType.Operator, 
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "System.String"));
					// A set is sent as a single array value bound to the one parameter, not as one
					// binding per element.
					if (criteria.CompletionTestType.SetConstraintValues != null)
					{
						string[] values = new string[criteria.CompletionTestType.SetConstraintValues.Count];
						// The cast needs SetConstraintValues to be a List<CompletionTestType>. Any
						// other IList implementation throws InvalidCastException here.
						List<CompletionTestType> list = (List<CompletionTestType>)criteria.CompletionTestType.SetConstraintValues;
						for (int i = 0; i < criteria.CompletionTestType.SetConstraintValues.Count; ++i)
						{
							values[i] = FluidLinkSeabedImpl.ConvertToString(list[i]);
						}

						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
					}
					else
					{
						// The single enum value is turned into a string through ConvertToString,
						// so it matches the NVARCHAR parameter type declared above.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(FluidLinkSeabedImpl.ConvertToString(criteria.CompletionTestType.SingletonConstraintValue))));
					}
					return conditionalRet;
				}
				else { return conditionalRet; }
				return conditionalRet;
			}

			/// <summary>
			/// Filters fluid links by model through the generic component table, which is tied to
			/// the link by its Id matching the link's EquipmentID and by EntityShortName being
			/// "Seabed_TubularConnection". Only the singleton value's Id is bound, and set values
			/// are ignored. Operators not handled below return null.
			/// </summary>
			protected IConditional GetCompModel(
				 FluidLinkAccessor.QueryCriteria criteria
				,IList<IValueOperand> parameterBindings)
			{ 
				IEntityDefinition entDefEntity = this.Model.GetEntity("Seabed_TubularConnection");
				IEntityDefinition entDefEntity0 = this.Model.GetEntity("Seabed_GenericComponent");
				ISimpleTableReference reference1 = this.GetSimpleTableReference("Seabed_TubularConnection", entDefEntity);
				ISimpleTableReference reference0 = this.GetSimpleTableReference("Seabed_GenericComponent", entDefEntity0);
				ISimpleTableReference reference2 = this.GetSimpleTableReference("Domain", entDefEntity0);
				IModel model = this.Model;
				// Both null-check operators return a constant 1 = 1 comparison, which is true for
				// every row and adds no binding.
				if (criteria.CompModel.Operator == PredicateOperator.IS_NULL)
				{
					return StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(1, QueryDataTypes.INTEGER, "System.Int32")),
						PredicateOperator.EQUAL_TO,
						StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(1, QueryDataTypes.INTEGER, "System.Int32")));
				}
				else if (criteria.CompModel.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(1, QueryDataTypes.INTEGER, "System.Int32")),
						PredicateOperator.EQUAL_TO,
						StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(1, QueryDataTypes.INTEGER, "System.Int32")));
				}
				else if (criteria.CompModel.Operator == PredicateOperator.EQUAL_TO)
				{
					// Builds ModelID = parameter AND (component Id = link EquipmentID AND
					// EntityShortName = "Seabed_TubularConnection"), with every component column
					// read through reference0.
					IConditional query = StarfishQueryFactory.CreateBinaryConditional(
						StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(entDefEntity0.GetAttribute("ModelID"), reference0),
						PredicateOperator.EQUAL_TO,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "System.Int32", 0))
						,LogicalOperator.AND,
						StarfishQueryFactory.CreateBinaryConditional(
						StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateAttributeOperand(entDefEntity0.GetAttribute("Id"), reference0),
							PredicateOperator.EQUAL_TO,
							StarfishQueryFactory.CreateAttributeOperand(entDefEntity.GetAttribute("EquipmentID"), reference1)),
							LogicalOperator.AND,
							StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entDefEntity0.GetAttribute("EntityShortName"), reference0),
							PredicateOperator.EQUAL_TO,
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue("Seabed_TubularConnection", QueryDataTypes.VARCHAR, "System.String")))
						));
					// SingletonConstraintValue must be non-null here, or reading Id throws
					// NullReferenceException. This value fills the parameter index taken above.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CompModel.SingletonConstraintValue.Id, QueryDataTypes.INTEGER, "System.Int32")));
					return query;
				}
				else if (criteria.CompModel.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					// Same shape as the EQUAL_TO branch, but ModelID is compared with
					// NOT_EQUAL_TO. The component columns are read through the reference obtained
					// under the name "Domain".
					IConditional query = StarfishQueryFactory.CreateBinaryConditional(
						StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(entDefEntity0.GetAttribute("ModelID"), reference2),
						PredicateOperator.NOT_EQUAL_TO,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "System.Int32", 0))
						,LogicalOperator.AND,
						StarfishQueryFactory.CreateBinaryConditional(
						StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateAttributeOperand(entDefEntity0.GetAttribute("Id"), reference2),
							PredicateOperator.EQUAL_TO,
							StarfishQueryFactory.CreateAttributeOperand(entDefEntity.GetAttribute("EquipmentID"), reference1)),
							LogicalOperator.AND,
							StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entDefEntity0.GetAttribute("EntityShortName"), reference2),
							PredicateOperator.EQUAL_TO,
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue("Seabed_TubularConnection", QueryDataTypes.VARCHAR, "System.String")))
						));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CompModel.SingletonConstraintValue.Id, QueryDataTypes.INTEGER, "System.Int32")));
					return query;
				}
				return null;
			}
		
			/// <summary>
			/// Hands back the static ms_ConcreteSubtypeNames array itself, so every caller shares
			/// the same array instance.
			/// </summary>
			protected override string[] GetConcreteSubtypeNames()
			{
				return Velroren.Production.Engineering.Model.StandardDomain.FluidLinkSeabedImplAccessor.QueryProcessor.ms_ConcreteSubtypeNames;
			}

			/// <summary>
			/// Filters on the ConedGasSG column with the same operator rules and binding order as
			/// GetCompletionTestType. It declares a DOUBLE parameter and binds values without any
			/// conversion.
			/// </summary>
			protected IConditional GetConedGasSG(
				 FluidLinkAccessor.QueryCriteria criteria
				,IList<IValueOperand> parameterBindings)
			{
				IConditional conditionalRet = null;
				IEntityDefinition entDefEntity = this.Model.GetEntity("Seabed_TubularConnection");
				ISimpleTableReference reference1 = this.GetSimpleTableReference("Seabed_TubularConnection", entDefEntity);
				if (criteria.ConedGasSG.Operator == PredicateOperator.IS_NULL ||
					criteria.ConedGasSG.Operator == PredicateOperator.IS_NOT_NULL)
				{
					conditionalRet = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(reference1.QueryEntity.GetAttribute("ConedGasSG"),reference1), 
						criteria.ConedGasSG.Operator);
				}
				else if (criteria.ConedGasSG.Operator != PredicateOperator.BETWEEN &&
					criteria.ConedGasSG.Operator != PredicateOperator.NOT_BETWEEN)
				{
					conditionalRet = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(reference1.QueryEntity.GetAttribute("ConedGasSG"),reference1), 
						criteria.ConedGasSG.Operator, 
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "System.Double"));
					if (criteria.ConedGasSG.SetConstraintValues != null)
					{
						// The cast needs SetConstraintValues to be a double[], and the whole array
						// becomes one bound value.
						double[] values = (double[])criteria.ConedGasSG.SetConstraintValues;
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
					}
					else
					{ 
						// The singleton is bound as-is, so its type must match the System.Double
						// parameter declared above.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ConedGasSG.SingletonConstraintValue)));
					}
					return conditionalRet;
				}
				else { return conditionalRet; }
				return conditionalRet;
			}

			/// <summary>
			/// Returns null for every criteria and leaves parameterBindings unchanged.
			/// </summary>
			protected IConditional GetConingData(
				 FluidLinkAccessor.QueryCriteria criteria
				,IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition entDefEntity = this.Model.GetEntity("Seabed_TubularConnection");
				ISimpleTableReference reference1 = this.GetSimpleTableReference("Seabed_TubularConnection", entDefEntity);
				IModel model = this.Model;
				return null;
			}

			/// <summary>
			/// Returns null for every criteria and leaves parameterBindings unchanged.
			/// </summary>
			protected IConditional GetFluids(
				 FluidLinkAccessor.QueryCriteria criteria
				,IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition entDefEntity = this.Model.GetEntity("Seabed_TubularConnection");
				ISimpleTableReference reference1 = this.GetSimpleTableReference("Seabed_TubularConnection", entDefEntity);
				IModel model = this.Model;
				return null;
			}
		}
#pragma warning restore 219
	}
}
