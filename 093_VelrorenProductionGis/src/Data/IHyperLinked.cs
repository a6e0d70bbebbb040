namespace Velroren.Production.Gis.Data
{
	/// <summary>
	/// Defines the interface of a set of records with hyperlink functionalities
	/// </summary>
    public interface IHyperLinked
	{
        #region Properties

		/// <summary>
		/// HyperLinked switches the feature on, and HyperLink holds its settings.
		/// </summary>
		bool HyperLinked { get; set; }

		HyperLink HyperLink { get; }

        #endregion
    }
}
