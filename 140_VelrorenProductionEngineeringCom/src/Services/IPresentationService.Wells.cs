using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>The new wells of the well commands.</summary>
    public partial interface IPresentationService
    {
        /// <summary>A new well copied from the template well; its id, or null when the template is gone.</summary>
        DurableId CreateFromTemplate(WellHead templateWell);

        /// <summary>A new well of the network with the default well strings; its id.</summary>
        DurableId CreateWithoutTemplate(Network network);
    }
}
