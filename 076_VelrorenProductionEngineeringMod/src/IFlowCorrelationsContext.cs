/*
 * Lists the available vertical and horizontal flow correlation names as read-only string
 * sequences.
 */
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IFlowCorrelationsContext
    {
        IEnumerable<string> VerticalFlowCorrelationNames { get; }

        IEnumerable<string> HorizontalFlowCorrelationNames { get; }
    }
}
