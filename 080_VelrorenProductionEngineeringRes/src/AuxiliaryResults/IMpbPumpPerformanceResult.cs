/*
 * A pump performance result, exposed as two lists of MpbPumpLineResult: boundary lines and the
 * other lines.
 */
using Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile;
using Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile.EspCurves;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Results.AuxiliaryResults
{
    public interface IMpbPumpPerformanceResult
    {
        IList<MpbPumpLineResult> Boundaries { get; }

        IList<MpbPumpLineResult> Lines { get; }
    }
}
