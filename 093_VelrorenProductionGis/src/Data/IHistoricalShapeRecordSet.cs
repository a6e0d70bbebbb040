using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.Data
{
	/// <summary>
	/// Defines the interface of a set of records with an history
	/// </summary>
	public interface IHistoricalShapeRecordSet : IShapeRecordSet, IHistoricalSpatialSet, IHistory
	{
		/// <summary>
		/// Adds a new record to the set
		/// </summary>
		/// <param name="record"> The record to add to the set </param>
		/// <returns> The index of the record in the set </returns>
	    int Add(IHistoricalShapeRecord record);
    }
}
