/*
 * Holds one flowing pressure with oil, gas and water rates, linked to its MultiPointIPRModel.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IIPRModelDataPoint
	{
		double BottomHoleFlowingPressure { get; set; }

		MultiPointIPRModel CompletionModel { get; set; }

		double GasFlowRate { get; set; }

		double OilFlowRate { get; set; }

		double WaterFlowRate { get; set; }
	}
}
