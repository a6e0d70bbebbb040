namespace Velroren.Production.Engineering.PerforationAnalysis
{
    /// <summary>
    /// Unit system for perforation analysis results.
    /// </summary>
    internal enum PerforationAnalysisUnitSystem
    {
        /// <summary>
        /// Explicit values keep each unit system's number fixed if members are reordered.
        /// </summary>
        Si = 0,
        Field = 1,
        Metric = 2
    }
}
