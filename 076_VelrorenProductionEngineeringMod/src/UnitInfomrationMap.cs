/*
 * Data holder pairing a unit string with its measurement string.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class UnitInfomrationMap
    {
        public string Unit { get; set; }
        public string UnitMeasurement { get; set; }
    }
}
