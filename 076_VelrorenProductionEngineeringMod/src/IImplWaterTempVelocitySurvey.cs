/*
 * Declares a survey of water temperature and current velocity along an IImplFlowline. The data is
 * held as a collection of IImplWaterTempVelocitySurveyPoint entries that point back to the survey,
 * with an IsGlobal flag that defaults to false.
 */
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IImplWaterTempVelocitySurvey : IImplModelItem, System.IEquatable<IImplWaterTempVelocitySurvey>
    {
        IImplFlowline Flowline { get; set; }

        [DefaultValue(false)]
        bool IsGlobal { get; set; }

        IDomainObjectCollection<IImplWaterTempVelocitySurveyPoint> SurveyData { get; }
    }
}
