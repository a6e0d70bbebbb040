/*
 * Download returning a string, upload returning a cloud model, and a model update JSON operation,
 * each taking LaunchData.
 */
using Velroren.Production.Engineering.Model.Cloud.Utils.Services.JsonMetaData;

namespace Velroren.Production.Engineering.Model.Cloud.Utils
{
  public interface IFileTransferService
  {
    string Download(LaunchData args);
    CloudModel UploadFiles(LaunchData args);
    void GetModelUpdateJSON(LaunchData args);
  }
}
