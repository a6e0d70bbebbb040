/*
 * Immutable holder for one profile segment: a length with a start value and an end value, each set
 * once by the constructor and read through IProfileSegment.
 */
namespace Velroren.Production.Common.Visualization.Model
{
  public class ProfileSegment
    : IProfileSegment
  {
    public ProfileSegment(double
      length,
      double startValue,
      double endValue)
    {
      Length = length;
      StartValue = startValue;
      EndValue = endValue;
    }

    public double EndValue { get; private set; }

    public double Length { get; private set; }

    public double StartValue { get; private set; }
  }
}
