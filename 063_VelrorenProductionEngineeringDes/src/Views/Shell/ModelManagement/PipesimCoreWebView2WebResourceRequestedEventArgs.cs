/*
 * Exposes an intercepted resource request through ICoreWebView2WebResourceRequestedEventArgs by
 * forwarding each member to the wrapped core args. Response can only be read here, so a handler
 * cannot assign a new response through this interface.
 */
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Desktop.Views.Shell.ModelManagement
{
    using Microsoft.Web.WebView2.Core;

    /// <summary>
    /// Pipesim wrapper for <see cref="CoreWebView2WebResourceRequestedEventArgs"/>
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class PipesimCoreWebView2WebResourceRequestedEventArgs : ICoreWebView2WebResourceRequestedEventArgs
    {
        private readonly CoreWebView2WebResourceRequestedEventArgs args;

        /// <inheritdoc />
        public PipesimCoreWebView2WebResourceRequestedEventArgs(CoreWebView2WebResourceRequestedEventArgs args)
        {
            this.args = args;
        }

        /// <inheritdoc />
        public CoreWebView2WebResourceRequest Request => this.args.Request;

        /// <inheritdoc />
        public CoreWebView2WebResourceResponse Response => this.args.Response;

        /// <inheritdoc />
        public CoreWebView2WebResourceContext ResourceContext => this.args.ResourceContext;

        /// <inheritdoc />
        public CoreWebView2Deferral GetDeferral()
        {
            // A handler that must finish asynchronously takes a deferral here, and the core waits
            // for the request until Complete is called on it.
            return this.args.GetDeferral();
        }

        /// <inheritdoc />
        public CoreWebView2WebResourceRequestSourceKinds RequestedSourceKind => this.args.RequestedSourceKind;
    }
}
