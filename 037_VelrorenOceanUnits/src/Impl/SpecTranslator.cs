/*
 * The private parameterless constructor blocks new SpecTranslator() from outside the class.
 */
namespace Velroren.Ocean.Units.Impl
{
   partial class SpecTranslator
   {
      private SpecTranslator()
      {
      }
   }
}
