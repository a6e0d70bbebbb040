#pragma warning disable 1591

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
    
    
    /// <summary>
    /// Declares IsOpen, then the Name, IsActive, WellString, Location and Network group that
    /// IWebApiSource, IWebApiSpotReport, IWebApiThreePhaseSeparator and IWebApiTubingPlug also
    /// declare, in the same order. Each of these interfaces declares that group itself rather than
    /// inheriting it from one another, so a class must supply all of it for each interface it
    /// implements.
    /// </summary>
    public interface IWebApiSlidingSleeve : IWebApiType
    {
        
        /// <summary>
        /// IsOpen, like every member in this namespace, is typed as IWebApiProperty rather than
        /// bool, so whether the sleeve is open is carried by whatever the returned handle exposes,
        /// not by this signature.
        /// </summary>
        IWebApiProperty IsOpen
        {
            get;
        }
        
        IWebApiProperty Name
        {
            get;
        }
        
        IWebApiProperty IsActive
        {
            get;
        }
        
        IWebApiProperty WellString
        {
            get;
        }
        
        IWebApiProperty Location
        {
            get;
        }
        
        IWebApiProperty Network
        {
            get;
        }
    }
    
    /// <summary>
    /// With 28 members this is the largest interface here: switches, rates, pressure and
    /// temperature, three fluid links, phase-ratio members, override flags and the shared location
    /// group.
    /// </summary>
    public interface IWebApiSource : IWebApiType
    {
        
        /// <summary>
        /// UsePQCurve and PQCurve are separate handles with Temperature, the rate members and
        /// Pressure declared between them; the interface itself ties the switch to the curve only
        /// by name.
        /// </summary>
        IWebApiProperty UsePQCurve
        {
            get;
        }
        
        IWebApiProperty Temperature
        {
            get;
        }
        
        IWebApiProperty SelectedRateType
        {
            get;
        }
        
        /// <summary>
        /// GasFlowRate, LiquidFlowRate and MassFlowRate also appear on IWebApiSpecialSensObject and
        /// IWebApiSystemAnalysisOperation with the same return type, so one public property per
        /// name on a class satisfies all three interfaces at once.
        /// </summary>
        IWebApiProperty GasFlowRate
        {
            get;
        }
        
        IWebApiProperty LiquidFlowRate
        {
            get;
        }
        
        IWebApiProperty MassFlowRate
        {
            get;
        }
        
        IWebApiProperty Pressure
        {
            get;
        }
        
        IWebApiProperty PQCurve
        {
            get;
        }
        
        IWebApiProperty Parent
        {
            get;
        }
        
        /// <summary>
        /// The three fluid links are separate members named per fluid kind rather than one member
        /// with a kind selector, so an implementer supplies a handle for each of the three.
        /// </summary>
        IWebApiProperty AssociatedBlackOilFluid
        {
            get;
        }
        
        IWebApiProperty AssociatedCompositionalFluid
        {
            get;
        }
        
        IWebApiProperty AssociatedMFLFluid
        {
            get;
        }
        
        /// <summary>
        /// UseGasRatio and UseWaterRatio come right before the six ratio members and WaterCut; each
        /// ratio is read through its own getter, with no grouping type between them.
        /// </summary>
        IWebApiProperty UseGasRatio
        {
            get;
        }
        
        IWebApiProperty UseWaterRatio
        {
            get;
        }
        
        IWebApiProperty GOR
        {
            get;
        }
        
        IWebApiProperty OGR
        {
            get;
        }
        
        IWebApiProperty GLR
        {
            get;
        }
        
        IWebApiProperty LGR
        {
            get;
        }
        
        IWebApiProperty GWR
        {
            get;
        }
        
        IWebApiProperty WGR
        {
            get;
        }
        
        IWebApiProperty WaterCut
        {
            get;
        }
        
        IWebApiProperty UseFluidOverrides
        {
            get;
        }
        
        IWebApiProperty OverridesInitialized
        {
            get;
        }
        
        IWebApiProperty Name
        {
            get;
        }
        
        IWebApiProperty IsActive
        {
            get;
        }
        
        IWebApiProperty WellString
        {
            get;
        }
        
        IWebApiProperty Location
        {
            get;
        }
        
        IWebApiProperty Network
        {
            get;
        }
    }
    
    /// <summary>
    /// Ends with Name and IsActive but declares none of WellString, Location or Network, so code
    /// that reads those three from the location-based interfaces cannot treat this type the same
    /// way.
    /// </summary>
    public interface IWebApiSpecialSensObject : IWebApiType
    {
        
        /// <summary>
        /// SensitivityType and SystemVarType are IWebApiProperty handles, so the choice of
        /// sensitivity or variable kind is carried by the returned handle, not by an enum in this
        /// signature.
        /// </summary>
        IWebApiProperty SensitivityType
        {
            get;
        }
        
        IWebApiProperty SystemVarType
        {
            get;
        }
        
        IWebApiProperty InletPressure
        {
            get;
        }
        
        IWebApiProperty OutletPressure
        {
            get;
        }
        
        IWebApiProperty GasFlowRate
        {
            get;
        }
        
        IWebApiProperty LiquidFlowRate
        {
            get;
        }
        
        IWebApiProperty MassFlowRate
        {
            get;
        }
        
        IWebApiProperty SurfaceGasTemperature
        {
            get;
        }
        
        IWebApiProperty SurfaceGasPressure
        {
            get;
        }
        
        IWebApiProperty TargetInjectionRate
        {
            get;
        }
        
        IWebApiProperty MinValveInjectionDP
        {
            get;
        }
        
        IWebApiProperty GasSpecificGravity
        {
            get;
        }
        
        IWebApiProperty MinimumInjectionRate
        {
            get;
        }
        
        IWebApiProperty MaximumInjectionRate
        {
            get;
        }
        
        IWebApiProperty Fluid
        {
            get;
        }
        
        IWebApiProperty Name
        {
            get;
        }
        
        IWebApiProperty IsActive
        {
            get;
        }
    }
    
    /// <summary>
    /// Ten section members from FlowMap to HeatTransferValues come first, then Custom,
    /// CustomReportName and CustomKeywords, then the shared location group.
    /// </summary>
    public interface IWebApiSpotReport : IWebApiType
    {
        
        IWebApiProperty FlowMap
        {
            get;
        }
        
        IWebApiProperty PhaseEnvelope
        {
            get;
        }
        
        IWebApiProperty CompositionDetails
        {
            get;
        }
        
        IWebApiProperty StockTankFluid
        {
            get;
        }
        
        IWebApiProperty FlowingFluid
        {
            get;
        }
        
        IWebApiProperty CumulativeValues
        {
            get;
        }
        
        IWebApiProperty MultiPhaseFlowValues
        {
            get;
        }
        
        IWebApiProperty SluggingValues
        {
            get;
        }
        
        IWebApiProperty PiggingValues
        {
            get;
        }
        
        IWebApiProperty HeatTransferValues
        {
            get;
        }
        
        /// <summary>
        /// Custom, CustomReportName and CustomKeywords are three independent handles; the interface
        /// declares no rule linking the name and keywords to the Custom member.
        /// </summary>
        IWebApiProperty Custom
        {
            get;
        }
        
        IWebApiProperty CustomReportName
        {
            get;
        }
        
        IWebApiProperty CustomKeywords
        {
            get;
        }
        
        IWebApiProperty Name
        {
            get;
        }
        
        IWebApiProperty IsActive
        {
            get;
        }
        
        IWebApiProperty WellString
        {
            get;
        }
        
        IWebApiProperty Location
        {
            get;
        }
        
        IWebApiProperty Network
        {
            get;
        }
    }
    
    /// <summary>
    /// Unlike the location-based interfaces, Name and IsActive come first here; declaration order
    /// has no effect on implementers or callers in C#, so it only matters for someone reading the
    /// list.
    /// </summary>
    public interface IWebApiSteamFluid : IWebApiType
    {
        
        IWebApiProperty Name
        {
            get;
        }
        
        IWebApiProperty IsActive
        {
            get;
        }
        
        IWebApiProperty FluidLink
        {
            get;
        }
        
        IWebApiProperty Injector
        {
            get;
        }
        
        IWebApiProperty Model
        {
            get;
        }
        
        IWebApiProperty Source
        {
            get;
        }
        
        IWebApiProperty Zone
        {
            get;
        }
        
        IWebApiProperty UserEquipment
        {
            get;
        }
        
        IWebApiProperty WellHead
        {
            get;
        }
        
        IWebApiProperty Comment
        {
            get;
        }
        
        /// <summary>
        /// IsTemplate, IsBuiltinTemplate, HasOverride and TemplateFluid are four separate handles,
        /// so any dependency between them is up to the implementing class.
        /// </summary>
        IWebApiProperty IsTemplate
        {
            get;
        }
        
        IWebApiProperty IsBuiltinTemplate
        {
            get;
        }
        
        IWebApiProperty HasOverride
        {
            get;
        }
        
        IWebApiProperty TemplateFluid
        {
            get;
        }
    }
    
    /// <summary>
    /// Three members only, with Name and Description shared by name with the two operation
    /// interfaces below.
    /// </summary>
    public interface IWebApiStudy : IWebApiType
    {
        
        IWebApiProperty Name
        {
            get;
        }
        
        IWebApiProperty Description
        {
            get;
        }
        
        IWebApiProperty Workspace
        {
            get;
        }
    }
    
    /// <summary>
    /// Declares physical and schematic latitude and longitude as two pairs plus Height, and has no
    /// Name or IsActive member.
    /// </summary>
    public interface IWebApiSurfaceLocation : IWebApiType
    {
        
        IWebApiProperty PhysicalLatitude
        {
            get;
        }
        
        IWebApiProperty PhysicalLongitude
        {
            get;
        }
        
        IWebApiProperty SchematicLatitude
        {
            get;
        }
        
        IWebApiProperty SchematicLongitude
        {
            get;
        }
        
        IWebApiProperty Height
        {
            get;
        }
    }
    
    /// <summary>
    /// From Model through FlowRateConditionPressure, eleven members match
    /// IWebApiSystemPerformanceOperation by name and order. Neither interface inherits from the
    /// other, so code that wants those eleven from either type cannot reach them through one of the
    /// two interfaces alone.
    /// </summary>
    public interface IWebApiSystemAnalysisOperation : IWebApiType
    {
        
        IWebApiProperty GasFlowRate
        {
            get;
        }
        
        IWebApiProperty LiquidFlowRate
        {
            get;
        }
        
        IWebApiProperty MassFlowRate
        {
            get;
        }
        
        IWebApiProperty InletPressure
        {
            get;
        }
        
        IWebApiProperty OutletPressure
        {
            get;
        }
        
        IWebApiProperty SensitivityMethod
        {
            get;
        }
        
        IWebApiProperty FlowRateType
        {
            get;
        }
        
        IWebApiProperty Model
        {
            get;
        }
        
        IWebApiProperty OperationID
        {
            get;
        }
        
        IWebApiProperty Name
        {
            get;
        }
        
        IWebApiProperty Description
        {
            get;
        }
        
        IWebApiProperty Context
        {
            get;
        }
        
        /// <summary>
        /// Study shares its name with IWebApiStudy but is typed only as IWebApiProperty, so this
        /// signature does not tie the member to that interface.
        /// </summary>
        IWebApiProperty Study
        {
            get;
        }
        
        IWebApiProperty Options
        {
            get;
        }
        
        IWebApiProperty UsePhaseRatio
        {
            get;
        }
        
        IWebApiProperty FlowRateCondition
        {
            get;
        }
        
        IWebApiProperty FlowRateConditionTemperature
        {
            get;
        }
        
        IWebApiProperty FlowRateConditionPressure
        {
            get;
        }
        
        IWebApiProperty Producer
        {
            get;
        }
        
        IWebApiProperty BranchTerminator
        {
            get;
        }
        
        /// <summary>
        /// CalculationVariableType and CalcVariable are separate handles; as with the other paired
        /// members, the interface states no rule between the type and the variable.
        /// </summary>
        IWebApiProperty CalculationVariableType
        {
            get;
        }
        
        IWebApiProperty CalcVariable
        {
            get;
        }
        
        IWebApiProperty InflowFluidSensitivity
        {
            get;
        }
        
        IWebApiProperty InflowSystemSensitivity
        {
            get;
        }
        
        IWebApiProperty GasliftSensitivity
        {
            get;
        }
    }
    
    /// <summary>
    /// Twelve members: IsPermutedSensitivity, then the eleven shared with
    /// IWebApiSystemAnalysisOperation, which a class implementing both can satisfy with one public
    /// property per name.
    /// </summary>
    public interface IWebApiSystemPerformanceOperation : IWebApiType
    {
        
        IWebApiProperty IsPermutedSensitivity
        {
            get;
        }
        
        IWebApiProperty Model
        {
            get;
        }
        
        IWebApiProperty OperationID
        {
            get;
        }
        
        IWebApiProperty Name
        {
            get;
        }
        
        IWebApiProperty Description
        {
            get;
        }
        
        IWebApiProperty Context
        {
            get;
        }
        
        IWebApiProperty Study
        {
            get;
        }
        
        IWebApiProperty Options
        {
            get;
        }
        
        IWebApiProperty UsePhaseRatio
        {
            get;
        }
        
        IWebApiProperty FlowRateCondition
        {
            get;
        }
        
        IWebApiProperty FlowRateConditionTemperature
        {
            get;
        }
        
        IWebApiProperty FlowRateConditionPressure
        {
            get;
        }
    }
    
    /// <summary>
    /// Declares two efficiency members, Pressure and ProductFluid before the shared location group
    /// of five.
    /// </summary>
    public interface IWebApiThreePhaseSeparator : IWebApiType
    {
        
        IWebApiProperty GasOilEfficiency
        {
            get;
        }
        
        IWebApiProperty WaterOilEfficiency
        {
            get;
        }
        
        IWebApiProperty Pressure
        {
            get;
        }
        
        IWebApiProperty ProductFluid
        {
            get;
        }
        
        IWebApiProperty Name
        {
            get;
        }
        
        IWebApiProperty IsActive
        {
            get;
        }
        
        IWebApiProperty WellString
        {
            get;
        }
        
        IWebApiProperty Location
        {
            get;
        }
        
        IWebApiProperty Network
        {
            get;
        }
    }
    
    /// <summary>
    /// Five members with no Name or IsActive; PipeDeploymentYear and CorrosionAssessmentYear are
    /// IWebApiProperty handles in this signature, not integers.
    /// </summary>
    public interface IWebApiTpaCorrosionModel : IWebApiType
    {
        
        IWebApiProperty OxygenOrBacteria
        {
            get;
        }
        
        IWebApiProperty PreExistingDamage
        {
            get;
        }
        
        IWebApiProperty PowderOrDebris
        {
            get;
        }
        
        IWebApiProperty PipeDeploymentYear
        {
            get;
        }
        
        IWebApiProperty CorrosionAssessmentYear
        {
            get;
        }
    }
    
    /// <summary>
    /// WellTrajectory comes first, followed by the station values Azimuth, Inclination,
    /// MeasuredDepth and TrueVerticalDepth, and MaxDogLegSeverity.
    /// </summary>
    public interface IWebApiTrajectoryMeasurement : IWebApiType
    {
        
        IWebApiProperty WellTrajectory
        {
            get;
        }
        
        IWebApiProperty Azimuth
        {
            get;
        }
        
        IWebApiProperty Inclination
        {
            get;
        }
        
        IWebApiProperty MeasuredDepth
        {
            get;
        }
        
        IWebApiProperty TrueVerticalDepth
        {
            get;
        }
        
        IWebApiProperty MaxDogLegSeverity
        {
            get;
        }
    }
    
    /// <summary>
    /// Declares 21 members: outer and inner pairs for permeability, porosity and compressibility,
    /// Time and CalculationType, five hydraulic-fracture members with a count, then skin,
    /// thickness, three switches and FluidLink.
    /// </summary>
    public interface IWebApiTrilinearTransientModel : IWebApiType
    {
        
        IWebApiProperty DistanceToBoundary
        {
            get;
        }
        
        IWebApiProperty OuterResPerm
        {
            get;
        }
        
        IWebApiProperty InnerResPerm
        {
            get;
        }
        
        IWebApiProperty OuterResPorosity
        {
            get;
        }
        
        IWebApiProperty InnerResPorosity
        {
            get;
        }
        
        IWebApiProperty OuterResCompressibility
        {
            get;
        }
        
        IWebApiProperty InnerResCompressibility
        {
            get;
        }
        
        IWebApiProperty Time
        {
            get;
        }
        
        IWebApiProperty CalculationType
        {
            get;
        }
        
        /// <summary>
        /// NumHydraulicFrac reads as a count but is typed as IWebApiProperty like every other
        /// member, so no integer range is enforced by this signature.
        /// </summary>
        IWebApiProperty NumHydraulicFrac
        {
            get;
        }
        
        IWebApiProperty HydraulicFracHalf
        {
            get;
        }
        
        IWebApiProperty HydraulicFracWidth
        {
            get;
        }
        
        IWebApiProperty HydraulicFracPerm
        {
            get;
        }
        
        IWebApiProperty HydraulicFracPorosity
        {
            get;
        }
        
        IWebApiProperty HydraulicFracCompressibility
        {
            get;
        }
        
        IWebApiProperty CalcSkin
        {
            get;
        }
        
        IWebApiProperty ReservoirThickness
        {
            get;
        }
        
        /// <summary>
        /// IsGasModel, UseVogelBelowBubblePoint and UseVogelWaterCutCorrection are separate switch
        /// handles; the interface does not make the two Vogel members depend on IsGasModel.
        /// </summary>
        IWebApiProperty IsGasModel
        {
            get;
        }
        
        IWebApiProperty UseVogelBelowBubblePoint
        {
            get;
        }
        
        IWebApiProperty UseVogelWaterCutCorrection
        {
            get;
        }
        
        IWebApiProperty FluidLink
        {
            get;
        }
    }
    
    /// <summary>
    /// Declares exactly the five shared members and nothing else, matching the last five of
    /// IWebApiSlidingSleeve name for name, so a class implementing that interface with public
    /// members also satisfies this one without adding any.
    /// </summary>
    public interface IWebApiTubingPlug : IWebApiType
    {
        
        IWebApiProperty Name
        {
            get;
        }
        
        IWebApiProperty IsActive
        {
            get;
        }
        
        IWebApiProperty WellString
        {
            get;
        }
        
        IWebApiProperty Location
        {
            get;
        }
        
        IWebApiProperty Network
        {
            get;
        }
    }
    
    /// <summary>
    /// With 27 members, second only to IWebApiSource; WellString comes first and Name and IsActive
    /// sit in the middle, and unlike the other location-based interfaces it has no Location or
    /// Network member.
    /// </summary>
    public interface IWebApiTubingSection : IWebApiType
    {
        
        IWebApiProperty WellString
        {
            get;
        }
        
        IWebApiProperty IsFlowPresentInside
        {
            get;
        }
        
        IWebApiProperty TopMeasuredDepth
        {
            get;
        }
        
        IWebApiProperty SectionType
        {
            get;
        }
        
        IWebApiProperty Grade
        {
            get;
        }
        
        IWebApiProperty Density
        {
            get;
        }
        
        IWebApiProperty BoreholeDiameter
        {
            get;
        }
        
        IWebApiProperty CementTop
        {
            get;
        }
        
        IWebApiProperty CementDensity
        {
            get;
        }
        
        /// <summary>
        /// AnnulusMaterialType and AnnulusMaterialDensity sit apart from AnnulusFlow further down,
        /// so reading the annulus settings means calling three separate getters.
        /// </summary>
        IWebApiProperty AnnulusMaterialType
        {
            get;
        }
        
        IWebApiProperty AnnulusMaterialDensity
        {
            get;
        }
        
        /// <summary>
        /// Three thermal conductivity members, for the pipe, cement and fluid, are separate handles
        /// next to CementTop and CementDensity, with HeatTransfer declared separately at the end.
        /// </summary>
        IWebApiProperty ThermalConductivity
        {
            get;
        }
        
        IWebApiProperty CementThermalConductivity
        {
            get;
        }
        
        IWebApiProperty FluidThermalConductivity
        {
            get;
        }
        
        IWebApiProperty Name
        {
            get;
        }
        
        IWebApiProperty IsActive
        {
            get;
        }
        
        IWebApiProperty AnnulusFlow
        {
            get;
        }
        
        IWebApiProperty InnerDiameter
        {
            get;
        }
        
        IWebApiProperty Length
        {
            get;
        }
        
        IWebApiProperty Roughness
        {
            get;
        }
        
        IWebApiProperty WallThickness
        {
            get;
        }
        
        /// <summary>
        /// CatalogName and CatalogLabel are two separate handles beside the dimension members; the
        /// interface states no rule linking a catalog entry to the diameters or wall thickness.
        /// </summary>
        IWebApiProperty CatalogName
        {
            get;
        }
        
        IWebApiProperty CatalogLabel
        {
            get;
        }
        
        /// <summary>
        /// InnerPipeOutsideDiameter, OuterPipeInsideDiameter and OuterPipeWallThickness are
        /// declared beside InnerDiameter and WallThickness as their own handles, so each dimension
        /// is read through its own getter.
        /// </summary>
        IWebApiProperty InnerPipeOutsideDiameter
        {
            get;
        }
        
        IWebApiProperty OuterPipeInsideDiameter
        {
            get;
        }
        
        IWebApiProperty OuterPipeWallThickness
        {
            get;
        }
        
        IWebApiProperty HeatTransfer
        {
            get;
        }
    }
}

#pragma warning restore 1591
