/*
 * Awaiter contracts that C# await needs: IsCompleted, GetResult, and completion callbacks from
 * ICriticalNotifyCompletion.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Velroren.Production.Common.ActiveServices.Internals
{
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IPseudoAwaiter : ICriticalNotifyCompletion
    {
        bool IsCompleted { get; }
        /// <summary>
        /// The non-generic form returns nothing.
        /// </summary>
        void GetResult();
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IPseudoAwaiter<out TResult> : ICriticalNotifyCompletion
    {
        bool IsCompleted { get; }
        /// <summary>
        /// Yields the awaited result; the out parameter lets the result type vary covariantly.
        /// </summary>
        TResult GetResult();
    }
}
