namespace Velroren.Production.Engineering.Model.Cloud.Utils
{
  /// <summary>
  /// Gets a staging folder for an upload.
  /// </summary>
  public interface IStaging
  {
    /// <summary>
    /// Requests Cloud to get a staging folder for processing
    /// </summary>
    /// 
    /// <returns>
    /// Returns model upload url
    /// </returns>
    string CreateStagingFolder();
  }
}
