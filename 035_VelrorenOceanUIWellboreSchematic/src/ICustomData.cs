namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// Marker to indicate that an item has custom data attached.  The user of this item needs to take action based on the type of customer data.
    /// </summary>
	public interface ICustomData
    {
        /// <summary>
        /// Held as object; the consumer has to check its type before using it.
        /// </summary>
        object CustomData { get; set; }
    }
}
