/*
 * Distinguishes two kinds of control entry: Control and Status, values 0 and 1.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService
{
	using Avro;
	using Avro.Specific;
	
	public enum ControlType
	{
		Control, Status
	}
}
#pragma warning restore 1591
