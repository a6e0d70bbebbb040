/*
 * Converts optimizer values between SI and engine units through converters that
 * ModelUnitConverterFactory selects by measurement name. Missing values are handled differently in
 * the two directions. Toward SI, anything IsNaN flags becomes double.NaN. Toward the engine, only
 * DataHelper's NaN test is applied, and such a value is returned unchanged.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Optimizer
{
    public class OptimizerUnitConverter {
        public static bool IsNaN(double value) {
           // Any value within 0.0001 of -1e+31 counts as missing, in addition to whatever
           // DataHelper.IsNaN flags.
           if (Math.Abs(value - (-1e+31)) < 0.0001) { return true; }
           if (DataHelper.IsNaN(value)) { return true; }
           return false;
        }

        public static double ConvertValueToSI(string measurement, double value) {
            if (IsNaN(value)) { return double.NaN; }
            return ModelUnitConverterFactory.ToSIConverter(measurement)(value);
        }

        public static double ConvertValueToEngine(string measurement, double value) {
            if (DataHelper.IsNaN(value)) {
                return value;
            }
            return ModelUnitConverterFactory.ToEngineConverter(measurement)(value);
        }
    }
}
