namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    /// <summary>
    /// Defaults only the PCP operating-speed test parameter, returning the pump's operating speed
    /// for that key and NaN for any other.
    /// </summary>
    public class PCPTestParameterDefaultValueProvider : NamedItemTestParameterDefaultValueProvider<PCP>
    {
        public override double DefaultValue
        {
            get
            {
                if (this.PropertyKeyConstant == PCP.OperationSpeedPropertyKey)
                {
                    return this.NamedItem.OperatingSpeed;
                }
                return double.NaN;
            }
        }

        public override object Clone()
        {
            // The clone carries no item or key; set them before reading DefaultValue.
            return new PCPTestParameterDefaultValueProvider();
        }
    }
}
