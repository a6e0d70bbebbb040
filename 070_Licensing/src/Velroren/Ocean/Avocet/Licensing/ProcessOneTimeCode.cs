using System;
using System.Security.Cryptography;
using System.Text;

namespace Velroren.Ocean.Avocet.Licensing
{
    /// <summary>
    /// A class to compute time based tokens that change every 32 seconds.
    /// This token changes frequently for security reasons but is sufficiently
    /// long to ensure that a request is not being dropped due to stale token.
    /// </summary>
    public static class ProcessOneTimeCode
    {
        /// <summary>
        /// A method to compute token for the specified processId.
        /// </summary>
        /// <param name="processId">The ID of the process for which to compute the token</param>
        /// <param name="secret">The secret using which the token should be signed</param>
        /// <returns>A hex string representing the computed token for the specified process</returns>
        public static string Compute(int processId, byte[] secret)
        {
            return Compute(processId, secret, 0);
        }

        /// <summary>
        /// A method to compute token for the specified processId. This token is generated for
        /// the previous token generation cycle.
        /// </summary>
        /// <param name="processId">The ID of the process for which to compute the token</param>
        /// <param name="secret">The secret using which the token should be signed</param>
        /// <returns>A hex string representing the computed token for the specified process</returns>
        public static string ComputePrevious(int processId, byte[] secret)
        {
            // Lets a token made just before a 32-second boundary still match just after it.
            return Compute(processId, secret, -1);
        }

        /// <summary>
        /// A method to compute token for the specified processId. Returned token is generated for
        /// previous or next token generation cycle depending on offset.
        /// </summary>
        /// <param name="processId">The ID of the process for which to compute the token</param>
        /// <param name="secret">The secret using which the token should be signed</param>
        /// <param name="counterOffset">A value of -1 returns a token that was valid in the previous token generation
        /// cycle. A value of 0 returns the current token and value of 1 returns the token that
        /// will be valid in the next token generation cycle</param>
        /// <returns>A hex string representing the computed token for the specified process</returns>
        public static string Compute(int processId, byte[] secret, int counterOffset)
        {
            DateTime now = DateTime.UtcNow;
            DateTime unixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            TimeSpan timeSinceEpoch = now - unixEpoch;

            // Seconds are rounded down to a multiple of 32, moved by whole windows, then
            // multiplied by 2^27 so the process ID fills the freed low 27 bits; IDs must stay
            // below 2^27 to keep clear of the time bits. Example: 1000 s, offset -1 gives 992 - 32
            // = 960, and 960 * 2^27 | 1234 = 128849020114. BitConverter writes these 8 bytes in
            // machine byte order, so both sides must share it.
            byte[] hash =
                ComputeHMAC(
                    BitConverter.GetBytes(
                        (((long) timeSinceEpoch.TotalSeconds & ~31) + (counterOffset*32L))
                        * 0x08000000 | processId), secret);

            // HMAC-SHA1 yields 20 bytes, so the token is always 40 uppercase hex characters.
            StringBuilder processOneTimeKey = new StringBuilder();
            for (int index = 0; index < hash.Length; ++index)
                processOneTimeKey.AppendFormat(@"{0:X2}", hash[index]);

            return processOneTimeKey.ToString();
        }
        
        /// <summary>
        /// A utility method to compute the HMAC (keyed hash).
        /// </summary>
        /// <param name="message">The message to be signed as byte array</param>
        /// <param name="secret">The key to use for signing the message</param>
        public static byte [] ComputeHMAC(byte[] message, byte [] secret)
        {
            // Any key length is accepted; a null secret throws ArgumentNullException.
            using (HMACSHA1 hmac = new HMACSHA1(secret))
            {
                byte[] hash = hmac.ComputeHash(message);
                return hash;
            }
        }
    }
}
