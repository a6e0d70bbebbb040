/*
 * Describes one keyword entry. Only the durable id is required when the object is built; keyword,
 * label, branch name, branch id and uid are set afterwards and start as null or zero.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    public class KeywordInfo : IKeywordInfo
    {
        public KeywordInfo(DurableId id)
        {
            DurableId = id;
        }

        public string Keyword { get; set; }

        public string Label { get; set; }

        public string BranchName { get; set; }

        public string BranchId { get; set; }

        public int Uid { get; set; }

        public DurableId DurableId { get; set; }
    }
}
