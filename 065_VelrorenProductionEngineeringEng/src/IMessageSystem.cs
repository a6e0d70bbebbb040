using System;

namespace Velroren.Production.Engineering.EngineService.Client.Managed
{
    /// <summary>
    /// The message broker the engine processes and this client talk through.
    /// </summary>
    public interface IMessageSystem : IDisposable
    {
        void Initialize();
        IMessageConnection CreateConnection();
        /// <summary>
        /// Command line arguments that let an engine process reach the same broker.
        /// </summary>
        string ConnectionDetails { get; }
    }
}
