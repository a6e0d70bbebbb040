namespace Velroren.Production.Engineering.Catalogs
{
    /// <summary>
    /// Number of fluid phases a survey uses.
    /// </summary>
    public enum SurveyFluidPhaseOptions
    {
        TwoPhase,
        ThreePhase,
        // Named by callers of another version; no value of this model sets them.
        MultiPhase,
        Liquid = 3,
        Stratifying = 4,
    }
}
