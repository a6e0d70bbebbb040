/*
 * Sums the capacity of each installed memory module in whole gibibytes. Each module is truncated
 * before it is added, so 8 GiB plus a 512 MiB module gives 8.
 */
namespace OFMBundleMain.Devices
{
	using System;
	using System.Management;

	public static class Memory
	{
		public static double GetTotalPhysicalMemory()
		{
			double physicalMemory = 0.0;
			try
			{
				using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_PhysicalMemory"))
				{
					foreach (ManagementObject item in searcher.Get())
					{
						ulong capacity = (ulong) item.GetPropertyValue("Capacity");
                        physicalMemory += capacity / 1024ul / 1024ul / 1024ul;
					}
				}
			}
			catch (Exception)
			{
			}

			return physicalMemory;
		}
	}
}
