/*
 * Open-model request: endpoint URLs, the data partition id sent with downloads, and model details.
 */
using Newtonsoft.Json;

namespace Velroren.Production.Engineering.Model.Cloud.Model
{
  public interface IOpenModelMessage
  {
    IModelApi Api { get; set; }

    string DataPartition { get; set; }

    IModelMessage Model { get; set; }
  }
}
