/*
 * Downloads a model archive from the cloud into a fresh temporary folder and returns the single
 * ZIP file found there. The static DownloadModel entry registers default HTTP client and message
 * services in the service directory when they are absent. It then builds an instance and runs
 * DownloadModelAsync, which hands the URL list to DownloadAndExtractAsync to fetch each item in
 * parallel into the working folder, then checks that exactly one ZIP is present. TemporaryFolder
 * resolves and recreates that folder once per instance. Download sends each GET request with data
 * partition, bearer and API key headers and streams the body to disk.
 */
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Cloud.Model;
using Velroren.Production.Engineering.Model.Cloud.Utils;
using Velroren.Production.Engineering.Model.Cloud.Utils.Services;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.Model.Cloud.ModelManagement.Download
{
  public class DownloadService : BaseCloudService
  {
    /// <summary>
    /// Cached working folder path, set on the first TemporaryFolder access and reused while that
    /// directory still exists.
    /// </summary>
    private string _temporaryFolder;

    /// <summary>
    /// Private, so instances come only from DownloadModel, which registers the HTTP services first.
    /// </summary>
    private DownloadService(LaunchData launchData) : base(launchData)
    {
    }

    /// <summary>
    /// Initiates a model download.
    /// </summary>
    /// <returns>Returns the path of the model ZIP file inside the temporary model folder</returns>
    public static Task<string> DownloadModel(IOpenModelMessage openModelMessage, string accessToken, Action<IInfoMessage<string>> sendProgress)
    {
      // Each call builds a fresh LaunchData for the base class; the requests below take their
      // bearer token from the accessToken argument instead.
      var args = new LaunchData(new TokenCache(new CloudTokenService()));

      // Registered only when missing, so a service already in the directory is kept.
      if (ServiceDirectory.GetService<IHttpClientService>() == null)
      {
        // add http client
        ServiceDirectory.AddService(typeof(IHttpClientService), new HttpClientService());
      }

      if (ServiceDirectory.GetService<IHttpMessageService>() == null)
      {
        // add http message
        ServiceDirectory.AddService(typeof(IHttpMessageService), new HttpMessageService());
      }

      var service = new DownloadService(args);

      // Returned without awaiting; the argument checks inside the async method fault the task, so
      // those exceptions surface when the caller awaits it.
      return service.DownloadModelAsync(openModelMessage, accessToken, sendProgress);
    }

    private async Task<string> DownloadModelAsync(IOpenModelMessage openModelMessage, string accessToken, Action<IInfoMessage<string>> sendProgress)
    {
      if (openModelMessage == null)
      {
        throw new ArgumentNullException(nameof(openModelMessage));
      }

      if (string.IsNullOrEmpty(accessToken))
      {
        throw new ArgumentNullException(nameof(accessToken));
      }

      // The list holds one item; a null Api passes a null URL through to the request.
      var downloadItems = new List<DownloadItem>
      {
        // At this stage, project zip file is the only factor that's mandatory for us to proceed with model.zip download.
        new DownloadItem(openModelMessage.Api?.ModelFilesUrl),
      };

      string modelZipFolder = await DownloadAndExtractAsync(openModelMessage, downloadItems, accessToken, sendProgress);

      // Only the folder's top level is searched. With one download item, exactly one ZIP is
      // expected; zero or more than one throws below.
      List<string> zipFiles = Directory.EnumerateFiles(modelZipFolder, "*.zip").ToList();

      if (zipFiles.Count == 0)
      {
        throw new FileNotFoundException("Model \"" + openModelMessage.Model?.Id + "\" contains no ZIP file inside archive.");
      }

      // Two ZIPs, for example, give Count 2 and throw instead of picking one.
      if (zipFiles.Count > 1)
      {
        throw new ArgumentException("Error! Model \"" + openModelMessage.Model?.Id + "\" contains more than 1 ZIP files inside archive!");
      }

      // EnumerateFiles yields paths joined with the folder argument, so this is the full path of
      // the ZIP.
      return zipFiles.ElementAt(0);
    }

    private async Task Download(string sourceUrl, string destinationFilePath, string dataPartitionId, string token)
    {
      // Each download gets its own client from GetHttpClient, disposed once the body has been
      // written.
      using (HttpClient httpClient = GetHttpClient())
      {
        HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, sourceUrl);
        AddCommonRequestHeaders(httpRequestMessage.Headers, dataPartitionId, token);
        using (HttpResponseMessage response = await httpClient.SendAsync(httpRequestMessage).ConfigureAwait(false))
        {
          // The failure is logged with method, URI, status and reason first.
          // EnsureSuccessStatusCode then throws HttpRequestException, which faults this download
          // and the Task.WhenAll awaiting it.
          if (!response.IsSuccessStatusCode)
          {
            NuLogger.Error($"Failed response when calling {sourceUrl}.{Environment.NewLine}" +
              $"Request message:{Environment.NewLine}{response.RequestMessage?.Method} {response.RequestMessage?.RequestUri}{Environment.NewLine}Status code:{response.StatusCode}{Environment.NewLine}" +
              $"Reason:{Environment.NewLine}{response.ReasonPhrase}.");

            response.EnsureSuccessStatusCode();
          }

          // FileMode.Create overwrites an existing file; the caller's random file name keeps
          // parallel downloads on separate files.
          using (var fs = new FileStream(destinationFilePath, FileMode.Create))
          {
            await response.Content
              .ReadAsStreamAsync()
              .Result
              .CopyToAsync(
                fs);
          }
        }
      }
    }

    /// <summary>
    /// Resolves the per-instance working folder. It reuses the cached path while that directory
    /// exists. Otherwise it gets a temporary folder from IDirectoryService, appends the configured
    /// model management subfolder, passes any existing copy to DeleteDirectory with 3 as the second
    /// argument, and creates the folder.
    /// </summary>
    private string TemporaryFolder
    {
      get
      {
        // A cached path whose directory has since been removed falls through and is rebuilt.
        if (!string.IsNullOrEmpty(_temporaryFolder) && Directory.Exists(_temporaryFolder))
        {
          return _temporaryFolder;
        }

        var directoryService = ServiceDirectory.GetService<IDirectoryService>();
        if (directoryService == null)
          throw new ArgumentNullException("directoryService is null");

        _temporaryFolder = directoryService.GetOrCreateTemporaryFolder(null);
        if (string.IsNullOrEmpty(_temporaryFolder))
          throw new ArgumentNullException("_temporaryFolder is null");

        // The cache is overwritten with the subfolder path, so the existence check above tests
        // this final folder.
        _temporaryFolder = Path.Combine(_temporaryFolder, ServiceDirectory.GetService<IModelManagementConfigurationService>().ModelManagementFolder);
        if (Directory.Exists(_temporaryFolder))
        {
          directoryService.DeleteDirectory(_temporaryFolder, 3);
        }

        Directory.CreateDirectory(_temporaryFolder);
        return _temporaryFolder;
      }
    }

    private async Task<string> DownloadAndExtractAsync(IOpenModelMessage openModelMessage, List<DownloadItem> downloadItems, string accessToken,
      Action<IInfoMessage<string>> sendProgress)
    {
      if (openModelMessage == null)
      {
        throw new ArgumentNullException(nameof(openModelMessage));
      }

      if (downloadItems == null || downloadItems.Count == 0)
      {
        throw new ArgumentNullException(nameof(downloadItems));
      }

      if (string.IsNullOrEmpty(accessToken))
      {
        throw new ArgumentNullException(nameof(accessToken));
      }

      // create a folder for the model inside the Temp folder
      var projectZipFolder = TemporaryFolder;

      // Select is lazy: Task.Run is called for each item when Task.WhenAll enumerates the
      // sequence.
      var downloadTasks = downloadItems.Select(downloadItem => Task.Run(async () =>
      {
        // Each item gets a random .zip name, so parallel downloads write separate files.
        var projectTempFilePath = Path.Combine(TemporaryFolder, Path.GetRandomFileName() + ".zip");

        // Progress is reported once before and once after each item, from thread-pool threads, so
        // sendProgress runs off the caller's thread.
        sendProgress?.Invoke(new InfoMessage<string> {Info = "Starting to download model"});
        await Download(downloadItem.SourceUrl, projectTempFilePath, openModelMessage.DataPartition, accessToken).ConfigureAwait(false);
        sendProgress?.Invoke(new InfoMessage<string> {Info = "Download complete"});
      }));

      // If any download fails, this await rethrows and the folder path is not returned.
      await Task.WhenAll(downloadTasks).ConfigureAwait(false);

      return projectZipFolder;
    }

    /// <summary>
    /// Accept, data partition and bearer headers are always added; the API key header is added only
    /// when an IAuthTokenConfigService is registered.
    /// </summary>
    private static void AddCommonRequestHeaders(HttpRequestHeaders headers, string dpId, string token)
    {
      HttpClientUtility.AddDefaultAccept(headers);
      HttpClientUtility.AddDataPartitionId(headers, dpId);
      HttpClientUtility.AddBearer(headers, token);
      var configService = ServiceDirectory.GetService<IAuthTokenConfigService>();
      if (configService != null)
      {
        HttpClientUtility.AddXApiKey(headers, configService.ClientId);
      }
    }

    /// <summary>
    /// Holds one source URL per file to fetch.
    /// </summary>
    private struct DownloadItem
    {
      public DownloadItem(string sourceUrl)
      {
        SourceUrl = sourceUrl;
      }

      public string SourceUrl { get; }
    }
  }
}
