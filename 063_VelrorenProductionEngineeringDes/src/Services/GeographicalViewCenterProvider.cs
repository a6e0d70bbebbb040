/*
 * Reports the centre of the GIS network view's viewport by finding that view through the view
 * service and asking its view model. It returns null when no such view is found or its data
 * context is not a GISNetworkViewModel.
 */
using System.Windows;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.GISNetwork;

using MousePosition = global::System.Nullable<global::System.Windows.Point>;

namespace Velroren.Production.Engineering.Desktop.Services
{
    public class GeographicalViewCenterProvider : IViewCenterProvider
    {
        private readonly IViewService _viewService;

        public GeographicalViewCenterProvider(IViewService viewService) => _viewService = viewService;

        public MousePosition GetViewCenter()
        {
            var gisNetworkView = _viewService.GetView<GISNetworkView, GISNetworkViewModel>();
            if (!(gisNetworkView is null) && gisNetworkView.DataContext is GISNetworkViewModel viewModel)
                return viewModel.GetViewPortCenter();

            return null;
        }
    }
}
