/*
 * Reads a trailing numeric major.minor pair from a dotted identifier such as a COM ProgID,
 * returning it as two ints or as a "major.minor" string.
 */
using System;

namespace NORVOTOR.Utilities
{
    //--------------------------------------------------------------------------
    public static class ComFunctions
    {
        //----------------------------------------------------------------------
        public static bool ParseVersionFromProgID(string progId, out int major, out int minor)
        {
            // -1 marks a part that was not found.
            major = -1;
            minor = -1;
            // A null progId throws inside the try block and is caught, so the method returns
            // false.
            try
            {
                int lastDot = progId.LastIndexOf('.');
                // The last segment must be non-empty and a valid int. For "App.Doc.3.1", lastDot
                // is 9 and minor is 1; then nextDot is 7, the substring is "3", and major is 3.
                if (lastDot > 0 && lastDot < progId.Length - 1 && 
                    int.TryParse(progId.Substring(lastDot + 1), out int m))
                {
                    minor = m;
                    // The search starts just before lastDot, so it finds the dot that opens the
                    // previous segment.
                    int nextDot = progId.LastIndexOf('.', lastDot - 1);
                    // For "App.Doc.1", minor is 1 but the segment "Doc" fails to parse, so major
                    // stays -1.
                    if (nextDot > 0 && nextDot < lastDot - 1 && 
                        int.TryParse(progId.Substring(nextDot + 1, lastDot - nextDot - 1), out int M))
                    {
                        major = M;
                    }
                }
            }
            catch
            {
            }
            // Both parts are required, so a single trailing number gives false even though minor
            // was set.
            return (-1 != major && -1 != minor);
        }
        //----------------------------------------------------------------------
        public static bool ParseVersionFromProgID(string progId, out string versionString)
        {
            versionString = string.Empty;
            try
            {
                if (ParseVersionFromProgID(progId, out int major, out int minor))
                {
                    // Produces text such as "3.1" for major 3 and minor 1.
                    versionString = $"{major}.{minor}";
                }
            }
            catch
            {
            }
            return !string.IsNullOrEmpty(versionString);
        }
    }
}
