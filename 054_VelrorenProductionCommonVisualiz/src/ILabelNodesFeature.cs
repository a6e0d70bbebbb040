/*
 * Disposable visualization feature that exposes an ILabelNodesRenderer through Render; it
 * parallels the label feature but uses a different renderer type.
 */
using System;

using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Drawing.Impl;

namespace Velroren.Production.Common.Visualization.Integration
{
   public interface ILabelNodesFeature : IVisualizationFeature, IDisposable
   {
      ILabelNodesRenderer Render { get; }
   }
}
