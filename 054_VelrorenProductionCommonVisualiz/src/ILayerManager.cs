/*
 * Base contract for disposable layer managers: delete a layer by Id, toggle a layer's visibility,
 * or test whether an Id is held.
 */
using System;

using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
   public interface ILayerManager : IDisposable
   {
      void Delete(Id imageLayerId);

      void SetVisibility(Id id, bool isVisible);

      bool Contain(Id id);
   }
}
