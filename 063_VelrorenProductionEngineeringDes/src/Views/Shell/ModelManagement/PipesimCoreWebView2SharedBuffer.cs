/*
 * Owns a CoreWebView2SharedBuffer created at construction. It exposes the raw Buffer, which
 * PipesimCoreWebView2 unwraps when posting to script, and also opens streams over the buffer's
 * memory.
 */
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Desktop.Views.Shell.ModelManagement
{
    using System;
    using System.IO;
    using Microsoft.Web.WebView2.Core;

    /// <summary>
    /// Pipesim wrapper for <see cref="CoreWebView2SharedBuffer"/>
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class PipesimCoreWebView2SharedBuffer : ICoreWebView2SharedBuffer, IDisposable
    {
        private readonly CoreWebView2SharedBuffer coreWebView2SharedBuffer;

        /// <inheritdoc />
        public CoreWebView2SharedBuffer Buffer => this.coreWebView2SharedBuffer;

        /// <inheritdoc />
        public PipesimCoreWebView2SharedBuffer(CoreWebView2 coreWebView2, ulong allStreamsLength)
        {
            // Reads the core view's Environment, so the view must already be initialized; the
            // buffer size is allStreamsLength bytes.
            this.coreWebView2SharedBuffer = coreWebView2.Environment.CreateSharedBuffer(allStreamsLength);
        }

        /// <inheritdoc />
        public Stream OpenStream()
        {
            return this.Buffer.OpenStream();
        }

        /// <inheritdoc />
        public void Dispose()
        {
            // Disposes the core buffer this object created.
            this.Buffer?.Dispose();
        }
    }
}
