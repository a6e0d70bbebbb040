/*
 * Declares the two ends of an anonymous-pipe telemetry channel: a deserializer over the client
 * stream and a serializer over the server stream. Each is typed to one ITelemetry kind and leaves
 * connecting, reading and writing to subclasses.
 */
namespace Velroren.Petrel.Apm.Pipes.Transfer;

using System.IO.Pipes;
using Microsoft.ApplicationInsights.Channel;

public abstract class ATelemetryPipeDeserializer<T> where T : ITelemetry
{
    /// <summary>
    /// Subclasses read from the stream given at construction; the base class never opens, replaces
    /// or disposes it.
    /// </summary>
    protected AnonymousPipeClientStream stream;

    protected ATelemetryPipeDeserializer(AnonymousPipeClientStream stream)
    {
        this.stream = stream;
    }

    public abstract bool Connect();
    public abstract T Read();
}

public abstract class ATelemetryPipeSerializer<T> where T : ITelemetry
{
    bool autoFlush;
    protected AnonymousPipeServerStream stream;

    protected ATelemetryPipeSerializer(AnonymousPipeServerStream stream)
    {
        this.stream = stream;
    }

    public virtual bool AutoFlush
    {
        get => autoFlush;
        set
        {
            if (value != autoFlush)
            {
                autoFlush = value;
            }
        }
    }

    internal abstract bool Connect();
    internal abstract void Write(T telemetry);
}
