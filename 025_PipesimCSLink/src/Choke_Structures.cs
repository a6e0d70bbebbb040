using System.Runtime.InteropServices;

namespace PipesimCSLink
{
    // Mirrors of the engine's choke records. The engine's own layouts are not in this repository: the
    // fields are the ones the code reads or writes, with the names, types and order it uses; the
    // lengths of text and array fields are assumed, and fields nothing here uses are left out. A class
    // with a constructor is filled by the engine's initializer when it is created. Check each mirror
    // against the engine's record before it is handed to the engine.

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public class choke_type
    {
        public choke_type()
        {
            PsLink.initialize_choke_type(this, out var rcode);
            PsUtilities.ThrowIfRcodeNonZero(rcode);
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public class choke_results_type
    {
        public choke_results_type()
        {
            PsLink.initialize_choke_results_type(this, out var rcode);
            PsUtilities.ThrowIfRcodeNonZero(rcode);
        }
    }
}
