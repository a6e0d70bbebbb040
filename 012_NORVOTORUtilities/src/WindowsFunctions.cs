using System;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using Microsoft.Win32;

namespace NORVOTOR.Utilities
{
    /// <summary>
    /// Facts about the Windows session: the user, administrator rights, the default browser, and
    /// desktop shortcuts to this program.
    /// </summary>
    public static class WindowsFunctions
    {
        public static bool RunningAsAdmin()
        {
            using (var identity = WindowsIdentity.GetCurrent())
                return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// The signed-in user's name, without the domain.
        /// </summary>
        public static string GetUserName()
        {
            return Environment.UserName;
        }

        /// <summary>
        /// The program that opens http links, or null when none is registered.
        /// </summary>
        public static string GetDefaultBrowser()
        {
            using (var choice = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\http\UserChoice"))
            {
                string progId = choice?.GetValue("ProgId") as string;
                string commandKey = string.IsNullOrEmpty(progId) ? @"http\shell\open\command" : progId + @"\shell\open\command";
                using (var command = Registry.ClassesRoot.OpenSubKey(commandKey))
                {
                    string commandLine = command?.GetValue(null) as string;
                    if (string.IsNullOrEmpty(commandLine))
                        return null;
                    // The command line starts with the program, quoted when it holds spaces.
                    if (commandLine.StartsWith("\""))
                        return commandLine.Substring(1, commandLine.IndexOf('"', 1) - 1);
                    int space = commandLine.IndexOf(' ');
                    return space < 0 ? commandLine : commandLine.Substring(0, space);
                }
            }
        }

        /// <summary>
        /// Puts a shortcut named name on the user's desktop that starts this program with
        /// arguments; iconSuffix (such as ",1") picks the icon within the program file.
        /// </summary>
        public static void CreateShortcut(string name, string description, string arguments, string iconSuffix)
        {
            string target = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).Location;
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), name + ".lnk");
            Type shellType = Type.GetTypeFromProgID("WScript.Shell", true);
            object shell = Activator.CreateInstance(shellType);
            object shortcut = shellType.InvokeMember("CreateShortcut", BindingFlags.InvokeMethod, null, shell, new object[] { path });
            Type shortcutType = shortcut.GetType();
            shortcutType.InvokeMember("TargetPath", BindingFlags.SetProperty, null, shortcut, new object[] { target });
            shortcutType.InvokeMember("Arguments", BindingFlags.SetProperty, null, shortcut, new object[] { arguments });
            shortcutType.InvokeMember("Description", BindingFlags.SetProperty, null, shortcut, new object[] { description });
            shortcutType.InvokeMember("WorkingDirectory", BindingFlags.SetProperty, null, shortcut, new object[] { Path.GetDirectoryName(target) });
            shortcutType.InvokeMember("IconLocation", BindingFlags.SetProperty, null, shortcut, new object[] { target + iconSuffix });
            shortcutType.InvokeMember("Save", BindingFlags.InvokeMethod, null, shortcut, null);
        }
    }
}
