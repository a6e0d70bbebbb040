/*
 * Contract for inserting a connection: it checks whether one may start at an item's port or be
 * completed from a template, and then inserts and styles it.
 */
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
   public interface IInsertConnectionStrategy
   {
      bool CanCompleteConnection(IConnectionTemplate connection);

      bool CanStartConnection(Id fromItemId, Port fromPort);

      void InsertConnection(IConnectionTemplate connection);

      void StyleConnection(IConnection connection);
   }
}
