/*
 * Two-state flag for a channel section: Open (value 0) or Close (value 1).
 */
namespace Velroren.Petrel.Log.IO.Las
{
	internal enum ChannelSectionStatus { Open, Close }
}
