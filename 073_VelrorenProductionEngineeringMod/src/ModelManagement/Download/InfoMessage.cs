/*
 * Generic message whose payload serializes to JSON as "info"; DownloadService sends string
 * instances to report download progress.
 */
using Newtonsoft.Json;

namespace Velroren.Production.Engineering.Model.Cloud.ModelManagement.Download
{
  public interface IInfoMessage<T>
  {
    T Info { get; set; }
  }

  public class InfoMessage<T> : IInfoMessage<T>
  {
    [JsonProperty(PropertyName = "info")]
    public T Info { get; set; }
  }
}
