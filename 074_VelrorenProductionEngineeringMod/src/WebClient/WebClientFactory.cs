/*
 * Create builds a new WebClientWrapper on each call, with credentials already set.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.WebClient
{
    public class WebClientFactory : IWebClientFactory
    {
        public IWebClient Create()
        {
            return new WebClientWrapper();
        }
    }
}
