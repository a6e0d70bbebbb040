using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Performance curve points recorded at one pressure within a compressor catalog entry.
	/// </summary>
	public interface IReciprocatingCompressorCurveData
	{
		/// <summary>
		/// 2D points for the power, amount of gas going out of the catalog item
		/// </summary>
		IDomainObjectCollection<ReciprocatingCompressorCurveDataItem> PerformanceCurve { get; }
		/// <summary>
		/// Pressure at which this set of curve points applies.
		/// </summary>
		double Pressure { get; set; }
		
		/// <summary>
		/// The parent item containing sets of curves per stage
		/// </summary>
		ReciprocatingCompressorCatalogData ReciprocatingCompressorCatalogData { get; set; }
	}
}
