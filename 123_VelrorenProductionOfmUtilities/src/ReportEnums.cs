// Written for this build: the batch-report reader uses these enums but the first commit does not
// hold them. The members are the ones its files name.
namespace Velroren.Production.Ofm.Utilities
{
    /// <summary>
    /// Which dates a report test covers.
    /// </summary>
    public enum ReportDateType
    {
        LastDate,
        AtDate,
        DateRange,
        AllDates
    }

    /// <summary>
    /// Frequency at which report results are given.
    /// </summary>
    public enum ReportFrequency
    {
        eResultFrequencyAllRows,
        eResultFrequencyAuto,
        eResultFrequencyAnnual,
        eResultFrequencySemiAnnual,
        eResultFrequencyQuarterly,
        eResultFrequencyMonthly,
        eResultFrequencyDaily,
        eResultFrequencyHourly,
        eResultFrequencyMinute,
        eResultFrequencySecond
    }

    /// <summary>
    /// Kind of step that selects the entities of a report test.
    /// </summary>
    public enum StepType
    {
        Category,
        Pattern,
        Archive,
        Completion,
        Wellbore
    }
}
