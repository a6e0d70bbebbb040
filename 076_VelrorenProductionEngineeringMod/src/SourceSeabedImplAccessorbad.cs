/*
 * Translates the associated black oil fluid part of a source query criteria into a single query
 * predicate on one attribute of one entity's table. The criterion's operator picks the predicate
 * shape. The null checks test the attribute alone, while the equality and set operators compare it
 * with a parameter operand. Each parameter operand takes its position from the current length of
 * the shared bindings list, and the matching value is appended straight after, so the operand
 * index and the bound value stay aligned for whoever later runs the query.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public partial class SourceSeabedImplAccessor : ImplAccessor<IImplSource>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		internal partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// Returns the predicate for the criterion's operator, or null when the operator is
			/// none of the six handled here, so callers must treat null as no condition from this
			/// criterion. parameterBindings is mutated, and each call appends at most one value to
			/// it.
			/// </summary>
			protected IConditional GetAssociatedBlackOilFluid(SourceAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// The entity definition looked up here, and the table reference made from it on
				// the next line, are shared by every branch below.
				IEntityDefinition entityDefinition = base.Model.GetEntity(global::JetBrains.Annotations.dh17u8.mf5ztghr("", 51476));
				ISimpleTableReference simpleTableReference = base.GetSimpleTableReference(global::JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), entityDefinition);
				// IS_NULL and IS_NOT_NULL compare the attribute with nothing, so these two
				// branches leave parameterBindings untouched.
				if (criteria.AssociatedBlackOilFluid.Operator == PredicateOperator.IS_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(global::JetBrains.Annotations.dh17u8.mf5ztghr("", 62979)), simpleTableReference), PredicateOperator.IS_NULL);
				}
				if (criteria.AssociatedBlackOilFluid.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(global::JetBrains.Annotations.dh17u8.mf5ztghr("", 62979)), simpleTableReference), PredicateOperator.IS_NOT_NULL);
				}
				if (criteria.AssociatedBlackOilFluid.Operator == PredicateOperator.EQUAL_TO)
				{
					// The operand index is read from parameterBindings.Count before the Add on the
					// next line. With two bindings already present, the operand gets index 2 and
					// the fluid's value becomes binding 2, so swapping these two steps would shift
					// the index by one.
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(global::JetBrains.Annotations.dh17u8.mf5ztghr("", 62979)), simpleTableReference), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, global::JetBrains.Annotations.dh17u8.mf5ztghr("", 40227), 0));
					// The constraint fluid is converted to its implementation and its root part is
					// fetched, which creates the part if it does not exist yet. An integer read
					// from that part is then bound as the value.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)base.ToImpl<BlackOilFluidSeabedImpl>(criteria.AssociatedBlackOilFluid.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CREATE_IF_NOT_EXISTS).GetInt(global::JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)))));
					return predicate;
				}
				if (criteria.AssociatedBlackOilFluid.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					// Same steps as the equality branch, with the comparison negated and the same
					// count-then-append ordering.
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(global::JetBrains.Annotations.dh17u8.mf5ztghr("", 62979)), simpleTableReference), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, global::JetBrains.Annotations.dh17u8.mf5ztghr("", 40227), 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)base.ToImpl<BlackOilFluidSeabedImpl>(criteria.AssociatedBlackOilFluid.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CREATE_IF_NOT_EXISTS).GetInt(global::JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)))));
					return predicate;
				}
				if (criteria.AssociatedBlackOilFluid.Operator == PredicateOperator.IN)
				{
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(global::JetBrains.Annotations.dh17u8.mf5ztghr("", 62979)), simpleTableReference), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, global::JetBrains.Annotations.dh17u8.mf5ztghr("", 40227), 0));
					// When a set of fluids is given, their integers are packed into one array and
					// bound as a single parameter. Otherwise only the singleton value is bound, so
					// either path adds exactly one binding for the one operand.
					if (criteria.AssociatedBlackOilFluid.SetConstraintValues != null)
					{
						// The array is sized from the set, so three fluids give a three-element
						// array filled in set order.
						int[] dataArray = new int[criteria.AssociatedBlackOilFluid.SetConstraintValues.Count];
						for (int i = 0; i < criteria.AssociatedBlackOilFluid.SetConstraintValues.Count; i++)
						{
							dataArray[i] = ((AbstractDOGObject)base.ToImpl<BlackOilFluidSeabedImpl>(criteria.AssociatedBlackOilFluid.SetConstraintValues[i])).GetRootPart(EntityCreateOption.CREATE_IF_NOT_EXISTS).GetInt(global::JetBrains.Annotations.dh17u8.mf5ztghr("", 1541));
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(dataArray)));
					}
					else
					{
						// With no set supplied, IN falls back to a one-value comparison built from
						// SingletonConstraintValue.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)base.ToImpl<BlackOilFluidSeabedImpl>(criteria.AssociatedBlackOilFluid.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CREATE_IF_NOT_EXISTS).GetInt(global::JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)))));
					}
					return predicate;
				}
				if (criteria.AssociatedBlackOilFluid.Operator == PredicateOperator.NOT_IN)
				{
					// Mirrors the IN branch with membership negated, including the fallback to the
					// singleton value.
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(global::JetBrains.Annotations.dh17u8.mf5ztghr("", 62979)), simpleTableReference), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, global::JetBrains.Annotations.dh17u8.mf5ztghr("", 40227), 0));
					if (criteria.AssociatedBlackOilFluid.SetConstraintValues != null)
					{
						int[] dataArray2 = new int[criteria.AssociatedBlackOilFluid.SetConstraintValues.Count];
						for (int j = 0; j < criteria.AssociatedBlackOilFluid.SetConstraintValues.Count; j++)
						{
							dataArray2[j] = ((AbstractDOGObject)base.ToImpl<BlackOilFluidSeabedImpl>(criteria.AssociatedBlackOilFluid.SetConstraintValues[j])).GetRootPart(EntityCreateOption.CREATE_IF_NOT_EXISTS).GetInt(global::JetBrains.Annotations.dh17u8.mf5ztghr("", 1541));
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(dataArray2)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)base.ToImpl<BlackOilFluidSeabedImpl>(criteria.AssociatedBlackOilFluid.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CREATE_IF_NOT_EXISTS).GetInt(global::JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)))));
					}
					return predicate;
				}
				// Any other operator yields no predicate and adds no binding.
				return null;
			}
		}
	}
}
