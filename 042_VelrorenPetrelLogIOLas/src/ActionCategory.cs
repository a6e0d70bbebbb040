/*
 * Lists nine action categories, numbered 1 to 9, from the file itself to channel data.
 */
namespace Velroren.Petrel.Log.IO.Las
{
	internal enum ActionCategory
	{
		File = 1,
		SectionTitle = 2,
		VersionSection = 3,
		WellSection = 4,
		Parameters = 5,
		ArrayChannels = 6,
		Association = 7,
		IndexData = 8,
		ChannelData = 9,
	}
}
