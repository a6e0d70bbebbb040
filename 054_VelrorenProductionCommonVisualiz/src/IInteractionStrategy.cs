/*
 * Mouse-button interaction handler in two interchangeable shapes: a delegate and an interface with
 * the same void signature.
 */
using Velroren.Production.Common.Visualization.Drawing.Events;

namespace Velroren.Production.Common.Visualization.Integration
{
   public delegate void InteractionStrategy(IMouseButtonEventInfo info);

   public interface IInteractionStrategy
   {
      void Execute(IMouseButtonEventInfo info);
   }
}
