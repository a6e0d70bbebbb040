/*
 * Holds one reply that pairs an equipment label and a StreamResultType choice with a list of
 * FluidStream records, and lets the Avro specific reader and writer fill and read it through the
 * ISpecificRecord contract. The serializer walks the fields of _SCHEMA in order and calls Put or
 * Get with each field's position. Positions 0, 1 and 2 in both switches must therefore follow the
 * schema order of type, equipment_label and streams. _SCHEMA is parsed once when the class is
 * first used, and every instance shares it through the Schema property. The nested FluidStream,
 * Flowrate and result records are defined inline in that same schema text.
 */
using System;
using System.Collections.Generic;
using Avro;
using Avro.Specific;

namespace Velroren.Production.EngineService
{
	/// <summary>
	/// Implements ISpecificRecord, whose Schema, Get and Put members are what the Avro specific
	/// serializer calls to read and write this record.
	/// </summary>
	public class StreamResultsAtEquipmentResponse : ISpecificRecord
	{
		/// <summary>
		/// Backs type at position 0; the schema makes it an enum with the symbols Inlet, Outlet and
		/// All.
		/// </summary>
		private StreamResultType _type;
		/// <summary>
		/// Backs equipment_label at position 1; the schema types it as a plain string, not a union
		/// with null.
		/// </summary>
		private String _equipment_label;
		/// <summary>
		/// Backs streams at position 2; the setter stores the list reference it is given, so Get
		/// later returns that same list with whatever it holds then.
		/// </summary>
		private IList<FluidStream> _streams;
		/// <summary>
		/// Returns the shared static schema, so every instance reports the same Schema object.
		/// </summary>
		public virtual Schema Schema
		{
			get
			{
				return StreamResultsAtEquipmentResponse._SCHEMA;
			}
		}
		/// <summary>
		/// The property is a plain pass-through; Get and Put go through these properties rather
		/// than the fields, so logic added to a setter would also run during deserialization.
		/// </summary>
		public StreamResultType type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}
		public String equipment_label
		{
			get
			{
				return this._equipment_label;
			}
			set
			{
				this._equipment_label = value;
			}
		}
		public IList<FluidStream> streams
		{
			get
			{
				return this._streams;
			}
			set
			{
				this._streams = value;
			}
		}
		/// <summary>
		/// Maps a schema field position to its value for the writer; value-typed fields come back
		/// boxed, so position 0 yields a boxed StreamResultType. Any other position, such as 3 or
		/// -1, throws AvroRuntimeException with a message that names the index and the method.
		/// </summary>
		public virtual object Get(int fieldPos)
		{
			switch (fieldPos)
			{
			case 0: return this.type;
			case 1: return this.equipment_label;
			case 2: return this.streams;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Get()");
			}
		}
		/// <summary>
		/// Sets the field at a schema position from an object supplied by the reader. Each cast
		/// either unboxes or casts a reference, so a value of the wrong runtime type throws
		/// InvalidCastException. A null at position 0 throws NullReferenceException because an enum
		/// cannot be unboxed from null, while positions 1 and 2 accept null.
		/// </summary>
		public virtual void Put(int fieldPos, object fieldValue)
		{
			switch (fieldPos)
			{
			case 0: this.type = (StreamResultType)fieldValue; break;
			case 1: this.equipment_label = (String)fieldValue; break;
			case 2: this.streams = (IList<FluidStream>)fieldValue; break;
			default: throw new AvroRuntimeException("Bad index " + fieldPos + " in Put()");
			}
		}
		/// <summary>
		/// Parsed from JSON during type initialization, so a parse error would surface as a
		/// TypeInitializationException the first time the class is used. The text nests the full
		/// definitions of FluidStream, Flowrate, FlowrateType, FlowingStreamResults and
		/// StockTankStreamResults. Flowrate and FlowrateType sit in the
		/// Velroren.Production.EngineService.Fluid namespace, so their full names differ from those
		/// of the other records. The binary encoding writes the fields of each nested record in the
		/// listed order, so adding or reordering entries changes the wire format for every peer.
		/// </summary>
		public static Schema _SCHEMA = Avro.Schema.Parse("{\"type\":\"record\",\"name\":\"StreamResultsAtEquipmentResponse\",\"namespace\":\"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"type\",\"type\":{\"type\":\"enum\",\"name\":\"StreamResultType\",\"namespace\":\"Velroren.Production.EngineService\",\"symbols\":[\"Inlet\",\"Outlet\",\"All\"]}},{\"name\":\"equipment_label\",\"type\":\"string\"},{\"name\":\"streams\",\"type\":{\"type\":\"array\",\"items\":{\"type\":\"record\",\"name\":\"FluidStream\",\"namespace\":\"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"rate\",\"type\":{\"type\":\"record\",\"name\":\"Flowrate\",\"namespace\":\"Velroren.Production.EngineService.Fluid\",\"fields\":[{\"name\":\"type\",\"type\":{\"type\":\"enum\",\"name\":\"FlowrateType\",\"namespace\":\"Velroren.Production.EngineService.Fluid\",\"symbols\":[\"Liquid\",\"Gas\",\"Mass\"]}},{\"name\":\"flowrate\",\"type\":\"double\"}]}},{\"name\":\"pressure\",\"type\":\"double\"},{\"name\":\"temperature\",\"type\":\"double\"},{\"name\":\"enthalpy\",\"type\":\"double\"},{\"name\":\"flowing\",\"type\":{\"type\":\"record\",\"name\":\"FlowingStreamResults\",\"namespace\":\"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"mbPressure\",\"type\":\"double\"},{\"name\":\"mbTemperature\",\"type\":\"double\"},{\"name\":\"totalMassFlowrate\",\"type\":\"double\"},{\"name\":\"totalLiquidFlowrate\",\"type\":\"double\"},{\"name\":\"totalOilFlowrate\",\"type\":\"double\"},{\"name\":\"aqueousLiquidMassFlowrate\",\"type\":\"double\"},{\"name\":\"liquidVolumeFraction\",\"type\":\"double\"},{\"name\":\"liquidMassFraction\",\"type\":\"double\"},{\"name\":\"liquidWaterMassFraction\",\"type\":\"double\"},{\"name\":\"waterCut\",\"type\":\"double\"},{\"name\":\"waterVolumeFractionInLiquid\",\"type\":\"double\"},{\"name\":\"oilVolumeFractionInLiquid\",\"type\":\"double\"},{\"name\":\"gasSpecificGravity\",\"type\":\"double\"},{\"name\":\"gasMolecularWeight\",\"type\":\"double\"},{\"name\":\"liquidSolutionGas\",\"type\":\"double\"},{\"name\":\"oilSolutionGas\",\"type\":\"double\"},{\"name\":\"waterSolutionGas\",\"type\":\"double\"},{\"name\":\"potentialLiquidSolutionGas\",\"type\":\"double\"},{\"name\":\"potentialOilSolutionGas\",\"type\":\"double\"},{\"name\":\"potentialWaterSolutionGas\",\"type\":\"double\"},{\"name\":\"bubblePointPressure\",\"type\":\"double\"},{\"name\":\"enthalpy\",\"type\":\"double\"},{\"name\":\"entropy\",\"type\":\"double\"},{\"name\":\"gasCompressibility\",\"type\":\"double\"},{\"name\":\"liquidCompressibility\",\"type\":\"double\"},{\"name\":\"oilCompressibility\",\"type\":\"double\"},{\"name\":\"waterCompressibility\",\"type\":\"double\"},{\"name\":\"liquidGasSurfaceTension\",\"type\":\"double\"},{\"name\":\"waterGasSurfaceTension\",\"type\":\"double\"},{\"name\":\"oilGasSurfaceTension\",\"type\":\"double\"},{\"name\":\"oilWaterSurfaceTension\",\"type\":\"double\"},{\"name\":\"oilFormationVolumeFactor\",\"type\":\"double\"},{\"name\":\"gasDensity\",\"type\":\"double\"},{\"name\":\"liquidDensity\",\"type\":\"double\"},{\"name\":\"oilDensity\",\"type\":\"double\"},{\"name\":\"waterDensity\",\"type\":\"double\"},{\"name\":\"thermalExpansionCoefficientGasPhase\",\"type\":\"double\"},{\"name\":\"thermalExpansionCoefficientLiquidPhase\",\"type\":\"double\"},{\"name\":\"noSlipMixtureDensity\",\"type\":\"double\"},{\"name\":\"slipMixtureDensity\",\"type\":\"double\"},{\"name\":\"gasViscosity\",\"type\":\"double\"},{\"name\":\"liquidViscosity\",\"type\":\"double\"},{\"name\":\"liquidViscosityFromVolumeRatio\",\"type\":\"double\"},{\"name\":\"oilViscosity\",\"type\":\"double\"},{\"name\":\"waterViscosity\",\"type\":\"double\"},{\"name\":\"noSlipMixtureViscosity\",\"type\":\"double\"},{\"name\":\"liquidInversionWaterCut\",\"type\":\"double\"},{\"name\":\"liveOilViscosity\",\"type\":\"double\"},{\"name\":\"deadOilViscosity\",\"type\":\"double\"},{\"name\":\"gasHeatCapacity\",\"type\":\"double\"},{\"name\":\"oilHeatCapacity\",\"type\":\"double\"},{\"name\":\"waterHeatCapacity\",\"type\":\"double\"},{\"name\":\"liquidHeatCapacity\",\"type\":\"double\"},{\"name\":\"noSlipMixtureHeatCapacity\",\"type\":\"double\"},{\"name\":\"gasThermalConductivity\",\"type\":\"double\"},{\"name\":\"oilThermalConductivity\",\"type\":\"double\"},{\"name\":\"waterThermalConductivity\",\"type\":\"double\"},{\"name\":\"liquidThermalConductivity\",\"type\":\"double\"},{\"name\":\"noSlipMixtureThermalConductivity\",\"type\":\"double\"},{\"name\":\"freeGasMassFlowrate\",\"type\":\"double\"},{\"name\":\"liquidVolumetricFlowrate\",\"type\":\"double\"},{\"name\":\"oilVolumetricFlowrate\",\"type\":\"double\"},{\"name\":\"waterVolumetricFlowrate\",\"type\":\"double\"},{\"name\":\"gasVolumetricFlowrateAtStockTankPAndT\",\"type\":\"double\"},{\"name\":\"stockTankGasVolumetricFlowrateForSinglePhaseGasEquation\",\"type\":\"double\"},{\"name\":\"totalVolumetricFlowrate\",\"type\":\"double\"},{\"name\":\"gasVolumetricFlowrate\",\"type\":\"double\"},{\"name\":\"oilCompressibilityAboveBubblePoint\",\"type\":\"double\"},{\"name\":\"erosionalVelocity\",\"type\":\"double\"},{\"name\":\"heatCapacityRatio\",\"type\":\"double\"},{\"name\":\"sonicVelocity\",\"type\":\"double\"},{\"name\":\"jouleThompsonCoefficient\",\"type\":\"double\"},{\"name\":\"waterFVF\",\"type\":\"double\"},{\"name\":\"liquidFVF\",\"type\":\"double\"},{\"name\":\"oilFVF\",\"type\":\"double\"},{\"name\":\"gasFVF\",\"type\":\"double\"}]}},{\"name\":\"stock_tank\",\"type\":{\"type\":\"record\",\"name\":\"StockTankStreamResults\",\"namespace\":\"Velroren.Production.EngineService\",\"fields\":[{\"name\":\"totalMassFlowrate\",\"type\":\"double\"},{\"name\":\"gasMassFlowrate\",\"type\":\"double\"},{\"name\":\"oilMassFlowrate\",\"type\":\"double\"},{\"name\":\"waterMassFlowrate\",\"type\":\"double\"},{\"name\":\"stmwt\",\"type\":\"double\"},{\"name\":\"stgmwt\",\"type\":\"double\"},{\"name\":\"liquidFlowrate\",\"type\":\"double\"},{\"name\":\"oilFlowrate\",\"type\":\"double\"},{\"name\":\"gasFlowrate\",\"type\":\"double\"},{\"name\":\"waterFlowrate\",\"type\":\"double\"},{\"name\":\"gasLiquidRatio\",\"type\":\"double\"},{\"name\":\"gasOilRatio\",\"type\":\"double\"},{\"name\":\"liquidGasRatio\",\"type\":\"double\"},{\"name\":\"oilGasRatio\",\"type\":\"double\"},{\"name\":\"waterGasRatio\",\"type\":\"double\"},{\"name\":\"gasWaterRatio\",\"type\":\"double\"},{\"name\":\"waterCut\",\"type\":\"double\"},{\"name\":\"waterVolumeFractionInLiquidPhase\",\"type\":\"double\"},{\"name\":\"oilVolumeFractionInLiquidPhase\",\"type\":\"double\"},{\"name\":\"molarVolume\",\"type\":\"double\"},{\"name\":\"gasDensity\",\"type\":\"double\"},{\"name\":\"gasSpecificGravity\",\"type\":\"double\"},{\"name\":\"liquidDensity\",\"type\":\"double\"},{\"name\":\"oilDensity\",\"type\":\"double\"},{\"name\":\"waterDensity\",\"type\":\"double\"},{\"name\":\"liquidSpecificGravity\",\"type\":\"double\"},{\"name\":\"oilSpecificGravity\",\"type\":\"double\"},{\"name\":\"waterSpecificGravity\",\"type\":\"double\"},{\"name\":\"liquidFraction\",\"type\":\"double\"},{\"name\":\"density\",\"type\":\"double\"},{\"name\":\"pressureExtrapolationDistance\",\"type\":\"double\"},{\"name\":\"temperaturExtrapolationDistance\",\"type\":\"double\"},{\"name\":\"gasMassFraction\",\"type\":\"double\"},{\"name\":\"waterInLiquidMassFraction\",\"type\":\"double\"},{\"name\":\"waterInFluidMassFraction\",\"type\":\"double\"},{\"name\":\"oilInLiquidMassFraction\",\"type\":\"double\"},{\"name\":\"oilInFluidMassFraction\",\"type\":\"double\"}]}}]}}}]}");
	}
}
