/*
 * Wraps a native converter map pointer as an IUnitConverter. A single value is passed with the
 * stored pointer to Module1.nz, and an enumerator is wrapped together with this converter. The
 * private helpers hold the argument rules for arrays and array ranges.
 */
using System;

namespace Velroren.Ocean.Units.Impl
{
   /// <summary>
   /// This class wraps a Velroren.Units.UnitConverterMap.
   /// </summary>
   internal partial class UnitConverterImpl
      : IUnitConverter
   {
      private unsafe Velroren.Units.UnitConverterMap* converter_;

      /// <summary>
      /// Throws on a negative start or length, or on a range past totalLength. For example, start
      /// 2, length 3 and total 5 pass because 5 is not greater than 5, while start 3, length 3 and
      /// total 5 throw naming totalLength.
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

      /// <summary>
      /// A null array throws ArgumentNullException and an empty array throws ArgumentException,
      /// both naming values, so an array that passes has at least one element.
      /// </summary>
      private static void testArrayArgument(float[] values)
      {
         if (null == values)
            throw new ArgumentNullException("values");
         if (values.Length == 0)
            throw new ArgumentException("Zero length array passed.", "values");
      }

      /// <summary>
      /// Applies the same rules as the float overload, for double arrays.
      /// </summary>
      private static void testArrayArgument(double[] values)
      {
         if (null == values)
            throw new ArgumentNullException("values");
         if (values.Length == 0)
            throw new ArgumentException("Zero length array passed.", "values");
      }

      public unsafe UnitConverterImpl(Velroren.Units.UnitConverterMap* converter)
      {
         this.converter_ = converter;
      }

      public virtual IFloatEnumerator Convert(IFloatEnumerator enumerator)
      {
         return new ConvertingFloatEnumerator(enumerator, this) as IFloatEnumerator;
      }

      public virtual unsafe float Convert(float value)
      {
         return Module1.nz(converter_, value);
      }

      public virtual IDoubleEnumerator Convert(IDoubleEnumerator enumerator)
      {
         return new ConvertingDoubleEnumerator(enumerator, this) as IDoubleEnumerator;
      }

      public virtual unsafe double Convert(double value)
      {
         return Module1.nz(converter_, value);
      }
   }
}
