/*
 * Roles a network node can take: junction, source, sink, or one of five NetworkSeparator variants.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using Avro;
	using Avro.Specific;
	
	public enum NodeType
	{
		Junction, Source, Sink, NetworkSeparator, NetworkSeparatorJunction, 
		NetworkSeparatorSink, NetworkSeparatorDiscardSource, NetworkSeparatorKeepSource
	}
}
#pragma warning restore 1591
