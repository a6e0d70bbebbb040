/*
 * Holds one fluid stream as an Avro specific record: a rate (a nested Flowrate whose type is
 * Liquid, Gas or Mass and whose flowrate is a double), pressure, temperature, enthalpy, and two
 * nested result records, flowing and stock_tank. Avro code reaches the data only through Schema,
 * Get and Put, which address fields by position 0 to 5 in the order the schema lists them. The
 * properties give ordinary C# callers the same values by name. No value is checked for range or
 * units; each is stored as given.
 */
using System;
using Avro;
using Avro.Specific;


namespace Velroren.Production.EngineService
{
    /// <summary>
    /// A new instance starts with rate, flowing and stock_tank null and the three doubles at 0.0,
    /// so the nested records exist only after they are set directly or through Put.
    /// </summary>
    public class FluidStream : ISpecificRecord
    {
        /// <summary>
        /// Parsed once when the type is initialised and shared by every instance; malformed JSON
        /// here would throw at that point, wrapped in a TypeInitializationException. The field
        /// order in this text fixes the indices that Get and Put switch on. The nested
        /// StockTankStreamResults definition repeats StockTankStreamResults._SCHEMA exactly, so a
        /// change to either must be copied to the other. The field is public and not readonly, so
        /// assigning it changes Schema for all instances without changing Get or Put.
        /// </summary>
        public static Schema _SCHEMA = Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"FluidStream\",\"namespace\":\"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"rate\",\"type\":{\"type\":\"record\",\"name\":\"Flowrate\",\"namespace\":\"Velroren.Production.EngineService.Fluid\",\"fields\":[{\"name\":\"type\",\"type\":{\"type\":\"enum\",\"name\":\"FlowrateType\",\"namespace\":\"Velroren.Production.EngineService.Fluid\",\"symbols\":[\"Liquid\",\"Gas\",\"Mass\"]}},{\"name\":\"flowrate\",\"type\":\"double\"}]}},{\"name\":\"pressure\",\"type\":\"double\"},{\"name\":\"temperature\",\"type\":\"double\"},{\"name\":\"enthalpy\",\"type\":\"double\"},{\"name\":\"flowing\",\"type\":{\"type\":\"record\",\"name\":\"FlowingStreamResults\",\"namespace\":\"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"mbPressure\",\"type\":\"double\"},{\"name\":\"mbTemperature\",\"type\":\"double\"},{\"name\":\"totalMassFlowrate\",\"type\":\"double\"},{\"name\":\"totalLiquidFlowrate\",\"type\":\"double\"},{\"name\":\"totalOilFlowrate\",\"type\":\"double\"},{\"name\":\"aqueousLiquidMassFlowrate\",\"type\":\"double\"},{\"name\":\"liquidVolumeFraction\",\"type\":\"double\"},{\"name\":\"liquidMassFraction\",\"type\":\"double\"},{\"name\":\"liquidWaterMassFraction\",\"type\":\"double\"},{\"name\":\"waterCut\",\"type\":\"double\"},{\"name\":\"waterVolumeFractionInLiquid\",\"type\":\"double\"},{\"name\":\"oilVolumeFractionInLiquid\",\"type\":\"double\"},{\"name\":\"gasSpecificGravity\",\"type\":\"double\"},{\"name\":\"gasMolecularWeight\",\"type\":\"double\"},{\"name\":\"liquidSolutionGas\",\"type\":\"double\"},{\"name\":\"oilSolutionGas\",\"type\":\"double\"},{\"name\":\"waterSolutionGas\",\"type\":\"double\"},{\"name\":\"potentialLiquidSolutionGas\",\"type\":\"double\"},{\"name\":\"potentialOilSolutionGas\",\"type\":\"double\"},{\"name\":\"potentialWaterSolutionGas\",\"type\":\"double\"},{\"name\":\"bubblePointPressure\",\"type\":\"double\"},{\"name\":\"enthalpy\",\"type\":\"double\"},{\"name\":\"entropy\",\"type\":\"double\"},{\"name\":\"gasCompressibility\",\"type\":\"double\"},{\"name\":\"liquidCompressibility\",\"type\":\"double\"},{\"name\":\"oilCompressibility\",\"type\":\"double\"},{\"name\":\"waterCompressibility\",\"type\":\"double\"},{\"name\":\"liquidGasSurfaceTension\",\"type\":\"double\"},{\"name\":\"waterGasSurfaceTension\",\"type\":\"double\"},{\"name\":\"oilGasSurfaceTension\",\"type\":\"double\"},{\"name\":\"oilWaterSurfaceTension\",\"type\":\"double\"},{\"name\":\"oilFormationVolumeFactor\",\"type\":\"double\"},{\"name\":\"gasDensity\",\"type\":\"double\"},{\"name\":\"liquidDensity\",\"type\":\"double\"},{\"name\":\"oilDensity\",\"type\":\"double\"},{\"name\":\"waterDensity\",\"type\":\"double\"},{\"name\":\"thermalExpansionCoefficientGasPhase\",\"type\":\"double\"},{\"name\":\"thermalExpansionCoefficientLiquidPhase\",\"type\":\"double\"},{\"name\":\"noSlipMixtureDensity\",\"type\":\"double\"},{\"name\":\"slipMixtureDensity\",\"type\":\"double\"},{\"name\":\"gasViscosity\",\"type\":\"double\"},{\"name\":\"liquidViscosity\",\"type\":\"double\"},{\"name\":\"liquidViscosityFromVolumeRatio\",\"type\":\"double\"},{\"name\":\"oilViscosity\",\"type\":\"double\"},{\"name\":\"waterViscosity\",\"type\":\"double\"},{\"name\":\"noSlipMixtureViscosity\",\"type\":\"double\"},{\"name\":\"liquidInversionWaterCut\",\"type\":\"double\"},{\"name\":\"liveOilViscosity\",\"type\":\"double\"},{\"name\":\"deadOilViscosity\",\"type\":\"double\"},{\"name\":\"gasHeatCapacity\",\"type\":\"double\"},{\"name\":\"oilHeatCapacity\",\"type\":\"double\"},{\"name\":\"waterHeatCapacity\",\"type\":\"double\"},{\"name\":\"liquidHeatCapacity\",\"type\":\"double\"},{\"name\":\"noSlipMixtureHeatCapacity\",\"type\":\"double\"},{\"name\":\"gasThermalConductivity\",\"type\":\"double\"},{\"name\":\"oilThermalConductivity\",\"type\":\"double\"},{\"name\":\"waterThermalConductivity\",\"type\":\"double\"},{\"name\":\"liquidThermalConductivity\",\"type\":\"double\"},{\"name\":\"noSlipMixtureThermalConductivity\",\"type\":\"double\"},{\"name\":\"freeGasMassFlowrate\",\"type\":\"double\"},{\"name\":\"liquidVolumetricFlowrate\",\"type\":\"double\"},{\"name\":\"oilVolumetricFlowrate\",\"type\":\"double\"},{\"name\":\"waterVolumetricFlowrate\",\"type\":\"double\"},{\"name\":\"gasVolumetricFlowrateAtStockTankPAndT\",\"type\":\"double\"},{\"name\":\"stockTankGasVolumetricFlowrateForSinglePhaseGasEquation\",\"type\":\"double\"},{\"name\":\"totalVolumetricFlowrate\",\"type\":\"double\"},{\"name\":\"gasVolumetricFlowrate\",\"type\":\"double\"},{\"name\":\"oilCompressibilityAboveBubblePoint\",\"type\":\"double\"},{\"name\":\"erosionalVelocity\",\"type\":\"double\"},{\"name\":\"heatCapacityRatio\",\"type\":\"double\"},{\"name\":\"sonicVelocity\",\"type\":\"double\"},{\"name\":\"jouleThompsonCoefficient\",\"type\":\"double\"},{\"name\":\"waterFVF\",\"type\":\"double\"},{\"name\":\"liquidFVF\",\"type\":\"double\"},{\"name\":\"oilFVF\",\"type\":\"double\"},{\"name\":\"gasFVF\",\"type\":\"double\"}]}},{\"name\":\"stock_tank\",\"type\":{\"type\":\"record\",\"name\":\"StockTankStreamResults\",\"namespace\":\"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"totalMassFlowrate\",\"type\":\"double\"},{\"name\":\"gasMassFlowrate\",\"type\":\"double\"},{\"name\":\"oilMassFlowrate\",\"type\":\"double\"},{\"name\":\"waterMassFlowrate\",\"type\":\"double\"},{\"name\":\"stmwt\",\"type\":\"double\"},{\"name\":\"stgmwt\",\"type\":\"double\"},{\"name\":\"liquidFlowrate\",\"type\":\"double\"},{\"name\":\"oilFlowrate\",\"type\":\"double\"},{\"name\":\"gasFlowrate\",\"type\":\"double\"},{\"name\":\"waterFlowrate\",\"type\":\"double\"},{\"name\":\"gasLiquidRatio\",\"type\":\"double\"},{\"name\":\"gasOilRatio\",\"type\":\"double\"},{\"name\":\"liquidGasRatio\",\"type\":\"double\"},{\"name\":\"oilGasRatio\",\"type\":\"double\"},{\"name\":\"waterGasRatio\",\"type\":\"double\"},{\"name\":\"gasWaterRatio\",\"type\":\"double\"},{\"name\":\"waterCut\",\"type\":\"double\"},{\"name\":\"waterVolumeFractionInLiquidPhase\",\"type\":\"double\"},{\"name\":\"oilVolumeFractionInLiquidPhase\",\"type\":\"double\"},{\"name\":\"molarVolume\",\"type\":\"double\"},{\"name\":\"gasDensity\",\"type\":\"double\"},{\"name\":\"gasSpecificGravity\",\"type\":\"double\"},{\"name\":\"liquidDensity\",\"type\":\"double\"},{\"name\":\"oilDensity\",\"type\":\"double\"},{\"name\":\"waterDensity\",\"type\":\"double\"},{\"name\":\"liquidSpecificGravity\",\"type\":\"double\"},{\"name\":\"oilSpecificGravity\",\"type\":\"double\"},{\"name\":\"waterSpecificGravity\",\"type\":\"double\"},{\"name\":\"liquidFraction\",\"type\":\"double\"},{\"name\":\"density\",\"type\":\"double\"},{\"name\":\"pressureExtrapolationDistance\",\"type\":\"double\"},{\"name\":\"temperaturExtrapolationDistance\",\"type\":\"double\"},{\"name\":\"gasMassFraction\",\"type\":\"double\"},{\"name\":\"waterInLiquidMassFraction\",\"type\":\"double\"},{\"name\":\"waterInFluidMassFraction\",\"type\":\"double\"},{\"name\":\"oilInLiquidMassFraction\",\"type\":\"double\"},{\"name\":\"oilInFluidMassFraction\",\"type\":\"double\"}]}}]}");
        /// <summary>
        /// Every instance reports the one static schema; an override must keep the 0 to 5 field
        /// order that Get and Put assume.
        /// </summary>
        public virtual Schema Schema => _SCHEMA;
        /// <summary>
        /// Nested record from the Fluid namespace: its type symbol is Liquid, Gas or Mass, and its
        /// flowrate is a double.
        /// </summary>
        private Velroren.Production.EngineService.Fluid.Flowrate _rate;
        private double _pressure;
        private double _temperature;
        private double _enthalpy;
        /// <summary>
        /// Held by reference, so one FlowingStreamResults assigned to two streams is shared, and a
        /// change made through one stream shows through the other.
        /// </summary>
        private FlowingStreamResults _flowing;
        private StockTankStreamResults _stock_tank;

