/*
 * Supplies the variables resource and exposes the variable infos, optimizer variable infos, units
 * and measurements behind it.
 */
namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    using System.Collections.Generic;
    using Velroren.Production.Common.Radix;
    using Metadata.Resources;
    using Ocean.Units;
    using Stingray.Variables;

    public interface IVariablesResponse
    {
        IFallibleOption<VariablesResource> Get();

        IEnumerable<VariableInfo> VariableInfos { get; }

        IEnumerable<VariableInfo> OptimizerVariableInfos { get; }

        HashSet<IUnit> Units { get; }

        IUnitsMeasurements UnitMeasurements { get; }
    }
}
