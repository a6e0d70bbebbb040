/*
 * Implements ICoreWebView2Environment over a CoreWebView2 so callers can create shared buffers
 * through the interface.
 */
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Desktop.Views.Shell.ModelManagement
{
    using Microsoft.Web.WebView2.Core;

    /// <summary>
    /// Pipesim wrapper for <see cref="CoreWebView2"/>
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class PipesimCoreWebView2Environment : ICoreWebView2Environment
    {
        private readonly CoreWebView2 coreWebView2;

        /// <inheritdoc />
        public PipesimCoreWebView2Environment(CoreWebView2 coreWebView2)
        {
            this.coreWebView2 = coreWebView2;
        }

        /// <inheritdoc />
        public ICoreWebView2SharedBuffer CreateSharedBuffer(ulong allStreamsLength)
        {
            // Each call makes a new buffer of allStreamsLength bytes. Nothing here keeps or
            // disposes it, so the caller must.
            return new PipesimCoreWebView2SharedBuffer(this.coreWebView2, allStreamsLength);
        }
    }
}
