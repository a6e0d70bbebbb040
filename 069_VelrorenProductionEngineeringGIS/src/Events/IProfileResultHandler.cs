/*
 * Applies profile results to the map inside a caller-supplied visual transaction, or clears them.
 * Both calls accept an optional cancellation token that defaults to none.
 */
using System.Collections.Generic;
using System.Threading;

using Velroren.Production.Engineering.GISNetwork.Services;

namespace Velroren.Production.Engineering.GISNetwork.Events
{
    internal interface IProfileResultHandler
    {
        void Execute( IVisualTransaction transaction, IEnumerable<ProfileResultInfo> profiles, CancellationToken token = default );

        void ClearProfileResults( IVisualTransaction transaction, CancellationToken token = default );
    }
}
