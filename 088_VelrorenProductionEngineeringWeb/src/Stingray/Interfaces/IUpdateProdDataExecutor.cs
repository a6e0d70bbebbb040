/*
 * Contract for applying a production data update request. The outcome is a fallible option holding
 * the update resource, with problems reported through the status object.
 */
namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Common.Radix;
    using Controllers.Helpers;
    using Metadata.Resources;

    public interface IUpdateProdDataExecutor
    {
        IFallibleOption<ProductionDataUpdateResource> Update(ProductionDataUpdateRequestBody requestBody, IStatus status);
    }
}