        public Velroren.Production.EngineService.Fluid.Flowrate rate
        {
            get => _rate;
            set => _rate = value;
        }

        public double pressure
        {
            get => _pressure;
            set => _pressure = value;
        }

        public double temperature
        {
            get => _temperature;
            set => _temperature = value;
        }

        public double enthalpy
        {
            get => _enthalpy;
            set => _enthalpy = value;
        }

        public FlowingStreamResults flowing
        {
            get => _flowing;
            set => _flowing = value;
        }

        public StockTankStreamResults stock_tank
        {
            get => _stock_tank;
            set => _stock_tank = value;
        }

        /// <summary>
        /// Maps a schema position to the current value: 0 rate, 1 pressure, 2 temperature, 3
        /// enthalpy, 4 flowing, 5 stock_tank. Doubles come back boxed and unset references come
        /// back null. For example Get(2) returns the boxed temperature, while Get(6) throws an
        /// AvroRuntimeException with the message Bad index 6 in Get().
        /// </summary>
        public virtual object Get(int fieldPos)
        {
            switch (fieldPos)
            {
                case 0: return rate;
                case 1: return pressure;
                case 2: return temperature;
                case 3: return enthalpy;
                case 4: return flowing;
                case 5: return stock_tank;
                default: throw new AvroRuntimeException($"Bad index {fieldPos} in Get()");
            }
        }

