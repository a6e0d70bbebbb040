/*
 * Read-only valve coefficient row for one position: opening area, liquid and gas flow
 * coefficients, and editability flags.
 */
namespace Velroren.Production.Engineering.Catalogs
{
	public interface IFCValveCoefficient
	{
		int CoefficientId { get; }

		int Position { get; }

		double OpeningArea { get; }

		double LiquidFlowCoefficient { get; }

		double GasFlowCoefficient { get; }

		bool UserDefined { get; }

		bool IsCoefficientEditable { get; }
	}
}
