/*
 * Converts raw survey values from a named unit into the invariant-system unit of a named
 * measurement. Each call looks up the unit settings, the measurement, both units and the converter
 * afresh. Any exception along that chain is logged and becomes a null converter, which CanConvert
 * reports as false.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Ocean.Units;
using System;

namespace Velroren.Production.Engineering.Views.Catalog.SurveyDataImport
{
   static class CustomUnitConverter
   {
      public static bool CanConvert(string measurementName, string unitName)
      {
         var unitConverter = GetUnitConverter(measurementName, unitName);
         return unitConverter != null;
      }

      /// <summary>
      /// Precondition: CanConvert should be true for the same names, because a failed lookup yields
      /// null here and Convert is called on that result directly.
      /// </summary>
      public static double[] ConvertAll(string measurementName, string unitName, double[] values)
      {
         return GetUnitConverter(measurementName, unitName).Convert(values);
      }

      private static IUnitConverter GetUnitConverter(string measurementName, string unitName)
      {
         try
         {
            var unitServiceSettings = ServiceDirectory.GetService<IUnitServiceSettings>();
            var measurement = unitServiceSettings.CurrentCatalog.GetUnitMeasurement(measurementName);
            var invariantUnit = unitServiceSettings.InvariantSystem.GetUnit(measurement);
            var unit = unitServiceSettings.CurrentCatalog.GetUnit(unitName);
            return unitServiceSettings.CurrentCatalog.GetConverter(measurement, unit, invariantUnit);
         }
         catch (Exception e)
         {
            NuLogger.Error(e.Message);
            return null;
         }
      }
   }
}
