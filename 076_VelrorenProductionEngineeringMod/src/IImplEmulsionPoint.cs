using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using System;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>Implementation contract for class EmulsionPoint</summary>
	public partial interface IImplEmulsionPoint: IImplModelItem, IEquatable<IImplEmulsionPoint>
	{
		/// <summary>Interface implementation for EmulsionCollection</summary>
			
		 IImplEmulsionCollection EmulsionCollection
		{
			// Back-reference to the collection holding this point.
			get;
			set;
		}

		/// <summary>Interface implementation for ViscosityRatio</summary>
				[DefaultValue(double.NaN)]
		 double ViscosityRatio
		{
			// No unit attribute, so the ratio is stored as entered.
			get;
			set;
		}

		/// <summary>Interface implementation for Watercut</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Water_Cut")]		 double Watercut
		{
			// Watercut uses its own Water_Cut unit family.
			get;
			set;
		}
	} //IImplEmulsionPoint
} //end of root namespace
