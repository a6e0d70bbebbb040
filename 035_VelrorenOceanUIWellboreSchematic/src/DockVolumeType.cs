namespace Velroren.Ocean.UI.WellboreSchematic
{
	/// <summary>
	/// Kinds of volume an item can dock into.
	/// </summary>
	[System.Serializable]
	public enum DockVolumeType
	{
		/// <summary>
		/// The tubular item
		/// </summary>
		TubularItem,
		/// <summary>
		/// The annular
		/// </summary>
		Annular,
		/// <summary>
		/// The tubular
		/// </summary>
		Tubular
	}
}
