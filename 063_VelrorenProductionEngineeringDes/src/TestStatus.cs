/*
 * Lifecycle states of a test: waiting, running, completed or failed.
 */
namespace Velroren.Production.Engineering.Desktop
{
    public enum TestStatus
    {
        Waiting,
        Running,
        Completed,
        Failed
    }
}
