/*
 * Reads string, multi-string and DWORD values from keys under HKEY_LOCAL_MACHINE through advapi32.
 * Each public getter first adds flag 256 to the access mask, which selects the 64-bit registry
 * view. If that gives an empty string or int.MinValue, it asks again with 512, the 32-bit view, so
 * a value written only under WOW6432Node is still found. Each private reader opens the key,
 * queries one value into a fixed buffer and closes the handle in finally.
 */
namespace OFMBundleMain.Devices
{
using System;
using System.Runtime.InteropServices;
using System.Text;

public static class Registry
{
	[DllImport("Advapi32.dll", EntryPoint = "RegOpenKeyEx")]
	private static extern uint RegOpenKeyEx(UIntPtr key, string subKey, uint options, int desired, out int result);

	[DllImport("Advapi32.dll", EntryPoint = "RegCloseKey")]
	private static extern uint RegCloseKey(int key);

	[DllImport("advapi32.dll", EntryPoint = "RegQueryValueEx")]
	private static extern int RegQueryValueEx(int key, string valueName, int reserved, ref uint type, StringBuilder resultData, ref uint data);

	[DllImport("advapi32.dll", EntryPoint = "RegQueryValueEx")]
	private static extern int RegQueryValueEx(int key, string valueName, int reserved, ref uint type, ref int resultData, ref uint data);

	public static string GetString(string keyName, string propertyName)
	{
		string propertyString = GetString6432(keyName, propertyName, 256);

		if (!string.IsNullOrEmpty(propertyString))
		{
			return propertyString;
		}
		else 
		{
			propertyString = GetString6432(keyName, propertyName, 512);
			return propertyString;
		}
	}

	public static string GetMultiString(string keyName, string propertyName)
	{
		string propertyString = GetMultiString6432(keyName, propertyName, 256);

		if (!string.IsNullOrEmpty(propertyString))
		{
			return propertyString;
		}
		else 
		{
			propertyString = GetMultiString6432(keyName, propertyName, 512);
			return propertyString;
		}
	}

	public static int GetInteger(string keyName, string propertyName)
	{
		int propertyString = GetInteger6432(keyName, propertyName, 256);
		if (propertyString != int.MinValue)
		{
			return propertyString;
		}
		else 
		{
			propertyString = GetInteger6432(keyName, propertyName, 512);
			return propertyString;
		}
	}

	private static string GetString6432(string keyName, string propertyName, int windowsOnWindows)
	{
		// The buffer starts empty, so a missing value or a failed query leaves it empty and the
		// method returns an empty string.
		StringBuilder resultData = new StringBuilder(2048);
		int result = 0;
		try
		{
			// A failed open, such as a missing key, returns an empty string without querying.
			if (RegOpenKeyEx(new UIntPtr(0x80000002u), keyName, 0, 0x1 | windowsOnWindows, out result) != 0)
			{
				if (result != 0)
				{
					RegCloseKey(result);
				}						

				return string.Empty;
			}

			uint type = 1; 
			uint length = 2048;

			RegQueryValueEx(result, propertyName, 0, ref type, resultData, ref length);
		}
		finally
		{
			if (result != 0)
			{
				RegCloseKey(result);
			}					
		}

		if (resultData.Length != 0)
		{
			return resultData.ToString();
		}

		return string.Empty;
	}

	private static string GetMultiString6432(string keyName, string propertyName, int windowsOnWindows)
	{
		// Same steps as GetString6432, but asks for a multi-string value; the result is whatever
		// text the buffer holds after the call.
		StringBuilder resultData = new StringBuilder(2048);
		int result = 0;

		try
		{
			if (RegOpenKeyEx(new UIntPtr(0x80000002u), keyName, 0, 0x1 | windowsOnWindows, out result) != 0)
			{
				if (result != 0)
				{
					RegCloseKey(result);
				}

				return string.Empty;
			}

			uint type = 7;
			uint length = 2048;

			RegQueryValueEx(result, propertyName, 0, ref type, resultData, ref length);
		}
		finally
		{
			if (result != 0)
			{
				RegCloseKey(result);
			}					
		}

		if (resultData.Length != 0)
		{
			return resultData.ToString();
		}

		return string.Empty;
	}

	private static int GetInteger6432(string keyName, string propertyName, int windowsOnWindows)
	{
		// int.MinValue doubles as the missing marker. A stored DWORD of 0x80000000 therefore looks
		// the same as an absent value and triggers the second lookup.
		int resultData = int.MinValue;
		int result = 0;

		try
		{
			if (RegOpenKeyEx(new UIntPtr(0x80000002u), keyName, 0, 0x1 | windowsOnWindows, out result) != 0)
			{
				if (result != 0)
				{
					RegCloseKey(result);
				}		

				return int.MinValue;
			}

			uint type = 4;
			// The query is capped at four bytes, the size of the int that receives the value.
			uint length = 4;

			RegQueryValueEx(result, propertyName, 0, ref type, ref resultData, ref length);
		}
		finally
		{
			if (result != 0)
			{
				RegCloseKey(result);
			}			
		}

		return resultData;
	}
}
}
