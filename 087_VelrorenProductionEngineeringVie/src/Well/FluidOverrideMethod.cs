namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// Well Phase Ratio Override Method
    /// </summary>
    public enum FluidOverrideMethod
    {
        /// <summary>
        /// Don't use any override method
        /// </summary>
        None,
        /// <summary>
        /// Specify Phase Ratio
        /// </summary>
        PhaseRatio,
        /// <summary>
        /// Specify Gas-Liquid and Phase Ratio Coning data
        /// </summary>
        ConingData,
    }
}
