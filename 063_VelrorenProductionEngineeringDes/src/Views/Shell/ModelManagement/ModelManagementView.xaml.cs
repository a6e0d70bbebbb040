/*
 * Hosts a WebView2 in a WPF user control and builds a WebViewCoreMessenger from it whenever the
 * DataContext changes to an IWebViewInteraction. On unload the WebView is disposed first, then the
 * messenger if one was created.
 */
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Desktop.Views.Shell.ModelManagement
{
    using System.Windows;
    using System.Windows.Controls;
    using Microsoft.Web.WebView2.Wpf;
    using Velroren.Production.Engineering.Model.Cloud.Model;

    /// <summary>
    /// Decoration for the model management view.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class ModelManagementView : UserControl
    {
        /// <summary>
        /// Null until a DataContext implementing IWebViewInteraction arrives; each such change
        /// replaces it.
        /// </summary>
        private WebViewCoreMessenger _webViewCoreMessenger;

        /// <inheritdoc />
        public ModelManagementView()
        {
            // Must run before SetupWebViewInteractions so the named WebView element is already set
            // when it is read.
            this.InitializeComponent();

            this.Unloaded += this.ModelManagementViewUnloaded;
            this.SetupWebViewInteractions();
        }

        private void SetupWebViewInteractions()
        {
            var webView = this.WebView;
            // Values that are not IWebViewInteraction, including null, become null through the as
            // cast and are ignored.
            this.DataContextChanged += (sender, args) => this.CreateModelManagementMessenger(webView, args.NewValue as IWebViewInteraction);
        }

        private void CreateModelManagementMessenger(WebView2 webView, IWebViewInteraction webViewInteraction)
        {
            if (webViewInteraction == null)
                return;

            this._webViewCoreMessenger = new WebViewCoreMessenger(webView, webViewInteraction);
        }

        private void ModelManagementViewUnloaded(object sender, RoutedEventArgs e)
        {
            this.WebView.Dispose();
            this._webViewCoreMessenger?.Dispose();
        }
    }
}
