using System;

namespace Velroren.Production.Common.ActiveServices.Internals
{
    /// <summary>
    ///     What does the supervisor tell the activeObject to do?
    /// </summary>
    [Flags]
    internal enum SupervisorStateDecision : byte
    {
        /// <summary>
        /// The values start at bit 4, so they do not overlap the low-bit SupervisorReturnDecision
        /// flags when both are combined in one byte.
        /// </summary>
        None = 0,

        /// <summary>
        ///     The error will be ignored.
        /// </summary>
        Resume = 1 << 4,

        /// <summary>
        ///     Restart the activeObject and possibly its children (as controlled
        ///     by the supervision strategy.
        /// </summary>
        Restart = 1 << 5,

        /// <summary>
        ///     Stop the activeObject
        /// </summary>
        Stop = 1 << 6,

        /// <summary>
        /// Equals 0x50. It is used where a restart must not be offered.
        /// </summary>
        AllExceptRestart = Resume | Stop,

        All = Resume | Restart | Stop
    }
}
