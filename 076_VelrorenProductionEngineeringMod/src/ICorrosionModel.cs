/*
 * Combines the DeWaard and Tpa overridable corrosion contracts, adds flags for using the default
 * model and overriding corrosion, and exposes a read-only CanWriteCorrosionKeyword.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface ICorrosionModel : IDeWaardCorrosionModelOverridable,
                                             ITpaCorrosionModelOverridable
    {
        bool UseDefaultCorrosionModel { get; set; }

        bool OverrideCorrosion { get; set; }

        bool CanWriteCorrosionKeyword { get; }
    }
}
