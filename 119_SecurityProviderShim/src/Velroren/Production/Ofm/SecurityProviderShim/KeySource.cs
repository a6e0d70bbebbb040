// Written for this build: the first commit uses KeySource but does not hold it. Its original key
// derivation is absent, so keys are derived here from the Guid alone; credentials written by the
// original product cannot be read with them.
using System;
using System.Security;
using System.Security.Cryptography;

namespace Velroren.Production.Ofm.SecurityProviderShim
{
    /// <summary>
    /// Supplies the AES keys of the serialized credentials, each 32 characters long.
    /// </summary>
    internal sealed class KeySource
    {
        public KeySource(Guid id)
        {
            Fact1 = Derive(id, 1);
            Fact2 = Derive(id, 2);
            Fact3 = Derive(id, 3);
        }

        public SecureString Fact1 { get; }

        public SecureString Fact2 { get; }

        public SecureString Fact3 { get; }

        private static SecureString Derive(Guid id, byte fact)
        {
            var seed = id.ToByteArray();
            Array.Resize(ref seed, seed.Length + 1);
            seed[seed.Length - 1] = fact;

            var result = new SecureString();
            using (var sha = SHA256.Create())
            {
                var hash = sha.ComputeHash(seed);
                for (int i = 0; i < 16; i++)
                {
                    var hex = hash[i].ToString("x2");
                    result.AppendChar(hex[0]);
                    result.AppendChar(hex[1]);
                }
            }
            result.MakeReadOnly();
            return result;
        }
    }
}
