using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.GISNetwork.ViewModels;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;
using Velroren.Production.Engineering.UI.Ribbon;

namespace Velroren.Production.Engineering.GISNetwork
{
    /// <summary>
    /// Provides a means for navigating to those entities identified by validation issues
    /// that arise when applying the GIS elevation settings.
    /// </summary>
    public class GISElevationSettingsIssueNavigator : IValidationIssueNavigator
    {
        private readonly IViewService viewService;
        private readonly IRibbonService ribbonService;

        /// <summary>
        /// Resolves both services from the service directory, for callers that create the navigator
        /// without arguments.
        /// </summary>
        public GISElevationSettingsIssueNavigator()
            : this(ServiceDirectory.GetService<IViewService>(),
                   ServiceDirectory.GetService<IRibbonService>())
        {
        }

        public GISElevationSettingsIssueNavigator(IViewService viewService,
                                                  IRibbonService ribbonService)
        {
            this.viewService = viewService;
            this.ribbonService = ribbonService;
        }

        /// <summary>
        /// Every issue leads to the same place, the default network's map on its data tab; the
        /// issue itself is not inspected. Returns false without opening anything when no workspace
        /// is loaded.
        /// </summary>
        public bool Navigate(ValidationIssue issue)
        {
            if (WorkspaceDataRoot.Current == null)
            {
                return false;
            }

            // Open and activate the requested view.
            this.viewService.AddOrActivateView<IModelContext, GISNetworkViewModel>(
                new GISNetworkModelContext(WorkspaceDataRoot.Current.Model.DefaultNetwork));

            // Now activate the view's ribbon tab.
            return this.ribbonService.ActivateTab<GISNetworkView>(WellKnownTab.Format);
        }
    }
}
