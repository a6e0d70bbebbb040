/*
 * Names each quantity a constraint can act on, from flow stability and phase rates to pump, choke,
 * gas-ratio, composition, power and FCV position limits.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService
{
	using Avro;
	using Avro.Specific;
	
	public enum ConstraintVariableType
	{
		/// <summary>
		/// Members take implicit values 0 to 26 in listed order, so inserting or reordering one
		/// shifts the numeric value of every later member.
		/// </summary>
		StableFlowConstraint, AlhanatiConstraint, GasLiftRateConstraint, LiquidRateConstraint, 
		OilRateConstraint, TotalGasRateConstraint, ProducedGasRateConstraint, WaterRateConstraint, CasingHeadPressureConstraint, WellheadTemperatureConstraint, 
		DrawdownPressureDropConstraint, BubblePointMarginConstraint, ErosionalVelocityRatioConstraint, VelocityConstraint, ESPSpeedConstraint, 
		ESPPowerConstraint, ESPEfficiencyConstraint, PCPSpeedConstraint, PCPPowerConstraint, PCPEfficiencyConstraint, 
		ChokeBeanConstraint, TotalGORConstraint, CO2Constraint, H2SConstraint, ProducedGORConstraint, 
		TotalPowerConstraint, FcvPositionConstraint
	}
}
#pragma warning restore 1591
