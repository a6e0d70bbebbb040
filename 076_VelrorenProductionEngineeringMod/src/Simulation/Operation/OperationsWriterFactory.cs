/*
 * Picks the writer for an operation from its runtime type, through a single lazily created factory
 * instance.
 */
using System;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
	class OperationsWriterFactory
	{
		/// <summary>
		/// Lazy&lt;T&gt; with no arguments creates the instance with its parameterless constructor
		/// on first access, and is thread-safe by default.
		/// </summary>
		private static readonly Lazy<OperationsWriterFactory> _instance = new Lazy<OperationsWriterFactory>();

		public static OperationsWriterFactory Instance {
			get { return _instance.Value; }
		}

		internal IOperationsWriter GetOperationsWriter(Operation.Operation operation, IReadOnlyDictionary<string, string> mapNetwork)
		{
			// The checks run in this order, so an operation that matches several types gets the
			// first matching writer. Any other operation gets the generic default writer, built
			// with false as its third argument.
			if (operation is DataMatchingOperation dataMatchOp)
			{
				return new DataMatchingOperationWriter(dataMatchOp, mapNetwork);
			}

			if (operation is DataComparisonOperation dataComparisonOp)
			{
				return new DataComparisonOperationWriter(dataComparisonOp, mapNetwork);
			}

			if(operation is WellCalibrationOperation wellCalibrationOperation)
			{
				return new WellCalibrationOperationWriter(wellCalibrationOperation, mapNetwork);
			}

			return new DefaultOperationsWriter<Operation.Operation>(operation, mapNetwork, false);
		}
	}
}
