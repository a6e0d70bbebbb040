/*
 * Base for disposable interactions: the finalizer and the public Dispose both route into one
 * virtual Dispose(bool), which sets IsDisposed once so that later calls return early.
 */
using System;

using Velroren.Production.Common.Visualization.Drawing.Events;

namespace Velroren.Production.Common.Visualization.Integration
{
   public abstract class Interaction : IInteraction
   {
      protected bool IsDisposed { get; private set; }

      ~Interaction()
      {
         Dispose(false);
      }

      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }

      protected virtual void Dispose(bool isDisposing)
      {
         if (IsDisposed)
         {
            return;
         }

         IsDisposed = true;
      }
   }
}
