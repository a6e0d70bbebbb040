using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.UI;

namespace Velroren.Production.Engineering.LogicalNetwork
{
    /// <summary>
    /// The command behind the network ribbon's buttons: carries out the button's parameter (zoom,
    /// icon size, grid, labels, print, rescale) on the diagram view that is active.
    /// </summary>
    internal class LogicalNetworkViewCommand
    {
        private static LogicalNetworkViewModel ActiveViewModel => LogicalNetworkView.Active?.DataContext as LogicalNetworkViewModel;

        public bool CanExecute(object parameter) => ActiveViewModel != null;

        /// <summary>Rescaling to GIS needs a network view whose items have geographic locations.</summary>
        public bool CanRescaleToGIS(object parameter)
        {
            var viewModel = ActiveViewModel;
            return viewModel != null && !viewModel.IsSingleBranch && viewModel.HasGISLocation;
        }

        public void Execute(object parameter)
        {
            var viewModel = ActiveViewModel;
            if (viewModel == null)
                return;

            switch (parameter)
            {
                case WellKnownCommandParameter zoom:
                    Execute(viewModel, zoom);
                    break;
                case LogicalNetworkParameter action:
                    Execute(viewModel, action);
                    break;
                case KeyValuePair<LogicalNetworkParameter, object> setting:
                    Set(viewModel, setting.Key, setting.Value);
                    break;
                case KeyValuePair<string, object> toggle when Enum.TryParse(toggle.Key, out LogicalNetworkParameter key):
                    Set(viewModel, key, toggle.Value);
                    break;
            }
        }

        private static void Execute(LogicalNetworkViewModel viewModel, WellKnownCommandParameter zoom)
        {
            switch (zoom)
            {
                case WellKnownCommandParameter.ZoomIn:
                    viewModel.ZoomInCommand?.Execute(null);
                    break;
                case WellKnownCommandParameter.ZoomOut:
                    viewModel.ZoomOutCommand?.Execute(null);
                    break;
                case WellKnownCommandParameter.ZoomToFit:
                    viewModel.ZoomToFitCommand?.Execute(null);
                    break;
                case WellKnownCommandParameter.ZoomArea:
                    viewModel.ZoomAreaCommand?.Execute(null);
                    break;
            }
        }

        private static void Execute(LogicalNetworkViewModel viewModel, LogicalNetworkParameter action)
        {
            switch (action)
            {
                case LogicalNetworkParameter.IconSizeIncrease:
                    viewModel.IconSizeIncreaseCommand?.Execute(null);
                    break;
                case LogicalNetworkParameter.IconSizeDecrease:
                    viewModel.IconSizeDecreaseCommand?.Execute(null);
                    break;
                case LogicalNetworkParameter.IconSizeReset:
                    viewModel.IconSizeResetCommand?.Execute(null);
                    break;
                case LogicalNetworkParameter.PrintNetwork:
                    viewModel.PrintCommand?.Execute(null);
                    break;
                case LogicalNetworkParameter.RescaleToGIS:
                    viewModel.RescaleToGIS();
                    break;
            }
        }

        private static void Set(LogicalNetworkViewModel viewModel, LogicalNetworkParameter key, object value)
        {
            switch (key)
            {
                case LogicalNetworkParameter.GridSize:
                    viewModel.GridSize = Convert.ToInt32(value);
                    break;
                case LogicalNetworkParameter.GridStyle:
                    viewModel.GridStyle = Convert.ToInt32(value);
                    break;
                case LogicalNetworkParameter.ShowNodeLabels:
                    viewModel.ShowNodeLabels = Convert.ToBoolean(value);
                    break;
                case LogicalNetworkParameter.ShowLinkLabels:
                    viewModel.ShowLinkLabels = Convert.ToBoolean(value);
                    break;
                case LogicalNetworkParameter.ShowProfileDirections:
                    viewModel.ShowProfileDirections = Convert.ToBoolean(value);
                    break;
                case LogicalNetworkParameter.ShowOverview:
                    viewModel.ShowOverview = Convert.ToBoolean(value);
                    break;
            }
        }
    }
}
