/*
 * Wraps a native converter map pointer as an IUnitConverter. A single float or double value is
 * passed with the stored pointer to Module1.nz, and its result is returned. An enumerator is
 * wrapped, together with this converter, in ConvertingFloatEnumerator or
 * ConvertingDoubleEnumerator.
 */
using System;
using Velroren.Ocean.Core;

namespace Velroren.Ocean.Units.Extensible.Impl
{
   /// <summary>
   /// This class wraps a Velroren.Units.UnitConverterMap.
   /// </summary>
   internal partial class ExtensibleUnitConverterImpl
      : IUnitConverter
   {
#pragma warning disable 1591

      private unsafe Velroren.Units.UnitConverterMap* converter_;

      public unsafe ExtensibleUnitConverterImpl(Velroren.Units.UnitConverterMap* converter)
      {
         this.converter_ = converter;
      }

      public virtual IFloatEnumerator Convert(IFloatEnumerator enumerator)
      {
         return new ConvertingFloatEnumerator(enumerator, this);
      }

      public virtual unsafe float Convert(float value)
      {
         return Module1.nz(converter_, value);
      }

      public virtual IDoubleEnumerator Convert(IDoubleEnumerator enumerator)
      {
         return new ConvertingDoubleEnumerator(enumerator, this);
      }

      public virtual unsafe double Convert(double value)
      {
         return Module1.nz(converter_, value);
      }

      /// <summary>
      /// Throws on a negative start, a negative length, or a range that ends past totalLength. For
      /// example, start 3, length 4 and total 6 give 7 &gt; 6 and throw naming totalLength, while
      /// start 6, length 0 and total 6 pass.
      /// </summary>
      private static void testArgumentRange(int startIndex, int length, int totalLength)
      {
         if (startIndex < 0)
            throw new ArgumentOutOfRangeException("startIndex");
         if (length < 0)
            throw new ArgumentOutOfRangeException("length");
         if (startIndex + length > totalLength)
            throw new ArgumentOutOfRangeException("totalLength");
      }
#pragma warning restore 1591
   }
}
