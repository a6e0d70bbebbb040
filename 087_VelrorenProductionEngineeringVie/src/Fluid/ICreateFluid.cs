/*
 * Exposes a read-only new Fluid from the standard domain model.
 */
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Fluid
{
    public interface ICreateFluid
    {
        Velroren.Production.Engineering.Model.StandardDomain.Fluid NewFluid { get; }
    }
}
