/*
 * Declares a VFP folder path, whether it can be created, an error message, and a method that
 * copies a file.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
  public interface IVfpFolderService {
    bool CanCreateVfpFolder { get; }
    string VfpFolder { get; }
    string ErrorMessage { get; }

    void CopyFile(string vfpFilePath, string errorContextName, bool changeExtension);
  }
}
