using System.Drawing;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Common
{
    /// <summary>The colours of the stubs drawn at a separator's outlets: gas red, the main (oil) outlet green, liquid (water) blue.</summary>
    public static class SeparatorPresentationHelper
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

        /// <summary>The main stream goes on in a solid stub; the separated gas and liquid outlets are drawn dashed.</summary>
        public static bool IsContinousFluid(DurableId separatorId, ModelItemPort port)
        {
            return port != ModelItemPort.GasOutlet && port != ModelItemPort.LiquidOutlet;
        }
    }
}
