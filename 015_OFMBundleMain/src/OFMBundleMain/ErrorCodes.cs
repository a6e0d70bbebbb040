/*
 * Turns a Windows Installer error code into a message for the user. Only the listed codes have
 * text. Any other code, including 0, gives an empty string, so callers must check for it and
 * supply their own wording.
 */
namespace OFMBundleMain
{
public static class ErrorCodes
	{
		public static string GetErrorMessage(int code)
		{
			// Each case returns a fixed English string with no placeholders, so no file name, key
			// or system code is ever filled in.
			switch (code)
			{
				// Code 2 gets a generic text rather than a specific description.
				case 2:
					return "Unknown MSI error.";
				case 1303:
					return "The Installer has insufficient privileges to access the directory.";
				case 1304:
					return "Error writing to file.";
				case 1306:
					return "The file is in use. If you can, please close the application that is using the file, then click Retry.";
				case 1307:
					return "There is not enough disk space remaining to install a file. If you can, free up some disk space, and click Retry, or click Abort to exit.";
				case 1309:
					return "Error attempting to open the source file. System error.";
				case 1310:
					return "Error attempting to create the destination file. System error.";
				case 1311:
					return "Could not locate source file cabinet.";
				case 1312:
					return "Cannot create the directory. A file with this name already exists. Please rename or remove the file and click Retry, or click Abort to exit.";
				case 1316:
					return "A network error occurred while attempting to read from the file.";
				case 1317:
					return "An error occurred while attempting to create the directory.";
				case 1321:
					return "The Installer has insufficient privileges to modify a file.";
				case 1335:
					return "The cabinet file required for this installation is corrupt and cannot be used. This could indicate a network error, an error reading from the CD-ROM, or a problem with this package.";
				case 1402:
					return "Could not open a key. System error.";
				case 1406:
					return "Could not write a value to a key. System error.";
				// 1601 is reported here as a disk space problem.
				case 1601:
					return "Out of disk space";
				// 1602 maps to a question rather than to a description of a failure.
				case 1602:
					return "Are you sure you want to abort?";
				case 1606:
					return "Could not access the location. Do not list directories in the Directory table which are not used by the installation.";
				case 1706:
					return "No valid source could be found for the product.";
				case 1719:
					return "Windows Installer service could not be accessed. Contact your support personnel to verify that it is properly registered and enabled.";
				case 1723:
					return "There is a problem with this Windows Installer package. A DLL required for this install to complete could not be run. Contact your support personnel or package vendor.";
				case 1923:
					return "The service could not be installed. Verify that you have sufficient privileges to install system services.";
				case 1931:
					return "The Windows Installer service cannot update the system a file because the file is protected by Windows. You may need to update your operating system for this program to work correctly.";
				// Case order has no effect in a switch, so 1618 matches even though it is listed
				// after larger codes.
				case 1618:
					return "Another installation is already in progress. Complete that installation before proceeding with this install.";
			}

			return string.Empty;
		}
	}
}
