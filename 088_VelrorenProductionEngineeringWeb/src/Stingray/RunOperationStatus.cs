/*
 * Run states in order; Pending is zero, so it is the default.
 */
namespace Velroren.Production.Engineering.WebApi.Stingray
{
    public enum RunOperationStatus {
        Pending,
        Running,
        Finished,
    }
}
