using System.Collections.Generic;

using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
   /// <summary>
   /// Selection by a single Id or by a read-only collection of Ids, where each call also takes the
   /// Shift key state.
   /// </summary>
   public interface ISelectStrategy
   {
      void SelectBest(Id id, bool shiftPressed);

      void SelectMany(IReadOnlyCollection<Id> ids, bool shiftPressed);
   }
}
