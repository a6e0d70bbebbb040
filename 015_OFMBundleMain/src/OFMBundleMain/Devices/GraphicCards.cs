/*
 * Reads video controller data from WMI to build a description with driver version and date, and
 * counts adapters whose AdapterCompatibility contains one vendor text. The description method
 * walks the adapters in WMI order. Each non-matching adapter appends its text and the loop goes
 * on. The first matching adapter appends its text with a derived version, sets the out values and
 * returns true. If none match, it returns false with the accumulated text, and major and minor
 * stay 0.
 */
namespace OFMBundleMain.Devices
{
using System;
using System.Globalization;
using System.Management;
using System.Text;

public static class GraphicCards
{
	public static bool NvidiaGetDriverVersion(out string versionString, out int major, out int minor)
	{
        versionString = string.Empty;
        major = 0;
        minor = 0;

        StringBuilder textToAppend = new StringBuilder();

        using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from Win32_VideoController"))
        {
            using (ManagementObjectCollection items = searcher.Get())
            {
                foreach (ManagementObject item in items)
                {
                    bool nvidia = ((item["AdapterCompatibility"] as string) ?? string.Empty).ToUpperInvariant().Contains("NVIDIA");
                    
                    string caption = item["Caption"] as string;

                    string driverDate = item["DriverDate"] as string;
                    // DriverDate is a WMI datetime string that begins with yyyymmdd, so the first
                    // eight characters give year, month and day.
                    int year = int.Parse(driverDate.Substring(0, 4), CultureInfo.CurrentCulture);
                    int month = int.Parse(driverDate.Substring(4, 2), CultureInfo.CurrentCulture);
                    int day = int.Parse(driverDate.Substring(6, 2), CultureInfo.CurrentCulture);
                    DateTime date = new DateTime(year, month, day);

                    string driverVersion = item["DriverVersion"] as string;

                    string versionText = driverVersion;
                    if (nvidia)
                    {
                        string[] split = driverVersion.Split(new char[] { '.' });
                        int thirdField = int.Parse(split[2], CultureInfo.CurrentCulture);
                        int fourthField = int.Parse(split[3], CultureInfo.CurrentCulture);

                        // For a version "31.0.15.3623", the third field 15 and fourth field 3623
                        // give major 5*100 + 36 = 536 and minor 23, shown as "536.23". Minor is
                        // padded to two digits, so a fourth field of 3605 gives "536.05".
                        major = ((thirdField % 10) * 100) + (fourthField / 100);
                        minor = fourthField % 100;
                        string nvidiaVersion = string.Format(CultureInfo.CurrentCulture, "{0}.{1}", major, minor.ToString("D2", CultureInfo.CurrentCulture));
                        versionText = versionText + "/" + nvidiaVersion;

                        // {2:D} writes the date in the current culture's long date pattern.
                        textToAppend.AppendFormat("{0:30} version {1}, released {2:D}", caption, versionText, date);
                        versionString = textToAppend.ToString();

                        return true;
                    }
                    else
                    {
                        textToAppend.AppendFormat("{0:30} version {1}, released {2:D}", caption, versionText, date);
                        versionString = textToAppend.ToString();
                    }
                }
            }
        }

        return false;
	}

		/// <summary>
		/// Skips adapters with an empty or missing AdapterCompatibility, and matches
		/// case-insensitively by upper-casing.
		/// </summary>
		public static int NvidiaCardCount()
		{
			int count = 0;
			using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(new WqlObjectQuery("SELECT AdapterCompatibility FROM Win32_VideoController")))
			{
				foreach (ManagementBaseObject returnObject in searcher.Get())
				{
					string text = returnObject["AdapterCompatibility"] as string;
					if (!string.IsNullOrEmpty(text) && text.ToUpperInvariant().Contains("NVIDIA"))
					{
						count++;
					}
				}
			}

			return count;
		}
	}
}
