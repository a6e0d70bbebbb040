/*
 * A renderer that accepts a typed feed; InstallFeed returns an IDisposable for the installed feed.
 */
using System;

using Velroren.Production.Common.Visualization.Model;

namespace Velroren.Production.Common.Visualization.Drawing
{
    public interface IRenderer<in TFeed> : IRenderer, IDisposable
        where TFeed : IFeed
    {
        IDisposable InstallFeed(TFeed feed);
    }
}
