using Velroren.Ocean.Units.Impl;

namespace Velroren.Ocean.Units.Impl
{
   /// <summary>
   /// This class implements a concrete factory of identity converters.
   /// </summary>
   internal class IdentityConverterFactoryImpl : IUnitConverterFactory
   {
      #region IUnitConverterFactory Members

      /// <summary>
      /// Returns converter for the same units - identity converter.
      /// </summary>
      /// <param name="from">from</param>
      /// <param name="to">to</param>
      /// <returns>Identity converter</returns>
      public virtual IIdentityConverter GetConverter(IUnit from, IUnit to)
      {
         return new IdentityConverterImpl();
      }

      #endregion
   }
}
