/*
 * Contract for handing back context data as a byte array.
 */
namespace Velroren.Production.Engineering.UI.Infrastructure
{
    using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;

    public interface IContextRestorer
    {
        byte[] GetContextStream();
    }
}
