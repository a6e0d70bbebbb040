namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
	using Velroren.Production.Engineering.Model.StandardDomain.Extension;
	using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

	/// <summary>
	/// 	Interface for writing the phase ratios and sub code keywords of the server input file
	/// </summary>
	internal interface IPhaseRatiosWriter
	{
		/// <summary>
		/// 	Generates the phase ratios lines for the given item.
		/// </summary>
		/// <param name="item">The model item.</param>
		/// <param name="fluidMode">The fluid mode.</param>
		/// <param name="phaseRatios">The phase ratios.</param>
		string GeneratePhaseRatiosLines(ModelItem item, FluidMode fluidMode, FluidPhaseRatios phaseRatios);

		/// <summary>
		/// 	Gets the keyword for the given equipment, main code and sub code.
		/// </summary>
		/// <param name="equipmentId">The equipment identifier.</param>
		/// <param name="mainCode">The main code.</param>
		/// <param name="subCode">The sub code.</param>
		string GetSubCodeKeyword(int equipmentId, string mainCode, string subCode);
	}
}
