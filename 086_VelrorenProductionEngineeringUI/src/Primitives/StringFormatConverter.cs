/*
 * Formats values[0], which must be a boxed double or the cast throws, using values[1] as a .NET
 * numeric format string in the current culture; for example, 3.14159 with F2 gives 3.14. A null
 * format falls back to the default ToString.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Reflection;
using System.Windows.Data;

namespace Velroren.Production.Engineering.UI.Primitives
{
    [ExcludeFromCodeCoverage]
    [Obfuscation(Feature = "renaming", Exclude = true, StripAfterObfuscation = true, ApplyToMembers = false)]
    public class StringFormatConverter: IMultiValueConverter
  {
      public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
      {
          double value = (double)values[0];

          if (values[1] != null)
          {
              string format = values[1].ToString();

              string formatted = value.ToString(format);

              return formatted;
          }

          return value.ToString();
      }

      /// <summary>
      /// Conversion is one-way; any attempt to convert back throws.
      /// </summary>
      public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
      {
          throw new NotImplementedException();
      }
  }
}
