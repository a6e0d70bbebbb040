namespace Velroren.Production.Engineering.Model.Infrastructure.WebClient
{
    /// <summary>
    /// Factory to get access to web client implementations.
    /// </summary>
    public interface IWebClientFactory
    {
        /// <summary>
        /// Creates instance of Web Client.
        /// </summary>
        /// <returns></returns>
        IWebClient Create();
    }
}
