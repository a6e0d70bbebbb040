using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>Implementation contract for class ESPMotorCatalogData</summary>
	public partial interface IImplESPMotorCatalogData: IImplModelItem, IEquatable<IImplESPMotorCatalogData>
	{
		/// <summary>Interface implementation for FloorEfficiency</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Efficiency")]		 double FloorEfficiency
		{
			// The floor values use different units: Efficiency here, Fraction for
			// FloorPowerFactor.
			get;
			set;
		}

		/// <summary>Interface implementation for FloorPowerFactor</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Fraction")]		 double FloorPowerFactor
		{
			get;
			set;
		}

		/// <summary>Interface implementation for Manufacturer</summary>
				[DefaultValue("")]
		 string Manufacturer
		{
			get;
			set;
		}

		/// <summary>Interface implementation for MotorCoefficients</summary>
			
		 IDomainObjectCollection<IImplESPMotorCoefficient> MotorCoefficients
		{
			// Getter only; each member points back to this catalogue entry through
			// ESPMotorCatalogData.
			get;
		}

		/// <summary>Interface implementation for MotorName</summary>
				[DefaultValue("")]
		 string MotorName
		{
			get;
			set;
		}

		/// <summary>Interface implementation for NPAmperage</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Electric_Current")]		 double NPAmperage
		{
			// The nameplate values all default to NaN until entered.
			get;
			set;
		}

		/// <summary>Interface implementation for NPPower</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Power")]		 double NPPower
		{
			get;
			set;
		}

		/// <summary>Interface implementation for NPVoltage</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Electric_Potential")]		 double NPVoltage
		{
			get;
			set;
		}
	} //IImplESPMotorCatalogData
} //end of root namespace
