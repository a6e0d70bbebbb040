/*
 * Supplies the unit collection resource together with the unit measurements and unit system info
 * it is built from.
 */
namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    using System.Collections.Generic;
    using Velroren.Production.Common.Radix;
    using Metadata.Resources;
    using Stingray.Units;

    public interface IUnitResponse
    {
        IFallibleOption<UnitCollectionResource> Get();

        IUnitsMeasurements UnitsMeasurements { get; }

        IReadOnlyDictionary<string, SystemInfo> UnitSystemsInfo { get; }
    }
}
