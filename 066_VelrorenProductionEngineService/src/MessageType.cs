/*
 * Message categories ES_INFO, ES_WARNING, ES_ERROR, ES_FATAL and ES_DIAGNOSTIC, numbered 0 to 4.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService
{
	using Avro;
	using Avro.Specific;
	
	public enum MessageType
	{
		ES_INFO, ES_WARNING, ES_ERROR, ES_FATAL, ES_DIAGNOSTIC
	}
}
#pragma warning restore 1591
