/*
 * A context menu whose single item toggles the label visibility of the BaseWellboreItem it is
 * opened on. Each time the menu opens, the item's header switches between the localized
 * "HideLabel" and "UnHideLabel" strings to match the target's current state. A click flips
 * IsLabelVisible on that same target. Both handlers do nothing when the placement target is not a
 * BaseWellboreItem.
 */
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    internal class BaseWellboreItemContextMenu : ContextMenu
    {
        private MenuItem hideLabel;

        public BaseWellboreItemContextMenu()
        {
            this.Opened += new RoutedEventHandler(BaseWellboreItemContextMenu_Opened);
            hideLabel = new MenuItem();
            // This header is only an initial value; the Opened handler replaces it every time the
            // menu is shown, so it always matches the target's state.
            hideLabel.Header = WellboreResourceManager.GetInstance().GetString("HideLabel");
            hideLabel.Click += new RoutedEventHandler(hideLabel_Click);
            this.Items.Add(hideLabel);
        }

        void BaseWellboreItemContextMenu_Opened(object sender, RoutedEventArgs e)
        {
            if (this.PlacementTarget is BaseWellboreItem)
            {
                BaseWellboreItem item = this.PlacementTarget as BaseWellboreItem;
                if (item.IsLabelVisible)
                {
                    hideLabel.Header = WellboreResourceManager.GetInstance().GetString("HideLabel");
                }
                else
                {
                    hideLabel.Header = WellboreResourceManager.GetInstance().GetString("UnHideLabel");
                }
            }
        }

        void hideLabel_Click(object sender, RoutedEventArgs e)
        {
            if (PlacementTarget is BaseWellboreItem)
            {
                BaseWellboreItem item = this.PlacementTarget as BaseWellboreItem;
                if (item.IsLabelVisible)
                {
                    item.IsLabelVisible = false;
                }
                else
                {
                    item.IsLabelVisible = true;
                }
            }
        }
    }
}
