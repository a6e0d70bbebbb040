namespace Velroren.Ocean.UI.WellboreSchematic
{
	/// <summary>
	/// Represents a collection of <see cref="Velroren.Ocean.UI.WellboreSchematic.BaseDownholeItem"/> objects.
	/// </summary>
	public class DownholeItemCollection : WellboreItemCollection<BaseDownholeItem>
	{
		/// <summary>
		/// Internal so each collection is always bound to its owning string at construction.
		/// </summary>
		internal DownholeItemCollection(TubularString str)
			: base(str)
		{ }
	}
}
