/*
 * Reads typed values out of LAS parameters and falls back to parsing text when a parameter's
 * stored type differs from the one asked for. Dates are parsed with the current culture and become
 * DateTime.MinValue on failure.
 */
using System;
using System.Globalization;
using Velroren.Petrel.Log.IO.Las;


namespace Velroren.Production.Engineering.Views.Catalog.SurveyDataImport
{
   static class PetrelLasReaderParameterParser
   {
      /// <summary>
      /// Captured once when the class is first used, so a later change to the thread culture does
      /// not affect date parsing.
      /// </summary>
      private static readonly CultureInfo cultureInfo = CultureInfo.CurrentCulture;

      /// <summary>
      /// Unparsable text becomes NaN instead of throwing. Parsing uses the invariant culture, so a
      /// full stop is the decimal separator under every culture.
      /// </summary>
      public static double ConvertToDouble(string value)
      {
         double result;
         return !double.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture.NumberFormat, out result) ? double.NaN : result;
      }

      public static DateTime GetDateTime(IParameter parameter)
      {
         return parameter.DataType != typeof(DateTime) ? ConvertToDateTime(GetString(parameter)) : parameter.GetValue<DateTime>();
      }

      public static double GetDouble(IParameter parameter)
      {
         return parameter.DataType != typeof(double) ? ConvertToDouble(GetString(parameter)) : parameter.GetValue<double>();
      }

      public static string GetString(IParameter parameter)
      {
         if (parameter.DataType == typeof(string))
         {
            return parameter.GetValue<string>();
         }

         // Only string parameters can be read as text, so the fallbacks in GetDateTime and
         // GetDouble throw here for any other stored type.
         throw new NotImplementedException(parameter.DataType.ToString());
      }

      private static DateTime ConvertToDateTime(string value)
      {
         // Tabs become spaces so that a tab between the date and time parts still parses.
         var modifiedValue = value.Replace('\t', ' ');
         DateTime result;
         return !DateTime.TryParse(modifiedValue, cultureInfo.DateTimeFormat, DateTimeStyles.None, out result) ? DateTime.MinValue : result;
      }
   }
}
