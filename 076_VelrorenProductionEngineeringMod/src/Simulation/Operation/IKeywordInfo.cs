/*
 * Settable record tying an engine keyword and its label to a branch name, an integer Uid and a
 * DurableId.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// The interface for KeywordInfo.
    /// </summary>
    public interface IKeywordInfo
    {
        string Keyword { get; set; }
        string Label { get; set; }
        string BranchName { get; set; }
        int Uid { get; set; }
        DurableId DurableId { get; set; }
    }
}
