/*
 * Fetches gas-lift design results asynchronously and hands them to a callback rather than
 * returning them.
 */
using System.Threading.Tasks;

namespace Velroren.Production.Engineering.Results.Gaslift
{
    public interface IGLDesignResultsProvider
    {
        Task RetrieveResults(System.Action<GLDesignResults> resultsReadyAction);
    }
}
