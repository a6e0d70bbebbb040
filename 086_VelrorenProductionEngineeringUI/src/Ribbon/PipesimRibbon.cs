using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ActiproSoftware.Windows.Controls.Ribbon;
using ActiproSoftware.Windows.Controls.Ribbon.Controls;

namespace Velroren.Production.Engineering.UI.Ribbon
{
    public class PipesimRibbon : ActiproSoftware.Windows.Controls.Ribbon.Ribbon
    {
        private QuickAccessToolBar _quickAccess;
        private const string QuickAccessToolBarName = "PART_QATAbove";

        /// <summary>
        /// Sets the size of the quick action toolbar, this is an overall workaround to fix the ribbon buttons growing too big 
        /// on resize of the window which was different to the other ribbons right now
        /// </summary>
        public void SetQuickAccessSize()
        {
            // The lookup needs the applied template. Until then it returns quietly, and a later
            // call tries again.
            if (_quickAccess == null)
            {
                _quickAccess = VisuallTreeHelperExtension.FindChild<QuickAccessToolBar>(this, QuickAccessToolBarName);

                // A miss is not cached, so the next call searches again.
                if (_quickAccess == null)
                {
                    return;
                }
            }

            _quickAccess.MinWidth = 380;
        }


        /// <summary>
        /// Does nothing unless ApplicationMenu is a Backstage. Only Button items directly inside it
        /// are changed, and only after their visual tree exists.
        /// </summary>
        public void SetBackstageButtonsLabelWrapping()
        {
            var ribbonBackStage = ApplicationMenu as Backstage;
            if (ribbonBackStage == null)
            {
                return;
            }

            foreach (var button in ribbonBackStage.Items.OfType<ActiproSoftware.Windows.Controls.Ribbon.Controls.Button>())
            {
                var textBlock = GetButtonTextBlock(button);

                if (textBlock != null)
                {
                    textBlock.TextWrapping = TextWrapping.Wrap;
                }
            }
        }

        /// <summary>
        /// Depth-first search that returns the first TextBlock in visual order, or null when none
        /// is found.
        /// </summary>
        private TextBlock GetButtonTextBlock(DependencyObject parent)
        {
            var numChildren = System.Windows.Media.VisualTreeHelper.GetChildrenCount(parent);
            for (var i = 0; i < numChildren; i++)
            {
                var currChild = System.Windows.Media.VisualTreeHelper.GetChild(parent, i);

                var textBlock = currChild as TextBlock;
                if (textBlock != null)
                {
                    return textBlock;
                }

                // This has to happen separately, because if multiple TextBlock children are found, only the last one would be returned
                textBlock = GetButtonTextBlock(currChild);
                if (textBlock != null)
                {
                    return textBlock;
                }
            }

            return null;
        }

    }
}
