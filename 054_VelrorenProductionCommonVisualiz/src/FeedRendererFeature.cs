using Velroren.Production.Common.ActiveServices;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Model;
using System;
using System.Reactive.Disposables;

namespace Velroren.Production.Common.Visualization.Integration
{
	/// <summary>
	/// Base class for tool features that can install an <see cref="IRenderer{TFeed}"/> plus installing
	/// a <see cref="IFeed"/> for continuous updates of visual data as tool features.
	/// </summary>
	/// <seealso cref="IVisualizationFeature" />
	public abstract class FeedRendererFeature<TFeed> : IVisualizationFeature
		where TFeed : IFeed
	{
		/// <summary>
		/// Held weakly so the feature does not keep the host alive; if the host has been collected,
		/// Install does nothing.
		/// </summary>
		private readonly WeakReference<IFeedHost> _feedHost;
		private readonly TFeed _feed;
		private CompositeDisposable _disposables;
		private bool _isDisposed;

		/// <summary>
		/// Creates the renderer the feature will install.
		/// </summary>
		protected internal abstract IRenderer<TFeed> CreateRenderer();

		/// <summary>
		/// Initializes a new instance of the <see cref="FeedRendererFeature{TFeed}"/> class.
		/// </summary>
		/// <param name="feedHost">The feed host onto which to install the <paramref name="feed"/>.</param>
		/// <param name="feed">The feed to install onto the model.</param>
		internal FeedRendererFeature(IFeedHost feedHost, TFeed feed)
		{
			_feedHost = new WeakReference<IFeedHost>(feedHost);
			_feed = feed;
			_disposables = new CompositeDisposable();
		}

		/// <summary>
		/// Handles the destructor of the FeedRendererFeature.
		/// </summary>
		~FeedRendererFeature()
		{
			Dispose(false);
		}

		/// <summary>
		/// Releases all resources used by this <see cref="FeedRendererFeature{TFeed}"/>.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Installs this feature on the given rendering host.
		/// </summary>
		/// <param name="rendererHost">The rendering host to install the renderers (or graphics) on.</param>
		public void Install(IRendererHost rendererHost)
		{
			// Installing a disposed feature is a silent no-op, whereas RegisterDisposable throws
			// once disposed.
			if (_isDisposed)
				return;

			if (!_feedHost.TryGetTarget(out var feedHost))
				return;
			// The renderer gets its host before the feed is attached. The composite disposes in
			// registration order: the renderer's feed link, then the renderer, then the feed's
			// installation on the host.
			var renderer = CreateRenderer();
			renderer.InstallHost(rendererHost);
			var rendererDisposable = renderer.InstallFeed(_feed);
			RegisterDisposable(rendererDisposable);
			RegisterDisposable(renderer);
			// The returned handle may be null; RegisterDisposable skips null.
			var feedDisposable = feedHost.InstallAsync(_feed);
			RegisterDisposable(feedDisposable);
		}

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources.
		/// </summary>
		/// <param name="isDisposing">
		/// <c>true</c> to release both managed and unmanaged resources; <c>false</c> to release
		/// only unmanaged resources.
		/// </param>
		protected virtual void Dispose(bool isDisposing)
		{
			if (_isDisposed)
				return;

			// Registered items are released only on explicit disposal, not from the finalizer.
			if (isDisposing)
			{
				_disposables.Dispose();
				// The field stays null afterwards; RegisterDisposable checks _isDisposed first, so
				// it never reaches the null field.
				_disposables = null;
			}

			_isDisposed = true;
		}

		/// <summary>
		/// Registers a disposable object to be automatically disposed when the feature is disposed.
		/// </summary>
		/// <param name="disposable">The disposable.</param>
		/// <exception cref="System.ObjectDisposedException">FeedRendererFeature</exception>
		protected void RegisterDisposable(IDisposable disposable)
		{
			if (_isDisposed)
				throw new ObjectDisposedException("FeedRendererFeature");
			if (disposable == null)
				return;

			_disposables.Add(disposable);
		}
	}
}
