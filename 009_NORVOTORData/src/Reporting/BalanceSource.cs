/*
 * Lists whether balance figures come from the model or from measurements.
 */
namespace NORVOTOR.Data.Reporting
{
	public enum BalanceSource
	{
		Model,

		Measurement
	}
}
