namespace Velroren.Production.Gis.Data
{
	/// <summary>
	/// Defines the interface of a record with an history
	/// </summary>
	public interface IHistoricalRecord : IRecord, IHistory
	{
        /// <summary>
        /// Names the field whose value gives the record's history.
        /// </summary>
        IField HistoricalField { get; }
    }
}
