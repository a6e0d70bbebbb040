/*
 * Builds query predicates that filter Source rows in the Seabed store by their linked
 * compositional fluid or MFL fluid. Each method reads one operator from the criteria and turns it
 * into a predicate on a Source column that holds the linked fluid's STARID. Comparison operators
 * also append the fluid STARID values to the shared parameterBindings list. Each parameter's
 * position is taken from that list's count just before its value is added, so predicates built one
 * after another on the same list keep their placeholders and values aligned. The nested
 * QueryProcessor extends the equipment query processor and also supplies the concrete subtype
 * names.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq;
	using Velroren.Production.Engineering.Model.Infrastructure;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
	using Environment = System.Environment;

	/// <summary>
	/// <p><b>SourceSeabedImplAccessor</b> is the implementation accessor for IImplSource mapped to the Seabed data store.</p>
	/// </summary>
	public partial class SourceSeabedImplAccessor : ImplAccessor<IImplSource>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		/// <summary>
		/// <p><b>QueryProcessor</b> is the query processor for the Seabed data store.</p>
		/// </summary>
		internal partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			///  	Creates an constraint predicate for AssociatedCompositionalFluid attribute.
			///  	<para>
			/// 	This method is for internal use only and should not be called directly by users of
			/// 	the SDK.
			/// 	  </para>
			/// </summary>
			/// <param name="criteria"> The query criteria.	  </param>
			/// <param name="parameterBindings"> The bindings for parameters for parameterized query builder.	  </param>
			/// <returns> The constraint predicate for AssociatedCompositionalFluid attribute.	  </returns>
			protected IConditional GetAssociatedCompositionalFluid(SourceAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Resolves the Star.Source entity, and the table reference with an empty alias,
				// once per call; every branch below builds its attribute operand from these two,
				// so a column lookup on a different entity or alias would not line up with the
				// rest of the query.
				IEntityDefinition entityDefinition = this.Model.GetEntity("Star.Source");
				ISimpleTableReference simpleTableReference = this.GetSimpleTableReference("", entityDefinition);
				IModel model = this.Model;
				// ------------- Entity: Source    Attribute: AssociatedCompositionalFluid -------------
				if (criteria.AssociatedCompositionalFluid.Operator == PredicateOperator.IS_NULL)
				{
					// IS_NULL and IS_NOT_NULL compare the column to nothing, so they return before
					// any parameter is created and leave parameterBindings untouched.
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("SOURCE_CFLUID_STARID"), simpleTableReference), PredicateOperator.IS_NULL);
				}
				else if (criteria.AssociatedCompositionalFluid.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("SOURCE_CFLUID_STARID"), simpleTableReference), PredicateOperator.IS_NOT_NULL);
				}
				else if (criteria.AssociatedCompositionalFluid.Operator == PredicateOperator.EQUAL_TO)
				{
					// The placeholder's position is read from parameterBindings.Count before the
					// value is added on the next line, so the value lands at exactly that index;
					// for example, with two earlier bindings the placeholder is position 2 and the
					// STARID becomes element 2. Swapping these two lines would shift the position
					// by one.
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("SOURCE_CFLUID_STARID"), simpleTableReference), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(position: parameterBindings.Count, types: QueryDataTypes.INTEGER, dataTypeName: "_EGS_Param_", maximumSize: 0));
					// The criteria value is converted to its Seabed implementation, its root part
					// is fetched with EntityCreateOption.Create, and the integer STARID read from
					// it becomes the bound value that the SOURCE_CFLUID_STARID column is compared
					// with.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CompositionalFluidSeabedImpl>(criteria.AssociatedCompositionalFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create).GetInt("STARID"))));
					return predicate;
				}
				else if (criteria.AssociatedCompositionalFluid.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					// NOT_EQUAL_TO follows the same order as EQUAL_TO: position from the current
					// count first, then one STARID value appended at that index.
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("SOURCE_CFLUID_STARID"), simpleTableReference), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(position: parameterBindings.Count, types: QueryDataTypes.INTEGER, dataTypeName: "_EGS_Param_", maximumSize: 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CompositionalFluidSeabedImpl>(criteria.AssociatedCompositionalFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create).GetInt("STARID"))));
					return predicate;
				}
				else if (criteria.AssociatedCompositionalFluid.Operator == PredicateOperator.IN)
				{
					// IN uses a single placeholder for the whole set, so however many fluids are
					// listed, exactly one binding (an int array) is appended at this position.
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("SOURCE_CFLUID_STARID"), simpleTableReference), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(position: parameterBindings.Count, types: QueryDataTypes.INTEGER, dataTypeName: "_EGS_Param_", maximumSize: 0));
					// When no set is supplied, the singleton value is bound instead, so an IN
					// criterion holding one fluid still produces a usable binding.
					if (criteria.AssociatedCompositionalFluid.SetConstraintValues != null)
					{
						// The array is sized from the set's count and filled in list order; three
						// fluids give an int[3] of their STARIDs, and an empty set gives a
						// zero-length array bound as the one parameter.
						int[] value = new int[criteria.AssociatedCompositionalFluid.SetConstraintValues.Count];
						for (int i = 0; i < criteria.AssociatedCompositionalFluid.SetConstraintValues.Count; i++)
						{
							value[i] = ToImpl<CompositionalFluidSeabedImpl>(criteria.AssociatedCompositionalFluid.SetConstraintValues[i]).GetRootPart(EntityCreateOption.Create).GetInt("STARID");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(value)));
					}
					else
					{
						// Binds the single STARID rather than an array while keeping the same
						// placeholder position.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CompositionalFluidSeabedImpl>(criteria.AssociatedCompositionalFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create).GetInt("STARID"))));
					}
					return predicate;
				}
				else if (criteria.AssociatedCompositionalFluid.Operator == PredicateOperator.NOT_IN)
				{
					// NOT_IN mirrors IN: one placeholder at the current count, bound either to the
					// array of set STARIDs or to the singleton's STARID.
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("SOURCE_CFLUID_STARID"), simpleTableReference), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(position: parameterBindings.Count, types: QueryDataTypes.INTEGER, dataTypeName: "_EGS_Param_", maximumSize: 0));
					if (criteria.AssociatedCompositionalFluid.SetConstraintValues != null)
					{
						int[] value = new int[criteria.AssociatedCompositionalFluid.SetConstraintValues.Count];
						for (int i = 0; i < criteria.AssociatedCompositionalFluid.SetConstraintValues.Count; i++)
						{
							value[i] = ToImpl<CompositionalFluidSeabedImpl>(criteria.AssociatedCompositionalFluid.SetConstraintValues[i]).GetRootPart(EntityCreateOption.Create).GetInt("STARID");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(value)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CompositionalFluidSeabedImpl>(criteria.AssociatedCompositionalFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create).GetInt("STARID"))));
					}
					return predicate;
				}
				// Any operator not handled above yields null and adds no binding, so the caller
				// must be prepared for a missing predicate.
				return null;
			}

			/// <summary>
			///  	Creates an constraint predicate for AssociatedMFLFluid attribute.
			///  	<para>
			/// 	This method is for internal use only and should not be called directly by users of
			/// 	the SDK.
			/// 	  </para>
			/// </summary>
			/// <param name="criteria"> The query criteria.	  </param>
			/// <param name="parameterBindings"> The bindings for parameters for parameterized query builder.	  </param>
			/// <returns> The constraint predicate for AssociatedMFLFluid attribute.	  </returns>
			protected IConditional GetAssociatedMFLFluid(SourceAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Same structure as GetAssociatedCompositionalFluid, but the column is
				// SOURCE_MFL_FLUID_STARID and values are converted through MFLFluidSeabedImpl;
				// both methods can append to one parameterBindings list because each takes its
				// position from the live count.
				IEntityDefinition entityDefinition = this.Model.GetEntity("Star.Source");
				ISimpleTableReference simpleTableReference = this.GetSimpleTableReference("", entityDefinition);
				IModel model = this.Model;
				// ------------- Entity: Source    Attribute: AssociatedMFLFluid -------------
				if (criteria.AssociatedMFLFluid.Operator == PredicateOperator.IS_NULL)
				{
					// Null checks on the MFL fluid column need no parameter and return
					// immediately.
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("SOURCE_MFL_FLUID_STARID"), simpleTableReference), PredicateOperator.IS_NULL);
				}
				else if (criteria.AssociatedMFLFluid.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("SOURCE_MFL_FLUID_STARID"), simpleTableReference), PredicateOperator.IS_NOT_NULL);
				}
				else if (criteria.AssociatedMFLFluid.Operator == PredicateOperator.EQUAL_TO)
				{
					// Position equals the current binding count, and the MFL fluid's STARID is
					// appended on the next line to fill it.
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("SOURCE_MFL_FLUID_STARID"), simpleTableReference), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(position: parameterBindings.Count, types: QueryDataTypes.INTEGER, dataTypeName: "_EGS_Param_", maximumSize: 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<MFLFluidSeabedImpl>(criteria.AssociatedMFLFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create).GetInt("STARID"))));
					return predicate;
				}
				else if (criteria.AssociatedMFLFluid.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("SOURCE_MFL_FLUID_STARID"), simpleTableReference), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(position: parameterBindings.Count, types: QueryDataTypes.INTEGER, dataTypeName: "_EGS_Param_", maximumSize: 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<MFLFluidSeabedImpl>(criteria.AssociatedMFLFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create).GetInt("STARID"))));
					return predicate;
				}
				else if (criteria.AssociatedMFLFluid.Operator == PredicateOperator.IN)
				{
					// A single placeholder carries the whole IN set as one int-array binding.
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("SOURCE_MFL_FLUID_STARID"), simpleTableReference), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(position: parameterBindings.Count, types: QueryDataTypes.INTEGER, dataTypeName: "_EGS_Param_", maximumSize: 0));
					// A null set falls back to binding the singleton value's STARID at the same
					// position.
					if (criteria.AssociatedMFLFluid.SetConstraintValues != null)
					{
						// One STARID per listed MFL fluid, in list order; an empty list binds a
						// zero-length array.
						int[] value = new int[criteria.AssociatedMFLFluid.SetConstraintValues.Count];
						for (int i = 0; i < criteria.AssociatedMFLFluid.SetConstraintValues.Count; i++)
						{
							value[i] = ToImpl<MFLFluidSeabedImpl>(criteria.AssociatedMFLFluid.SetConstraintValues[i]).GetRootPart(EntityCreateOption.Create).GetInt("STARID");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(value)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<MFLFluidSeabedImpl>(criteria.AssociatedMFLFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create).GetInt("STARID"))));
					}
					return predicate;
				}
				else if (criteria.AssociatedMFLFluid.Operator == PredicateOperator.NOT_IN)
				{
					// NOT_IN builds the negated set predicate with the same single-placeholder
					// binding as IN.
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("SOURCE_MFL_FLUID_STARID"), simpleTableReference), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(position: parameterBindings.Count, types: QueryDataTypes.INTEGER, dataTypeName: "_EGS_Param_", maximumSize: 0));
					if (criteria.AssociatedMFLFluid.SetConstraintValues != null)
					{
						int[] value = new int[criteria.AssociatedMFLFluid.SetConstraintValues.Count];
						for (int i = 0; i < criteria.AssociatedMFLFluid.SetConstraintValues.Count; i++)
						{
							value[i] = ToImpl<MFLFluidSeabedImpl>(criteria.AssociatedMFLFluid.SetConstraintValues[i]).GetRootPart(EntityCreateOption.Create).GetInt("STARID");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(value)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<MFLFluidSeabedImpl>(criteria.AssociatedMFLFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create).GetInt("STARID"))));
					}
					return predicate;
				}
				// Unhandled operators return null without touching parameterBindings.
				return null;
			}
			/// <summary>
			///  	Gets the concrete subtype names.
			///  	<para>
			/// 	This method is for internal use only and should not be called directly by users of
			/// 	the SDK.
			/// 	  </para>
			/// </summary>
			/// <returns> The concrete subtype names.	  </returns>
			protected override string[] GetConcreteSubtypeNames()
			{
				// Returns the array stored in ms_ConcreteSubtypeNames itself rather than a new
				// one, so a caller that changes its elements changes what every later call
				// returns.
				return ms_ConcreteSubtypeNames;
			}
		} // end of QueryProcessor
	}

}
