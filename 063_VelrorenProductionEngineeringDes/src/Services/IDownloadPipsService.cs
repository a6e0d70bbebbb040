namespace Velroren.Production.Engineering.Desktop.Services
{
    /// <summary>Downloads a model from the model management service and opens it.</summary>
    public interface IDownloadPipsService
    {
        void Download(string webViewMessage, bool isBase64String);
    }
}
