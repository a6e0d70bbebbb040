/*
 * Turns a compositional-fluid criteria object into query conditions and orderings on the fluid
 * entity, appending them to lists the caller supplies. MakeQueryFromCriteria checks each criterion
 * property in a fixed order. A set property whose Operator is present yields a condition from its
 * matching Get builder, and most set properties also register an ordering on the attribute of the
 * same name. The same conditions and parameterBindings lists then go, with the original criteria
 * object, to the base FluidSeabedImplAccessor.QueryProcessor call. A missing emulsion condition
 * ends the method with false before that call, and the seabed table reference is stored in
 * TableReferences only after the base call returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public partial class CompositionalFluidSeabedImplAccessor : ImplAccessor<IImplCompositionalFluid>, IAbstractEntityImplAccessor<IImplFluid>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
	{

		internal partial class QueryProcessor : FluidSeabedImplAccessor.QueryProcessor
		{
			#region Overriden Methods

			/// <summary>
			/// Returns false only when EmulsionData is set and GetEmulsionData yields null;
			/// otherwise it returns whatever the base implementation returns. Any conditions
			/// appended before an early false return stay in the caller's list, because nothing
			/// here removes them. Conditions are appended in the order the properties are tested,
			/// so this order decides their position in the list.
			/// </summary>
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
			{
				IStructuredQueryFactory F = new StructuredQueryFactory();
				// The direct cast throws InvalidCastException if the caller passes another
				// criteria type. A null xcriteria casts to null and then fails with
				// NullReferenceException at the first property access below.
				CompositionalFluidAccessor.QueryCriteria criteria = (CompositionalFluidAccessor.QueryCriteria)xcriteria;
				#region Handle Sub-type
				bool processingResult = true;
				// A null criterion property means that criterion plays no part in the query; this
				// null test guards every member access inside the block.
				if (criteria.ComponentFractionType != null)
				{
					if (criteria.ComponentFractionType.Operator != null)
					{
						// Each builder receives the whole criteria object and the shared
						// parameterBindings list, so any bindings a builder adds land in the
						// caller's list alongside those of the other builders.
						AddIfNonNull(conditions, GetComponentFractionType(criteria, parameterBindings));
					}
					if (criteria.ComponentFractionType.Ordering != Ordering.None)
					{
						throw new NotImplementedException();
					}
				}
				// Condition and ordering are independent here. For example, UseTunedFractions with
				// a null Operator and an ascending Ordering adds no condition but still passes its
				// ordering on, while a set Operator with Ordering.None adds only the condition.
				if (criteria.UseTunedFractions != null)
				{
					if (criteria.UseTunedFractions.Operator != null)
					{
						AddIfNonNull(conditions, GetUseTunedFractions(criteria, parameterBindings));
					}
					// The table reference is fetched by the seabed attribute name and the Fluid
					// entity. Its QueryEntity supplies the attribute that the ordering operand
					// points at.
					var CompositionalFluidSeabedTableReference = GetSimpleTableReference(AttributeNames.AttributeName_CompositionalFluidSeabed, Model.GetEntity(EntityNames.EntityName_Fluid));
					// Both Ordering and OrderRank are passed on, so the helper that decides
					// whether an ordering is added receives the rank together with the direction;
					// nothing here filters on Ordering.None.
					AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(CompositionalFluidSeabedTableReference.QueryEntity.GetAttribute(AttributeNames.AttributeName_UseTunedFractions), CompositionalFluidSeabedTableReference), criteria.UseTunedFractions.Ordering, criteria.UseTunedFractions.OrderRank);
				}
				// Same pattern as UseTunedFractions: an optional condition from
				// GetShowAllComponents, then an ordering operand on the ShowAllComponents
				// attribute.
				if (criteria.ShowAllComponents != null)
				{
					if (criteria.ShowAllComponents.Operator != null)
					{
						AddIfNonNull(conditions, GetShowAllComponents(criteria, parameterBindings));
					}
					var CompositionalFluidSeabedTableReference = GetSimpleTableReference(AttributeNames.AttributeName_CompositionalFluidSeabed, Model.GetEntity(EntityNames.EntityName_Fluid));
					AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(CompositionalFluidSeabedTableReference.QueryEntity.GetAttribute(AttributeNames.AttributeName_ShowAllComponents), CompositionalFluidSeabedTableReference), criteria.ShowAllComponents.Ordering, criteria.ShowAllComponents.OrderRank);
				}
				// LiquidViscosityCalc adds a condition only when its Operator is set.
				if (criteria.LiquidViscosityCalc != null)
				{
					if (criteria.LiquidViscosityCalc.Operator != null)
					{
						AddIfNonNull(conditions, GetLiquidViscosityCalc(criteria, parameterBindings));
					}
					if (criteria.LiquidViscosityCalc.Ordering != Ordering.None)
					{
						throw new NotImplementedException();
					}
				}
				// The builder for UseBraunerUllmanEquation is called only when an Operator is set,
				// and the ordering operand is built on the attribute of the same name.
				if (criteria.UseBraunerUllmanEquation != null)
				{
					if (criteria.UseBraunerUllmanEquation.Operator != null)
					{
						AddIfNonNull(conditions, GetUseBraunerUllmanEquation(criteria, parameterBindings));
					}
					// Each block repeats the table-reference lookup rather than reusing one from
					// an earlier block, so each block stands alone and can be moved or removed
					// without touching the others.
					var CompositionalFluidSeabedTableReference = GetSimpleTableReference(AttributeNames.AttributeName_CompositionalFluidSeabed, Model.GetEntity(EntityNames.EntityName_Fluid));
					AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(CompositionalFluidSeabedTableReference.QueryEntity.GetAttribute(AttributeNames.AttributeName_UseBraunerUllmanEquation), CompositionalFluidSeabedTableReference), criteria.UseBraunerUllmanEquation.Ordering, criteria.UseBraunerUllmanEquation.OrderRank);
				}
				// UserWatercutCutOff follows the condition-then-ordering pattern; its ordering
				// targets the UserWatercutCutOff attribute.
				if (criteria.UserWatercutCutOff != null)
				{
					if (criteria.UserWatercutCutOff.Operator != null)
					{
						AddIfNonNull(conditions, GetUserWatercutCutOff(criteria, parameterBindings));
					}
					var CompositionalFluidSeabedTableReference = GetSimpleTableReference(AttributeNames.AttributeName_CompositionalFluidSeabed, Model.GetEntity(EntityNames.EntityName_Fluid));
					AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(CompositionalFluidSeabedTableReference.QueryEntity.GetAttribute(AttributeNames.AttributeName_UserWatercutCutOff), CompositionalFluidSeabedTableReference), criteria.UserWatercutCutOff.Ordering, criteria.UserWatercutCutOff.OrderRank);
				}
				// VandUserk1 and VandUserk2 are handled in separate blocks, each with its own
				// builder and attribute name, so either can be set without the other.
				if (criteria.VandUserk1 != null)
				{
					if (criteria.VandUserk1.Operator != null)
					{
						AddIfNonNull(conditions, GetVandUserk1(criteria, parameterBindings));
					}
					var CompositionalFluidSeabedTableReference = GetSimpleTableReference(AttributeNames.AttributeName_CompositionalFluidSeabed, Model.GetEntity(EntityNames.EntityName_Fluid));
					AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(CompositionalFluidSeabedTableReference.QueryEntity.GetAttribute(AttributeNames.AttributeName_VandUserk1), CompositionalFluidSeabedTableReference), criteria.VandUserk1.Ordering, criteria.VandUserk1.OrderRank);
				}
				if (criteria.VandUserk2 != null)
				{
					if (criteria.VandUserk2.Operator != null)
					{
						AddIfNonNull(conditions, GetVandUserk2(criteria, parameterBindings));
					}
					var CompositionalFluidSeabedTableReference = GetSimpleTableReference(AttributeNames.AttributeName_CompositionalFluidSeabed, Model.GetEntity(EntityNames.EntityName_Fluid));
					AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(CompositionalFluidSeabedTableReference.QueryEntity.GetAttribute(AttributeNames.AttributeName_VandUserk2), CompositionalFluidSeabedTableReference), criteria.VandUserk2.Ordering, criteria.VandUserk2.OrderRank);
				}
				// Richardsonkoiw and Richardsonkwio are separate criteria with separate builders
				// and attributes; this block handles only the first of the two.
				if (criteria.Richardsonkoiw != null)
				{
					if (criteria.Richardsonkoiw.Operator != null)
					{
						AddIfNonNull(conditions, GetRichardsonkoiw(criteria, parameterBindings));
					}
					var CompositionalFluidSeabedTableReference = GetSimpleTableReference(AttributeNames.AttributeName_CompositionalFluidSeabed, Model.GetEntity(EntityNames.EntityName_Fluid));
					AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(CompositionalFluidSeabedTableReference.QueryEntity.GetAttribute(AttributeNames.AttributeName_Richardsonkoiw), CompositionalFluidSeabedTableReference), criteria.Richardsonkoiw.Ordering, criteria.Richardsonkoiw.OrderRank);
				}
				// The second Richardson criterion uses its own attribute name for the ordering
				// operand, so the two never share an ordering entry.
				if (criteria.Richardsonkwio != null)
				{
					if (criteria.Richardsonkwio.Operator != null)
					{
						AddIfNonNull(conditions, GetRichardsonkwio(criteria, parameterBindings));
					}
					var CompositionalFluidSeabedTableReference = GetSimpleTableReference(AttributeNames.AttributeName_CompositionalFluidSeabed, Model.GetEntity(EntityNames.EntityName_Fluid));
					AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(CompositionalFluidSeabedTableReference.QueryEntity.GetAttribute(AttributeNames.AttributeName_Richardsonkwio), CompositionalFluidSeabedTableReference), criteria.Richardsonkwio.Ordering, criteria.Richardsonkwio.OrderRank);
				}
				// The ion criteria from here through BromideIon use an identical block shape,
				// differing only in the builder called and the attribute name used for ordering.
				if (criteria.SodiumIon != null)
				{
					if (criteria.SodiumIon.Operator != null)
					{
						AddIfNonNull(conditions, GetSodiumIon(criteria, parameterBindings));
					}
					var CompositionalFluidSeabedTableReference = GetSimpleTableReference(AttributeNames.AttributeName_CompositionalFluidSeabed, Model.GetEntity(EntityNames.EntityName_Fluid));
					AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(CompositionalFluidSeabedTableReference.QueryEntity.GetAttribute(AttributeNames.AttributeName_SodiumIon), CompositionalFluidSeabedTableReference), criteria.SodiumIon.Ordering, criteria.SodiumIon.OrderRank);
				}
				// Calcium ion criterion: optional condition from GetCalciumIon, then an ordering
				// operand on the CalciumIon attribute.
				if (criteria.CalciumIon != null)
				{
					if (criteria.CalciumIon.Operator != null)
					{
						AddIfNonNull(conditions, GetCalciumIon(criteria, parameterBindings));
					}
					var CompositionalFluidSeabedTableReference = GetSimpleTableReference(AttributeNames.AttributeName_CompositionalFluidSeabed, Model.GetEntity(EntityNames.EntityName_Fluid));
					AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(CompositionalFluidSeabedTableReference.QueryEntity.GetAttribute(AttributeNames.AttributeName_CalciumIon), CompositionalFluidSeabedTableReference), criteria.CalciumIon.Ordering, criteria.CalciumIon.OrderRank);
				}
				// Magnesium ion criterion, same shape as the other ion blocks.
				if (criteria.MagnesiumIon != null)
				{
					if (criteria.MagnesiumIon.Operator != null)
					{
						AddIfNonNull(conditions, GetMagnesiumIon(criteria, parameterBindings));
					}
					var CompositionalFluidSeabedTableReference = GetSimpleTableReference(AttributeNames.AttributeName_CompositionalFluidSeabed, Model.GetEntity(EntityNames.EntityName_Fluid));
					AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(CompositionalFluidSeabedTableReference.QueryEntity.GetAttribute(AttributeNames.AttributeName_MagnesiumIon), CompositionalFluidSeabedTableReference), criteria.MagnesiumIon.Ordering, criteria.MagnesiumIon.OrderRank);
				}
				// Potassium ion criterion, same shape as the other ion blocks.
				if (criteria.PotassiumIon != null)
				{
					if (criteria.PotassiumIon.Operator != null)
					{
						AddIfNonNull(conditions, GetPotassiumIon(criteria, parameterBindings));
					}
					var CompositionalFluidSeabedTableReference = GetSimpleTableReference(AttributeNames.AttributeName_CompositionalFluidSeabed, Model.GetEntity(EntityNames.EntityName_Fluid));
					AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(CompositionalFluidSeabedTableReference.QueryEntity.GetAttribute(AttributeNames.AttributeName_PotassiumIon), CompositionalFluidSeabedTableReference), criteria.PotassiumIon.Ordering, criteria.PotassiumIon.OrderRank);
				}
				// Strontium ion criterion, same shape as the other ion blocks.
				if (criteria.StrontiumIon != null)
				{
					if (criteria.StrontiumIon.Operator != null)
					{
						AddIfNonNull(conditions, GetStrontiumIon(criteria, parameterBindings));
					}
					var CompositionalFluidSeabedTableReference = GetSimpleTableReference(AttributeNames.AttributeName_CompositionalFluidSeabed, Model.GetEntity(EntityNames.EntityName_Fluid));
					AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(CompositionalFluidSeabedTableReference.QueryEntity.GetAttribute(AttributeNames.AttributeName_StrontiumIon), CompositionalFluidSeabedTableReference), criteria.StrontiumIon.Ordering, criteria.StrontiumIon.OrderRank);
				}
				// Barium ion criterion, same shape as the other ion blocks.
				if (criteria.BariumIon != null)
				{
					if (criteria.BariumIon.Operator != null)
					{
						AddIfNonNull(conditions, GetBariumIon(criteria, parameterBindings));
					}
					var CompositionalFluidSeabedTableReference = GetSimpleTableReference(AttributeNames.AttributeName_CompositionalFluidSeabed, Model.GetEntity(EntityNames.EntityName_Fluid));
					AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(CompositionalFluidSeabedTableReference.QueryEntity.GetAttribute(AttributeNames.AttributeName_BariumIon), CompositionalFluidSeabedTableReference), criteria.BariumIon.Ordering, criteria.BariumIon.OrderRank);
				}
				// Iron ion criterion, same shape as the other ion blocks.
				if (criteria.IronIon != null)
				{
					if (criteria.IronIon.Operator != null)
					{
						AddIfNonNull(conditions, GetIronIon(criteria, parameterBindings));
					}
					var CompositionalFluidSeabedTableReference = GetSimpleTableReference(AttributeNames.AttributeName_CompositionalFluidSeabed, Model.GetEntity(EntityNames.EntityName_Fluid));
					AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(CompositionalFluidSeabedTableReference.QueryEntity.GetAttribute(AttributeNames.AttributeName_IronIon), CompositionalFluidSeabedTableReference), criteria.IronIon.Ordering, criteria.IronIon.OrderRank);
				}
				// Chloride ion criterion, the first of the anion blocks that follow the same
				// pattern.
				if (criteria.ChlorideIon != null)
				{
					if (criteria.ChlorideIon.Operator != null)
					{
						AddIfNonNull(conditions, GetChlorideIon(criteria, parameterBindings));
					}
					var CompositionalFluidSeabedTableReference = GetSimpleTableReference(AttributeNames.AttributeName_CompositionalFluidSeabed, Model.GetEntity(EntityNames.EntityName_Fluid));
					AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(CompositionalFluidSeabedTableReference.QueryEntity.GetAttribute(AttributeNames.AttributeName_ChlorideIon), CompositionalFluidSeabedTableReference), criteria.ChlorideIon.Ordering, criteria.ChlorideIon.OrderRank);
				}
				// Sulphate ion criterion, same shape as the other ion blocks.
				if (criteria.SulphateIon != null)
				{
					if (criteria.SulphateIon.Operator != null)
					{
						AddIfNonNull(conditions, GetSulphateIon(criteria, parameterBindings));
					}
					var CompositionalFluidSeabedTableReference = GetSimpleTableReference(AttributeNames.AttributeName_CompositionalFluidSeabed, Model.GetEntity(EntityNames.EntityName_Fluid));
					AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(CompositionalFluidSeabedTableReference.QueryEntity.GetAttribute(AttributeNames.AttributeName_SulphateIon), CompositionalFluidSeabedTableReference), criteria.SulphateIon.Ordering, criteria.SulphateIon.OrderRank);
				}
				// Bicarbonate ion criterion, same shape as the other ion blocks.
				if (criteria.BicarbonateIon != null)
				{
					if (criteria.BicarbonateIon.Operator != null)
					{
						AddIfNonNull(conditions, GetBicarbonateIon(criteria, parameterBindings));
					}
					var CompositionalFluidSeabedTableReference = GetSimpleTableReference(AttributeNames.AttributeName_CompositionalFluidSeabed, Model.GetEntity(EntityNames.EntityName_Fluid));
					AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(CompositionalFluidSeabedTableReference.QueryEntity.GetAttribute(AttributeNames.AttributeName_BicarbonateIon), CompositionalFluidSeabedTableReference), criteria.BicarbonateIon.Ordering, criteria.BicarbonateIon.OrderRank);
				}
				// Bromide ion criterion, the last of the ion blocks.
				if (criteria.BromideIon != null)
				{
					if (criteria.BromideIon.Operator != null)
					{
						AddIfNonNull(conditions, GetBromideIon(criteria, parameterBindings));
					}
					var CompositionalFluidSeabedTableReference = GetSimpleTableReference(AttributeNames.AttributeName_CompositionalFluidSeabed, Model.GetEntity(EntityNames.EntityName_Fluid));
					AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(CompositionalFluidSeabedTableReference.QueryEntity.GetAttribute(AttributeNames.AttributeName_BromideIon), CompositionalFluidSeabedTableReference), criteria.BromideIon.Ordering, criteria.BromideIon.OrderRank);
				}
				// TotalDissolvedSolids is handled like the ion criteria, with a condition from its
				// builder and an ordering on the TotalDissolvedSolids attribute.
				if (criteria.TotalDissolvedSolids != null)
				{
					if (criteria.TotalDissolvedSolids.Operator != null)
					{
						AddIfNonNull(conditions, GetTotalDissolvedSolids(criteria, parameterBindings));
					}
					var CompositionalFluidSeabedTableReference = GetSimpleTableReference(AttributeNames.AttributeName_CompositionalFluidSeabed, Model.GetEntity(EntityNames.EntityName_Fluid));
					AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(CompositionalFluidSeabedTableReference.QueryEntity.GetAttribute(AttributeNames.AttributeName_TotalDissolvedSolids), CompositionalFluidSeabedTableReference), criteria.TotalDissolvedSolids.Ordering, criteria.TotalDissolvedSolids.OrderRank);
				}
				// SaltWaterDensityType adds a condition only when its Operator is set.
				if (criteria.SaltWaterDensityType != null)
				{
					if (criteria.SaltWaterDensityType.Operator != null)
					{
						AddIfNonNull(conditions, GetSaltWaterDensityType(criteria, parameterBindings));
					}
					if (criteria.SaltWaterDensityType.Ordering != Ordering.None)
					{
						throw new NotImplementedException();
					}
				}
				// The salt-water density, salinity and temperature criteria that follow each add
				// an ordering on their own attribute, independently of the density-type block
				// above.
				if (criteria.SaltWaterDensity != null)
				{
					if (criteria.SaltWaterDensity.Operator != null)
					{
						AddIfNonNull(conditions, GetSaltWaterDensity(criteria, parameterBindings));
					}
					var CompositionalFluidSeabedTableReference = GetSimpleTableReference(AttributeNames.AttributeName_CompositionalFluidSeabed, Model.GetEntity(EntityNames.EntityName_Fluid));
					AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(CompositionalFluidSeabedTableReference.QueryEntity.GetAttribute(AttributeNames.AttributeName_SaltWaterDensity), CompositionalFluidSeabedTableReference), criteria.SaltWaterDensity.Ordering, criteria.SaltWaterDensity.OrderRank);
				}
				// Salinity criterion: optional condition, then an ordering operand on the
				// SaltWaterSalinity attribute.
				if (criteria.SaltWaterSalinity != null)
				{
					if (criteria.SaltWaterSalinity.Operator != null)
					{
						AddIfNonNull(conditions, GetSaltWaterSalinity(criteria, parameterBindings));
					}
					var CompositionalFluidSeabedTableReference = GetSimpleTableReference(AttributeNames.AttributeName_CompositionalFluidSeabed, Model.GetEntity(EntityNames.EntityName_Fluid));
					AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(CompositionalFluidSeabedTableReference.QueryEntity.GetAttribute(AttributeNames.AttributeName_SaltWaterSalinity), CompositionalFluidSeabedTableReference), criteria.SaltWaterSalinity.Ordering, criteria.SaltWaterSalinity.OrderRank);
				}
				// Temperature criterion: optional condition, then an ordering operand on the
				// SaltWaterTemperature attribute.
				if (criteria.SaltWaterTemperature != null)
				{
					if (criteria.SaltWaterTemperature.Operator != null)
					{
						AddIfNonNull(conditions, GetSaltWaterTemperature(criteria, parameterBindings));
					}
					var CompositionalFluidSeabedTableReference = GetSimpleTableReference(AttributeNames.AttributeName_CompositionalFluidSeabed, Model.GetEntity(EntityNames.EntityName_Fluid));
					AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(CompositionalFluidSeabedTableReference.QueryEntity.GetAttribute(AttributeNames.AttributeName_SaltWaterTemperature), CompositionalFluidSeabedTableReference), criteria.SaltWaterTemperature.Ordering, criteria.SaltWaterTemperature.OrderRank);
				}
				// Unlike the other criteria, EmulsionData is not gated on an Operator.
				// GetEmulsionData is always called once the property is set.
				if (criteria.EmulsionData != null)
				{
					IConditional emulsionCondition = GetEmulsionData(criteria, parameterBindings);
					// A null result here is treated as failure, not as "no condition". For
					// example, if EmulsionData is set but the builder returns null, the method
					// returns false at once: ComponentFractions and the base call are skipped, and
					// TableReferences is left unchanged.
					if (emulsionCondition != null)
					{
						AddIfNonNull(conditions, emulsionCondition);
					}
					else
					{
						// Returning here also skips the TableReferences assignment below, so any
						// code that relies on that entry after a false result sees whatever value
						// it held before this call.
						return false;
					}
					if (criteria.EmulsionData.Ordering != Ordering.None)
					{
						throw new NotImplementedException();
					}
				}
				// ComponentFractions adds a condition from GetComponentFractions only when its
				// Operator is set.
				if (criteria.ComponentFractions != null)
				{
					if (criteria.ComponentFractions.Operator != null)
					{
						AddIfNonNull(conditions, GetComponentFractions(criteria, parameterBindings));
					}
					if (criteria.ComponentFractions.Ordering != Ordering.None)
					{
						throw new NotImplementedException();
					}
				}
				// The base call runs only after every subtype criterion has appended its
				// conditions, so base conditions follow them in the list. Its return value
				// replaces the local result and becomes the method's result.
				processingResult = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
				#endregion
				#region Create Table References
				// The seabed table-reference entry is overwritten after all conditions and
				// orderings are built, using a new reference created from the Fluid entity and the
				// seabed attribute name.
				TableReferences[AttributeNames.AttributeName_CompositionalFluidSeabed] = AbstractQueryProcessor.StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(EntityNames.EntityName_Fluid), AttributeNames.AttributeName_CompositionalFluidSeabed);
				var lastEntity = Model.GetEntity(EntityNames.EntityName_Fluid);
				var lastEntityRef = GetSimpleTableReference(AttributeNames.AttributeName_CompositionalFluidSeabed, lastEntity);
				#endregion
				// This value is the base call's result, because the only other way out of the
				// method is the early false return.
				return processingResult;
			}

			#endregion

			private static string[] ms_ConcreteSubtypeNames = new string[] { EntityNames.EntityName_Fluid };
		}
	}
}
