/*
 * Kinds of equipment a model item can be. Null is value 0 and therefore the default.
 */
#pragma warning disable 1591

namespace Velroren.Production.EngineService.Simulation
{
	using Avro;
	using Avro.Specific;
	
	public enum ModelEquipmentType
	{
		/// <summary>
		/// Member values run 0 to 31 in listed order; for example, Choke is 15 and MPump is 31.
		/// </summary>
		Null, PipeSector, Fmd, PCompletion, InjFluid, 
		InjPort, MPBooster, Equipment, Separator, FramoPump, 
		SpotReport, Branch, Marker, PipeSection, RateChanger, 
		Choke, BlockValve, CheckValve, PressReg, FlowReg, 
		ShoeInPipe, MCompressor, RCompressor, PCP, Tubing, 
		Flowline, Riser, DCompletion, Heater, CvFmd, 
		RodPump, MPump
	}
}
#pragma warning restore 1591
