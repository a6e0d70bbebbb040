/*
 * Exposes a dual-string centralizer's read-only depth range and whether it centralizes above.
 */
namespace Velroren.Ocean.UI.WellboreSchematic
{
	internal interface IDualStringCentralizer
	{
		System.Double BottomDepth
		{
			get;
		}
		System.Double TopDepth
		{
			get;
		}
		bool CentralizeAbove
		{
			get;
			set;
		}

	}

}
