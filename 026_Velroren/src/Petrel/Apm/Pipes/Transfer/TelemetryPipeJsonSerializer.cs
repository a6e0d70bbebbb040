namespace Velroren.Petrel.Apm.Pipes.Transfer;

using System;
using System.IO.Pipes;
using System.Text;
using Microsoft.ApplicationInsights.Channel;
using Microsoft.ApplicationInsights.DataContracts;
using Newtonsoft.Json;
using Velroren.Petrel.Apm.Pipes.Types;

/// <summary>
/// Writes each event or exception to the pipe as its token (magic bits, type, length of the
/// JSON) followed by the JSON of its pipe form.
/// </summary>
public class TelemetryPipeJsonSerializer : ATelemetryPipeSerializer<ITelemetry>
{
    public TelemetryPipeJsonSerializer(AnonymousPipeServerStream stream) : base(stream)
    {
    }

    internal override bool Connect() => stream.IsConnected;

    internal override void Write(ITelemetry telemetry)
    {
        var isException = telemetry is ExceptionTelemetry;
        var token = isException ? TelemetryPipeTokens.ExceptionToken : TelemetryPipeTokens.EventToken;
        var pipeTelemetry = isException ? PipeTelemetry.Cast<ExceptionTelemetry>(telemetry) : PipeTelemetry.Cast<EventTelemetry>(telemetry);
        var json = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(pipeTelemetry));
        token.Length = (ushort)json.Length;
        stream.Write(BitConverter.GetBytes(token.Token), 0, sizeof(ulong));
        stream.Write(json, 0, json.Length);
        if (AutoFlush) stream.Flush();
    }
}
