/*
 * A downhole bridge plug whose name comes from the localized "BridgePlugName" string, loaded once
 * in the static constructor, and whose default style key is its own type. When Length is not
 * positive, measuring keeps the base width but forces a height of 5, so a zero-length plug still
 * shows as a thin band.
 */
using System.Text;
using System.Windows;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    public class BridgePlug : BaseDownholeItem
    {
        private static string bridgePlugName;

        public BridgePlug()
        {
            this.Name = bridgePlugName;
            MinHeight = 5;
            IsExcludeFromDepthMapping = false;
        }

        static BridgePlug()
        {
            bridgePlugName = WellboreResourceManager.GetInstance().GetString("BridgePlugName");
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(BridgePlug), new FrameworkPropertyMetadata(typeof(BridgePlug)));
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            Size ret = base.MeasureOverride(availableSize);
            if (Length > 0) return ret;
            else return new Size(ret.Width, 5);
        }
    }
}
