using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Runtime.Serialization.DataContractAttribute(Name="AdderMultiplierResult", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
	public class AdderMultiplierResult : Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EquipmentResult
	{
		private double inputGasFlowrateField;

		private double inputLiquidFlowrateField;

		private double inputOilFlowrateField;

		private double inputTotalMassFlowrateField;

		private double inputWaterFlowrateField;

		private double outputGasFlowrateField;

		private double outputGasFlowrateAddedField;

		private double outputGasFlowrateFactorField;

		private double outputLiquidFlowrateField;

		private double outputLiquidFlowrateAddedField;

		private double outputLiquidFlowrateFactorField;

		private double outputOilFlowrateField;

		private double outputOilFlowrateAddedField;

		private double outputOilFlowrateFactorField;

		private double outputTotalMassFlowrateField;

		private double outputTotalMassFlowrateAddedField;

		private double outputTotalMassFlowrateFactorField;

		private double outputWaterFlowrateField;

		private double outputWaterFlowrateAddedField;

		private double outputWaterFlowrateFactorField;

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double InputGasFlowrate
		{
			get
			{
				return this.inputGasFlowrateField;
			}
			set
			{
				this.inputGasFlowrateField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double InputLiquidFlowrate
		{
			get
			{
				return this.inputLiquidFlowrateField;
			}
			set
			{
				this.inputLiquidFlowrateField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double InputOilFlowrate
		{
			get
			{
				return this.inputOilFlowrateField;
			}
			set
			{
				this.inputOilFlowrateField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double InputTotalMassFlowrate
		{
			get
			{
				return this.inputTotalMassFlowrateField;
			}
			set
			{
				this.inputTotalMassFlowrateField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double InputWaterFlowrate
		{
			get
			{
				return this.inputWaterFlowrateField;
			}
			set
			{
				this.inputWaterFlowrateField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double OutputGasFlowrate
		{
			get
			{
				return this.outputGasFlowrateField;
			}
			set
			{
				this.outputGasFlowrateField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double OutputGasFlowrateAdded
		{
			get
			{
				return this.outputGasFlowrateAddedField;
			}
			set
			{
				this.outputGasFlowrateAddedField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double OutputGasFlowrateFactor
		{
			get
			{
				return this.outputGasFlowrateFactorField;
			}
			set
			{
				this.outputGasFlowrateFactorField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double OutputLiquidFlowrate
		{
			get
			{
				return this.outputLiquidFlowrateField;
			}
			set
			{
				this.outputLiquidFlowrateField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double OutputLiquidFlowrateAdded
		{
			get
			{
				return this.outputLiquidFlowrateAddedField;
			}
			set
			{
				this.outputLiquidFlowrateAddedField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double OutputLiquidFlowrateFactor
		{
			get
			{
				return this.outputLiquidFlowrateFactorField;
			}
			set
			{
				this.outputLiquidFlowrateFactorField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double OutputOilFlowrate
		{
			get
			{
				return this.outputOilFlowrateField;
			}
			set
			{
				this.outputOilFlowrateField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double OutputOilFlowrateAdded
		{
			get
			{
				return this.outputOilFlowrateAddedField;
			}
			set
			{
				this.outputOilFlowrateAddedField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double OutputOilFlowrateFactor
		{
			get
			{
				return this.outputOilFlowrateFactorField;
			}
			set
			{
				this.outputOilFlowrateFactorField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double OutputTotalMassFlowrate
		{
			get
			{
				return this.outputTotalMassFlowrateField;
			}
			set
			{
				this.outputTotalMassFlowrateField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double OutputTotalMassFlowrateAdded
		{
			get
			{
				return this.outputTotalMassFlowrateAddedField;
			}
			set
			{
				this.outputTotalMassFlowrateAddedField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double OutputTotalMassFlowrateFactor
		{
			get
			{
				return this.outputTotalMassFlowrateFactorField;
			}
			set
			{
				this.outputTotalMassFlowrateFactorField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double OutputWaterFlowrate
		{
			get
			{
				return this.outputWaterFlowrateField;
			}
			set
			{
				this.outputWaterFlowrateField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double OutputWaterFlowrateAdded
		{
			get
			{
				return this.outputWaterFlowrateAddedField;
			}
			set
			{
				this.outputWaterFlowrateAddedField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double OutputWaterFlowrateFactor
		{
			get
			{
				return this.outputWaterFlowrateFactorField;
			}
			set
			{
				this.outputWaterFlowrateFactorField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Runtime.Serialization.DataContractAttribute(Name="MultiPhaseBoosterResult", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
	public class MultiPhaseBoosterResult : Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EquipmentResult
	{
		private double compressorEfficiencyField;

		private double compressorPowerField;

		private double gasVolumeFractionField;

		private double outletPressureField;

		private double powerField;

		private double pressureDifferenceField;

		private double pumpEfficiencyField;

		private double pumpPowerField;

		private string routeField;

		private double speedField;

		private double temperatureDifferenceField;

		private double totalVolumeRateField;

		private string limitedByField;

		private double pressureRatioField;

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double CompressorEfficiency
		{
			get
			{
				return this.compressorEfficiencyField;
			}
			set
			{
				this.compressorEfficiencyField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double CompressorPower
		{
			get
			{
				return this.compressorPowerField;
			}
			set
			{
				this.compressorPowerField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double GasVolumeFraction
		{
			get
			{
				return this.gasVolumeFractionField;
			}
			set
			{
				this.gasVolumeFractionField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double OutletPressure
		{
			get
			{
				return this.outletPressureField;
			}
			set
			{
				this.outletPressureField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double Power
		{
			get
			{
				return this.powerField;
			}
			set
			{
				this.powerField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double PressureDifference
		{
			get
			{
				return this.pressureDifferenceField;
			}
			set
			{
				this.pressureDifferenceField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double PumpEfficiency
		{
			get
			{
				return this.pumpEfficiencyField;
			}
			set
			{
				this.pumpEfficiencyField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double PumpPower
		{
			get
			{
				return this.pumpPowerField;
			}
			set
			{
				this.pumpPowerField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public string Route
		{
			get
			{
				return this.routeField;
			}
			set
			{
				this.routeField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double Speed
		{
			get
			{
				return this.speedField;
			}
			set
			{
				this.speedField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double TemperatureDifference
		{
			get
			{
				return this.temperatureDifferenceField;
			}
			set
			{
				this.temperatureDifferenceField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double TotalVolumeRate
		{
			get
			{
				return this.totalVolumeRateField;
			}
			set
			{
				this.totalVolumeRateField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public string LimitedBy
		{
			get
			{
				return this.limitedByField;
			}
			set
			{
				this.limitedByField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double PressureRatio
		{
			get
			{
				return this.pressureRatioField;
			}
			set
			{
				this.pressureRatioField = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Runtime.Serialization.DataContractAttribute(Name="MelteToMultiPhaseBoosterResult", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
	public class MelteToMultiPhaseBoosterResult : Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EquipmentResult
	{
		private double efficiencyField;

		private double gasVolumeFractionField;

		private double outletPressureField;

		private double powerField;

		private double pressureDifferenceField;

		private double speedField;

		private double temperatureDifferenceField;

		private double totalVolumeRateField;

		private string limitedByField;

		private double pressureRatioField;

		private string pumpNameField;

		private double inletGasFlowrateField;

		private double inletOilFlowrateField;

		private double inletWaterFlowrateField;

		private double inletGasDensityField;

		private double inletOilDensityField;

		private double inletWaterDensityField;

		private double inletLiquidViscosityField;

		private double inletTemperatureField;

		private double inletPressureField;

		private double inletGasHeatCapacityField;

		private double inletLiquidHeatCapacityField;

		private double inletLiquidFractionField;

		private double inletWaterCutField;

		private double inletGasRatioOfSpecificHeatsField;

		private int numberPumpsInParallelField;

		private double recirculationFlowrateField;

		private double tuningFactorField;

		private double speedLimitField;

		private double differentialPressureLimitField;

		private double powerLimitField;

		private int NumberPumpsInParallelValue
		{
			get
			{
				return this.numberPumpsInParallelField;
			}
			set
			{
				this.numberPumpsInParallelField = value;
			}
		}

		private double RecirculationFlowrateValue
		{
			get
			{
				return this.recirculationFlowrateField;
			}
			set
			{
				this.recirculationFlowrateField = value;
			}
		}

		private double TuningFactorValue
		{
			get
			{
				return this.tuningFactorField;
			}
			set
			{
				this.tuningFactorField = value;
			}
		}

		private double SpeedLimitValue
		{
			get
			{
				return this.speedLimitField;
			}
			set
			{
				this.speedLimitField = value;
			}
		}

		private double DifferentialPressureLimitValue
		{
			get
			{
				return this.differentialPressureLimitField;
			}
			set
			{
				this.differentialPressureLimitField = value;
			}
		}

		private double PowerLimitValue
		{
			get
			{
				return this.powerLimitField;
			}
			set
			{
				this.powerLimitField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double Efficiency
		{
			get
			{
				return this.efficiencyField;
			}
			set
			{
				this.efficiencyField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double GasVolumeFraction
		{
			get
			{
				return this.gasVolumeFractionField;
			}
			set
			{
				this.gasVolumeFractionField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double OutletPressure
		{
			get
			{
				return this.outletPressureField;
			}
			set
			{
				this.outletPressureField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double Power
		{
			get
			{
				return this.powerField;
			}
			set
			{
				this.powerField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double PressureDifference
		{
			get
			{
				return this.pressureDifferenceField;
			}
			set
			{
				this.pressureDifferenceField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double Speed
		{
			get
			{
				return this.speedField;
			}
			set
			{
				this.speedField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double TemperatureDifference
		{
			get
			{
				return this.temperatureDifferenceField;
			}
			set
			{
				this.temperatureDifferenceField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double TotalVolumeRate
		{
			get
			{
				return this.totalVolumeRateField;
			}
			set
			{
				this.totalVolumeRateField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public string LimitedBy
		{
			get
			{
				return this.limitedByField;
			}
			set
			{
				this.limitedByField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double PressureRatio
		{
			get
			{
				return this.pressureRatioField;
			}
			set
			{
				this.pressureRatioField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public string PumpName
		{
			get
			{
				return this.pumpNameField;
			}
			set
			{
				this.pumpNameField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double InletGasFlowrate
		{
			get
			{
				return this.inletGasFlowrateField;
			}
			set
			{
				this.inletGasFlowrateField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double InletOilFlowrate
		{
			get
			{
				return this.inletOilFlowrateField;
			}
			set
			{
				this.inletOilFlowrateField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double InletWaterFlowrate
		{
			get
			{
				return this.inletWaterFlowrateField;
			}
			set
			{
				this.inletWaterFlowrateField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double InletGasDensity
		{
			get
			{
				return this.inletGasDensityField;
			}
			set
			{
				this.inletGasDensityField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double InletLiquidViscosity
		{
			get
			{
				return this.inletLiquidViscosityField;
			}
			set
			{
				this.inletLiquidViscosityField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double InletOilDensity
		{
			get
			{
				return this.inletOilDensityField;
			}
			set
			{
				this.inletOilDensityField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double InletWaterDensity
		{
			get
			{
				return this.inletWaterDensityField;
			}
			set
			{
				this.inletWaterDensityField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double InletTemperature
		{
			get
			{
				return this.inletTemperatureField;
			}
			set
			{
				this.inletTemperatureField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double InletPressure
		{
			get
			{
				return this.inletPressureField;
			}
			set
			{
				this.inletPressureField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double InletGasHeatCapacity
		{
			get
			{
				return this.inletGasHeatCapacityField;
			}
			set
			{
				this.inletGasHeatCapacityField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double InletLiquidHeatCapacity
		{
			get
			{
				return this.inletLiquidHeatCapacityField;
			}
			set
			{
				this.inletLiquidHeatCapacityField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double InletLiquidFraction
		{
			get
			{
				return this.inletLiquidFractionField;
			}
			set
			{
				this.inletLiquidFractionField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double InletWaterCut
		{
			get
			{
				return this.inletWaterCutField;
			}
			set
			{
				this.inletWaterCutField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double InletGasRatioOfSpecificHeats
		{
			get
			{
				return this.inletGasRatioOfSpecificHeatsField;
			}
			set
			{
				this.inletGasRatioOfSpecificHeatsField = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double SpeedLimit
		{
			get
			{
				return this.SpeedLimitValue;
			}
			set
			{
				this.SpeedLimitValue = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public int NumberPumpsInParallel
		{
			get
			{
				return this.NumberPumpsInParallelValue;
			}
			set
			{
				this.NumberPumpsInParallelValue = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double RecirculationFlowrate
		{
			get
			{
				return this.RecirculationFlowrateValue;
			}
			set
			{
				this.RecirculationFlowrateValue = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double TuningFactor
		{
			get
			{
				return this.TuningFactorValue;
			}
			set
			{
				this.TuningFactorValue = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double DifferentialPressureLimit
		{
			get
			{
				return this.DifferentialPressureLimitValue;
			}
			set
			{
				this.DifferentialPressureLimitValue = value;
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double PowerLimit
		{
			get
			{
				return this.PowerLimitValue;
			}
			set
			{
				this.PowerLimitValue = value;
			}
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.Runtime.Serialization.DataContractAttribute(Name="SpotReportResult", Namespace="http://schemas.datacontract.org/2004/07/Velroren.Production.Simulation")]
	public class SpotReportResult : Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.EquipmentResult
	{
		private string gfaField;

		[System.Runtime.Serialization.DataMemberAttribute()]
		public string Gfa
		{
			get
			{
				return this.gfaField;
			}
			set
			{
				this.gfaField = value;
			}
		}
	}
}
