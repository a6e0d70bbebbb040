/*
 * Node insertion driven by a mouse event, offered both as a delegate and as an interface with the
 * same bool signature.
 */
using Velroren.Production.Common.Visualization.Drawing.Events;

namespace Velroren.Production.Common.Visualization.Integration
{
   public delegate bool InsertNodeStrategy(IMouseEventInfo info);

   public interface IInsertNodeStrategy
   {
      bool Execute(IMouseEventInfo info);
   }
}
