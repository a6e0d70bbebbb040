using Velroren.Production.Engineering.Model.Cloud.ModelManagement.Download;

namespace Velroren.Production.Engineering.Model.Cloud.Utils
{
  /// <summary>
  /// Download, upload and model update operations driven by launch data; each returns true on
  /// success.
  /// </summary>
  public interface IFileTransfer
  {
    /// <summary>
    /// Downloads files from the Cloud, extracts the ZIP and performs the action defined.
    /// </summary>
    /// 
    /// <param name="args">
    /// Object holding all relevant data required to complete the action.
    /// </param>
    /// 
    /// <returns>
    /// Returns true if the job completed wit
    /// </returns>
    bool Download(LaunchData args);

    /// <summary>
    /// Uploads files to Cloud Cloud and performs the action defined.
    /// </summary>
    /// 
    /// <param name="args">
    /// Object holding all relevant data required to complete the action.
    /// </param>
    /// 
    /// <returns>
    /// Returns true if the job completed wit
    /// </returns>
    bool Upload(LaunchData args);

    /// <summary>
    /// Gets JSON representing the difference between PIPSim and Cloud Cloud
    /// </summary>
    /// 
    /// <param name="args">
    /// Object holding all relevant data required to complete the action.
    /// </param>
    /// 
    /// <returns>
    /// Returns true if the job completed wit
    /// </returns>
    bool GetModelUpdateJSON(LaunchData args);
  }
}
