using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using System;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>Implementation contract for class ESPMotorCoefficient</summary>
	public partial interface IImplESPMotorCoefficient: IImplModelItem, IEquatable<IImplESPMotorCoefficient>
	{
		/// <summary>Interface implementation for AMPValue</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Dimensionless")]		 double AMPValue
		{
			// The three curve values are tagged Dimensionless, so no unit conversion is applied to
			// them.
			get;
			set;
		}

		/// <summary>Interface implementation for CoefficientIndex</summary>
				[DefaultValue(int.MinValue)]
		 int CoefficientIndex
		{
			// int.MinValue marks an unset index; nothing in this contract stops two members from
			// sharing an index.
			get;
			set;
		}

		/// <summary>Interface implementation for EFFValue</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Dimensionless")]		 double EFFValue
		{
			get;
			set;
		}

		/// <summary>Interface implementation for ESPMotorCatalogData</summary>
			
		 IImplESPMotorCatalogData ESPMotorCatalogData
		{
			// Back-reference to the owning motor catalogue entry.
			get;
			set;
		}

		/// <summary>Interface implementation for PFValue</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Dimensionless")]		 double PFValue
		{
			get;
			set;
		}
	} //IImplESPMotorCoefficient
} //end of root namespace
