/*
 * Declares a telemetry channel contract whose only operation is flushing.
 */
namespace Velroren.AppEvents.Engine
{
    public interface ITelemetryChannel
    {
        void Flush();
    }
}
