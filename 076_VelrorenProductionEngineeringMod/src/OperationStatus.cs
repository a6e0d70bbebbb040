/*
 * Records the outcome of running an operation: a validity flag, a numeric status code, a message,
 * the TaskExecution result and the IOperation it belongs to, plus an optional Guid. The outcome
 * fields are fixed at construction. The operation input, the grouped messages and the Guid stay
 * settable, so they can be attached afterwards. ValidStatus gives a ready-made success value with
 * no result and no operation.
 */
using System;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class OperationStatus
    {
        /// <summary>The status codes of an operation's run: 0 when it went well, -1 when it failed.</summary>
        public enum OpStatusCode
        {
            OK = 0,
            Error = -1
        }

        readonly IOperation _operation;
        readonly TaskExecution _results;
        readonly string _message;
        /// <summary>
        /// Backs both IsValid and Status, which return the same flag.
        /// </summary>
        readonly bool _isValid;
        /// <summary>
        /// Kept as a plain int, so any value is accepted, not only the OpStatusCode values 0 and
        /// -1.
        /// </summary>
        readonly int _statusCode;
        private OperationInput _operationInput;
        private OperationMessages _messages;

        /// <summary>
        /// Every instance starts with an empty OperationMessages, and opId falls back to Guid.Empty
        /// when it is left out.
        /// </summary>
        public OperationStatus(bool status, int statusCode, string message, TaskExecution result,
            IOperation associatedOperation, Guid opId = default(Guid))
        {
            _results = result;
            _isValid = status;
            _statusCode = statusCode;
            _message = message;
            _operation = associatedOperation;
            Guid = opId;
            OperationMessages = new OperationMessages();
        }

        /// <summary>
        /// Runs the main constructor first, then attaches the input.
        /// </summary>
        public OperationStatus(bool status, int statusCode, string message, TaskExecution result,
            IOperation associatedOperation, Guid opId, OperationInput opInput)
            : this(status, statusCode, message, result, associatedOperation, opId)
        {
            OperationInput = opInput;
        }

        /// <summary>
        /// Success value: valid, code 0, message "Valid", a null result and operation, and
        /// Guid.Empty.
        /// </summary>
        public static OperationStatus ValidStatus()
        {
            return new OperationStatus(true, 0, "Valid", null, null);
        }

        public bool IsValid
        {
            get { return _isValid; }
        }

        public OperationInput OperationInput
        {
            get { return _operationInput; }
            set { _operationInput = value; }
        }

        public bool Status
        {
            get { return _isValid; }
        }

        public int StatusCode
        {
            get { return _statusCode; }
        }

        public string Message
        {
            get { return _message; }
        }

        public OperationMessages OperationMessages
        {
            get { return _messages; }
            set { _messages = value; }
        }

        public TaskExecution Result
        {
            get { return _results; }
        }

        public IOperation AssociatedOperation
        {
            get { return _operation; }
        }

        public Guid Guid { get; set; }
    }
}
