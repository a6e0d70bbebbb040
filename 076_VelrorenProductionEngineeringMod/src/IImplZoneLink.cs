/*
 * Ties a zone to a borehole over a measured-depth interval. It uses two settable references and
 * top and bottom depths that default to NaN. Unlike the zone, the link is not a named item.
 */
using System;
using System.Transactions;
using SimCore = Velroren.Production.Engineering.Model.StandardDomain;
using SimData = Velroren.Production.Engineering.Model.Infrastructure.Data;
using SimTC = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using SimHosting = Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using SimBridge = Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IImplZoneLink : IImplModelItem, SimBridge::IDomainObjectImpl, SimData::INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplZoneLink>
	{
		IImplZone AssociatedZone
		{
			get;
			set;
		}

		IImplBorehole Borehole
		{
			get;
			set;
		}

		/// <summary>
		/// Both interval depths share the Measured_Depth category with the zone's default depths.
		/// Until they are set they are NaN, so every ordering test against them returns false.
		/// </summary>
		[SimHosting::UnitMeasurementAttribute("Measured_Depth")]
		[System.ComponentModel.DefaultValue(double.NaN)]
		double ZoneBottomMeasuredDepth
		{
			get;
			set;
		}

		[SimHosting::UnitMeasurementAttribute("Measured_Depth")]
		[System.ComponentModel.DefaultValue(double.NaN)]
		double ZoneTopMeasuredDepth
		{
			get;
			set;
		}
	}
}
