/*
 * Declares one survey point of elevation, temperature and current velocity, and its owning
 * WaterTempVelocitySurvey.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
  public interface IWaterTempVelocitySurveyPoint {
    double CurrentVelocity { get; set; }
    double Elevation { get; set; }
    double Temperature { get; set; }
    WaterTempVelocitySurvey WaterTempVelocitySurvey { get; set; }
  }
}
