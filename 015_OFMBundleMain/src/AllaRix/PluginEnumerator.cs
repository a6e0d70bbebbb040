/*
 * Collects the names of plugins registered for one install folder and returns them sorted, with
 * case-insensitive duplicates removed. The folder's .config file names registration files for
 * per-user and shared application data. The per-user file is looked up under every known profile
 * path and the shared one once, and registerplugin.xml in the folder itself is read as well. Each
 * registration file adds only the Plugin names under an ApplicationShell whose InstallPath matches
 * the folder.
 */
namespace AllaRix
{
using System;
using System.Collections.Generic;
using System.Xml;

using System.IO;
using Microsoft.Win32;

public static class PluginEnumerator
{
    public static string[] GetPlugins(string path)
    {
        List<string> plugins = new List<string>();

        // Without this config file, only registerplugin.xml in the folder is consulted.
        string configPath = Path.Combine(path, "petrel.exe.config");
        if (File.Exists(configPath))
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(configPath);

            XmlElement elem = doc.SelectSingleNode(".//pluginProviders/add[@name='UserAppData']") as XmlElement;
            if (elem != null)
            {
                string uri = elem.Attributes["uri"].Value;

                // The same per-user URI is tried against profile roots from the registry, against
                // each AppData\Roaming folder under the profiles directory and against the current
                // user's roaming folder. One file can therefore be read more than once; repeated
                // names are removed at the end.
                foreach (string profilePath in GetProfileList())
                {
                    string ppath = uri.Replace("{ApplicationData}", profilePath);
                    AddPlugins(ppath, path, plugins);
                }
            }

            XmlElement elem2 = doc.SelectSingleNode(".//pluginProviders/add[@name='CommonAppData']") as XmlElement;
            if (elem2 != null)
            {
                string cmnPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                string uri = elem2.Attributes["uri"].Value.Replace("{CommonApplicationData}", cmnPath);

                AddPlugins(uri, path, plugins);
            }
        }

        AddPlugins(Path.Combine(path, "registerplugin.xml"), path, plugins);

        return SortAndRemoveDuplicates(plugins);
    }

    /// <summary>
    /// Adds nothing when the registration file is absent; a malformed file makes Load throw, and
    /// nothing here catches it.
    /// </summary>
    private static void AddPlugins(string pluginSettingPath, string petrelPath, List<string> plugins)
    {
        if (!File.Exists(pluginSettingPath))
        {
            return;
        }

        XmlDocument settings = new XmlDocument();
        settings.Load(pluginSettingPath);

        // Both sides pass through StripDir before the case-insensitive compare, so an InstallPath
        // of " c:\prog\ " matches a folder given as "C:\Prog".
        petrelPath = StripDir(petrelPath);

        XmlNodeList filt = settings.SelectNodes(".//ApplicationShell/InstallPath");
        foreach (XmlElement path in filt)
        {
            string p = StripDir(path.InnerText);
            if (string.Equals(petrelPath,p, StringComparison.OrdinalIgnoreCase))
            {
                // Searching from the InstallPath's parent finds every Plugin element anywhere
                // inside that ApplicationShell, not only direct children.
                XmlNodeList list = path.ParentNode.SelectNodes(".//Plugin");
                foreach (XmlElement item in list)
                {
                    XmlElement name = item.SelectSingleNode(".//Name") as XmlElement;
                    plugins.Add(name.InnerText);
                }

            }
        }
    }

    /// <summary>
    /// Drops at most one trailing backslash after trimming, so a path ending in two backslashes
    /// keeps one.
    /// </summary>
    private static string StripDir(string dir)
    {
        dir = dir.Trim();
        if (dir.EndsWith("\\", StringComparison.OrdinalIgnoreCase))
        {
            return dir.Substring(0, dir.Length - 1);
        }
        return dir;
    }

    /// <summary>
    /// Registry profile roots come first, then roaming folders, then the current user's
    /// ApplicationData folder; no entries are de-duplicated here.
    /// </summary>
    private static IEnumerable<string> GetProfileList()
    {
        var list = new List<string>();

        using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\ProfileList"))
        {
            foreach (var item in key.GetSubKeyNames())
            {
                using (RegistryKey subKey = key.OpenSubKey(item))
                {
                    list.Add(subKey.GetValue("ProfileImagePath").ToString());
                }
            }
        }

        list.AddRange(GetAllRoamingProfilePaths());

        list.Add(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));

        return list;
    }
    /// <summary>
    /// Appends AppData\Roaming to each top-level folder of the ProfilesDirectory value; any
    /// exception ends the scan and returns what was gathered before it.
    /// </summary>
    public static IEnumerable<string> GetAllRoamingProfilePaths()
    {
        List<string> list = new List<string>();
        try
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\ProfileList"))
            {
                string profilesDirectory = key.GetValue("ProfilesDirectory").ToString();

                var profileFolders = Directory.GetDirectories(profilesDirectory, "*", SearchOption.TopDirectoryOnly);

                foreach (var profileFolder in profileFolders)
                {
                    string userFolderPath = Path.Combine(profilesDirectory, profileFolder);
                    list.Add(Path.Combine(userFolderPath, @"AppData\Roaming"));
                }
            }
        }
        catch (Exception)
        {
        }
        return list;
    }

    /// <summary>
    /// Keeps the first spelling seen among names that differ only in case, then sorts with the
    /// invariant culture, so "b", "A", "a" becomes "A", "b". Lists of zero or one item are returned
    /// as they are.
    /// </summary>
    private static string[] SortAndRemoveDuplicates(List<string> plugins)
    {
        if (plugins.Count > 1)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>(plugins.Count, StringComparer.InvariantCultureIgnoreCase);
            foreach (string str in plugins)
            {
                if (!dictionary.ContainsKey(str))
                {
                    dictionary.Add(str, null);
                }
            }
            plugins.Clear();
            plugins.AddRange(dictionary.Keys);
            plugins.Sort(StringComparer.InvariantCulture);
        }
        return plugins.ToArray();
    }
}
}
