using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System.ComponentModel.DataAnnotations;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Represents a tabular data, with columnar arrays of data values and a common index array for all the arrays [rows].
	/// </summary>
	public interface ITabularDataItem
	{
		/// <summary>
		/// Gives the row index shared by every value array.
		/// </summary>
		ArrayDimension IndexArray { get; set;}

		IDomainObjectCollection<ArrayDimension> ValueArrays { get; }
	}
}
