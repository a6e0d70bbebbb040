namespace Velroren.Production.Engineering.Model.Cloud.Utils.Services.JsonMetaData
{
  /// <summary>
  /// Cloud identity of an uploaded model.
  /// </summary>
  public interface ICloudType
  {
    /// <summary>
    /// Gets the cloud model ID; may differ from user specified ID
    /// </summary>
    string Id { get; }
    /// <summary>
    /// Gets the cloud type.
    /// </summary>
    string CloudType { get; }
    /// <summary>
    /// Gets the cloud endpoint url. For a catalog model this will be null when uploaded by an onprem packager install
    /// </summary>
    string EndPoint { get; }
  }
}