        /// <summary>
        /// Stores fieldValue at the same positions Get reads. Positions 1 to 3 unbox and accept
        /// only a boxed double: a boxed int throws InvalidCastException and null throws
        /// NullReferenceException. Positions 0, 4 and 5 accept null, and any object of another type
        /// throws InvalidCastException.
        /// </summary>
        public virtual void Put(int fieldPos, object fieldValue)
        {
            switch (fieldPos)
            {
                // Null is stored as null here; nothing substitutes an empty Flowrate.
                case 0: rate = (Velroren.Production.EngineService.Fluid.Flowrate)fieldValue; break;
                // An unboxing cast: Put(1, 5.0) works, but Put(1, 5) with a boxed int throws even
                // though the number is the same.
                case 1: pressure = (System.Double)fieldValue; break;
                case 2: temperature = (System.Double)fieldValue; break;
                case 3: enthalpy = (System.Double)fieldValue; break;
                // Keeps the caller's object itself, not a copy.
                case 4: flowing = (FlowingStreamResults)fieldValue; break;
                case 5: stock_tank = (StockTankStreamResults)fieldValue; break;
                // Also reached if the schema gains a seventh field without a matching case here.
                default: throw new AvroRuntimeException($"Bad index {fieldPos} in Put()");
            }
        }
    }
}
