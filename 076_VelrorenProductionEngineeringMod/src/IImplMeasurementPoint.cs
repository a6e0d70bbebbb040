/*
 * Places a named measurement point in the network by linking it to a connection, an equipment
 * location and a well string. A flag, defaulting to false, records whether the point is connected
 * to the start equipment.
 */
using System;
using System.ComponentModel;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Provides an interface for MeasurementPoint domain objects.
	/// </summary>
	public interface IImplMeasurementPoint : IImplNamedItem, IEquatable<IImplMeasurementPoint>
	{

		#region Properties

		[DefaultValue(false)]
		Boolean ConnectedToStartEquipment { get; set; }

		IImplConnection ConnectionPoint { get; set; }

		IImplEquipmentLocation Location { get; set; }

		IImplWellString WellString { get; set; }

		#endregion Properties

	}
}
