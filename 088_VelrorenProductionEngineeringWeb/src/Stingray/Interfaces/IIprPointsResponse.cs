/*
 * Fetches IPR points for one perforation and returns them as a resource in a fallible option.
 */
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    public interface IIprPointsResponse
    {
        IFallibleOption<IprPointsResource> GetIprPointsForPerforation(IPerforation perforation, IStatus status);
    }
}
