/*
 * Sends an Avro-encoded request record to a subclass-named queue on a shared connection and
 * decodes the reply bytes into a response record. Calculate chains the two static helpers around
 * the connection call, and either helper can also be used alone.
 */
using Avro;
using Avro.IO;
using Avro.Specific;
using System.IO;
using System.Linq;
using System.Threading;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management
{

    internal abstract class BaseCapability
    {
        protected readonly IMessageConnection _connection;
        protected abstract string RequestQueueName { get; }

        protected BaseCapability(IMessageConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// T1 is the reply type and needs a parameterless constructor because decoding creates a
        /// blank instance to get its schema; T2 is the request type.
        /// </summary>
        protected T1 Calculate<T1, T2>(T2 requestMessage, CancellationToken cancellationToken)
            where T1 : ISpecificRecord, new()
            where T2 : ISpecificRecord
        {
            byte[] memory = SerializeToMemory(requestMessage);

            return SerializeFromMemory<T1>(_connection.RequestWithResponse(
                RequestQueueName, memory.ToArray(), cancellationToken));
        }

        public static byte[] SerializeToMemory<T>(T message) where T : ISpecificRecord
        {
            var memoryStream = new MemoryStream();
            var binaryEncoder = new BinaryEncoder(memoryStream);
            var datumWriterRequest = new SpecificDefaultWriter(message.Schema);
            datumWriterRequest.Write(message, binaryEncoder);
            memoryStream.Flush();

            return memoryStream.ToArray();
        }

        public static T SerializeFromMemory<T>(byte[] data) where T : ISpecificRecord, new()
        {
            // The blank instance only supplies the schema, and the decoded record replaces it.
            T message = new T();
            var binaryDecoder = new BinaryDecoder(new MemoryStream(data));
            // The same schema serves as writer and reader schema, so the bytes must have been
            // encoded with exactly this record's schema.
            var datumReaderResponse = new SpecificDefaultReader(message.Schema, message.Schema);
            message = datumReaderResponse.Read<T>(default(T), binaryDecoder);

            return message;
        }
    }
}
