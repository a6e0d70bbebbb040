using System;
using System.IO.Packaging;
using System.Windows;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Controls;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Ofm.TemplateManager.View;
using Velroren.Production.Ofm.TemplateManager.ViewModel;

namespace Velroren.Production.Ofm.TemplateManager
{
    /// <summary>
    /// Single-instance analysis; both icon entries point to the same resource.
    /// </summary>
    [OfmAnalysis("Forecast Templates",
        "Edit Forecast Templates",
        "",
        "",
        @"Velroren.Production.Ofm.TemplateManager.Properties.Resources/forecast-manager",
        @"Velroren.Production.Ofm.TemplateManager.Properties.Resources/forecast-manager",
        AnalysisInstances.Single)]
    public class TemplateManagerAnalysis : Analysis<TemplateManagerAnalysis>
    {
        /// <summary>
        /// Variable used to keep a reference to the actual view
        /// </summary>
        private View.TemplateManager view;

        /// <summary>
        /// A reference to the view model that is assigned to the DataContext
        /// </summary>
        private TemplateManagerViewModel viewModel;

        /// <summary>
        /// Gets the workspace service.
        /// </summary>
        /// <value>The workspace service.</value>
        public static IWorkspaceFacade WorkspaceService
        {
            get { return OfmServices.WorkspaceFacade; }
        }

        /// <summary>
        /// Gets the forecast service.
        /// </summary>
        /// <value>The forecast service.</value>
        public static IForecastServicesFacade ForecastService
        {
            get { return OfmServices.DcaForecastServicesFacade; }
        }
        /// <summary>
        /// Gets the plugin service.
        /// </summary>
        /// <value>The plugin service.</value>
        public static IPluginManagerFacade PluginService
        {
            get { return OfmServices.PluginManagerFacade; }
        }
        /// <summary>
        /// Gets the message box service.
        /// </summary>
        /// <value>The message box service.</value>
        public static IMessageBox MessageBoxService
        {
            get { return OfmServices.MessageBoxService; }
        }

        protected override void CreateOfmType(OfmTypeBuilder<TemplateManagerAnalysis> typeBuilder)
        {
        }

        /// <summary>
        /// CreateView runs before Initialize, which needs the view here to set its DataContext.
        /// </summary>
        protected override ViewHandle CreateView(ViewHandleBuilder viewHandleBuilder, IStatus status)
        {
            view = new View.TemplateManager();
            return viewHandleBuilder.SetUIElementHandle(view);
        }

        protected override void Initialize(IStatus status)
        {
            viewModel = new TemplateManagerViewModel();
            view.DataContext = viewModel;

            // Each change action of the unit requires the view model to send property changes.
            this.SubscribeToNotifications(x => GlobalChangeUpdate(), "\\Unit", ChangeAction.Added | ChangeAction.Updated | ChangeAction.Deleted | ChangeAction.Invalidated);
            this.SubscribeToNotifications(x => GlobalChangeUpdate(), "\\Variable", ChangeAction.Added | ChangeAction.Updated | ChangeAction.Deleted | ChangeAction.Invalidated);
            this.SubscribeToNotifications(x => GlobalChangeUpdate(), "\\Multiplier", ChangeAction.Added | ChangeAction.Updated | ChangeAction.Deleted | ChangeAction.Invalidated);
            this.SubscribeToNotifications(x => GlobalChangeUpdate(), "\\Color", ChangeAction.Added | ChangeAction.Updated | ChangeAction.Deleted | ChangeAction.Invalidated);
            this.SubscribeToNotifications(x => GlobalChangeUpdate(), "\\GlobalSettings", ChangeAction.Added | ChangeAction.Updated | ChangeAction.Deleted | ChangeAction.Invalidated);
        }

        /// <summary>
        /// Notifications may arrive before Initialize creates the view model, so a null view model
        /// is skipped.
        /// </summary>
        private void GlobalChangeUpdate()
        {
            viewModel?.TriggerUpdatePropertyChanges();
        }

        protected override void HandleCurrentEntityChanged(IStatus status)
        {
        }

        protected override void HandleCurrentFilterChanged(IStatus status)
        {
        }

        protected override void HandleCurrentCategoryChanged(IStatus status)
        {
        }
    }

    /// <summary>
    /// This is the main project forecast template editor.
    /// </summary>
    public class TemplateManagerEditor
    {
        /// <summary>
        /// The workspace argument is not used; construction opens a modal dialog and does not
        /// return until it closes.
        /// </summary>
        public TemplateManagerEditor(Workspace workspace)
        {
            ShowDialog(new TemplateManagerViewModel(), "Template Manager");
        }

        /// <summary>
        /// Static to display the template manage dialog.
        /// </summary>
        /// <param name="dataContext">View model to bind to the dialog.</param>
        private static void ShowDialog(object dataContext, string title = "", int width = 800, int height = 600)
        {
            var scheme = PackUriHelper.UriSchemePack;
            // Styles come from another assembly's pack URI, so that assembly must be loaded or the
            // dictionary load fails when the window is built.
            var styleLocation = new Uri("pack://application:,,,/Velroren.Production.Ofm.Charts.CustomSeries;component/Styles/DialogTemplates.xaml", UriKind.RelativeOrAbsolute);
            new TabbedDisplayWindow
            {
                DataContext = dataContext,
                ShowInTaskbar = true,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                Title = title,
                Width = width,
                Height = height,
                WindowStyle = WindowStyle.ToolWindow,
                Resources = { MergedDictionaries = { new ResourceDictionary { Source = styleLocation } } }
            }.ShowDialog();
        }
    }
}
