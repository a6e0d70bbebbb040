using System.Drawing;
using Velroren.Production.Engineering.Common.Primitives;

namespace Velroren.Production.Engineering.Common
{
    /// <summary>The colour that the diagrams and the map draw a model item's links in.</summary>
    public static class PresentationHelper
    {
        /// <summary>
        /// Inactive items grey, a highlighted one orange, subsea flowlines blue, risers dark
        /// orange, everything else black.
        /// </summary>
        public static Color GetBaseColor(ModelItemType type, bool isActive, bool isSubseaFlowline, bool isHighlighted)
        {
            if (isHighlighted)
                return Color.Orange;
            if (!isActive)
                return Color.Gray;
            if (isSubseaFlowline)
                return Color.RoyalBlue;
            return type == ModelItemType.Riser ? Color.DarkOrange : Color.Black;
        }
    }
}
