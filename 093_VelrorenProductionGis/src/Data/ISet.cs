namespace Velroren.Production.Gis.Data
{
	/// <summary>
	/// Defines the interface of a general set of data
	/// </summary>
	public interface ISet : IIdentifier
    {
        #region Properties

        SetType SetType 
        {
	        get;
	        set;
        }

		StorageType StorageType 
        {
            get;
            set;
        }

        /// <summary>
        /// Read-only; the count changes only through the set's own add and delete calls.
        /// </summary>
        int Count
        {
            get;
        }

        #endregion
    }
}
