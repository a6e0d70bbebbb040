using System;
using System.IO;
using System.Linq;

namespace Velroren.Ocean.Core.Configuration
{
	/// <summary>
	/// Looks up assemblies in the global assembly cache by its folders: one folder per assembly
	/// name, holding a folder per "[v4.0_]version_culture_publicKeyToken".
	/// </summary>
	internal static class GacUtil
	{
		/// <summary>
		/// Determines whether an assembly is in the global assembly cache. A null part matches any
		/// value.
		/// </summary>
		internal static bool IsAssemblyInGac(string name, string version, string culture, string publicKeyToken, string processorArchitecture)
		{
			if (string.IsNullOrEmpty(name))
				return false;

			string windows = Environment.GetFolderPath(Environment.SpecialFolder.Windows);
			string[] roots = string.IsNullOrEmpty(windows)
				? new[] { Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(typeof(object).Assembly.Location)), "gac") }
				: new[] { "GAC_MSIL", "GAC_32", "GAC_64" }
					.Where(a => processorArchitecture == null || a.EndsWith(processorArchitecture, StringComparison.OrdinalIgnoreCase))
					.Select(a => Path.Combine(windows, "Microsoft.NET", "assembly", a))
					.ToArray();

			foreach (string root in roots)
			{
				string folder = Path.Combine(root, name);
				if (!Directory.Exists(folder))
					continue;

				foreach (string entry in Directory.GetDirectories(folder).Select(Path.GetFileName))
				{
					string[] parts = entry.StartsWith("v4.0_", StringComparison.Ordinal) ? entry.Substring(5).Split('_') : entry.Split('_');
					if (parts.Length == 3
						&& (version == null || parts[0] == version)
						&& (culture == null || string.Equals(parts[1], culture == "neutral" ? "" : culture, StringComparison.OrdinalIgnoreCase))
						&& (publicKeyToken == null || string.Equals(parts[2], publicKeyToken, StringComparison.OrdinalIgnoreCase)))
						return true;
				}
			}

			return false;
		}
	}
}
