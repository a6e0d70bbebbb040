/*
 * Declares a single-branch operation with one integer setting, FlowratePoints, whose declared
 * default is int.MinValue, the most negative int, rather than a usable point count.
 */
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IImplWellCurvesOperation : IImplSingleBranchOperation
    {
        [DefaultValue(int.MinValue)]
        int FlowratePoints { get; set; }
    }
}
