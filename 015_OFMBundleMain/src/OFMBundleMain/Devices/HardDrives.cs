/*
 * Reports whether the drive named by path exists and is ready. An invalid drive name or any other
 * exception gives false.
 */
namespace OFMBundleMain.Devices
{
using System.IO;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

public static class HardDrives
{
	public static bool CheckForAvailableDrive(Engine engine, string path)
	{
		try
		{
			DriveInfo drive = new DriveInfo(path);

			if (!drive.IsReady)
			{
				return false;
			}

			return true;
		}
		catch (System.Exception)
		{
		}

		return false;
	}
}
}
