/*
 * Describes a well string as a named model item. It links to a borehole and an outlet source
 * through settable references, and it owns read-only collections of downhole equipment, tubing
 * sections and measurement points. Children are added or removed through those collections rather
 * than by replacing them.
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
	/// <summary>
	/// Equality is required against IImplModelItem, IImplNamedItem and IImplWellString. Each
	/// overload is chosen by the argument's static type.
	/// </summary>
	public interface IImplWellString : IImplNamedItem, IImplModelItem, SimBridge::IDomainObjectImpl, SimData::INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNamedItem>, IEquatable<IImplWellString>
	{
		IImplBorehole Borehole
		{
			get;
			set;
		}

		[System.ComponentModel.DefaultValue(CheckValveOptions.None)]
		CheckValveOptions CheckValveSetting
		{
			get;
			set;
		}

		[System.ComponentModel.DefaultValue("")]
		string OutletEquipmentId
		{
			get;
			set;
		}

		IImplSource StreamOutlet
		{
			get;
			set;
		}

		/// <summary>
		/// The property and its enum share the name FlowDirectionType. The fully qualified name in
		/// the attribute makes plain that the enum member Production is meant. TubingSectionsType
		/// below follows the same pattern.
		/// </summary>
		[System.ComponentModel.DefaultValue(Velroren.Production.Engineering.Model.StandardDomain.FlowDirectionType.Production)]
		FlowDirectionType FlowDirectionType
		{
			get;
			set;
		}

		[System.ComponentModel.DefaultValue(Velroren.Production.Engineering.Model.StandardDomain.TubingSectionsType.Casing)]
		TubingSectionsType TubingSectionsType
		{
			get;
			set;
		}

		SimTC::IDomainObjectCollection<IImplEquipment> DownholeEquipment
		{
			get;
		}

		SimTC::IDomainObjectCollection<IImplTubingSection> Sections
		{
			get;
		}

		/// <summary>
		/// These are IImplMeasurementPoint items. The separate IMeasurementPoint contract holds a
		/// WellString reference pointing back.
		/// </summary>
		SimTC::IDomainObjectCollection<IImplMeasurementPoint> Measurements
		{
			get;
		}
	}
}
