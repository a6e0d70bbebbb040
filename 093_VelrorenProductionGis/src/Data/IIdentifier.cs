namespace Velroren.Production.Gis.Data
{
	/// <summary>
	/// Defines the interface of a data with an id
	/// </summary>
	public interface IIdentifier
	{
        #region Properties

        /// <summary>
        /// Id and Name are separate; code that looks elements up by id should not use the name.
        /// </summary>
        string Id { get; set; }

		string Name { get; set; }

		string Category { get; set; }
        #endregion
    }
}
