namespace Velroren.Ocean.Units.Impl
{
   class SpecTranslator
   {
      /// <summary>
      /// The private constructor prevents instances from being created outside this class.
      /// </summary>
      private SpecTranslator()
      {
      }
   }
}
