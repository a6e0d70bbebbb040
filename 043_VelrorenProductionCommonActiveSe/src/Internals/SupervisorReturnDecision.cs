using System;

namespace Velroren.Production.Common.ActiveServices.Internals
{
    /// <summary>
    ///     The decision set for this interface of handling a failure (of others) after the decision
    ///     first has been made by the strategy.
    /// </summary>
    [Flags]
    internal enum SupervisorReturnDecision : byte
    {
        /// <summary>
        ///     Decide not to handle the failure in this interface.
        /// </summary>
        None = 0,

        /// <summary>
        ///     Throws the exception in a later processing cycle.
        /// </summary>
        Throw = 1,

        /// <summary>
        ///     Cancels any factory builds that might be ongoing (cf. method documentation).
        /// </summary>
        Cancel = 2,

        /// <summary>
        ///     Asks for a retry of the action. In most cases this will repeat a factory call.
        /// </summary>
        Retry = 4,

        /// <summary>
        ///     Ignores the exception. The ActiveObjectHost implementation will only do this
        ///     for recoverable errors. (Note that an 'Silence' or 'Cancel' decision is often taken in an earlier
        ///     activeObject and silences derived exceptions in later activeObjects).
        /// </summary>
        Silence = 8,

        /// <summary>
        ///     Combination of all other values.
        /// </summary>
        All = Throw | Cancel | Retry | Silence
    }
}
