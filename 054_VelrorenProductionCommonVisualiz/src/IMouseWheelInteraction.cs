/*
 * Disposable mouse wheel interaction: Start takes a screen-space point, Continue takes a numeric
 * wheel delta, and Commit takes no arguments.
 */
using System;

using Velroren.Production.Common.Visualization.Drawing.Events;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
   public interface IMouseWheelInteraction : IInteraction, IDisposable
   {
      void Start(Coordinates2D<ScreenCT> point);

      void Continue(double delta);

      void Commit();
   }
}
