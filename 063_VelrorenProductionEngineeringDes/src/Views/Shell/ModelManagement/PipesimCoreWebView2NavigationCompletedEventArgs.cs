/*
 * Exposes the result of a finished navigation through ICoreWebView2NavigationCompletedEventArgs by
 * reading each value from the wrapped core args on every access, so consumers depend on the
 * interface rather than the core type.
 */
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Desktop.Views.Shell.ModelManagement
{
    using Microsoft.Web.WebView2.Core;

    /// <summary>
    /// Pipesim wrapper for <see cref="CoreWebView2NavigationCompletedEventArgs"/>.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class PipesimCoreWebView2NavigationCompletedEventArgs : ICoreWebView2NavigationCompletedEventArgs
    {
        private readonly CoreWebView2NavigationCompletedEventArgs args;

        /// <inheritdoc />
        public PipesimCoreWebView2NavigationCompletedEventArgs(CoreWebView2NavigationCompletedEventArgs args)
        {
            // Not checked for null; a null args makes every property throw NullReferenceException
            // when read.
            this.args = args;
        }

        /// <inheritdoc />
        public bool IsSuccess => this.args.IsSuccess;

        /// <inheritdoc />
        public CoreWebView2WebErrorStatus WebErrorStatus => this.args.WebErrorStatus;

        /// <inheritdoc />
        public ulong NavigationId => this.args.NavigationId;

        /// <inheritdoc />
        public int HttpStatusCode => this.args.HttpStatusCode;
    }
}
