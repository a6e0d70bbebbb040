namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    /// <summary>
    /// This class is used to determine Min-Max range for Skin parameter. Since skin can be 0, 
    /// we need to ensure we have default range for both 0 and other values.
    /// </summary>
    public class MinMaxValueForSkinProvider : MinMaxValueFromXProvider
    {
        public MinMaxValueForSkinProvider(double x) : base(x)
        {
        }

        public override double MinValue(double initialValue)
        {
            if (!DataHelper.AlmostEqual(initialValue, 0))
            {
                return base.MinValue(initialValue);
            }

            // Use a default range of [-5, 5] otherwise.
            return -5;
        }

        public override double MaxValue(double initialValue)
        {
            if (!DataHelper.AlmostEqual(initialValue, 0))
            {
                return base.MaxValue(initialValue);
            }

            // Use a default range of [-5, 5] otherwise.
            return 5;
        }
    }
}
