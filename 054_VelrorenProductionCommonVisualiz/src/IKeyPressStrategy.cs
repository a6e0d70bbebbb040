/*
 * Parameterless key-press action, offered as a delegate and as an equivalent interface.
 */
namespace Velroren.Production.Common.Visualization.Integration
{
   public delegate void KeyPressStrategy();

   public interface IKeyPressStrategy
   {
      void Execute();
   }
}
