/*
 * Declares a single read-write integer setting, FlowratePoints.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
  public interface IWellCurvesOperation {
    int FlowratePoints { get; set; }
  }
}
