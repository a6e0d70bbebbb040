namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine
{
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EquipmentResult", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CompletionResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(AdderMultiplierResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MultiPhaseBoosterResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(FMDResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RecipResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(HorizontalCompletionResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GenericEquipmentResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(InjectorResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PCPResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(SeparatorResult))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ChokeResult))]
    public class EquipmentResult : object, System.Runtime.Serialization.IExtensibleDataObject
    {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private double aqueousLiquidMassFlowrateField;
        
        private double bubblePointPressureAtTMBALField;
        
        private double criticalWaterCutCorrespondingToPhaseInversionInLiquidPhaseField;
        
        private double deadOilViscosityField;
        
        private double enthalpyField;
        
        private double erosionalVelocityField;
        
        private int flagMassBalanceErrorConditionsField;
        
        private int flagValuesSquareInterpolationField;
        
        private char flashingMethodField;
        
        private double flowingGasVolumeFlowRate_InSituField;
        
        private double flowingGasVolumeFlowRate_StandardField;
        
        private double flowingLiquidVolumeFlowRateField;
        
        private double flowingWatercutField;
        
        private double fractionLiquidByMassField;
        
        private double fractionLiquidByVolumeField;
        
        private double fractionOilInLiquidField;
        
        private double fractionWaterInLiquidField;
        
        private double freeGasMassFlowrateField;
        
        private double gasCompressabilityField;
        
        private double gasDensityField;
        
        private double gasFVFField;
        
        private double gasFlowrateCFDField;
        
        private double gasFlowrateForSinglePhaseGasEquationsField;
        
        private double gasHeatCapacityField;
        
        private double gasMolecularWeightField;
        
        private double gasSpecificGravityField;
        
        private double gasThermalConductivityField;
        
        private double gasViscosityField;
        
        private double heatCapacityRatioField;
        
        private double hydrocarbonLiquidMassFlowrateField;
        
        private double inputFlowrateField;
        
        private char[] inputFlowrateTypeField;
        
        private int inputFluidHandleField;
        
        private char[] inputFluidModelTypeField;
        
        private double inputPressureField;
        
        private double inputTemperatureField;
        
        private bool isNegativePressureField;
        
        private double jouleThompsonCoefficientField;
        
        private double liquidDensityField;
        
        private double liquidFVFField;
        
        private double liquidGasSurfaceTensionField;
        
        private double liquidHeatCapacityField;
        
        private double liquidMassFlowrateField;
        
        private double liquidSolutionGasAtPTField;
        
        private double liquidThermalConductivityField;
        
        private double liquidViscosityField;
        
        private double liquidViscosityFromVolumeRatioField;
        
        private double liveOilViscosityField;
        
        private int[] massBalanceTableErrorCodesField;
        
        private double mixtureEnthalpyField;
        
        private double mixtureEntropyField;
        
        private string nameField;
        
        private double noSlipMixtureDensityField;
        
        private double noSlipMixtureHeatCapacityField;
        
        private double noSlipMixtureViscosityField;
        
        private double noSlipMixturehermalConductivityField;
        
        private double oilCompressibilityAboveBubblePointField;
        
        private double oilDensityField;
        
        private double oilFVFField;
        
        private double flowingOilVolumeFlowrateField;
        
        private double oilFormationVolumeFactorField;
        
        private double oilGasSurfaceTensionField;
        
        private double oilHeatCapacityField;
        
        private double oilSolutionGasAtPTField;
        
        private double oilThermalConductivityField;
        
        private double oilViscosityField;
        
        private double oilWaterSurfaceTensionField;
        
        private int ppMethodField;
        
        private int ptDenseField;
        
        private double potentialLiquidSolutionGasAtPTField;
        
        private double potentialOilSolutionGasAtPTField;
        
        private double potentialWaterSolutionGasAtPTField;
        
        private double pressureField;
        
        private double slipMixtureDensityField;
        
        private double sonicVelocityField;
        
        private double stockTankDensityField;
        
        private double stockTankFractionLiquidField;
        
        private double stockTankGLRField;
        
        private double stockTankGORField;
        
        private double stockTankGWRField;
        
        private double stockTankGasDensityField;
        
        private double stockTankGasMassFlowRateField;
        
        private double stockTankGasSpecificGravityField;
        
        private double stockTankGasVolumeFlowRateField;
        
        private double stockTankLGRField;
        
        private double stockTankLiquidDensityField;
        
        private double stockTankLiquidSpecificGravityField;
        
        private double stockTankLiquidVolumeFlowRateField;
        
        private double stockTankMWGasField;
        
        private double stockTankMWTotalStreamField;
        
        private double stockTankMassFlowRateField;
        
        private double stockTankMassFractionGasField;
        
        private double stockTankMassFractionOilInFluidField;
        
        private double stockTankMassFractionOilInLiquidField;
        
        private double stockTankMassFractionWaterInFluidField;
        
        private double stockTankMassFractionWaterInLiquidField;
        
        private double stockTankMolarVolumeField;
        
        private double stockTankOGRField;
        
        private double stockTankOilDensityField;
        
        private double stockTankOilMassFlowRateField;
        
        private double stockTankOilSpecificGravityField;
        
        private double stockTankOilVolumeFlowRateField;
        
        private double stockTankPressureExtrapolationDistanceField;
        
        private int stockTankPropertiesExtrapolationDistanceField;
        
        private double stockTankTemperatureExtrapolationDistanceField;
        
        private double stockTankVolumeFractionOilInLiquidPhaseField;
        
        private double stockTankVolumeFractionWaterInLiquidPhaseField;
        
        private double stockTankWGRField;
        
        private double stockTankWaterDensityField;
        
        private double stockTankWaterMassFlowRateField;
        
        private double stockTankWaterSpecificGravityField;
        
        private double stockTankWaterVolumeFlowRateField;
        
        private double stockTankWatercutField;
        
        private char thChoiceField;
        
        private int thMethodField;
        
        private double temperatureField;
        
        private double totalFlowrateField;
        
        private double totalMassFlowrateField;
        
        private double waterDensityField;
        
        private double waterFVFField;
        
        private double flowingWaterVolumeFlowrateField;
        
        private double waterGasSurfaceTensionField;
        
        private double waterHeatCapacityField;
        
        private double waterSolutionGasAtPTField;
        
        private double waterThermalConductivityField;
        
        private double waterViscosityField;
        
        public EquipmentResult()
        {
        }
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double AqueousLiquidMassFlowrate
        {
            get
            {
                return this.aqueousLiquidMassFlowrateField;
            }
            set
            {
                this.aqueousLiquidMassFlowrateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double BubblePointPressureAtTMBAL
        {
            get
            {
                return this.bubblePointPressureAtTMBALField;
            }
            set
            {
                this.bubblePointPressureAtTMBALField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double CriticalWaterCutCorrespondingToPhaseInversionInLiquidPhase
        {
            get
            {
                return this.criticalWaterCutCorrespondingToPhaseInversionInLiquidPhaseField;
            }
            set
            {
                this.criticalWaterCutCorrespondingToPhaseInversionInLiquidPhaseField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double DeadOilViscosity
        {
            get
            {
                return this.deadOilViscosityField;
            }
            set
            {
                this.deadOilViscosityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Enthalpy
        {
            get
            {
                return this.enthalpyField;
            }
            set
            {
                this.enthalpyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ErosionalVelocity
        {
            get
            {
                return this.erosionalVelocityField;
            }
            set
            {
                this.erosionalVelocityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FlagMassBalanceErrorConditions
        {
            get
            {
                return this.flagMassBalanceErrorConditionsField;
            }
            set
            {
                this.flagMassBalanceErrorConditionsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FlagValuesSquareInterpolation
        {
            get
            {
                return this.flagValuesSquareInterpolationField;
            }
            set
            {
                this.flagValuesSquareInterpolationField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public char FlashingMethod
        {
            get
            {
                return this.flashingMethodField;
            }
            set
            {
                this.flashingMethodField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double FlowingGasVolumeFlowRate_InSitu
        {
            get
            {
                return this.flowingGasVolumeFlowRate_InSituField;
            }
            set
            {
                this.flowingGasVolumeFlowRate_InSituField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double FlowingGasVolumeFlowRate_Standard
        {
            get
            {
                return this.flowingGasVolumeFlowRate_StandardField;
            }
            set
            {
                this.flowingGasVolumeFlowRate_StandardField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double FlowingLiquidVolumeFlowRate
        {
            get
            {
                return this.flowingLiquidVolumeFlowRateField;
            }
            set
            {
                this.flowingLiquidVolumeFlowRateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double FlowingWatercut
        {
            get
            {
                return this.flowingWatercutField;
            }
            set
            {
                this.flowingWatercutField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double FractionLiquidByMass
        {
            get
            {
                return this.fractionLiquidByMassField;
            }
            set
            {
                this.fractionLiquidByMassField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double FractionLiquidByVolume
        {
            get
            {
                return this.fractionLiquidByVolumeField;
            }
            set
            {
                this.fractionLiquidByVolumeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double FractionOilInLiquid
        {
            get
            {
                return this.fractionOilInLiquidField;
            }
            set
            {
                this.fractionOilInLiquidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double FractionWaterInLiquid
        {
            get
            {
                return this.fractionWaterInLiquidField;
            }
            set
            {
                this.fractionWaterInLiquidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double FreeGasMassFlowrate
        {
            get
            {
                return this.freeGasMassFlowrateField;
            }
            set
            {
                this.freeGasMassFlowrateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double GasCompressability
        {
            get
            {
                return this.gasCompressabilityField;
            }
            set
            {
                this.gasCompressabilityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double GasDensity
        {
            get
            {
                return this.gasDensityField;
            }
            set
            {
                this.gasDensityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double GasFVF
        {
            get
            {
                return this.gasFVFField;
            }
            set
            {
                this.gasFVFField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double GasFlowrateCFD
        {
            get
            {
                return this.gasFlowrateCFDField;
            }
            set
            {
                this.gasFlowrateCFDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double GasFlowrateForSinglePhaseGasEquations
        {
            get
            {
                return this.gasFlowrateForSinglePhaseGasEquationsField;
            }
            set
            {
                this.gasFlowrateForSinglePhaseGasEquationsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double GasHeatCapacity
        {
            get
            {
                return this.gasHeatCapacityField;
            }
            set
            {
                this.gasHeatCapacityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double GasMolecularWeight
        {
            get
            {
                return this.gasMolecularWeightField;
            }
            set
            {
                this.gasMolecularWeightField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double GasSpecificGravity
        {
            get
            {
                return this.gasSpecificGravityField;
            }
            set
            {
                this.gasSpecificGravityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double GasThermalConductivity
        {
            get
            {
                return this.gasThermalConductivityField;
            }
            set
            {
                this.gasThermalConductivityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double GasViscosity
        {
            get
            {
                return this.gasViscosityField;
            }
            set
            {
                this.gasViscosityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double HeatCapacityRatio
        {
            get
            {
                return this.heatCapacityRatioField;
            }
            set
            {
                this.heatCapacityRatioField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double HydrocarbonLiquidMassFlowrate
        {
            get
            {
                return this.hydrocarbonLiquidMassFlowrateField;
            }
            set
            {
                this.hydrocarbonLiquidMassFlowrateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double InputFlowrate
        {
            get
            {
                return this.inputFlowrateField;
            }
            set
            {
                this.inputFlowrateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public char[] InputFlowrateType
        {
            get
            {
                return this.inputFlowrateTypeField;
            }
            set
            {
                this.inputFlowrateTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int InputFluidHandle
        {
            get
            {
                return this.inputFluidHandleField;
            }
            set
            {
                this.inputFluidHandleField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public char[] InputFluidModelType
        {
            get
            {
                return this.inputFluidModelTypeField;
            }
            set
            {
                this.inputFluidModelTypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double InputPressure
        {
            get
            {
                return this.inputPressureField;
            }
            set
            {
                this.inputPressureField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double InputTemperature
        {
            get
            {
                return this.inputTemperatureField;
            }
            set
            {
                this.inputTemperatureField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsNegativePressure
        {
            get
            {
                return this.isNegativePressureField;
            }
            set
            {
                this.isNegativePressureField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double JouleThompsonCoefficient
        {
            get
            {
                return this.jouleThompsonCoefficientField;
            }
            set
            {
                this.jouleThompsonCoefficientField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LiquidDensity
        {
            get
            {
                return this.liquidDensityField;
            }
            set
            {
                this.liquidDensityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LiquidFVF
        {
            get
            {
                return this.liquidFVFField;
            }
            set
            {
                this.liquidFVFField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LiquidGasSurfaceTension
        {
            get
            {
                return this.liquidGasSurfaceTensionField;
            }
            set
            {
                this.liquidGasSurfaceTensionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LiquidHeatCapacity
        {
            get
            {
                return this.liquidHeatCapacityField;
            }
            set
            {
                this.liquidHeatCapacityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LiquidMassFlowrate
        {
            get
            {
                return this.liquidMassFlowrateField;
            }
            set
            {
                this.liquidMassFlowrateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LiquidSolutionGasAtPT
        {
            get
            {
                return this.liquidSolutionGasAtPTField;
            }
            set
            {
                this.liquidSolutionGasAtPTField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LiquidThermalConductivity
        {
            get
            {
                return this.liquidThermalConductivityField;
            }
            set
            {
                this.liquidThermalConductivityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LiquidViscosity
        {
            get
            {
                return this.liquidViscosityField;
            }
            set
            {
                this.liquidViscosityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LiquidViscosityFromVolumeRatio
        {
            get
            {
                return this.liquidViscosityFromVolumeRatioField;
            }
            set
            {
                this.liquidViscosityFromVolumeRatioField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double LiveOilViscosity
        {
            get
            {
                return this.liveOilViscosityField;
            }
            set
            {
                this.liveOilViscosityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int[] MassBalanceTableErrorCodes
        {
            get
            {
                return this.massBalanceTableErrorCodesField;
            }
            set
            {
                this.massBalanceTableErrorCodesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double MixtureEnthalpy
        {
            get
            {
                return this.mixtureEnthalpyField;
            }
            set
            {
                this.mixtureEnthalpyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double MixtureEntropy
        {
            get
            {
                return this.mixtureEntropyField;
            }
            set
            {
                this.mixtureEntropyField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double NoSlipMixtureDensity
        {
            get
            {
                return this.noSlipMixtureDensityField;
            }
            set
            {
                this.noSlipMixtureDensityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double NoSlipMixtureHeatCapacity
        {
            get
            {
                return this.noSlipMixtureHeatCapacityField;
            }
            set
            {
                this.noSlipMixtureHeatCapacityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double NoSlipMixtureViscosity
        {
            get
            {
                return this.noSlipMixtureViscosityField;
            }
            set
            {
                this.noSlipMixtureViscosityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double NoSlipMixturehermalConductivity
        {
            get
            {
                return this.noSlipMixturehermalConductivityField;
            }
            set
            {
                this.noSlipMixturehermalConductivityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double OilCompressibilityAboveBubblePoint
        {
            get
            {
                return this.oilCompressibilityAboveBubblePointField;
            }
            set
            {
                this.oilCompressibilityAboveBubblePointField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double OilDensity
        {
            get
            {
                return this.oilDensityField;
            }
            set
            {
                this.oilDensityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double OilFVF
        {
            get
            {
                return this.oilFVFField;
            }
            set
            {
                this.oilFVFField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double FlowingOilVolumeFlowrate
        {
            get
            {
                return this.flowingOilVolumeFlowrateField;
            }
            set
            {
                this.flowingOilVolumeFlowrateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double OilFormationVolumeFactor
        {
            get
            {
                return this.oilFormationVolumeFactorField;
            }
            set
            {
                this.oilFormationVolumeFactorField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double OilGasSurfaceTension
        {
            get
            {
                return this.oilGasSurfaceTensionField;
            }
            set
            {
                this.oilGasSurfaceTensionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double OilHeatCapacity
        {
            get
            {
                return this.oilHeatCapacityField;
            }
            set
            {
                this.oilHeatCapacityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double OilSolutionGasAtPT
        {
            get
            {
                return this.oilSolutionGasAtPTField;
            }
            set
            {
                this.oilSolutionGasAtPTField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double OilThermalConductivity
        {
            get
            {
                return this.oilThermalConductivityField;
            }
            set
            {
                this.oilThermalConductivityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double OilViscosity
        {
            get
            {
                return this.oilViscosityField;
            }
            set
            {
                this.oilViscosityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double OilWaterSurfaceTension
        {
            get
            {
                return this.oilWaterSurfaceTensionField;
            }
            set
            {
                this.oilWaterSurfaceTensionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PPMethod
        {
            get
            {
                return this.ppMethodField;
            }
            set
            {
                this.ppMethodField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PTDense
        {
            get
            {
                return this.ptDenseField;
            }
            set
            {
                this.ptDenseField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double PotentialLiquidSolutionGasAtPT
        {
            get
            {
                return this.potentialLiquidSolutionGasAtPTField;
            }
            set
            {
                this.potentialLiquidSolutionGasAtPTField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double PotentialOilSolutionGasAtPT
        {
            get
            {
                return this.potentialOilSolutionGasAtPTField;
            }
            set
            {
                this.potentialOilSolutionGasAtPTField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double PotentialWaterSolutionGasAtPT
        {
            get
            {
                return this.potentialWaterSolutionGasAtPTField;
            }
            set
            {
                this.potentialWaterSolutionGasAtPTField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Pressure
        {
            get
            {
                return this.pressureField;
            }
            set
            {
                this.pressureField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double SlipMixtureDensity
        {
            get
            {
                return this.slipMixtureDensityField;
            }
            set
            {
                this.slipMixtureDensityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double SonicVelocity
        {
            get
            {
                return this.sonicVelocityField;
            }
            set
            {
                this.sonicVelocityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StockTankDensity
        {
            get
            {
                return this.stockTankDensityField;
            }
            set
            {
                this.stockTankDensityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StockTankFractionLiquid
        {
            get
            {
                return this.stockTankFractionLiquidField;
            }
            set
            {
                this.stockTankFractionLiquidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StockTankGLR
        {
            get
            {
                return this.stockTankGLRField;
            }
            set
            {
                this.stockTankGLRField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StockTankGOR
        {
            get
            {
                return this.stockTankGORField;
            }
            set
            {
                this.stockTankGORField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StockTankGWR
        {
            get
            {
                return this.stockTankGWRField;
            }
            set
            {
                this.stockTankGWRField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StockTankGasDensity
        {
            get
            {
                return this.stockTankGasDensityField;
            }
            set
            {
                this.stockTankGasDensityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StockTankGasMassFlowRate
        {
            get
            {
                return this.stockTankGasMassFlowRateField;
            }
            set
            {
                this.stockTankGasMassFlowRateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StockTankGasSpecificGravity
        {
            get
            {
                return this.stockTankGasSpecificGravityField;
            }
            set
            {
                this.stockTankGasSpecificGravityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StockTankGasVolumeFlowRate
        {
            get
            {
                return this.stockTankGasVolumeFlowRateField;
            }
            set
            {
                this.stockTankGasVolumeFlowRateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StockTankLGR
        {
            get
            {
                return this.stockTankLGRField;
            }
            set
            {
                this.stockTankLGRField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StockTankLiquidDensity
        {
            get
            {
                return this.stockTankLiquidDensityField;
            }
            set
            {
                this.stockTankLiquidDensityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StockTankLiquidSpecificGravity
        {
            get
            {
                return this.stockTankLiquidSpecificGravityField;
            }
            set
            {
                this.stockTankLiquidSpecificGravityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StockTankLiquidVolumeFlowRate
        {
            get
            {
                return this.stockTankLiquidVolumeFlowRateField;
            }
            set
            {
                this.stockTankLiquidVolumeFlowRateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StockTankMWGas
        {
            get
            {
                return this.stockTankMWGasField;
            }
            set
            {
                this.stockTankMWGasField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StockTankMWTotalStream
        {
            get
            {
                return this.stockTankMWTotalStreamField;
            }
            set
            {
                this.stockTankMWTotalStreamField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StockTankMassFlowRate
        {
            get
            {
                return this.stockTankMassFlowRateField;
            }
            set
            {
                this.stockTankMassFlowRateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StockTankMassFractionGas
        {
            get
            {
                return this.stockTankMassFractionGasField;
            }
            set
            {
                this.stockTankMassFractionGasField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StockTankMassFractionOilInFluid
        {
            get
            {
                return this.stockTankMassFractionOilInFluidField;
            }
            set
            {
                this.stockTankMassFractionOilInFluidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StockTankMassFractionOilInLiquid
        {
            get
            {
                return this.stockTankMassFractionOilInLiquidField;
            }
            set
            {
                this.stockTankMassFractionOilInLiquidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StockTankMassFractionWaterInFluid
        {
            get
            {
                return this.stockTankMassFractionWaterInFluidField;
            }
            set
            {
                this.stockTankMassFractionWaterInFluidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StockTankMassFractionWaterInLiquid
        {
            get
            {
                return this.stockTankMassFractionWaterInLiquidField;
            }
            set
            {
                this.stockTankMassFractionWaterInLiquidField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StockTankMolarVolume
        {
            get
            {
                return this.stockTankMolarVolumeField;
            }
            set
            {
                this.stockTankMolarVolumeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StockTankOGR
        {
            get
            {
                return this.stockTankOGRField;
            }
            set
            {
                this.stockTankOGRField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StockTankOilDensity
        {
            get
            {
                return this.stockTankOilDensityField;
            }
            set
            {
                this.stockTankOilDensityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StockTankOilMassFlowRate
        {
            get
            {
                return this.stockTankOilMassFlowRateField;
            }
            set
            {
                this.stockTankOilMassFlowRateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StockTankOilSpecificGravity
        {
            get
            {
                return this.stockTankOilSpecificGravityField;
            }
            set
            {
                this.stockTankOilSpecificGravityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StockTankOilVolumeFlowRate
        {
            get
            {
                return this.stockTankOilVolumeFlowRateField;
            }
            set
            {
                this.stockTankOilVolumeFlowRateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StockTankPressureExtrapolationDistance
        {
            get
            {
                return this.stockTankPressureExtrapolationDistanceField;
            }
            set
            {
                this.stockTankPressureExtrapolationDistanceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int StockTankPropertiesExtrapolationDistance
        {
            get
            {
                return this.stockTankPropertiesExtrapolationDistanceField;
            }
            set
            {
                this.stockTankPropertiesExtrapolationDistanceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StockTankTemperatureExtrapolationDistance
        {
            get
            {
                return this.stockTankTemperatureExtrapolationDistanceField;
            }
            set
            {
                this.stockTankTemperatureExtrapolationDistanceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StockTankVolumeFractionOilInLiquidPhase
        {
            get
            {
                return this.stockTankVolumeFractionOilInLiquidPhaseField;
            }
            set
            {
                this.stockTankVolumeFractionOilInLiquidPhaseField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StockTankVolumeFractionWaterInLiquidPhase
        {
            get
            {
                return this.stockTankVolumeFractionWaterInLiquidPhaseField;
            }
            set
            {
                this.stockTankVolumeFractionWaterInLiquidPhaseField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StockTankWGR
        {
            get
            {
                return this.stockTankWGRField;
            }
            set
            {
                this.stockTankWGRField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StockTankWaterDensity
        {
            get
            {
                return this.stockTankWaterDensityField;
            }
            set
            {
                this.stockTankWaterDensityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StockTankWaterMassFlowRate
        {
            get
            {
                return this.stockTankWaterMassFlowRateField;
            }
            set
            {
                this.stockTankWaterMassFlowRateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StockTankWaterSpecificGravity
        {
            get
            {
                return this.stockTankWaterSpecificGravityField;
            }
            set
            {
                this.stockTankWaterSpecificGravityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StockTankWaterVolumeFlowRate
        {
            get
            {
                return this.stockTankWaterVolumeFlowRateField;
            }
            set
            {
                this.stockTankWaterVolumeFlowRateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double StockTankWatercut
        {
            get
            {
                return this.stockTankWatercutField;
            }
            set
            {
                this.stockTankWatercutField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public char THChoice
        {
            get
            {
                return this.thChoiceField;
            }
            set
            {
                this.thChoiceField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int THMethod
        {
            get
            {
                return this.thMethodField;
            }
            set
            {
                this.thMethodField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Temperature
        {
            get
            {
                return this.temperatureField;
            }
            set
            {
                this.temperatureField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double TotalFlowrate
        {
            get
            {
                return this.totalFlowrateField;
            }
            set
            {
                this.totalFlowrateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double TotalMassFlowrate
        {
            get
            {
                return this.totalMassFlowrateField;
            }
            set
            {
                this.totalMassFlowrateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double WaterDensity
        {
            get
            {
                return this.waterDensityField;
            }
            set
            {
                this.waterDensityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double WaterFVF
        {
            get
            {
                return this.waterFVFField;
            }
            set
            {
                this.waterFVFField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double FlowingWaterVolumeFlowrate
        {
            get
            {
                return this.flowingWaterVolumeFlowrateField;
            }
            set
            {
                this.flowingWaterVolumeFlowrateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double WaterGasSurfaceTension
        {
            get
            {
                return this.waterGasSurfaceTensionField;
            }
            set
            {
                this.waterGasSurfaceTensionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double WaterHeatCapacity
        {
            get
            {
                return this.waterHeatCapacityField;
            }
            set
            {
                this.waterHeatCapacityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double WaterSolutionGasAtPT
        {
            get
            {
                return this.waterSolutionGasAtPTField;
            }
            set
            {
                this.waterSolutionGasAtPTField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double WaterThermalConductivity
        {
            get
            {
                return this.waterThermalConductivityField;
            }
            set
            {
                this.waterThermalConductivityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double WaterViscosity
        {
            get
            {
                return this.waterViscosityField;
            }
            set
            {
                this.waterViscosityField = value;
            }
        }
    }
}
