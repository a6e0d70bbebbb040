/*
 * Declares a trajectory built from a TrajectoryMeasurement collection, with survey type, reference
 * depth option, a 2D flag, a tangential-method flag and a dependant parameter choice.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
  public interface IWellTrajectory {
    bool CalculateUsingTangentialMethod { get; set; }
    ReferenceDepthOption DeviationRelativeDepth { get; set; }
    bool Is2D { get; set; }
    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<TrajectoryMeasurement> Measurements { get; }
    DeviationSurveyType SurveyType { get; set; }
    TrajectoryDependantParameter TrajectoryDependantParameter { get; set; }
  }
}
