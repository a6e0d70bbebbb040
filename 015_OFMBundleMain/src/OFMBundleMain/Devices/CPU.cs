/*
 * Adds up NumberOfCores over every Win32_Processor instance that WMI reports. Any failure returns
 * the total reached so far, which is 0 if the query itself fails.
 */
namespace OFMBundleMain.Devices
{
    using System;
	using System.Management;

	public static class CPU
	{
		public static int GetTotalNumberCores()
		{
			uint cores = 0;

			try
			{
				using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_Processor")) 
				{
					foreach (ManagementObject processor in searcher.Get()) 
					{
						uint coreCount = (uint) processor.GetPropertyValue("NumberOfCores");
						cores += coreCount;
					}
				}
			}
			catch (Exception)
			{
			}

			return int.Parse(cores.ToString());
		}
	}
}
