/*
 * Declares a disposable installer that adds and removes visualization features by type, building
 * each from a factory, and keeps track of other disposables registered with it.
 */
using System;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Model;

namespace Velroren.Production.Common.Visualization.Integration
{
    public interface IFeatureInstaller : IDisposable
    {
        T InstallFeature<T>(VisualizationFeatureFactory<T> constructor) where T
            : class, IVisualizationFeature;

        void RegisterDisposable(IDisposable disposable);

        void UninstallFeature<T>() where T : class, IVisualizationFeature;

        void UnregisterDisposable(IDisposable disposable);
    }
}
