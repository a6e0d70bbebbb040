namespace Velroren.Production.Gis.Data
{
	/// <summary>
	/// Defines the interface of a data with an history
	/// </summary>
	public interface IHistory
	{
        #region Properties

		string HistoricalValue
        {
	        get;
        }

	    /// <summary>
	    /// HistoricalByDate tells whether HistoricalValue is read as a date.
	    /// </summary>
	    bool HistoricalByDate
        {
	        get;
        }

        #endregion
    }
}
