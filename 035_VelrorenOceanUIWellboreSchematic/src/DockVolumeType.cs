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
		Tubular,
		Annulus = Annular,
		// Where the engineering item views (part 087) dock their equipment.
		Slumped,
		Tail,
		OuterDiameter
	}
}
