/*
 * Adds a collapsed flag and X and Y offsets to a model item. DefaultValue attributes are metadata
 * for designers and serializers; they do not assign the values themselves.
 */
using System;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IImplAnnotationLocation : IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplAnnotationLocation>
	{
		[DefaultValue(false)]
		bool Collapsed { get; set; }

		/// <summary>
		/// NaN compares unequal even to itself, so test an unset offset with double.IsNaN, not ==.
		/// </summary>
		[DefaultValue(double.NaN)]
		double XOffset { get; set; }

		[DefaultValue(double.NaN)]
		double YOffset { get; set; }
	}
}
