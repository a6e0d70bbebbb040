/*
 * Exposes a fixed catalogue of IOutputVariable values as public static read-only properties on the
 * static partial class OutputVariables. Every property in this file has only a get accessor, and
 * that accessor returns one private static field with no computation, checks or caching of its
 * own. The properties share no state besides those fields, and none depends on another, so they
 * may be read in any order. Callers see only the IOutputVariable interface, never the concrete
 * type held in each field.
 */
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public static partial class OutputVariables
    {
        /// <summary>
        /// Each property below follows the same pattern. There is no setter, so code outside the
        /// class can read the value but cannot replace it through the property. The field name is
        /// usually the property name with its first letter lowered, but several groups further down
        /// break that rule.
        /// </summary>
        public static IOutputVariable StocktankLiquidatNApoint
        {
            // The getter reads the field on every call. It returns whatever the field holds at
            // that moment, so a caller that keeps the returned value keeps it even if the field is
            // later assigned again.
            get { return stocktankLiquidatNApoint; }
        }
        public static IOutputVariable PressureatNApoint
        {
            get { return pressureatNApoint; }
        }
        public static IOutputVariable LiquidFlowrateatNApoint
        {
            get { return liquidFlowrateatNApoint; }
        }
        public static IOutputVariable GasFlowrateatNApoint
        {
            get { return gasFlowrateatNApoint; }
        }
        public static IOutputVariable MassFlowrateatNApoint
        {
            get { return massFlowrateatNApoint; }
        }
        public static IOutputVariable MixtureVelocityatNApoint
        {
            get { return mixtureVelocityatNApoint; }
        }
        public static IOutputVariable TemperatureatNApoint
        {
            get { return temperatureatNApoint; }
        }
        public static IOutputVariable FluidEnthalpyatNApoint
        {
            get { return fluidEnthalpyatNApoint; }
        }
        public static IOutputVariable FlowingWatercutatNApoint
        {
            get { return flowingWatercutatNApoint; }
        }
        public static IOutputVariable FractionLiquidatNApoint
        {
            get { return fractionLiquidatNApoint; }
        }
        public static IOutputVariable ReservoirDrawdownattoe
        {
            get { return reservoirDrawdownattoe; }
        }
        public static IOutputVariable ReservoirSpecificLiquidInflowattoe
        {
            get { return reservoirSpecificLiquidInflowattoe; }
        }
        public static IOutputVariable ReservoirDrawdownatheel
        {
            get { return reservoirDrawdownatheel; }
        }
        public static IOutputVariable TotalElevationalPressureDrop
        {
            get { return totalElevationalPressureDrop; }
        }
        public static IOutputVariable TotalFrictionalPressureDrop
        {
            get { return totalFrictionalPressureDrop; }
        }
        public static IOutputVariable GasInjectiondepth
        {
            get { return gasInjectiondepth; }
        }
        public static IOutputVariable ConedGasGOR
        {
            get { return conedGasGOR; }
        }
        public static IOutputVariable ProducedAssociatedPlusConedGasSG
        {
            get { return producedAssociatedPlusConedGasSG; }
        }
        public static IOutputVariable ElevationalResistance
        {
            get { return elevationalResistance; }
        }
        public static IOutputVariable FrictionalResistance
        {
            get { return frictionalResistance; }
        }
        /// <summary>
        /// Six outlet properties come in pairs, one named for the quantity and one with "mass"
        /// added, for oil, water and gas. Each of the six has its own field.
        /// </summary>
        public static IOutputVariable StocktankOilatOutlet
        {
            get { return stocktankOilatOutlet; }
        }
        public static IOutputVariable StocktankOilmassatOutlet
        {
            get { return stocktankOilmassatOutlet; }
        }
        public static IOutputVariable StocktankWateratOutlet
        {
            get { return stocktankWateratOutlet; }
        }
        public static IOutputVariable StocktankWatermassatOutlet
        {
            get { return stocktankWatermassatOutlet; }
        }
        public static IOutputVariable StocktankGasatOutlet
        {
            get { return stocktankGasatOutlet; }
        }
        public static IOutputVariable StocktankGasmassatOutlet
        {
            get { return stocktankGasmassatOutlet; }
        }
        public static IOutputVariable StocktankOilatWellhead
        {
            get { return stocktankOilatWellhead; }
        }
        public static IOutputVariable StocktankOilatHEEL
        {
            get { return stocktankOilatHEEL; }
        }
        public static IOutputVariable StocktankOilatNApoint
        {
            get { return stocktankOilatNApoint; }
        }
        public static IOutputVariable StocktankGasatWellhead
        {
            get { return stocktankGasatWellhead; }
        }
        public static IOutputVariable StocktankGasatHEEL
        {
            get { return stocktankGasatHEEL; }
        }
        public static IOutputVariable StocktankGasatNApoint
        {
            get { return stocktankGasatNApoint; }
        }
        public static IOutputVariable CasingpressureatInjectionPoint
        {
            get { return casingpressureatInjectionPoint; }
        }
        public static IOutputVariable GasDPacrossInjectionValve
        {
            get { return gasDPacrossInjectionValve; }
        }
        public static IOutputVariable MeanArithmeticPressureDifference
        {
            get { return meanArithmeticPressureDifference; }
        }
        public static IOutputVariable MeanAbsolutePressureDifference
        {
            get { return meanAbsolutePressureDifference; }
        }
        /// <summary>
        /// PFDAT1 through PFDAT26 make up 26 numbered properties. Their fields are entirely lower
        /// case, pfdat1 through pfdat26, rather than having only the first letter lowered. A new
        /// number needs both a property here and a field named in the same all-lower-case way.
        /// </summary>
        public static IOutputVariable PFDAT1
        {
            get { return pfdat1; }
        }
        public static IOutputVariable PFDAT2
        {
            get { return pfdat2; }
        }
        public static IOutputVariable PFDAT3
        {
            get { return pfdat3; }
        }
        public static IOutputVariable PFDAT4
        {
            get { return pfdat4; }
        }
        public static IOutputVariable PFDAT5
        {
            get { return pfdat5; }
        }
        public static IOutputVariable PFDAT6
        {
            get { return pfdat6; }
        }
        public static IOutputVariable PFDAT7
        {
            get { return pfdat7; }
        }
        public static IOutputVariable PFDAT8
        {
            get { return pfdat8; }
        }
        public static IOutputVariable PFDAT9
        {
            get { return pfdat9; }
        }
        /// <summary>
        /// From PFDAT10 onward the number has two digits. An ordinal string sort of these names
        /// would put PFDAT10 right after PFDAT1.
        /// </summary>
        public static IOutputVariable PFDAT10
        {
            get { return pfdat10; }
        }
        public static IOutputVariable PFDAT11
        {
            get { return pfdat11; }
        }
        public static IOutputVariable PFDAT12
        {
            get { return pfdat12; }
        }
        public static IOutputVariable PFDAT13
        {
            get { return pfdat13; }
        }
        public static IOutputVariable PFDAT14
        {
            get { return pfdat14; }
        }
        public static IOutputVariable PFDAT15
        {
            get { return pfdat15; }
        }
        public static IOutputVariable PFDAT16
        {
            get { return pfdat16; }
        }
        public static IOutputVariable PFDAT17
        {
            get { return pfdat17; }
        }
        public static IOutputVariable PFDAT18
        {
            get { return pfdat18; }
        }
        public static IOutputVariable PFDAT19
        {
            get { return pfdat19; }
        }
        public static IOutputVariable PFDAT20
        {
            get { return pfdat20; }
        }
        public static IOutputVariable PFDAT21
        {
            get { return pfdat21; }
        }
        public static IOutputVariable PFDAT22
        {
            get { return pfdat22; }
        }
        public static IOutputVariable PFDAT23
        {
            get { return pfdat23; }
        }
        public static IOutputVariable PFDAT24
        {
            get { return pfdat24; }
        }
        public static IOutputVariable PFDAT25
        {
            get { return pfdat25; }
        }
        public static IOutputVariable PFDAT26
        {
            get { return pfdat26; }
        }
        /// <summary>
        /// Five locations each get a pair of properties, a Stocktank flowrate and a Flowing
        /// flowrate. The locations are Wellhead, Outlet, Inlet, Heel and NAPoint, which makes ten
        /// properties backed by ten fields. Here the word "flowrate" is lower case after Stocktank
        /// but capitalised as "Flowrate" after Flowing.
        /// </summary>
        public static IOutputVariable StocktankflowrateatWellhead
        {
            get { return stocktankflowrateatWellhead; }
        }
        public static IOutputVariable FlowingFlowrateatWellhead
        {
            get { return flowingFlowrateatWellhead; }
        }
        public static IOutputVariable StocktankflowrateatOutlet
        {
            get { return stocktankflowrateatOutlet; }
        }
        public static IOutputVariable FlowingFlowrateatOutlet
        {
            get { return flowingFlowrateatOutlet; }
        }
        public static IOutputVariable StocktankflowrateatInlet
        {
            get { return stocktankflowrateatInlet; }
        }
        public static IOutputVariable FlowingFlowrateatInlet
        {
            get { return flowingFlowrateatInlet; }
        }
        public static IOutputVariable StocktankflowrateatHeel
        {
            get { return stocktankflowrateatHeel; }
        }
        public static IOutputVariable FlowingFlowrateatHeel
        {
            get { return flowingFlowrateatHeel; }
        }
        public static IOutputVariable StocktankflowrateatNAPoint
        {
            get { return stocktankflowrateatNAPoint; }
        }
        public static IOutputVariable FlowingFlowrateatNAPoint
        {
            get { return flowingFlowrateatNAPoint; }
        }
        public static IOutputVariable StocktankGasatInlet
        {
            get { return stocktankGasatInlet; }
        }
        public static IOutputVariable PressureatInjPoint
        {
            get { return pressureatInjPoint; }
        }
        public static IOutputVariable CasingTemperatureatInjPoint
        {
            get { return casingTemperatureatInjPoint; }
        }
        public static IOutputVariable TemperatureatInjPoint
        {
            get { return temperatureatInjPoint; }
        }
        public static IOutputVariable CasingHeadPressure
        {
            get { return casingHeadPressure; }
        }
        /// <summary>
        /// PISS is backed by the field piss, lowered in full like the PFDAT group rather than only
        /// in its first letter.
        /// </summary>
        public static IOutputVariable PISS
        {
            get { return piss; }
        }
        public static IOutputVariable MeanSlugVolume
        {
            get { return meanSlugVolume; }
        }
        public static IOutputVariable MeanSlugLength
        {
            get { return meanSlugLength; }
        }
        public static IOutputVariable MeanSlugFrequency
        {
            get { return meanSlugFrequency; }
        }
        public static IOutputVariable OneInThousandSlugVolume
        {
            get { return oneInThousandSlugVolume; }
        }
        public static IOutputVariable OneInThousandSlugLength
        {
            get { return oneInThousandSlugLength; }
        }
        public static IOutputVariable OneInThousandSlugFrequency
        {
            get { return oneInThousandSlugFrequency; }
        }
        public static IOutputVariable ErosionalVelocitymaximum
        {
            get { return erosionalVelocitymaximum; }
        }
        public static IOutputVariable ErosionalVelocityRatiomaximum
        {
            get { return erosionalVelocityRatiomaximum; }
        }
        public static IOutputVariable TimeHours
        {
            get { return timeHours; }
        }
        /// <summary>
        /// PointOrdinal and TimeHours are exposed as IOutputVariable values like every other entry.
        /// Nothing in this class gives them special treatment.
        /// </summary>
        public static IOutputVariable PointOrdinal
        {
            get { return pointOrdinal; }
        }
        /// <summary>
        /// The two criteria are told apart only by their trailing digits 1 and 2. Each number maps
        /// to a field with the same digit, alhanatiCriterion1 and alhanatiCriterion2.
        /// </summary>
        public static IOutputVariable AlhanatiCriterion1
        {
            get { return alhanatiCriterion1; }
        }
        public static IOutputVariable AlhanatiCriterion2
        {
            get { return alhanatiCriterion2; }
        }
        public static IOutputVariable Injectionvalveportdiameter
        {
            get { return injectionvalveportdiameter; }
        }
        public static IOutputVariable SurfaceInjectionChokeDiameter
        {
            get { return surfaceInjectionChokeDiameter; }
        }
        public static IOutputVariable SurfaceInjectionPressure
        {
            get { return surfaceInjectionPressure; }
        }
        /// <summary>
        /// The seven ESP properties map to fields that start with a lower-case "esp", for example
        /// ESPSpeed to espSpeed and ESPNumberofStages to espNumberofStages. The whole capitalised
        /// prefix is lowered, not just its first letter.
        /// </summary>
        public static IOutputVariable ESPSpeed
        {
            get { return espSpeed; }
        }
        public static IOutputVariable ESPPower
        {
            get { return espPower; }
        }
        public static IOutputVariable ESPHead
        {
            get { return espHead; }
        }
        public static IOutputVariable ESPDeltaP
        {
            get { return espDeltaP; }
        }
        public static IOutputVariable ESPEfficiency
        {
            get { return espEfficiency; }
        }
        public static IOutputVariable ESPNumberofStages
        {
            get { return espNumberofStages; }
        }
        public static IOutputVariable ESPVolumePercentGasatpumpinlet
        {
            get { return espVolumePercentGasatpumpinlet; }
        }
        /// <summary>
        /// Spheregeneratedliquidvolume has only its first letter capitalised. Lower-casing it gives
        /// the field spheregeneratedliquidvolume, which follows the general rule despite the
        /// unusual casing of the name.
        /// </summary>
        public static IOutputVariable Spheregeneratedliquidvolume
        {
            get { return spheregeneratedliquidvolume; }
        }
        public static IOutputVariable TotalMovingLiquidVolume
        {
            get { return totalMovingLiquidVolume; }
        }
        public static IOutputVariable TotalStaticLiquidVolume
        {
            get { return totalStaticLiquidVolume; }
        }
        /// <summary>
        /// The inlet and outlet liquid volume fractions end in lower-case "inlet" and "outlet". The
        /// stocktank properties above use capitalised "Inlet" and "Outlet", so the two sets cannot
        /// be matched by a case-sensitive suffix.
        /// </summary>
        public static IOutputVariable VolumeFractionLiquidatinlet
        {
            get { return volumeFractionLiquidatinlet; }
        }
        public static IOutputVariable VolumeFractionLiquidatoutlet
        {
            get { return volumeFractionLiquidatoutlet; }
        }
        /// <summary>
        /// The four SGLV properties map to fields that start with "sglv", such as sglvInline and
        /// sglvInlineAndCorrected. As with the ESP group, the whole upper-case prefix is lowered.
        /// </summary>
        public static IOutputVariable SGLVInline
        {
            get { return sglvInline; }
        }
        public static IOutputVariable SGLVCorrected
        {
            get { return sglvCorrected; }
        }
        public static IOutputVariable SGLVInlineAndCorrected
        {
            get { return sglvInlineAndCorrected; }
        }
        public static IOutputVariable SGLVOriginal
        {
            get { return sglvOriginal; }
        }
        public static IOutputVariable TemperatureatWellhead
        {
            get { return temperatureatWellhead; }
        }
        public static IOutputVariable MeanReynoldsnumber
        {
            get { return meanReynoldsnumber; }
        }
        public static IOutputVariable MeanFrictionfactor
        {
            get { return meanFrictionfactor; }
        }
        /// <summary>
        /// Recordcount keeps "count" in lower case, and its field is recordcount.
        /// </summary>
        public static IOutputVariable Recordcount
        {
            get { return recordcount; }
        }
        public static IOutputVariable TotalAccelerationPressureDrop
        {
            get { return totalAccelerationPressureDrop; }
        }
        public static IOutputVariable TotalCompletionPressureDrop
        {
            get { return totalCompletionPressureDrop; }
        }
        /// <summary>
        /// This is the last property. Its field frictionDPforPNET lowers only the first letter and
        /// keeps both "DP" and "PNET" in upper case, which differs from the PFDAT, PISS, ESP and
        /// SGLV groups. New entries should be checked against the casing used by their own field.
        /// </summary>
        public static IOutputVariable FrictionDPforPNET
        {
            get { return frictionDPforPNET; }
        }
    }
}
