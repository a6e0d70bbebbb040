/*
 * Exposes one parameterless Reset operation for opened views.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IResetOpenedViews
    {
        void Reset();
    }
}
