namespace Velroren.Production.Engineering.PerforationAnalysis
{
    /// <summary>
    /// The caption shown above one gun system's cross-section picture: gun, charge weight and OD,
    /// phasing and shot density, and the rock the gun shoots into.
    /// </summary>
    public class PerforationSystemHeader
    {
        public string GunNameWeight { get; set; }

        public string GunPhasingDensity { get; set; }

        public string RockType { get; set; }

        public string RockUCS { get; set; }

        public string VerticalStress { get; set; }

        public string PorePressure { get; set; }
    }
}
