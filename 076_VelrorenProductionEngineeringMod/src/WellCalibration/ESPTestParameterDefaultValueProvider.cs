
/*
 * Gives a test default only for the ESP frequency key, taken from the bound ESP's operating
 * frequency; every other key yields NaN. Clone returns a fresh provider without the bound ESP or
 * key.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    public class ESPTestParameterDefaultValueProvider : NamedItemTestParameterDefaultValueProvider<ESP>
    {
        public override double DefaultValue
        {
            get
            {
                switch (PropertyKeyConstant)
                {
                    case Properties.Constants.ESP_Frequency:
                        return NamedItem.OperatingFrequency;
                    default:
                        return double.NaN;
                }
            }
        }

        public override object Clone()
        {
            return new ESPTestParameterDefaultValueProvider();
        }
    }
}
