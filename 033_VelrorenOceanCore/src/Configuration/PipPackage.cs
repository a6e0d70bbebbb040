/*
 * Reads a plugin package, which is a zip archive, in two independent ways. Plugin parses the
 * archive's plugin.xml manifest, plus an optional help manifest, into a PluginRuntimeInformation
 * on first access and caches it. ExtractPluginToDirectory writes every entry under a destination
 * folder. Each opens the archive on its own, so they can be called in either order.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml;

namespace Velroren.Ocean.Core.Configuration
{
	internal class PipPackage : IPluginPackage
	{
		private readonly string pipFile;
		private readonly string installerId;
		private PluginRuntimeInformation plugin;

		/// <summary>
		/// The file only has to exist when the object is built; a missing file throws
		/// ApplicationException here instead of on first read.
		/// </summary>
		public PipPackage(string pipFile, string installerId)
		{
			if (!File.Exists(pipFile))
			{
				throw new ApplicationException("Plugin Package file not found.");
			}
			this.pipFile = pipFile;
			this.installerId = installerId;
		}

		public PluginRuntimeInformation Plugin
		{
			get
			{
				// The manifest is parsed once and kept. A null or empty installerId leaves
				// whatever InstallerId the manifest reader set.
				if (plugin == null)
				{
					plugin = ExtractPlugin();
					if (!string.IsNullOrEmpty(installerId))
					{
						plugin.InstallerId = installerId;
					}
				}
				return plugin;
			}
		}

		// Opens the zip file up to be read
		public void ExtractPluginToDirectory(string destinationDirectory)
		{
			// The root gets a trailing separator so the prefix test cannot accept a sibling: for
			// root C:\p, a target of C:\p2 fails, because "C:\p2\" does not start with "C:\p\".
			string destinationRoot = Path.GetFullPath(destinationDirectory);
			if (!destinationRoot.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
			{
				destinationRoot += Path.DirectorySeparatorChar;
			}

			using (ZipArchive archive = ZipFile.OpenRead(pipFile))
			{
				foreach (ZipArchiveEntry entry in archive.Entries)
				{
					// Only the entry's folder part is resolved. "../x/a.dll" extracted to C:\p
					// gives C:\x, which fails the check below and throws. A root-level "a.dll"
					// gives C:\p, which passes once the separator is added.
					string destinationPath = Path.GetFullPath(Path.Combine(destinationDirectory, Path.GetDirectoryName(entry.FullName)));

					// Entries must stay inside the destination directory
					if (!(destinationPath + Path.DirectorySeparatorChar).StartsWith(destinationRoot, StringComparison.OrdinalIgnoreCase))
					{
						throw new InvalidDataException(string.Format("Entry '{0}' in file '{1}' points outside the destination directory", entry.FullName, pipFile));
					}

					// Create dir if missing
					if (!Directory.Exists(destinationPath))
						Directory.CreateDirectory(destinationPath);

					// Gets the file name from the entry to be used to set the final extracted file name.
					var fileName = Path.GetFileName(entry.FullName);
					// Folder entries end in a separator and have an empty file name, so only their
					// folder is created. Files that already exist are overwritten.
					if (!String.IsNullOrEmpty(fileName))
					{
						entry.ExtractToFile(Path.Combine(destinationPath, Path.GetFileName(entry.FullName)), true);
					}
				}
			}
		}

		private PluginRuntimeInformation ExtractPlugin()
		{
			try
			{
				using (ZipArchive archive = ZipFile.OpenRead(pipFile))
				{
					PluginRuntimeInformation plugin = null;

					// The match is on the entry's file name in any folder, ignoring case.
					// SingleOrDefault throws if more than one entry matches. A null XmlResolver
					// stops external references from being resolved.
					ZipArchiveEntry entry = archive.Entries.SingleOrDefault(z => z.Name.ToLower() == "plugin.xml");
					if (entry != null)
					{
						// Extract entry and read the plugin manifest
						using (XmlReader reader = new XmlTextReader(entry.Open()) { XmlResolver = null })
						{
							if (reader.ReadToDescendant("Plugin"))
							{
								plugin = PluginXmlConfigurationReader.ReadPlugin(reader);

								// Attempt to load the Help Files from the Plug-in Manifest
								ZipArchiveEntry helpManifest = archive.GetEntry(plugin.PluginId.Id + "_Manifest.xml");
								// The help manifest is looked up by exact path,
								// "<PluginId>_Manifest.xml" at the archive root, and is optional.
								if (helpManifest != null)
								{
									using (XmlReader helpReader = new XmlTextReader(helpManifest.Open()) { XmlResolver = null })
									{
										if (helpReader.ReadToDescendant("HelpFiles"))
										{
											plugin.HelpFiles = PluginManifestReader.ReadPluginHelpFiles(helpReader).ToArray();
										}
									}
								}
							}
						}
					}
					// This is null when there is no plugin.xml or no Plugin element in it.
					return plugin;
				}
			}
			catch (InvalidDataException ex)
			{
				// Archive-format errors are rethrown with the package path, keeping the original
				// as the inner exception.
				throw new InvalidDataException(string.Format("File '{0}' is not a valid zip file", pipFile), ex);
			}
		}
	}
}
