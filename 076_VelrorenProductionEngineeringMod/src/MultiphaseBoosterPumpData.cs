/*
 * Plain holder for a pump's data file, model and display model strings.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class MultiphaseBoosterPumpData
    {
        public string DataFile { get; set; }

        public string PumpModel { get; set; }

        public string DisplayPumpModel { get; set; }
    }
}
