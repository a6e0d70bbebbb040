/*
 * Contract for forcing pending changes to be committed on demand.
 */
namespace Velroren.Production.Engineering.UI.Infrastructure
{
    public interface ICommitChanges
    {
        void ForceCommit();
    }
}
