/*
 * An internal exception type that carries only a message and adds no data of its own.
 */
using System;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation;

namespace Velroren.Production.Engineering.EngineService.Client.Managed
{
    internal class NoResponseException : Exception
    {
        public NoResponseException(string message)
            : base(message)
        {
        }
    }
}
