/*
 * Declares a survey tied to a Flowline or flagged global, holding WaterTempVelocitySurveyPoint
 * items that point back to it.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
  public interface IWaterTempVelocitySurvey {
    Flowline Flowline { get; set; }
    bool IsGlobal { get; set; }
    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<WaterTempVelocitySurveyPoint> SurveyData { get; }
  }
}
