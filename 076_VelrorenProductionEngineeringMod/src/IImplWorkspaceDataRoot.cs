/*
 * Defines a workspace root record. It holds an integer id and GUID string, audit columns, the
 * model it refers to, the currently open study and the list of studies, and a get-only stream of
 * saved state. It does not extend IImplModelItem and reaches the model only through its Model
 * property.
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
	/// The only equality this contract requires is against another IImplWorkspaceDataRoot.
	/// </summary>
	public interface IImplWorkspaceDataRoot : SimBridge::IDomainObjectImpl, SimData::INuIdentifiable, IEquatable<IImplWorkspaceDataRoot>
	{
		[System.ComponentModel.DefaultValue("")]
		string CoordSystem
		{
			get;
			set;
		}

		/// <summary>
		/// The declared default int.MinValue is not default(int), which is 0. An implementation
		/// must initialise the id itself for the two to agree.
		/// </summary>
		[SimHosting::UnitMeasurementAttribute("No_Unit")]
		[System.ComponentModel.DefaultValue(-2147483648)]
		int Id
		{
			get;
			set;
		}

		/// <summary>
		/// InsertDate and UpdateDate both declare DateTime.MinValue as their default. They carry
		/// the NA tag rather than a physical unit category, as do the user columns.
		/// </summary>
		[SimHosting::UnitMeasurementAttribute("NA")]
		[System.ComponentModel.DefaultValue(typeof(System.DateTime), "01/01/0001 00:00:00")]
		System.DateTime InsertDate
		{
			get;
			set;
		}

		[SimHosting::UnitMeasurementAttribute("NA")]
		[System.ComponentModel.DefaultValue("")]
		string InsertUser
		{
			get;
			set;
		}

		IImplModel Model
		{
			get;
			set;
		}

		[System.ComponentModel.DefaultValue("")]
		string Name
		{
			get;
			set;
		}

		/// <summary>
		/// OpenStudy is a single settable reference, separate from Studies. The contract does not
		/// require the open study to be an entry of that collection.
		/// </summary>
		IImplStudy OpenStudy
		{
			get;
			set;
		}

		[SimHosting::UnitMeasurementAttribute("NA")]
		[System.ComponentModel.DefaultValue(typeof(System.DateTime), "01/01/0001 00:00:00")]
		System.DateTime UpdateDate
		{
			get;
			set;
		}

		[SimHosting::UnitMeasurementAttribute("NA")]
		[System.ComponentModel.DefaultValue("")]
		string UpdateUser
		{
			get;
			set;
		}

		[System.ComponentModel.DefaultValue("")]
		string WorkspaceGuid
		{
			get;
			set;
		}

		[System.ComponentModel.DefaultValue(Velroren.Production.Engineering.Model.StandardDomain.WorkspaceType.Network)]
		WorkspaceType WorkspaceType
		{
			get;
			set;
		}

		SimTC::IDomainObjectCollection<IImplStudy> Studies
		{
			get;
		}

		/// <summary>
		/// This property is a get-only Stream. Callers get a handle to the saved state but cannot
		/// assign a different stream through this property.
		/// </summary>
		System.IO.Stream WorkspaceStateData
		{
			get;
		}
	}
}
