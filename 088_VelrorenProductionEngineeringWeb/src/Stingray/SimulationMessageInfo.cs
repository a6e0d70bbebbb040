using System;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    /// <summary>
    /// One message of a simulation run, numbered in the order the run reported it.
    /// </summary>
    public class SimulationMessageInfo
    {
        public SimulationMessageInfo(OperationMessage.MessageType messageType, DateTime time, string message, int sequenceNumber)
        {
            MessageType = messageType;
            Time = time;
            Message = message;
            SequenceNumber = sequenceNumber;
        }

        public OperationMessage.MessageType MessageType { get; }

        public DateTime Time { get; }

        public string Message { get; }

        public int SequenceNumber { get; }
    }
}
