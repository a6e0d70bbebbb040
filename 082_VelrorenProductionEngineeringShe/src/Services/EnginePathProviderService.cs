/*
 * Works out the directories and executable paths the engine needs. Each getter first reads the
 * application configuration's appSettings, then for some values the settings service found through
 * ServiceDirectory, then a built-in default. The two setters save their value in the settings
 * service, or delete the key when the value equals the default, so later reads keep following the
 * default. The solver path is cached in m_Solver, filled on first read from configuration or the
 * 64-bit registry, and cleared whenever the engine directory changes, which also raises
 * EngineDirectoryChanged for each subscriber.
 */
namespace Velroren.Production.Engineering.Shell.Services
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.IO;
    using Microsoft.Win32;
    using Model.Infrastructure;
    using Model.Infrastructure.Basics;
    using Model.Infrastructure.Engine;

    /// <summary>
    /// The service for giving access to the engine path.
    /// </summary>
    internal sealed class EnginePathProviderService : IEnginePathProviderService
    {
        /// <summary>
        /// The handlers of the engine directory changed event.
        /// </summary>
        private EventHandler m_EngineDirectoryChanged;

        /// <summary>
        /// SolverPath
        /// </summary>
        private string m_Solver = string.Empty;

        #region IEnginePathProviderService Members

        /// <summary>
        /// Gets the default engine directory.
        /// </summary>
        /// <value>
        /// The default engine directory.
        /// </value>
        string IEnginePathProviderService.DefaultEngineDirectory
        {
            get
            {
                // The default is the folder of the assembly file that defines this service, not
                // the process base directory used by the host and components paths.
                string path = Path.GetDirectoryName(this.GetType().Assembly.Location);

                return path;
            }
        }

        /// <summary>
        /// Gets or sets the engine directory.
        /// </summary>
        /// <value>
        /// The engine directory.
        /// </value>
        string IEnginePathProviderService.EngineDirectory
        {
            get
            {
                string path = ConfigurationManager.AppSettings["EngineDirectory"];
                // A configured value wins; a blank or whitespace entry counts as absent and falls
                // through to the settings service.
                if (string.IsNullOrWhiteSpace(path))
                {
                    var service = ServiceDirectory.GetService<ISettingsService>();
                    // With no settings service registered, the null or blank config value is
                    // returned as is and the default is not used.
                    if (service != null)
                    {
                        path = service.GetValue("EngineDirectory");
                        // Only a missing key brings in the default; a stored empty string is
                        // returned unchanged.
                        if (path == null)
                        {
                            path = ((IEnginePathProviderService)this).DefaultEngineDirectory;
                        }
                    }
                }

                return path;
            }

            set
            {
                IEnginePathProviderService provider = this;
                // The comparison is against the effective current value (config, then stored, then
                // default), so assigning the value already in effect stores nothing and raises no
                // event.
                if (provider.EngineDirectory != value)
                {
                    // Clearing the cache makes MPIExecPath resolve again on its next read, so a
                    // relative configured solver name is placed in the new directory.
                    this.m_Solver = string.Empty;
                    var service = ServiceDirectory.GetService<ISettingsService>();
                    if (service != null)
                    {
                        // Deleting instead of storing the default means later reads fall back to
                        // the assembly folder, wherever it is at that time.
                        if (provider.DefaultEngineDirectory == value)
                        {
                            service.DeleteValue("EngineDirectory");
                        }
                        else
                        {
                            service.SetValue("EngineDirectory", value);
                        }

                        var list = new List<Exception>();
                        // The local copy means handlers added or removed during the loop do not
                        // change this round of notifications.
                        var engineDirectoryChanged = this.m_EngineDirectoryChanged;

                        if (engineDirectoryChanged != null)
                        {
                            // Handlers are called one at a time so a throwing handler does not
                            // stop the rest; with three handlers where the second throws, all
                            // three run and then one AggregateException holding one inner
                            // exception is thrown, after the new value is already saved.
                            foreach (EventHandler eventHandler in engineDirectoryChanged.GetInvocationList())
                            {
                                try
                                {
                                    eventHandler(this, EventArgs.Empty);
                                }
                                catch (Exception exception)
                                {
                                    list.Add(exception);
                                }
                            }

                            if (list.Count > 0)
                            {
                                throw new AggregateException(list);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Occurs when the engine directory has changed.
        /// </summary>
        event EventHandler IEnginePathProviderService.EngineDirectoryChanged
        {
            add
            {
                // Handlers are combined as a delegate, so adding the same handler twice makes it
                // run twice per change.
                this.m_EngineDirectoryChanged += value;
            }

            remove
            {
                this.m_EngineDirectoryChanged -= value;
            }
        }

        /// <summary>
        /// Gets the engine host directory.
        /// </summary>
        /// <value>
        /// The directory in which the engine runs.
        /// </value>
        string IEnginePathProviderService.EngineHostDirectory
        {
            get
            {
                string path = ConfigurationManager.AppSettings["EngineHostDirectory"];
                if (string.IsNullOrWhiteSpace(path))
                {
                    // The fallback is the app domain base directory, not the assembly folder used
                    // by DefaultEngineDirectory.
                    path = AppDomain.CurrentDomain.BaseDirectory;
                }

                return path;
            }
        }

        /// <summary>
        /// Gets the engine components directory.
        /// </summary>
        /// <value>
        /// The directory in which the required engine components reside.
        /// </value>
        string IEnginePathProviderService.EngineComponentsDirectory
        {
            get
            {
                string path = ConfigurationManager.AppSettings["EngineComponentsDirectory"];
                if (string.IsNullOrWhiteSpace(path))
                {
                    path = AppDomain.CurrentDomain.BaseDirectory;
                }

                return path;
            }
        }

        /// <summary>
        /// Gets the engine host path.
        /// </summary>
        /// <value>
        /// The full path of the engine executable, note that this might
        /// be just the name of the engine.
        /// </value>
        string IEnginePathProviderService.EngineHostPath
        {
            get
            {
                string path = ((IEnginePathProviderService)this).EngineHostDirectory;
                // Only the directory can be configured; the executable file name is fixed.
                string engineHostPath = Path.Combine(path, "PIPESIM.exe");
                // The combined path is relative only when the directory is relative; a non-blank
                // relative directory gives the same relative combination again, and only a blank
                // one resolves the bare name against the working directory.
                if (!Path.IsPathRooted(engineHostPath))
                {
                    engineHostPath = !string.IsNullOrWhiteSpace(path) ? Path.Combine(path, "PIPESIM.exe") : Path.GetFullPath("PIPESIM.exe");
                }

                return engineHostPath;
            }
        }

        /// <summary>
        /// Gets the full path of the executable for running MPIExec.
        /// </summary>
        string IEnginePathProviderService.MPIExecPath
        {
            get
            {
                // A blank cache counts as unresolved, so a lookup that returned an empty string is
                // retried on every read.
                if (string.IsNullOrWhiteSpace(this.m_Solver))
                {
                    this.m_Solver = ConfigurationManager.AppSettings["PsmExecPath"];
                    if (string.IsNullOrWhiteSpace(this.m_Solver))
                    {
                        this.m_Solver = ResolveSolverPath();
                    }
                    else if (!Path.IsPathRooted(this.m_Solver))
                    {
                        // A relative configured value keeps only its file name and is placed in
                        // EngineDirectory; for example tools\run.exe becomes run.exe inside the
                        // engine directory.
                        this.m_Solver = Path.Combine(((IEnginePathProviderService)this).EngineDirectory, Path.GetFileName(this.m_Solver));
                    }
                }

                return this.m_Solver;
            }
        }

        /// <summary>
        /// Resolves the MPIExec path from the registry.
        /// </summary>
        /// <returns>The solver to use</returns>
        private static string ResolveSolverPath()
        {
            // The 64-bit registry view is opened explicitly, so a 32-bit process reads the same
            // key as a 64-bit one; a missing key gives an empty path.
            using (var key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).OpenSubKey(@"SOFTWARE\MPI"))
            {
                if (key == null)
                {
                    return string.Empty;
                }

                // The version check runs only when a minimum version is configured.
                var minVersionText = ConfigurationManager.AppSettings["PsmExecMinVersion"];
                if (!string.IsNullOrWhiteSpace(minVersionText))
                {
                    var minVersionParts = minVersionText.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                    // The installed version comes from the VersionMajor value; a missing or blank
                    // value rejects the installation.
                    var installedVersionText = Convert.ToString(key.GetValue("VersionMajor"));
                    if (string.IsNullOrWhiteSpace(installedVersionText))
                    {
                        return string.Empty;
                    }

                    var installedVersionParts = installedVersionText.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                    // Parts are compared in order up to the shorter list: the first larger
                    // installed part accepts, the first smaller or non-numeric part rejects.
                    // Minimum 10.1 against installed 10.0 is rejected at the second part, while
                    // installed 10 against 10.1 compares only the first part and is accepted.
                    for (var index = 0; index < Math.Min(installedVersionParts.Length, minVersionParts.Length); index++)
                    {
                        if (!int.TryParse(installedVersionParts[index], out int installedVersionPart) || !int.TryParse(minVersionParts[index], out int minVersionPart))
                        {
                            return string.Empty;
                        }

                        if (installedVersionPart < minVersionPart)
                        {
                            return string.Empty;
                        }

                        if (installedVersionPart > minVersionPart)
                        {
                            break;
                        }
                    }
                }

                // GetDirectoryName drops the last segment, so a HomeDir ending in a separator
                // yields that folder itself and one without yields its parent; the executable is
                // then expected under PCWin64\bin there.
                var homeDir = Convert.ToString(key.GetValue("HomeDir"));
                if (!string.IsNullOrWhiteSpace(homeDir))
                {
                    var directoryName = Path.GetDirectoryName(homeDir);
                    if (!string.IsNullOrWhiteSpace(directoryName))
                    {
                        return Path.Combine(directoryName, "PCWin64", "bin", "mpiexec.exe");
                    }
                }

                // With no usable HomeDir the result is empty, which MPIExecPath treats as
                // unresolved.
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the engine output directory.
        /// </summary>
        /// <value>
        /// The engine output directory.
        /// </value>
        string IEnginePathProviderService.EngineOutputDirectory
        {
            get
            {
                string path = ConfigurationManager.AppSettings["EngineOutputDirectory"];
                if (string.IsNullOrWhiteSpace(path))
                {
                    var service = ServiceDirectory.GetService<ISettingsService>();
                    if (service != null)
                    {
                        path = service.GetValue("EngineOutputDirectory");
                        if (path == null)
                        {
                            path = ((IEnginePathProviderService)this).DefaultEngineOutputDirectory;
                            // The folder is created when the default is handed out, so callers can
                            // write to the returned path at once.
                            if (!string.IsNullOrWhiteSpace(path) && !Directory.Exists(path))
                            {
                                Directory.CreateDirectory(path);
                            }
                        }
                    }
                }

                return path;
            }

            set
            {
                IEnginePathProviderService provider = this;
                // Unlike EngineDirectory, a change here raises no event and leaves the solver
                // cache alone.
                if (provider.EngineOutputDirectory != value)
                {
                    var service = ServiceDirectory.GetService<ISettingsService>();
                    if (service != null)
                    {
                        if (provider.DefaultEngineOutputDirectory == value)
                        {
                            service.DeleteValue("EngineOutputDirectory");
                        }
                        else
                        {
                            service.SetValue("EngineOutputDirectory", value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the default engine output directory.
        /// </summary>
        /// <value>
        /// The default engine output directory.
        /// </value>
        string IEnginePathProviderService.DefaultEngineOutputDirectory
        {
            get
            {
                // The fixed subfolder sits under the user's Personal folder; because this getter
                // creates the folder, even the comparison in the setter creates it on disk.
                string folderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"PIPESIM-2017.5\Calculations");
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }

                return folderPath;
            }
        }

        #endregion
    }
}
