/*
 * Turns a Model query criteria object into filter conditions and sort orderings for the Seabed
 * store, then hands the remaining work to the base query processor. Each non-null criterion
 * property is handled in turn, in three groups. Scalar properties add a condition when an operator
 * is set, and then either add an ordering on a column of the table aliased "t2" or throw if
 * ordering is requested. Reference properties must produce a condition, or the method returns
 * false at once. Child collection properties add a condition when an operator is set and throw if
 * ordering is requested. All conditions and parameter bindings are appended to the caller's lists,
 * which the base call then receives.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
#pragma warning disable 1591

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	///   <b>ModelSeabedImplAccessor</b> is the implementation accessor for IImplModel mapped to the Seabed data store.</summary>
	public partial class ModelSeabedImplAccessor : ImplAccessor<IImplModel>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		internal partial class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// Returns false as soon as a reference-property criterion yields no condition;
			/// otherwise it returns whatever the base processor returns. The conditions and
			/// parameterBindings lists are changed in place, so the caller keeps every entry
			/// appended before an early false return or before a NotImplementedException. Each Get
			/// helper is given both the criteria and parameterBindings, and its result is passed to
			/// AddIfNonNull, so a helper that returns null adds no condition for scalar and
			/// collection properties.
			/// </summary>
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
			{
				IStructuredQueryFactory factory = new StructuredQueryFactory();
				// On the path that reaches the base call, this initial value is overwritten by
				// that call's result. The early exits below return false directly and do not set
				// this variable.
				bool haveRows = true;
				// The cast throws InvalidCastException when xcriteria is some other criteria type.
				// A null xcriteria passes the cast and then fails with NullReferenceException on
				// the first property access below.
				ModelAccessor.QueryCriteria criteria = (ModelAccessor.QueryCriteria)xcriteria;
				// Scalar properties
				if (criteria.AirTemperature != null)
				{
					// A null Operator adds no filter, but the ordering step below still runs. A
					// caller can therefore sort by air temperature without filtering on it, by
					// setting only Ordering and OrderRank.
					if (criteria.AirTemperature.Operator != null)
						base.AddIfNonNull(conditions, this.GetAirTemperature(criteria, parameterBindings));
					// Every sortable scalar property builds its ordering operand against the table
					// reference aliased "t2" for the "Model" entity. All orderings from this
					// method therefore refer to the same table alias that is assigned to
					// TableReferences after the base call.
					ISimpleTableReference xtr = GetSimpleTableReference("t2", Model.GetEntity("Model"));
					// The column behind AirTemperature is named "AirTemp", which differs from the
					// property name. This string is passed to GetAttribute exactly as written, so
					// renaming the entity attribute means changing it here. Ordering and OrderRank
					// are passed through unchanged to AddOrderingIfNotNone.
					base.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(xtr.QueryEntity.GetAttribute("AirTemp"), xtr), criteria.AirTemperature.Ordering, criteria.AirTemperature.OrderRank);
				}
				// FluidType can be filtered but not sorted. No operand is built for it against
				// "t2".
				if (criteria.FluidType != null)
				{
					if (criteria.FluidType.Operator != null)
						base.AddIfNonNull(conditions, this.GetFluidType(criteria, parameterBindings));
					// This check runs after any condition for FluidType has been appended. A
					// request with Ordering other than None therefore throws with conditions
					// already changed, so callers must leave Ordering at None for this property.
					if (criteria.FluidType.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				// Name follows the same pattern as AirTemperature: the filter depends on Operator,
				// and the ordering is always forwarded.
				if (criteria.Name != null)
				{
					if (criteria.Name.Operator != null)
						base.AddIfNonNull(conditions, this.GetName(criteria, parameterBindings));
					ISimpleTableReference xtr = GetSimpleTableReference("t2", Model.GetEntity("Model"));
					// Here the attribute name "Name" matches the property name, unlike several
					// columns further down.
					base.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(xtr.QueryEntity.GetAttribute("Name"), xtr), criteria.Name.Ordering, criteria.Name.OrderRank);
				}
				// NetTopKeywords and NetBottomKeywords each map to a column with the same name,
				// and both support filtering and sorting.
				if (criteria.NetTopKeywords != null)
				{
					if (criteria.NetTopKeywords.Operator != null)
						base.AddIfNonNull(conditions, this.GetNetTopKeywords(criteria, parameterBindings));
					ISimpleTableReference xtr = GetSimpleTableReference("t2", Model.GetEntity("Model"));
					base.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(xtr.QueryEntity.GetAttribute("NetTopKeywords"), xtr), criteria.NetTopKeywords.Ordering, criteria.NetTopKeywords.OrderRank);
				}
				if (criteria.NetBottomKeywords != null)
				{
					if (criteria.NetBottomKeywords.Operator != null)
						base.AddIfNonNull(conditions, this.GetNetBottomKeywords(criteria, parameterBindings));
					ISimpleTableReference xtr = GetSimpleTableReference("t2", Model.GetEntity("Model"));
					base.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(xtr.QueryEntity.GetAttribute("NetBottomKeywords"), xtr), criteria.NetBottomKeywords.Ordering, criteria.NetBottomKeywords.OrderRank);
				}
				// NetMaxIterations and NetTolerance also map to same-named columns on "t2".
				if (criteria.NetMaxIterations != null)
				{
					if (criteria.NetMaxIterations.Operator != null)
						base.AddIfNonNull(conditions, this.GetNetMaxIterations(criteria, parameterBindings));
					ISimpleTableReference xtr = GetSimpleTableReference("t2", Model.GetEntity("Model"));
					base.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(xtr.QueryEntity.GetAttribute("NetMaxIterations"), xtr), criteria.NetMaxIterations.Ordering, criteria.NetMaxIterations.OrderRank);
				}
				if (criteria.NetTolerance != null)
				{
					if (criteria.NetTolerance.Operator != null)
						base.AddIfNonNull(conditions, this.GetNetTolerance(criteria, parameterBindings));
					ISimpleTableReference xtr = GetSimpleTableReference("t2", Model.GetEntity("Model"));
					base.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(xtr.QueryEntity.GetAttribute("NetTolerance"), xtr), criteria.NetTolerance.Ordering, criteria.NetTolerance.OrderRank);
				}
				// AdvancedWellTolerance can be filtered and sorted; its column name differs from
				// the property name.
				if (criteria.AdvancedWellTolerance != null)
				{
					if (criteria.AdvancedWellTolerance.Operator != null)
						base.AddIfNonNull(conditions, this.GetAdvancedWellTolerance(criteria, parameterBindings));
					ISimpleTableReference xtr = GetSimpleTableReference("t2", Model.GetEntity("Model"));
					// The column is named "AdvWellTol", not AdvancedWellTolerance, so a search for
					// the property name will not find this mapping.
					base.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(xtr.QueryEntity.GetAttribute("AdvWellTol"), xtr), criteria.AdvancedWellTolerance.Ordering, criteria.AdvancedWellTolerance.OrderRank);
				}
				// NetSolver and UseWellCurves, like FluidType, are filter-only; asking for
				// ordering on either throws NotImplementedException.
				if (criteria.NetSolver != null)
				{
					if (criteria.NetSolver.Operator != null)
						base.AddIfNonNull(conditions, this.GetNetSolver(criteria, parameterBindings));
					if (criteria.NetSolver.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				if (criteria.UseWellCurves != null)
				{
					if (criteria.UseWellCurves.Operator != null)
						base.AddIfNonNull(conditions, this.GetUseWellCurves(criteria, parameterBindings));
					if (criteria.UseWellCurves.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				// SingleBranchKeywords uses a same-named column and supports sorting.
				if (criteria.SingleBranchKeywords != null)
				{
					if (criteria.SingleBranchKeywords.Operator != null)
						base.AddIfNonNull(conditions, this.GetSingleBranchKeywords(criteria, parameterBindings));
					ISimpleTableReference xtr = GetSimpleTableReference("t2", Model.GetEntity("Model"));
					base.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(xtr.QueryEntity.GetAttribute("SingleBranchKeywords"), xtr), criteria.SingleBranchKeywords.Ordering, criteria.SingleBranchKeywords.OrderRank);
				}
				// AtmosphericPressure can be filtered and sorted through a column with a shorter
				// name.
				if (criteria.AtmosphericPressure != null)
				{
					if (criteria.AtmosphericPressure.Operator != null)
						base.AddIfNonNull(conditions, this.GetAtmosphericPressure(criteria, parameterBindings));
					ISimpleTableReference xtr = GetSimpleTableReference("t2", Model.GetEntity("Model"));
					// The column for AtmosphericPressure is "AtmPressure".
					base.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(xtr.QueryEntity.GetAttribute("AtmPressure"), xtr), criteria.AtmosphericPressure.Ordering, criteria.AtmosphericPressure.OrderRank);
				}
				// GeothermalGradient maps to a same-named column.
				if (criteria.GeothermalGradient != null)
				{
					if (criteria.GeothermalGradient.Operator != null)
						base.AddIfNonNull(conditions, this.GetGeothermalGradient(criteria, parameterBindings));
					ISimpleTableReference xtr = GetSimpleTableReference("t2", Model.GetEntity("Model"));
					base.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(xtr.QueryEntity.GetAttribute("GeothermalGradient"), xtr), criteria.GeothermalGradient.Ordering, criteria.GeothermalGradient.OrderRank);
				}
				// SeawaterSurfaceTemperature supports sorting through a column whose spelling
				// differs from the property name.
				if (criteria.SeawaterSurfaceTemperature != null)
				{
					if (criteria.SeawaterSurfaceTemperature.Operator != null)
						base.AddIfNonNull(conditions, this.GetSeawaterSurfaceTemperature(criteria, parameterBindings));
					ISimpleTableReference xtr = GetSimpleTableReference("t2", Model.GetEntity("Model"));
					// The column is "SeaWaterSurfaceTemp", with a capital W and a shortened
					// suffix. The property itself is spelled SeawaterSurfaceTemperature.
					base.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(xtr.QueryEntity.GetAttribute("SeaWaterSurfaceTemp"), xtr), criteria.SeawaterSurfaceTemperature.Ordering, criteria.SeawaterSurfaceTemperature.OrderRank);
				}
				// SeaWaterGradientType is filter-only. A non-None Ordering throws after its
				// condition is appended.
				if (criteria.SeaWaterGradientType != null)
				{
					if (criteria.SeaWaterGradientType.Operator != null)
						base.AddIfNonNull(conditions, this.GetSeaWaterGradientType(criteria, parameterBindings));
					if (criteria.SeaWaterGradientType.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				// WindSpeed and SoilConductivity both map to same-named columns and support
				// sorting.
				if (criteria.WindSpeed != null)
				{
					if (criteria.WindSpeed.Operator != null)
						base.AddIfNonNull(conditions, this.GetWindSpeed(criteria, parameterBindings));
					ISimpleTableReference xtr = GetSimpleTableReference("t2", Model.GetEntity("Model"));
					base.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(xtr.QueryEntity.GetAttribute("WindSpeed"), xtr), criteria.WindSpeed.Ordering, criteria.WindSpeed.OrderRank);
				}
				if (criteria.SoilConductivity != null)
				{
					if (criteria.SoilConductivity.Operator != null)
						base.AddIfNonNull(conditions, this.GetSoilConductivity(criteria, parameterBindings));
					ISimpleTableReference xtr = GetSimpleTableReference("t2", Model.GetEntity("Model"));
					base.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(xtr.QueryEntity.GetAttribute("SoilConductivity"), xtr), criteria.SoilConductivity.Ordering, criteria.SoilConductivity.OrderRank);
				}
				// From SoilType through ViscosityCorrelation, every property is filter-only; any
				// of them with a non-None Ordering stops the method with NotImplementedException.
				if (criteria.SoilType != null)
				{
					if (criteria.SoilType.Operator != null)
						base.AddIfNonNull(conditions, this.GetSoilType(criteria, parameterBindings));
					if (criteria.SoilType.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				if (criteria.FluidPackage != null)
				{
					if (criteria.FluidPackage.Operator != null)
						base.AddIfNonNull(conditions, this.GetFluidPackage(criteria, parameterBindings));
					if (criteria.FluidPackage.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				if (criteria.EoS != null)
				{
					if (criteria.EoS.Operator != null)
						base.AddIfNonNull(conditions, this.GetEoS(criteria, parameterBindings));
					if (criteria.EoS.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				if (criteria.ViscosityCorrelation != null)
				{
					if (criteria.ViscosityCorrelation.Operator != null)
						base.AddIfNonNull(conditions, this.GetViscosityCorrelation(criteria, parameterBindings));
					if (criteria.ViscosityCorrelation.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				// ShowAllComponents is sortable through a same-named column on "t2".
				if (criteria.ShowAllComponents != null)
				{
					if (criteria.ShowAllComponents.Operator != null)
						base.AddIfNonNull(conditions, this.GetShowAllComponents(criteria, parameterBindings));
					ISimpleTableReference xtr = GetSimpleTableReference("t2", Model.GetEntity("Model"));
					base.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(xtr.QueryEntity.GetAttribute("ShowAllComponents"), xtr), criteria.ShowAllComponents.Ordering, criteria.ShowAllComponents.OrderRank);
				}
				// CharacterizationSystem and the correlation properties after it, up to
				// BICsCorrelation, are filter-only.
				if (criteria.CharacterizationSystem != null)
				{
					if (criteria.CharacterizationSystem.Operator != null)
						base.AddIfNonNull(conditions, this.GetCharacterizationSystem(criteria, parameterBindings));
					if (criteria.CharacterizationSystem.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				if (criteria.AcfCorrelation != null)
				{
					if (criteria.AcfCorrelation.Operator != null)
						base.AddIfNonNull(conditions, this.GetAcfCorrelation(criteria, parameterBindings));
					if (criteria.AcfCorrelation.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				if (criteria.CriticalPropCorrelation != null)
				{
					if (criteria.CriticalPropCorrelation.Operator != null)
						base.AddIfNonNull(conditions, this.GetCriticalPropCorrelation(criteria, parameterBindings));
					if (criteria.CriticalPropCorrelation.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				if (criteria.VolumeShiftCorrelation != null)
				{
					if (criteria.VolumeShiftCorrelation.Operator != null)
						base.AddIfNonNull(conditions, this.GetVolumeShiftCorrelation(criteria, parameterBindings));
					if (criteria.VolumeShiftCorrelation.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				if (criteria.ThermalCoefficientsCorrelation != null)
				{
					if (criteria.ThermalCoefficientsCorrelation.Operator != null)
						base.AddIfNonNull(conditions, this.GetThermalCoefficientsCorrelation(criteria, parameterBindings));
					if (criteria.ThermalCoefficientsCorrelation.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				if (criteria.BICsCorrelation != null)
				{
					if (criteria.BICsCorrelation.Operator != null)
						base.AddIfNonNull(conditions, this.GetBICsCorrelation(criteria, parameterBindings));
					if (criteria.BICsCorrelation.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				// UserDefinedBICs is sortable through a same-named column.
				if (criteria.UserDefinedBICs != null)
				{
					if (criteria.UserDefinedBICs.Operator != null)
						base.AddIfNonNull(conditions, this.GetUserDefinedBICs(criteria, parameterBindings));
					ISimpleTableReference xtr = GetSimpleTableReference("t2", Model.GetEntity("Model"));
					base.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(xtr.QueryEntity.GetAttribute("UserDefinedBICs"), xtr), criteria.UserDefinedBICs.Ordering, criteria.UserDefinedBICs.OrderRank);
				}
				// DefaultErosionModel is filter-only.
				if (criteria.DefaultErosionModel != null)
				{
					if (criteria.DefaultErosionModel.Operator != null)
						base.AddIfNonNull(conditions, this.GetDefaultErosionModel(criteria, parameterBindings));
					if (criteria.DefaultErosionModel.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				// DefaultErosionalVelocityConstant is sortable, but its column name is much
				// shorter than the property name.
				if (criteria.DefaultErosionalVelocityConstant != null)
				{
					if (criteria.DefaultErosionalVelocityConstant.Operator != null)
						base.AddIfNonNull(conditions, this.GetDefaultErosionalVelocityConstant(criteria, parameterBindings));
					ISimpleTableReference xtr = GetSimpleTableReference("t2", Model.GetEntity("Model"));
					// The column behind DefaultErosionalVelocityConstant is "ErosionC".
					base.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(xtr.QueryEntity.GetAttribute("ErosionC"), xtr), criteria.DefaultErosionalVelocityConstant.Ordering, criteria.DefaultErosionalVelocityConstant.OrderRank);
				}
				// AcceptableErosionRate maps to a same-named column.
				if (criteria.AcceptableErosionRate != null)
				{
					if (criteria.AcceptableErosionRate.Operator != null)
						base.AddIfNonNull(conditions, this.GetAcceptableErosionRate(criteria, parameterBindings));
					ISimpleTableReference xtr = GetSimpleTableReference("t2", Model.GetEntity("Model"));
					base.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(xtr.QueryEntity.GetAttribute("AcceptableErosionRate"), xtr), criteria.AcceptableErosionRate.Ordering, criteria.AcceptableErosionRate.OrderRank);
				}
				// ErosionGeometryConstant is sortable through a shortened column name.
				if (criteria.ErosionGeometryConstant != null)
				{
					if (criteria.ErosionGeometryConstant.Operator != null)
						base.AddIfNonNull(conditions, this.GetErosionGeometryConstant(criteria, parameterBindings));
					ISimpleTableReference xtr = GetSimpleTableReference("t2", Model.GetEntity("Model"));
					// The column behind ErosionGeometryConstant is "ErosionGeometryC".
					base.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(xtr.QueryEntity.GetAttribute("ErosionGeometryC"), xtr), criteria.ErosionGeometryConstant.Ordering, criteria.ErosionGeometryConstant.OrderRank);
				}
				// ErosionEfficiency maps to a same-named column.
				if (criteria.ErosionEfficiency != null)
				{
					if (criteria.ErosionEfficiency.Operator != null)
						base.AddIfNonNull(conditions, this.GetErosionEfficiency(criteria, parameterBindings));
					ISimpleTableReference xtr = GetSimpleTableReference("t2", Model.GetEntity("Model"));
					base.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(xtr.QueryEntity.GetAttribute("ErosionEfficiency"), xtr), criteria.ErosionEfficiency.Ordering, criteria.ErosionEfficiency.OrderRank);
				}
				// From CorrosionModel through DefaultCompositionSingle, each property is
				// filter-only.
				if (criteria.CorrosionModel != null)
				{
					if (criteria.CorrosionModel.Operator != null)
						base.AddIfNonNull(conditions, this.GetCorrosionModel(criteria, parameterBindings));
					if (criteria.CorrosionModel.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				if (criteria.SalinityModelType != null)
				{
					if (criteria.SalinityModelType.Operator != null)
						base.AddIfNonNull(conditions, this.GetSalinityModelType(criteria, parameterBindings));
					if (criteria.SalinityModelType.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				if (criteria.DefaultCompositionPPMethod != null)
				{
					if (criteria.DefaultCompositionPPMethod.Operator != null)
						base.AddIfNonNull(conditions, this.GetDefaultCompositionPPMethod(criteria, parameterBindings));
					if (criteria.DefaultCompositionPPMethod.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				if (criteria.DefaultCompositionTHMethod != null)
				{
					if (criteria.DefaultCompositionTHMethod.Operator != null)
						base.AddIfNonNull(conditions, this.GetDefaultCompositionTHMethod(criteria, parameterBindings));
					if (criteria.DefaultCompositionTHMethod.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				if (criteria.DefaultCompositionSingle != null)
				{
					if (criteria.DefaultCompositionSingle.Operator != null)
						base.AddIfNonNull(conditions, this.GetDefaultCompositionSingle(criteria, parameterBindings));
					if (criteria.DefaultCompositionSingle.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				// DisableWellChangeTracking is sortable, but its column has an unrelated name.
				if (criteria.DisableWellChangeTracking != null)
				{
					if (criteria.DisableWellChangeTracking.Operator != null)
						base.AddIfNonNull(conditions, this.GetDisableWellChangeTracking(criteria, parameterBindings));
					ISimpleTableReference xtr = GetSimpleTableReference("t2", Model.GetEntity("Model"));
					// The column behind DisableWellChangeTracking is "BypassSensitivities".
					// Because the names share nothing, this mapping cannot be found by searching
					// for the property name.
					base.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(xtr.QueryEntity.GetAttribute("BypassSensitivities"), xtr), criteria.DisableWellChangeTracking.Ordering, criteria.DisableWellChangeTracking.OrderRank);
				}
				// UseVPCForGasLift is sortable through a differently named column.
				if (criteria.UseVPCForGasLift != null)
				{
					if (criteria.UseVPCForGasLift.Operator != null)
						base.AddIfNonNull(conditions, this.GetUseVPCForGasLift(criteria, parameterBindings));
					ISimpleTableReference xtr = GetSimpleTableReference("t2", Model.GetEntity("Model"));
					// The column behind UseVPCForGasLift is "UseVirtualSensorForGasLift".
					base.AddOrderingIfNotNone(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(xtr.QueryEntity.GetAttribute("UseVirtualSensorForGasLift"), xtr), criteria.UseVPCForGasLift.Ordering, criteria.UseVPCForGasLift.OrderRank);
				}
				// Reference Properties
				if (criteria.DefaultFlowCorrelation != null)
				{
					// Unlike scalar properties, a reference criterion asks for its condition
					// whether or not an operator is set. A null result is treated as "no rows":
					// the method returns false before any later criterion, the base call or the
					// "t2" assignment runs. For example, if DefaultFlowCorrelation yields null,
					// conditions keeps every scalar condition already appended but receives
					// nothing for DefaultHeatTransferOptions or anything after it.
					IConditional conditional = this.GetDefaultFlowCorrelation(criteria, parameterBindings);
					// At this point conditional is known to be non-null, so AddIfNonNull always
					// appends it.
					if (conditional != null)
						base.AddIfNonNull(conditions, conditional);
					else
						return false;
					// Reference properties cannot be sorted. The check runs after the condition is
					// appended, so a non-None Ordering throws with conditions already changed.
					if (criteria.DefaultFlowCorrelation.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				if (criteria.DefaultHeatTransferOptions != null)
				{
					// DefaultHeatTransferOptions follows the same all-or-nothing rule: a null
					// condition ends the method with false.
					IConditional conditional = this.GetDefaultHeatTransferOptions(criteria, parameterBindings);
					if (conditional != null)
						base.AddIfNonNull(conditions, conditional);
					else
						return false;
					if (criteria.DefaultHeatTransferOptions.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				if (criteria.UnitSet != null)
				{
					// For UnitSet, a null condition also skips every remaining criterion and the
					// base call.
					IConditional conditional = this.GetUnitSet(criteria, parameterBindings);
					if (conditional != null)
						base.AddIfNonNull(conditions, conditional);
					else
						return false;
					if (criteria.UnitSet.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				if (criteria.Options != null)
				{
					// Options follows the same rule as the reference properties above: a null
					// condition returns false, and a non-None Ordering throws.
					IConditional conditional = this.GetOptions(criteria, parameterBindings);
					if (conditional != null)
						base.AddIfNonNull(conditions, conditional);
					else
						return false;
					if (criteria.Options.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				if (criteria.UserProfileObject != null)
				{
					// UserProfileObject and GISSettings are handled in the same way.
					IConditional conditional = this.GetUserProfileObject(criteria, parameterBindings);
					if (conditional != null)
						base.AddIfNonNull(conditions, conditional);
					else
						return false;
					if (criteria.UserProfileObject.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				if (criteria.GISSettings != null)
				{
					IConditional conditional = this.GetGISSettings(criteria, parameterBindings);
					if (conditional != null)
						base.AddIfNonNull(conditions, conditional);
					else
						return false;
					if (criteria.GISSettings.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				if (criteria.ErosionLimits != null)
				{
					// The erosion, corrosion and MAOP limit and model references that follow each
					// return false when no condition is produced. An earlier reference in this
					// sequence can therefore prevent later ones from being evaluated.
					IConditional conditional = this.GetErosionLimits(criteria, parameterBindings);
					if (conditional != null)
						base.AddIfNonNull(conditions, conditional);
					else
						return false;
					if (criteria.ErosionLimits.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				if (criteria.DefaultDeWaardCorrosionModel != null)
				{
					IConditional conditional = this.GetDefaultDeWaardCorrosionModel(criteria, parameterBindings);
					if (conditional != null)
						base.AddIfNonNull(conditions, conditional);
					else
						return false;
					if (criteria.DefaultDeWaardCorrosionModel.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				if (criteria.CorrosionLimits != null)
				{
					IConditional conditional = this.GetCorrosionLimits(criteria, parameterBindings);
					if (conditional != null)
						base.AddIfNonNull(conditions, conditional);
					else
						return false;
					if (criteria.CorrosionLimits.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				if (criteria.DefaultTpaCorrosionModel != null)
				{
					IConditional conditional = this.GetDefaultTpaCorrosionModel(criteria, parameterBindings);
					if (conditional != null)
						base.AddIfNonNull(conditions, conditional);
					else
						return false;
					if (criteria.DefaultTpaCorrosionModel.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				if (criteria.TpaCorrosionLimits != null)
				{
					IConditional conditional = this.GetTpaCorrosionLimits(criteria, parameterBindings);
					if (conditional != null)
						base.AddIfNonNull(conditions, conditional);
					else
						return false;
					if (criteria.TpaCorrosionLimits.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				if (criteria.DefaultMAOPModel != null)
				{
					// DefaultMAOPModel and MAOPLimits are the last reference properties. Passing
					// both leads on to the collection criteria.
					IConditional conditional = this.GetDefaultMAOPModel(criteria, parameterBindings);
					if (conditional != null)
						base.AddIfNonNull(conditions, conditional);
					else
						return false;
					if (criteria.DefaultMAOPModel.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				if (criteria.MAOPLimits != null)
				{
					IConditional conditional = this.GetMAOPLimits(criteria, parameterBindings);
					if (conditional != null)
						base.AddIfNonNull(conditions, conditional);
					else
						return false;
					if (criteria.MAOPLimits.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				// Child Collections
				if (criteria.CompositionalBIPs != null)
				{
					// Collection criteria go back to the scalar pattern: a condition is added only
					// when Operator is set, and a null result from the helper is dropped silently
					// instead of ending the method. None of the collections can be sorted.
					if (criteria.CompositionalBIPs.Operator != null)
						base.AddIfNonNull(conditions, this.GetCompositionalBIPs(criteria, parameterBindings));
					if (criteria.CompositionalBIPs.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				if (criteria.FluidComponentLibrary != null)
				{
					// FluidComponentLibrary and Fluids are filter-only collections.
					if (criteria.FluidComponentLibrary.Operator != null)
						base.AddIfNonNull(conditions, this.GetFluidComponentLibrary(criteria, parameterBindings));
					if (criteria.FluidComponentLibrary.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				if (criteria.Fluids != null)
				{
					if (criteria.Fluids.Operator != null)
						base.AddIfNonNull(conditions, this.GetFluids(criteria, parameterBindings));
					if (criteria.Fluids.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				if (criteria.SeawaterGeothermalTable != null)
				{
					// SeawaterGeothermalTable and ModelProperties are filter-only collections.
					if (criteria.SeawaterGeothermalTable.Operator != null)
						base.AddIfNonNull(conditions, this.GetSeawaterGeothermalTable(criteria, parameterBindings));
					if (criteria.SeawaterGeothermalTable.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				if (criteria.ModelProperties != null)
				{
					if (criteria.ModelProperties.Operator != null)
						base.AddIfNonNull(conditions, this.GetModelProperties(criteria, parameterBindings));
					if (criteria.ModelProperties.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				if (criteria.Networks != null)
				{
					// Networks, Operations and TemplateWells are filter-only; a non-None Ordering
					// on any of them throws after its condition is appended.
					if (criteria.Networks.Operator != null)
						base.AddIfNonNull(conditions, this.GetNetworks(criteria, parameterBindings));
					if (criteria.Networks.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				if (criteria.Operations != null)
				{
					if (criteria.Operations.Operator != null)
						base.AddIfNonNull(conditions, this.GetOperations(criteria, parameterBindings));
					if (criteria.Operations.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				if (criteria.TemplateWells != null)
				{
					if (criteria.TemplateWells.Operator != null)
						base.AddIfNonNull(conditions, this.GetTemplateWells(criteria, parameterBindings));
					if (criteria.TemplateWells.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				if (criteria.GISLayerProperties != null)
				{
					// GISLayerProperties and GISBookmarks are the last criteria handled here. Both
					// are filter-only.
					if (criteria.GISLayerProperties.Operator != null)
						base.AddIfNonNull(conditions, this.GetGISLayerProperties(criteria, parameterBindings));
					if (criteria.GISLayerProperties.Ordering != Ordering.None)
						throw new NotImplementedException();
				}
				if (criteria.GISBookmarks != null)
				{
					if (criteria.GISBookmarks.Operator != null)
						base.AddIfNonNull(conditions, this.GetGISBookmarks(criteria, parameterBindings));
					if (criteria.GISBookmarks.Ordering != Ordering.None)
						throw new NotImplementedException();
				}

				// The base processor runs only after every criterion in this class has been
				// handled, and it receives the same lists with these conditions already in them.
				// Its return value becomes this method's result.
				haveRows = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

				// After the base call, a newly created simple table reference for the "Model"
				// entity, aliased "t2", is assigned to the "t2" entry of TableReferences. This is
				// the alias the ordering operands above were built against.
				this.TableReferences["t2"] = AbstractQueryProcessor.StarfishQueryFactory.CreateSimpleTableReference(this.Model.GetEntity("Model"), "t2");

				IEntityDefinition modelEntity = Model.GetEntity("Model");
				ISimpleTableReference modelTable = GetSimpleTableReference("t2", modelEntity);
				// On this path haveRows holds exactly the value returned by the base call; every
				// false result from a missing reference condition leaves through an earlier
				// return.
				return haveRows;
			}
		}

	}
}
