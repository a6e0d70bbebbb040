using System;
using Velroren.Ocean.Core;

namespace Velroren.Ocean.Units.Impl
{
   /// <summary>
   /// This class implements a concrete identity converter (engine in this case does nothing).
   /// </summary>
   internal class IdentityConverterImpl : IIdentityConverter
   {
      private static void testArgumentRange(int startIndex, int length, int totalLength)
      {
         if (startIndex < 0)
            throw new ArgumentOutOfRangeException("startIndex");
         if (length < 0)
            throw new ArgumentOutOfRangeException("length");
         if (startIndex + length > totalLength)
            throw new ArgumentOutOfRangeException("totalLength");
      }

      #region IUnitConverter Members

      /// <summary>
      /// Converts enumerator values. (Copies enumerator).
      /// </summary>
      /// <param name="enumerator">Enumerator to convert</param>
      /// <returns>Converted enumerator</returns>
      public virtual IFloatEnumerator Convert(IFloatEnumerator enumerator)
      {
         // Null is rejected at once, before the lazy enumerator is built, so the error appears at
         // the call site.
         ArgumentValidation.CheckForNullReference(enumerator, "enumerator");
         return new ConvertingFloatEnumerator(enumerator, this) as IFloatEnumerator;
      }

      /// <summary>
      /// Converts values in array - identity operation.
      /// </summary>
      /// <returns>Converted array</returns>
      public virtual float[] Convert(float[] values)
      {
         ArgumentValidation.CheckForNullReference(values, "values");
         // A copy is returned so that callers can change the result without touching the input. An
         // empty array gives an empty copy.
         return values.Clone() as float[];
      }

      /// <summary>
      /// Converts range of values in array - identity operation.
      /// </summary>
      /// <param name="values">array of values</param>
      /// <param name="startIndex">start index in array</param>
      /// <param name="length">length of range</param>
      public virtual void Convert(float[] values, int startIndex, int length)
      {
         ArgumentValidation.CheckForNullReference(values, "values");
         // A zero length skips all validation, so any startIndex passes, even a negative or
         // out-of-range one. Otherwise, for example, start 4 and length 2 on a 5-element array
         // throws because 6 > 5.
         if (length != 0)
            testArgumentRange(startIndex, length, values.Length);
         // else -- nothing, empty range
      }

      /// <summary>
      /// Converts value - identity conversion (return same value).
      /// </summary>
      /// <param name="value">Conversion from units</param>
      /// <returns>Conversion to units</returns>
      public virtual float Convert(float value)
      {
         // The value is returned unchanged, including NaN and infinities.
         return value;
      }

      /// <summary>
      /// Converts enumerator values. (Copies enumerator).
      /// </summary>
      /// <param name="enumerator">Enumerator to convert</param>
      /// <returns>Converted enumerator</returns>
      public virtual IDoubleEnumerator Convert(IDoubleEnumerator enumerator)
      {
         // Null is rejected eagerly, for the same reason as the float overload.
         ArgumentValidation.CheckForNullReference(enumerator, "enumerator");
         return new ConvertingDoubleEnumerator(enumerator, this) as IDoubleEnumerator;
      }

      /// <summary>
      /// Converts values in array - identity operation.
      /// </summary>
      /// <returns>Converted array</returns>
      public virtual double[] Convert(double[] values)
      {
         ArgumentValidation.CheckForNullReference(values, "values");
         // A copy is returned, matching the float overload.
         return values.Clone() as double[];
      }

      /// <summary>
      /// Converts range of values in array - identity operation.
      /// </summary>
      /// <param name="values">array of values</param>
      /// <param name="startIndex">start index in array</param>
      /// <param name="length">length of range</param>
      public virtual void Convert(double[] values, int startIndex, int length)
      {
         ArgumentValidation.CheckForNullReference(values, "values");
         // The rule matches the float overload: a zero-length range is accepted without any index
         // checks, and the values are never changed.
         if (length != 0)
            testArgumentRange(startIndex, length, values.Length);
         // else -- nothing, empty range
      }

      /// <summary>
      /// Converts value - identity conversion (return same value).
      /// </summary>
      /// <param name="value">Conversion from units</param>
      /// <returns>Conversion to units</returns>
      public virtual double Convert(double value)
      {
         // The identity conversion returns the input bit for bit.
         return value;
      }

      #endregion
   }
}
