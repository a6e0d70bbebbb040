using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Cloud.Utils
{
  /// <summary>
  /// File helpers for finding, sizing and deleting model files.
  /// </summary>
  public interface IFileUtil
  {
    /// <summary>
    /// Determines if a file exists.
    /// </summary>
    /// 
    /// <remarks>
    /// A thin wrapper around System.IO.File.Exists.
    /// </remarks>
    /// 
    /// <param name="file">
    /// The fully qualified filename
    /// </param>
    /// 
    /// <returns>
    /// True if the file does eist, False if it doesn't.
    /// </returns>
    bool FileExists(string file);

    /// <summary>
    /// Returns the files size in megabytes (1024kbytes)
    /// </summary>
    /// 
    /// <param name="file">
    /// The fully qualified filename
    /// </param>
    /// 
    /// <returns>
    /// The file size in megabytes as a float.
    /// </returns>
    float GetFileSizeInMB(string file);

    /// <summary>
    /// Determines if a file is a PIPSim .pips file.
    /// </summary>
    /// 
    /// <param name="file">
    /// The fully qualified filename
    /// </param>
    /// 
    /// <returns>
    /// True if the file extension is ".pips"; False otherwise.
    /// </returns>
    bool IsModelFile(string file);

    /// <summary>
    /// Finds the first .pips file in the given folder
    /// </summary>
    /// 
    /// <param name="folder">
    /// The fully qualified filename
    /// </param>
    /// 
    /// <returns>
    /// The first file + path with the extension ".pips".
    /// </returns>
    string FindModelFile(string folder);

    /// <summary>
    /// Finds the first .pips file in the given file names
    /// </summary>
    /// 
    /// <param name="files">
    /// List of fully qualified filename
    /// </param>
    /// 
    /// <returns>
    /// The first file + path with the extension ".pips".
    /// </returns>
    string FindModelFile(IEnumerable<string> files);

    /// <summary>
    /// Deletes a given file
    /// </summary>
    /// <param name="file">The fully qualified filename</param>
    void DeleteFile(string file);

    /// <summary>
    /// Deletes a given folder
    /// </summary>
    /// <param name="stagingFolder">The fully qualified path</param>
    void DeleteFolder(string stagingFolder);
  }
}
