/*
 * Combines the heat transfer and flow correlation override contracts with a name and two read-only
 * validation hints.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IHeatTransferAndFlowCorrelations : IHeatTransferOptionsOverridable, IFlowCorrelationOverridable
	{
		string TypeNameForValidation { get; }

		bool ShouldCheckForTpaValidation { get; }

		string Name { get; set; }
	}
}
