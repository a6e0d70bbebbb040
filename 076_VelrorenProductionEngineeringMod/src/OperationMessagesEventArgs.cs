/*
 * Event data that carries one OperationMessage together with the Guid of the operation that
 * produced it.
 */
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class OperationMessagesEventArgs : EventArgs
    {
        public OperationMessagesEventArgs(Guid operationId, OperationMessage message)
        {
            OperationId = operationId;
            Message = message;
        }

        public Guid OperationId { get; private set; }

        public OperationMessage Message { get; private set; }
    }
}
