/*
 * Event data that pairs an operation id string with a log message; both are fixed once the object
 * is constructed.
 */
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class OperationLogDataEventArgs : EventArgs
    {
        public OperationLogDataEventArgs(string operationId, string message)
        {
            OperationId = operationId;
            Message = message;
        }

        public string OperationId { get; private set; }

        public string Message { get; private set; }
    }
}
