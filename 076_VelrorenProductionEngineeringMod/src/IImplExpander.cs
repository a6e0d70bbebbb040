using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using System;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>Implementation contract for class Expander</summary>
	public partial interface IImplExpander: IImplPump, IEquatable<IImplExpander>
	{
		/// <summary>Interface implementation for Route</summary>
				[DefaultValue(PumpRoute.routeAdiabatic)]
		 PumpRoute Route
		{
			// Default is PumpRoute.routeAdiabatic.
			get;
			set;
		}
	} //IImplExpander
} //end of root namespace
