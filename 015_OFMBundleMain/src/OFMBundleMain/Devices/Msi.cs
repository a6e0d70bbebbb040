/*
 * Lists the product codes of installed products that share an upgrade code. It calls
 * MsiEnumRelatedProducts with index 0, 1, 2 and so on, and stops at the first non-zero status,
 * such as no more items.
 */
namespace OFMBundleMain.Devices
{
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

public class Msi
{
	[DllImport("msi.dll", EntryPoint = "MsiEnumRelatedProducts")]
	private static extern uint MsiEnumRelatedProducts(string upgradeCode, uint reserved, uint productIndex, StringBuilder productBuf);


	public static IList<string> EnumerteProductCodes(string upgradeCode)
	{
		IList<string> list = new List<string>();
		uint status = 0;
		uint reserved = 0;
		uint productIndex = 0;

		while (status == 0)
		{
			// 39 characters hold a braced GUID of 38 characters plus the terminator.
			var builder = new StringBuilder(39);
			status = MsiEnumRelatedProducts(upgradeCode, reserved, productIndex, builder);
			productIndex++;
			if (status == 0)
			{
				list.Add(builder.ToString());
			}
		}

		return list;
	}
}
}
