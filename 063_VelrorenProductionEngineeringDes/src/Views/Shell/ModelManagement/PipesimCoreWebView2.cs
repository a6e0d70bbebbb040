/*
 * Adapts a CoreWebView2 to ICoreWebView2Interactions. The constructor registers a resource filter
 * and hooks three core events. Each event is rewrapped in a matching Pipesim args type and passed
 * to the single handler set through the Subscribe methods. Outgoing JSON messages and shared
 * buffers go straight to the core, and Dispose detaches the three core handlers without disposing
 * the core itself.
 */
namespace Velroren.Production.Engineering.Desktop.Views.Shell.ModelManagement
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using Microsoft.Web.WebView2.Core;

    [ExcludeFromCodeCoverage]
    public class PipesimCoreWebView2 : ICoreWebView2Interactions, IDisposable
    {
        private readonly CoreWebView2 coreWebView2;
        /// <summary>
        /// Each of these three fields holds at most one handler; a Subscribe call replaces the
        /// previous one rather than adding to it.
        /// </summary>
        private EventHandler<ICoreWebView2NavigationCompletedEventArgs> navigationCompleted;
        private EventHandler<ICoreWebView2WebMessageReceivedEventArgs> webMessageReceived;
        private EventHandler<ICoreWebView2WebResourceRequestedEventArgs> webResourceRequested;
        private ICoreWebView2Environment environment;

        public PipesimCoreWebView2(CoreWebView2 coreWebView2, string filterUrl)
        {
            this.coreWebView2 = coreWebView2;
            // Only requests whose URI matches filterUrl raise WebResourceRequested; more filters
            // can be added through AddWebResourceRequestedFilter.
            this.coreWebView2.AddWebResourceRequestedFilter(filterUrl, CoreWebView2WebResourceContext.All);

            this.coreWebView2.NavigationCompleted += this.OnNavigationCompleted;
            this.coreWebView2.WebMessageReceived += this.OnWebMessageReceived;
            this.coreWebView2.WebResourceRequested += this.OnWebResourceRequested;
        }

        private void OnWebResourceRequested(object sender, CoreWebView2WebResourceRequestedEventArgs e)
        {
            // The sender passed on is this wrapper, not the core view. With no subscriber the
            // event is dropped.
            this.webResourceRequested?.Invoke(this, new PipesimCoreWebView2WebResourceRequestedEventArgs(e));
        }

        private void OnWebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
        {
            this.webMessageReceived?.Invoke(this, new PipesimCoreWebView2WebMessageReceivedEventArgs(e));
        }

        private void OnNavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            this.navigationCompleted?.Invoke(this, new PipesimCoreWebView2NavigationCompletedEventArgs(e));
        }

        public void SubscribeNavigationCompleted(EventHandler<ICoreWebView2NavigationCompletedEventArgs> eventHandler)
        {
            // Passing null removes the current handler.
            this.navigationCompleted = eventHandler;
        }

        public void SubscribeWebMessageReceived(EventHandler<ICoreWebView2WebMessageReceivedEventArgs> eventHandler)
        {
            this.webMessageReceived = eventHandler;
        }

        public void SubscribeWebResourceRequested(EventHandler<ICoreWebView2WebResourceRequestedEventArgs> eventHandler)
        {
            this.webResourceRequested = eventHandler;
        }

        /// <summary>
        /// Created on first read and cached, so every caller shares one environment wrapper.
        /// </summary>
        public ICoreWebView2Environment Environment => this.environment ?? (this.environment = new PipesimCoreWebView2Environment(this.coreWebView2));

        public void PostWebMessageAsJson(string webMessageAsJson)
        {
            this.coreWebView2.PostWebMessageAsJson(webMessageAsJson);
        }

        public void PostSharedBufferToScript(ICoreWebView2SharedBuffer sharedBuffer, CoreWebView2SharedBufferAccess access, string additionalDataAsJson)
        {
            // Only buffers created as PipesimCoreWebView2SharedBuffer are posted, using their
            // inner core buffer. Any other implementation, or null, is ignored without error.
            if (sharedBuffer is PipesimCoreWebView2SharedBuffer sharedBufferInstance)
            {
                this.coreWebView2.PostSharedBufferToScript(sharedBufferInstance.Buffer, access, additionalDataAsJson);
            }
        }

        public void AddWebResourceRequestedFilter(string uri, CoreWebView2WebResourceContext resourceContext)
        {
            this.coreWebView2.AddWebResourceRequestedFilter(uri, resourceContext);
        }

        /// <inheritdoc />
        public void Dispose()
        {
            if (this.coreWebView2 == null)
            {
                return;
            }

            // Uses the same method references added in the constructor, so these removals detach
            // exactly those handlers.
            this.coreWebView2.NavigationCompleted -= this.OnNavigationCompleted;
            this.coreWebView2.WebMessageReceived -= this.OnWebMessageReceived;
            this.coreWebView2.WebResourceRequested -= this.OnWebResourceRequested;
        }
    }
}
