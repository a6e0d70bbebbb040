/*
 * Wraps the question of whether a given WPF input key is currently pressed.
 */
using System.Windows.Input;

namespace Velroren.Production.Common.Visualization.Integration
{
   public interface IKeyboardWrapper
   {
      bool IsKeyDown(Key key);
   }
}
