using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace NORVOTOR.Utilities
{
    /// <summary>
    /// Tags registered here are looked up by ShowWebHelp and CanShowWebHelp; duplicate tags throw
    /// from Dictionary.Add.
    /// </summary>
    public static class HelpFunctions
    {
        private static Dictionary<string, WebHelpLocation> _webHelpLocations;
        static HelpFunctions()
        {
            _webHelpLocations = new Dictionary<string, WebHelpLocation>();
        }

        public static void AddWebHelpLocation(string tag, string htmFile, string topic, params string[] paths)
        {
            _webHelpLocations.Add(tag, new WebHelpLocation() { Tag = tag, Paths = paths, HtmFile = htmFile, Topic = topic });
        }

        public static bool CanShowWebHelp(string tag)
        {
            // An unknown tag throws ArgumentException rather than returning false.
            if (_webHelpLocations.TryGetValue(tag, out WebHelpLocation loc))
            { 
                return loc.CanShow();
            }
            throw new ArgumentException(string.Format("No help available for tag '{0}'", tag));
        }

        public static bool ShowWebHelp(string tag)
        {
            // Online lookup follows the application setting unless the two-argument overload is
            // used.
            return ShowWebHelp(tag, IAppInfo.UseWebHelp);
        }
        
        public static bool ShowWebHelp(string tag, bool allowOnline)
        {
            if (_webHelpLocations.TryGetValue(tag, out WebHelpLocation loc))
            {
                return loc.Show(allowOnline);
            }
            throw new ArgumentException(string.Format("No help available for tag '{0}'", tag));
        }

        /// <summary>
        /// Shows a .chm file, provided that hh.exe can be found.
        /// </summary>
        /// <param name="helpFile">Valid help file as a String. Can be fully qualified, or relative to the executing assembly.</param>
        public static void ShowCHMHelp(string helpFile)
        {
            ShowCHMHelp(helpFile, null);
        }

        public static void ShowCHMHelp(string helpFile, string helpTopic)
        {
            try
            {
                var helpFileStr = helpFile;
                if (!Path.IsPathRooted(helpFileStr))
                {
                    // Relative help files resolve against the folder of this library's assembly,
                    // not the current directory.
                    helpFileStr = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), helpFile);
                }

                if (!string.IsNullOrEmpty(helpFileStr) && File.Exists(helpFileStr))
                {
                    // Try and get the windows system directory.
                    var strBuffer = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "hh.exe");

                    if (!File.Exists(strBuffer))
                    {
                        // Try the windows directory instead.
                        strBuffer = Path.Combine(Environment.GetEnvironmentVariable("windir"), "hh.exe");
                    }

                    // Check that we found it.
                    if (File.Exists(strBuffer))
                    {
                        var cmdArg = helpFileStr;
                        if (!string.IsNullOrEmpty(helpTopic))
                        {
                            // The "::/" suffix selects a topic inside the .chm, for example
                            // "help.chm::/intro.htm".
                            cmdArg += "::/";
                            cmdArg += helpTopic;
                        }
                        // Starts hh.exe by the full path just checked.
                        System.Diagnostics.Process.Start(strBuffer, cmdArg);
                    }
                    else
                    {
                        // there is a serious problem that the user needs to be notified about!
                        MsgBox.ShowError("Could not find hh.exe!");
                    }
                }
                else
                {
                    MsgBox.ShowError("Cannot find " + helpFile);
                }
            }
            catch (Exception)
            {
                // trouble finding the file
                MsgBox.ShowError("Cannot load " + helpFile);
            }
        }
    }
}
