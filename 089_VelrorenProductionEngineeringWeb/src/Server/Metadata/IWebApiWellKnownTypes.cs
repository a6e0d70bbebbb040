/*
 * Gathers every Web API type descriptor behind one interface, so code holding an
 * IWebApiWellKnownTypes reaches any type's metadata by member name instead of by lookup. Each
 * get-only property returns one descriptor interface. The descriptors declared alongside it, such
 * as IWebApiWellString and IWebApiZone, derive from IWebApiType and expose one IWebApiProperty
 * handle per property of that type. A two-step access such as WellKnownTypes.WellString.Borehole
 * therefore yields the handle for a well string's borehole. The interface holds no state and sets
 * no call order; it fixes only which descriptors must be available.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    /// <summary>
    /// WApi types linked directly to the API code
    /// </summary>
    public interface IWebApiWellKnownTypes
    {
        // Calculated derivatives
        IWebApiNodalMeasurementPoint NodalMeasurementPoint { get; }
        IWebApiSpecialSensObject SpecialSensObject { get; }
        IWebApiRiskIndexLimits RiskIndexLimits { get; }
        IWebApiNodalAnalysisLimits NodalAnalysisLimits { get; }

        // Basic value types
        IWebApiDoubleValue DoubleValue { get; }

        // Connection
        IWebApiConnection Connection { get; }
        IWebApiSensitivityVariable SensitivityVariable { get; }
        IWebApiCalculationVariable CalculationVariable { get; }
        IWebApiTrajectoryMeasurement TrajectoryMeasurement { get; }
        IWebApiFluidComponent FluidComponent { get; }
        IWebApiFluidComponentFraction FluidComponentFraction { get; }
        IWebApiItemView ItemView { get; }

        // Operation objects
        IWebApiNetworkSimOperation NetworkSimOperation { get; }
        IWebApiFluidFlashOperation FluidFlashOperation { get; }
        IWebApiESPDesignOperation ESPDesignOperation { get; }
        IWebApiModelCalibrationOperation ModelCalibrationOperation { get; }
        IWebApiNodalAnalysisOperation NodalAnalysisOperation { get; }
        IWebApiPerforationAnalysisOperation PerforationAnalysisOperation { get; }
        IWebApiPressureTempProfileOperation PressureTempProfileOperation { get; }
        IWebApiSystemAnalysisOperation SystemAnalysisOperation { get; }
        IWebApiVFPTablesOperation VFPTablesOperation { get; }
        IWebApiGLDiagnosticsOperation GLDiagnosticsOperation { get; }
        IWebApiGLDipOperation GLDipOperation { get; }
        IWebApiGLDesignOperation GLDesignOperation { get; }
        /// <summary>
        /// GLResponseOperation ends this operation group, but the WellCurvesOperation,
        /// WellOptimizerOperation, SystemPerformanceOperation, DataMatchingOperation and
        /// WellCalibrationOperation descriptors are declared further down, so code that must handle
        /// every operation descriptor has to include those members as well.
        /// </summary>
        IWebApiGLResponseOperation GLResponseOperation { get; }
   
        // Special Trajectory points
        IWebApiCompletionConingPoint CompletionConingPoint { get; }

        // Survey Point Definitions
        IWebApiGeographicSurvey GeographicSurvey { get; }
        IWebApiBasicDeviationSurvey BasicDeviationSurvey { get; }
        IWebApiSimpleGeographicSurvey SimpleGeographicSurvey { get; }
        IWebApiUserEquipment UserEquipment { get; }
        /// <summary>
        /// Returns the IWebApiZone descriptor. Its AssociatedBlackOilFluid,
        /// AssociatedCompositionalFluid and AssociatedMFLFluid members are IWebApiProperty handles
        /// belonging to the zone. They are not the fluid type descriptors returned by
        /// BlackOilFluid, CompositionalFluid and MFLFluid below.
        /// </summary>
        IWebApiZone Zone { get; }
        IWebApiInjector Injector { get; }
        IWebApiGeothermalSurvey GeothermalSurvey { get; }
        IWebApiFlowlineGeothermalSurvey FlowlineGeothermalSurvey { get; }
        IWebApiBoreholeGeothermalSurvey BoreholeGeothermalSurvey { get; }

        /// <summary>
        /// Returns the IWebApiWellTrajectory descriptor. Its SurveyType member is a property handle
        /// of the trajectory, while GeographicSurvey, BasicDeviationSurvey and
        /// SimpleGeographicSurvey above are separate type descriptors, each reached through its own
        /// member.
        /// </summary>
        IWebApiWellTrajectory WellTrajectory { get; }
        IWebApiPipeHeatTransfer PipeHeatTransfer { get; }
        IWebApiPQData PQData { get; }
        IWebApiPQCurve PQCurve { get; }

        // Top level objects
        IWebApiStudy Study { get; }

        // Pipeline equipment
        IWebApiWellHead WellHead { get; }
        IWebApiFlowline Flowline { get; }
        IWebApiBorehole Borehole { get;  }
        /// <summary>
        /// Returns the IWebApiWellString descriptor. Its own Borehole member is an IWebApiProperty
        /// handle on the well string, distinct from the IWebApiBorehole type descriptor that the
        /// Borehole member just above returns.
        /// </summary>
        IWebApiWellString WellString { get; }
        IWebApiSource Source { get; }

        // Network Equipment
        IWebApiSink Sink { get; }
        IWebApiJunction Junction { get; }

        // Fluid
        IWebApiPVTFluid PVTFluid { get; }
        IWebApiCompositionalFluid CompositionalFluid { get; }
        IWebApiBlackOilFluid BlackOilFluid { get; }
        IWebApiMFLFluid MFLFluid { get; }

        // Equipment
        IWebApiCompressor Compressor { get; }
        IWebApiPump Pump { get; }
        IWebApiPerforation Perforation { get; }
        IWebApiGasLiftInjection GasLiftInjection { get; }
        /// <summary>
        /// The ESP descriptor is separate from ESPCatalogData, ESPMotorCatalogData and
        /// ESPMotorCoefficient further down, and each of these is reached through its own member.
        /// </summary>
        IWebApiESP ESP { get; }
        IWebApiPCP PCP { get; }
        IWebApiRodPump RodPump { get; }
        IWebApiChoke Choke { get; }
        IWebApiPacker Packer { get; }
        IWebApiSinglephaseSeparator SinglephaseSeparator { get; }
        IWebApiTwoPhaseSeparator TwoPhaseSeparator { get; }
        IWebApiThreePhaseSeparator ThreePhaseSeparator { get; }
        IWebApiSlidingSleeve SlidingSleeve { get; }
        IWebApiSSSV SSSV { get; }
        IWebApiTubingPlug TubingPlug { get; }
        IWebApiTubingSection TubingSection { get; }

        // Completion Models
     
        IWebApiBackPressureCompletionModel BackPressureCompletionModel { get; }
        IWebApiDarcyCompletionModel DarcyCompletionModel { get; }
        IWebApiTrilinearTransientModel TrilinearTransientModel { get; }
        IWebApiDistributedCompletionModel DistributedCompletionModel { get; }
        IWebApiFetkovitchEquationModel FetkovitchEquationModel { get; }
        IWebApiForchheimerCompletionModel ForchheimerCompletionModel { get; }
        IWebApiHydraulicFractureCompletionModel HydraulicFractureCompletionModel { get; }
        IWebApiJonesCompletionModel JonesCompletionModel { get; }
        IWebApiMultiPointIPRModel MultiPointIPRModel { get; }
        IWebApiPIModel PIModel { get; }
        IWebApiVogelModel VogelModel { get; }
        IWebApiBoundaryNode BoundaryNode { get; }

        IWebApiBoundaryPair BoundaryPair { get; }

        //Network constraints
        IWebApiRateConstraintItem RateConstraintItem { get; }

        // Engine keywords
        IWebApiEngineKeywords EngineKeywords { get; }

        // Network Equipment
        IWebApiFlowControlValve FlowControlValve { get; }
        IWebApiGenericEquipment GenericEquipment { get; }
        IWebApiHeatExchanger HeatExchanger { get; }
        IWebApiMultiphaseBooster MultiphaseBooster { get; }
        IWebApiMultiplierAdder MultiplierAdder { get; }
        IWebApiCheckValve CheckValve { get; }

        // Fluids
        IWebApiSteamFluid SteamFluid { get; }

        // Network objects
        IWebApiPipe Pipe { get; }
        IWebApiExpander Expander { get; }
        IWebApiGenericPump GenericPump { get; }

        // Well trajectory
        IWebApiSurfaceLocation SurfaceLocation { get; }
        IWebApiDownholeLocation DownholeLocation { get; }

        // GenericBoosterParameterBag
        IWebApiGenericBoosterParameterBag GenericBoosterParameterBag { get; }

        // MelteTo Booster Parameter Bag
        IWebApiMelteToBoosterParameterBag MelteToBoosterParameterBag { get; }

        // MelteTo Wet Gas Compressor Parameter Bag
        IWebApiMelteToWetGasCompressorParameterBag MelteToWetGasCompressorParameterBag { get; }

        // The root model object
        IWebApiModel Model { get; }

        // Catalog
        IWebApiReciprocatingCompressorCatalogData ReciprocatingCompressorCatalogData { get; }
        IWebApiCompressorCatalogData CompressorCatalogData { get; }
        IWebApiGenericPumpCatalogData GenericPumpCatalogData { get; }

        // Common
        IWebApiCurveData CurveData { get; }

        // MelteTo Compressor Curves
        IWebApiCompressorCurveData CompressorCurveData { get; }

        // Reciprocating Compressor Curves
        IWebApiReciprocatingCompressorCurveData ReciprocatingCompressorCurveData { get; }

        // Station
        IWebApiWorkspaceDataRoot WorkspaceDataRoot { get; }
        IWebApiSpotReport SpotReport { get; }

        /// <summary>
        /// ESP and PCP catalog descriptors sit apart from the Catalog group above. Code collecting
        /// every catalog descriptor must also take these, together with ESPMotorCatalogData,
        /// CableCatalogData and ValveCatalogData further down.
        /// </summary>
        IWebApiESPCatalogData ESPCatalogData { get; }
        IWebApiPCPCatalogData PCPCatalogData { get; }

        IWebApiBlackOilThermalData BlackOilThermalData { get; }
        IWebApiBlackOilCalibration BlackOilCalibration { get; }
        IWebApiSinglePointCalibration SinglePointCalibration { get; }
        IWebApiCalibrationPoint CalibrationPoint { get; }

        IWebApiViscosityPoint ViscosityPoint { get; }

        IWebApiGroupEntity GroupEntity { get; }
        IWebApiGroupItemId GroupItemId { get; }

        IWebApiWellCurvesOperation WellCurvesOperation { get; }
        /// <summary>
        /// Returns the IWebApiWellOptimizerOperation descriptor, whose members are the optimizer's
        /// settings as IWebApiProperty handles. For example,
        /// WellKnownTypes.WellOptimizerOperation.DampingFactor gives the handle for the damping
        /// factor.
        /// </summary>
        IWebApiWellOptimizerOperation WellOptimizerOperation { get; }

        IWebApiLocalConstraintItem LocalConstraintItem { get; }

        IWebApiFlowCorrelation FlowCorrelation { get; }
        IWebApiHeatTransferOptions HeatTransferOptions { get; }
        IWebApiCoatingHeatTransfer CoatingHeatTransfer { get; }
        IWebApiMultiPhaseFlowCorrelation MultiPhaseFlowCorrelation { get; }
        IWebApiSinglePhaseFlowCorrelation SinglePhaseFlowCorrelation { get; }

        IWebApiSeawaterGeothermalSurvey SeawaterGeothermalSurvey { get; }

        IWebApiESPMotorCatalogData ESPMotorCatalogData { get; }
        IWebApiCableCatalogData CableCatalogData { get; }
        IWebApiESPMotorCoefficient ESPMotorCoefficient { get; }

        IWebApiCompletionTestPoint CompletionTestPoint { get; }

        // Corrosion
        IWebApiTpaCorrosionModel TpaCorrosionModel { get; }
        IWebApiDeWaardCorrosionModel DeWaardCorrosionModel { get; }

        // Flow Control Valve Object
        IWebApiValveCatalogData ValveCatalogData { get; }
        IWebApiValveCoefficient ValveCoefficient { get; }

        // System Performance
        IWebApiSystemPerformanceOperation SystemPerformanceOperation { get; }
        IWebApiCalibrationTestData CalibrationTestData { get; }

        IWebApiDataMatchingOperation DataMatchingOperation { get; }
        /// <summary>
        /// WellCalibrationOperation and its test data, parameter, scalar item and parameter factor
        /// descriptors are grouped here. WellCalibrationTestData is a different member and type
        /// from CalibrationTestData under System Performance above.
        /// </summary>
        IWebApiWellCalibrationOperation WellCalibrationOperation { get; }
        IWebApiWellCalibrationTestData WellCalibrationTestData { get; }
        IWebApiWellCalibrationParameter WellCalibrationParameter { get; }
        IWebApiWellCalibrationScalarItem WellCalibrationScalarItem { get; }
        IWebApiWellCalibrationParameterFactor WellCalibrationParameterFactor { get; }

        IWebApiMeasuredDataPoint MeasuredDataPoint { get; }
        IWebApiEmulsionPoint EmulsionPoint { get; }

        /// <summary>
        /// Every implementing class must supply each member of this interface. Adding a descriptor
        /// here therefore requires each implementation to add a matching getter, or it will no
        /// longer compile.
        /// </summary>
        IWebApiIPRModelDataPoint IPRModelDataPoint { get; }
    }
}
