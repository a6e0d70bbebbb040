/*
 * Extends IWellCalibrationTestData with key lookups returning WellCalibrationScalarItem or
 * WellCalibrationParameterFactor objects, one scalar lookup also matching a NamedItem, plus a
 * result test name, a read-only IsNormalizedTest and a settable IsIntake.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface ICalibrationTestDataKeywordWriter : IWellCalibrationTestData
    {
        string GetResultTestName();
        WellCalibrationScalarItem GetCalibrationScalarItemFromPropertyKey(string propertyKey);
        WellCalibrationScalarItem GetCalibrationScalarItemFromPropertyKeyAndNamedItem(string propertyKey, NamedItem namedItem);
        WellCalibrationParameterFactor GetCalibrationParameterFromKey(string parameterKey);
        WellCalibrationScalarItem GetCalibrationScalarItemFromKey(string parameterKey);
        bool IsNormalizedTest { get; }
        bool IsIntake { get; set; }
    }
}
