/*
 * Exposes four ribbon view-model commands as static properties, so data templates can bind to them
 * without a view-model of their own.
 */
using System.Windows.Input;

namespace Velroren.Production.Engineering.GISNetwork
{
    public static class DataTemplateCommands
    {
        /// <summary>
        /// Runs once, on first access to any member, so GISModule.GISRibbonVM must already be set
        /// by then.
        /// </summary>
        static DataTemplateCommands()
        {
            DeleteBookmark = GISModule.GISRibbonVM.DeleteBookmarkCommand;
            ZoomToFit = GISModule.GISRibbonVM.ZoomToFitCommand;
            DeleteLayer = GISModule.GISRibbonVM.DeleteLayerCommand;
            ChangeLayerVisibility = GISModule.GISRibbonVM.ChangeLayerVisibilityCommand;
        }

        #region Commands
        public static ICommand DeleteBookmark { get; set; }

        public static ICommand ZoomToFit { get; set; }

        public static ICommand DeleteLayer { get; set; }

        public static ICommand ChangeLayerVisibility { get; set; }
        #endregion
    }
}
