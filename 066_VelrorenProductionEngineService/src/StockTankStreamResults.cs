/*
 * Carries the stock-tank results of a stream as an Avro specific record of 37 doubles. These are
 * the total and per-phase mass and volumetric flowrates, ratios between gas, oil, water and
 * liquid, densities and specific gravities, mass fractions, two extrapolation distances, and the
 * values named stmwt and stgmwt. Avro code reads and writes the record through Schema, Get and
 * Put, which address fields by position 0 to 36 in schema order, while the properties expose the
 * same values by name. FluidStream's schema embeds the same record shape as stock_tank. Every
 * field is a plain double with no validation, and each defaults to 0.0.
 */
using System;
using Avro;
using Avro.Specific;

namespace Velroren.Production.EngineService
{
    /// <summary>
    /// Every field is a value-type double, so an instance has no null members, and a new one
    /// reports 0.0 everywhere until a value is set.
    /// </summary>
    public class StockTankStreamResults : ISpecificRecord
    {
        /// <summary>
        /// Parsed once at type initialisation and shared by all instances. Its field list fixes the
        /// positions used by Get and Put, so inserting a field shifts every later index: adding one
        /// just before waterCut would move waterCut from 16 to 17, and both switches would need the
        /// same shift. The text must stay identical to the StockTankStreamResults definition inside
        /// FluidStream._SCHEMA.
        /// </summary>
        public static Schema _SCHEMA = Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"StockTankStreamResults\",\"namespace\":\"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"totalMassFlowrate\",\"type\":\"double\"},{\"name\":\"gasMassFlowrate\",\"type\":\"double\"},{\"name\":\"oilMassFlowrate\",\"type\":\"double\"},{\"name\":\"waterMassFlowrate\",\"type\":\"double\"},{\"name\":\"stmwt\",\"type\":\"double\"},{\"name\":\"stgmwt\",\"type\":\"double\"},{\"name\":\"liquidFlowrate\",\"type\":\"double\"},{\"name\":\"oilFlowrate\",\"type\":\"double\"},{\"name\":\"gasFlowrate\",\"type\":\"double\"},{\"name\":\"waterFlowrate\",\"type\":\"double\"},{\"name\":\"gasLiquidRatio\",\"type\":\"double\"},{\"name\":\"gasOilRatio\",\"type\":\"double\"},{\"name\":\"liquidGasRatio\",\"type\":\"double\"},{\"name\":\"oilGasRatio\",\"type\":\"double\"},{\"name\":\"waterGasRatio\",\"type\":\"double\"},{\"name\":\"gasWaterRatio\",\"type\":\"double\"},{\"name\":\"waterCut\",\"type\":\"double\"},{\"name\":\"waterVolumeFractionInLiquidPhase\",\"type\":\"double\"},{\"name\":\"oilVolumeFractionInLiquidPhase\",\"type\":\"double\"},{\"name\":\"molarVolume\",\"type\":\"double\"},{\"name\":\"gasDensity\",\"type\":\"double\"},{\"name\":\"gasSpecificGravity\",\"type\":\"double\"},{\"name\":\"liquidDensity\",\"type\":\"double\"},{\"name\":\"oilDensity\",\"type\":\"double\"},{\"name\":\"waterDensity\",\"type\":\"double\"},{\"name\":\"liquidSpecificGravity\",\"type\":\"double\"},{\"name\":\"oilSpecificGravity\",\"type\":\"double\"},{\"name\":\"waterSpecificGravity\",\"type\":\"double\"},{\"name\":\"liquidFraction\",\"type\":\"double\"},{\"name\":\"density\",\"type\":\"double\"},{\"name\":\"pressureExtrapolationDistance\",\"type\":\"double\"},{\"name\":\"temperaturExtrapolationDistance\",\"type\":\"double\"},{\"name\":\"gasMassFraction\",\"type\":\"double\"},{\"name\":\"waterInLiquidMassFraction\",\"type\":\"double\"},{\"name\":\"waterInFluidMassFraction\",\"type\":\"double\"},{\"name\":\"oilInLiquidMassFraction\",\"type\":\"double\"},{\"name\":\"oilInFluidMassFraction\",\"type\":\"double\"}]}");
        /// <summary>
        /// All instances return the shared static schema; an override must keep the 0 to 36 order
        /// that the switches assume.
        /// </summary>
        public virtual Schema Schema => _SCHEMA;
        /// <summary>
        /// The total and per-phase mass flowrates are stored independently, and nothing here makes
        /// gas, oil and water add up to totalMassFlowrate.
        /// </summary>
        private double _totalMassFlowrate;
        private double _gasMassFlowrate;
        private double _oilMassFlowrate;
        private double _waterMassFlowrate;
        /// <summary>
        /// stmwt and stgmwt are stored and exposed unchanged, at positions 4 and 5.
        /// </summary>
        private double _stmwt;
        private double _stgmwt;
        /// <summary>
        /// The volumetric flowrates are likewise independent; none is derived from another when it
        /// is read or written.
        /// </summary>
        private double _liquidFlowrate;
        private double _oilFlowrate;
        private double _gasFlowrate;
        private double _waterFlowrate;
        /// <summary>
        /// Each ratio is its own field, so setting one never updates its counterpart. For example,
        /// setting gasLiquidRatio to 200 leaves liquidGasRatio at whatever it held, which is 0.0 on
        /// a new instance.
        /// </summary>
        private double _gasLiquidRatio;
        private double _gasOilRatio;
        private double _liquidGasRatio;
        private double _oilGasRatio;
        private double _waterGasRatio;
        private double _gasWaterRatio;
        /// <summary>
        /// No range check: waterCut and the phase fractions accept any double, including negatives,
        /// values above 1, NaN and infinities.
        /// </summary>
        private double _waterCut;
        private double _waterVolumeFractionInLiquidPhase;
        private double _oilVolumeFractionInLiquidPhase;
        private double _molarVolume;
        private double _gasDensity;
        private double _gasSpecificGravity;
        /// <summary>
        /// The liquid, oil and water densities and their specific gravities are separate fields,
        /// and none is computed from another.
        /// </summary>
        private double _liquidDensity;
        private double _oilDensity;
        private double _waterDensity;
        private double _liquidSpecificGravity;
        private double _oilSpecificGravity;
        private double _waterSpecificGravity;
        private double _liquidFraction;
        private double _density;
        private double _pressureExtrapolationDistance;
        /// <summary>
        /// The C# name only has to match its case in Get and Put. The schema name, spelled
        /// temperaturExtrapolationDistance, is what Avro matches against a writer's schema, so
        /// changing that spelling affects compatibility with data already written.
        /// </summary>
        private double _temperaturExtrapolationDistance;
        /// <summary>
        /// The gas-in-fluid, water-in-liquid, water-in-fluid, oil-in-liquid and oil-in-fluid mass
        /// fractions are stored separately, and this class never requires them to sum to 1.
        /// </summary>
        private double _gasMassFraction;
        private double _waterInLiquidMassFraction;
        private double _waterInFluidMassFraction;
        private double _oilInLiquidMassFraction;
        private double _oilInFluidMassFraction;

