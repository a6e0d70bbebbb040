/*
 * Holds run options whose defaults are a hidden console, verbosity 1 and an empty, non-null
 * debug-code array.
 */
namespace Velroren.Production.Core
{
    public class OperationSettings
    {
        public OperationSettings()
        {
            ShowConsole = false;
            Verbosity = 1;
            DebugCodes = new int[0];
        }

        public bool ShowConsole { get; set; }

        public int Verbosity { get; set; }

        public int[] DebugCodes { get; set; }
    }
}
