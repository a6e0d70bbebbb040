/*
 * Encrypts and decrypts SecureString values with AES in CBC mode, using a 256-bit key derived from
 * a password string by Rfc2898DeriveBytes with a fixed salt and vector. The public methods wrap
 * the key and call the generic helpers with AesManaged. Each helper unwraps the value and key to
 * plain strings, derives key bytes through GetKeyBytes and runs a CryptoStream over a
 * MemoryStream. Encrypt yields Base64 ciphertext inside a SecureString, and that is the only form
 * Decrypt accepts.
 */
using System;
using System.IO;
using System.Linq;
using System.Security;
using System.Security.Cryptography;
using System.Text;

namespace Velroren.Production.Engineering.Model.Infrastructure.Security
{
    public static class DefaultCryptoServiceProvider
    {
        private const int _iterations = 2; // smaller faster
        private const int _keySize = 256;
        private const string _salt = "SALT_PLACEHOLDER";
        /// <summary>
        /// Its ASCII bytes are the CBC initialization vector, so its length must equal the cipher's
        /// block size.
        /// </summary>
        private const string _vector = "5959561C5DD24E4C";

        public static SecureString Decrypt(SecureString value, string key)
        {
            return Decrypt<AesManaged>(value, SecureStringUtility.ConvertToSecureString(key));
        }
        public static SecureString Encrypt(SecureString value, string key)
        {
            return Encrypt<AesManaged>(value, SecureStringUtility.ConvertToSecureString(key));
        }

        private static SecureString Decrypt<T>(SecureString value, SecureString password) where T : SymmetricAlgorithm, new()
        {
            var vectorBytes = Encoding.ASCII.GetBytes(_vector);
            var saltBytes = Encoding.ASCII.GetBytes(_salt);
            // This is decoded outside the try block, so text that is not Base64 throws a
            // FormatException rather than returning an empty result.
            var valueBytes = Convert.FromBase64String(SecureStringUtility.ConvertToUNSecureString(value));

            byte[] decrypted;
            int decryptedByteCount;

            using (var cipher = new T())
            {
                cipher.Mode = CipherMode.CBC;

                var keyBytes = GetKeyBytes(SecureStringUtility.ConvertToUNSecureString(password), saltBytes);
                // Any failure below, such as a padding error under a wrong key, returns an empty
                // SecureString instead of throwing.
                try
                {
                    using (ICryptoTransform decryptor = cipher.CreateDecryptor(keyBytes, vectorBytes))
                    {
                        using (MemoryStream to = new MemoryStream(valueBytes))
                        {
                            using (CryptoStream from = new CryptoStream(to, decryptor, CryptoStreamMode.Read))
                            {
                                decrypted = new byte[valueBytes.Length]; //this size is the max the encrypted chunk could be.
                                decryptedByteCount = from.Read(decrypted, 0, decrypted.Length);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    //Couldn't decrypt.  Likely because provided vector and/or key are incorrect.
                    return new SecureString();
                }
                cipher.Clear();
            }
            // Only the first decryptedByteCount bytes hold plaintext; padding made the ciphertext,
            // and so the buffer, longer than the text.
            return SecureStringUtility.ConvertToSecureString(Encoding.UTF8.GetString(decrypted, 0, decryptedByteCount));
        }
        private static SecureString Encrypt<T>(SecureString value, SecureString password) where T : SymmetricAlgorithm, new()
        {
            var vectorBytes = Encoding.ASCII.GetBytes(_vector);
            var saltBytes = Encoding.ASCII.GetBytes(_salt);
            var valueBytes = Encoding.UTF8.GetBytes(SecureStringUtility.ConvertToUNSecureString(value));

            byte[] encrypted;
            using (var cipher = new T())
            {
                cipher.Mode = CipherMode.CBC;

                var keyBytes = GetKeyBytes(SecureStringUtility.ConvertToUNSecureString(password), saltBytes);
                using (ICryptoTransform encryptor = cipher.CreateEncryptor(keyBytes, vectorBytes))
                {
                    using (MemoryStream to = new MemoryStream())
                    {
                        using (CryptoStream from = new CryptoStream(to, encryptor, CryptoStreamMode.Write))
                        {
                            from.Write(valueBytes, 0, valueBytes.Length);
                            // This writes the final padded block, which ToArray would otherwise
                            // miss. With the default PKCS7 padding, a 5-byte value becomes 16
                            // bytes of ciphertext, or 24 Base64 characters.
                            from.FlushFinalBlock();
                            encrypted = to.ToArray();
                        }
                    }
                }
                cipher.Clear();
            }
            return SecureStringUtility.ConvertToSecureString(Convert.ToBase64String(encrypted));
        }
        private static byte[] GetKeyBytes(string key, byte[] saltBytes)
        {
            var keyDerivationFunction = new Rfc2898DeriveBytes(key, saltBytes, _iterations);
            // 256 / 8 = 32 bytes, which is an AES-256 key. The same key string and salt always
            // give the same bytes, which is what lets Decrypt undo Encrypt.
            var keyBytes = keyDerivationFunction.GetBytes(_keySize / 8);
            return keyBytes;
        }
    }
}
