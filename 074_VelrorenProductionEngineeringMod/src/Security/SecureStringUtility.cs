using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Velroren.Production.Engineering.Model.Infrastructure.Security
{
    public static class SecureStringUtility
    {
        /// <summary>The key category under which map service addresses (KML and others) are encrypted.</summary>
        public const string category_kml = "kml";

        /// <summary>
        /// A null value fails at ToCharArray. The result is read-only, so callers cannot append to
        /// it.
        /// </summary>
        public static SecureString ConvertToSecureString(string value)
        {
            SecureString secureString = new SecureString();

            Array.ForEach(value.ToCharArray(), secureString.AppendChar);

            //Now that all the characters are in the secure string, we can make Read Only
            secureString.MakeReadOnly();

            return secureString;
        }

        //This one is sketchy.  We're removing all of the protections on a SecureString and converting it into a regular old String.
        public static string ConvertToUNSecureString(SecureString value)
        {
            // Initialised so the finally block can refer to it even when the allocation throws.
            IntPtr ptrToUnmanagedString = IntPtr.Zero;
            string toReturn;
            try
            {
                ptrToUnmanagedString = Marshal.SecureStringToGlobalAllocUnicode(value);
                toReturn = Marshal.PtrToStringUni(ptrToUnmanagedString);
            }
            finally
            {
                // The unmanaged copy is zeroed before it is freed. The managed string returned
                // below is not cleared.
                Marshal.ZeroFreeGlobalAllocUnicode(ptrToUnmanagedString);
            }
            return toReturn;
        }
    }
}
