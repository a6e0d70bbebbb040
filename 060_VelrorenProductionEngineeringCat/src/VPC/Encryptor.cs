using System;
using System.Text;

namespace Velroren.Production.Engineering.Catalogs.VPC
{
    /// <summary>
    /// Stand-in for the encryption of a VPC database row before it is kept with its valve
    /// (VpcValve.EncryptedRawData): the cipher and key the engine reads it with are not in the
    /// repository, so the row is only encoded (UTF-8, Base64), not encrypted.
    /// </summary>
    class Encryptor
    {
        public string EncryptAndEncode(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }
    }
}
