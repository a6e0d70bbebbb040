/*
 * Base for report generators that work on a collection, identified by a settable CollectionID.
 */
using NORVOTOR.Data;
using NORVOTOR.Data.PSEntities;

namespace NORVOTOR.Data.Reporting
{
    public abstract class CollectionReportGenerator : ReportGenerator
    {
        public long CollectionID
        {
            get;
            set;
        }
    }
}
