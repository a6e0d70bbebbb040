namespace OFMBundleMain.Devices
{
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

public class Msi
{
	[DllImport("msi.dll", EntryPoint = "MsiEnumRelatedProducts")]
	private static extern uint MsiEnumRelatedProducts(string upgradeCode, uint reserved, uint productIndex, StringBuilder productBuf);


	/// <summary>
	/// Gets every product code related to an upgrade code, stopping at the first non-zero status.
	/// </summary>
	public static IList<string> EnumerteProductCodes(string upgradeCode)
	{
		IList<string> list = new List<string>();
		uint num = (uint) 0;
		uint num2 = 0;
		uint productIndex = 0;

		while (num == 0)
		{
			// 39 characters hold a braced GUID plus its terminator.
			var builder = new StringBuilder(39);
			num = MsiEnumRelatedProducts(upgradeCode, num2, productIndex, builder);
			productIndex++;
			if (num == 0)
			{
				list.Add(builder.ToString());
			}
		}

		return list;
	}
}
}
