/*
 * Factory contract that creates disposable IMdbExchangeService instances.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure
{
    public interface IMdbExchangeServiceFactory
    {
        IMdbExchangeService Create();
    }
}
