using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.Linq;

namespace Velroren.Ocean.Core.Configuration
{
	/// <summary>
	/// Provides a low calorie encryption/decryption mechanism using Rijndael with
	/// a fixed password.
	/// </summary>
	internal class Crypto
	{	
		#region static internal SymmetricAlgorithm CreateEncryptionAlgorithm ()
		/// <summary>
		/// Create our (i.e. PluginSecurity) encryption algorithm.
		/// </summary>
		/// <returns></returns>
		static internal SymmetricAlgorithm CreateEncryptionAlgorithm ()
		{
			//The algorithm needs a 256 bit key and a 128 bit initialization 
			//vector.  Use PasswordDeriveBytes to generate the key from a
			//known password.

			// Note: We have a slight problem with the way this class does the cryptography stuff.....
			// if we ever want to change the encryption algorithm for whatever reason we need to make
			// sure that all of the pluginsecurity information that is being read is done by the
			// existing class so that you have a chance to upgrade the class at this node and everything
			// still works.  I don't know what to do about this because the strength of the encryption
			// does rely a little bit on it not being known that you are using this particular
			// encryption algorithm...

			string plainTextPassword = "<plugin-security-password>";

			byte[] passwordSalt = Encoding.ASCII.GetBytes ("<password-salt>");

			//create an encryption algorithm with the password
			PasswordDeriveBytes passwordDeriveBytes = new PasswordDeriveBytes (plainTextPassword, passwordSalt);
			// The key is read before the IV from the same derived stream, so swapping these two
			// calls or changing a size changes both values and earlier ciphertext no longer
			// decrypts. 256/8 gives a 32-byte key and 128/8 a 16-byte IV.
			byte[] key = passwordDeriveBytes.GetBytes (256/8);
			byte[] iv = passwordDeriveBytes.GetBytes (128/8);
			// Rijndael.Create uses a 128-bit block by default, which matches the 16-byte IV set
			// below.
			Rijndael encryptionAlgorithm = Rijndael.Create ();
			encryptionAlgorithm.Key = key;
			encryptionAlgorithm.IV = iv;

			return encryptionAlgorithm;
		}
		#endregion
		
		#region Crypto methods
		
		#region private SymmetricAlgorithm Algorithm
		SymmetricAlgorithm algorithm;
        private SymmetricAlgorithm Algorithm
        {
            get
            {
                // Created on first use and then reused for every Encrypt and Decrypt call on this
                // instance.
                if (algorithm == null)
                    algorithm = CreateEncryptionAlgorithm(); //The algorithm needs a 256 bit key and a 128 bit initialization vector

                return algorithm;
            }
        }
		#endregion

		#region internal string Encrypt (string clearText)
		internal string Encrypt (string clearText)
		{
			// Null and empty both give an empty string, and Decrypt maps an empty string back to
			// empty, so the pair round-trips without producing ciphertext.
			if (string.IsNullOrEmpty (clearText)) {
				return String.Empty;
			}
			// Encoding.Unicode is UTF-16 little-endian, and Decrypt must decode with the same
			// encoding.
			byte[] clearTextArray = System.Text.Encoding.Unicode.GetBytes (clearText);
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(memoryStream, Algorithm.CreateEncryptor(), CryptoStreamMode.Write);
            cryptoStream.Write(clearTextArray, 0, clearTextArray.Length);
            // Closing the CryptoStream writes the final padded block, so memoryStream must be read
            // only after this. ToArray still works on the closed MemoryStream.
            cryptoStream.Close();

            return Convert.ToBase64String(memoryStream.ToArray());
		}
		#endregion

		#region internal string Decrypt (string cipherText)
		internal string Decrypt (string cipherText)
		{
			if (string.IsNullOrEmpty (cipherText))
				return String.Empty;

			// Input that is not valid Base64 throws FormatException. A wrong key or damaged data
			// can throw CryptographicException when the stream is closed.
			byte[] cipherArray = Convert.FromBase64String (cipherText);
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(memoryStream, Algorithm.CreateDecryptor(), CryptoStreamMode.Write);
            cryptoStream.Write(cipherArray, 0, cipherArray.Length);
            cryptoStream.Close();

            byte[] byteArray = memoryStream.ToArray();

			return Encoding.Unicode.GetString (byteArray);
		}
		#endregion

		#endregion
	}
}
