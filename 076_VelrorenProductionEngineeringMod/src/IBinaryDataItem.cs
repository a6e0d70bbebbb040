/*
 * Exposes BulkData as a read-only Stream, so callers can read it but not replace it through this
 * interface.
 */
using System.Data.Common;
using System.IO;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IBinaryDataItem
    {
        Stream BulkData { get; }
    }
}
