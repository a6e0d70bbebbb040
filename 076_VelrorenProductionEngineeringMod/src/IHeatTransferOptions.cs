/*
 * Declares burial method, film coefficient method, U-value multiplier, hydrate subcool and active
 * flags.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IHeatTransferOptions
	{
		PipeBurialMethod BurialMethod { get; set; }

		bool EnableHydrateSubcoolCalc { get; set; }

		FilmCoeffMethod FilmMethod { get; set; }

		bool IsActive { get; set; }

		double UValueMultiplier { get; set; }
	}
}
