/*
 * Builds query conditions for well-head searches against the Seabed store and supplies the key
 * column that identifies rows. Each condition method reads one criterion's operator and creates a
 * predicate on a column of the ESP_SOURCE entity, reached through the "f_well" table reference.
 * When the operator needs a value, the method appends that value to the shared parameterBindings
 * list. The parameter operand is numbered with the list's current count before the value is
 * appended, so one list must be passed through all condition methods of a query, in order.
 * Operators a method does not handle yield null.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// <b>WellHeadSeabedImplAccessor</b> is the implementation accessor for IImplWellHead mapped to the Seabed data store.
	/// </summary>
	public partial class WellHeadSeabedImplAccessor : ImplAccessor<IImplWellHead>
	{
		internal partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
		{

			/// <summary>
			/// Translates the WellStreamOutlet criterion into a predicate on the Name column. For
			/// EQUAL_TO, NOT_EQUAL_TO, IN and NOT_IN, the operand is bound to integers read as
			/// "Swizzle" from the root part of each source after ToImpl converts it. Any other
			/// operator, such as BETWEEN, returns null.
			/// </summary>
			protected IConditional GetWellStreamOutlet(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition entity = base.Model.GetEntity("ESP_SOURCE");
				ISimpleTableReference reference = GetSimpleTableReference("f_well", entity);
				IModel eclipseModel = base.Model;
				// Null checks need no parameter, so nothing is appended to parameterBindings on
				// these two paths.
				if (criteria.WellStreamOutlet.Operator == PredicateOperator.IS_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("Name"), reference), PredicateOperator.IS_NULL);
				}
				if (criteria.WellStreamOutlet.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("Name"), reference), PredicateOperator.IS_NOT_NULL);
				}
				else if (criteria.WellStreamOutlet.Operator == PredicateOperator.EQUAL_TO)
				{
					// The parameter index is taken before the matching Add below. With two
					// bindings already present, the operand gets index 2 and the appended value
					// lands at position 2, so these two steps must stay in this order.
					IConditional condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("Name"), reference), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "dummy", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((ToImpl<SourceSeabedImpl>(criteria.WellStreamOutlet.SingletonConstraintValue)).GetRootPart().GetInt("Swizzle"))));
					return condition;
				}
				else if (criteria.WellStreamOutlet.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("Name"), reference), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "dummy", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((ToImpl<SourceSeabedImpl>(criteria.WellStreamOutlet.SingletonConstraintValue)).GetRootPart().GetInt("Swizzle"))));
					return condition;
				}
				else if (criteria.WellStreamOutlet.Operator == PredicateOperator.IN)
				{
					IConditional condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("Name"), reference), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "dummy", 0));
					// A set of sources is bound as one int array in list order, so IN uses a
					// single parameter however many sources there are. When no set is given, the
					// singleton value is bound instead. The cast requires the set to implement
					// IList<Source>.
					if (criteria.WellStreamOutlet.SetConstraintValues != null)
					{
						int[] nameArray = new int[criteria.WellStreamOutlet.SetConstraintValues.Count];
						for (int i = 0; i < criteria.WellStreamOutlet.SetConstraintValues.Count; i++)
						{
							nameArray[i] = (ToImpl<SourceSeabedImpl>(((IList<Source>)criteria.WellStreamOutlet.SetConstraintValues)[i])).GetRootPart().GetInt("Swizzle");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(nameArray)));
					}
					else
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((ToImpl<SourceSeabedImpl>(criteria.WellStreamOutlet.SingletonConstraintValue)).GetRootPart().GetInt("Swizzle"))));
					return condition;
				}
				else if (criteria.WellStreamOutlet.Operator == PredicateOperator.NOT_IN)
				{
					// Mirrors the IN branch with the NOT_IN operator, using the same
					// set-or-singleton binding rule.
					IConditional condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("Name"), reference), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "dummy", 0));
					if (criteria.WellStreamOutlet.SetConstraintValues != null)
					{
						int[] nameArray = new int[criteria.WellStreamOutlet.SetConstraintValues.Count];
						for (int i = 0; i < criteria.WellStreamOutlet.SetConstraintValues.Count; i++)
						{
							nameArray[i] = (ToImpl<SourceSeabedImpl>(((IList<Source>)criteria.WellStreamOutlet.SetConstraintValues)[i])).GetRootPart().GetInt("Swizzle");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(nameArray)));
					}
					else
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((ToImpl<SourceSeabedImpl>(criteria.WellStreamOutlet.SingletonConstraintValue)).GetRootPart().GetInt("Swizzle"))));
					return condition;
				}
				// Reached for operators not listed above, with parameterBindings left unchanged;
				// callers must handle a null condition.
				return null;
			}


			/// <summary>
			/// Translates the WellType criterion into a predicate on the Group_Type column, binding
			/// NVARCHAR strings produced by WellHeadSeabedImpl.ConvertToString. Null checks pass
			/// the criterion's operator straight through. BETWEEN and NOT_BETWEEN fall to the final
			/// return and yield null without touching parameterBindings.
			/// </summary>
			protected IConditional GetWellType(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
		   	{
					IConditional condition = null;
					ISimpleTableReference reference = GetSimpleTableReference("f_well", base.Model.GetEntity("ESP_SOURCE"));
					if (criteria.WellType.Operator == PredicateOperator.IS_NULL || criteria.WellType.Operator == PredicateOperator.IS_NOT_NULL)
					{

						condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(reference.QueryEntity.GetAttribute("Group_Type"), reference), criteria.WellType.Operator);
						return condition;
					}
					else if (criteria.WellType.Operator != PredicateOperator.BETWEEN && criteria.WellType.Operator != PredicateOperator.NOT_BETWEEN)
					{
						// Every other operator, including comparisons and IN, shares this path.
						// Whether a set or a single value is bound depends only on whether
						// SetConstraintValues is null, not on the operator.
						condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(reference.QueryEntity.GetAttribute("Group_Type"), reference), criteria.WellType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "dummy"));
						if (criteria.WellType.SetConstraintValues != null)
						{
							String[] nameArray = new String[criteria.WellType.SetConstraintValues.Count];
							// This direct cast requires the set to be a List<WellType>; any other
							// collection type throws InvalidCastException.
							List<WellType> list = (List<WellType>)criteria.WellType.SetConstraintValues;
							for (int i = 0; i < criteria.WellType.SetConstraintValues.Count; i++)
							{
								nameArray[i] = Velroren.Production.Engineering.Model.StandardDomain.WellHeadSeabedImpl.ConvertToString(list[i]);
							}

							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(nameArray)));
						}
						else
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(Velroren.Production.Engineering.Model.StandardDomain.WellHeadSeabedImpl.ConvertToString(criteria.WellType.SingletonConstraintValue))));
						}
						return condition;
					}
					return condition;
			}
			
			/// <summary>
			/// Returns a single operand: the Swizzle column of ESP_SOURCE, read through the same
			/// "f_well" reference the conditions use. Key lookups and criteria therefore address
			/// the same table reference, and the key is the same Swizzle value that the
			/// WellStreamOutlet conditions bind from sources.
			/// </summary>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
				IEntityDefinition entityDefinition = base.Model.GetEntity("ESP_SOURCE");
				return new IOperand[]
				{
					StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("Swizzle"), this.GetSimpleTableReference("f_well", entityDefinition))
				};
			}
		}
	}
}
