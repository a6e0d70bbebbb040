/*
 * Wraps the Win32 GetTempFileName call so a caller gets a temporary file path, as a string, inside
 * a given directory.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class NativeMethods
    {
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        static extern uint GetTempFileName(
            [MarshalAs(UnmanagedType.LPTStr)] string lpPathName,
            [MarshalAs(UnmanagedType.LPTStr)] string lpPrefixString,
            uint uUnique,
            [MarshalAs(UnmanagedType.LPTStr)] StringBuilder lpTempFileName);

        public static string GetTempFileName(string path)
        {
            // The buffer holds 260 characters, the Windows MAX_PATH length that the call writes
            // the full name into.
            var fileName = new StringBuilder(260);
            // A unique value of 0 makes Windows pick the number and create the empty file itself;
            // the file name starts with "~".
            GetTempFileName(path, "~", 0, fileName);
            return fileName.ToString();
        }
    }
}
