using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Velroren.Production.Engineering.EngineService.Client.Managed
{
    /// <summary>
    /// Wrapper around an MD5 hash.
    /// </summary>
    public class MD5HashToken
    {
        /// <summary>
        /// Constructor used in FromBase64String.
        /// </summary>
        /// <param name="hashCodeBytes"></param>
        MD5HashToken(byte[] hashCodeBytes)
        {
            // The array is stored as given, not copied, so the caller must not modify it
            // afterwards.
            hashCode = hashCodeBytes;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="str">String to compute MD5 hash of.</param>
        public MD5HashToken(string str)
        {
            using (var md5Hash = MD5.Create())
            {
                // The string is hashed as UTF-8 bytes, so equal strings always give equal tokens.
                // A null string throws.
                hashCode = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(str));
            }
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:MD5Hash"/>.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
        /// <returns>
        /// true if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, false.
        /// </returns>
        public override bool Equals([SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0#")] object obj)
        {
            var otherHash = obj as MD5HashToken;
            if (otherHash == null)
                return false;
            // Tokens are compared byte by byte, so two tokens are equal exactly when their hash
            // bytes match.
            return hashCode.SequenceEqual(otherHash.hashCode);
        }

        /// <summary>
        /// Serves as a hash function for a particular type. <see cref="M:System.Object.GetHashCode"/> is suitable for use in hashing algorithms and data structures like a hash table.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash code comes from the Base64 text, which is consistent with Equals because
            // identical bytes give identical text.
            return Convert.ToBase64String(hashCode).GetHashCode();
        }

        /// <summary>
        /// Returns a base64 string reprensetation of the hash.
        /// </summary>
        /// <returns>A base64 string representation of the hash.</returns>
        public override string ToString()
        {
            return Convert.ToBase64String(hashCode);
        }

        /// <summary>
        /// Returns a MD5Hash object from a base64 string.
        /// </summary>
        /// <param name="base64Representation">A base64 string representation of an MD5 hash.</param>
        /// <returns>A MD5Hash object constructed from a base64 string.</returns>
        public static MD5HashToken FromBase64String(string base64Representation)
        {
            // Invalid Base64 throws FormatException. The decoded length is not checked.
            return new MD5HashToken(Convert.FromBase64String(base64Representation));
        }

        private readonly byte[] hashCode;
    }
}
