/*
 * Settable URL strings for a model's endpoints; DownloadService reads ModelFilesUrl to fetch the
 * model archive.
 */
using Newtonsoft.Json;

namespace Velroren.Production.Engineering.Model.Cloud.Model
{
  public interface IModelApi
  {
    string JobsMetaDataUrl { get; set; }
    string JobServiceFilesUrl { get; set; }
    string ModelFilesUrl { get; set; }
    string OnPremFilesUrl { get; set; }
    string SimulationStartUrl { get; set; }
    string OperationalDataUrl { get; set; }
  }
}
