/*
 * Holds a UseDefaultHeatTransfer flag and settable override options, plus read-only default and
 * active options. How the active options are chosen is up to implementations.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IHeatTransferOptionsOverridable
	{
		bool UseDefaultHeatTransfer { get; set; }

		HeatTransferOptions OverrideTransferOptions { get; set; }

		HeatTransferOptions DefaultHeatTransferOptions { get; }

		HeatTransferOptions ActiveHeatTransferOptions { get; }
	}
}
