using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System;



namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>Implementation contract for class Equipment</summary>
	public partial interface IImplEquipment: IImplNamedItem, IEquatable<IImplEquipment>
	{
		/// <summary>Interface implementation for ConnectionsTo</summary>
			
		 IDomainObjectCollection<IImplConnection> ConnectionsTo
		{
			// ConnectionsTo and ConnectionsFrom are two separate getter-only collections, one for
			// each direction of connection.
			get;
		}

		/// <summary>Interface implementation for ConnectionsFrom</summary>
			
		 IDomainObjectCollection<IImplConnection> ConnectionsFrom
		{
			get;
		}

		/// <summary>Interface implementation for Location</summary>
			
		 IImplEquipmentLocation Location
		{
			// Network and WellString are both settable references to the containers of this
			// equipment.
			get;
			set;
		}

		/// <summary>Interface implementation for Network</summary>
			
		 IImplNetwork Network
		{
			get;
			set;
		}

		/// <summary>Interface implementation for WellString</summary>
			
		 IImplWellString WellString
		{
			get;
			set;
		}
	} //IImplEquipment
} //end of root namespace
