/*
 * FlashIfNeeded returns void, so callers get no signal of whether a flash ran.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IFlashFluidOnceService
    {
        void FlashIfNeeded(Velroren.Production.Engineering.Model.StandardDomain.Fluid fluid);
    }
}
