/*
 * Kinds of simulation message; Error is the zero default.
 */
namespace Velroren.Production.Engineering.WebApiClient.Resources.Simulate
{
    public enum SimulationMessageType
    {
        Error,
        Warning,
        Info,
        Console
    }
}
