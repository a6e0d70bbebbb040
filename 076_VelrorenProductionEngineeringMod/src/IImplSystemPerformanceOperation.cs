using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// The system performance operation describes a setting for a system optimization Task.
    /// </summary>
    public interface IImplSystemPerformanceOperation : IImplOperation
    {
        /// <summary>
        /// True if permuted sensitivity mode is selected, otherwise false
        /// </summary>
        [DefaultValue(false)]
        bool IsPermutedSensitivity { get; set; }
    }
}
