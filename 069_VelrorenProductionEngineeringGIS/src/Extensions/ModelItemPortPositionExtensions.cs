/*
 * Maps a model port position to the visualization port position of the same name. Seven values map
 * one to one, and any other value falls back to Center.
 */
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Engineering.Common.Primitives;

namespace Velroren.Production.Engineering.GISNetwork.Extensions
{
    public static class ModelItemPortPositionExtensions
    {
        public static PortPosition ToVizPortPosition(this ModelItemPortPosition position)
        {
            switch (position)
            {
                case ModelItemPortPosition.Bottom:
                    return PortPosition.Bottom;
                case ModelItemPortPosition.BottomLeft:
                    return PortPosition.BottomLeft;
                case ModelItemPortPosition.BottomRight:
                    return PortPosition.BottomRight;
                case ModelItemPortPosition.Center:
                    return PortPosition.Center;
                case ModelItemPortPosition.Left:
                    return PortPosition.Left;
                case ModelItemPortPosition.Right:
                    return PortPosition.Right;
                case ModelItemPortPosition.Top:
                    return PortPosition.Top;
                // Returns Center rather than throwing for a position value outside the seven
                // listed cases.
                default:
                    return PortPosition.Center;
            }
        }
    }
}
