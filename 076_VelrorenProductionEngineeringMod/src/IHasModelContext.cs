/*
 * Exposes the Model that owns the implementer.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IHasModelContext
	{
		Model ParentModel { get; }
	}
}
