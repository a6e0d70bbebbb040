/*
 * Multi-case report generator that holds the application root collection passed in at construction
 * and exposes it as a settable property.
 */
using NORVOTOR.Data.PSEntities;
using NORVOTOR.Utilities;

namespace NORVOTOR.Data.Reporting
{
    public class MeterHistoryReportGenerator : MultiCaseReportGenerator
    {
        public MeterHistoryReportGenerator(PetroSIM_Collections appRoot)
        {
            ApplicationRoot = appRoot;
        }

        public PetroSIM_Collections ApplicationRoot { get; set; }
    }
}
