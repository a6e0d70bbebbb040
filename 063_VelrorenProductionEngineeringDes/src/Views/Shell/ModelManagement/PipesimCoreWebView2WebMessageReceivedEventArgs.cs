/*
 * Exposes a received web message through ICoreWebView2WebMessageReceivedEventArgs by forwarding
 * every member to the wrapped core args, so handlers subscribed through PipesimCoreWebView2 never
 * see the core type.
 */
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Desktop.Views.Shell.ModelManagement
{
    using System.Collections.Generic;
    using Microsoft.Web.WebView2.Core;

    /// <summary>
    /// Pipesim wrapper for <see cref="CoreWebView2WebMessageReceivedEventArgs"/>
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class PipesimCoreWebView2WebMessageReceivedEventArgs : ICoreWebView2WebMessageReceivedEventArgs
    {
        /// <summary>
        /// Every member reads from this instance; nothing is copied at construction.
        /// </summary>
        private readonly CoreWebView2WebMessageReceivedEventArgs args;

        /// <inheritdoc />
        public PipesimCoreWebView2WebMessageReceivedEventArgs(CoreWebView2WebMessageReceivedEventArgs args)
        {
            this.args = args;
        }

        /// <inheritdoc />
        public string Source => this.args.Source;

        /// <inheritdoc />
        public string WebMessageAsJson => this.args.WebMessageAsJson;

        /// <inheritdoc />
        public string TryGetWebMessageAsString()
        {
            // The core call throws ArgumentException when the message was not posted as a string,
            // while WebMessageAsJson works for any message.
            return this.args.TryGetWebMessageAsString();
        }

        /// <inheritdoc />
        public IReadOnlyList<object> AdditionalObjects => this.args.AdditionalObjects;
    }
}
