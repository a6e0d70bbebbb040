/*
 * Declares the two inputs of a Vogel model: absolute open-flow potential and coefficient.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
  public interface IVogelModel {
    double AbsoluteOpenFlowPotential { get; set; }
    double VogelCoefficient { get; set; }
  }
}
