/*
 * Read-only flags and settings the server starts with: storage and cache switches, validity,
 * parent id, port, app name and version, and model path.
 */
namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    using System;

    public interface IStartupFlagsService
    {
        bool InMemoryStore { get; }

        bool NoCache { get; }

        bool IsValid { get; }

        int ParentId { get; }

        int Port { get; }

        Version AppVersion { get; }

        string AppName { get; }

        string ModelPath { get; }
    }
}
