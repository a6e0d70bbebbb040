using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>Implementation contract for class ESPCatalogData</summary>
	public partial interface IImplESPCatalogData: IImplBaseCatalogPumpData, IEquatable<IImplESPCatalogData>
	{
		/// <summary>Interface implementation for BaseStages</summary>
				[DefaultValue(int.MinValue)]
		 int BaseStages
		{
			// int.MinValue marks an unset stage count.
			get;
			set;
		}

		/// <summary>Interface implementation for Coefficients</summary>
			
		 IDomainObjectCollection<IImplESPCoefficient> Coefficients
		{
			// Getter only: callers change the members of the collection but cannot swap the
			// collection itself.
			get;
		}

		/// <summary>Interface implementation for PerformanceCurve</summary>
			
		 IDomainObjectCollection<IImplCurveData> PerformanceCurve
		{
			get;
		}

		/// <summary>Interface implementation for UseCoefficients</summary>
				[DefaultValue(false)]
		 bool UseCoefficients
		{
			// Default false; the flag chooses between the Coefficients collection and the
			// PerformanceCurve data.
			get;
			set;
		}
	} //IImplESPCatalogData
} //end of root namespace
