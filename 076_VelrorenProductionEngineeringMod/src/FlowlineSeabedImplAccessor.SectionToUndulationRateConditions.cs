/*
 * Builds query conditions over columns of the PIPE table in the Seabed store: the WellId column
 * for Section, createrisertype for ShowAsRiser, TempCorrelationType for SurfaceTemperature and
 * undulationrate for UndulationRate, while the geographic-surveys builder returns null. Each
 * builder reads the operator and values from one field of FlowlineAccessor.QueryCriteria and
 * creates a predicate over its column. For value comparisons it also appends the bound value to
 * the shared parameterBindings list. A parameter operand takes its index from the list's count
 * just before its value is added, so builders sharing one list must run one after another, and
 * each appends at most one binding.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	#region Entities

	/// <summary>
	///  <b>FlowlineSeabedImplAccessor</b> is the implementation accessor for IImplFlowline mapped to the Seabed data store.
	/// </summary>
	public partial class FlowlineSeabedImplAccessor : ImplAccessor<IImplFlowline>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
	{

		internal partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
		{
			#region Predicate Constructors

			/// <summary>
			/// Maps the Section criterion onto the WellId column of PIPE. Section values are Pipe
			/// objects, so each is converted with ToImpl&lt;PipeSeabedImpl&gt;, and the integer
			/// "_wid" from its root part is the value compared. Only IS_NULL, IS_NOT_NULL,
			/// EQUAL_TO, NOT_EQUAL_TO, IN and NOT_IN produce a condition. Any other operator falls
			/// through to return null and adds no binding.
			/// </summary>
			protected IConditional GetSection(FlowlineAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// The entity definition and table reference are fetched once here and reused by
				// every branch below, so all conditions refer to the same table reference.
				IEntityDefinition entityDefinition1 = this.Model.GetEntity("Pipe");
				ISimpleTableReference simpleTableReference1 = base.GetSimpleTableReference("PIPE", entityDefinition1);
				IModel model = this.Model;

				// Null checks need no bound value, so these two branches leave parameterBindings
				// unchanged.
				if (criteria.Section.Operator == PredicateOperator.IS_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition1.GetAttribute("WellId"), simpleTableReference1), PredicateOperator.IS_NULL);
				}
				if (criteria.Section.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition1.GetAttribute("WellId"), simpleTableReference1), PredicateOperator.IS_NOT_NULL);
				}
				if (criteria.Section.Operator == PredicateOperator.EQUAL_TO)
				{
					// The placeholder index is parameterBindings.Count, read before the Add on the
					// next line. With two bindings already present, the operand gets index 2 and
					// the "_wid" value lands at position 2. Swapping these two statements would
					// misalign the placeholder and its value.
					IConditional binaryPredicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition1.GetAttribute("WellId"), simpleTableReference1), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<PipeSeabedImpl>(criteria.Section.SingletonConstraintValue).GetRootPart().GetInt("_wid"))));
					return binaryPredicate;
				}
				if (criteria.Section.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional binaryPredicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition1.GetAttribute("WellId"), simpleTableReference1), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<PipeSeabedImpl>(criteria.Section.SingletonConstraintValue).GetRootPart().GetInt("_wid"))));
					return binaryPredicate;
				}
				if (criteria.Section.Operator == PredicateOperator.IN)
				{
					// IN binds one parameter however many values are given. A set becomes a single
					// int array binding, so three pipes give one binding holding their three
					// "_wid" values. Without a set, the singleton pipe's value is bound alone.
					IConditional binaryPredicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition1.GetAttribute("WellId"), simpleTableReference1), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "", 0));
					if (criteria.Section.SetConstraintValues != null)
					{
						// An empty set yields a zero-length array, which is still bound as one
						// parameter.
						int[] array = new int[criteria.Section.SetConstraintValues.Count];

						for (int index = 0; index < criteria.Section.SetConstraintValues.Count; ++index)
							array[index] = this.ToImpl<PipeSeabedImpl>((criteria.Section.SetConstraintValues)[index]).GetRootPart().GetInt("_wid");

						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(array)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<PipeSeabedImpl>(criteria.Section.SingletonConstraintValue).GetRootPart().GetInt("_wid"))));
					}
					return binaryPredicate;
				}
				if (criteria.Section.Operator == PredicateOperator.NOT_IN)
				{
					// Mirrors the IN branch with the negated operator, and the value binding is
					// built the same way.
					IConditional binaryPredicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition1.GetAttribute("WellId"), simpleTableReference1), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "", 0));
					if (criteria.Section.SetConstraintValues != null)
					{
						int[] array = new int[criteria.Section.SetConstraintValues.Count];

						for (int index = 0; index < criteria.Section.SetConstraintValues.Count; ++index)
							array[index] = this.ToImpl<PipeSeabedImpl>((criteria.Section.SetConstraintValues)[index]).GetRootPart().GetInt("_wid");

						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(array)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<PipeSeabedImpl>(criteria.Section.SingletonConstraintValue).GetRootPart().GetInt("_wid"))));
					}
					return binaryPredicate;
				}
				// Reached for operators not handled above, such as BETWEEN, so the caller receives
				// null instead of a condition.
				return default(IConditional);
			}

			/// <summary>
			/// Filters on the createrisertype column and stores the boolean as an integer via
			/// NamedItemSeabedImpl.ConvertToInt32Internal. Unlike GetSection, any operator other
			/// than the null checks and the BETWEEN pair is passed through to the predicate
			/// unchanged, so one block serves both equality and set membership.
			/// </summary>
			protected IConditional GetShowAsRiser(FlowlineAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional condition = null;
				ISimpleTableReference simpleTableReference1 = base.GetSimpleTableReference("PIPE", this.Model.GetEntity("Pipe"));
				// Null checks pass the criterion's own operator straight to CreatePredicate and
				// add no binding.
				if (criteria.ShowAsRiser.Operator == PredicateOperator.IS_NULL ||
					criteria.ShowAsRiser.Operator == PredicateOperator.IS_NOT_NULL)
				{
					condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference1.QueryEntity.GetAttribute("createrisertype"), simpleTableReference1), criteria.ShowAsRiser.Operator);
					return condition;
				}
				// BETWEEN and NOT_BETWEEN skip this block and reach the final return, so the
				// method returns null for them.
				if (criteria.ShowAsRiser.Operator != PredicateOperator.BETWEEN &&
					criteria.ShowAsRiser.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The index again comes from the current Count, so it matches whichever
					// binding the branch below appends.
					condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference1.QueryEntity.GetAttribute("createrisertype"), simpleTableReference1), criteria.ShowAsRiser.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, ""));
					if (criteria.ShowAsRiser.SetConstraintValues != null)
					{
						int[] dataValue = new int[criteria.ShowAsRiser.SetConstraintValues.Count];
						// Set values are read as a List<bool>, and each is converted to an int
						// before being stored in the array that is bound as a single parameter.
						var list = (List<bool>)criteria.ShowAsRiser.SetConstraintValues;
						for (int valueIndex1 = 0; valueIndex1 < criteria.ShowAsRiser.SetConstraintValues.Count; ++valueIndex1)
							dataValue[valueIndex1] = NamedItemSeabedImpl.ConvertToInt32Internal(list[valueIndex1]);
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(dataValue)));
					}
					else
					{
						// Without a set, the singleton boolean is converted the same way and bound
						// alone.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.ShowAsRiser.SingletonConstraintValue))));
					}
					return condition;
				}
				return condition;
			}

			/// <summary>
			/// Looks up the PIPE entity and table reference but builds no predicate and adds no
			/// binding, and returns null for every input.
			/// </summary>
			protected IConditional GetSimpleGeographicSurveys(FlowlineAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition entityDefinition1 = this.Model.GetEntity("Pipe");
				// Retrieve the SQL table reference
				ISimpleTableReference simpleTableReference1 = base.GetSimpleTableReference("PIPE", entityDefinition1);
				IModel model = this.Model;
				return default(IConditional);
			}

			/// <summary>
			/// Follows the same shape as GetShowAsRiser, but against the TempCorrelationType
			/// column. Values are read as booleans and converted to integers via
			/// ConvertToInt32Internal before binding, and BETWEEN or NOT_BETWEEN yield null.
			/// </summary>
			protected IConditional GetSurfaceTemperature(FlowlineAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional condition = null;
				ISimpleTableReference simpleTableReference3 = base.GetSimpleTableReference("PIPE", this.Model.GetEntity("Pipe"));
				if (criteria.SurfaceTemperature.Operator == PredicateOperator.IS_NULL ||
					criteria.SurfaceTemperature.Operator == PredicateOperator.IS_NOT_NULL)
				{
					condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference3.QueryEntity.GetAttribute("TempCorrelationType"), simpleTableReference3), criteria.SurfaceTemperature.Operator);
					return condition;
				}
				if (criteria.SurfaceTemperature.Operator != PredicateOperator.BETWEEN &&
					criteria.SurfaceTemperature.Operator != PredicateOperator.NOT_BETWEEN)
				{
					condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference3.QueryEntity.GetAttribute("TempCorrelationType"), simpleTableReference3), criteria.SurfaceTemperature.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, ""));
					if (criteria.SurfaceTemperature.SetConstraintValues != null)
					{
						int[] dataValue = new int[criteria.SurfaceTemperature.SetConstraintValues.Count];
						var list = (List<bool>)criteria.SurfaceTemperature.SetConstraintValues;
						for (int valueIndex1 = 0; valueIndex1 < criteria.SurfaceTemperature.SetConstraintValues.Count; ++valueIndex1)
							dataValue[valueIndex1] = NamedItemSeabedImpl.ConvertToInt32Internal(list[valueIndex1]);
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(dataValue)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.SurfaceTemperature.SingletonConstraintValue))));
					}
					return condition;
				}
				return condition;
			}


			/// <summary>
			/// Compares the undulationrate column against a DOUBLE parameter, and values are bound
			/// without conversion. A set is cast to double[] and bound as one array parameter,
			/// otherwise the singleton value is bound directly.
			/// </summary>
			protected IConditional GetUndulationRate(FlowlineAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional condition = null;
				ISimpleTableReference simpleTableReference3 = base.GetSimpleTableReference("PIPE", this.Model.GetEntity("Pipe"));
				if (criteria.UndulationRate.Operator == PredicateOperator.IS_NULL ||
					criteria.UndulationRate.Operator == PredicateOperator.IS_NOT_NULL)
				{
					condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference3.QueryEntity.GetAttribute("undulationrate"), simpleTableReference3), criteria.UndulationRate.Operator);
					return condition;
				}
				// BETWEEN and NOT_BETWEEN again fall through to return null, with no binding
				// added.
				if (criteria.UndulationRate.Operator != PredicateOperator.BETWEEN &&
					criteria.UndulationRate.Operator != PredicateOperator.NOT_BETWEEN)
				{
					condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference3.QueryEntity.GetAttribute("undulationrate"), simpleTableReference3), criteria.UndulationRate.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, ""));
					if (criteria.UndulationRate.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])(object)criteria.UndulationRate.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.UndulationRate.SingletonConstraintValue)));
					}
					return condition;
				}
				return condition;
			}


			#endregion
		}

		#endregion
	}
}
