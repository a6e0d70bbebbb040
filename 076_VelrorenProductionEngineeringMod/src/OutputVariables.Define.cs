using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public static partial class OutputVariables
    {
        private static readonly IOutputVariable
            stocktankLiquid,
            flowingPressure,
            staticPressure,
            pressureDropDeltaP,
            stocktankOil,
            stocktankGas,
            flowingVolumeFractionLiquid,
            flowingGas,
            massFlowrate,
            flowingTemperature,
            flowingEnthalpy,
            flowingWatercut,
            flowingFractionLiquid,
            flowingBubblePointPressure,
            stocktankGLR,
            stocktankLGR,
            stocktankWatercut,
            averageLiquidPI,
            averageGasPI,
            pressureForFluidProps,
            temperatureForFluidProps,
            gasDensity,
            liquidDensity,
            oilDensity,
            waterDensity,
            gasFVF,
            oilFVF,
            liquidFVF,
            waterFVF,
            gasViscosity,
            liquidViscosity,
            oilViscosity,
            waterViscosity,
            gasZFactor,
            mechanicalSkin,
            dynamicSkinForGas,
            dynamicSkinForLiquid,
            damageSkin,
            perforationSkin,
            compactionSkin,
            gravelPackSkin,
            suctionPressure,
            suctionTotalVolFlowrate,
            suctionVolFractionGas,
            chokedSuctionPressure,
            dischargePressure,
            deltaP,
            power,
            speed,
            stages,
            head,
            deltaT,
            deltaH,
            efficiency,
            averageFluidDensity,
            efficiencyFactor,
            flowrateFactor,
            headFactor,
            powerFactor,
            upstreamPressure,
            upstreamTemperature,
            upstreamEnthalpy,
            upstreamVolumeFlowrate,
            upstreamVolFractionGas,
            upstreamLiquidFlowrate,
            upstreamFreeGasFlowrate,
            upstreamRso,
            criticalPressureRatio,
            pressureRatio,
            criticalDeltaP,
            downstreamPressure,
            downstreamTemperature,
            downstreamEnthalpy,
            downstreamVolumeFlowrate,
            downstreamVolFractionGas,
            downstreamLiquidFlowrate,
            downstreamFreeGasFlowrate,
            pipeOutsideDiameter,
            systemPressureLoss,
            systemInletPressure,
            systemOutletPressure,
            systemOutletTemperature,
            totalLiquidHoldup,
            liquidFlowrateatInlet,
            gasFlowrateatInlet,
            mixtureVelocityatInlet,
            liquidFlowrateatOutlet,
            gasFlowrateatOutlet,
            mixtureVelocityatOutlet,
            heatTransferCoeficient,
            stocktankLiquidFlowrateatOutlet,
            gasLiquidRatioatOutlet,
            massFlowrateatOutlet,
            caseNumber,
            stocktankWatercutatInlet,
            inputTubingHeadPressure,
            inputFlowrate,
            bottomHolePressure,
            totalInjectionGas,
            inputGasRatio,
            inputWatercut,
            stocktankLiquidatInlet,
            massflowrateatInlet,
            artificialLiftQuantity,
            pressureattheheel,
            temperatureattheheel,
            mixturevelocityatheel,
            pressureatthetoe,
            temperatureatthetoe,
            mixturevelocityatthetoe,
            stocktankLiquidatHEEL,
            liquidFlowrateatHEEL,
            gasFlowrateatHEEL,
            massFlowrateatHEEL,
            pressureatWellhead,
            stocktankLiquidatWellhead,
            liquidFlowrateatWellhead,
            gasFlowrateatWellhead,
            massFlowrateatWellhead,
            stocktankLiquidatNApoint,
            pressureatNApoint,
            liquidFlowrateatNApoint,
            gasFlowrateatNApoint,
            massFlowrateatNApoint,
            mixtureVelocityatNApoint,
            temperatureatNApoint,
            fluidEnthalpyatNApoint,
            flowingWatercutatNApoint,
            fractionLiquidatNApoint,
            reservoirDrawdownattoe,
            reservoirSpecificLiquidInflowattoe,
            reservoirDrawdownatheel,
            totalElevationalPressureDrop,
            totalFrictionalPressureDrop,
            gasInjectiondepth,
            conedGasGOR,
            producedAssociatedPlusConedGasSG,
            elevationalResistance,
            frictionalResistance,
            stocktankOilatOutlet,
            stocktankOilmassatOutlet,
            stocktankWateratOutlet,
            stocktankWatermassatOutlet,
            stocktankGasatOutlet,
            stocktankGasmassatOutlet,
            stocktankOilatWellhead,
            stocktankOilatHEEL,
            stocktankOilatNApoint,
            stocktankGasatWellhead,
            stocktankGasatHEEL,
            stocktankGasatNApoint,
            casingpressureatInjectionPoint,
            gasDPacrossInjectionValve,
            meanArithmeticPressureDifference,
            meanAbsolutePressureDifference,
            pfdat1,
            pfdat2,
            pfdat3,
            pfdat4,
            pfdat5,
            pfdat6,
            pfdat7,
            pfdat8,
            pfdat9,
            pfdat10,
            pfdat11,
            pfdat12,
            pfdat13,
            pfdat14,
            pfdat15,
            pfdat16,
            pfdat17,
            pfdat18,
            pfdat19,
            pfdat20,
            pfdat21,
            pfdat22,
            pfdat23,
            pfdat24,
            pfdat25,
            pfdat26,
            stocktankflowrateatWellhead,
            flowingFlowrateatWellhead,
            stocktankflowrateatOutlet,
            flowingFlowrateatOutlet,
            stocktankflowrateatInlet,
            flowingFlowrateatInlet,
            stocktankflowrateatHeel,
            flowingFlowrateatHeel,
            stocktankflowrateatNAPoint,
            flowingFlowrateatNAPoint,
            stocktankGasatInlet,
            pressureatInjPoint,
            casingTemperatureatInjPoint,
            temperatureatInjPoint,
            casingHeadPressure,
            piss,
            meanSlugVolume,
            meanSlugLength,
            meanSlugFrequency,
            oneInThousandSlugVolume,
            oneInThousandSlugLength,
            oneInThousandSlugFrequency,
            erosionalVelocitymaximum,
            erosionalVelocityRatiomaximum,
            timeHours,
            pointOrdinal,
            alhanatiCriterion1,
            alhanatiCriterion2,
            injectionvalveportdiameter,
            surfaceInjectionChokeDiameter,
            surfaceInjectionPressure,
            espSpeed,
            espPower,
            espHead,
            espDeltaP,
            espEfficiency,
            espNumberofStages,
            espVolumePercentGasatpumpinlet,
            spheregeneratedliquidvolume,
            totalMovingLiquidVolume,
            totalStaticLiquidVolume,
            volumeFractionLiquidatinlet,
            volumeFractionLiquidatoutlet,
            sglvInline,
            sglvCorrected,
            sglvInlineAndCorrected,
            sglvOriginal,
            temperatureatWellhead,
            meanReynoldsnumber,
            meanFrictionfactor,
            recordcount,
            totalAccelerationPressureDrop,
            totalCompletionPressureDrop,
            frictionDPforPNET;

        /// <summary>
        /// Each entry is a system variable whose engine code and name are its property name; its key
        /// is the OV_ resource key of its display name (OV_ and the property name where none stands).
        /// </summary>
        static OutputVariables()
        {
            stocktankLiquid = Define(nameof(StocktankLiquid), "OV_Stock_tank_Liquid");
            flowingPressure = Define(nameof(FlowingPressure), "OV_FlowingPressure");
            staticPressure = Define(nameof(StaticPressure), "OV_StaticPressure");
            pressureDropDeltaP = Define(nameof(PressureDropDeltaP), "OV_Pressure_drop__DeltaP");
            stocktankOil = Define(nameof(StocktankOil), "OV_Stock_tank_Oil");
            stocktankGas = Define(nameof(StocktankGas), "OV_Stock_tank_Gas");
            flowingVolumeFractionLiquid = Define(nameof(FlowingVolumeFractionLiquid), "OV_Flowing_volume_fraction_liquid");
            flowingGas = Define(nameof(FlowingGas), "OV_FlowingGas");
            massFlowrate = Define(nameof(MassFlowrate), "OV_Mass_Flowrate");
            flowingTemperature = Define(nameof(FlowingTemperature), "OV_Flowing_Temperature");
            flowingEnthalpy = Define(nameof(FlowingEnthalpy), "OV_FlowingEnthalpy");
            flowingWatercut = Define(nameof(FlowingWatercut), "OV_Flowing_Watercut");
            flowingFractionLiquid = Define(nameof(FlowingFractionLiquid), "OV_FlowingFractionLiquid");
            flowingBubblePointPressure = Define(nameof(FlowingBubblePointPressure), "OV_FlowingBubblePointPressure");
            stocktankGLR = Define(nameof(StocktankGLR), "OV_Stock_tank_GLR");
            stocktankLGR = Define(nameof(StocktankLGR), "OV_Stock_tank_LGR");
            stocktankWatercut = Define(nameof(StocktankWatercut), "OV_StocktankWatercut");
            averageLiquidPI = Define(nameof(AverageLiquidPI), "OV_Average_Liquid_P_I_");
            averageGasPI = Define(nameof(AverageGasPI), "OV_Average_Gas_P_I_");
            pressureForFluidProps = Define(nameof(PressureForFluidProps), "OV_pressure_for_fluid_props");
            temperatureForFluidProps = Define(nameof(TemperatureForFluidProps), "OV_temperature_for_fluid_props");
            gasDensity = Define(nameof(GasDensity), "OV_Gas_density");
            liquidDensity = Define(nameof(LiquidDensity), "OV_Liquid_density");
            oilDensity = Define(nameof(OilDensity), "OV_Oil_density");
            waterDensity = Define(nameof(WaterDensity), "OV_WaterDensity");
            gasFVF = Define(nameof(GasFVF), "OV_Gas_FVF");
            oilFVF = Define(nameof(OilFVF), "OV_Oil_FVF");
            liquidFVF = Define(nameof(LiquidFVF), "OV_Liquid_FVF");
            waterFVF = Define(nameof(WaterFVF), "OV_WaterFVF");
            gasViscosity = Define(nameof(GasViscosity), "OV_Gas_viscosity");
            liquidViscosity = Define(nameof(LiquidViscosity), "OV_Liquid_viscosity");
            oilViscosity = Define(nameof(OilViscosity), "OV_Oil_viscosity");
            waterViscosity = Define(nameof(WaterViscosity), "OV_WaterViscosity");
            gasZFactor = Define(nameof(GasZFactor), "OV_Gas_Z_factor");
            mechanicalSkin = Define(nameof(MechanicalSkin), "OV_mechanical_skin");
            dynamicSkinForGas = Define(nameof(DynamicSkinForGas), "OV_dynamic_skin_for_gas");
            dynamicSkinForLiquid = Define(nameof(DynamicSkinForLiquid), "OV_dynamic_skin_for_liquid");
            damageSkin = Define(nameof(DamageSkin), "OV_damage_skin");
            perforationSkin = Define(nameof(PerforationSkin), "OV_perforation_skin");
            compactionSkin = Define(nameof(CompactionSkin), "OV_compaction_skin");
            gravelPackSkin = Define(nameof(GravelPackSkin), "OV_gravelpack_skin");
            suctionPressure = Define(nameof(SuctionPressure), "OV_SuctionPressure");
            suctionTotalVolFlowrate = Define(nameof(SuctionTotalVolFlowrate), "OV_SuctionTotalVolFlowrate");
            suctionVolFractionGas = Define(nameof(SuctionVolFractionGas), "OV_SuctionVolFractionGas");
            chokedSuctionPressure = Define(nameof(ChokedSuctionPressure), "OV_Choked_Suction_Pressure");
            dischargePressure = Define(nameof(DischargePressure), "OV_Discharge_Pressure");
            deltaP = Define(nameof(DeltaP), "OV_DeltaP");
            power = Define(nameof(Power), "OV_Power");
            speed = Define(nameof(Speed), "OV_Speed");
            stages = Define(nameof(Stages), "OV_Stages");
            head = Define(nameof(Head), "OV_Head");
            deltaT = Define(nameof(DeltaT), "OV_DeltaT");
            deltaH = Define(nameof(DeltaH), "OV_DeltaH");
            efficiency = Define(nameof(Efficiency), "OV_Efficiency");
            averageFluidDensity = Define(nameof(AverageFluidDensity), "OV_Average_fluid_density");
            efficiencyFactor = Define(nameof(EfficiencyFactor), "OV_Efficiency_factor");
            flowrateFactor = Define(nameof(FlowrateFactor), "OV_Flowrate_factor");
            headFactor = Define(nameof(HeadFactor), "OV_Head_factor");
            powerFactor = Define(nameof(PowerFactor), "OV_Power_factor");
            upstreamPressure = Define(nameof(UpstreamPressure), "OV_UpstreamPressure");
            upstreamTemperature = Define(nameof(UpstreamTemperature), "OV_UpstreamTemperature");
            upstreamEnthalpy = Define(nameof(UpstreamEnthalpy), "OV_UpstreamEnthalpy");
            upstreamVolumeFlowrate = Define(nameof(UpstreamVolumeFlowrate), "OV_UpstreamVolumeFlowrate");
            upstreamVolFractionGas = Define(nameof(UpstreamVolFractionGas), "OV_UpstreamVolFractionGas");
            upstreamLiquidFlowrate = Define(nameof(UpstreamLiquidFlowrate), "OV_UpstreamLiquidFlowrate");
            upstreamFreeGasFlowrate = Define(nameof(UpstreamFreeGasFlowrate), "OV_UpstreamFreeGasFlowrate");
            upstreamRso = Define(nameof(UpstreamRso), "OV_UpstreamRso");
            criticalPressureRatio = Define(nameof(CriticalPressureRatio), "OV_Critical_Pressure_Ratio");
            pressureRatio = Define(nameof(PressureRatio), "OV_Pressure_Ratio");
            criticalDeltaP = Define(nameof(CriticalDeltaP), "OV_Critical_DeltaP");
            downstreamPressure = Define(nameof(DownstreamPressure), "OV_Downstream_Pressure");
            downstreamTemperature = Define(nameof(DownstreamTemperature), "OV_Downstream_Temperature");
            downstreamEnthalpy = Define(nameof(DownstreamEnthalpy), "OV_Downstream_Enthalpy");
            downstreamVolumeFlowrate = Define(nameof(DownstreamVolumeFlowrate), "OV_Downstream_Volume_Flowrate");
            downstreamVolFractionGas = Define(nameof(DownstreamVolFractionGas), "OV_Downstream_Vol_Fraction_Gas");
            downstreamLiquidFlowrate = Define(nameof(DownstreamLiquidFlowrate), "OV_Downstream_Liquid_Flowrate");
            downstreamFreeGasFlowrate = Define(nameof(DownstreamFreeGasFlowrate), "OV_Downstream_free_Gas_Flowrate");
            pipeOutsideDiameter = Define(nameof(PipeOutsideDiameter), "OV_Pipe_Outside_Diameter");
            systemPressureLoss = Define(nameof(SystemPressureLoss), "OV_System_Pressure_Loss");
            systemInletPressure = Define(nameof(SystemInletPressure), "OV_SystemInletPressure");
            systemOutletPressure = Define(nameof(SystemOutletPressure), "OV_System_Outlet_Pressure");
            systemOutletTemperature = Define(nameof(SystemOutletTemperature), "OV_System_Outlet_Temperature");
            totalLiquidHoldup = Define(nameof(TotalLiquidHoldup), "OV_Total_Liquid_Holdup");
            liquidFlowrateatInlet = Define(nameof(LiquidFlowrateatInlet), "OV_Liquid_Flowrate_at_Inlet");
            gasFlowrateatInlet = Define(nameof(GasFlowrateatInlet), "OV_Gas_Flowrate_at_Inlet");
            mixtureVelocityatInlet = Define(nameof(MixtureVelocityatInlet), "OV_Mixture_Velocity_at_Inlet");
            liquidFlowrateatOutlet = Define(nameof(LiquidFlowrateatOutlet), "OV_Liquid_Flowrate_at_Outlet");
            gasFlowrateatOutlet = Define(nameof(GasFlowrateatOutlet), "OV_Gas_Flowrate_at_Outlet");
            mixtureVelocityatOutlet = Define(nameof(MixtureVelocityatOutlet), "OV_Mixture_Velocity_at_Outlet");
            heatTransferCoeficient = Define(nameof(HeatTransferCoeficient), "OV_Heat_Transfer_Coeficient");
            stocktankLiquidFlowrateatOutlet = Define(nameof(StocktankLiquidFlowrateatOutlet), "OV_Stock_tank_Liquid_Flowrate_at_Outlet");
            gasLiquidRatioatOutlet = Define(nameof(GasLiquidRatioatOutlet), "OV_Gas_Liquid_Ratio_at_Outlet");
            massFlowrateatOutlet = Define(nameof(MassFlowrateatOutlet), "OV_Mass_Flowrate_at_Outlet");
            caseNumber = Define(nameof(CaseNumber), "OV_Case_Number");
            stocktankWatercutatInlet = Define(nameof(StocktankWatercutatInlet), "OV_StocktankWatercutatInlet");
            inputTubingHeadPressure = Define(nameof(InputTubingHeadPressure), "OV_Input_Tubing_Head_Pressure");
            inputFlowrate = Define(nameof(InputFlowrate), "OV_Input_Flowrate");
            bottomHolePressure = Define(nameof(BottomHolePressure), "OV_Bottom_Hole_Pressure");
            totalInjectionGas = Define(nameof(TotalInjectionGas), "OV_Total_Injection_Gas");
            inputGasRatio = Define(nameof(InputGasRatio), "OV_InputGasRatio");
            inputWatercut = Define(nameof(InputWatercut), "OV_Input_Watercut");
            stocktankLiquidatInlet = Define(nameof(StocktankLiquidatInlet), "OV_Stock_tank_Liquid_at_Inlet");
            massflowrateatInlet = Define(nameof(MassflowrateatInlet), "OV_Mass_flowrate_at_Inlet");
            artificialLiftQuantity = Define(nameof(ArtificialLiftQuantity), "OV_Artificial_Lift_Quantity");
            pressureattheheel = Define(nameof(Pressureattheheel), "OV_Pressure_at_the_heel");
            temperatureattheheel = Define(nameof(Temperatureattheheel), "OV_Temperature_at_the_heel");
            mixturevelocityatheel = Define(nameof(Mixturevelocityatheel), "OV_Mixture_velocity_at_heel");
            pressureatthetoe = Define(nameof(Pressureatthetoe), "OV_Pressure_at_the_toe");
            temperatureatthetoe = Define(nameof(Temperatureatthetoe), "OV_Temperature_at_the_toe");
            mixturevelocityatthetoe = Define(nameof(Mixturevelocityatthetoe), "OV_Mixture_velocity_at_the_toe");
            stocktankLiquidatHEEL = Define(nameof(StocktankLiquidatHEEL), "OV_Stock_tank_Liquid_at_HEEL");
            liquidFlowrateatHEEL = Define(nameof(LiquidFlowrateatHEEL), "OV_Liquid_Flowrate_at_HEEL");
            gasFlowrateatHEEL = Define(nameof(GasFlowrateatHEEL), "OV_Gas_Flowrate_at_HEEL");
            massFlowrateatHEEL = Define(nameof(MassFlowrateatHEEL), "OV_Mass_Flowrate_at_HEEL");
            pressureatWellhead = Define(nameof(PressureatWellhead), "OV_Pressure_at_Wellhead");
            stocktankLiquidatWellhead = Define(nameof(StocktankLiquidatWellhead), "OV_Stock_tank_Liquid_at_Wellhead");
            liquidFlowrateatWellhead = Define(nameof(LiquidFlowrateatWellhead), "OV_Liquid_Flowrate_at_Wellhead");
            gasFlowrateatWellhead = Define(nameof(GasFlowrateatWellhead), "OV_Gas_Flowrate_at_Wellhead");
            massFlowrateatWellhead = Define(nameof(MassFlowrateatWellhead), "OV_Mass_Flowrate_at_Wellhead");
            stocktankLiquidatNApoint = Define(nameof(StocktankLiquidatNApoint), "OV_Stock_tank_Liquid_at_NA_point");
            pressureatNApoint = Define(nameof(PressureatNApoint), "OV_Pressure_at_NA_point");
            liquidFlowrateatNApoint = Define(nameof(LiquidFlowrateatNApoint), "OV_Liquid_Flowrate_at_NA_point");
            gasFlowrateatNApoint = Define(nameof(GasFlowrateatNApoint), "OV_Gas_Flowrate_at_NA_point");
            massFlowrateatNApoint = Define(nameof(MassFlowrateatNApoint), "OV_Mass_Flowrate_at_NA_point");
            mixtureVelocityatNApoint = Define(nameof(MixtureVelocityatNApoint), "OV_Mixture_Velocity_at_NA_point");
            temperatureatNApoint = Define(nameof(TemperatureatNApoint), "OV_Temperature_at_NA_point");
            fluidEnthalpyatNApoint = Define(nameof(FluidEnthalpyatNApoint), "OV_Fluid_Enthalpy_at_NA_point");
            flowingWatercutatNApoint = Define(nameof(FlowingWatercutatNApoint), "OV_Flowing_Watercut_at_NA_point");
            fractionLiquidatNApoint = Define(nameof(FractionLiquidatNApoint), "OV_Fraction_Liquid_at_NA_point");
            reservoirDrawdownattoe = Define(nameof(ReservoirDrawdownattoe), "OV_Reservoir_Drawdown_at_toe");
            reservoirSpecificLiquidInflowattoe = Define(nameof(ReservoirSpecificLiquidInflowattoe), "OV_Reservoir_Specific_Liquid_Inflow_at_toe");
            reservoirDrawdownatheel = Define(nameof(ReservoirDrawdownatheel), "OV_Reservoir_Drawdown_at_heel");
            totalElevationalPressureDrop = Define(nameof(TotalElevationalPressureDrop), "OV_Total_Elevational_Pressure_Drop");
            totalFrictionalPressureDrop = Define(nameof(TotalFrictionalPressureDrop), "OV_Total_Frictional__Pressure_Drop");
            gasInjectiondepth = Define(nameof(GasInjectiondepth), "OV_Gas_Injection_depth");
            conedGasGOR = Define(nameof(ConedGasGOR), "OV_Coned_Gas_GOR");
            producedAssociatedPlusConedGasSG = Define(nameof(ProducedAssociatedPlusConedGasSG), "OV_ProducedAssociatedPlusConedGasSG");
            elevationalResistance = Define(nameof(ElevationalResistance), "OV_Elevational_Resistance");
            frictionalResistance = Define(nameof(FrictionalResistance), "OV_Frictional_Resistance");
            stocktankOilatOutlet = Define(nameof(StocktankOilatOutlet), "OV_Stock_tank_Oil_at_Outlet");
            stocktankOilmassatOutlet = Define(nameof(StocktankOilmassatOutlet), "OV_Stock_tank_Oil_mass_at_Outlet");
            stocktankWateratOutlet = Define(nameof(StocktankWateratOutlet), "OV_Stock_tank_Water_at_Outlet");
            stocktankWatermassatOutlet = Define(nameof(StocktankWatermassatOutlet), "OV_StocktankWatermassatOutlet");
            stocktankGasatOutlet = Define(nameof(StocktankGasatOutlet), "OV_Stock_tank_Gas_at_Outlet");
            stocktankGasmassatOutlet = Define(nameof(StocktankGasmassatOutlet), "OV_Stock_tank_Gas_mass_at_Outlet");
            stocktankOilatWellhead = Define(nameof(StocktankOilatWellhead), "OV_Stock_tank_Oil_at_Wellhead");
            stocktankOilatHEEL = Define(nameof(StocktankOilatHEEL), "OV_Stock_tank_Oil_at_HEEL");
            stocktankOilatNApoint = Define(nameof(StocktankOilatNApoint), "OV_Stock_tank_Oil_at_NA_point");
            stocktankGasatWellhead = Define(nameof(StocktankGasatWellhead), "OV_Stock_tank_Gas_at_Wellhead");
            stocktankGasatHEEL = Define(nameof(StocktankGasatHEEL), "OV_Stock_tank_Gas_at_HEEL");
            stocktankGasatNApoint = Define(nameof(StocktankGasatNApoint), "OV_Stock_tank_Gas_at_NA_point");
            casingpressureatInjectionPoint = Define(nameof(CasingpressureatInjectionPoint), "OV_CasingpressureatInjectionPoint");
            gasDPacrossInjectionValve = Define(nameof(GasDPacrossInjectionValve), "OV_Gas_DP_across_Injection_Valve");
            meanArithmeticPressureDifference = Define(nameof(MeanArithmeticPressureDifference), "OV_Mean_Arithmetic_Pressure_Difference");
            meanAbsolutePressureDifference = Define(nameof(MeanAbsolutePressureDifference), "OV_Mean_Absolute_Pressure_Difference");
            pfdat1 = Define(nameof(PFDAT1), "OV_PFDAT__1_");
            pfdat2 = Define(nameof(PFDAT2), "OV_PFDAT__2_");
            pfdat3 = Define(nameof(PFDAT3), "OV_PFDAT__3_");
            pfdat4 = Define(nameof(PFDAT4), "OV_PFDAT__4_");
            pfdat5 = Define(nameof(PFDAT5), "OV_PFDAT__5_");
            pfdat6 = Define(nameof(PFDAT6), "OV_PFDAT__6_");
            pfdat7 = Define(nameof(PFDAT7), "OV_PFDAT__7_");
            pfdat8 = Define(nameof(PFDAT8), "OV_PFDAT__8_");
            pfdat9 = Define(nameof(PFDAT9), "OV_PFDAT__9_");
            pfdat10 = Define(nameof(PFDAT10), "OV_PFDAT_10_");
            pfdat11 = Define(nameof(PFDAT11), "OV_PFDAT_11_");
            pfdat12 = Define(nameof(PFDAT12), "OV_PFDAT_12_");
            pfdat13 = Define(nameof(PFDAT13), "OV_PFDAT_13_");
            pfdat14 = Define(nameof(PFDAT14), "OV_PFDAT_14_");
            pfdat15 = Define(nameof(PFDAT15), "OV_PFDAT_15_");
            pfdat16 = Define(nameof(PFDAT16), "OV_PFDAT_16_");
            pfdat17 = Define(nameof(PFDAT17), "OV_PFDAT_17_");
            pfdat18 = Define(nameof(PFDAT18), "OV_PFDAT_18_");
            pfdat19 = Define(nameof(PFDAT19), "OV_PFDAT_19_");
            pfdat20 = Define(nameof(PFDAT20), "OV_PFDAT_20_");
            pfdat21 = Define(nameof(PFDAT21), "OV_PFDAT_21_");
            pfdat22 = Define(nameof(PFDAT22), "OV_PFDAT_22_");
            pfdat23 = Define(nameof(PFDAT23), "OV_PFDAT_23_");
            pfdat24 = Define(nameof(PFDAT24), "OV_PFDAT_24_");
            pfdat25 = Define(nameof(PFDAT25), "OV_PFDAT_25_");
            pfdat26 = Define(nameof(PFDAT26), "OV_PFDAT_26_");
            stocktankflowrateatWellhead = Define(nameof(StocktankflowrateatWellhead), "OV_Stock_tank_flowrate_at_Wellhead");
            flowingFlowrateatWellhead = Define(nameof(FlowingFlowrateatWellhead), "OV_FlowingFlowrateatWellhead");
            stocktankflowrateatOutlet = Define(nameof(StocktankflowrateatOutlet), "OV_Stock_tank_flowrate_at_Outlet");
            flowingFlowrateatOutlet = Define(nameof(FlowingFlowrateatOutlet), "OV_FlowingFlowrateatOutlet");
            stocktankflowrateatInlet = Define(nameof(StocktankflowrateatInlet), "OV_Stock_tank_flowrate_at_Inlet");
            flowingFlowrateatInlet = Define(nameof(FlowingFlowrateatInlet), "OV_FlowingFlowrateatInlet");
            stocktankflowrateatHeel = Define(nameof(StocktankflowrateatHeel), "OV_Stock_tank_flowrate_at_Heel");
            flowingFlowrateatHeel = Define(nameof(FlowingFlowrateatHeel), "OV_FlowingFlowrateatHeel");
            stocktankflowrateatNAPoint = Define(nameof(StocktankflowrateatNAPoint), "OV_Stock_tank_flowrate_at_NA_Point");
            flowingFlowrateatNAPoint = Define(nameof(FlowingFlowrateatNAPoint), "OV_FlowingFlowrateatNAPoint");
            stocktankGasatInlet = Define(nameof(StocktankGasatInlet), "OV_Stock_tank_Gas_at_Inlet");
            pressureatInjPoint = Define(nameof(PressureatInjPoint), "OV_Pressure_at_Inj__Point");
            casingTemperatureatInjPoint = Define(nameof(CasingTemperatureatInjPoint), "OV_CasingTemperatureatInjPoint");
            temperatureatInjPoint = Define(nameof(TemperatureatInjPoint), "OV_Temperature_at_Inj__Point");
            casingHeadPressure = Define(nameof(CasingHeadPressure), "OV_Casing_Head_Pressure");
            piss = Define(nameof(PISS), "OV_PI_SS");
            meanSlugVolume = Define(nameof(MeanSlugVolume), "OV_Mean_Slug_Volume");
            meanSlugLength = Define(nameof(MeanSlugLength), "OV_Mean_Slug_Length");
            meanSlugFrequency = Define(nameof(MeanSlugFrequency), "OV_Mean_Slug_Frequency");
            oneInThousandSlugVolume = Define(nameof(OneInThousandSlugVolume), "OV_OneInThousandSlugVolume");
            oneInThousandSlugLength = Define(nameof(OneInThousandSlugLength), "OV_OneInThousandSlugLength");
            oneInThousandSlugFrequency = Define(nameof(OneInThousandSlugFrequency), "OV_OneInThousandSlugFrequency");
            erosionalVelocitymaximum = Define(nameof(ErosionalVelocitymaximum), "OV_Erosional_Velocity_maximum");
            erosionalVelocityRatiomaximum = Define(nameof(ErosionalVelocityRatiomaximum), "OV_Erosional_Velocity_Ratio_maximum");
            timeHours = Define(nameof(TimeHours), "OV_Time____HOURS");
            pointOrdinal = Define(nameof(PointOrdinal), "OV_Point_Ordinal");
            alhanatiCriterion1 = Define(nameof(AlhanatiCriterion1), "OV_Alhanati_Criterion_1");
            alhanatiCriterion2 = Define(nameof(AlhanatiCriterion2), "OV_Alhanati_Criterion_2");
            injectionvalveportdiameter = Define(nameof(Injectionvalveportdiameter), "OV_Injectionvalveportdiameter");
            surfaceInjectionChokeDiameter = Define(nameof(SurfaceInjectionChokeDiameter), "OV_SurfaceInjectionChokeDiameter");
            surfaceInjectionPressure = Define(nameof(SurfaceInjectionPressure), "OV_SurfaceInjectionPressure");
            espSpeed = Define(nameof(ESPSpeed), "OV_ESPSpeed");
            espPower = Define(nameof(ESPPower), "OV_ESPPower");
            espHead = Define(nameof(ESPHead), "OV_ESPHead");
            espDeltaP = Define(nameof(ESPDeltaP), "OV_ESPDeltaP");
            espEfficiency = Define(nameof(ESPEfficiency), "OV_ESPEfficiency");
            espNumberofStages = Define(nameof(ESPNumberofStages), "OV_ESPNumberofStages");
            espVolumePercentGasatpumpinlet = Define(nameof(ESPVolumePercentGasatpumpinlet), "OV_ESPVolumePercentGasatpumpinlet");
            spheregeneratedliquidvolume = Define(nameof(Spheregeneratedliquidvolume), "OV_Sphere_generated_liquid_volume");
            totalMovingLiquidVolume = Define(nameof(TotalMovingLiquidVolume), "OV_Total_Moving_Liquid_Volume");
            totalStaticLiquidVolume = Define(nameof(TotalStaticLiquidVolume), "OV_Total_Static_Liquid_Volume");
            volumeFractionLiquidatinlet = Define(nameof(VolumeFractionLiquidatinlet), "OV_VolumeFractionLiquidatinlet");
            volumeFractionLiquidatoutlet = Define(nameof(VolumeFractionLiquidatoutlet), "OV_VolumeFractionLiquidatoutlet");
            sglvInline = Define(nameof(SGLVInline), "OV_SGLV__inline");
            sglvCorrected = Define(nameof(SGLVCorrected), "OV_SGLV__corrected");
            sglvInlineAndCorrected = Define(nameof(SGLVInlineAndCorrected), "OV_SGLVInlineAndCorrected");
            sglvOriginal = Define(nameof(SGLVOriginal), "OV_SGLV__original");
            temperatureatWellhead = Define(nameof(TemperatureatWellhead), "OV_Temperature_at_Wellhead");
            meanReynoldsnumber = Define(nameof(MeanReynoldsnumber), "OV_Mean_Reynolds_number");
            meanFrictionfactor = Define(nameof(MeanFrictionfactor), "OV_Mean_Friction_factor");
            recordcount = Define(nameof(Recordcount), "OV_Record_count");
            totalAccelerationPressureDrop = Define(nameof(TotalAccelerationPressureDrop), "OV_Total_Acceleration_Pressure_Drop");
            totalCompletionPressureDrop = Define(nameof(TotalCompletionPressureDrop), "OV_Total_Completion_Pressure_Drop");
            frictionDPforPNET = Define(nameof(FrictionDPforPNET), "OV_Friction_DP_for_PNET");
            elevationDPforPNET = Define(nameof(ElevationDPforPNET), "OV_Elevation_DP_for_PNET");
            staticDPforPNET = Define(nameof(StaticDPforPNET), "OV_Static_DP_for_PNET");
            elevationalResistanceinPNET = Define(nameof(ElevationalResistanceinPNET), "OV_Elevational_Resistance_in_PNET");
            frictionalResistanceinPNET = Define(nameof(FrictionalResistanceinPNET), "OV_Frictional_Resistance_in_PNET");
            frictionalResistancesquareterm = Define(nameof(FrictionalResistancesquareterm), "OV_Frictional_Resistance_square_term");
            productionTemperatureaftergasinjection = Define(nameof(ProductionTemperatureaftergasinjection), "OV_Production_Temperature_after_gas_injection");
            productionTemperaturebeforegasinjection = Define(nameof(ProductionTemperaturebeforegasinjection), "OV_Production_Temperature_before_gas_injection");
            injectionGastemperaturebeforemixing = Define(nameof(InjectionGastemperaturebeforemixing), "OV_Injection_Gas_temperature_before_mixing");
            gasDTacrossinjectionvalve = Define(nameof(GasDTacrossinjectionvalve), "OV_Gas_DT_across_injection_valve");
            gasSpecificGravityatOutlet = Define(nameof(GasSpecificGravityatOutlet), "OV_Gas_Specific_Gravity_at_Outlet");
            massfractiongasatinlet = Define(nameof(Massfractiongasatinlet), "OV_Mass_fraction_gas_at_inlet");
            massfractiongasatoutlet = Define(nameof(Massfractiongasatoutlet), "OV_Mass_fraction_gas_at_outlet");
            totalOilHoldup = Define(nameof(TotalOilHoldup), "OV_Total_Oil_Holdup");
            totalWaterHoldup = Define(nameof(TotalWaterHoldup), "OV_Total_Water_Holdup");
            pressuredropduetoArtSlug = Define(nameof(PressuredropduetoArtSlug), "OV_Pressure_drop_due_to_Art__Slug");
            artSlugLengthatOutlet = Define(nameof(ArtSlugLengthatOutlet), "OV_Art__Slug_Length_at_Outlet");
            waxvolumeinpipeline = Define(nameof(Waxvolumeinpipeline), "OV_Waxvolumeinpipeline");
            waxdepositionrateinpipeline = Define(nameof(Waxdepositionrateinpipeline), "OV_Waxdepositionrateinpipeline");
            maxWaxdepositionrate = Define(nameof(MaxWaxdepositionrate), "OV_Max__Wax_deposition_rate");
            maxheattransfercoefficient = Define(nameof(Maxheattransfercoefficient), "OV_Max__heat_transfer_coefficient");
            minWaxInternalDiameter = Define(nameof(MinWaxInternalDiameter), "OV_Min__Wax_Internal_Diameter");
            stocktankGLRAtNAPoint = Define(nameof(StocktankGLRAtNAPoint), "OV_Stock_tank_GLR_at_NA_point");
            stocktankLGRAtNAPoint = Define(nameof(StocktankLGRAtNAPoint), "OV_Stock_tank_LGR_at_NA_point");
            stocktankWatercutatNApoint = Define(nameof(StocktankWatercutatNApoint), "OV_StocktankWatercutatNApoint");
            stocktankWatercutatoutlet = Define(nameof(StocktankWatercutatoutlet), "OV_Stock_tank_Watercut_at_outlet");
            stocktankLGRAtOutlet = Define(nameof(StocktankLGRAtOutlet), "OV_Stock_tank_LGR_at_outlet");
            stocktankGORAtOutlet = Define(nameof(StocktankGORAtOutlet), "OV_Stock_tank_GOR_at_outlet");
            stocktankGORAtHeel = Define(nameof(StocktankGORAtHeel), "OV_Stock_tank_GOR_at_Heel");
            stocktankGORAtInlet = Define(nameof(StocktankGORAtInlet), "OV_Stock_tank_GOR_at_inlet");
            stocktankWatercutatheel = Define(nameof(StocktankWatercutatheel), "OV_StocktankWatercutatheel");
            stocktankOilatinlet = Define(nameof(StocktankOilatinlet), "OV_Stock_tank_Oil_at_inlet");
            systemInletTemperature = Define(nameof(SystemInletTemperature), "OV_SystemInletTemperature");
            stocktankGORAtWellhead = Define(nameof(StocktankGORAtWellhead), "OV_Stock_tank_GOR_at_wellhead");
            stocktankWatercutatwellhead = Define(nameof(StocktankWatercutatwellhead), "OV_StocktankWatercutatwellhead");
            co2AtOutlet = Define(nameof(CO2AtOutlet), "OV_CO2_at_outlet");
            h2sAtOutlet = Define(nameof(H2SAtOutlet), "OV_H2S_at_outlet");
            n2AtOutlet = Define(nameof(N2AtOutlet), "OV_N2_at_outlet");
            h2AtOutlet = Define(nameof(H2AtOutlet), "OV_H2_at_outlet");
            coAtOutlet = Define(nameof(COAtOutlet), "OV_CO_at_outlet");
            inputWaterRatio = Define(nameof(InputWaterRatio), "OV_InputWaterRatio");
            caseStatus = Define(nameof(CaseStatus), "OV_Case_Status");
            casingHeadTemperature = Define(nameof(CasingHeadTemperature), "OV_CasingHeadTemperature");
            mixtureVelocitymaximum = Define(nameof(MixtureVelocitymaximum), "OV_Mixture_Velocity_maximum");
            liquidVelocityatInlet = Define(nameof(LiquidVelocityatInlet), "OV_Liquid_Velocity_at_Inlet");
            liquidVelocityatOutlet = Define(nameof(LiquidVelocityatOutlet), "OV_Liquid_Velocity_at_Outlet");
            liquidVelocitymaximum = Define(nameof(LiquidVelocitymaximum), "OV_Liquid_Velocity_maximum");
            gasVelocityatInlet = Define(nameof(GasVelocityatInlet), "OV_Gas_Velocity_at_Inlet");
            gasVelocityatOutlet = Define(nameof(GasVelocityatOutlet), "OV_Gas_Velocity_at_Outlet");
            gasVelocitymaximum = Define(nameof(GasVelocitymaximum), "OV_Gas_Velocity_maximum");
            erosionVelocityatInlet = Define(nameof(ErosionVelocityatInlet), "OV_Erosion_Velocity_at_Inlet");
            erosionVelocityatOutlet = Define(nameof(ErosionVelocityatOutlet), "OV_Erosion_Velocity_at_Outlet");
            erosionVelocityRatioatInlet = Define(nameof(ErosionVelocityRatioatInlet), "OV_Erosion_Velocity_Ratio_at_Inlet");
            erosionVelocityRatioatOutlet = Define(nameof(ErosionVelocityRatioatOutlet), "OV_Erosion_Velocity_Ratio_at_Outlet");
            tvdAtWellhead = Define(nameof(TVDAtWellhead), "OV_TVDAtWellhead");
            maximumHydrateSubcoolingDT = Define(nameof(MaximumHydrateSubcoolingDT), "OV_Maximum_Hydrate_sub_cooling_DT");
            maximumWaxSubcoolingDT = Define(nameof(MaximumWaxSubcoolingDT), "OV_Maximum_Wax_sub_cooling_DT");
            erosionRateMaximum = Define(nameof(ErosionRateMaximum), "OV_Erosion_rate_maximum");
            corrosionRateMaximum = Define(nameof(CorrosionRateMaximum), "OV_Corrosion_rate_maximum");
            liquidLoadingVelocityMaximum = Define(nameof(LiquidLoadingVelocityMaximum), "OV_Liquid_loading_Velocity_Maximum");
            liquidLoadingVelocityRatioMaximum = Define(nameof(LiquidLoadingVelocityRatioMaximum), "OV_Liquid_loading_Velocity_ratio_Maximum");
            liquidLoadingGasRateMaximum = Define(nameof(LiquidLoadingGasRateMaximum), "OV_Liquid_loading_Gas_Rate_Maximum");
            flowrateResidual = Define(nameof(FlowrateResidual), "OV_Flowrate_Residual");
            multiPhaseFlowWarningNetTotal = Define(nameof(MultiPhaseFlowWarningNetTotal), "OV_MultiPhase_Flow_Warning_net_total");
            multiPhaseFlowWarningGrossTotal = Define(nameof(MultiPhaseFlowWarningGrossTotal), "OV_MultiPhase_Flow_Warning_gross_total");
            bubblepointPressureatNApoint = Define(nameof(BubblepointPressureatNApoint), "OV_Bubble_point_Pressure_at_NA_point");
            sphereTransitTime = Define(nameof(SphereTransitTime), "OV_Sphere_transit_time");
            sphereTimeInPipeline = Define(nameof(SphereTimeInPipeline), "OV_Sphere_time_in_pipeline");
            sglvDumpingTime = Define(nameof(SGLVDumpingTime), "OV_SGLV_dumping_time");
            totalDistance = Define(nameof(TotalDistance), "OV_Total_Distance");
            pressure = Define(nameof(Pressure), "OV_Pressure");
            temperature = Define(nameof(Temperature), "OV_Temperature");
            reservoirDrawdown = Define(nameof(ReservoirDrawdown), "OV_Reservoir_Drawdown");
            corrosionRiskMaximum = Define(nameof(CorrosionRiskMaximum), "OV_Corrosion_risk_maximum");
            erosionRiskMaximum = Define(nameof(ErosionRiskMaximum), "OV_Erosion_risk_maximum");
        }

        private static IOutputVariable Define(string name, string variableKey)
        {
            return new OutputVariable(name, name, variableKey, OutputVariableType.System);
        }
    }
}
