/*
 * Declares an internal class with no members or state.
 */
namespace Velroren.Ocean.Units.Impl
{
   internal class ManagedBridge
   {
   }
}
