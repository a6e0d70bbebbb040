namespace PipesimCSLink
{
    /// <summary>
    /// Characterisation choices a compositional fluid is built with (PsCompositionalFluid.SetGfa);
    /// a setting left Unset keeps the engine's default.
    /// </summary>
    public class CharacterizationControlSettings
    {
        public FlashPackage FlashPackage { get; set; }

        public ControlSystem ControlSystem { get; set; }

        public AcentricFactorCorrelation AcentricFactorCorrelation { get; set; }

        public CriticalPropertiesCorrelation CriticalPropertiesCorrelation { get; set; }

        public EosVolumeShiftCorrelation EosVolumeShiftCorrelation { get; set; }

        public ThermalCoefficientsCorrelation ThermalCoefficientsCorrelation { get; set; }

        public BicCorrelation BicCorrelation { get; set; }
    }
}
