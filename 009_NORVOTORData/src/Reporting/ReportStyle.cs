/*
 * Report layouts, with Default set to -1, outside the layouts numbered from zero.
 */
namespace NORVOTOR.Data.Reporting
{
	public enum ReportStyle
	{
		Default = -1,
		SingleCase = 0,
		TimeSeries = 1,
		CaseCompare = 2
	}
}
