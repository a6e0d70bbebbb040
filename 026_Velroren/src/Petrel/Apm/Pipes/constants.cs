/*
 * Holds shared pipe constants: an acknowledgement text and a set of prebuilt TelemetryPipeToken
 * values.
 */
namespace Velroren.Petrel.Apm.Pipes;

public static class TelemetryConstants
{
    public static readonly string ConnectionString = "00000000-0000-0000-0000-000000000000"; // guid
    public static readonly string AcknowledgeMessage = "ConnectionStringReceived";
}

public static class TelemetryPipeTokens
{
    public static TelemetryPipeToken NullToken = new() {Token = 0};
    /// <summary>
    /// Every token except NullToken carries the same MagicBits value, and the typed tokens differ
    /// only in Type, so MagicBits alone cannot tell them apart.
    /// </summary>
    public static TelemetryPipeToken MagicToken = new() {MagicBits = 0xFEFEFEFE};
    public static TelemetryPipeToken EventToken = new() {MagicBits = 0xFEFEFEFE, Type = TelemetryPipeTokenType.Event};

    public static TelemetryPipeToken ExceptionToken = new()
        {MagicBits = 0xFEFEFEFE, Type = TelemetryPipeTokenType.Exception};

    public static TelemetryPipeToken MetricToken = new() {MagicBits = 0xFEFEFEFE, Type = TelemetryPipeTokenType.Metric};
    public static TelemetryPipeToken TraceToken = new() {MagicBits = 0xFEFEFEFE, Type = TelemetryPipeTokenType.Trace};
}
