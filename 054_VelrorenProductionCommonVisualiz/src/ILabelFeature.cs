/*
 * Disposable visualization feature that exposes an ILabelRender through its Render property; the
 * owner disposes the feature when finished.
 */
using System;

using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Drawing.Impl;

namespace Velroren.Production.Common.Visualization.Integration
{
   public interface ILabelFeature : IVisualizationFeature, IDisposable
   {
      ILabelRender Render { get; }
   }
}
