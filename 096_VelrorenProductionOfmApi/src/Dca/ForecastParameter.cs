namespace Velroren.Production.Ofm.Api.Dca
{
    /// <summary>
    /// One named value of a forecast segment (qi, Di, b, ti, te, EUR...) with its unit.
    /// </summary>
    public class ForecastParameter
    {
        public ForecastParameter(string name, string displayName, double value, string unit)
        {
            Name = name;
            DisplayName = displayName;
            Value = value;
            Unit = unit;
        }

        public string Name { get; }

        public string DisplayName { get; }

        public double Value { get; set; }

        public string Unit { get; internal set; }
    }
}
