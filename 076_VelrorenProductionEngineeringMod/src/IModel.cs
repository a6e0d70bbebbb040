/*
 * Declares the top-level model settings, in three kinds of member. Plain values and enums marked
 * ModelProperty cover fluid correlations, defaults for new items, risk limits, ambient and soil
 * conditions, and network solver settings. Get-only collections marked ModelChild hold fluids,
 * components, networks, operations, wells, GIS data and model properties. Options is the one
 * ModelAssociation, so the option collection is referenced by the model rather than listed as one
 * of its children. INetwork, IOperation and IModelProperty each carry a Model association that
 * points back to a model like this one.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Specification
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    public interface IModel
    {
        #region Fields
        [ModelProperty()]
        double AcceptableErosionRate { get; set; }
        
        [ModelProperty()]
        AcentricPropMethod AcfCorrelation { get; set; }
        
        [ModelProperty()]
        double AdvancedWellTolerance { get; set; }
        
        [ModelProperty()]
        double AirTemperature { get; set; }
        
        [ModelProperty()]
        double AtmosphericPressure { get; set; }
        
        [ModelProperty()]
        BICsCorrelationType BICsCorrelation { get; set; }
        
        [ModelProperty()]
        CharacterizationSystem CharacterizationSystem { get; set; }
        
        /// <summary>
        /// Get-only, so the collection instance stays fixed and callers change only its contents;
        /// it sits beside the UserDefinedBICs flag and the BICsCorrelation choice, but this
        /// interface does not link the three.
        /// </summary>
        [ModelChild()]
		IDomainObjectCollection<FluidBinaryCoefficient> CompositionalBIPs { get; }
        
        /// <summary>
        /// One of four RiskIndexLimits properties; the others are ErosionLimits, MAOPLimits and
        /// TpaCorrosionLimits, and each pairs by name with a corrosion, erosion or MAOP model
        /// setting elsewhere on this interface.
        /// </summary>
        [ModelProperty()]
        RiskIndexLimits CorrosionLimits { get; set; }
        
        [ModelProperty()]
        CorrosionModel CorrosionModel { get; set; }
        
        [ModelProperty()]
        CritPropMethod CriticalPropCorrelation { get; set; }
        
        [ModelProperty()]
        CompositionPPMethod DefaultCompositionPPMethod { get; set; }
        
        [ModelProperty()]
        CompositionSingleComponent DefaultCompositionSingle { get; set; }
        
        [ModelProperty()]
        CompositionTHMethod DefaultCompositionTHMethod { get; set; }
        
        /// <summary>
        /// The model carries two corrosion model defaults, this one and DefaultTpaCorrosionModel,
        /// plus the CorrosionModel selector; this interface does not say which one is applied.
        /// </summary>
        [ModelProperty()]
        DeWaardCorrosionModel DefaultDeWaardCorrosionModel { get; set; }
        
        /// <summary>
        /// Erosion inputs are spread over four doubles: this constant, ErosionEfficiency,
        /// ErosionGeometryConstant and AcceptableErosionRate; none is bounded here.
        /// </summary>
        [ModelProperty()]
        double DefaultErosionalVelocityConstant { get; set; }
        
        [ModelProperty()]
        ErosionModel DefaultErosionModel { get; set; }
        
        [ModelProperty()]
        FlowCorrelation DefaultFlowCorrelation { get; set; }
        
        [ModelProperty()]
        HeatTransferOptions DefaultHeatTransferOptions { get; set; }
        
        [ModelProperty()]
        MAOPModel DefaultMAOPModel { get; set; }
        
        [ModelProperty()]
        TpaCorrosionModel DefaultTpaCorrosionModel { get; set; }
        
        [ModelProperty()]
        bool DisableWellChangeTracking { get; set; }
        
        /// <summary>
        /// The property and its type share the name EoS, which C# allows; inside an implementing
        /// class the simple name is resolved by context, as the property in value positions and as
        /// the type in type positions.
        /// </summary>
        [ModelProperty()]
        EoS EoS { get; set; }
        
        [ModelProperty()]
        double ErosionEfficiency { get; set; }
        
        [ModelProperty()]
        double ErosionGeometryConstant { get; set; }
        
        [ModelProperty()]
        RiskIndexLimits ErosionLimits { get; set; }
        
        /// <summary>
        /// FluidComponentLibrary and Fluids are separate child collections, so a fluid and a
        /// component are added to different lists.
        /// </summary>
        [ModelChild()]
		IDomainObjectCollection<FluidComponent> FluidComponentLibrary { get; }
        
        [ModelProperty()]
        FluidPackageType FluidPackage { get; set; }
        
        [ModelChild()]
		IDomainObjectCollection<Fluid> Fluids { get; }
        
        [ModelProperty()]
        FluidMode FluidType { get; set; }
        
        [ModelProperty()]
        double GeothermalGradient { get; set; }
        
        /// <summary>
        /// GIS data is split between these bookmarks, the layer properties below and the single
        /// GISSettings value.
        /// </summary>
        [ModelChild()]
		IDomainObjectCollection<GISBookmark> GISBookmarks { get; }
        
        [ModelChild()]
		IDomainObjectCollection<GISLayerProperty> GISLayerProperties { get; }
        
        /// <summary>
        /// Do not use this field for GIS model, GIS is played with a GIS Settings
        /// </summary>
        [ModelProperty()]
        GISSettings GISSettings { get; set; }
        
        [ModelProperty()]
        RiskIndexLimits MAOPLimits { get; set; }
        
        /// <summary>
        /// All queries must be associatled with the node, i.e.. model, equipment or connection
        /// </summary>
        [ModelChild()]
		IDomainObjectCollection<ModelProperty> ModelProperties { get; }
        
        [ModelProperty()]
        string Name { get; set; }
        
        /// <summary>
        /// The three keyword settings, NetBottomKeywords, NetTopKeywords and SingleBranchKeywords,
        /// are single strings, so any splitting or ordering of keywords is left to the code that
        /// reads them.
        /// </summary>
        [ModelProperty()]
        string NetBottomKeywords { get; set; }
        
        /// <summary>
        /// Typed as int with no bound here; it works with NetSolver and NetTolerance as the network
        /// solve settings.
        /// </summary>
        [ModelProperty()]
        int NetMaxIterations { get; set; }
        
        [ModelProperty()]
        NetSolver NetSolver { get; set; }
        
        [ModelProperty()]
        double NetTolerance { get; set; }
        
        [ModelProperty()]
        string NetTopKeywords { get; set; }
        
        /// <summary>
        /// Each INetwork has a Model association, so a network in this list can point back to its
        /// model.
        /// </summary>
        [ModelChild()]
		IDomainObjectCollection<Network> Networks { get; }
        
        /// <summary>
        /// IOperation also declares Model and Options associations, the same kinds of link the
        /// model itself carries.
        /// </summary>
        [ModelChild()]
		IDomainObjectCollection<Operation> Operations { get; }
        
        [ModelAssociation()]
        OptionCollection Options { get; set; }
        
        [ModelProperty()]
        SalinityModelType SalinityModelType { get; set; }
        
        /// <summary>
        /// The seawater table, SeaWaterGradientType and SeawaterSurfaceTemperature are stored
        /// separately; this interface does not say which one a given gradient type reads.
        /// </summary>
        [ModelChild()]
		IDomainObjectCollection<SeawaterGeothermalSurvey> SeawaterGeothermalTable { get; }
        
        [ModelProperty()]
        SeaWaterGradient SeaWaterGradientType { get; set; }
        
        [ModelProperty()]
        double SeawaterSurfaceTemperature { get; set; }
        
        [ModelProperty()]
        bool ShowAllComponents { get; set; }
        
        [ModelProperty()]
        string SingleBranchKeywords { get; set; }
        
        [ModelProperty()]
        double SoilConductivity { get; set; }
        
        [ModelProperty()]
        SoilType SoilType { get; set; }
        
        /// <summary>
        /// Holds WellHead children as templates, apart from the equipment held inside networks.
        /// </summary>
        [ModelChild()]
		IDomainObjectCollection<WellHead> TemplateWells { get; }
        
        [ModelProperty()]
        ThermalCoefficientsMethod ThermalCoefficientsCorrelation { get; set; }
        
        [ModelProperty()]
        RiskIndexLimits TpaCorrosionLimits { get; set; }
        
        [ModelProperty()]
        UnitSet UnitSet { get; set; }
        
        [ModelProperty()]
        bool UserDefinedBICs { get; set; }
        
        [ModelProperty()]
        UserProfile UserProfileObject { get; set; }
        
        [ModelProperty()]
        bool UseVPCForGasLift { get; set; }
        
        [ModelProperty()]
        UseWellCurves UseWellCurves { get; set; }
        
        [ModelProperty()]
        ViscosityMethod ViscosityCorrelation { get; set; }
        
        [ModelProperty()]
        VolShiftPropMethod VolumeShiftCorrelation { get; set; }
        
        [ModelProperty()]
        double WindSpeed { get; set; }
        #endregion
    }
}
