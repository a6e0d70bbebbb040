/*
 * Publishes the open desktop model to the web view, either as the project file alone or as a ZIP
 * of a network model with exported connected wells and an ingestion metadata JSON. Both paths end
 * in SendFileToWebView. It opens the file as a stream, adds the current thumbnail when there is
 * one, and takes the parent model id and version from IPipsModelStatusService. It then hands a
 * CreateModelAdditionalData description and the streams to the messenger. The streams are disposed
 * after sending whether or not it succeeds. Errors raised while sending are shown in a dialog and
 * logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reactive.Linq;

using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.CommonInterfaces.Enums;
using Velroren.Production.Engineering.Model.Cloud.Utils.Services;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.System;

using Newtonsoft.Json;

namespace Velroren.Production.Engineering.Model.Cloud.ModelManagement.Publish
{
  public class PublishService
  {
    /// <summary>
    /// Fixed name of the metadata file written into the export folder, so it ends up inside the
    /// published ZIP.
    /// </summary>
    public const string ModelUpdateMetadataJson = "ModelUpdateMetadata.json";
    /// <summary>
    /// Sends the project file under the name in PipProjectName, tagged as ModelInfo.
    /// </summary>
    public void Publish(IWebViewCoreMessenger webViewCoreMessenger, PublishCaseMessage message)
    {
      var fileService = ServiceDirectory.GetService<IProjectFilesService>();
      var filepath = fileService.GetPipsProjectFileForPublish();

      SendFileToWebView(webViewCoreMessenger, message, filepath, message.PipProjectName, MsgType.ModelInfo);
    }

    private static void SendFileToWebView(
      IWebViewCoreMessenger webViewCoreMessenger,
      PublishCaseMessage message,
      string filepath,
      string streamFilename,
      MsgType msgType)
    {
      // The key is the name the web view sees as Filename, not the path on disk.
      var streams = new Dictionary<string, FileStream>
                    {{
                      streamFilename,
                      new FileStream(filepath, FileMode.Open)
                    }};

      // The second delegate disposes every stream in the dictionary, which includes the thumbnail
      // stream added below.
      using (new DisposableToken(() => { }, () => { foreach (var kvp in streams) { kvp.Value.Dispose(); } }, true))
      {
        var thumbnailService = ServiceDirectory.GetService<IPipsModelStatusService>();
        if (thumbnailService != null)
        {
          var thumbnailFilePath = thumbnailService.GetThumbnail();
          if (!string.IsNullOrEmpty(thumbnailFilePath))
          {
            var thumbnailStream = new FileStream(thumbnailFilePath, FileMode.Open);
            // The thumbnail is keyed as the case name plus .png; if that equals the project stream
            // name, Dictionary.Add throws a duplicate key exception.
            streams.Add($"{message.CaseName}.png", thumbnailStream);
          }
        }

        var pipsModelStatusService = ServiceDirectory.GetService<IPipsModelStatusService>();
        var parentModelId = pipsModelStatusService?.ModelId;
        // For a catalog model only the parent id is cleared; the version id is still taken from
        // the service.
        if (pipsModelStatusService != null &&
            pipsModelStatusService.PipsModelType == PipsModelTypeEnum.Catalog)
        {
          // don't set catalog model as a parent id
          parentModelId = null;
        }

        SendSteamsToWebView(streams, message, parentModelId, pipsModelStatusService?.ModelVersionId,
          webViewCoreMessenger, msgType);
      }
    }

    private static void SendSteamsToWebView(Dictionary<string, FileStream> streams, PublishCaseMessage message,
      string parentModelId, string modelVersionId, IWebViewCoreMessenger webViewCoreMessenger, MsgType msgType)
    {
      try
      {
        // Each file entry records its key as the name, its last write time converted to Unix
        // milliseconds, and its length in bytes read from the open stream.
        var msg = new CreateModelAdditionalData
                  {
                    ParentModelId = parentModelId,
                    ModelVersionId = modelVersionId,
                    CaseId = message.CaseId,
                    CaseName = message.CaseName,
                    CaseType = message.CaseType,
                    ProjectId = message.ProjectId,
                    ProjectName = message.ProjectName,
                    PreferredEngine = message.PreferredEngine,
                    UploadRMO = message.UploadRMO,
                    UploadParamStudy = message.UploadParamStudy,
                    UploadSimulation = message.UploadSimulation,
                    Files = streams.Select(kvp =>
                      new FileData
                      {
                        Filename = kvp.Key,
                        LastModified = new DateTimeOffset(File.GetLastWriteTime(kvp.Value.Name)).ToUnixTimeMilliseconds(),
                        Length = kvp.Value.Length
                      })
                      .ToArray()
                  };

        // The messenger receives open streams, which are disposed in finally, so it has to finish
        // reading them before it returns.
        webViewCoreMessenger.SendModelDataToWebView(msg, streams.Values.ToList(), msgType);
      }
      catch (Exception e)
      {
        // Failures are reported, not rethrown, so callers of Publish do not see exceptions from
        // this step.
        ServiceDirectory.GetService<IDialogService>()?.ErrorThreadSafe("Publish failed", e.Message, e);
        NuLogger.Error("Publish failed", e);
      }
      finally
      {
        // The caller's DisposableToken disposes the same streams again; calling Dispose twice on a
        // FileStream is harmless.
        streams.Values.ToList().ForEach(s => s.Dispose());
      }
    }

    /// <summary>
    /// Exports the wells, passing false to Export, and copies the project file into the export
    /// folder. It then writes the metadata JSON beside them and zips and sends the whole folder.
    /// Returns without doing anything when no export service is registered.
    /// </summary>
    public void PublishNetworkModelWithConnectedWells(IWebViewCoreMessenger webViewCoreMessenger, PublishCaseMessage publishMsg)
    {
      var exportService = ServiceDirectory.GetService<IExportModifiedWellsService>();
      if (exportService == null) { return; }

      var exportedWells = exportService.Export(false);
      var folder = exportedWells.ExportFolder;

      if (!Directory.Exists(folder))
      {
        Directory.CreateDirectory(folder);
      }

      // File.Copy without overwrite throws if a file with the project name already exists in the
      // folder.
      CopyActivePipsFileToFolder(folder, publishMsg.PipProjectName);

      var modelIngestionMetadata = CreateModelIngestionMetadata(exportedWells, publishMsg.PipProjectName);
      // Written after the copy so both files are in the folder before it is zipped.
      File.WriteAllText(Path.Combine(folder, ModelUpdateMetadataJson), modelIngestionMetadata);

      SendNetworkAndWellsToWebView(webViewCoreMessenger, publishMsg, exportedWells.ExportFolder);
    }

    private static void SendNetworkAndWellsToWebView(IWebViewCoreMessenger webViewCoreMessenger, PublishCaseMessage publishMsg, string folder)
    {
      // The GUID name keeps each publish's ZIP separate in the temp path and is also the name the
      // web view receives.
      var zipFilename = $"{Guid.NewGuid()}.zip";
      var tempPath = TempRandomFile.GetTempPath();
      var zipFilePath = Path.Combine(tempPath, zipFilename);
      // With includeBaseDirectory false, the folder's contents sit at the ZIP root.
      ZipFile.CreateFromDirectory(folder, zipFilePath, CompressionLevel.Optimal, false);

      SendFileToWebView(webViewCoreMessenger, publishMsg, zipFilePath, zipFilename, MsgType.NetworkWithConnectedWells);

      // With detailed HTTP logging enabled, the ZIP and the export folder stay on disk; otherwise
      // both are deleted, the folder recursively.
      if (!HttpClientLogging.IsDetailedLogEnabled())
      {
        File.Delete(zipFilePath);
        Directory.Delete(folder, true);
      }
    }

    private static void CopyActivePipsFileToFolder(string folder, string pipProjectName)
    {
      var fileService = ServiceDirectory.GetService<IProjectFilesService>();
      var projectFilePath = fileService.GetPipsProjectFileForPublish();

      // With no publishable project file, nothing is copied and publishing goes on without it.
      if (projectFilePath == null)
      {
        return;
      }
      File.Copy(projectFilePath, Path.Combine(folder, pipProjectName));
    }

    /// <summary>
    /// Builds JSON with the network file as the main model and one entry per exported well, holding
    /// its file name, name inside the file and change status. Null values are left out of the
    /// output.
    /// </summary>
    private static string CreateModelIngestionMetadata(IExportedWells exportedWells, string networkModelFilename)
    {
      var mainModelMetadata = new IngestionMainModelMetadata
      {
        Filenames = new[] { networkModelFilename }
      };

      var connectedModelsMetadata = new List<IngestionConnectedModelMetaData>();

      foreach (var exportedWell in exportedWells.ExportWellInfos)
      {
        var metadata = new IngestionConnectedModelMetaData
        {
          Filenames = new[] { exportedWell.FileName },
          NameInsideFile = exportedWell.WellName,
          Status = ConvertStatus(exportedWell.Status)
        };
        connectedModelsMetadata.Add(metadata);
      }

      var metadataWell = new IngestionModelMetadata
      {
        MainModelMetadata = mainModelMetadata,
        ConnectedModelMetaDataArray = connectedModelsMetadata.ToArray()
      };

      var serializeSettings = new JsonSerializerSettings {NullValueHandling = NullValueHandling.Ignore};
      return JsonConvert.SerializeObject(metadataWell, serializeSettings);
    }

    /// <summary>
    /// Maps each known ChangeStatus to the ingestion value of the same name; any other value falls
    /// back to Untouched.
    /// </summary>
    private static IngestionModelChangeStatus ConvertStatus(ChangeStatus status)
    {
      switch (status)
      {
        case ChangeStatus.Deleted:
          return IngestionModelChangeStatus.Deleted;
        case ChangeStatus.Added:
          return IngestionModelChangeStatus.Added;
        case ChangeStatus.Updated:
          return IngestionModelChangeStatus.Updated;
        case ChangeStatus.Untouched:
        default:
          return IngestionModelChangeStatus.Untouched;
      }
    }
  }
}
