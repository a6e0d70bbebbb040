/*
 * Event data that hands an OperationStatus to handlers; it is read-only once constructed.
 */
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class OperationStatusEventArgs : EventArgs
    {
        private readonly OperationStatus _status;

        public OperationStatusEventArgs(OperationStatus status)
        {
            _status = status;
        }

        public OperationStatus Status
        {
            get { return _status; }
        }
    }
}
