/*
 * Produces skin values from a completion model and a set of perforation skin overrides.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	// providing valid ISkinValues ...
	public interface ISkinValuesProvider
	{
		ISkinValues GetSkinValues( CompletionModel compModel, IPerforationSkinOverrides overrides );
	}
}
