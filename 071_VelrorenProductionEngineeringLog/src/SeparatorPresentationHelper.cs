using System.Drawing;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.LogicalNetwork
{
    /// <summary>The colours of the stubs drawn at a separator's outlets: gas red, the main (oil) outlet green, liquid (water) blue.</summary>
    internal static class SeparatorPresentationHelper
    {
        public static Color GetPortColor(DurableId separatorId, ModelItemPort port)
        {
            switch (port)
            {
                case ModelItemPort.GasOutlet:
                    return Color.Red;
                case ModelItemPort.LiquidOutlet:
                    return Color.Blue;
                default:
                    return Color.Green;
            }
        }
    }
}
