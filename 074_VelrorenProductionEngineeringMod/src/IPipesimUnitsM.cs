using System.Collections.Generic;


namespace Velroren.Production.Engineering.Model.Infrastructure
{
    /// <summary>
    /// provides methods that converts measurement value from SI to a specific unit 
    /// and vice versa. This can be used by components outside the model.
    /// </summary>
    public interface IPipesimUnitsM
    {
        /// <summary>
        /// Performs an in-place conversion of 'engineValue' from UnitFunctions.Field to UnitFunctions.SI values using the 
        /// with provided number of user entered parameters.
        /// </summary>
        /// <param name="classNum">An integer value representing a measurement specified in NuPhaseUnits.dat</param>
        /// <param name="engineValue">'field' value unit (Sm3/hr, m/m (meters), Rm3/hr..) to be converted into 'SI' unit.</param>
        /// <param name="parameters">an list of parameters(in 'UnitFunctions.Field') required or optional for converting from field to SI.</param>
        /// <returns>Value in SI unit (ex, m3/sec, (m/m,meter, ...)</returns>
        double ConvertEngineFieldUnitToSi(int classNum, double engineValue, params double[] parameters);

        /// <summary>
        /// Converts 'engineValue' from UnitFunctions.Field to UnitFunctions.SI values using the 
        /// with provided number of user entered parameters.
        /// </summary>
        /// <param name="classNum">An integer value representing a measurement specified in NuPhaseUnits.dat</param>
        /// <param name="engineValue">an array of 'field' value unit (Sm3/hr, m/m (meters), Rm3/hr..) to be converted into 'SI' unit.</param>
        /// <param name="parameters">an list of parameters(in 'UnitFunctions.Field') required or optional for converting from field to SI.</param>
        /// <returns>Value in SI unit (ex, m3/sec, (m/m,meter, ...)</returns>
        IEnumerable<double> ConvertEngineFieldUnitToSi(int classNum, double[] engineValue, params double[] parameters);

        /// <summary>
        /// Converts to SI from the gauge unit with user entered values.
        /// </summary>
        /// <param name="symbol">The unit which should be converted (must be defined as a CustomComonUnits checkpoint).</param>
        /// <param name="val">The value which should be converted.</param>
        /// <param name="param1">The parameter required for the conversion from the unit directly to SI.</param>
        double ConvertGaugeUnitToSi(string symbol, double val, double param1);

        /// <summary>
        /// Converts SI to the gauge unit in user entered values with specified parameters.
        /// </summary>
        /// <param name="symbol">The unit to which the value is to be converted (must be defined as a CustomComonUnits checkpoint)</param>
        /// <param name="valInSi">The value in SI unit which should be converted.</param>
        /// <param name="param1">The parameter required for the conversion from SI directly to the unit.</param>
        /// <returns>converted val</returns>
        double ConvertSiToGaugeUnit(string symbol, double valInSi, double param1);

        

        /// <summary>
        /// Converts to SI from the given unit with user entered values.
        /// </summary>
        /// <param name="symbol">The unit which should be converted (must be defined as a CustomComonUnits checkpoint).</param>
        /// <param name="userValue">The value which should be converted.</param>
        /// <returns>converted val</returns>
        double ConvertUnitToSi(string symbol, double userValue);

        /// <summary>
        /// Converts the specified array of values from user entered unit to SI using the specified unit.
        /// </summary>
        /// <param name="symbol">The unit which should be converted (must be defined as a CustomComonUnits checkpoint).</param>
        /// <param name="userValues">The value which should be converted.</param>
        /// <returns>A list of double values</returns>
        IEnumerable<double> ConvertUnitToSi(string symbol, double[] userValues);

        /// <summary>
        /// Converts to the enigine/field values the UnitName unit to user entered value.
        /// </summary>
        /// <param name="unitName"></param>
        /// <param name="userValue"></param>
        /// <returns></returns>
        double ConvertUnitToEngineField(string unitName, double userValue);

        /// <summary>
        /// Converts the specified array of values from user entered unit to engine field unit using the specified unit.
        /// </summary>
        /// <param name="unitName">The unit which should be converted (must be defined as a CustomComonUnits checkpoint).</param>
        /// <param name="userValue">The value which should be converted.</param>
        /// <returns>converted val</returns>
        IEnumerable<double> ConvertUnitToEngineField(string unitName, double[] userValue);

        /// <summary>
        /// check to see what type of units are used in the specified quantity. For example, Length
        /// at an conformation checkpoint, the symbol of unit can be metric or field.
        /// 
        /// Note: This method design only for measurements exist in the file NuPhaseUnits.dat.
        /// </summary>
        /// <param name="classnum">An integer value representing the unit class number of the concerned measurement defined in NuPhaseUnits.Dat</param>
        /// <returns>the unit type(metric or field)</returns>
        string GetUnitClassMeasurement(int classnum);

        /// <summary>
        /// Returns an IEnumerable of Measurement names that are in the customized NuPhaseUnits.dat for the system
        /// Contains all the customized measurements that is in the NuPhaseUnits_Customized.dat file.
        /// </summary>
        /// <returns>customized measurements</returns>
        IEnumerable<string> GetCustomizedMeasurements();
    }
}
