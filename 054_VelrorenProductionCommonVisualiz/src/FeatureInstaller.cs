using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;

namespace Velroren.Production.Common.Visualization.Integration
{
	/// <summary>
	/// Base implementation of <see cref="IFeatureInstaller"/> that supports registration of features on the canvas and manages the lifetime of any subscription that is associated with the feature.
	/// </summary>
	public sealed class FeatureInstaller : IFeatureInstaller
	{
		private readonly IModel _vizModel;
		private readonly ICanvas _canvas;
		private readonly CompositeDisposable _disposables = new CompositeDisposable();
		private readonly List<IVisualizationFeature> _activeFeatures = new List<IVisualizationFeature>();

		public FeatureInstaller(IModel vizModel, ICanvas canvas)
		{
			_vizModel = vizModel;
			_canvas = canvas;
		}

		/// <summary>
		/// Handles the destructor of the FeatureInstaller.
		/// </summary>
		~FeatureInstaller()
		{
			Dispose(false);
		}

		/// <summary>
		/// Releases all resources used by this <see cref="FeatureInstaller"/>.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool isDisposing)
		{
			// The finalizer does nothing; registered features and disposables are released only by
			// an explicit Dispose.
			if (!isDisposing)
				return;
			_disposables.Dispose();
		}

		/// <summary>
		/// Install a feature that is created from a constructor expression.
		/// </summary>
		public T InstallFeature<T>(VisualizationFeatureFactory<T> constructor)
			where T : class, IVisualizationFeature
		{
			// At most one feature per type. A repeated request returns the existing instance and
			// never calls constructor. The "is T" match also accepts a subclass of T.
			var existingFeature = _activeFeatures.FirstOrDefault(f => f is T);
			if (existingFeature != null)
				return existingFeature as T;
			var feature = constructor(_vizModel);
			feature.Install(_canvas);
			_activeFeatures.Add(feature);
			// The feature itself goes into the composite, so disposing the installer disposes
			// every installed feature.
			RegisterDisposable(feature);
			return (T)feature;
		}

		/// <summary>
		/// Register an <see cref="IDisposable"/> that is tearing down the visualization feature registration to that feature
		/// </summary>
		/// <remarks>
		/// This <see cref="IDisposable"/> will be disposed when the feature installer is disposed.
		/// </remarks>
		public void RegisterDisposable(IDisposable disposable)
		{
			_disposables.Add(disposable);
		}

		public void UninstallFeature<T>() where T : class, IVisualizationFeature
		{
			var feature = _activeFeatures.FirstOrDefault(f => f is T);
			if (feature == null)
				return;
			// CompositeDisposable.Remove disposes the item it removes, so uninstalling also
			// disposes the feature.
			UnregisterDisposable(feature);
			_activeFeatures.Remove(feature);
		}

		public void UnregisterDisposable(IDisposable disposable)
		{
			// Removing an item that is present also disposes it; an unknown item is ignored.
			_disposables.Remove(disposable);
		}
	}
}
