/*
 * Supplies the type field of PsCompletionData; each mode carries a short keyword in its
 * Description.
 */
using System.ComponentModel;

namespace PipesimCSLink
{
    public enum FlowControlValveShutInModes
    {
        [Description("SHUT")]
        ShutCompletion = 0,

        [Description("OPEN")]
        Open = 1,

        [Description("EXACT")]
        Exact = 2
    }
}
