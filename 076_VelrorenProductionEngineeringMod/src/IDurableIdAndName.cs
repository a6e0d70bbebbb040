/*
 * Read-only pair of a DurableId and a name; neither can be set through this interface.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IDurableIdAndName
    {
        DurableId DurableId { get; }
     
        string Name { get; }
    }
}
