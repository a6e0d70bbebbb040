using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>The members of the presentation service that the well editors (087) call.</summary>
    public partial interface IPresentationService
    {
        /// <summary>Creates a downhole item of the type on the well string at the depth and returns its id.</summary>
        DurableId CreateDownholeItem(WellString wellString, ModelItemType type, double topMeasuredDepth = 0);
    }
}
