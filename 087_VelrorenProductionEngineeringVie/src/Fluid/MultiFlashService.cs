/*
 * Launches the program named in the shared config and blocks until it exits. It then returns the
 * file listed in the current user's registry, but only if that file was written after the launch.
 * The baseline time comes from the argument file or, when arguments is null, from the first file
 * the registry lists. The registry key path includes the configured version.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Views.Fluid
{
    public class MultiFlashService : IMultiFlashService
    {
        public string Run(string arguments)
        {
            var sharedConfigService = ServiceDirectory.GetService<ISharedConfigService>();
            if (sharedConfigService == null)
            {
                throw new ApplicationException("SharedConfigService cannot be null");
            }

            var multiflashRegistryKey = "Software\\Infochem\\MultiflashBJ\\Version " + sharedConfigService.GetValue("MFLASHVERSION") + "\\GUI\\general";

            var multiFlashExePath = sharedConfigService.GetValue("MFLASH");
            if (!Path.IsPathRooted(multiFlashExePath))
            {
                multiFlashExePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, multiFlashExePath);
            }
            // The whole argument string is wrapped in quotes as one argument, so a path with
            // spaces stays intact.
            var info = new ProcessStartInfo
            {
                CreateNoWindow = false,
                UseShellExecute = false,
                Arguments = string.IsNullOrWhiteSpace(arguments) ? string.Empty : "\"" + arguments + "\"",
                FileName = multiFlashExePath
            };

            string multiflashFile = arguments ?? this.GetRegistryValue(multiflashRegistryKey);
            // A missing file, including an empty or null path, gives the current time as the
            // baseline; for example, a file written at 10:05 against a 10:00 baseline is returned,
            // and an unchanged one is not.
            DateTime previousFileUpdateTime = File.Exists(multiflashFile) ? File.GetLastWriteTime(multiflashFile) : DateTime.Now;

            using (Process pp = Process.Start(info))
            {
                if (pp != null)
                {
                    pp.WaitForExit();
                    string resultingFile = this.GetRegistryValue(multiflashRegistryKey);
                    if (string.IsNullOrEmpty(resultingFile) || !File.Exists(resultingFile))
                    {
                        return null;
                    }

                    return File.GetLastWriteTime(resultingFile) > previousFileUpdateTime ? resultingFile : null;
                }
            }

            return null;
        }

        private string GetRegistryValue(string regKey)
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey(regKey);
            var keyValue = key?.GetValue("file_list");
            // A missing key, a missing value or a value that is not a string array gives null, as
            // does an empty array through FirstOrDefault.
            if (!(keyValue is string[] temp))
            {
                return null;
            }

            return temp.FirstOrDefault();
        }
    }
}
