/*
 * Supplies file-transfer services; the property creates a new FileTransferService on every read.
 */
namespace Velroren.Production.Engineering.Model.Cloud.Utils
{
    public class CloudFileTransferFactory : ICloudFileTransferFactory
    {
        public IFileTransferService FileTransferService
        {
            get
            {
                return new FileTransferService();
            }
        }
    }
}
