/*
 * Tags a message with the service that produced it. UnknownService is value 0, so an unset value
 * reads as unknown.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService
{
	using Avro;
	using Avro.Specific;
	
	public enum MessageSource
	{
		UnknownService, WellCurveService, NetworkService, ModelQueryService, OptimizerService, 
		NodalAnalysisService, PostProcessService, FieldPlannerService
	}
}
#pragma warning restore 1591
