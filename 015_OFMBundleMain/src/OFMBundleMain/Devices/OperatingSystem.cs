/*
 * Returns an error message when the Windows version is below 6.1, and an empty string otherwise.
 */
namespace OFMBundleMain.Devices
{
using System;
using System.Globalization;

public static class OperatingSystem
{
	public static string IsOperatingSystemOk()
	{
		// Major and minor are joined with the current culture's separator and parsed in that
		// culture, so 6.0 fails while 6.1, 6.2 and 10.0 pass.
		double version = double.Parse(Environment.OSVersion.Version.Major.ToString() 
			+ CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator 
			+ Environment.OSVersion.Version.Minor.ToString(), CultureInfo.CurrentCulture);

		string ret = string.Empty;

		if (version < 6.1)
		{
			ret = "OFM requires either Windows 7 64-bit (Professional, Enterprise, Ultimate) or Windows 8, 64-bit (Professional, Enterprise).";
		}
	
		return ret;
	}
}
}
