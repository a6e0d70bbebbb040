/*
 * Supplies blank skin-value records through a factory property. Each read of Empty builds a new
 * SkinValues, so callers never share or change a common instance. SkinValues starts every skin
 * term at zero, and ResetIfNotSet later replaces any term holding NaN, an infinity, the DataHelper
 * no-value marker or 1e+31 with zero, while real values stay as they are.
 */
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Simulation.Components
{
    public static class SkinValuesFactory
    {
        /// <summary>
        /// Creates a blank instance of the skin values.
        /// </summary>
        public static ISkinValues Empty
        {
            // Returns a fresh object on every access rather than a cached one.
            get
            {
                return new SkinValues();
            }
        }
    }

    internal class SkinValues : ISkinValues
    {
        public SkinValues()
        {
            DamagedZoneSkin = 0.0;
            PerforationSkin = 0.0;
            CompactedZoneSkin = 0.0;
            PartialPenetrationSkin = 0.0;
            DeviationSkin = 0.0;
            FracPackSkin = 0.0;
            MechanicalSkin = 0.0;
            DynamicSkinSkin = 0.0;
        }

        /// <summary>
        /// Turns marker or non-finite inputs into zero so later arithmetic only sees real numbers;
        /// for example, a DamagedZoneSkin of NaN or 1e+31 becomes 0.0, while 2.5 stays 2.5.
        /// CalculationValid is not changed.
        /// </summary>
        public void ResetIfNotSet()
        {
            DamagedZoneSkin = IsSpecified(DamagedZoneSkin) ? DamagedZoneSkin : 0.0;
            PerforationSkin = IsSpecified(PerforationSkin) ? PerforationSkin : 0.0;
            CompactedZoneSkin = IsSpecified(CompactedZoneSkin) ? CompactedZoneSkin : 0.0;
            PartialPenetrationSkin = IsSpecified(PartialPenetrationSkin) ? PartialPenetrationSkin : 0.0;
            DeviationSkin = IsSpecified(DeviationSkin) ? DeviationSkin : 0.0;
            GravelPackSkin = IsSpecified(GravelPackSkin) ? GravelPackSkin : 0.0;
            FracPackSkin = IsSpecified(FracPackSkin) ? FracPackSkin : 0.0;
            MechanicalSkin = IsSpecified(MechanicalSkin) ? MechanicalSkin : 0.0;
            DynamicSkinSkin = IsSpecified(DynamicSkinSkin) ? DynamicSkinSkin : 0.0;
        }

        #region ISkinValues Members

        public double DamagedZoneSkin { get; set; }

        public double PerforationSkin { get; set; }

        public double CompactedZoneSkin { get; set; }

        public double PartialPenetrationSkin { get; set; }

        public double DeviationSkin { get; set; }

        public double GravelPackSkin { get; set; }

        public double FracPackSkin { get; set; }

        public double MechanicalSkin { get; set; }

        public double DynamicSkinSkin { get; set; }

        public bool CalculationValid { get; set; }
        
        #endregion

        /// <summary>
        /// Determines if the given value is set
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool IsSpecified(double value)
        {
            // AlmostEqual is used instead of == so values that are only close to the markers also
            // count as unset.
            return !double.IsNaN(value) && !double.IsInfinity(value) && !DataHelper.AlmostEqual(value, DataHelper.NoValueDouble) && !DataHelper.AlmostEqual(value, 1e+31);
        }
    }
}
