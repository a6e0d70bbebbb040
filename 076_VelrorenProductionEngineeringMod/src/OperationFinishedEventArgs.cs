using System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Represents a news event that an operation has completed
	/// </summary>
	public class OperationFinishedEventArgs : EventArgs
	{
		/// <summary>
		/// Define the OperationFinishedEventArgs class
		/// </summary>
		/// <param name="operation">Associated operation</param>
		/// <param name="id">Associated model ID</param>
		/// <param name="opId">Guid of the operation</param>
		public OperationFinishedEventArgs(Operation operation, object id, Guid opId = new Guid())
			: this(operation, id, true, 44, string.Empty, opId)
		{

		}

		/// <summary>
		/// Define the OperationFinishedEventArgs class
		/// </summary>
		/// <param name="operation">Associated operation</param>
		/// <param name="id">Associated model ID</param>
		/// <param name="success">Associated success state</param>
		/// <param name="opId">Guid of the operation</param>
		public OperationFinishedEventArgs(Operation operation, object id, bool success, Guid opId = new Guid())
			: this(operation, id, success, 44, string.Empty, opId)
		{
		}

		/// <summary>
		/// Define the OperationFinishedEventArgs class
		/// </summary>
		/// <param name="operation">Associated operation</param>
		/// <param name="id">Associated model ID</param>
		/// <param name="success">Associated success state</param>
		/// <param name="exitCode">Associated exit code</param>
		/// <param name="error">Error description is any</param>
		/// <param name="opId">Guid of the operation</param>
		public OperationFinishedEventArgs(IOperation operation, object id, bool success, int exitCode, string error, Guid opId = new Guid())
		{
			// The two shorter constructors always pass 44 here, so an exit code from them cannot
			// be told apart from one given explicitly as 44.
			ExitCode = exitCode;
			// The shorter constructors take Operation but it is stored only as IOperation, so
			// readers see just the interface.
			AssociatedOperation = operation;
			// Nothing here ties Success to exitCode or error. A true value can arrive alongside
			// any exit code or error text.
			Success = success;
			// Any object, including null, is accepted as the ID without checking.
			ID = id;
			Error = error;
			// When opId is omitted, every instance gets the same default new Guid(), so it tells
			// operations apart only when callers supply it.
			Guid = opId;
		}


		/// <summary>
		/// Getter for the associated operation
		/// </summary>
		public IOperation AssociatedOperation { get; private set; }

		/// <summary>
		/// Getter for the assocaited model ID
		/// </summary>
		public object ID { get; private set; }

		/// <summary>
		/// Getter for the ability for the operation to complete successfully or not 
		/// (success signifies the operation completed as expected/desired, <c>true</c> doesn't always mean the process had no errors or/and exitted with the apropriate exit code)
		/// </summary>
		public bool Success { get; private set; }

		/// <summary>
		/// Getter for the operation exit code
		/// </summary>
		public int ExitCode { get; private set; }

		/// <summary>
		/// Getter for error description if any
		/// </summary>
		public string Error { get; private set; }

		/// <summary>
		/// Guid of operation
		/// </summary>
		public Guid Guid { get; private set; }
	}
}
