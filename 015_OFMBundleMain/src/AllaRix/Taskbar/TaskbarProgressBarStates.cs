/*
 * Bit-flag taskbar progress states; None is zero, the others combine.
 */
using System;

namespace AllaRix.Taskbar
{
    [Flags]
    public enum TaskbarProgressBarStates
    {
        None = 0,
        Indeterminate = 1,
        Normal = 2,
        Error = 4,
        Paused = 8
    }
}
