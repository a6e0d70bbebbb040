/*
 * Exposes a fixed catalogue of IOutputVariable objects as public static get-only properties on
 * OutputVariables, each backed by a private static readonly field of matching name. The fields can
 * be assigned only while the type is being initialized, either by a field initializer or by the
 * static constructor. After that, each property returns one unchanging reference for as long as
 * the type stays loaded. The getters do not compute, cache or validate anything, and there are no
 * setters, so callers only read the catalogue and cannot replace an entry.
 */
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public static partial class OutputVariables
    {
        /// <summary>
        /// The fields appear in the same order as the properties below, one field per property. As
        /// static readonly fields, each holds the default null until type initialization assigns
        /// it, and no code can reassign it after that. Readonly fixes only the reference, not any
        /// state inside the object it points to.
        /// </summary>
        private static readonly IOutputVariable elevationDPforPNET;
        private static readonly IOutputVariable staticDPforPNET;
        private static readonly IOutputVariable elevationalResistanceinPNET;
        private static readonly IOutputVariable frictionalResistanceinPNET;
        private static readonly IOutputVariable frictionalResistancesquareterm;
        private static readonly IOutputVariable productionTemperatureaftergasinjection;
        private static readonly IOutputVariable productionTemperaturebeforegasinjection;
        private static readonly IOutputVariable injectionGastemperaturebeforemixing;
        private static readonly IOutputVariable gasDTacrossinjectionvalve;
        private static readonly IOutputVariable gasSpecificGravityatOutlet;
        private static readonly IOutputVariable massfractiongasatinlet;
        private static readonly IOutputVariable massfractiongasatoutlet;
        private static readonly IOutputVariable totalOilHoldup;
        private static readonly IOutputVariable totalWaterHoldup;
        private static readonly IOutputVariable pressuredropduetoArtSlug;
        private static readonly IOutputVariable artSlugLengthatOutlet;
        private static readonly IOutputVariable waxvolumeinpipeline;
        private static readonly IOutputVariable waxdepositionrateinpipeline;
        private static readonly IOutputVariable maxWaxdepositionrate;
        private static readonly IOutputVariable maxheattransfercoefficient;
        private static readonly IOutputVariable minWaxInternalDiameter;
        private static readonly IOutputVariable stocktankGLRAtNAPoint;
        private static readonly IOutputVariable stocktankLGRAtNAPoint;
        private static readonly IOutputVariable stocktankWatercutatNApoint;
        private static readonly IOutputVariable stocktankWatercutatoutlet;
        private static readonly IOutputVariable stocktankLGRAtOutlet;
        private static readonly IOutputVariable stocktankGORAtOutlet;
        private static readonly IOutputVariable stocktankGORAtHeel;
        private static readonly IOutputVariable stocktankGORAtInlet;
        private static readonly IOutputVariable stocktankWatercutatheel;
        private static readonly IOutputVariable stocktankOilatinlet;
        private static readonly IOutputVariable systemInletTemperature;
        private static readonly IOutputVariable stocktankGORAtWellhead;
        private static readonly IOutputVariable stocktankWatercutatwellhead;
        private static readonly IOutputVariable co2AtOutlet;
        private static readonly IOutputVariable h2sAtOutlet;
        private static readonly IOutputVariable n2AtOutlet;
        private static readonly IOutputVariable h2AtOutlet;
        private static readonly IOutputVariable coAtOutlet;
        private static readonly IOutputVariable inputWaterRatio;
        private static readonly IOutputVariable caseStatus;
        private static readonly IOutputVariable casingHeadTemperature;
        private static readonly IOutputVariable mixtureVelocitymaximum;
        private static readonly IOutputVariable liquidVelocityatInlet;
        private static readonly IOutputVariable liquidVelocityatOutlet;
        private static readonly IOutputVariable liquidVelocitymaximum;
        private static readonly IOutputVariable gasVelocityatInlet;
        private static readonly IOutputVariable gasVelocityatOutlet;
        private static readonly IOutputVariable gasVelocitymaximum;
        private static readonly IOutputVariable erosionVelocityatInlet;
        private static readonly IOutputVariable erosionVelocityatOutlet;
        private static readonly IOutputVariable erosionVelocityRatioatInlet;
        private static readonly IOutputVariable erosionVelocityRatioatOutlet;
        private static readonly IOutputVariable tvdAtWellhead;
        private static readonly IOutputVariable maximumHydrateSubcoolingDT;
        private static readonly IOutputVariable maximumWaxSubcoolingDT;
        private static readonly IOutputVariable erosionRateMaximum;
        private static readonly IOutputVariable corrosionRateMaximum;
        private static readonly IOutputVariable liquidLoadingVelocityMaximum;
        private static readonly IOutputVariable liquidLoadingVelocityRatioMaximum;
        private static readonly IOutputVariable liquidLoadingGasRateMaximum;
        private static readonly IOutputVariable flowrateResidual;
        private static readonly IOutputVariable multiPhaseFlowWarningNetTotal;
        private static readonly IOutputVariable multiPhaseFlowWarningGrossTotal;
        private static readonly IOutputVariable bubblepointPressureatNApoint;
        private static readonly IOutputVariable sphereTransitTime;
        private static readonly IOutputVariable sphereTimeInPipeline;
        private static readonly IOutputVariable sglvDumpingTime;
        private static readonly IOutputVariable totalDistance;
        private static readonly IOutputVariable pressure;
        private static readonly IOutputVariable temperature;
        private static readonly IOutputVariable reservoirDrawdown;
        private static readonly IOutputVariable corrosionRiskMaximum;
        /// <summary>
        /// To add an entry, declare another private static readonly field and a getter in the same
        /// style. The field must receive its value during type initialization, because the compiler
        /// rejects assignments to a static readonly field anywhere else.
        /// </summary>
        private static readonly IOutputVariable erosionRiskMaximum;

        /// <summary>
        /// Reading any of these properties first makes the runtime finish type initialization of
        /// OutputVariables if it has not already run. If that initialization throws, this read and
        /// every later read of any property in the class fails with TypeInitializationException
        /// instead of returning a value.
        /// </summary>
        public static IOutputVariable ElevationDPforPNET
        {
            // The getter is a plain field read with no lazy creation, so once type initialization
            // is done every call costs the same and yields the identical reference.
            get { return elevationDPforPNET; }
        }

        public static IOutputVariable StaticDPforPNET
        {
            get { return staticDPforPNET; }
        }

        public static IOutputVariable ElevationalResistanceinPNET
        {
            get { return elevationalResistanceinPNET; }
        }

        public static IOutputVariable FrictionalResistanceinPNET
        {
            get { return frictionalResistanceinPNET; }
        }

        /// <summary>
        /// Most property names are the field name with only the first letter raised, as here, so a
        /// case-insensitive search for either spelling finds the other.
        /// </summary>
        public static IOutputVariable FrictionalResistancesquareterm
        {
            get { return frictionalResistancesquareterm; }
        }

        public static IOutputVariable ProductionTemperatureaftergasinjection
        {
            get { return productionTemperatureaftergasinjection; }
        }

        public static IOutputVariable ProductionTemperaturebeforegasinjection
        {
            get { return productionTemperaturebeforegasinjection; }
        }

        public static IOutputVariable InjectionGastemperaturebeforemixing
        {
            get { return injectionGastemperaturebeforemixing; }
        }

        public static IOutputVariable GasDTacrossinjectionvalve
        {
            get { return gasDTacrossinjectionvalve; }
        }

        public static IOutputVariable GasSpecificGravityatOutlet
        {
            get { return gasSpecificGravityatOutlet; }
        }

        public static IOutputVariable Massfractiongasatinlet
        {
            get { return massfractiongasatinlet; }
        }

        public static IOutputVariable Massfractiongasatoutlet
        {
            get { return massfractiongasatoutlet; }
        }

        /// <summary>
        /// A getter whose field was never assigned during type initialization returns null, so code
        /// that dereferences these properties depends on every field having been set.
        /// </summary>
        public static IOutputVariable TotalOilHoldup
        {
            get { return totalOilHoldup; }
        }

        public static IOutputVariable TotalWaterHoldup
        {
            get { return totalWaterHoldup; }
        }

        public static IOutputVariable PressuredropduetoArtSlug
        {
            get { return pressuredropduetoArtSlug; }
        }

        public static IOutputVariable ArtSlugLengthatOutlet
        {
            get { return artSlugLengthatOutlet; }
        }

        public static IOutputVariable Waxvolumeinpipeline
        {
            get { return waxvolumeinpipeline; }
        }

        public static IOutputVariable Waxdepositionrateinpipeline
        {
            get { return waxdepositionrateinpipeline; }
        }

        public static IOutputVariable MaxWaxdepositionrate
        {
            get { return maxWaxdepositionrate; }
        }

        public static IOutputVariable Maxheattransfercoefficient
        {
            get { return maxheattransfercoefficient; }
        }

        public static IOutputVariable MinWaxInternalDiameter
        {
            get { return minWaxInternalDiameter; }
        }

        /// <summary>
        /// Casing of the joining words varies across the catalogue. StocktankGLRAtNAPoint uses "At"
        /// while StocktankWatercutatNApoint uses "at", so lookups by exact name, such as
        /// reflection's GetProperty, which is case-sensitive by default, must use each property's
        /// own spelling.
        /// </summary>
        public static IOutputVariable StocktankGLRAtNAPoint
        {
            get { return stocktankGLRAtNAPoint; }
        }

        public static IOutputVariable StocktankLGRAtNAPoint
        {
            get { return stocktankLGRAtNAPoint; }
        }

        public static IOutputVariable StocktankWatercutatNApoint
        {
            get { return stocktankWatercutatNApoint; }
        }

        public static IOutputVariable StocktankWatercutatoutlet
        {
            get { return stocktankWatercutatoutlet; }
        }

        public static IOutputVariable StocktankLGRAtOutlet
        {
            get { return stocktankLGRAtOutlet; }
        }

        public static IOutputVariable StocktankGORAtOutlet
        {
            get { return stocktankGORAtOutlet; }
        }

        public static IOutputVariable StocktankGORAtHeel
        {
            get { return stocktankGORAtHeel; }
        }

        public static IOutputVariable StocktankGORAtInlet
        {
            get { return stocktankGORAtInlet; }
        }

        public static IOutputVariable StocktankWatercutatheel
        {
            get { return stocktankWatercutatheel; }
        }

        public static IOutputVariable StocktankOilatinlet
        {
            get { return stocktankOilatinlet; }
        }

        public static IOutputVariable SystemInletTemperature
        {
            get { return systemInletTemperature; }
        }

        public static IOutputVariable StocktankGORAtWellhead
        {
            get { return stocktankGORAtWellhead; }
        }

        public static IOutputVariable StocktankWatercutatwellhead
        {
            get { return stocktankWatercutatwellhead; }
        }

        /// <summary>
        /// The gas-component properties break the first-letter rule. co2AtOutlet is exposed as
        /// CO2AtOutlet, h2sAtOutlet as H2SAtOutlet and coAtOutlet as COAtOutlet, while N2AtOutlet
        /// and H2AtOutlet follow the plain pattern. A case-sensitive search for one of the first
        /// three property names will therefore not match its field.
        /// </summary>
        public static IOutputVariable CO2AtOutlet
        {
            get { return co2AtOutlet; }
        }

        public static IOutputVariable H2SAtOutlet
        {
            get { return h2sAtOutlet; }
        }

        public static IOutputVariable N2AtOutlet
        {
            get { return n2AtOutlet; }
        }

        public static IOutputVariable H2AtOutlet
        {
            get { return h2AtOutlet; }
        }

        public static IOutputVariable COAtOutlet
        {
            get { return coAtOutlet; }
        }

        public static IOutputVariable InputWaterRatio
        {
            get { return inputWaterRatio; }
        }

        /// <summary>
        /// IOutputVariable is an interface, and interfaces cannot overload ==, so == between two
        /// values of this type compares references. Because each getter always yields the same
        /// object, testing a variable received elsewhere against CaseStatus with == checks identity
        /// with this catalogue entry. A different object describing the same quantity would compare
        /// unequal unless Equals is used and the implementation overrides it.
        /// </summary>
        public static IOutputVariable CaseStatus
        {
            get { return caseStatus; }
        }

        public static IOutputVariable CasingHeadTemperature
        {
            get { return casingHeadTemperature; }
        }

        public static IOutputVariable MixtureVelocitymaximum
        {
            get { return mixtureVelocitymaximum; }
        }

        public static IOutputVariable LiquidVelocityatInlet
        {
            get { return liquidVelocityatInlet; }
        }

        public static IOutputVariable LiquidVelocityatOutlet
        {
            get { return liquidVelocityatOutlet; }
        }

        public static IOutputVariable LiquidVelocitymaximum
        {
            get { return liquidVelocitymaximum; }
        }

        public static IOutputVariable GasVelocityatInlet
        {
            get { return gasVelocityatInlet; }
        }

        public static IOutputVariable GasVelocityatOutlet
        {
            get { return gasVelocityatOutlet; }
        }

        public static IOutputVariable GasVelocitymaximum
        {
            get { return gasVelocitymaximum; }
        }

        public static IOutputVariable ErosionVelocityatInlet
        {
            get { return erosionVelocityatInlet; }
        }

        public static IOutputVariable ErosionVelocityatOutlet
        {
            get { return erosionVelocityatOutlet; }
        }

        public static IOutputVariable ErosionVelocityRatioatInlet
        {
            get { return erosionVelocityRatioatInlet; }
        }

        public static IOutputVariable ErosionVelocityRatioatOutlet
        {
            get { return erosionVelocityRatioatOutlet; }
        }

        /// <summary>
        /// The field tvdAtWellhead is exposed with its leading letters fully raised, as
        /// TVDAtWellhead.
        /// </summary>
        public static IOutputVariable TVDAtWellhead
        {
            get { return tvdAtWellhead; }
        }

        public static IOutputVariable MaximumHydrateSubcoolingDT
        {
            get { return maximumHydrateSubcoolingDT; }
        }

        public static IOutputVariable MaximumWaxSubcoolingDT
        {
            get { return maximumWaxSubcoolingDT; }
        }

        /// <summary>
        /// Suffix casing also varies: ErosionRateMaximum ends in "Maximum" while
        /// MixtureVelocitymaximum and its velocity neighbours end in "maximum", which matters for
        /// any exact-name lookup.
        /// </summary>
        public static IOutputVariable ErosionRateMaximum
        {
            get { return erosionRateMaximum; }
        }

        public static IOutputVariable CorrosionRateMaximum
        {
            get { return corrosionRateMaximum; }
        }

        public static IOutputVariable LiquidLoadingVelocityMaximum
        {
            get { return liquidLoadingVelocityMaximum; }
        }

        public static IOutputVariable LiquidLoadingVelocityRatioMaximum
        {
            get { return liquidLoadingVelocityRatioMaximum; }
        }

        public static IOutputVariable LiquidLoadingGasRateMaximum
        {
            get { return liquidLoadingGasRateMaximum; }
        }

        public static IOutputVariable FlowrateResidual
        {
            get { return flowrateResidual; }
        }

        public static IOutputVariable MultiPhaseFlowWarningNetTotal
        {
            get { return multiPhaseFlowWarningNetTotal; }
        }

        public static IOutputVariable MultiPhaseFlowWarningGrossTotal
        {
            get { return multiPhaseFlowWarningGrossTotal; }
        }

        public static IOutputVariable BubblepointPressureatNApoint
        {
            get { return bubblepointPressureatNApoint; }
        }

        public static IOutputVariable SphereTransitTime
        {
            get { return sphereTransitTime; }
        }

        public static IOutputVariable SphereTimeInPipeline
        {
            get { return sphereTimeInPipeline; }
        }

        /// <summary>
        /// The field sglvDumpingTime is exposed as SGLVDumpingTime, another case where more than
        /// the first letter changes.
        /// </summary>
        public static IOutputVariable SGLVDumpingTime
        {
            get { return sglvDumpingTime; }
        }

        public static IOutputVariable TotalDistance
        {
            get { return totalDistance; }
        }

        /// <summary>
        /// Pressure and Temperature have no location qualifier in their names, unlike neighbours
        /// such as SystemInletTemperature or CasingHeadTemperature. This code draws no further
        /// distinction, so what they describe rests entirely on the object stored in their fields.
        /// </summary>
        public static IOutputVariable Pressure
        {
            get { return pressure; }
        }

        public static IOutputVariable Temperature
        {
            get { return temperature; }
        }

        public static IOutputVariable ReservoirDrawdown
        {
            get { return reservoirDrawdown; }
        }

        public static IOutputVariable CorrosionRiskMaximum
        {
            get { return corrosionRiskMaximum; }
        }

        /// <summary>
        /// The runtime runs type initialization once before any of these fields is read, and the
        /// fields cannot change afterwards. As a result, readers on several threads all observe the
        /// same references even though these getters take no lock.
        /// </summary>
        public static IOutputVariable ErosionRiskMaximum
        {
            get { return erosionRiskMaximum; }
        }
    }
}
