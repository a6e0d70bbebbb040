/*
 * Kind of value a result holds: Integer, Real, String or RealVector. Within this namespace, the
 * name ValueType refers to this enum, hiding System.ValueType.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using System;
	using Avro;
	using Avro.Specific;
	
	public enum ValueType
	{
		Integer, Real, String, RealVector
	}
}
#pragma warning restore 1591
