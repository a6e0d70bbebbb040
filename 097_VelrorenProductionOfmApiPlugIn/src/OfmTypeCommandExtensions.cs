/*
 * Fluent setters for OfmTypeCommand; each changes one display or enablement setting and returns
 * the same command, so calls can be chained once the command has been created.
 */
using System.Drawing;

namespace Velroren.Production.Ofm.Api.PlugIn
{
    public static class OfmTypeCommandExtensions
    {
        /// <summary>
        /// Unlike the property setters, the show flags here have no default argument, so callers
        /// must pass true or false.
        /// </summary>
        public static OfmTypeCommand SetShowInPropertiesPane(this OfmTypeCommand command, bool bShow)
        {
            command.ShowInPropertiesPane = bShow;
            return command;
        }

        public static OfmTypeCommand SetShowInRibbon(this OfmTypeCommand command, bool bShow)
        {
            command.ShowInRibbon = bShow;
            return command;
        }


        public static OfmTypeCommand SetTab(this OfmTypeCommand command, string name)
        {
            command.TabName = name;
            return command;
        }
        
        public static OfmTypeCommand SetTooltip(this OfmTypeCommand command, string tooltip)
        {
            command.Tooltip = tooltip;
            return command;
        }

        public static OfmTypeCommand SetPanel(this OfmTypeCommand command, string name)
        {
            command.PanelName = name;
            return command;
        }
        public static OfmTypeCommand SetSmallImage(this OfmTypeCommand command, Image image)
        {
            command.SmallImage = image;
            return command;
        }

        public static OfmTypeCommand SetLargeImage(this OfmTypeCommand command, Image image)
        {
            command.LargeImage = image;
            return command;
        }


        /// <summary>
        /// Passing null makes IsEnabled report true again.
        /// </summary>
        public static OfmTypeCommand SetEnablement(this OfmTypeCommand command, MayBeEnabledDelegate mayBeEnabledDelegate)
        {
            command.MayBeEnabled = mayBeEnabledDelegate;
            return command;
        }
    }
}
