/*
 * Tracks one highlighted port on one node, exposed as ActivePort and ActiveNode. Update derives
 * them from picked items filtered by a PortPredicate, and Suppress is a separate call that takes
 * no arguments.
 */
using System.Collections.Generic;

using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Drawing.Events;
using Velroren.Production.Common.Visualization.Drawing.Impl;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Model.Impl;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
   /// <summary>
   /// Decides, from a node Id and a port, whether that port may be highlighted; Update receives it
   /// as canHighlight.
   /// </summary>
   public delegate bool PortPredicate(Id nodeId, Port port);

   public interface IPortHighlighter
   {
      Port ActivePort { get; }

      Id ActiveNode { get; }

      void Update(IEnumerable<IPickedItem> pickedItems, PortPredicate canHighlight);

      void Suppress();
   }
}
