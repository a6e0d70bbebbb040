/*
 * Exposes the file transfer service used for cloud downloads and uploads.
 */
namespace Velroren.Production.Engineering.Model.Cloud.Utils
{
  public interface ICloudFileTransferFactory
  {
    IFileTransferService FileTransferService { get; }
  }
}
