/*
 * Pairs a settable fluid file name with a get-only Stream of fluid data.
 */
using System.IO;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IFileBasedFluid
    {
        Stream FluidData { get; }

        string FluidFileName { get; set; }
    }
}
