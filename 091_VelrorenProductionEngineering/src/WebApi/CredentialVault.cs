// Stand-in for the host's credential vault, which holds the secrets of the X/Y time codes (the
// licensing path of an internal proxy) and is not in the repo. This vault holds fresh random
// secrets, made when it is created and known to nothing else, so no Y code ever matches and that
// licensing path always refuses (the host reports "Failed to match with Y code" and ends with 4).
using System;
using System.Security;
using System.Security.Cryptography;

namespace Velroren.Production.Engineering.WebApi
{
    internal sealed class CredentialVault
    {
        public CredentialVault(Guid id)
        {
            Id = id;
            Alpha = NewSecret();
            Bravo = NewSecret();
            Charlie = NewSecret();
            Delta = NewSecret();
            Echo = NewSecret();
        }

        public Guid Id { get; }

        public SecureString Alpha { get; }

        public SecureString Bravo { get; }

        public SecureString Charlie { get; }

        public SecureString Delta { get; }

        public SecureString Echo { get; }

        private static SecureString NewSecret()
        {
            var bytes = new byte[32];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(bytes);
            }

            var secret = new SecureString();
            foreach (var b in bytes)
            {
                secret.AppendChar((char)b);
            }
            secret.MakeReadOnly();
            return secret;
        }
    }
}
