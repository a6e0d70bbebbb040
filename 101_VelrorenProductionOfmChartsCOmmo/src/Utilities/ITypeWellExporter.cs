/*
 * Adds type-well results, each add returning a bool, and exports them to a file path.
 */
using Velroren.Production.Ofm.Common.Models;

namespace Velroren.Production.Ofm.Charts.Common.Utilities
{
    public interface ITypeWellExporter
    {
        bool AddTypeWell(TypeWellResult result);
        void ExportToFile(string filePath);
    }
}
