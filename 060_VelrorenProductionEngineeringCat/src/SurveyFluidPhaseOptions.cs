namespace Velroren.Production.Engineering.Catalogs
{
    /// <summary>
    /// Number of fluid phases a survey uses.
    /// </summary>
    public enum SurveyFluidPhaseOptions
    {
        TwoPhase,
        ThreePhase,
        MultiPhase
    }
}
