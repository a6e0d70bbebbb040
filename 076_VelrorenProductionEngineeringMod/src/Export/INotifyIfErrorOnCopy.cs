/*
 * Asks how to resolve fluid conflicts on copy; non-PVT fluids are identified by name.
 */
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.Export
{
    public interface INotifyIfErrorOnCopy
    {
        PVTFluidImportOptions GetPVTReplacementOption();
        NonPVTFluidImportOptions GetNonePVTReplacementOption(List<string> names);
    }
}
