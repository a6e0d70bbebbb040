/*
 * A disposable feature that installs itself on a renderer host.
 */
using System;

namespace Velroren.Production.Common.Visualization.Drawing
{
    public interface IVisualizationFeature : IDisposable
    {
        void Install(IRendererHost host);
    }
}
