/*
 * Answers per-package questions from the bootstrapper application data XML, and copies install
 * settings from an MSI product's Uninstall registry key into engine variables. ReadFile must run
 * first. Until a document is loaded, names fall back to the package id and sizes to 0, and a
 * package id with no matching WixPackageProperties element gets the same fallbacks.
 */
namespace OFMBundleMain
{
	using System;
	using System.IO;
	using System.Windows.Forms;
	using System.Xml;

	using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
	using OFMBundleMain.Devices;

	public class ApplicationMetadata
	{
		private XmlDocument bootXmlFile;

		public void ReadFile(string filePath)
		{
			try
			{
				if (!File.Exists(filePath))
				{
					return;
				}

				// The document is assigned before Load, so a failed load leaves an empty document
				// whose lookups find nothing and fall back. Errors are shown in a message box
				// rather than thrown.
				this.bootXmlFile = new XmlDocument();
				this.bootXmlFile.Load(filePath);
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);
			}
		}

		public string GetDisplayName(string packageId)
		{
			if (this.bootXmlFile == null)
			{
				return packageId;
			}

			string path = "/ns1:BootstrapperApplicationData/ns1:WixPackageProperties[@Package='" + packageId + "']";
			XmlNamespaceManager xmlNamespaceManager = new XmlNamespaceManager(this.bootXmlFile.NameTable);
			// The elements live in the WiX BootstrapperApplicationData namespace, so the XPath
			// must use a registered prefix to match them.
			xmlNamespaceManager.AddNamespace("ns1", "http://schemas.microsoft.com/wix/2010/BootstrapperApplicationData");
			XmlElement package = this.bootXmlFile.SelectSingleNode(path, xmlNamespaceManager) as XmlElement;

			if (package == null)
			{
				return packageId;
			}

			if (package.HasAttribute("DisplayName"))
			{
				string displayName = package.Attributes["DisplayName"].Value;

				if (string.IsNullOrEmpty(displayName))
				{
					return packageId;
				}

				return displayName;
			}

			return packageId;
		}

		/// <summary>
		/// Reads the named attribute of the package's element as an integer. A missing element, a
		/// missing attribute or text that is not an int all give 0.
		/// </summary>
		public int GetPackageSize(string packageId, string attribute)
		{
			if (this.bootXmlFile == null)
			{
				return 0;
			}

			string path = "/ns1:BootstrapperApplicationData/ns1:WixPackageProperties[@Package='" + packageId + "']";
			XmlNamespaceManager xmlNamespaceManager = new XmlNamespaceManager(this.bootXmlFile.NameTable);
			xmlNamespaceManager.AddNamespace("ns1", "http://schemas.microsoft.com/wix/2010/BootstrapperApplicationData");
			XmlElement package = this.bootXmlFile.SelectSingleNode(path, xmlNamespaceManager) as XmlElement;

			if (package == null)
			{
				return 0;
			}

			return GetXmlAttribute(package, attribute);
		}

		public static void LoadBundleProperties(Engine engine)
		{
			if (!engine.StringVariables.Contains("OFMMsiProductCode"))
			{
				return;
			}

			string progCode = engine.StringVariables["OFMMsiProductCode"];
			// Adds any missing brace, so "ABC" and "{ABC}" both become "{ABC}" before the
			// Uninstall key path is built.
			if (!progCode.StartsWith("{", StringComparison.OrdinalIgnoreCase))
			{
				progCode = progCode.Insert(0, "{");
			}
			if (!progCode.EndsWith("}", StringComparison.OrdinalIgnoreCase))
			{
				progCode += "}";
			}

			string keyName = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\" + progCode;

			string installLoc = Registry.GetString(keyName, "InstallLocation");

			if (!string.IsNullOrEmpty(installLoc))
			{
				// GetDirectoryName drops the last part, so "C:\Apps\Tool\" yields "C:\Apps\Tool"
				// but "C:\Apps\Tool" yields "C:\Apps".
				engine.StringVariables["InstallFolder"] = Path.GetDirectoryName(installLoc);
			}

			// int.MinValue marks a missing value; the engine variable is then left as it was.
			int desktopCut = Registry.GetInteger(keyName, "DesktopShortCut");
			if (desktopCut != int.MinValue)
			{
				engine.NumericVariables["DesktopShortCut"] = desktopCut;
			}

			int quickCut = Registry.GetInteger(keyName, "QuickShortCut");
			if (quickCut != int.MinValue)
			{
				engine.NumericVariables["QuickShortCut"] = quickCut;
			}

			int ofmOpt = Registry.GetInteger(keyName, "OFMOpt");
			if (ofmOpt != int.MinValue)
			{
				engine.NumericVariables["OFMOptimization"] = ofmOpt;
			}
		}

		private static int GetXmlAttribute(XmlElement package, string attributeName)
		{
			if (package == null)
			{
				return 0;
			}

			if (package.HasAttribute(attributeName))
			{
				int result = 0;
				if (!int.TryParse(package.Attributes[attributeName].Value, out result))
				{
					return 0;
				}
				return result;
			}

			return 0;
		}
	}
}