        /// <summary>
        /// Each property is a thin wrapper over its private field, so after Put(0, x), reading
        /// totalMassFlowrate returns x, and setting the property changes what Get(0) returns.
        /// </summary>
        public double totalMassFlowrate
        {
            get => _totalMassFlowrate;
            set => _totalMassFlowrate = value;
        }

        public double gasMassFlowrate
        {
            get => _gasMassFlowrate;
            set => _gasMassFlowrate = value;
        }

        public double oilMassFlowrate
        {
            get => _oilMassFlowrate;
            set => _oilMassFlowrate = value;
        }

        public double waterMassFlowrate
        {
            get => _waterMassFlowrate;
            set => _waterMassFlowrate = value;
        }

        public double stmwt
        {
            get => _stmwt;
            set => _stmwt = value;
        }

        public double stgmwt
        {
            get => _stgmwt;
            set => _stgmwt = value;
        }

        public double liquidFlowrate
        {
            get => _liquidFlowrate;
            set => _liquidFlowrate = value;
        }

        public double oilFlowrate
        {
            get => _oilFlowrate;
            set => _oilFlowrate = value;
        }

        public double gasFlowrate
        {
            get => _gasFlowrate;
            set => _gasFlowrate = value;
        }

        public double waterFlowrate
        {
            get => _waterFlowrate;
            set => _waterFlowrate = value;
        }

        public double gasLiquidRatio
        {
            get => _gasLiquidRatio;
            set => _gasLiquidRatio = value;
        }

        public double gasOilRatio
        {
            get => _gasOilRatio;
            set => _gasOilRatio = value;
        }

        public double liquidGasRatio
        {
            get => _liquidGasRatio;
            set => _liquidGasRatio = value;
        }

