namespace Velroren.Ocean.UI.WellboreSchematic
{
	using System.Windows;

	/// <summary>
	/// A marker interface to indicate an item, YTool or WellHead, can contains a DualTubularString
	/// </summary>
	internal interface IDualStringContainer
	{
		/// <summary>
		/// Gets a value indicating whether this instance has dual string.
		/// </summary>
		/// <value><c>true</c> if this instance has dual string; otherwise, <c>false</c>.</value>
		bool HasDualString { get; }

		/// <summary>
		/// Gets or sets the secondary tubular string.
		/// </summary>
		/// <value>The secondary tubular string.</value>
		TubularString SecondaryTubularString { get; set; }
		/// <summary>
		/// The item hung directly below the container on its second string.
		/// </summary>
		BaseTubularItem SecondaryConnectedBelow { get; set; }
		BaseTubularItem SecondaryConnectedAbove { get; }
		/// <summary>
		/// True only while a drag is over the hotspot that feeds the secondary string.
		/// </summary>
		bool IsDragItemOverSecondaryString { get; }
		/// <summary>
		/// The hotspot nearest the current drag item, or Rect.Empty if there is none.
		/// </summary>
		Rect ActiveHotSpot { get; }
		void DockItemToSecondaryString(BaseTubularItem itemToDock);
	}
}
