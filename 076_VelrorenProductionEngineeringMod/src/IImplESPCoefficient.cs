using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using System;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>Implementation contract for class ESPCoefficient</summary>
	public partial interface IImplESPCoefficient: IImplModelItem, IEquatable<IImplESPCoefficient>
	{
		/// <summary>Interface implementation for CatalogData</summary>
			
		 IImplESPCatalogData CatalogData
		{
			// Back-reference to the owning catalogue entry, which lists this item in its
			// Coefficients collection.
			get;
			set;
		}

		/// <summary>Interface implementation for CoefficientType</summary>
				[DefaultValue(PumpCoefficientType.Power)]
		 PumpCoefficientType CoefficientType
		{
			// Default is PumpCoefficientType.Power, so a new coefficient is of that kind until it
			// is changed.
			get;
			set;
		}

		/// <summary>Interface implementation for CoefficientValue</summary>
				[DefaultValue(double.NaN)]
		 double CoefficientValue
		{
			get;
			set;
		}
	} //IImplESPCoefficient
} //end of root namespace