        public double oilGasRatio
        {
            get => _oilGasRatio;
            set => _oilGasRatio = value;
        }

        public double waterGasRatio
        {
            get => _waterGasRatio;
            set => _waterGasRatio = value;
        }

        public double gasWaterRatio
        {
            get => _gasWaterRatio;
            set => _gasWaterRatio = value;
        }

        public double waterCut
        {
            get => _waterCut;
            set => _waterCut = value;
        }

        public double waterVolumeFractionInLiquidPhase
        {
            get => _waterVolumeFractionInLiquidPhase;
            set => _waterVolumeFractionInLiquidPhase = value;
        }

        public double oilVolumeFractionInLiquidPhase
        {
            get => _oilVolumeFractionInLiquidPhase;
            set => _oilVolumeFractionInLiquidPhase = value;
        }

        public double molarVolume
        {
            get => _molarVolume;
            set => _molarVolume = value;
        }

        public double gasDensity
        {
            get => _gasDensity;
            set => _gasDensity = value;
        }

        public double gasSpecificGravity
        {
            get => _gasSpecificGravity;
            set => _gasSpecificGravity = value;
        }

        public double liquidDensity
        {
            get => _liquidDensity;
            set => _liquidDensity = value;
        }

        public double oilDensity
        {
            get => _oilDensity;
            set => _oilDensity = value;
        }

        public double waterDensity
        {
            get => _waterDensity;
            set => _waterDensity = value;
        }

        public double liquidSpecificGravity
        {
            get => _liquidSpecificGravity;
            set => _liquidSpecificGravity = value;
        }

        public double oilSpecificGravity
        {
            get => _oilSpecificGravity;
            set => _oilSpecificGravity = value;
        }

        public double waterSpecificGravity
        {
            get => _waterSpecificGravity;
            set => _waterSpecificGravity = value;
        }

        public double liquidFraction
        {
            get => _liquidFraction;
            set => _liquidFraction = value;
        }

        public double density
        {
            get => _density;
            set => _density = value;
        }

        public double pressureExtrapolationDistance
        {
            get => _pressureExtrapolationDistance;
            set => _pressureExtrapolationDistance = value;
        }

        public double temperaturExtrapolationDistance
        {
            get => _temperaturExtrapolationDistance;
            set => _temperaturExtrapolationDistance = value;
        }

        public double gasMassFraction
        {
            get => _gasMassFraction;
            set => _gasMassFraction = value;
        }

        public double waterInLiquidMassFraction
        {
            get => _waterInLiquidMassFraction;
            set => _waterInLiquidMassFraction = value;
        }

        public double waterInFluidMassFraction
        {
            get => _waterInFluidMassFraction;
            set => _waterInFluidMassFraction = value;
        }

        public double oilInLiquidMassFraction
        {
            get => _oilInLiquidMassFraction;
            set => _oilInLiquidMassFraction = value;
        }

        public double oilInFluidMassFraction
        {
            get => _oilInFluidMassFraction;
            set => _oilInFluidMassFraction = value;
        }

        /// <summary>
        /// Returns the field at a schema position as a boxed double, allocating a new box on every
        /// call. For example, after gasOilRatio = 150.0, Get(11) returns a boxed 150.0. Positions
        /// outside 0 to 36 throw AvroRuntimeException; Get(37) gives the message Bad index 37 in
        /// Get().
        /// </summary>
        public virtual object Get(int fieldPos)
        {
            switch (fieldPos)
            {
                // The cases run from 0 to 36 without gaps, and each must return the field the
                // schema lists at that position, or values are reported under the wrong name.
                case 0: return totalMassFlowrate;
                case 1: return gasMassFlowrate;
                case 2: return oilMassFlowrate;
                case 3: return waterMassFlowrate;
                case 4: return stmwt;
                case 5: return stgmwt;
                case 6: return liquidFlowrate;
                case 7: return oilFlowrate;
                case 8: return gasFlowrate;
                case 9: return waterFlowrate;
                case 10: return gasLiquidRatio;
                case 11: return gasOilRatio;
                case 12: return liquidGasRatio;
                case 13: return oilGasRatio;
                case 14: return waterGasRatio;
                case 15: return gasWaterRatio;
                case 16: return waterCut;
                case 17: return waterVolumeFractionInLiquidPhase;
                case 18: return oilVolumeFractionInLiquidPhase;
                case 19: return molarVolume;
                case 20: return gasDensity;
                case 21: return gasSpecificGravity;
                case 22: return liquidDensity;
                case 23: return oilDensity;
                case 24: return waterDensity;
                case 25: return liquidSpecificGravity;
                case 26: return oilSpecificGravity;
                case 27: return waterSpecificGravity;
                case 28: return liquidFraction;
                case 29: return density;
                case 30: return pressureExtrapolationDistance;
                // Position 31 returns the field spelled temperaturExtrapolationDistance, matching
                // the schema name.
                case 31: return temperaturExtrapolationDistance;
                case 32: return gasMassFraction;
                case 33: return waterInLiquidMassFraction;
                case 34: return waterInFluidMassFraction;
                case 35: return oilInLiquidMassFraction;
                case 36: return oilInFluidMassFraction;
                // Negative indices land here too.
                default: throw new AvroRuntimeException($"Bad index {fieldPos} in Get()");
            }
        }

