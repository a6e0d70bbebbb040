/*
 * Taskbar progress states as distinct bit flags that can be combined.
 */
using System;

namespace PipesimBundleUI.Taskbar
{
    [Flags]
    public enum TaskbarProgressBarStates
    {
        None = 0,
        Indeterminate = 0x1,
        Normal = 0x2,
        Error = 0x4,
        Paused = 0x8
    }
}
