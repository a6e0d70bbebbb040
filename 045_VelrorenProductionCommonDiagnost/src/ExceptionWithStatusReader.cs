/*
 * Defines an exception that carries an IStatusReader next to the usual message and inner
 * exception; every constructor stores it in OperationStatus, which derived types may replace
 * through the protected setter.
 */
using System;

namespace Velroren.Production.Common.Diagnostics
{
	public class ExceptionWithStatusReader : Exception
	{
		public ExceptionWithStatusReader(
			IStatusReader operationStatus
			)
		{
			this.OperationStatus = operationStatus;
		}

		public ExceptionWithStatusReader(
			IStatusReader operationStatus,
			string message
			)
			: base(message)
		{
			this.OperationStatus = operationStatus;
		}

		public ExceptionWithStatusReader(
			IStatusReader operationStatus,
			string message,
			Exception innerException
			)
			: base(message, innerException)
		{
			this.OperationStatus = operationStatus;
		}

		public IStatusReader OperationStatus { get; protected set; }
	}
}
