/*
 * Holds two settable efficiency values for a generic booster.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IGenericBoosterParameterBag
	{
		double BoosterEfficiency { get; set; }

		double Efficiency { get; set; }
	}
}
