/*
 * Identifies a well calibration operation as a serializable model context by handing the
 * operation's durable id to the base ModelContext.
 */
using System;
using System.Runtime.Serialization;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;

namespace Velroren.Production.Engineering.Simulation.ModelCalibration.WellCalibration
{
	[Serializable]
	public class WellCalibrationOperationModelContext : ModelContext
	{
		public WellCalibrationOperationModelContext(WellCalibrationOperation operation) : base(operation.DurableId)
		{
		}

		/// <summary>
		/// Deserialization constructor, which leaves restoring all state to the base class.
		/// </summary>
		protected WellCalibrationOperationModelContext(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
