namespace NORVOTOR.Data.Reporting
{
    /// <summary>
    /// Levels for <see cref="IReportSection.DiagnosticsLevel"/>: a report writes the diagnostics
    /// of every level up to its own (1 for timings, 100 for all steps).
    /// </summary>
    public static class MultiCaseDiagnostics
    {
        public const int Verbose = 100;
    }
}
