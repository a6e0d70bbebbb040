/*
 * Defines combinable telemetry destinations; Sundry is 17, setting both bits, and the last two
 * members are aliases.
 */
using System;


namespace Velroren.Petrel.Apm
{
    [Flags, Serializable]
    public enum TelemetryTarget
    {
        None         = 0,
        File         = 1,
        AppInsights  = 16,
        Sundry       = File + AppInsights,
        LocalFile    = File,
        ApplicationInsights = AppInsights,
    }
}
