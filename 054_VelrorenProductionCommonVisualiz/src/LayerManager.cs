/*
 * Abstract layer manager that leaves deletion, visibility, lookup and disposal to subclasses, and
 * offers a helper that deletes a layer by id inside a model transaction.
 */
using System;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
   /// <summary>
   /// Implements the <see cref="ILayerManager"/> interface.
   /// </summary>
   public abstract class LayerManager : ILayerManager
   {
      /********************************************************************/
      protected abstract void Dispose(bool isDisposing);
      /********************************************************************/
      public abstract void Delete(Id imageLayerId);
      /********************************************************************/
      public abstract void SetVisibility(Id id, bool isVisible);
      /********************************************************************/
      public abstract bool Contain(Id id);
      /********************************************************************/
      protected void DeleteLayer(IModel model, Id id)
      {
         using (ITransactionContext t = model.CreateTransaction())
         {
            ILayer layer;
            // An unknown id is not an error: nothing is deleted, but the transaction is still
            // committed.
            if (t.TryResolve(id, out layer))
            {
               layer.Delete();
            }

            // The commit is issued inside the using block, so it is started before the transaction
            // is disposed.
            t.CommitAsync();
         }
      }
      /********************************************************************/
      public void Dispose()
      {
         // Subclasses release their resources in Dispose(bool); this class declares no finalizer,
         // so the suppress call only matters for a derived finalizer.
         Dispose(true);
         GC.SuppressFinalize(this);
      }
   }
}
