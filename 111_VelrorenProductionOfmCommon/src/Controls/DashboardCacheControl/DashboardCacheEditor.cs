using System;
using System.Windows;
using Velroren.Production.Ofm.Api;


namespace Velroren.Production.Ofm.Common.Controls.DashboardCacheControl
{
    /// <summary>
    /// Opens the dashboard cache manager dialog.
    /// </summary>
    public class DashboardCacheEditor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DashboardCacheEditor"/> class.
        /// </summary>
        /// <param name="workspace">The workspace</param>
        public DashboardCacheEditor(Workspace workspace)
        {
            ShowDialog(new DashboardCacheManagerViewModel(), "Dashboard Cache Manager");
        }
        /// <summary>
        /// Creates a dialog box and puts it in the given data context.
        /// </summary>
        /// <param name="dataContext">View model.</param>
        /// <param name="title">Title.</param>
        /// <param name="width">Width of window.</param>
        private static void ShowDialog(object dataContext, string title = "", int width = 450)
        {
            // The dialog templates are merged into the window's resources so the view model can be
            // shown with them; loading fails if that assembly is not available.
            var resourceLocater = new Uri(@"pack://application:,,,/Velroren.Production.Ofm.Charts.CustomSeries;component/Styles/DialogTemplates.xaml", UriKind.RelativeOrAbsolute);
            var window = new TabbedDisplayWindow()
            {
                DataContext = dataContext,
                ShowInTaskbar = true,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                Title = title,
                Width = width,
                WindowStyle = WindowStyle.ToolWindow,
                Resources = new ResourceDictionary { MergedDictionaries = { new ResourceDictionary { Source = resourceLocater } } }
            };
            // Modal: the constructor does not return until the dialog is closed.
            window.ShowDialog();
        }
    }
}
