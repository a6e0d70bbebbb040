/*
 * Extension methods that turn a port's position into unit x and y directions, with up as positive
 * y.
 */
namespace Velroren.Production.Common.Visualization.Model
{
  public static class Ports
  {
    public static int X(this Port port)
    {
      switch (port.Position)
      {
        case PortPosition.MiddleLeft:
        case PortPosition.TopLeft:
        case PortPosition.BottomLeft:
          return -1;
        case PortPosition.TopRight:
        case PortPosition.MiddleRight:
        case PortPosition.BottomRight:
          return 1;
      }
      return 0;
    }

    /// <summary>
    /// For example, BottomRight gives X 1 and Y -1, and MiddleLeft gives X -1 and Y 0. Any position
    /// not listed in a switch gives 0.
    /// </summary>
    public static int Y(this Port port)
    {
      switch (port.Position)
      {
        case PortPosition.TopLeft:
        case PortPosition.TopRight:
          return 1;
        case PortPosition.BottomLeft:
        case PortPosition.BottomRight:
          return -1;
      }
      return 0;
    }
  }
}
