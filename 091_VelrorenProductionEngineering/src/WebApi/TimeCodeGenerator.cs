using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Cryptography;

namespace Velroren.Production.Engineering.WebApi
{
    internal static class TimeCodeGenerator
    {
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        // Placeholder identifier for the credential vault.
        private static readonly CredentialVault Vault = new CredentialVault(new Guid("00000000-0000-0000-0000-000000000000"));

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static byte[] SecureStringToByteArray(SecureString ss)
        {
            IntPtr unmanagedString = IntPtr.Zero;
            try
            {
                unmanagedString = System.Runtime.InteropServices.Marshal.SecureStringToGlobalAllocUnicode(ss);
                var bytes = new byte[ss.Length];
                for (int i = 0; i < bytes.Length; i++)
                {
                    // Offset i << 1 steps over UTF-16 characters, keeping only the low byte of
                    // each.
                    bytes[i] = System.Runtime.InteropServices.Marshal.ReadByte(unmanagedString, i << 1);
                }
                return bytes;
            }
            finally
            {
                // Runs on every exit so the unmanaged plaintext copy is wiped even when reading
                // fails.
                System.Runtime.InteropServices.Marshal.ZeroFreeGlobalAllocUnicode(unmanagedString);
            }
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static byte[] ComputeHmac(byte[] data, byte[] key)
        {
            using (var hmac = new HMACSHA256(key))
            {
                return hmac.ComputeHash(data);
            }
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static byte[] ProcessXCode(byte[] xCode)
        {
            SecureString[] keyStrings = {
                Vault.Alpha,
                Vault.Bravo,
                Vault.Charlie,
                Vault.Delta,
                Vault.Echo
            };
            byte[][] keys = keyStrings.Select(s => SecureStringToByteArray(s)).ToArray();
            var hashes = new List<byte[]>();
            foreach (var key in keys)
            {
                hashes.Add(ComputeHmac(xCode, key));
            }
            byte[][] hashArray = hashes.ToArray();
            // The processed code is always the HMAC under the second vault entry, Bravo.
            return hashArray[1];
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static string ComputeYCode(int processId, byte[] processedXCode, int counterOffset)
        {
            var now = DateTime.UtcNow;
            var sec = (long)(now - UnixEpoch).TotalSeconds;
            // Shifting right by 5 divides by 32 to give the window number, e.g. 1,000,000 seconds
            // gives window 31,250; an offset of -1 selects the window before it.
            var thirtyTwoSeconds = (sec >> 5) + counterOffset;
            // The window number fills the high 32 bits, so the process id can go in the low 32
            // bits.
            var shifted = thirtyTwoSeconds << 32;
            var result = shifted | processId;
            // BitConverter uses the machine's byte order, so the side checking the code must build
            // these bytes the same way.
            var hash = ComputeHmac(BitConverter.GetBytes(result), processedXCode);
            return Convert.ToBase64String(hash);
        }
        public static void ComputeBothYCodes(int processId, byte[] processedXCode, out string currentYCode, out string previousYCode)
        {
            // Checking both codes accepts one made just before a 32-second boundary.
            currentYCode = ComputeYCode(processId, processedXCode, 0);
            previousYCode = ComputeYCode(processId, processedXCode, -1);
        }
    }
}
