/*
 * Names the variable a control adjusts, with NoControl as the last member, value 5.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService
{
	using Avro;
	using Avro.Specific;
	
	public enum ControlVariableType
	{
		ChokeBeanSize, GasLiftRate, ESPSpeed, PCPSpeed, FCVPosition, 
		NoControl
	}
}
#pragma warning restore 1591
