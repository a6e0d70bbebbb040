/*
 * Gives a type a GetAwaiter method, so that await can be used on it.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;

namespace Velroren.Production.Common.ActiveServices.Internals
{
    /// <summary>
    /// These attributes hide the interface from designers and code completion.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IPseudoAwaitable<out TResult>
    {
        [NotNull]
        IPseudoAwaiter<TResult> GetAwaiter();
    }
}
