/*
 * Defines the root settings object of a model. It covers fluid and thermodynamic correlation
 * choices, erosion and corrosion defaults, environmental conditions, network solver controls, and
 * unit and GIS settings, together with collections of fluids, networks, operations and related
 * objects. Scalar members carry DefaultValue attributes (an enum member, NaN, false, an empty
 * string or Int32.MinValue), and Double members also carry a UnitMeasurement category. Collections
 * are exposed through getters only, while single related objects such as default correlations and
 * risk limits are settable.
 */
using System;
using System.ComponentModel;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Provides an interface for Model domain objects.
	/// </summary>
	public interface IImplModel : IImplModelItem, IEquatable<IImplModel>
	{

		#region Properties

		[UnitMeasurement("Corrosion_Rate"), DefaultValue(Double.NaN)]
		Double AcceptableErosionRate { get; set; }

		/// <summary>
		/// The correlation selections (acentric factor, critical properties, binary interaction
		/// coefficients, thermal coefficients, viscosity, volume shift) are enum-typed and each
		/// defaults to a named member. An untouched model therefore always names a definite method
		/// rather than holding NaN.
		/// </summary>
		[DefaultValue(AcentricPropMethod.KeslerLee)]
		AcentricPropMethod AcfCorrelation { get; set; }

		[UnitMeasurement("Percent"), DefaultValue(Double.NaN)]
		Double AdvancedWellTolerance { get; set; }

		[UnitMeasurement("Temperature"), DefaultValue(Double.NaN)]
		Double AirTemperature { get; set; }

		[UnitMeasurement("Pressure"), DefaultValue(Double.NaN)]
		Double AtmosphericPressure { get; set; }

		[DefaultValue(BICsCorrelationType.PVTi)]
		BICsCorrelationType BICsCorrelation { get; set; }

		[DefaultValue(CharacterizationSystem.PVTi)]
		CharacterizationSystem CharacterizationSystem { get; set; }

		[DefaultValue(CorrosionModel.deWaard1995)]
		CorrosionModel CorrosionModel { get; set; }

		[DefaultValue(CritPropMethod.KeslerLee)]
		CritPropMethod CriticalPropCorrelation { get; set; }

		[DefaultValue(CompositionPPMethod.PP1)]
		CompositionPPMethod DefaultCompositionPPMethod { get; set; }

		[DefaultValue(CompositionSingleComponent.Yes)]
		CompositionSingleComponent DefaultCompositionSingle { get; set; }

		[DefaultValue(CompositionTHMethod.Default)]
		CompositionTHMethod DefaultCompositionTHMethod { get; set; }

		/// <summary>
		/// DefaultErosionalVelocityConstant, ErosionEfficiency and ErosionGeometryConstant default
		/// to NaN, while DefaultErosionModel defaults to API14e. A model can therefore name an
		/// erosion model while all three constants are still unset.
		/// </summary>
		[UnitMeasurement("Erosional_Velocity_K"), DefaultValue(Double.NaN)]
		Double DefaultErosionalVelocityConstant { get; set; }

		[DefaultValue(ErosionModel.API14e)]
		ErosionModel DefaultErosionModel { get; set; }

		[DefaultValue(false)]
		Boolean DisableWellChangeTracking { get; set; }

		[DefaultValue(EoS.PengRobinson2Parameter)]
		EoS EoS { get; set; }

		[UnitMeasurement("Dimensionless"), DefaultValue(Double.NaN)]
		Double ErosionEfficiency { get; set; }

		[UnitMeasurement("Dimensionless"), DefaultValue(Double.NaN)]
		Double ErosionGeometryConstant { get; set; }

		[DefaultValue(FluidPackageType.SYMMETRY)]
		FluidPackageType FluidPackage { get; set; }

		[DefaultValue(FluidMode.fluidBlackOil)]
		FluidMode FluidType { get; set; }

		[UnitMeasurement("Geothermal_Gradient"), DefaultValue(Double.NaN)]
		Double GeothermalGradient { get; set; }

		IImplGISSettings GISSettings { get; set; }

		[DefaultValue("")]
		String Name { get; set; }

		[DefaultValue("")]
		String NetBottomKeywords { get; set; }

		/// <summary>
		/// NetMaxIterations defaults to Int32.MinValue and NetTolerance to NaN, so neither default
		/// is a usable count or tolerance. A reader has to test for these values before passing
		/// them on.
		/// </summary>
		[DefaultValue(Int32.MinValue)]
		Int32 NetMaxIterations { get; set; }

		[DefaultValue(NetSolver.Automatic)]
		NetSolver NetSolver { get; set; }

		[UnitMeasurement("Percent"), DefaultValue(Double.NaN)]
		Double NetTolerance { get; set; }

		[DefaultValue("")]
		String NetTopKeywords { get; set; }

		[DefaultValue(SalinityModelType.None)]
		SalinityModelType SalinityModelType { get; set; }

		[DefaultValue(SeaWaterGradient.GOM)]
		SeaWaterGradient SeaWaterGradientType { get; set; }

		[UnitMeasurement("Temperature"), DefaultValue(Double.NaN)]
		Double SeawaterSurfaceTemperature { get; set; }

		[DefaultValue(false)]
		Boolean ShowAllComponents { get; set; }

		[DefaultValue("")]
		String SingleBranchKeywords { get; set; }

		[UnitMeasurement("Thermal_Conductivity"), DefaultValue(Double.NaN)]
		Double SoilConductivity { get; set; }

		[DefaultValue(SoilType.Deepwater)]
		SoilType SoilType { get; set; }

		[DefaultValue(ThermalCoefficientsMethod.KeslerLee)]
		ThermalCoefficientsMethod ThermalCoefficientsCorrelation { get; set; }

		IImplUnitSet UnitSet { get; set; }

		[DefaultValue(false)]
		Boolean UserDefinedBICs { get; set; }

		IImplUserProfile UserProfileObject { get; set; }

		[DefaultValue(false)]
		Boolean UseVPCForGasLift { get; set; }

		[DefaultValue(UseWellCurves.No)]
		UseWellCurves UseWellCurves { get; set; }

		[DefaultValue(ViscosityMethod.LohrenzBrayClark)]
		ViscosityMethod ViscosityCorrelation { get; set; }

		[DefaultValue(VolShiftPropMethod.Soriede)]
		VolShiftPropMethod VolumeShiftCorrelation { get; set; }

		[UnitMeasurement("Velocity"), DefaultValue(Double.NaN)]
		Double WindSpeed { get; set; }

		#endregion Properties

		/// <summary>
		/// Collection members have only getters, so through this interface the collection instance
		/// itself cannot be replaced. Its contents can be changed only as far as
		/// IDomainObjectCollection allows.
		/// </summary>
		Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplFluidBinaryCoefficient> CompositionalBIPs { get; }

		/// <summary>
		/// Four members (CorrosionLimits, ErosionLimits, MAOPLimits, TpaCorrosionLimits) share the
		/// IImplRiskIndexLimits type. The type alone does not say which risk a value bounds, so the
		/// caller must pick the property by name.
		/// </summary>
		IImplRiskIndexLimits CorrosionLimits { get; set; }

		/// <summary>
		/// The Default* objects (DeWaard and Tpa corrosion models, flow correlation, heat transfer
		/// options, MAOP model) are settable interface references. Any of them may be null unless
		/// the implementation prevents it.
		/// </summary>
		IImplDeWaardCorrosionModel DefaultDeWaardCorrosionModel { get; set; }

		IImplFlowCorrelation DefaultFlowCorrelation { get; set; }

		IImplHeatTransferOptions DefaultHeatTransferOptions { get; set; }

		IImplMAOPModel DefaultMAOPModel { get; set; }

		IImplTpaCorrosionModel DefaultTpaCorrosionModel { get; set; }

		IImplRiskIndexLimits ErosionLimits { get; set; }

		Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplFluidComponent> FluidComponentLibrary { get; }

		Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplFluid> Fluids { get; }

		Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplGISBookmark> GISBookmarks { get; }

		Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplGISLayerProperty> GISLayerProperties { get; }

		IImplRiskIndexLimits MAOPLimits { get; set; }

		Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplModelProperty> ModelProperties { get; }

		Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplNetwork> Networks { get; }

		Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplOperation> Operations { get; }

		IImplOptionCollection Options { get; set; }

		Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplSeawaterGeothermalSurvey> SeawaterGeothermalTable { get; }

		Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplWellHead> TemplateWells { get; }

		IImplRiskIndexLimits TpaCorrosionLimits { get; set; }

	}
}
