/*
 * Maps fluid-link relationship names to priming calls against the Seabed store, and turns an
 * associated-black-oil-fluid criterion into a query predicate on the link's Seabed_LinkRowId
 * column. PrimeRelationship dispatches on the relationship name. The fluid and inflow-model
 * relationships are primed as inverse relationships that refill per-link caches, the two
 * associated-fluid relationships as forward relationships keyed on Seabed_LinkRowId, and any other
 * name goes to the base accessor. The nested QueryProcessor builds predicates against the "T"
 * alias of the FluidLink entity. Each parameter operand takes its index from the current count of
 * parameterBindings, so the matching value must be added right after the operand is created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using EntityCreateOption = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// <b>FluidLinkSeabedImplAccessor</b> is the implementation accessor for IImplFluidLink mapped to the Seabed data store.
	/// </summary>
	public partial class FluidLinkSeabedImplAccessor : ImplAccessor<IImplFluidLink>
	{
		/// <summary>
		/// <see cref="Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor{IImplFluidLink}.PrimeRelationship"/>
		/// </summary>
		public override ICollection<IDomainObjectImpl> PrimeRelationship(IEnumerable<IImplFluidLink> objects, string relationshipName, string[] propertyNames)
		{
			// Names are matched by exact, case-sensitive string equality.
			if (relationshipName == "Fluid")
			{
				// Inverse: each fluid's FluidLink points back to a link, and the loaded fluids are
				// passed to UpdateFluidsCache. The cast to FluidLinkSeabedImpl throws
				// InvalidCastException for any other implementation type.
				return PrimeSimpleInverseRelationship<IImplFluid>(objects, "Fluid", "FluidLink", propertyNames, x => x.FluidLink, (x, y) => ((FluidLinkSeabedImpl)x).UpdateFluidsCache(y));
			}
			if (relationshipName == "Inflow_Models")
			{
				// The relationship name differs from the entity name CompletionModel. Completion
				// models are grouped by their FluidLink and stored through
				// UpdateInflowModelsCache.
				return PrimeSimpleInverseRelationship<IImplCompletionModel>(objects, "CompletionModel", "FluidLink", propertyNames, x => x.FluidLink, (x, y) => ((FluidLinkSeabedImpl)x).UpdateInflowModelsCache(y));
			}
			if (relationshipName == "Associated_BlackOilFluid")
			{
				// Forward: the link row itself holds the Seabed_LinkRowId key used to find the
				// black oil fluid, and no cache callback is involved.
				return PrimeSimpleForwardRelationship<IImplBlackOilFluid>(objects, "BlackOilFluid", "Seabed_LinkRowId", propertyNames);
			}
			if (relationshipName == "Associated_CompositionalFluid")
			{
				// Uses the same Seabed_LinkRowId column as the black oil case, so both
				// associated-fluid relationships read one key column.
				return PrimeSimpleForwardRelationship<IImplCompositionalFluid>(objects, "CompositionalFluid", "Seabed_LinkRowId", propertyNames);
			}
			return base.PrimeRelationship(objects, relationshipName, propertyNames);
		}
		private static StringDataModelType dataModelType = new StringDataModelType("FluidLink");
		[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		internal partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
		{
			public QueryProcessor(IModel metaModel)
				: base(metaModel)
			{
			}
			/// <summary>
			/// Names FluidLink as the root entity for queries built by this processor.
			/// </summary>
			protected override string RootEntityTypeName
			{
				get
				{
					return "FluidLink";
				}
			}
			
			
			/// <summary>
			/// Handles six operators on Seabed_LinkRowId and returns null for any other, so callers
			/// must allow for a null conditional.
			/// </summary>
			protected IConditional GetAssociatedBlackOilFluid(FluidLinkAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IEntityDefinition rootEntity = Model.GetEntity("FluidLink");
				ISimpleTableReference rootReference = GetSimpleTableReference("T", rootEntity);
				// IS_NULL and IS_NOT_NULL compare against no value, so parameterBindings is left
				// untouched.
				if (criteria.AssociatedBlackOilFluid.Operator == PredicateOperator.IS_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute("Seabed_LinkRowId"), rootReference), PredicateOperator.IS_NULL);
				}
				if (criteria.AssociatedBlackOilFluid.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute("Seabed_LinkRowId"), rootReference), PredicateOperator.IS_NOT_NULL);
				}
				if (criteria.AssociatedBlackOilFluid.Operator == PredicateOperator.EQUAL_TO)
				{
					// The operand index is parameterBindings.Count read before the Add below. For
					// example, with two bindings already present the operand gets index 2, and the
					// row id added next lands at index 2.
					IConditional predicate12 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute("Seabed_LinkRowId"), rootReference), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Key", 0));
					// The bound value is the fluid's integer RowId from its root part.
					// CreateIfMissing creates a root part for the fluid if it has none.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<BlackOilFluidSeabedImpl>(criteria.AssociatedBlackOilFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("RowId"))));
					return predicate12;
				}
				if (criteria.AssociatedBlackOilFluid.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					// Same as EQUAL_TO except for the operator, and again binds a single fluid's
					// RowId.
					IConditional predicate13 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute("Seabed_LinkRowId"), rootReference), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Key", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<BlackOilFluidSeabedImpl>(criteria.AssociatedBlackOilFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("RowId"))));
					return predicate13;
				}
				if (criteria.AssociatedBlackOilFluid.Operator == PredicateOperator.IN)
				{
					IConditional predicate14 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute("Seabed_LinkRowId"), rootReference), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Key", 0));
					// When a set is given, every fluid's row id goes into one int array bound as a
					// single parameter. For example, fluids with row ids 4, 9 and 12 bind [4, 9,
					// 12].
					if(criteria.AssociatedBlackOilFluid.SetConstraintValues != null)
					{
						int[] array = new int[criteria.AssociatedBlackOilFluid.SetConstraintValues.Count];
						for (int j = 0; j < criteria.AssociatedBlackOilFluid.SetConstraintValues.Count; j++)
						{
							// The cast to IDomainObject is needed because ToImpl takes a domain
							// object, and each set element is converted before its RowId is read.
							array[j] = ToImpl<BlackOilFluidSeabedImpl>((IDomainObject)criteria.AssociatedBlackOilFluid.SetConstraintValues[j]).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("RowId");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(array)));
					}
					else
					{
						// Without a set, the singleton value is bound as one integer, so IN
						// becomes a one-element membership test.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<BlackOilFluidSeabedImpl>(criteria.AssociatedBlackOilFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("RowId"))));
					}
					return predicate14;
				}
				if (criteria.AssociatedBlackOilFluid.Operator == PredicateOperator.NOT_IN)
				{
					// Mirrors the IN branch with NOT_IN, including the array-or-singleton choice
					// for the bound value.
					IConditional predicate15 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute("Seabed_LinkRowId"), rootReference), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Key", 0));
					if(criteria.AssociatedBlackOilFluid.SetConstraintValues != null)
					{
						int[] array2 = new int[criteria.AssociatedBlackOilFluid.SetConstraintValues.Count];
						for (int k = 0; k < criteria.AssociatedBlackOilFluid.SetConstraintValues.Count; k++)
						{
							array2[k] = ToImpl<BlackOilFluidSeabedImpl>((IDomainObject)criteria.AssociatedBlackOilFluid.SetConstraintValues[k]).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("RowId");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(array2)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<BlackOilFluidSeabedImpl>(criteria.AssociatedBlackOilFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfMissing).GetInt("RowId"))));
					}
					return predicate15;
				}
				// Reached for any operator not listed above; no binding is added.
				return null;
			}
		}
	}
}
