namespace NORVOTOR.Data.Reporting
{
    /// <summary>
    /// Specifies the type of report that should display the resulting data for the case type.
    /// </summary>
    public enum KPIReportType
    {
        /// <summary> The default report type. </summary>
        Default,

        /// <summary>
        /// KPI reports.
        /// </summary>
        KPI,

        /// <summary>
        /// MPI reports.
        /// </summary>
        MPI,

        /// <summary>
        /// DQP reports.
        /// </summary>
        DQP
    }
}
