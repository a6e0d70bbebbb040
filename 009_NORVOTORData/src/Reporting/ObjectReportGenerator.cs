/*
 * Base for report generators that work on a single object, identified by a settable ObjectID.
 */
using NORVOTOR.Data;
using NORVOTOR.Data.PSEntities;

namespace NORVOTOR.Data.Reporting
{
    public abstract class ObjectReportGenerator : ReportGenerator
    {
        public long ObjectID
        {
            get;
            set;
        }
    }
}
