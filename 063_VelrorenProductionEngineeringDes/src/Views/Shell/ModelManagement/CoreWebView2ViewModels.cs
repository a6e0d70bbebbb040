/*
 * Interfaces mirroring parts of the WebView2 Core API: the environment, the control's messaging
 * and resource hooks, shared buffers and three event-argument types. Code can depend on these
 * abstractions instead of the concrete WebView2 classes. Events are reached through Subscribe
 * methods rather than C# events. Shared data flows by creating a buffer from Environment, filling
 * it through OpenStream, then posting it to script.
 */
namespace Velroren.Production.Engineering.Desktop.Views.Shell.ModelManagement
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using Microsoft.Web.WebView2.Core;
	
	public interface ICoreWebView2Environment
	{
		ICoreWebView2SharedBuffer CreateSharedBuffer(UInt64 Size);
	}

	public interface ICoreWebView2Interactions : IDisposable
	{
		ICoreWebView2Environment Environment { get; }

		void PostWebMessageAsJson(String webMessageAsJson);

		/// <summary>
		/// Access sets whether script may only read the buffer or may also write to it.
		/// </summary>
		void PostSharedBufferToScript(ICoreWebView2SharedBuffer sharedBuffer, CoreWebView2SharedBufferAccess access, String additionalDataAsJson);

		void AddWebResourceRequestedFilter(String uri, CoreWebView2WebResourceContext ResourceContext);

		void SubscribeNavigationCompleted(EventHandler<ICoreWebView2NavigationCompletedEventArgs> eventHandler);

		void SubscribeWebMessageReceived(EventHandler<ICoreWebView2WebMessageReceivedEventArgs> eventHandler);

		void SubscribeWebResourceRequested(EventHandler<ICoreWebView2WebResourceRequestedEventArgs> eventHandler);
	}

	public interface ICoreWebView2SharedBuffer : IDisposable
	{
		Stream OpenStream();

	}

	public interface ICoreWebView2WebResourceRequestedEventArgs
	{
		CoreWebView2WebResourceRequest Request { get; }

		CoreWebView2WebResourceResponse Response { get; }

		CoreWebView2WebResourceContext ResourceContext { get; }

		/// <summary>
		/// A deferral lets the handler set Response asynchronously, completing the deferral once it
		/// is done.
		/// </summary>
		CoreWebView2Deferral GetDeferral();

		CoreWebView2WebResourceRequestSourceKinds RequestedSourceKind { get; }
	}

	public interface ICoreWebView2NavigationCompletedEventArgs
	{
		Boolean IsSuccess { get; }

		CoreWebView2WebErrorStatus WebErrorStatus { get; }

		UInt64 NavigationId { get; }

		Int32 HttpStatusCode { get; }
	}

	public interface ICoreWebView2WebMessageReceivedEventArgs
	{
		String Source { get; }

		String WebMessageAsJson { get; }

		String TryGetWebMessageAsString();

		IReadOnlyList<Object> AdditionalObjects { get; }
	}
}
