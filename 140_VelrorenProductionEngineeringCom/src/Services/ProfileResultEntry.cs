using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>The results of one simulation task execution, as the result views receive them.</summary>
    public class ProfileResultEntry
    {
        public ProfileResultEntry(DurableId taskExecutionDurableId, ICollection<Result> results)
        {
            TaskExecutionDurableId = taskExecutionDurableId;
            Results = results;
        }

        public DurableId TaskExecutionDurableId { get; }

        public ICollection<Result> Results { get; }
    }
}