        /// <summary>
        /// Writes a boxed double to the field at the given position. Each cast is an unboxing
        /// conversion, so only a boxed System.Double is accepted. Put(0, 12.5) works, Put(0, 12)
        /// with a boxed int throws InvalidCastException, Put(0, null) throws
        /// NullReferenceException, and a position outside 0 to 36 throws AvroRuntimeException.
        /// </summary>
        public virtual void Put(int fieldPos, object fieldValue)
        {
            switch (fieldPos)
            {
                // A failing cast throws before the assignment, so the field keeps its previous
                // value.
                case 0: totalMassFlowrate = (System.Double)fieldValue; break;
                case 1: gasMassFlowrate = (System.Double)fieldValue; break;
                case 2: oilMassFlowrate = (System.Double)fieldValue; break;
                case 3: waterMassFlowrate = (System.Double)fieldValue; break;
                case 4: stmwt = (System.Double)fieldValue; break;
                case 5: stgmwt = (System.Double)fieldValue; break;
                case 6: liquidFlowrate = (System.Double)fieldValue; break;
                case 7: oilFlowrate = (System.Double)fieldValue; break;
                case 8: gasFlowrate = (System.Double)fieldValue; break;
                case 9: waterFlowrate = (System.Double)fieldValue; break;
                case 10: gasLiquidRatio = (System.Double)fieldValue; break;
                case 11: gasOilRatio = (System.Double)fieldValue; break;
                case 12: liquidGasRatio = (System.Double)fieldValue; break;
                case 13: oilGasRatio = (System.Double)fieldValue; break;
                case 14: waterGasRatio = (System.Double)fieldValue; break;
                case 15: gasWaterRatio = (System.Double)fieldValue; break;
                // Stored as given, so 1.5 or -0.2 is kept unchanged.
                case 16: waterCut = (System.Double)fieldValue; break;
                case 17: waterVolumeFractionInLiquidPhase = (System.Double)fieldValue; break;
                case 18: oilVolumeFractionInLiquidPhase = (System.Double)fieldValue; break;
                case 19: molarVolume = (System.Double)fieldValue; break;
                case 20: gasDensity = (System.Double)fieldValue; break;
                case 21: gasSpecificGravity = (System.Double)fieldValue; break;
                case 22: liquidDensity = (System.Double)fieldValue; break;
                case 23: oilDensity = (System.Double)fieldValue; break;
                case 24: waterDensity = (System.Double)fieldValue; break;
                case 25: liquidSpecificGravity = (System.Double)fieldValue; break;
                case 26: oilSpecificGravity = (System.Double)fieldValue; break;
                case 27: waterSpecificGravity = (System.Double)fieldValue; break;
                case 28: liquidFraction = (System.Double)fieldValue; break;
                case 29: density = (System.Double)fieldValue; break;
                case 30: pressureExtrapolationDistance = (System.Double)fieldValue; break;
                // Same field as Get position 31; the schema spelling is kept.
                case 31: temperaturExtrapolationDistance = (System.Double)fieldValue; break;
                case 32: gasMassFraction = (System.Double)fieldValue; break;
                case 33: waterInLiquidMassFraction = (System.Double)fieldValue; break;
                case 34: waterInFluidMassFraction = (System.Double)fieldValue; break;
                case 35: oilInLiquidMassFraction = (System.Double)fieldValue; break;
                case 36: oilInFluidMassFraction = (System.Double)fieldValue; break;
                // Also reached if the schema gains a 38th field without a case here, so any Put at
                // that position would throw.
                default: throw new AvroRuntimeException($"Bad index {fieldPos} in Put()");
            }
        }
    }
}
