/*
 * The validator returns a bool and passes the error text out separately. The factory builds one
 * validator from a settings object and a web client factory.
 */
using Velroren.Production.Engineering.Model.Infrastructure.WebClient;

namespace Velroren.Production.Engineering.GISNetwork.MapService
{
    public interface IMapServiceValidator
    {
        bool IsValid( out string error );
    }

    public interface IMapServiceValidatorFactory
    {
        IMapServiceValidator Create( IMapServiceSettings serviceSettings, IWebClientFactory webClientFactory );
    }
}
