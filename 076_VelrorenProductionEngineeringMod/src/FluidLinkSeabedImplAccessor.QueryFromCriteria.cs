/*
 * Turns a fluid-link query criteria object into filter conditions and sort orderings for the
 * seabed implementation, then passes the same lists to the equipment-level processor so that
 * inherited criteria are added as well. Each criterion that is set adds a condition built by its
 * matching Get helper, and that helper also receives the binding list. Most scalar fluid
 * attributes also register an ordering against a table reference named "Fluid". A reference
 * criterion that is set but yields no conditional stops the whole build with false. The caller
 * owns the conditions and parameterBindings lists, and they are filled in place in the order the
 * criteria are checked here.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

#pragma warning disable 1591 // Ignore "Missing XML comment for publicly visible type or member"

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public partial class FluidLinkSeabedImplAccessor : ImplAccessor<IImplFluidLink>, IAbstractEntityImplAccessor<IImplFluidLink>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		new internal partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// The result is false when a set reference criterion cannot be turned into a
			/// conditional; otherwise it is whatever the base processor returns. Conditions added
			/// before a false return stay in the caller's list.
			/// </summary>
			override public bool MakeQueryFromCriteria( AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings )
			{
				IStructuredQueryFactory structuredQueryFactory =
					new StructuredQueryFactory();

				// The cast needs xcriteria to be a FluidLinkAccessor.QueryCriteria or a derived
				// type, and any other type throws InvalidCastException. A null xcriteria casts to
				// null, and the first property access below then throws NullReferenceException.
				var criteria = (FluidLinkAccessor.QueryCriteria) xcriteria;

				
		// A null criterion leaves this field out of the query. The filter is added only when
		// Operator is non-null, but the if has no braces, so the two ordering lines run whenever
		// the criterion is present. A criterion that sets only Ordering therefore sorts without
		// filtering.
		if ( criteria.ReservoirPressure != null )
		{
			if ( criteria.ReservoirPressure.Operator != null )
				AddIfNonNull( conditions, GetReservoirPressure(criteria, parameterBindings) );
				// The ordering operand is the Fluid entity's reservoir-pressure attribute read
				// through the "Fluid" table reference, so sorting uses the linked fluid's value.
				// The ordering direction and rank come straight from the criterion.
				ISimpleTableReference fluidTableReference = GetSimpleTableReference("Fluid", Model.GetEntity("Fluid"));
				this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(FluidAccessor.GetReservoirPressureAttribute(fluidTableReference.QueryEntity), fluidTableReference), criteria.ReservoirPressure.Ordering, criteria.ReservoirPressure.OrderRank);
		}
		
				
		// Same filter-plus-ordering pattern as reservoir pressure, using the temperature attribute
		// getter on FluidAccessor.
		if ( criteria.ReservoirTemperature != null )
		{
			if ( criteria.ReservoirTemperature.Operator != null )
				AddIfNonNull( conditions, GetReservoirTemperature(criteria, parameterBindings) );
				ISimpleTableReference fluidTableReference = GetSimpleTableReference("Fluid", Model.GetEntity("Fluid"));
				this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(FluidAccessor.GetReservoirTemperatureAttribute(fluidTableReference.QueryEntity), fluidTableReference), criteria.ReservoirTemperature.Ordering, criteria.ReservoirTemperature.OrderRank);
		}
		
				
		// Like UseGasRatio and UseWaterRatio below, this criterion only filters and never
		// registers an ordering, even when Ordering is set.
		if ( criteria.CompletionTestType != null )
		{
			if ( criteria.CompletionTestType.Operator != null )
				AddIfNonNull( conditions, GetCompletionTestType(criteria, parameterBindings) );
		}
		
				
		// The ordering is registered against the UseTestData attribute even when Operator is null.
		if ( criteria.UseTestData != null )
		{
			if ( criteria.UseTestData.Operator != null )
				AddIfNonNull( conditions, GetUseTestData(criteria, parameterBindings) );
				ISimpleTableReference fluidTableReference = GetSimpleTableReference("Fluid", Model.GetEntity("Fluid"));
				this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(FluidAccessor.GetUseTestDataAttribute(fluidTableReference.QueryEntity), fluidTableReference), criteria.UseTestData.Ordering, criteria.UseTestData.OrderRank);
		}
		
				
		// Same unbraced pattern: the coning-data flag adds a filter only with an operator, but it
		// sorts whenever the criterion is present.
		if ( criteria.UseConingData != null )
		{
			if ( criteria.UseConingData.Operator != null )
				AddIfNonNull( conditions, GetUseConingData(criteria, parameterBindings) );
				ISimpleTableReference fluidTableReference = GetSimpleTableReference("Fluid", Model.GetEntity("Fluid"));
				this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(FluidAccessor.GetUseConingDataAttribute(fluidTableReference.QueryEntity), fluidTableReference), criteria.UseConingData.Ordering, criteria.UseConingData.OrderRank);
		}
		
				
		// The coned gas gravity sorts on its own Fluid attribute using the same rules as the flags
		// above.
		if ( criteria.ConedGasSG != null )
		{
			if ( criteria.ConedGasSG.Operator != null )
				AddIfNonNull( conditions, GetConedGasSG(criteria, parameterBindings) );
				ISimpleTableReference fluidTableReference = GetSimpleTableReference("Fluid", Model.GetEntity("Fluid"));
				this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(FluidAccessor.GetConedGasSGAttribute(fluidTableReference.QueryEntity), fluidTableReference), criteria.ConedGasSG.Ordering, criteria.ConedGasSG.OrderRank);
		}
		
				
		// Filter only, with no ordering.
		if ( criteria.UseGasRatio != null )
		{
			if ( criteria.UseGasRatio.Operator != null )
				AddIfNonNull( conditions, GetUseGasRatio(criteria, parameterBindings) );
		}
		
				
		if ( criteria.UseWaterRatio != null )
		{
			if ( criteria.UseWaterRatio.Operator != null )
				AddIfNonNull( conditions, GetUseWaterRatio(criteria, parameterBindings) );
		}
		
				
		// GOR, OGR, GLR, LGR, GWR, WGR and WaterCut repeat the same shape, and each reads its own
		// attribute getter on FluidAccessor for the sort operand.
		if ( criteria.GOR != null )
		{
			if ( criteria.GOR.Operator != null )
				AddIfNonNull( conditions, GetGOR(criteria, parameterBindings) );
				ISimpleTableReference fluidTableReference = GetSimpleTableReference("Fluid", Model.GetEntity("Fluid"));
				this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(FluidAccessor.GetGORAttribute(fluidTableReference.QueryEntity), fluidTableReference), criteria.GOR.Ordering, criteria.GOR.OrderRank);
		}
		
				
		if ( criteria.OGR != null )
		{
			if ( criteria.OGR.Operator != null )
				AddIfNonNull( conditions, GetOGR(criteria, parameterBindings) );
				ISimpleTableReference fluidTableReference = GetSimpleTableReference("Fluid", Model.GetEntity("Fluid"));
				this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(FluidAccessor.GetOGRAttribute(fluidTableReference.QueryEntity), fluidTableReference), criteria.OGR.Ordering, criteria.OGR.OrderRank);
		}
		
				
		if ( criteria.GLR != null )
		{
			if ( criteria.GLR.Operator != null )
				AddIfNonNull( conditions, GetGLR(criteria, parameterBindings) );
				ISimpleTableReference fluidTableReference = GetSimpleTableReference("Fluid", Model.GetEntity("Fluid"));
				this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(FluidAccessor.GetGLRAttribute(fluidTableReference.QueryEntity), fluidTableReference), criteria.GLR.Ordering, criteria.GLR.OrderRank);
		}
		
				
		if ( criteria.LGR != null )
		{
			if ( criteria.LGR.Operator != null )
				AddIfNonNull( conditions, GetLGR(criteria, parameterBindings) );
				ISimpleTableReference fluidTableReference = GetSimpleTableReference("Fluid", Model.GetEntity("Fluid"));
				this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(FluidAccessor.GetLGRAttribute(fluidTableReference.QueryEntity), fluidTableReference), criteria.LGR.Ordering, criteria.LGR.OrderRank);
		}
		
				
		if ( criteria.GWR != null )
		{
			if ( criteria.GWR.Operator != null )
				AddIfNonNull( conditions, GetGWR(criteria, parameterBindings) );
				ISimpleTableReference fluidTableReference = GetSimpleTableReference("Fluid", Model.GetEntity("Fluid"));
				this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(FluidAccessor.GetGWRAttribute(fluidTableReference.QueryEntity), fluidTableReference), criteria.GWR.Ordering, criteria.GWR.OrderRank);
		}
		
				
		if ( criteria.WGR != null )
		{
			if ( criteria.WGR.Operator != null )
				AddIfNonNull( conditions, GetWGR(criteria, parameterBindings) );
				ISimpleTableReference fluidTableReference = GetSimpleTableReference("Fluid", Model.GetEntity("Fluid"));
				this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(FluidAccessor.GetWGRAttribute(fluidTableReference.QueryEntity), fluidTableReference), criteria.WGR.Ordering, criteria.WGR.OrderRank);
		}
		
				
		if ( criteria.WaterCut != null )
		{
			if ( criteria.WaterCut.Operator != null )
				AddIfNonNull( conditions, GetWaterCut(criteria, parameterBindings) );
				ISimpleTableReference fluidTableReference = GetSimpleTableReference("Fluid", Model.GetEntity("Fluid"));
				this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(FluidAccessor.GetWaterCutAttribute(fluidTableReference.QueryEntity), fluidTableReference), criteria.WaterCut.Ordering, criteria.WaterCut.OrderRank);
		}
		
				
		// Both override flags, this one and OverridesInitialized, follow the filter-plus-ordering
		// pattern against the Fluid table.
		if ( criteria.UseFluidOverrides != null )
		{
			if ( criteria.UseFluidOverrides.Operator != null )
				AddIfNonNull( conditions, GetUseFluidOverrides(criteria, parameterBindings) );
				ISimpleTableReference fluidTableReference = GetSimpleTableReference("Fluid", Model.GetEntity("Fluid"));
				this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(FluidAccessor.GetUseFluidOverridesAttribute(fluidTableReference.QueryEntity), fluidTableReference), criteria.UseFluidOverrides.Ordering, criteria.UseFluidOverrides.OrderRank);
		}
		
				
		if ( criteria.OverridesInitialized != null )
		{
			if ( criteria.OverridesInitialized.Operator != null )
				AddIfNonNull( conditions, GetOverridesInitialized(criteria, parameterBindings) );
				ISimpleTableReference fluidTableReference = GetSimpleTableReference("Fluid", Model.GetEntity("Fluid"));
				this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(FluidAccessor.GetOverridesInitializedAttribute(fluidTableReference.QueryEntity), fluidTableReference), criteria.OverridesInitialized.Ordering, criteria.OverridesInitialized.OrderRank);
		}
		
				
		// Reference criteria skip the Operator check, and the helper is called as soon as the
		// criterion is set. For example, if CompModel is set and GetCompModel returns null, the
		// method returns false at once, so Gravel, the later criteria and the base processor are
		// never reached.
		if ( criteria.CompModel != null )
		{
			IConditional conditional = GetCompModel(criteria, parameterBindings);
			if (conditional != null)
				AddIfNonNull( conditions, conditional);
			else return false;
		}
		
				
		// The gravel reference has the same rule: a set criterion with no resulting conditional
		// ends the build with false.
		if ( criteria.Gravel != null )
		{
			IConditional conditional = GetGravel(criteria, parameterBindings);
			if (conditional != null)
				AddIfNonNull( conditions, conditional);
			else return false;
		}
		
				
		// The three associated-fluid references, black-oil, compositional and MFL, are checked in
		// turn, and the first one that yields null stops the build.
		if ( criteria.AssociatedBlackOilFluid != null )
		{
			IConditional conditional = GetAssociatedBlackOilFluid(criteria, parameterBindings);
			if (conditional != null)
				AddIfNonNull( conditions, conditional);
			else return false;
		}
		
				
		if ( criteria.AssociatedCompositionalFluid != null )
		{
			IConditional conditional = GetAssociatedCompositionalFluid(criteria, parameterBindings);
			if (conditional != null)
				AddIfNonNull( conditions, conditional);
			else return false;
		}
		
				
		if ( criteria.AssociatedMFLFluid != null )
		{
			IConditional conditional = GetAssociatedMFLFluid(criteria, parameterBindings);
			if (conditional != null)
				AddIfNonNull( conditions, conditional);
			else return false;
		}
		
				
		// Collection criteria filter only when Operator is set and are never used for ordering.
		if ( criteria.InflowModels != null )
		{
			if ( criteria.InflowModels.Operator != null )
				AddIfNonNull( conditions, GetInflowModels(criteria, parameterBindings) );
		}
		
				
		// The test-data collection follows the same operator-gated rule as InflowModels.
		if ( criteria.TestData != null )
		{
			if ( criteria.TestData.Operator != null )
				AddIfNonNull( conditions, GetTestData(criteria, parameterBindings) );
		}
		
				
		if ( criteria.ConingData != null )
		{
			if ( criteria.ConingData.Operator != null )
				AddIfNonNull( conditions, GetConingData(criteria, parameterBindings) );
		}
		
				
		// Fluids is the last fluid-link criterion checked, and its condition is appended just
		// before the base processor's own conditions.
		if ( criteria.Fluids != null )
		{
			if ( criteria.Fluids.Operator != null )
				AddIfNonNull( conditions, GetFluids(criteria, parameterBindings) );
		}
		
				
				// The base processor receives the already-cast criteria and the same lists, so its
				// equipment-level conditions and bindings are appended after the fluid-link ones,
				// and its result becomes this method's result.
				return base.MakeQueryFromCriteria( criteria,
											conditions,
											   parameterBindings );
			}
	
			/// <summary>
			/// A static, read-only array holding a single entry, "FluidLinkSeabed", shared by all
			/// instances of this processor.
			/// </summary>
			static readonly string[] ms_ConcreteSubtypeNames = new[] { "FluidLinkSeabed" };
		}
		
	}
}

#pragma warning restore 1591 // Ignore "Missing XML comment for publicly visible type or member"
