/*
 * Builds where-clause predicates over the FLOWLINE_OBJECTS table for two Flowline attributes,
 * OverrideDeWaardCorrosionModel and OverrideMAOP. Each method reads the operator from its part of
 * the query criteria and returns a unary predicate for null checks, or a binary predicate whose
 * right side is a numbered parameter placeholder. For binary predicates, the method appends
 * exactly one value operand to parameterBindings. The placeholder takes its index from the list's
 * count just before that append, so placeholder and bound value stay paired even when several
 * attribute methods add to the same list in turn. Operators a method does not handle yield null,
 * and no binding is added.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Model.StandardDomain
	{
	/// <summary>
	/// <b>FlowlineSeabedImplAccessor</b> is the implementation accessor for
	/// IImplFlowline mapped to the Seabed data store.
	/// </summary>
	public partial class FlowlineSeabedImplAccessor : ImplAccessor<IImplFlowline>
		{
		#region QueryProcessor class definition
		internal new partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
			{
			/// <summary>
			/// Retrieves query OverrideDeWaardCorrosionModel attribute in the where clause of the query
			/// </summary>
			/// <param name="criteria">an object that describes the query criteria. See <see cref="FlowlineAccessor.QueryCriteria"/></param>
			/// <param name="parameterBindings">destination IValueOperand object list where to insert operands from this attribute's criteria</param>
			/// <returns>a conditional where object that contains this attribute's search criteria.</returns>
			[SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1305:FieldNamesMustNotUseHungarianNotation", Justification = "Hungarian notation is the naming convention used in the rest of the source files"), SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1314:TypeParameterNamesMustBeginWithTIn", Justification = "This generic type parameter refers to the attribute"), SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1310:FieldNamesMustNotContainUnderscore", Justification = "Keep underscore for auto generated source code")]
			protected IConditional GetOverrideDeWaardCorrosionModel(FlowlineAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
				{
				// The Flowline entity definition supplies the attribute metadata used by every
				// branch below.
				IEntityDefinition flowlineEntity = this.Model.GetEntity("Flowline");
				// The table reference ties each attribute operand to FLOWLINE_OBJECTS, so the
				// predicate compares a column of that table.
				ISimpleTableReference sTR = this.GetSimpleTableReference("FLOWLINE_OBJECTS", flowlineEntity);
				IModel model = this.Model;

				// Create the where clause for the criteria.

				// IS_NULL criteria expression.
				if (criteria.OverrideDeWaardCorrosionModel.Operator == PredicateOperator.IS_NULL)
					{
					// Null checks compare nothing, so no parameter placeholder is created and
					// parameterBindings is left unchanged.
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(flowlineEntity.GetAttribute("OverrideDeWaardCorrosionModel"), sTR), PredicateOperator.IS_NULL);
					}
				
				// IS_NOT_NULL criteria expression.
				if (criteria.OverrideDeWaardCorrosionModel.Operator == PredicateOperator.IS_NOT_NULL)
					{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(flowlineEntity.GetAttribute("OverrideDeWaardCorrosionModel"), sTR), PredicateOperator.IS_NOT_NULL);
					}
				
				// EQUAL_TO criteria expression.
				if (criteria.OverrideDeWaardCorrosionModel.Operator == PredicateOperator.EQUAL_TO)
					{
					// The placeholder index is parameterBindings.Count read before the Add on the
					// next line. For example, if two bindings are already present, the placeholder
					// gets index 2 and the value appended next becomes the third entry, matching
					// it.
					IConditional result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(flowlineEntity.GetAttribute("OverrideDeWaardCorrosionModel"), sTR), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "idsID", 0));
					// The compared value is not the criteria object itself. The single constraint
					// value is converted to its Seabed implementation, and the integer stored
					// under OwningClassIds on its root part is bound.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<DeWaardCorrosionModelSeabedImpl>(criteria.OverrideDeWaardCorrosionModel.SingletonConstraintValue).GetRootPart().GetInt(DeWaardCorrosionModelAccessor.Constants.OwningClassIds))));
					return result;
					}
				
				// NOT_EQUAL_TO criteria expression.
				if (criteria.OverrideDeWaardCorrosionModel.Operator == PredicateOperator.NOT_EQUAL_TO)
					{
					IConditional result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(flowlineEntity.GetAttribute("OverrideDeWaardCorrosionModel"), sTR), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "idsID", 0));
					// Same binding as EQUAL_TO: one integer taken from the converted model's root
					// part, appended after the placeholder index was taken.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<DeWaardCorrosionModelSeabedImpl>(criteria.OverrideDeWaardCorrosionModel.SingletonConstraintValue).GetRootPart().GetInt(DeWaardCorrosionModelAccessor.Constants.OwningClassIds))));
					return result;
					}
				
				// IN criteria expression.
				if (criteria.OverrideDeWaardCorrosionModel.Operator == PredicateOperator.IN)
					{
					IConditional result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(flowlineEntity.GetAttribute("OverrideDeWaardCorrosionModel"), sTR), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "idsID", 0));
					// For set membership, a non-null value list is bound as one int array behind a
					// single placeholder. Without a list, the singleton value is bound instead, as
					// a single integer.
					if (criteria.OverrideDeWaardCorrosionModel.SetConstraintValues != null)
						{
						// The array length follows the list count, so an empty list binds a
						// zero-length array rather than falling back to the singleton.
						int[] aParams = new int[criteria.OverrideDeWaardCorrosionModel.SetConstraintValues.Count];
						for (int i = 0; i < criteria.OverrideDeWaardCorrosionModel.SetConstraintValues.Count; i++)
							{
							// Each set element goes through the same conversion as the singleton
							// case, keeping the array order equal to the list order.
							aParams[i] = this.ToImpl<DeWaardCorrosionModelSeabedImpl>(criteria.OverrideDeWaardCorrosionModel.SetConstraintValues[i]).GetRootPart().GetInt(DeWaardCorrosionModelAccessor.Constants.OwningClassIds);
							}

						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(aParams)));
						}
					else
						{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<DeWaardCorrosionModelSeabedImpl>(criteria.OverrideDeWaardCorrosionModel.SingletonConstraintValue).GetRootPart().GetInt(DeWaardCorrosionModelAccessor.Constants.OwningClassIds))));
						}
					// Exactly one binding was appended in either branch, so the returned
					// predicate's single placeholder is matched.
					return result;
					}
				
				// NOT_IN criteria expression.
				if (criteria.OverrideDeWaardCorrosionModel.Operator == PredicateOperator.NOT_IN)
					{
					IConditional result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(flowlineEntity.GetAttribute("OverrideDeWaardCorrosionModel"), sTR), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "idsID", 0));
					if (criteria.OverrideDeWaardCorrosionModel.SetConstraintValues != null)
						{
						int[] aParams = new int[criteria.OverrideDeWaardCorrosionModel.SetConstraintValues.Count];
						for (int i = 0; i < criteria.OverrideDeWaardCorrosionModel.SetConstraintValues.Count; i++)
							{
							aParams[i] = this.ToImpl<DeWaardCorrosionModelSeabedImpl>(criteria.OverrideDeWaardCorrosionModel.SetConstraintValues[i]).GetRootPart().GetInt(DeWaardCorrosionModelAccessor.Constants.OwningClassIds);
							}

						// NOT_IN mirrors IN: one array operand for a non-null list, otherwise the
						// single converted value.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(aParams)));
						}
					else
						{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<DeWaardCorrosionModelSeabedImpl>(criteria.OverrideDeWaardCorrosionModel.SingletonConstraintValue).GetRootPart().GetInt(DeWaardCorrosionModelAccessor.Constants.OwningClassIds))));
						}
					return result;
					}
				// Reached for any operator not matched above, such as BETWEEN. The caller receives
				// null and parameterBindings is unchanged.
				return null;
				}

			/// <summary>
			/// Retrieves query OverrideMAOP attribute in the where clause of the query
			/// </summary>
			/// <param name="criteria">an object that describes the query criteria. See <see cref="FlowlineAccessor.QueryCriteria"/></param>
			/// <param name="parameterBindings">destination IValueOperand object list where to insert operands from this attribute's criteria</param>
			/// <returns>a conditional where object that contains this attribute's search criteria.</returns>
			[SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1305:FieldNamesMustNotUseHungarianNotation", Justification = "Hungarian notation is the naming convention used in the rest of the source files"), SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1314:TypeParameterNamesMustBeginWithTIn", Justification = "This generic type parameter refers to the attribute"), SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1310:FieldNamesMustNotContainUnderscore", Justification = "Keep underscore for auto generated source code")]
			protected IConditional GetOverrideMAOP(FlowlineAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
				{
				// Stays null unless a branch assigns it, which is what BETWEEN and NOT_BETWEEN end
				// up returning.
				IConditional result = null;
				ISimpleTableReference sR = this.GetSimpleTableReference("FLOWLINE_OBJECTS", this.Model.GetEntity("Flowline"));

				// Create the where clause for the criteria.
				if ((criteria.OverrideMAOP.Operator == PredicateOperator.IS_NULL) || (criteria.OverrideMAOP.Operator == PredicateOperator.IS_NOT_NULL))
					{
					// Both null checks share this branch, because the criteria operator is passed
					// straight through to a unary predicate that needs no binding.
					result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(sR.QueryEntity.GetAttribute("OverrideMAOP"), sR), criteria.OverrideMAOP.Operator);
					return result;
					}
				else if ((criteria.OverrideMAOP.Operator != PredicateOperator.BETWEEN) && (criteria.OverrideMAOP.Operator != PredicateOperator.NOT_BETWEEN))
					{
					// Every remaining operator except the two range forms lands here, including
					// equality and set operators. The index again comes from
					// parameterBindings.Count before the append below.
					result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(sR.QueryEntity.GetAttribute("OverrideMAOP"), sR), criteria.OverrideMAOP.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "idsID"));

					if (criteria.OverrideMAOP.SetConstraintValues != null)
						{
						// The constraint values are booleans, so each is converted to an Int32
						// through NamedItemSeabedImpl before being bound as an integer array.
						int[] aParms = new int[criteria.OverrideMAOP.SetConstraintValues.Count];
						// Holds the same list under a typed name. The loop bound is still read
						// from the criteria on each iteration.
						IList<bool> temp = criteria.OverrideMAOP.SetConstraintValues;
						for (int i = 0; i < criteria.OverrideMAOP.SetConstraintValues.Count; i++)
							{
							aParms[i] = NamedItemSeabedImpl.ConvertToInt32Internal(temp[i]);
							}

						// The whole converted set is appended as one value operand, so the single
						// placeholder created above refers to the full array.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(aParms)));
						}
					else
						{
						// With no set given, the singleton boolean is converted the same way and
						// bound as a single integer.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.OverrideMAOP.SingletonConstraintValue))));
						}

					return result;
					}
				// Only BETWEEN and NOT_BETWEEN reach this point. They return null without touching
				// parameterBindings.
				return result;
				}
			}
		#endregion
		}
	}
