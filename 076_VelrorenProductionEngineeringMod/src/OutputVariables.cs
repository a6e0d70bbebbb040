/*
 * Exposes a fixed catalogue of named result quantities as static read-only properties of type
 * IOutputVariable, so callers refer to a result such as OutputVariables.FlowingPressure rather
 * than building their own instance. Each property returns the field with the same name but a
 * lowercase first letter, and none can be assigned. The class is static, so it is never
 * instantiated and every caller reads the same shared fields. The file's own comment lines split
 * the members into result groups; the members before the first heading cover rates, pressures,
 * fluid properties and skin values.
 */
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public static partial class OutputVariables
    {
        /// <summary>
        /// Every property here is expression-bodied, so its field is read again on each access
        /// rather than captured once; if a field were null or held a different object at a later
        /// time, callers would get that null or that object.
        /// </summary>
        public static IOutputVariable StocktankLiquid => stocktankLiquid;

        public static IOutputVariable FlowingPressure => flowingPressure;

        public static IOutputVariable StaticPressure => staticPressure;

        /// <summary>
        /// PressureDropDeltaP is backed by its own field, separate from the one behind DeltaP in
        /// the ESP group, so the two names are not aliases of one member.
        /// </summary>
        public static IOutputVariable PressureDropDeltaP => pressureDropDeltaP;

        public static IOutputVariable StocktankOil => stocktankOil;

        public static IOutputVariable StocktankGas => stocktankGas;

        /// <summary>
        /// FlowingVolumeFractionLiquid and FlowingFractionLiquid return two different fields;
        /// nothing in this class links them, so a caller must pick the exact name it needs.
        /// </summary>
        public static IOutputVariable FlowingVolumeFractionLiquid => flowingVolumeFractionLiquid;

        public static IOutputVariable FlowingGas => flowingGas;

        public static IOutputVariable MassFlowrate => massFlowrate;

        public static IOutputVariable FlowingTemperature => flowingTemperature;

        public static IOutputVariable FlowingEnthalpy => flowingEnthalpy;

        public static IOutputVariable FlowingWatercut => flowingWatercut;

        public static IOutputVariable FlowingFractionLiquid => flowingFractionLiquid;

        public static IOutputVariable FlowingBubblePointPressure => flowingBubblePointPressure;

        /// <summary>
        /// StocktankGLR and StocktankLGR each return their own field, and this class computes
        /// neither value from the other.
        /// </summary>
        public static IOutputVariable StocktankGLR => stocktankGLR;

        public static IOutputVariable StocktankLGR => stocktankLGR;

        public static IOutputVariable StocktankWatercut => stocktankWatercut;

        public static IOutputVariable AverageLiquidPI => averageLiquidPI;

        public static IOutputVariable AverageGasPI => averageGasPI;

        /// <summary>
        /// PressureForFluidProps and TemperatureForFluidProps sit beside the density, FVF,
        /// viscosity and Z factor members, but each property is read on its own and no order of
        /// access is required.
        /// </summary>
        public static IOutputVariable PressureForFluidProps => pressureForFluidProps;

        public static IOutputVariable TemperatureForFluidProps => temperatureForFluidProps;

        public static IOutputVariable GasDensity => gasDensity;

        public static IOutputVariable LiquidDensity => liquidDensity;

        public static IOutputVariable OilDensity => oilDensity;

        public static IOutputVariable WaterDensity => waterDensity;

        public static IOutputVariable GasFVF => gasFVF;

        public static IOutputVariable OilFVF => oilFVF;

        public static IOutputVariable LiquidFVF => liquidFVF;

        public static IOutputVariable WaterFVF => waterFVF;

        public static IOutputVariable GasViscosity => gasViscosity;

        public static IOutputVariable LiquidViscosity => liquidViscosity;

        public static IOutputVariable OilViscosity => oilViscosity;

        public static IOutputVariable WaterViscosity => waterViscosity;

        public static IOutputVariable GasZFactor => gasZFactor;

        /// <summary>
        /// Seven skin members follow, one field each; MechanicalSkin is returned as stored and is
        /// not summed here from the other skin members.
        /// </summary>
        public static IOutputVariable MechanicalSkin => mechanicalSkin;

        public static IOutputVariable DynamicSkinForGas => dynamicSkinForGas;

        public static IOutputVariable DynamicSkinForLiquid => dynamicSkinForLiquid;

        public static IOutputVariable DamageSkin => damageSkin;

        public static IOutputVariable PerforationSkin => perforationSkin;

        public static IOutputVariable CompactionSkin => compactionSkin;

        public static IOutputVariable GravelPackSkin => gravelPackSkin;

        //ESP Results
        public static IOutputVariable SuctionPressure => suctionPressure;

        public static IOutputVariable SuctionTotalVolFlowrate => suctionTotalVolFlowrate;

        public static IOutputVariable SuctionVolFractionGas => suctionVolFractionGas;

        public static IOutputVariable ChokedSuctionPressure => chokedSuctionPressure;//Choked suction pressure

        /// <summary>
        /// DischargePressure and SuctionPressure are separate members, and DeltaP is not derived
        /// from them in this class.
        /// </summary>
        public static IOutputVariable DischargePressure => dischargePressure;

        public static IOutputVariable DeltaP => deltaP;

        public static IOutputVariable Power => power;

        public static IOutputVariable Speed => speed;

        /// <summary>
        /// Stages is exposed through the same IOutputVariable type as the continuous quantities, so
        /// at this level a count and a measured value are handled alike.
        /// </summary>
        public static IOutputVariable Stages => stages;

        public static IOutputVariable Head => head;

        public static IOutputVariable DeltaT => deltaT;

        public static IOutputVariable DeltaH => deltaH;

        /// <summary>
        /// Efficiency is backed by a different field than EfficiencyFactor in the PSU group; the
        /// same holds for Head versus HeadFactor and Power versus PowerFactor.
        /// </summary>
        public static IOutputVariable Efficiency => efficiency;


        //PSU Results

        public static IOutputVariable AverageFluidDensity => averageFluidDensity;

        public static IOutputVariable EfficiencyFactor => efficiencyFactor;

        public static IOutputVariable FlowrateFactor => flowrateFactor;

        public static IOutputVariable HeadFactor => headFactor;

        public static IOutputVariable PowerFactor => powerFactor;

        /// <summary>
        /// The upstream members from here and the downstream members after CriticalDeltaP match by
        /// name: each side has pressure, temperature, enthalpy, volume flowrate, gas volume
        /// fraction, liquid flowrate and free gas flowrate, while UpstreamRso has no downstream
        /// counterpart.
        /// </summary>
        public static IOutputVariable UpstreamPressure => upstreamPressure;

        public static IOutputVariable UpstreamTemperature => upstreamTemperature;

        public static IOutputVariable UpstreamEnthalpy => upstreamEnthalpy;

        public static IOutputVariable UpstreamVolumeFlowrate => upstreamVolumeFlowrate;

        public static IOutputVariable UpstreamVolFractionGas => upstreamVolFractionGas;

        public static IOutputVariable UpstreamLiquidFlowrate => upstreamLiquidFlowrate;

        public static IOutputVariable UpstreamFreeGasFlowrate => upstreamFreeGasFlowrate;

        public static IOutputVariable UpstreamRso => upstreamRso;

        /// <summary>
        /// CriticalPressureRatio, PressureRatio and CriticalDeltaP are independent members; these
        /// properties only return fields, so any comparison of a ratio with its critical value is
        /// left to callers.
        /// </summary>
        public static IOutputVariable CriticalPressureRatio => criticalPressureRatio;

        public static IOutputVariable PressureRatio => pressureRatio;

        public static IOutputVariable CriticalDeltaP => criticalDeltaP;

        public static IOutputVariable DownstreamPressure => downstreamPressure;

        public static IOutputVariable DownstreamTemperature => downstreamTemperature;

        public static IOutputVariable DownstreamEnthalpy => downstreamEnthalpy;

        public static IOutputVariable DownstreamVolumeFlowrate => downstreamVolumeFlowrate;

        public static IOutputVariable DownstreamVolFractionGas => downstreamVolFractionGas;

        public static IOutputVariable DownstreamLiquidFlowrate => downstreamLiquidFlowrate;

        public static IOutputVariable DownstreamFreeGasFlowrate => downstreamFreeGasFlowrate;

        /// <summary>
        /// PipeOutsideDiameter comes after the PSU heading and before the pipe flow heading, so by
        /// the file's own grouping it belongs to the PSU results.
        /// </summary>
        public static IOutputVariable PipeOutsideDiameter => pipeOutsideDiameter;

        // PIpe Flow Model

        public static IOutputVariable SystemPressureLoss => systemPressureLoss;

        public static IOutputVariable SystemInletPressure => systemInletPressure;

        public static IOutputVariable SystemOutletPressure => systemOutletPressure;

        public static IOutputVariable SystemOutletTemperature => systemOutletTemperature;

        public static IOutputVariable TotalLiquidHoldup => totalLiquidHoldup;

        /// <summary>
        /// The inlet and outlet members in this group use a lowercase "at", as in
        /// LiquidFlowrateatInlet; C# identifiers are case-sensitive, so references must match that
        /// spelling exactly.
        /// </summary>
        public static IOutputVariable LiquidFlowrateatInlet => liquidFlowrateatInlet;

        public static IOutputVariable GasFlowrateatInlet => gasFlowrateatInlet;

        public static IOutputVariable MixtureVelocityatInlet => mixtureVelocityatInlet;

        public static IOutputVariable LiquidFlowrateatOutlet => liquidFlowrateatOutlet;

        public static IOutputVariable GasFlowrateatOutlet => gasFlowrateatOutlet;

        public static IOutputVariable MixtureVelocityatOutlet => mixtureVelocityatOutlet;

        public static IOutputVariable HeatTransferCoeficient => heatTransferCoeficient;

        public static IOutputVariable StocktankLiquidFlowrateatOutlet => stocktankLiquidFlowrateatOutlet;

        public static IOutputVariable GasLiquidRatioatOutlet => gasLiquidRatioatOutlet;

        public static IOutputVariable MassFlowrateatOutlet => massFlowrateatOutlet;

        /// <summary>
        /// CaseNumber is typed as IOutputVariable in the same way as the physical quantities around
        /// it.
        /// </summary>
        public static IOutputVariable CaseNumber => caseNumber;

        public static IOutputVariable StocktankWatercutatInlet => stocktankWatercutatInlet;

        /// <summary>
        /// Despite the Input prefix, InputTubingHeadPressure and the members after it are declared
        /// as IOutputVariable exactly like the other results, so nothing at this level tells them
        /// apart.
        /// </summary>
        public static IOutputVariable InputTubingHeadPressure => inputTubingHeadPressure;

        public static IOutputVariable InputFlowrate => inputFlowrate;

        public static IOutputVariable BottomHolePressure => bottomHolePressure;

        public static IOutputVariable TotalInjectionGas => totalInjectionGas;

        public static IOutputVariable InputGasRatio => inputGasRatio;

        public static IOutputVariable InputWatercut => inputWatercut;

        public static IOutputVariable StocktankLiquidatInlet => stocktankLiquidatInlet;

        // ALO Results

        public static IOutputVariable MassflowrateatInlet => massflowrateatInlet;

        public static IOutputVariable ArtificialLiftQuantity => artificialLiftQuantity;

        /// <summary>
        /// The heel and toe names differ in spelling from one another, as in Mixturevelocityatheel
        /// beside Mixturevelocityatthetoe, and StocktankLiquidatHEEL has an uppercase suffix;
        /// callers must use each name exactly as declared.
        /// </summary>
        public static IOutputVariable Pressureattheheel => pressureattheheel;

        public static IOutputVariable Temperatureattheheel => temperatureattheheel;

        public static IOutputVariable Mixturevelocityatheel => mixturevelocityatheel;

        public static IOutputVariable Pressureatthetoe => pressureatthetoe;

        public static IOutputVariable Temperatureatthetoe => temperatureatthetoe;

        public static IOutputVariable Mixturevelocityatthetoe => mixturevelocityatthetoe;

        public static IOutputVariable StocktankLiquidatHEEL => stocktankLiquidatHEEL;

        public static IOutputVariable LiquidFlowrateatHEEL => liquidFlowrateatHEEL;

        public static IOutputVariable GasFlowrateatHEEL => gasFlowrateatHEEL;

        public static IOutputVariable MassFlowrateatHEEL => massFlowrateatHEEL;

        /// <summary>
        /// The wellhead members match the flowrate members of the HEEL set by name, with stocktank
        /// liquid, liquid, gas and mass flowrates, and add a wellhead pressure.
        /// </summary>
        public static IOutputVariable PressureatWellhead => pressureatWellhead;

        public static IOutputVariable StocktankLiquidatWellhead => stocktankLiquidatWellhead;

        public static IOutputVariable LiquidFlowrateatWellhead => liquidFlowrateatWellhead;

        public static IOutputVariable GasFlowrateatWellhead => gasFlowrateatWellhead;

        public static IOutputVariable MassFlowrateatWellhead => massFlowrateatWellhead;
    }
}
