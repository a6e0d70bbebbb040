/*
 * Implemented by types that expose a DurableId value.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    public interface IDurableIdProvider
    {
        DurableId DurableId { get; }
    }
}
