/*
 * Lets a caller ask the web server to shut down.
 */
namespace Velroren.Production.Engineering.WebApi.WebServer
{
    public interface IServerLifetime
    {
        void RequestShutdown();
    }
}
