/*
 * Models a zone as a named item holding top and bottom depths, pressure and temperature, a
 * material kind and the network it belongs to. It also refers to fluid definitions of three kinds
 * and holds a fluid collection. Numeric values default to NaN and carry unit categories.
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
	public interface IImplZone : IImplNamedItem, IImplModelItem, SimBridge::IDomainObjectImpl, SimData::INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNamedItem>, IEquatable<IImplZone>
	{
		/// <summary>
		/// The three fluid references are typed separately and can all be set. The contract does
		/// not make them exclusive, so an implementation decides which one applies when more than
		/// one is present.
		/// </summary>
		IImplCompositionalFluid AssociatedCompositionalFluid
		{
			get;
			set;
		}

		IImplBlackOilFluid AssociatedBlackOilFluid
		{
			get;
			set;
		}

		IImplMFLFluid AssociatedMFLFluid
		{
			get;
			set;
		}

		/// <summary>
		/// Both default depths start at NaN, and the contract does not enforce that the top lies
		/// above the bottom. Any comparison with NaN is false; for example, NaN &lt; 100 and NaN
		/// &gt; 100 are both false.
		/// </summary>
		[SimHosting::UnitMeasurementAttribute("Measured_Depth")]
		[System.ComponentModel.DefaultValue(double.NaN)]
		double DefaultBottomDepth
		{
			get;
			set;
		}

		[SimHosting::UnitMeasurementAttribute("Measured_Depth")]
		[System.ComponentModel.DefaultValue(double.NaN)]
		double DefaultTopDepth
		{
			get;
			set;
		}

		[System.ComponentModel.DefaultValue(ZoneMaterial.unknown)]
		ZoneMaterial Material
		{
			get;
			set;
		}

		IImplNetwork Network
		{
			get;
			set;
		}

		[SimHosting::UnitMeasurementAttribute("Pressure")]
		[System.ComponentModel.DefaultValue(double.NaN)]
		double Pressure
		{
			get;
			set;
		}

		[SimHosting::UnitMeasurementAttribute("Temperature")]
		[System.ComponentModel.DefaultValue(double.NaN)]
		double Temperature
		{
			get;
			set;
		}

		/// <summary>
		/// Fluids is a read-only collection kept alongside the three single fluid references.
		/// Entries are changed through the collection.
		/// </summary>
		SimTC::IDomainObjectCollection<IImplFluid> Fluids
		{
			get;
		}
	}
}
