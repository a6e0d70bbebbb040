/*
 * Builds query predicates for six compositional fluid attributes, one method per attribute, each
 * taking the caller's criteria and a shared list of parameter bindings. Every method resolves the
 * Seabed table reference and then picks a branch by operator. A null test gives a unary predicate
 * with no binding. Any other operator except BETWEEN and NOT_BETWEEN gives a binary predicate
 * whose parameter operand points at the next free binding slot, and then the constraint value is
 * appended to that slot. The parameter index comes from the list's current count, so callers must
 * pass one list through successive calls and leave its order alone to keep each operand matched to
 * its value.
 */
#pragma warning disable 1591

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;

	using Newtonsoft.Json;

	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;


	
	using Velroren.Production.Common.Radix;


	/// <summary>
	/// <b>CompositionalFluidSeabedImplAccessor</b> is the implementation accessor for IImplCompositionalFluid mapped to the Seabed data store.
	/// </summary>
#pragma warning disable 1591
	public partial class CompositionalFluidSeabedImplAccessor : ImplAccessor<IImplCompositionalFluid>, IAbstractEntityImplAccessor<IImplFluid>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
	{
#pragma warning restore 1591
		new internal partial class QueryProcessor : FluidSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// Returns a predicate on the salt water temperature column and, for value comparisons,
			/// appends exactly one binding to parameterBindings.
			/// </summary>
			protected IConditional GetSaltWaterTemperature(CompositionalFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// Stays null unless one of the two branches below builds a predicate, so null is
				// what the caller gets for BETWEEN and NOT_BETWEEN.
				IConditional predicate = null;
				
				// The column is read from the CompositionalFluidSeabed table, resolved together
				// with the ModelItem entity, and the same reference backs every predicate in this
				// class.
				ISimpleTableReference simpleTableReference = this.GetSimpleTableReference(Schema.CompositionalFluidSeabed.Name, this.Model.GetEntity(Schema.ModelItem.Name));
				
				// A null test compares the column with nothing, so no parameter is created and the
				// early return leaves parameterBindings untouched.
				if (criteria.SaltWaterTemperature.Operator == PredicateOperator.IS_NULL || criteria.SaltWaterTemperature.Operator == PredicateOperator.IS_NOT_NULL)
				{
					predicate =
						StarfishQueryFactory.CreatePredicate(
							StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(Schema.CompositionalFluidSeabed.SaltWaterTemperature), simpleTableReference),
							criteria.SaltWaterTemperature.Operator);
					return predicate;
				}
				else if (criteria.SaltWaterTemperature.Operator != PredicateOperator.BETWEEN && criteria.SaltWaterTemperature.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The parameter index is taken before the value is added. For example, if two
					// bindings already exist, the operand gets index 2 and the value appended
					// below lands at position 2, so the two match.
					predicate =
						StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(Schema.CompositionalFluidSeabed.SaltWaterTemperature), simpleTableReference),
							criteria.SaltWaterTemperature.Operator,
							StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, CompositionalFluidSeabedImpl.SaltWaterTemperatureAliasedColumnAlias));
					
					// A non-null set takes precedence over the singleton value. Either way exactly
					// one value operand is appended, which keeps the count in step with the index
					// used above.
					if (criteria.SaltWaterTemperature.SetConstraintValues != null)
					{
						// The explicit cast throws InvalidCastException unless the stored set is
						// actually a double array.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.SaltWaterTemperature.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.SaltWaterTemperature.SingletonConstraintValue)));
					}
					
					return predicate;
				}
				
				// Reached only for BETWEEN and NOT_BETWEEN. It returns null with no binding added.
				return predicate;
			}
			
			/// <summary>
			/// Builds the predicate for the show-all-components flag. It follows the same branch
			/// structure as the temperature method, but the flag is bound as an INTEGER, so boolean
			/// criteria values must be converted before binding.
			/// </summary>
			protected IConditional GetShowAllComponents(CompositionalFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional predicate = null;
				
				ISimpleTableReference simpleTableReference = this.GetSimpleTableReference(Schema.CompositionalFluidSeabed.Name, this.Model.GetEntity(Schema.ModelItem.Name));
				
				// Null and not-null tests on the flag need no conversion because no value is
				// bound.
				if (criteria.ShowAllComponents.Operator == PredicateOperator.IS_NULL || criteria.ShowAllComponents.Operator == PredicateOperator.IS_NOT_NULL)
				{
					predicate =
						StarfishQueryFactory.CreatePredicate(
							StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(Schema.CompositionalFluidSeabed.ShowAllComponents), simpleTableReference),
							criteria.ShowAllComponents.Operator);
					return predicate;
				}
				else if (criteria.ShowAllComponents.Operator != PredicateOperator.BETWEEN && criteria.ShowAllComponents.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The operand is typed INTEGER rather than boolean, which is why both value
					// paths below convert through ConvertToInt32Internal.
					predicate =
						StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(Schema.CompositionalFluidSeabed.ShowAllComponents), simpleTableReference),
							criteria.ShowAllComponents.Operator,
							StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, CompositionalFluidSeabedImpl.ShowAllComponentsAliasedColumnAlias));
					
					if (criteria.ShowAllComponents.SetConstraintValues != null)
					{
						// The array is sized from the set's count, so an empty set yields an empty
						// integer array that is still bound as one value operand.
						int[] convValues = new int[criteria.ShowAllComponents.SetConstraintValues.Count];
						// The cast throws InvalidCastException unless the set is actually a List
						// of bool.
						var setConstraintValues = (List<bool>)criteria.ShowAllComponents.SetConstraintValues;
						for (int index = 0; index < criteria.ShowAllComponents.SetConstraintValues.Count; index++)
						{
							// Each boolean is converted at the same index, keeping the integer
							// array in the original set order.
							convValues[index] = NamedItemSeabedImpl.ConvertToInt32Internal(setConstraintValues[index]);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(convValues)));
					}
					else
					{
						// The single value goes through the same conversion as set members, so
						// both paths bind an integer value for the INTEGER operand.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.ShowAllComponents.SingletonConstraintValue))));
					}
					
					return predicate;
				}
				
				return predicate;
			}
			
			/// <summary>
			/// Builds the sodium ion predicate with the same branches as the temperature method: a
			/// unary null test without a binding, a DOUBLE binary comparison with one appended
			/// binding, or null for BETWEEN and NOT_BETWEEN.
			/// </summary>
			protected IConditional GetSodiumIon(CompositionalFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional predicate = null;
				
				ISimpleTableReference simpleTableReference = this.GetSimpleTableReference(Schema.CompositionalFluidSeabed.Name, this.Model.GetEntity(Schema.ModelItem.Name));
				
				// The operator is checked on the SodiumIon criterion, not on any other field, so
				// each attribute's criterion decides its own branch.
				if (criteria.SodiumIon.Operator == PredicateOperator.IS_NULL || criteria.SodiumIon.Operator == PredicateOperator.IS_NOT_NULL)
				{
					predicate =
						StarfishQueryFactory.CreatePredicate(
							StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(Schema.CompositionalFluidSeabed.SodiumIon), simpleTableReference),
							criteria.SodiumIon.Operator);
					return predicate;
				}
				else if (criteria.SodiumIon.Operator != PredicateOperator.BETWEEN && criteria.SodiumIon.Operator != PredicateOperator.NOT_BETWEEN)
				{
					predicate =
						StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(Schema.CompositionalFluidSeabed.SodiumIon), simpleTableReference),
							criteria.SodiumIon.Operator,
							StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, CompositionalFluidSeabedImpl.SaltWaterTemperatureAliasedColumnAlias));
					
					// A set is cast to a double array and bound whole. Otherwise the singleton
					// value is bound. In both cases the count grows by one.
					if (criteria.SodiumIon.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.SodiumIon.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.SodiumIon.SingletonConstraintValue)));
					}
					
					return predicate;
				}
				
				return predicate;
			}
			
			/// <summary>
			/// Builds the strontium ion predicate in the same way, with a DOUBLE parameter at index
			/// parameterBindings.Count followed by one appended value.
			/// </summary>
			protected IConditional GetStrontiumIon(CompositionalFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional predicate = null;
				
				ISimpleTableReference simpleTableReference = this.GetSimpleTableReference(Schema.CompositionalFluidSeabed.Name, this.Model.GetEntity(Schema.ModelItem.Name));
				
				if (criteria.StrontiumIon.Operator == PredicateOperator.IS_NULL || criteria.StrontiumIon.Operator == PredicateOperator.IS_NOT_NULL)
				{
					predicate =
						StarfishQueryFactory.CreatePredicate(
							StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(Schema.CompositionalFluidSeabed.StrontiumIon), simpleTableReference),
							criteria.StrontiumIon.Operator);
					return predicate;
				}
				else if (criteria.StrontiumIon.Operator != PredicateOperator.BETWEEN && criteria.StrontiumIon.Operator != PredicateOperator.NOT_BETWEEN)
				{
					predicate =
						StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(Schema.CompositionalFluidSeabed.StrontiumIon), simpleTableReference),
							criteria.StrontiumIon.Operator,
							StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, CompositionalFluidSeabedImpl.SaltWaterTemperatureAliasedColumnAlias));
					
					// As in the other DOUBLE attributes, the set path throws InvalidCastException
					// if the stored set is not a double array.
					if (criteria.StrontiumIon.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.StrontiumIon.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.StrontiumIon.SingletonConstraintValue)));
					}
					
					return predicate;
				}
				
				return predicate;
			}
			
			/// <summary>
			/// Builds the sulphate ion predicate. Callers that combine several attributes must keep
			/// calling with the same bindings list so that indices keep increasing, for example 0,
			/// 1, 2 across three comparisons.
			/// </summary>
			protected IConditional GetSulphateIon(CompositionalFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional predicate = null;
				
				ISimpleTableReference simpleTableReference = this.GetSimpleTableReference(Schema.CompositionalFluidSeabed.Name, this.Model.GetEntity(Schema.ModelItem.Name));
				
				if (criteria.SulphateIon.Operator == PredicateOperator.IS_NULL || criteria.SulphateIon.Operator == PredicateOperator.IS_NOT_NULL)
				{
					predicate =
						StarfishQueryFactory.CreatePredicate(
							StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(Schema.CompositionalFluidSeabed.SulphateIon), simpleTableReference),
							criteria.SulphateIon.Operator);
					return predicate;
				}
				else if (criteria.SulphateIon.Operator != PredicateOperator.BETWEEN && criteria.SulphateIon.Operator != PredicateOperator.NOT_BETWEEN)
				{
					predicate =
						StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(Schema.CompositionalFluidSeabed.SulphateIon), simpleTableReference),
							criteria.SulphateIon.Operator,
							StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, CompositionalFluidSeabedImpl.SaltWaterTemperatureAliasedColumnAlias));
					
					// Exactly one binding is added whichever path runs, which the next method's
					// index depends on.
					if (criteria.SulphateIon.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.SulphateIon.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.SulphateIon.SingletonConstraintValue)));
					}
					
					return predicate;
				}
				
				return predicate;
			}
			
			/// <summary>
			/// Builds the total dissolved solids predicate, the last of the DOUBLE attributes,
			/// following the same null-test, comparison or null-return choice.
			/// </summary>
			protected IConditional GetTotalDissolvedSolids(CompositionalFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional predicate = null;
				
				ISimpleTableReference simpleTableReference = this.GetSimpleTableReference(Schema.CompositionalFluidSeabed.Name, this.Model.GetEntity(Schema.ModelItem.Name));
				
				if (criteria.TotalDissolvedSolids.Operator == PredicateOperator.IS_NULL || criteria.TotalDissolvedSolids.Operator == PredicateOperator.IS_NOT_NULL)
				{
					predicate =
						StarfishQueryFactory.CreatePredicate(
							StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(Schema.CompositionalFluidSeabed.TotalDissolvedSolids), simpleTableReference),
							criteria.TotalDissolvedSolids.Operator);
					return predicate;
				}
				else if (criteria.TotalDissolvedSolids.Operator != PredicateOperator.BETWEEN && criteria.TotalDissolvedSolids.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// With no prior bindings the operand gets index 0, and the value added just
					// below becomes binding 0.
					predicate =
						StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(Schema.CompositionalFluidSeabed.TotalDissolvedSolids), simpleTableReference),
							criteria.TotalDissolvedSolids.Operator,
							StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, CompositionalFluidSeabedImpl.SaltWaterTemperatureAliasedColumnAlias));
					
					// The set branch is chosen whenever SetConstraintValues is non-null, even if
					// the singleton value is also present.
					if (criteria.TotalDissolvedSolids.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.TotalDissolvedSolids.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.TotalDissolvedSolids.SingletonConstraintValue)));
					}
					
					return predicate;
				}
				
				// Only BETWEEN and NOT_BETWEEN reach here, and callers receive null with
				// parameterBindings unchanged.
				return predicate;
			}
		}
	}
}
#pragma warning restore 1591
