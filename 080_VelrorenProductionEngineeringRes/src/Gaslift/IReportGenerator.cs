/*
 * Creates a PDF report and answers two boolean availability checks.
 */
namespace Velroren.Production.Engineering.Results.Gaslift
{
    public interface IReportGenerator
    {
        void GeneratePdfReport();
        bool CanGenerateReport();
        bool ReportDataAvailable();
    }
}
