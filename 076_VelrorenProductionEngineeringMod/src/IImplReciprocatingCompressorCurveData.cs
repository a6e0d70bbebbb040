/*
 * Holds one compressor performance curve taken at a single Pressure, with its points kept as a
 * collection of curve items. It sits between the catalog record above it and the items below it,
 * and both links are back-references.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.Contracts;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IImplReciprocatingCompressorCurveData : IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplReciprocatingCompressorCurveData>
	{
		IDomainObjectCollection<IImplReciprocatingCompressorCurveDataItem> PerformanceCurve
		{
			get;
		}

		[UnitMeasurement("Pressure")]
		[DefaultValue(double.NaN)]
		double Pressure
		{
			get;
			set;
		}

		/// <summary>
		/// Back-reference to the catalog record whose PerformanceCurves collection lists this
		/// curve.
		/// </summary>
		IImplReciprocatingCompressorCatalogData ReciprocatingCompressorCatalogData
		{
			get;
			set;
		}
	}
}
