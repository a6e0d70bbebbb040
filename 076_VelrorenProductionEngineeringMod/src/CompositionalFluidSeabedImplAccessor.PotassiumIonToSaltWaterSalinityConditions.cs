/*
 * Turns the potassium ion, two Richardson, salt water density, density type and salinity criteria
 * of a compositional fluid query into conditionals on columns of the PhysicalProperty entity,
 * which is reached through the pseudo-table alias. Each of the six methods reads one criteria
 * entry's operator and takes one of three paths: a bare null test, a comparison against a numbered
 * parameter, or a null result. The caller's parameterBindings list is the shared state. Every
 * comparison reads the list's Count for its parameter number and then appends exactly one value,
 * so placeholders and values stay aligned in call order. Five of the columns bind doubles, and the
 * density type binds enum values converted to strings.
 */
#pragma warning disable CS0108, CS0114, CS0162, CS0219, CS0164, CS0649

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public partial class CompositionalFluidSeabedImplAccessor : ImplAccessor<IImplCompositionalFluid>, IAbstractEntityImplAccessor<IImplFluid>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		// The object of this class is to transform the query expression created through the dynamic APIs to one that is suitable for the Backing store.
		internal partial class QueryProcessor : FluidSeabedImplAccessor.QueryProcessor
		{
			// Potassium Ion
			protected IConditional GetPotassiumIon(CompositionalFluidAccessor.QueryCriteria criteria,
				IList<IValueOperand> parameterBindings)
			{
				IConditional conditional = null;
				// Each method resolves the PhysicalProperty entity under the pseudo-table alias
				// and then looks up its own column on that reference's QueryEntity.
				ISimpleTableReference tableReferencePhysicalProperty = GetSimpleTableReference(AliasForPseudoTable, Model.GetEntity("PhysicalProperty"));

				//PotassiumIon
				if (criteria.PotassiumIon.Operator == PredicateOperator.IS_NULL || criteria.PotassiumIon.Operator == PredicateOperator.IS_NOT_NULL)
				{
					// IS_NULL and IS_NOT_NULL need no operand value, so a unary predicate is built
					// and returned at once, and parameterBindings is left unchanged.
					conditional = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableReferencePhysicalProperty.QueryEntity.GetAttribute("potassium_ion"), tableReferencePhysicalProperty)
						,
						criteria.PotassiumIon.Operator);
				    return conditional;
				}
				// Every remaining operator except BETWEEN and NOT_BETWEEN takes the
				// single-parameter path below.
				if (criteria.PotassiumIon.Operator != PredicateOperator.BETWEEN && criteria.PotassiumIon.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The parameter number is read from parameterBindings.Count before the value
					// is added, so it equals the index where that value lands. For example, with
					// two bindings already present, the placeholder gets number 2 and the value
					// added next sits at index 2. Adding the value first would shift the
					// placeholder number by one.
					conditional = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableReferencePhysicalProperty.QueryEntity.GetAttribute("potassium_ion"), tableReferencePhysicalProperty),
						criteria.PotassiumIon.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "double"));

					// A supplied set is bound as one array value to the single placeholder;
					// otherwise the singleton value is bound, so either branch adds exactly one
					// entry.
					if (criteria.PotassiumIon.SetConstraintValues != null)
					{
						// The cast to double[] matches the DOUBLE parameter type declared for the
						// placeholder, and it requires the set to be a double[] at run time.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.PotassiumIon.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.PotassiumIon.SingletonConstraintValue)));
					}
					return conditional;
				}
				// Only BETWEEN and NOT_BETWEEN reach this line; for them the method returns null
				// and adds no binding.
				return conditional;
			}
			// Richardson_kIw
			protected IConditional GetRichardsonkoiw(CompositionalFluidAccessor.QueryCriteria criteria,
				IList<IValueOperand> parameterBindings)
			{
				IConditional conditional = null;
				ISimpleTableReference tableReferencePhysicalProperty = GetSimpleTableReference(AliasForPseudoTable, Model.GetEntity("PhysicalProperty"));

				//Richardson_kIw
				if (criteria.Richardsonkoiw.Operator == PredicateOperator.IS_NULL || criteria.Richardsonkoiw.Operator == PredicateOperator.IS_NOT_NULL)
				{
					// This is the same null-test path as the potassium ion method, applied to the
					// richardson_koiw column.
					conditional = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableReferencePhysicalProperty.QueryEntity.GetAttribute("richardson_koiw"), tableReferencePhysicalProperty)
						,
						criteria.Richardsonkoiw.Operator);
				    return conditional;
				}
				if (criteria.Richardsonkoiw.Operator != PredicateOperator.BETWEEN && criteria.Richardsonkoiw.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The comparison binds to the next free parameter number, taken from the
					// current Count in the same way as for potassium ion.
					conditional = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableReferencePhysicalProperty.QueryEntity.GetAttribute("richardson_koiw"), tableReferencePhysicalProperty),
						criteria.Richardsonkoiw.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "double"));

					if (criteria.Richardsonkoiw.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.Richardsonkoiw.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Richardsonkoiw.SingletonConstraintValue)));
					}
					return conditional;
				}
				return conditional;
			}
			// Richardson_kwIo
			protected IConditional GetRichardsonkwio(CompositionalFluidAccessor.QueryCriteria criteria,
				IList<IValueOperand> parameterBindings)
			{
				IConditional conditional = null;
				ISimpleTableReference tableReferencePhysicalProperty = GetSimpleTableReference(AliasForPseudoTable, Model.GetEntity("PhysicalProperty"));

				//Richardson_kwIo
				if (criteria.Richardsonkwio.Operator == PredicateOperator.IS_NULL || criteria.Richardsonkwio.Operator == PredicateOperator.IS_NOT_NULL)
				{
					// The column is looked up as richardson_kwIo, with that mixed case, unlike the
					// all-lower-case name used for the other Richardson column.
					conditional = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableReferencePhysicalProperty.QueryEntity.GetAttribute("richardson_kwIo"), tableReferencePhysicalProperty)
						,
						criteria.Richardsonkwio.Operator);
				    return conditional;
				}
				if (criteria.Richardsonkwio.Operator != PredicateOperator.BETWEEN && criteria.Richardsonkwio.Operator != PredicateOperator.NOT_BETWEEN)
				{
					conditional = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableReferencePhysicalProperty.QueryEntity.GetAttribute("richardson_kwIo"), tableReferencePhysicalProperty),
						criteria.Richardsonkwio.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "double"));

					// One binding is added per call whether a set or a singleton is supplied,
					// which keeps the parameter numbers of later calls in step.
					if (criteria.Richardsonkwio.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.Richardsonkwio.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Richardsonkwio.SingletonConstraintValue)));
					}
					return conditional;
				}
				// The method returns null for the two range operators.
				return conditional;
			}
			// SaltWater_Density
			protected IConditional GetSaltWaterDensity(CompositionalFluidAccessor.QueryCriteria criteria,
				IList<IValueOperand> parameterBindings)
			{
				IConditional conditional = null;
				ISimpleTableReference tableReferencePhysicalProperty = GetSimpleTableReference(AliasForPseudoTable, Model.GetEntity("PhysicalProperty"));

				//SaltWater_Density
				if (criteria.SaltWaterDensity.Operator == PredicateOperator.IS_NULL || criteria.SaltWaterDensity.Operator == PredicateOperator.IS_NOT_NULL)
				{
					// A null test on saltWaterDensity binds no value.
					conditional = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableReferencePhysicalProperty.QueryEntity.GetAttribute("saltWaterDensity"), tableReferencePhysicalProperty)
						,
						criteria.SaltWaterDensity.Operator);
				    return conditional;
				}
				if (criteria.SaltWaterDensity.Operator != PredicateOperator.BETWEEN && criteria.SaltWaterDensity.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The placeholder number is the Count read before the Add below, so the
					// density value lands at that index.
					conditional = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableReferencePhysicalProperty.QueryEntity.GetAttribute("saltWaterDensity"), tableReferencePhysicalProperty),
						criteria.SaltWaterDensity.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "double"));

					if (criteria.SaltWaterDensity.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.SaltWaterDensity.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.SaltWaterDensity.SingletonConstraintValue)));
					}
					return conditional;
				}
				return conditional;
			}
			// SaltWater_DensityType
			protected IConditional GetSaltWaterDensityType(CompositionalFluidAccessor.QueryCriteria criteria,
				IList<IValueOperand> parameterBindings)
			{
				IConditional conditional = null;
				ISimpleTableReference tableReferencePhysicalProperty = GetSimpleTableReference(AliasForPseudoTable, Model.GetEntity("PhysicalProperty"));

				//SaltWater_DensityType
				if (criteria.SaltWaterDensityType.Operator == PredicateOperator.IS_NULL || criteria.SaltWaterDensityType.Operator == PredicateOperator.IS_NOT_NULL)
				{
					conditional = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableReferencePhysicalProperty.QueryEntity.GetAttribute("saltWaterDensityType"), tableReferencePhysicalProperty)
						,
						criteria.SaltWaterDensityType.Operator);
				    return conditional;
				}
				if (criteria.SaltWaterDensityType.Operator != PredicateOperator.BETWEEN && criteria.SaltWaterDensityType.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The density type is compared as text: the placeholder is NVARCHAR, and
					// unlike the double columns no type name argument is passed.
					conditional = StarfishQueryFactory.CreateBinaryPredicate(
		StarfishQueryFactory.CreateAttributeOperand(tableReferencePhysicalProperty.QueryEntity.GetAttribute("saltWaterDensityType"), tableReferencePhysicalProperty),
		criteria.SaltWaterDensityType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR));

					if (criteria.SaltWaterDensityType.SetConstraintValues != null)
					{
						// The string array is sized from the set's Count and filled in the same
						// order, so enum value i becomes string i.
						string[] strs = new string[criteria.SaltWaterDensityType.SetConstraintValues.Count];
						// This cast requires the set to be a List<SaltWaterDensityType> at run
						// time; any other collection type throws InvalidCastException.
						List<SaltWaterDensityType> enumVals = (List<SaltWaterDensityType>)criteria.SaltWaterDensityType.SetConstraintValues;
						for (int i = 0; i < criteria.SaltWaterDensityType.SetConstraintValues.Count; i++)
						{
							// Each enum value goes through
							// CompositionalFluidSeabedImpl.ConvertToString so that it matches the
							// NVARCHAR placeholder.
							strs[i] = CompositionalFluidSeabedImpl.ConvertToString(enumVals[i]);
						}
						// The whole converted array goes in as one binding for the one
						// placeholder.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(strs)));
					}
					else
					{
						// A single enum value is converted the same way before it is bound.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
							CompositionalFluidSeabedImpl.ConvertToString(criteria.SaltWaterDensityType.SingletonConstraintValue))));
					}
					return conditional;
				}
				// The method returns null for BETWEEN and NOT_BETWEEN without touching
				// parameterBindings.
				return conditional;
			}
			// SaltWater_Salinity
			protected IConditional GetSaltWaterSalinity(CompositionalFluidAccessor.QueryCriteria criteria,
				IList<IValueOperand> parameterBindings)
			{
				IConditional conditional = null;
				ISimpleTableReference tableReferencePhysicalProperty = GetSimpleTableReference(AliasForPseudoTable, Model.GetEntity("PhysicalProperty"));

				//SaltWater_Salinity
				if (criteria.SaltWaterSalinity.Operator == PredicateOperator.IS_NULL || criteria.SaltWaterSalinity.Operator == PredicateOperator.IS_NOT_NULL)
				{
					// Null tests on saltWaterSalinity return at once with no binding.
					conditional = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableReferencePhysicalProperty.QueryEntity.GetAttribute("saltWaterSalinity"), tableReferencePhysicalProperty)
						,
						criteria.SaltWaterSalinity.Operator);
				    return conditional;
				}
				if (criteria.SaltWaterSalinity.Operator != PredicateOperator.BETWEEN && criteria.SaltWaterSalinity.Operator != PredicateOperator.NOT_BETWEEN)
				{
					// The parameter number again comes from the current Count, ahead of the Add
					// that fills it.
					conditional = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableReferencePhysicalProperty.QueryEntity.GetAttribute("saltWaterSalinity"), tableReferencePhysicalProperty),
						criteria.SaltWaterSalinity.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "double"));

					if (criteria.SaltWaterSalinity.SetConstraintValues != null)
					{
						// The set is bound as one double[] value, matching the DOUBLE placeholder.
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.SaltWaterSalinity.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.SaltWaterSalinity.SingletonConstraintValue)));
					}
					return conditional;
				}
				// Only the range operators reach this line, and they get null.
				return conditional;
			}

		} //end of class QueryProcessor    
	} // End class CompositionalFluidSeabedImplAccessor
}
#pragma warning restore CS0108, CS0114, CS0162, CS0219, CS0164, CS0649
