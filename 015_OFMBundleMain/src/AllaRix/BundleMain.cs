/*
 * Drives a WiX Burn bootstrapper. Run builds package-size and reboot tables, maps command-line
 * switches into engine variables, loads a UI assembly by reflection with fallbacks, starts
 * detection, and polls QuitEngine before calling Engine.Quit with _returnCode. The overridden
 * handlers share state with the window through BundleState, the progress fields, its Canceled flag
 * and BundleSemaphore, on which the error and files-in-use handlers wait for the user's choice.
 * Detection rejects equal versions, downgrades, minor updates, blocking plugins and pending
 * Windows Update reboots. Planning records which tracked prerequisites will run, so reboots can be
 * decided per package. Silent runs plan in Run, apply in OnPlanComplete and stop in
 * OnApplyComplete.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using OFMBundleInterface;
using OFMBundleMain;
using OFMBundleMain.Devices;
using System.Text;
using Microsoft.Win32;

namespace AllaRix
{
    /// <summary>
    /// Acts both as the Burn bootstrapper application and as the IBundleMain object that the loaded
    /// window receives through its Main property. The public members here are how the window
    /// reaches back into the engine.
    /// </summary>
    public class BundleMain : BootstrapperApplication, IBundleMain
    {
        /// <summary>
        /// Selects which UI assembly Run tries to load. DetectUI picks
        /// WindowsPresentationFoundation2, and a UI= switch of WinForms, WPF or WPF2 (any case)
        /// replaces it. Any other UI= value leaves the previous choice.
        /// </summary>
        private enum Uis
        {
            None,
            WinForms,
            WindowsPresentationFoundation,
            /// <summary>
            /// Tries two WPF assemblies in turn and then WinForms.
            /// </summary>
            WindowsPresentationFoundation2
        }

        /// <summary>
        /// Holds the latest user-facing error text. OnError overwrites it as 'code:package
        /// message', and detection failures set their own text, so it always reflects only the most
        /// recent error. It is handed to the failed and done pages.
        /// </summary>
        private string LastErrorMessageReceived = string.Empty;
        /// <summary>
        /// Holds the path of the bundle log plus each planned package's execute and rollback logs.
        /// The list is passed to the failed and done pages.
        /// </summary>
        private IList<string> _logFileList = new List<string>();
        /// <summary>
        /// Starts with a count of zero and a maximum of one, so WaitOne in OnError and
        /// OnExecuteFilesInUse blocks until one Release arrives or five minutes pass. A Release
        /// while the count is already one throws SemaphoreFullException.
        /// </summary>
        private Semaphore semaphore = new Semaphore(0, 1);
        /// <summary>
        /// Holds one row per detected package, with its cache size, installed size, install type
        /// and whether it is present. The disk-space methods sum only the rows that are not
        /// present.
        /// </summary>
        private DataTable absentPackagesTable;
        /// <summary>
        /// Tracks only the NetFx45 and Windows61_KB2533623_64 packages. Each row holds the planned
        /// action, then None or Reboot after execution, and RebootCheck reads these values to
        /// decide on a restart.
        /// </summary>
        private DataTable _rebootTable;
        private Uis _usingUiTechnology;
        /// <summary>
        /// Set in Run from the chosen UI assembly. Handlers running in Full or Passive display call
        /// it without null checks, so it must exist in those modes.
        /// </summary>
        private IMainWindow _bundleWindow;
        private bool _SetupOk;
        /// <summary>
        /// Exit code handed to Engine.Quit. Detection sets 1602 or 1641, and silent error handling
        /// sets the failing error code. OnApplyComplete keeps any earlier non-zero value and only
        /// then falls back to the apply status.
        /// </summary>
        private int _returnCode;
        /// <summary>
        /// The bar shows the plain mean of the cache and execute percentages, so each phase fills
        /// half. For example, cache 100 and execute 40 give 70.
        /// </summary>
        private int _overallprogress;
        private int _cacheProgress;
        private int _executeProgress;
        /// <summary>
        /// Names the uninstall registry key that CheckForIsOFMSuite looks for. Run fills it with a
        /// new GUID string before detection starts.
        /// </summary>
        private string IsOFMSuiteGuid = string.Empty;
        private RebootPage _DoAReboot;
        /// <summary>
        /// Number of attempts allowed per distinct error code in silent mode. OnError resets
        /// retries to this value whenever the code changes.
        /// </summary>
        private const int MAXRETRY = 3;
        /// <summary>
        /// Error code from the previous silent OnError call, starting at zero. It is used to tell a
        /// repeated failure from a new one.
        /// </summary>
        private int oldErrorCode;
        /// <summary>
        /// Loaded in Run from BootstrapperApplicationData.xml. It supplies the package sizes and
        /// display names used during detection and progress.
        /// </summary>
        private OFMBundleMain.ApplicationMetadata applicationMetadata = new OFMBundleMain.ApplicationMetadata();
        /// <summary>
        /// Budget of files-in-use events that are skipped without asking because the file list
        /// mentions Windows Explorer or Skype for Business. Once all 50 are used, such events are
        /// treated like any other.
        /// </summary>
        private int MaxFileInUseIgnore = 50;
        private int retries = MAXRETRY;

        /// <summary>
        /// Run polls this every second after starting the UI or planning. Setting it to true, which
        /// happens after the window returns or in OnApplyComplete, lets Run call Engine.Quit.
        /// </summary>
        public bool QuitEngine { get; set; }

        /// <summary>
        /// OnDetectBegin sets this from the launch action, and related-bundle detection changes it
        /// to Upgrade or Failed. Planning reads it to decide the states of the help and
        /// IntersectConnector packages.
        /// </summary>
        public States BundleState { get; set; }

        // Specifies which technology to use for next UI.
        private Uis usingUiTechnology
        {
            get => _usingUiTechnology;
            set => _usingUiTechnology = value;
        }

        /// <summary>
        /// Gets the <see cref="T:Microsoft.Tools.WindowsInstallerXml.Bootstrapper.Engine" />
        /// for use during shutdown.
        /// </summary>
        public Engine engine
        {
            // Public view of the protected Engine, so code holding this object, such as the window
            // or WinTaskScheduler, can reach the engine.
            get { return Engine; }
        }

        /// <summary>
        /// Gets the <see cref="Command" /> for use in derived classes.
        /// </summary>
        public Command command
        {
            get { return Command; }
        }

        /// <summary>
        /// OnError and OnExecuteFilesInUse wait on this and then read the window's BundleResult.
        /// Whatever signals it must therefore set that result first.
        /// </summary>
        public Semaphore BundleSemaphore
        {
            get { return semaphore; }
        }

        /// <summary>
        /// In UI modes, OnDetectBegin spins in 10 ms steps until this becomes true. Its only writer
        /// is this public setter, so the window has to set it once it is ready to show pages.
        /// </summary>
        public bool SetupOk
        {
            get => _SetupOk;
            set => _SetupOk = value;
        }

        /// <summary>
        /// OnExecutePackageComplete sets this to Reboot. OnApplyComplete then shows the reboot
        /// page, and OnShutdown asks the engine to restart for any value other than None.
        /// </summary>
        public RebootPage DoAReboot
        {
            get => _DoAReboot;
            set => _DoAReboot = value;
        }

        /// <summary>
        /// Used to save the command-line variables in the application class so that during the
        /// planning phase, these values can be sent into the engine.
        /// </summary>
        /// <remarks>
        /// For managed applications, running this method is the only way to parse command-line
        /// variables prior to initializing the engine.
        /// </remarks>
        private void ParseCommandLineArgs()
        {
            // Parse the command-line into variable=value pairs and save into a string dictionary
            // because application classes are instantiated before they are needed and Command
            // isn't set (i.e. it would be null) until after the engine is instantiated.

            // This method can be called if you'd like to parse the command-line
            string[] commandLine = Command.GetCommandLineArgs();

            // Each argument is tested against every prefix on its own, and later arguments
            // override earlier ones for the same variable. For example, 'UI=WPF UI=WinForms' ends
            // with WinForms.
            foreach (string arg in commandLine)
            {
                string temporaryArg = arg;
                // Strips any number of leading slashes and then any leading dashes.
                // '/InstallFolder=x', '-InstallFolder=x' and '//-InstallFolder=x' all match, but
                // in '-/x' only the dash is removed and the slash remains.
                while (temporaryArg.StartsWith("/", StringComparison.OrdinalIgnoreCase) && (temporaryArg.Length > 0))
                {
                    temporaryArg = temporaryArg.Substring(1);
                }

                while (temporaryArg.StartsWith("-", StringComparison.OrdinalIgnoreCase) && (temporaryArg.Length > 0))
                {
                    temporaryArg = temporaryArg.Substring(1);
                }

                // The prefix tests ignore case, but the stored value keeps its case. InstallFolder
                // is later expanded with Engine.FormatString before it is used as a path.
                if (temporaryArg.StartsWith("InstallFolder=", StringComparison.OrdinalIgnoreCase))
                {
                    string installFolder = ParseArg(temporaryArg);
                    Engine.StringVariables["InstallFolder"] = installFolder;
                }

                if (temporaryArg.StartsWith("UI=", StringComparison.OrdinalIgnoreCase))
                {
                    string ui = ParseArg(temporaryArg);

                    if (ui.Equals("WinForms", StringComparison.OrdinalIgnoreCase))
                    {
                        this.usingUiTechnology = Uis.WinForms;
                    }

                    if (ui.Equals("WPF", StringComparison.OrdinalIgnoreCase))
                    {
                        this.usingUiTechnology = Uis.WindowsPresentationFoundation;
                    }

                    // Use a customized WPF for 32 bits.
                    if (ui.Equals("WPF2", StringComparison.OrdinalIgnoreCase))
                    {
                        this.usingUiTechnology = Uis.WindowsPresentationFoundation2;
                    }
                }

                if (temporaryArg.StartsWith("IXVersion=", StringComparison.OrdinalIgnoreCase))
                {
                    Engine.StringVariables["IXVersion"] = ParseArg(temporaryArg);
                }

                if (temporaryArg.StartsWith("AppDataFolderRoaming=", StringComparison.OrdinalIgnoreCase))
                {
                    Engine.StringVariables["AppDataFolderRoaming"] = ParseArg(temporaryArg);
                }

                if (temporaryArg.StartsWith("InstallDocs=", StringComparison.OrdinalIgnoreCase))
                {
                    string installDocs = ParseArg(temporaryArg);

                    // Only true/1 and false/0 are understood. Any other value leaves InstallDocs
                    // unchanged, and PlanHelp then leaves the help package to the engine unless
                    // the variable is 1 or 0.
                    if (installDocs.Equals("true", StringComparison.OrdinalIgnoreCase) || installDocs.Equals("1", StringComparison.OrdinalIgnoreCase))
                    {
                        Engine.NumericVariables["InstallDocs"] = 1;
                    }

                    if (installDocs.Equals("false", StringComparison.OrdinalIgnoreCase) || installDocs.Equals("0", StringComparison.OrdinalIgnoreCase))
                    {
                        Engine.NumericVariables["InstallDocs"] = 0;
                    }
                }

                if (temporaryArg.StartsWith("DesktopShortcut=", StringComparison.OrdinalIgnoreCase))
                {
                    string installDocs = ParseArg(temporaryArg);

                    if (installDocs.Equals("true", StringComparison.OrdinalIgnoreCase) || installDocs.Equals("1", StringComparison.OrdinalIgnoreCase))
                    {
                        Engine.NumericVariables["DesktopShortCut"] = 1;
                    }

                    if (installDocs.Equals("false", StringComparison.OrdinalIgnoreCase) || installDocs.Equals("0", StringComparison.OrdinalIgnoreCase))
                    {
                        Engine.NumericVariables["DesktopShortCut"] = 0;
                    }
                }

                if (temporaryArg.StartsWith("QuickShortcut=", StringComparison.OrdinalIgnoreCase))
                {
                    // Passing the untrimmed argument yields the same value, because leading
                    // slashes and dashes contain no '='.
                    string installDocs = ParseArg(arg);

                    if (installDocs.Equals("true", StringComparison.OrdinalIgnoreCase) || installDocs.Equals("1", StringComparison.OrdinalIgnoreCase))
                    {
                        Engine.NumericVariables["QuickShortCut"] = 1;
                    }

                    if (installDocs.Equals("false", StringComparison.OrdinalIgnoreCase) || installDocs.Equals("0", StringComparison.OrdinalIgnoreCase))
                    {
                        Engine.NumericVariables["QuickShortCut"] = 0;
                    }
                }

                // The switch is stored as 3 for true and 2 for false rather than 1 and 0.
                // OnDetectComplete converts 3 to 1 and 2 to 0, and silent runs reset the variable
                // to 0 before planning.
                if (temporaryArg.StartsWith("OFMOptimization=", StringComparison.OrdinalIgnoreCase))
                {
                    string installDocs = ParseArg(arg);
                    if (installDocs.Equals("true", StringComparison.OrdinalIgnoreCase) || installDocs.Equals("1", StringComparison.OrdinalIgnoreCase))
                    {
                        Engine.NumericVariables["OFMOptimization"] = 3;
                    }

                    if (installDocs.Equals("false", StringComparison.OrdinalIgnoreCase) || installDocs.Equals("0", StringComparison.OrdinalIgnoreCase))
                    {
                        Engine.NumericVariables["OFMOptimization"] = 2;
                    }
                }
            }
        }

        /// <summary>
        /// Split the message between variable and value and return the value.
        /// </summary>
        /// <param name="arg">The message.</param>
        /// <returns>The value string.</returns>
        private static string ParseArg(string arg)
        {
            // Returns the text between the first and second '='. For example, 'IXVersion=2.1'
            // gives '2.1', and 'InstallFolder=C:\a=b' gives only 'C:\a'. Callers pass only
            // arguments already matched on a 'Name=' prefix, so element 1 exists.
            string value = string.Empty;
            if (arg.Split(new char[] { '=' }).Length != 0)
            {
                value = arg.Split(new char[] { '=' })[1];
            }

            return value;
        }

        /// <summary>
        /// Returns the full path of a file located next to the executing assembly.
        /// </summary>
        /// <param name="assemblyName">The name of the file.</param>
        /// <returns>The complete path file name.</returns>
        public string GetAssemblyLocation(string assemblyName)
        {
            // Location is the file of the loaded assembly, so the UI assemblies and
            // BootstrapperApplicationData.xml are looked up in the same folder as this assembly.
            return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), assemblyName);
        }

        private IMainWindow CreateWpfUI()
        {
            IMainWindow window = null;
            try
            {
                // Loads the assembly by full path and then loads the same name into the current
                // domain so that type lookup by name finds it. CreateInstance matches the type
                // name ignoring case and passes Engine as the only constructor argument. The
                // listed failures are logged and leave the result null so Run can fall back, and a
                // type name that is not found also yields null.
                Assembly wpfDLL = Assembly.LoadFile(GetAssemblyLocation("OFMBundleWpf.dll"));
                AppDomain.CurrentDomain.Load(wpfDLL.GetName());
                window = (IMainWindow)wpfDLL.CreateInstance(
                    "AllaRix.BundleWindow",
                    true,
                    BindingFlags.CreateInstance,
                    null,
                    new object[] { Engine },
                    null,
                    null);
            }
            catch (ArgumentException aex)
            {
                Engine.Log(LogLevel.Error, aex.Message);
            }
            catch (MissingMethodException mex)
            {
                Engine.Log(LogLevel.Error, mex.Message);
            }
            catch (NotSupportedException nex)
            {
                Engine.Log(LogLevel.Error, nex.Message);
            }
            catch (BadImageFormatException iex)
            {
                Engine.Log(LogLevel.Error, iex.Message);
            }
            catch (FileNotFoundException fnex)
            {
                Engine.Log(LogLevel.Error, fnex.Message);
            }
            catch (FileLoadException fex)
            {
                Engine.Log(LogLevel.Error, fex.Message);
            }

            // returns a variable of type interface.
            return window;
        }

        private IMainWindow CreateWpfUI2()
        {
            IMainWindow window = null;
            try
            {
                // Follows the same pattern as CreateWpfUI for a different assembly and type,
                // except that en-US is passed as the culture for binding the constructor call.
                Assembly wpfDLL = Assembly.LoadFile(GetAssemblyLocation("ValdeLia.dll"));
                AppDomain.CurrentDomain.Load(wpfDLL.GetName());
                CultureInfo wpfCulture = new CultureInfo("en-US");
                window = (IMainWindow)wpfDLL.CreateInstance(
                    "ValdeLia.BundleWindow",
                    true,
                    BindingFlags.CreateInstance,
                    null,
                    new object[] { Engine },
                    wpfCulture,
                    null);
            }

            catch (ArgumentException aex)
            {
                Engine.Log(LogLevel.Error, aex.Message);
            }
            catch (MissingMethodException mex)
            {
                Engine.Log(LogLevel.Error, mex.Message);
            }
            catch (NotSupportedException nex)
            {
                Engine.Log(LogLevel.Error, nex.Message);
            }
            catch (BadImageFormatException iex)
            {
                Engine.Log(LogLevel.Error, iex.Message);
            }
            catch (FileNotFoundException fnex)
            {
                Engine.Log(LogLevel.Error, fnex.Message);
            }
            catch (FileLoadException fex)
            {
                Engine.Log(LogLevel.Error, fex.Message);
            }

            // returns a variable of type interface.
            return window;
        }

        private IMainWindow CreateWpfUI2Wrapper()
        {
            IMainWindow window = null;
            try
            {
                // Second WPF2 attempt, which Run uses only when CreateWpfUI2 yields null. Loading
                // and failure handling are the same.
                Assembly wpfDLL = Assembly.LoadFile(GetAssemblyLocation("OfmAggrBdleWpfV2.dll"));
                AppDomain.CurrentDomain.Load(wpfDLL.GetName());
                window = (IMainWindow)wpfDLL.CreateInstance(
                    "OfmAggrBdleWpfV2.BundleWindow",
                    true,
                    BindingFlags.CreateInstance,
                    null,
                    new object[] { Engine },
                    null,
                    null);
            }

            catch (ArgumentException aex)
            {
                Engine.Log(LogLevel.Error, aex.Message);
            }
            catch (MissingMethodException mex)
            {
                Engine.Log(LogLevel.Error, mex.Message);
            }
            catch (NotSupportedException nex)
            {
                Engine.Log(LogLevel.Error, nex.Message);
            }
            catch (BadImageFormatException iex)
            {
                Engine.Log(LogLevel.Error, iex.Message);
            }
            catch (FileNotFoundException fnex)
            {
                Engine.Log(LogLevel.Error, fnex.Message);
            }
            catch (FileLoadException fex)
            {
                Engine.Log(LogLevel.Error, fex.Message);
            }

            // returns a variable of type interface.
            return window;
        }

        /// <summary>
        /// Loads the Windows Form for the application.
        /// </summary>
        /// <returns>An interface with the Windows Form members.</returns>
        private IMainWindow CreateWinForms()
        {
            IMainWindow mainWindow = null;

            try
            {
                // Last fallback in Run for both WPF choices. If this returns null, nothing else is
                // tried.
                Assembly smartLibraryUI = Assembly.LoadFile(GetAssemblyLocation("OFMBundleWinForms.dll"));
                AppDomain.CurrentDomain.Load(smartLibraryUI.GetName());

                mainWindow = (IMainWindow)smartLibraryUI.CreateInstance(
                    "AllaRix.FormsMainWindow",
                    true,
                    BindingFlags.CreateInstance,
                    null,
                    new object[] { Engine },
                    null,
                    null);
            }
            catch (ArgumentException aex)
            {
                Engine.Log(LogLevel.Error, aex.Message);
            }
            catch (MissingMethodException mex)
            {
                Engine.Log(LogLevel.Error, mex.Message);
            }
            catch (NotSupportedException nex)
            {
                Engine.Log(LogLevel.Error, nex.Message);
            }
            catch (BadImageFormatException iex)
            {
                Engine.Log(LogLevel.Error, iex.Message);
            }
            catch (FileNotFoundException fnex)
            {
                Engine.Log(LogLevel.Error, fnex.Message);
            }
            catch (FileLoadException fex)
            {
                Engine.Log(LogLevel.Error, fex.Message);
            }

            return mainWindow;
        }

        /// <summary>
        /// Sets the default UI technology.
        /// </summary>
        private void DetectUI()
        {
            // Sets the default before command-line parsing. A UI= switch parsed later in Run can
            // replace it.
            usingUiTechnology = Uis.WindowsPresentationFoundation2;
        }

        /// <summary>
        /// Adds a log file to add into the log list to be collected and reported.
        /// </summary>
        /// <param name="path">The file path.</param>
        private void addLogFileToList(string path)
        {
            _logFileList.Add(path);
        }

        /// <summary>
        /// Get the 32 or 64 bits of the install package.
        /// </summary>
        /// <returns>True for x86, false otherwise.</returns>
        public bool Is32Bit()
        {
            // Returns true only when InstallerPlatform equals x86 in any case. A missing variable,
            // an empty value, x64 or any other text yields false.
            if (Engine.StringVariables.Contains("InstallerPlatform"))
            {
                string platform = Engine.StringVariables["InstallerPlatform"];
                if (string.IsNullOrEmpty(platform) || platform.Equals("x64", StringComparison.InvariantCultureIgnoreCase))
                {
                    return false;
                }
                if (platform.Equals("x86", StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Prints logging for diagnostics.
        /// </summary>
        private void LogVersionInformation()
        {
            // The 'WixBundleVersion' is a built-in variable that is passed to the engine from WiX
            Version wixBundleVersion = base.Engine.VersionVariables["WixBundleVersion"];
            // Logs the built-in WixBundleVersion once, after Run has requested detection.
            base.Engine.Log(LogLevel.Standard, String.Format(System.Globalization.CultureInfo.CurrentCulture, "Bundle version information: '{0}'", wixBundleVersion.ToString()));
        }

        protected override void Run()
        {
            // The order matters here. The tables and metadata must exist before detection
            // callbacks add package rows, and the GUID must be set before OnDetectBegin checks the
            // registry.
            BundleState = States.None;
            CreateAbsentPackagesStructure();
            // Package display names and sizes used by detection and progress messages come from
            // this file next to the assembly.
            applicationMetadata.ReadFile(GetAssemblyLocation("BootstrapperApplicationData.xml"));
            DetectUI();
            RebootCreateStructure();
            IsOFMSuiteGuid = System.Guid.NewGuid().ToString();
            // Runs before ParseCommandLineArgs, so it only fills an AppDataFolderRoaming that the
            // bundle already defines. A value given on the command line is stored afterwards as it
            // is.
            GetApplicationDataPathUser();

            // 32-bit installs start with OFMOptimization at 0. Because parsing follows, an
            // explicit OFMOptimization switch still sets it to 3 or 2.
            if (Is32Bit() == true)
            {
                base.Engine.NumericVariables["OFMOptimization"] = 0;
            }

            // Maps the variables. Here you have a chance to modify some of them before detection and planning occur.
            ParseCommandLineArgs();

            // Now that we know what UI we're using, we can start the UI thread.
            if (usingUiTechnology == Uis.WinForms)
            {
                // Main gives the window its reference back to this object, through which it calls
                // the public members.
                _bundleWindow = CreateWinForms();
                _bundleWindow.Main = this;
            }

            if (usingUiTechnology == Uis.WindowsPresentationFoundation)
            {
                // WPF falls back to WinForms when the WPF assembly cannot be loaded or its type is
                // not found.
                _bundleWindow = CreateWpfUI();
                if (_bundleWindow == null)
                {
                    _bundleWindow = CreateWinForms();
                }

                _bundleWindow.Main = this;
            }

            if (usingUiTechnology == Uis.WindowsPresentationFoundation2)
            {
                // WPF2 tries two WPF assemblies in turn before WinForms, and uses whichever first
                // returns a window.
                _bundleWindow = CreateWpfUI2();
                if (_bundleWindow == null)
                {
                    _bundleWindow = CreateWpfUI2Wrapper();
                }

                if (_bundleWindow == null)
                {
                    _bundleWindow = CreateWinForms();
                }

                _bundleWindow.Main = this;
            }

            // When the bundle defines a title, it is also used in the failure page titles and
            // messages built during detection.
            if (Engine.StringVariables.Contains("WindowTitle") == true)
            {
                _bundleWindow.SetWindowTitle(Engine.StringVariables["WindowTitle"]);
            }

            // Detect what products are already installed at the start
            Engine.Detect();

            // Diagnostics
            LogVersionInformation();

            // The bundle's own log is added first. Per-package logs are appended during planning.
            if (Engine.StringVariables.Contains("WixBundleLog") == true)
            {
                addLogFileToList(Engine.StringVariables["WixBundleLog"]);
            }

            // Full and Passive both count as UI modes throughout this class. In them, Run hands
            // control to the window and sets QuitEngine once ShowWindow returns.
            if (Command.Display == Display.Full || Command.Display == Display.Passive)
            {
                // Tell the installer packages to do UI

                Engine.StringVariables["RunSilent"] = "0";
                Engine.Log(LogLevel.Standard, "Run: Starts the UI.");
                _bundleWindow.ShowWindow();

                Engine.Log(LogLevel.Standard, "Run: UI closed.");

                Engine.Log(LogLevel.Standard, "Run: Sets the 'QuitEngine'.");
                QuitEngine = true;
            }
            else
            {
                // Silent runs force OFMOptimization to 0 and plan the command-line action
                // directly. OnPlanComplete then applies, and OnApplyComplete sets QuitEngine.
                if (Engine.NumericVariables["OFMOptimization"] != 0)
                {
                    Engine.NumericVariables["OFMOptimization"] = 0;
                }

                Engine.StringVariables["RunSilent"] = "1";

                Engine.Plan(Command.Action);
            }

            // Wait until we get the quit message from the child thread.
            Engine.Log(LogLevel.Standard, "Run: Waitig for the engine thread.");
            // The loop polls rather than waiting on an event, so it exits within about a second
            // after a handler or the UI path sets QuitEngine.
            while (QuitEngine != true)
            {
                Thread.Sleep(1000);
            }

            Engine.Log(LogLevel.Standard, "Run: The engine thread is done. Posting the Quit message.");
            // The code passed here is whatever _returnCode holds at the end. For example, it is
            // 1641 after a pending reboot, or the silent error code after retries run out.
            Engine.Quit(_returnCode);
        }

        /// <summary>
        /// Releases the resources created in the class constructor at the start.
        /// </summary>
        ~BundleMain()
        {
            // Disposes the two DataTables created in Run. The null checks cover an instance whose
            // Run never executed.
            if (_rebootTable != null)
            {
                _rebootTable.Dispose();
                _rebootTable = null;
            }

            if (absentPackagesTable != null)
            {
                absentPackagesTable.Dispose();
                absentPackagesTable = null;
            }
        }

        private void GetApplicationDataPathUser()
        {
            try
            {
                // Does nothing unless the bundle defines AppDataFolderRoaming. A blank or
                // whitespace-only value is replaced with the current user's roaming AppData path,
                // and the final value is logged either way.
                if (!Engine.StringVariables.Contains("AppDataFolderRoaming"))
                {
                    return;
                }

                if (Engine.StringVariables["AppDataFolderRoaming"].Trim().Length == 0)
                {
                    Engine.StringVariables["AppDataFolderRoaming"] = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    Engine.Log(LogLevel.Standard, string.Format(CultureInfo.CurrentCulture, "AppDataFolderRoaming = '{0}'", Engine.StringVariables["AppDataFolderRoaming"]));
                }
                else
                {
                    Engine.Log(LogLevel.Standard, string.Format(CultureInfo.CurrentCulture, "AppDataFolderRoaming = '{0}'", Engine.StringVariables["AppDataFolderRoaming"]));
                }
            }

            catch (ArgumentException ex)
            {
                // GetFolderPath throws ArgumentException for an invalid folder value. The error is
                // logged and the variable keeps its previous value.
                Engine.Log(LogLevel.Error, string.Format(CultureInfo.CurrentCulture, "Error, cannot get the user AppData\\Roming directory '{0}'", ex.Message));
            }
        }

        protected override void OnDetectRelatedBundle(DetectRelatedBundleEventArgs args)
        {
            Version packageVersion = args.Version;
            RelatedOperation relatedOperation = args.Operation;
            Version wixBundleVersion = Engine.VersionVariables["WixBundleVersion"];

            // The checks run in a fixed order and the first match wins. An equal version is
            // rejected even if the engine reports an upgrade; then come downgrades, major upgrades
            // and minor updates. Any other operation leaves args untouched.
            if (AlreadyInstalled(args) == true)
            {
                return;
            }

            if (Downgrade(args) == true)
            {
                return;
            }

            if (MajorUpgrade(args) == true)
            {
                return;
            }

            if (MinorUpgrade(args) == true)
            {
                return;
            }
        }

        private bool MinorUpgrade(DetectRelatedBundleEventArgs args)
        {
            if (args.Operation == RelatedOperation.MinorUpdate)
            {
                Engine.Log(LogLevel.Standard, "Operation request: Minor upgrade. This is not supported in this installer. Aborting.");
                // Every minor update is cancelled and marked Failed. The plugin check below only
                // adds the 1602 exit code and a log line when a blocking plugin is found.
                BundleState = States.Failed;

                // Is not possible to abort from here, only from another event.
                args.Result = Result.Cancel;

                // Bundle properties must be loaded before InstallFolder is formatted and used to
                // enumerate installed plugins.
                OFMBundleMain.ApplicationMetadata.LoadBundleProperties(Engine);

                string message = CheckCriticalUpgradeStop(PluginEnumerator.GetPlugins(Engine.FormatString(Engine.StringVariables["InstallFolder"])));
                if (!string.IsNullOrEmpty(message))
                {
                    // This is a critical error where the upgrade cannot continue.
                    Engine.Log(LogLevel.Standard, string.Format(CultureInfo.CurrentCulture, "Error: {0}", message));
                    args.Result = Result.Cancel;
                    _returnCode = 1602;
                }

                // If the GUI has begun, then an error message is shown.
                if (command.Display == Display.Full || command.Display == Display.Passive)
                {
                    string titleName = string.Empty;
                    if (Engine.StringVariables.Contains("WindowTitle"))
                    {
                        titleName = Engine.StringVariables["WindowTitle"];
                    }

                    // Canceled makes the progress handlers answer Cancel. The failed page then
                    // receives the collected log files and this message.
                    _bundleWindow.Canceled = true;
                    _bundleWindow.PageFailedSetPageTitle(string.Format(CultureInfo.CurrentCulture, "{0} cannot upgrade", Engine.StringVariables["WindowTitle"]));
                    _bundleWindow.PageFailedSetDialogText(string.Format(CultureInfo.CurrentCulture, "The product installed cannot be upgraded. Please uninstall {0} from the control panel.", titleName));

                    LastErrorMessageReceived = string.Format(CultureInfo.CurrentCulture, "The product installed cannot be upgraded. Please uninstall {0} from the control panel.", titleName);

                    _bundleWindow.ShowFailedPage(this, new ShowPageEventArgs(), _logFileList, LastErrorMessageReceived);
                }

                return true;
            }

            return false;
        }

        private bool MajorUpgrade(DetectRelatedBundleEventArgs args)
        {
            if (args.Operation == RelatedOperation.MajorUpgrade)
            {
                Engine.Log(LogLevel.Standard, "Operation request: Major upgrade");
                // Unlike the other related-bundle cases, a major upgrade continues. It is
                // cancelled with exit code 1602 only when a critical plugin is installed.
                BundleState = States.Upgrade;

                OFMBundleMain.ApplicationMetadata.LoadBundleProperties(Engine);
                string message = CheckCriticalUpgradeStop(PluginEnumerator.GetPlugins(Engine.FormatString(Engine.StringVariables["InstallFolder"])));
                if (!string.IsNullOrEmpty(message))
                {
                    // This is a critical error where the upgrade cannot continue.
                    Engine.Log(LogLevel.Standard, string.Format(CultureInfo.CurrentCulture, "Error: {0}", message));
                    args.Result = Result.Cancel;
                    _returnCode = 1602;
                }

                if (command.Display == Display.Full || command.Display == Display.Passive)
                {
                    _bundleWindow.SetUpgradeUISequence();

                    string detailMessage = string.Format(CultureInfo.CurrentCulture, "Installed version: {0}", args.Version.ToString());
                    // The window receives the installed version, the blocking message (empty when
                    // there is none) and a flag that is true exactly when that message is
                    // non-empty.
                    _bundleWindow.ShowUpgradePage(detailMessage, message, string.IsNullOrEmpty(message) ? false : true);
                }

                return true;
            }

            return false;
        }

        private bool AlreadyInstalled(DetectRelatedBundleEventArgs args)
        {
            Version wixBundleVersion = Engine.VersionVariables["WixBundleVersion"];
            Version packageVersion = args.Version;
            if (wixBundleVersion == packageVersion)
            {
                Engine.Log(LogLevel.Standard, "Operation request: None (already installed)");
                string titleName = string.Empty;
                if (Engine.StringVariables.Contains("WindowTitle"))
                {
                    titleName = Engine.StringVariables["WindowTitle"];
                }

                BundleState = States.Failed;
                Engine.Log(LogLevel.Error, string.Format(CultureInfo.CurrentCulture, "The product is alreay installed. Please uninstall {0}.", titleName));

                args.Result = Result.Cancel;

                if (command.Display == Display.Full || command.Display == Display.Passive)
                {
                    _bundleWindow.Canceled = true;
                    _bundleWindow.PageFailedSetPageTitle(string.Format(CultureInfo.CurrentCulture, "{0} cannot install", Engine.StringVariables["WindowTitle"]));
                    _bundleWindow.PageFailedSetDialogText(string.Format(CultureInfo.CurrentCulture, "The product is already installed. Please uninstall {0} from the control panel.", titleName));

                    LastErrorMessageReceived = string.Format(CultureInfo.CurrentCulture, "The product is already installed. Please uninstall {0} from the control panel.", titleName);

                    _bundleWindow.ShowFailedPage(this, new ShowPageEventArgs(), _logFileList, LastErrorMessageReceived);
                }

                return true;
            }

            return false;
        }

        private bool Downgrade(DetectRelatedBundleEventArgs args)
        {
            if (args.Operation == RelatedOperation.Downgrade)
            {
                Engine.Log(LogLevel.Standard, "Operation request: Downgrade");
                BundleState = States.Failed;
                Engine.Log(LogLevel.Error, string.Format(CultureInfo.CurrentCulture, "Existing product with a higher version was found. You cannot downgrade to an earlier version of the product."));

                // Cancelling here stops the install. UI modes also show the failed page with the
                // fixed downgrade text.
                args.Result = Result.Cancel;
                if (command.Display == Display.Full || command.Display == Display.Passive)
                {
                    _bundleWindow.Canceled = true;
                    _bundleWindow.PageFailedSetPageTitle(string.Format(CultureInfo.CurrentCulture, "{0} cannot install", Engine.StringVariables["WindowTitle"]));
                    _bundleWindow.PageFailedSetDialogText(string.Format(CultureInfo.CurrentCulture, "Existing product with a higher version was found. You cannot downgrade to an earlier version of the product."));

                    LastErrorMessageReceived = string.Format("Existing product with a higher version was found. You cannot downgrade to an earlier version of the product.");

                    _bundleWindow.ShowFailedPage(this, new ShowPageEventArgs(), _logFileList, LastErrorMessageReceived);
                }

                return true;
            }

            return false;
        }

        private string CheckCriticalUpgradeStop(string[] plugins)
        {
            string retMessage = string.Empty;
            // UpgradePipCriticalStop holds plugin names separated by ';'. Comparison ignores case,
            // and the first installed plugin that matches ends both loops. For example, the list
            // 'Alpha;Beta' with installed plugins ['x', 'beta'] returns a message naming 'Beta' as
            // written in the list. Without the variable, the result is empty.
            if (Engine.StringVariables.Contains("UpgradePipCriticalStop"))
            {
                string sections = Engine.StringVariables["UpgradePipCriticalStop"];
                foreach (string plugin in plugins)
                {
                    foreach (string section in sections.Split(new char[] { ';' }))
                    {
                        if (plugin.Equals(section, StringComparison.OrdinalIgnoreCase))
                        {
                            retMessage = string.Format(CultureInfo.CurrentCulture, "{0} was found on your system. This package is not compatible with this version of OFM. Please uninstall {0} using the Plugin Manager within OFM.", section);
                            break;
                        }
                    }

                    if (!string.IsNullOrEmpty(retMessage))
                    {
                        break;
                    }
                }
            }

            return retMessage;
        }

        /// <summary>
        /// Called when a package has been detected as present or absent on the machine.
        /// </summary>
        /// <param name="args">The package state.</param>
        protected override void OnDetectPackageComplete(DetectPackageCompleteEventArgs args)
        {
            // Sizes come from the metadata file and are only recorded here. CheckForAvailableSpace
            // later sums the sizes of the absent packages.
            int installedSize = applicationMetadata.GetPackageSize(args.PackageId, "InstalledSize");
            int cacheSize = applicationMetadata.GetPackageSize(args.PackageId, "PackageSize");
            string installType = "InstallFolder";

            // Each msi has its own required disk space. We use the value from the executable summary info.
            if (args.PackageId.Equals("NetFx45", StringComparison.OrdinalIgnoreCase) ||
                args.PackageId.Equals("Windows61_KB2533623_64", StringComparison.OrdinalIgnoreCase) ||
                args.PackageId.Equals("vc2012redist_x86", StringComparison.OrdinalIgnoreCase) ||
                args.PackageId.Equals("vc2012redist_x64", StringComparison.OrdinalIgnoreCase) ||
                args.PackageId.Equals("vcredist_x64", StringComparison.OrdinalIgnoreCase) ||
                args.PackageId.Equals("vcredist_x86", StringComparison.OrdinalIgnoreCase) ||
                args.PackageId.Equals("vcredist__2008_ATL_x86", StringComparison.OrdinalIgnoreCase))
            {
                // These prerequisite packages are charged to the system drive rather than the
                // install folder when disk space is computed.
                installType = "System";
            }

            if (command.Display == Display.Full || command.Display == Display.Passive)
            {
                AddAbsentPresentPackage(args.PackageId, args.State == PackageState.Present, cacheSize, installedSize, installType);
            }
            else
            {
                // Special case, if silent, do not add the package because WiX is not downloading the package until you say Plan(ALL).
                // We have to go with the packages if the user is using silent UI.
                if (args.PackageId.Equals("NetFx45", StringComparison.OrdinalIgnoreCase) || args.PackageId.Equals("Windows61_KB2533623_64", StringComparison.OrdinalIgnoreCase))
                {
                    // In silent mode these two are always recorded as absent, so their sizes are
                    // counted even when detection reports them present.
                    AddAbsentPresentPackage(args.PackageId, false, cacheSize, installedSize, installType);
                }
                else
                {
                    AddAbsentPresentPackage(args.PackageId, args.State == PackageState.Present, cacheSize, installedSize, installType);
                }
            }
        }

        protected override void OnPlanComplete(PlanCompleteEventArgs args)
        {
            // Drops reboot-table rows whose planned action is None or empty, so RebootCheck
            // considers only tracked packages that will run. It then applies with no parent window
            // handle.
            RebootRemoveDone();

            Engine.Apply(IntPtr.Zero);
        }

        /// <summary>
        /// When some files has to be updated, but Windows Explorer has them opened.
        /// </summary>
        /// <param name="args">Returns the list of files and the process that hangs the installation steps.</param>
        protected override void OnExecuteFilesInUse(ExecuteFilesInUseEventArgs args)
        {
            // Ignore is the default, so silent runs and the NetFx452 package never stop for files
            // in use.
            args.Result = Result.Ignore;
            if (args.PackageId.Equals("NetFx452", StringComparison.OrdinalIgnoreCase))
            {
                args.Result = Result.Ignore;
                return;
            }

            StringBuilder builder = new StringBuilder();
            // The text starts with the package id, with underscores shown as spaces, followed by
            // each non-blank file name on its own line. The same text feeds the Explorer check and
            // the UI page.
            builder.AppendFormat(CultureInfo.CurrentCulture, "{0}{1}", args.PackageId.Replace("_", " "), Environment.NewLine);
            foreach (string file in args.Files)
            {
                if (file.Trim().Length > 0)
                {
                    Engine.Log(
                        LogLevel.Error,
                        string.Format(System.Globalization.CultureInfo.CurrentCulture, "Error: File in use '{0}', '{1}'.", args.PackageId, file.Trim()));

                    builder.AppendFormat(CultureInfo.CurrentCulture, "{0}{1}", file.Trim(), Environment.NewLine);
                }
            }

            // Each match uses one unit of MaxFileInUseIgnore. Starting from 50, the 51st such
            // event falls through to the user in UI modes.
            if (MaxFileInUseIgnore > 0 && DetectWindowsExplorer(builder.ToString()) == true)
            {
                MaxFileInUseIgnore--;
                Engine.Log(LogLevel.Standard, "Explorer: File in use. Trying to ignore.");
                args.Result = Result.Ignore;
                return;
            }

            if (command.Display == Display.Full || command.Display == Display.Passive)
            {
                _bundleWindow.ShowFilesInUsePage(this, new ShowPageEventArgs());
                _bundleWindow.PageFileInUseSetErrorMessage(builder.ToString());

                // We wait 5 minutes for the user's selection.
                if (BundleSemaphore.WaitOne(5 * 60 * 1000) == false)
                {
                    // A timeout after 300000 ms aborts the package. In both outcomes the progress
                    // page is shown again.
                    args.Result = Result.Abort;
                    _bundleWindow.ShowProgressPage(this, new ShowPageEventArgs());
                }
                else
                {
                    // After a signal, the user's choice stored on the window is handed back to the
                    // engine.
                    args.Result = _bundleWindow.BundleResult;
                    _bundleWindow.ShowProgressPage(this, new ShowPageEventArgs());
                }
            }
        }

        private bool DetectWindowsExplorer(string logLines)
        {
            // The check ignores case by upper-casing with the current culture. It matches anywhere
            // in the text, including the package id line.
            if (logLines.ToUpper(CultureInfo.CurrentCulture).Contains("WINDOWS EXPLORER") ||
                logLines.ToUpper(CultureInfo.CurrentCulture).Contains("SKYPE FOR BUSINESS"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds a task to the scheduler to rerun the installer after windows updates has been installed and the machine rebooted.
        /// </summary>
        public void AddRestartTask()
        {
            // Passes this object to WinTaskScheduler. OnDetectBegin calls RemoveRestartTask at the
            // start of every UI-mode detection.
            WinTaskScheduler.AddRestartTask(this);
        }

        /// <summary>
        /// Removes the task added to the Windows Task scheduler.
        /// </summary>
        public void RemoveRestartTask()
        {
            WinTaskScheduler.RemoveRestartTask(this);
        }

        protected override void OnDetectBegin(DetectBeginEventArgs args)
        {
            // Check pending reboot from Windows updates.
            // Check if OFM is already installed.
            bool alreadyOfmInstall = CheckForIsOFMSuite();
            // Both checks run before the mode test, so they apply to silent runs too.
            // IsRebootRequired queries Windows Update through COM.
            bool isPendingUpdates = IsRebootRequired();

            // Help is not mapped to a state here and keeps None, the value set in Run.
            if (command.Action == LaunchAction.Uninstall)
            {
                BundleState = States.Uninstall;
            }

            if (command.Action == LaunchAction.Install)
            {
                BundleState = States.Install;
            }

            if (command.Action == LaunchAction.Modify)
            {
                BundleState = States.Modify;
            }

            if (command.Action == LaunchAction.Repair)
            {
                BundleState = States.Repair;
            }

            if (command.Display == Display.Full || command.Display == Display.Passive)
            {
                // Blocks the engine callback until the window sets SetupOk, polling every 10 ms,
                // so pages are not shown before the window is ready.
                while (SetupOk == false)
                {
                    Thread.Sleep(10);
                }

                RemoveRestartTask();

                // A pending reboot takes precedence over every other case. The reboot-later page
                // is shown with a tag naming this caller, the engine is told to restart, and the
                // exit code is 1641.
                if (isPendingUpdates == true)
                {
                    Engine.Log(LogLevel.Standard, "A pending Windows update reboot was detected.");
                    ShowPageEventArgs pageEventArgs = new ShowPageEventArgs();
                    pageEventArgs.Tag = "Reboot OnDetectBegin";
                    _bundleWindow.ShowRebootLaterPage(this, pageEventArgs);
                    args.Result = Result.Restart;
                    _returnCode = 1641;
                }
                else if (command.Action == LaunchAction.Help)
                {
                    _bundleWindow.ShowStartupPage();
                }
                else if (alreadyOfmInstall == true)
                {
                    string titleName = string.Empty;
                    if (Engine.StringVariables.Contains("WindowTitle"))
                    {
                        titleName = Engine.StringVariables["WindowTitle"];
                    }

                    BundleState = States.Failed;
                    Engine.Log(LogLevel.Error, string.Format(CultureInfo.CurrentCulture, "Please uninstall the existing {0}", titleName));
                    args.Result = Result.Abort;

                    // Close and do not find dependents or continue to show the startup page.
                    _bundleWindow.Canceled = true;
                    _bundleWindow.PageFailedSetPageTitle(string.Format(CultureInfo.CurrentCulture, "{0} cannot install", titleName));
                    _bundleWindow.PageFailedSetDialogText(string.Format(CultureInfo.CurrentCulture, "Please uninstall the previous {0} from the Windows Control Panel", titleName));

                    // The message passed is whatever LastErrorMessageReceived holds at this point,
                    // which is empty unless an earlier handler set it.
                    _bundleWindow.ShowFailedPage(this, new ShowPageEventArgs(), _logFileList, LastErrorMessageReceived);
                }
                else
                {
                    // Nothing found, we can continue.
                    _bundleWindow.ShowPages(args.Installed);
                }
            }
            else
            {
                // In silent mode both conditions are checked independently and both end in Abort.
                // Only the pending-reboot case sets 1641.
                if (isPendingUpdates == true)
                {
                    Engine.Log(LogLevel.Error, string.Format(CultureInfo.CurrentCulture, "Error: The system has a pending reboot. Cannot install the OFM bundle."));
                    _returnCode = 1641;
                    args.Result = Result.Abort;
                }

                if (alreadyOfmInstall == true)
                {
                    BundleState = States.Failed;
                    Engine.Log(LogLevel.Error, "Please uninstall the existing OFM");
                    args.Result = Result.Abort;
                }
            }
        }

        /// <summary>
        /// Notifies the Bundle about an error.
        /// </summary>
        /// <param name="args">The error details.</param>
        protected override void OnError(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.ErrorEventArgs args)
        {
            Engine.Log(
                LogLevel.Error,
                String.Format(System.Globalization.CultureInfo.CurrentCulture, "Package: '{0}', ErrorCode: '{1}', Message: '{2}', Type: '{3}'", args.PackageId, args.ErrorCode, args.ErrorMessage, args.ErrorType.ToString()));

            // Only non-empty messages replace the stored text, which takes the form 'code:package
            // message', for example '1603:MainMsi Fatal error'.
            if (!string.IsNullOrEmpty(args.ErrorMessage))
            {
                LastErrorMessageReceived = string.Format(CultureInfo.CurrentCulture, "{0}:{1} {2}", args.ErrorCode.ToString(), args.PackageId, args.ErrorMessage.Trim());
            }

            if ((command.Display == Display.Full) || (command.Display == Display.Passive))
            {
                // Show the error and wait for the user. If the message manager cannot handle the error code the application will not wait for the user.
                string message = ErrorCodes.GetErrorMessage(args.ErrorCode);
                // Error codes without a known message abort at once, without waiting for the user.
                if (string.IsNullOrEmpty(message))
                {
                    args.Result = Result.Abort;
                }
                else
                {
                    _bundleWindow.ShowErrorRetryPage(message);
                    
                    // This timeout is not for the user to read the error message, it is to prevent to hold the installation indefinitely for any error.
                    if (BundleSemaphore.WaitOne(5 * 60 * 1000) == false)
                    {
                        Engine.Log(LogLevel.Error, "Error: Timeout, the user did not select retry or abort. Will do abort.");
                        args.Result = Result.Abort;
                    }
                    else
                    {
                        // The user's choice comes from the window. Only Retry returns the window
                        // to the progress page.
                        args.Result = _bundleWindow.BundleResult;
                        if (args.Result == Result.Retry)
                        {
                            _bundleWindow.ShowProgressPage(this, new ShowPageEventArgs());
                        }
                    }
                }
            }
            else
            {
                // Silent retry bookkeeping: a new error code resets the budget. With the same code
                // three times, retries goes from 3 to 2 (retry), 2 to 1 (retry), then 1 to 0
                // (abort), so a failing package gets three attempts in all.
                if (args.ErrorCode != oldErrorCode)
                {
                    oldErrorCode = args.ErrorCode;
                    retries = MAXRETRY;
                }

                // Try to install at least 3 times in silent mode. Return silent mode on all errors.
                retries--;
                if (retries < 1)
                {
                    // The failing code becomes the exit code, and OnApplyComplete keeps it because
                    // it is non-zero.
                    _returnCode = args.ErrorCode;
                    args.Result = Result.Abort;
                }
                else
                {
                    // Each silent retry first waits 60 seconds, and the engine callback is blocked
                    // for that time.
                    Thread.Sleep(60000);
                    args.Result = Result.Retry;
                }
            }
        }

        /// <summary>
        /// Called when the cache progress is reported.
        /// </summary>
        /// <param name="args">The progress of the download.</param>
        protected override void OnCacheAcquireProgress(CacheAcquireProgressEventArgs args)
        {
            if ((command.Display == Display.Full) || (command.Display == Display.Passive))
            {
                // OverallPercentage is the cache phase's own 0-100 value, which is combined with
                // execute progress for the bar. The window's Canceled flag turns the reply into
                // Cancel.
                _cacheProgress = args.OverallPercentage;
                _overallprogress = (_cacheProgress + _executeProgress) / 2;
                _bundleWindow.SetProgressBar(_overallprogress);

                args.Result = _bundleWindow.Canceled ? Result.Cancel : args.Result;
            }

            base.OnCacheAcquireProgress(args);
        }

        /// <summary>
        /// Called when the cache progress is completed.
        /// </summary>
        /// <param name="args">The information, like the hresult.</param>
        protected override void OnCacheComplete(CacheCompleteEventArgs args)
        {
            if ((command.Display == Display.Full) || (command.Display == Display.Passive))
            {
                // A finished cache counts as a full half, so with execute at 0 the bar shows 50.
                _cacheProgress = 100;
                _overallprogress = (_cacheProgress + _executeProgress) / 2;
                _bundleWindow.SetProgressBar(_overallprogress);
            }

            base.OnCacheComplete(args);
        }

        protected override void OnProgress(ProgressEventArgs args)
        {
            if ((command.Display == Display.Full) || (command.Display == Display.Passive))
            {
                // Only propagates cancellation. The bar itself is driven by the cache and execute
                // handlers.
                args.Result = _bundleWindow.Canceled ? Result.Cancel : args.Result;
            }
        }

        /// <summary>
        /// Extracts the file name or the directory from the error MSI message.
        /// </summary>
        /// <param name="message">The message from the MSI system.</param>
        /// <returns>The file or directory</returns>
        private static string GetDisplayString(string message)
        {
            string fileName = string.Empty;
            string dirName = string.Empty;
            // Splits on commas and keeps the last 'File: ' and 'Directory: ' parts, adding a
            // backslash to the directory when it lacks one. For example, 'Directory: C:\App, File:
            // a.dll' gives 'C:\App\a.dll'. A message with only a file part returns just the file
            // name.
            string[] msiMessage = message.Split(new char[] { ',' });

            foreach (string line in msiMessage)
            {
                string workLine = line.Trim();
                if (workLine.StartsWith("File: ", StringComparison.OrdinalIgnoreCase))
                {
                    fileName = workLine.Substring("File: ".Length);
                }

                if (workLine.StartsWith("Directory: ", StringComparison.OrdinalIgnoreCase))
                {
                    dirName = workLine.Substring("Directory: ".Length);
                    if (!dirName.EndsWith("\\", StringComparison.OrdinalIgnoreCase))
                    {
                        dirName += "\\";
                    }
                }
            }

            return string.Format(CultureInfo.CurrentCulture, "{0}{1}", dirName, fileName);
        }

        /// <summary>
        /// Called when the install has been completed. Shows the final page of the installation.
        /// </summary>
        /// <param name="args">A structure with the installation results.</param>
        protected override void OnApplyComplete(ApplyCompleteEventArgs args)
        {
            Engine.Log(LogLevel.Standard, string.Format(CultureInfo.CurrentCulture, "Apply complete : Status: '{0}' Restart: '{1}'", args.Status, args.Restart.ToString()));

            // Earlier non-zero codes (1602, 1641 or a silent error code) take precedence over the
            // apply status.
            if (_returnCode == 0)
            {
                _returnCode = args.Status;
            }

            // Check for a system reboot pending.
            bool rebootPending = IsRebootRequired();
            // A pending system reboot overrides whatever code was set, including a failed apply
            // status.
            if (rebootPending == true)
            {
                Engine.Log(LogLevel.Standard, "A pending system reboot is detected.");
                _returnCode = 1641;
            }

            if ((command.Display == Display.Full) || (command.Display == Display.Passive))
            {
                // Shows the reboot page when a tracked package requested a restart, and the
                // reboot-later page when only Windows reports a pending reboot. Otherwise it shows
                // the done page, marked successful only when the final code is 0.
                if (DoAReboot == RebootPage.Reboot)
                {
                    _bundleWindow.ShowRebootPage(this, new ShowPageEventArgs());
                }
                else if (rebootPending == true)
                {
                    ShowPageEventArgs pageEventArgs = new ShowPageEventArgs();
                    pageEventArgs.Tag = null;
                    _bundleWindow.ShowRebootLaterPage(this, pageEventArgs);
                }
                else
                {
                    _bundleWindow.ShowDonePage(_returnCode == 0, _logFileList, LastErrorMessageReceived);
                }
            }

            Engine.Log(LogLevel.Standard, "OnApplyComplete: Sets the 'QuitEngine'.");
            // Ends Run's polling loop in silent mode. In UI modes, Run also sets it once
            // ShowWindow returns.
            QuitEngine = true;
        }

        /// <summary>
        /// Shows the action messages sent by the MSI code as progress messages.
        /// </summary>
        /// <param name="args">The message and details about the type of message.</param>
        protected override void OnExecuteMsiMessage(ExecuteMsiMessageEventArgs args)
        {
            if ((command.Display == Display.Full) || (command.Display == Display.Passive))
            {
                // Skips per-file ActionData lines that start with 'File: '. It then shows only
                // non-empty ActionData and ActionStart messages, prefixed with the package's
                // display name.
                if ((args.MessageType == InstallMessage.ActionData &&
                    args.Message.StartsWith("File: ", StringComparison.OrdinalIgnoreCase)) == false)
                {
                    // Ignore Copy message and other non info messages.
                    if (args.MessageType == InstallMessage.ActionData || args.MessageType == InstallMessage.ActionStart)
                    {
                        if (args.Message.Length > 0)
                        {
                            ShowProgressMessage(string.Format(CultureInfo.CurrentCulture, "Running '{0}' {1}", applicationMetadata.GetDisplayName(args.PackageId), args.Message));
                        }
                    }
                }
            }
        }

        private void ShowProgressMessage(string txt)
        {
            if ((command.Display == Display.Full) || (command.Display == Display.Passive))
            {
                // Completed is used to close MSI messages and we will show a generic message.
                if (txt.StartsWith("Completed", StringComparison.CurrentCultureIgnoreCase) == false)
                {
                    // Text starting with 'Completed', in any case, is not shown. Empty text is
                    // passed through, which OnExecuteComplete uses to clear the line.
                    _bundleWindow.ShowProgressMessage(txt);
                }
            }
        }

        protected override void OnExecutePackageComplete(ExecutePackageCompleteEventArgs args)
        {
            Engine.Log(LogLevel.Standard, string.Format(CultureInfo.CurrentCulture, "Installed package: {0}, Pending reboot: {1}, Status: {2}", args.PackageId, args.Restart.ToString(), args.Status.ToString(CultureInfo.CurrentCulture)));

            if ((command.Display == Display.Full) || (command.Display == Display.Passive))
            {
                ShowProgressMessage(string.Format(CultureInfo.CurrentCulture, "Completed {0}", applicationMetadata.GetDisplayName(args.PackageId)));
            }

            // If the package doesn't need to reboot, we ignore it.
            if (args.Restart == ApplyRestart.None)
            {
                // Packages that finish without a restart are marked None and removed at once, so
                // they no longer hold back RebootCheck. Package ids that are not tracked leave the
                // table unchanged.
                RebootTableMarkState(args.PackageId, "None");
                RebootRemoveDone();
            }

            // If the package needs to restart, we mark it.
            if (args.Restart != ApplyRestart.None)
            {
                // Marked rows stay until every remaining tracked row reads Reboot.
                RebootTableMarkState(args.PackageId, "Reboot");
            }

            if ((command.Display == Display.Full) || (command.Display == Display.Passive))
            {
                // Example: NetFx45 and KB2533623 are both planned. NetFx45 ends with a restart
                // while KB2533623 still shows its planned action, so there is no reboot yet. If
                // KB2533623 then finishes without a restart, its row is removed and the lone
                // Reboot row makes RebootCheck true.
                if (RebootCheck() == true)
                {
                    args.Result = Result.Restart;
                    DoAReboot = RebootPage.Reboot;
                }

                // During a repair, any package that requires a restart triggers one, whether or
                // not the table tracks it.
                if (BundleState == States.Repair && args.Restart == ApplyRestart.RestartRequired)
                {
                    args.Result = Result.Restart;
                    DoAReboot = RebootPage.Reboot;
                }
            }

            base.OnExecutePackageComplete(args);
        }

        /// <summary>
        /// Necessary to prevent reboots without asking the user.
        /// </summary>
        /// <param name="args">The shutdown mode.</param>
        protected override void OnShutdown(ShutdownEventArgs args)
        {
            // Any reboot request recorded during apply turns the engine's shutdown into a restart.
            if (DoAReboot != RebootPage.None)
            {
                args.Result = Result.Restart;
            }

            base.OnShutdown(args);
        }

        protected override void OnApplyBegin(ApplyBeginEventArgs args)
        {
            if ((command.Display == Display.Full) || (command.Display == Display.Passive))
            {
                ShowProgressMessage("Starting...");
            }

            base.OnApplyBegin(args);
        }

        protected override void OnExecuteComplete(ExecuteCompleteEventArgs args)
        {
            if ((command.Display == Display.Full) || (command.Display == Display.Passive))
            {
                // Clears the progress message once execution ends.
                ShowProgressMessage(string.Empty);
            }

            base.OnExecuteComplete(args);
        }

        /// <summary>
        /// When the core function of install, modify or uninstall is executed, this method will receive progress messages.
        /// </summary>
        /// <param name="args">A class with the progress information message.</param>
        protected override void OnExecuteProgress(ExecuteProgressEventArgs args)
        {
            if ((command.Display == Display.Full) || (command.Display == Display.Passive))
            {
                // Execute progress fills the second half. For example, cache 100 and execute 60
                // give 80.
                _executeProgress = args.OverallPercentage;
                _overallprogress = (_cacheProgress + _executeProgress) / 2;
                _bundleWindow.SetProgressBar(_overallprogress);
                args.Result = _bundleWindow.Canceled ? Result.Cancel : args.Result;
            }

            base.OnExecuteProgress(args);
        }

        protected override void OnCachePackageBegin(CachePackageBeginEventArgs args)
        {
            if ((command.Display == Display.Full) || (command.Display == Display.Passive))
            {
                // Shows the display name from the metadata file rather than the raw package id.
                ShowProgressMessage(
                    string.Format(CultureInfo.CurrentCulture, "Caching '{0}'", this.applicationMetadata.GetDisplayName(args.PackageId)));
            }

            base.OnCachePackageBegin(args);
        }

        protected override void OnPlanPackageBegin(PlanPackageBeginEventArgs args)
        {
            // IntersectConnector is adjusted first and help packages second. The two affect
            // different package ids.
            PlanIntersect(args);
            PlanHelp(args);

            base.OnPlanPackageBegin(args);
        }

        private void PlanHelp(PlanPackageBeginEventArgs args)
        {
            // Help
            if (args.PackageId.EndsWith("Help.msi", StringComparison.OrdinalIgnoreCase))
            {
                // The help package is matched by an id ending in 'Help.msi'. Uninstall removes it.
                // Install, modify, repair and upgrade follow InstallDocs when it is 1 or 0, and
                // any other value leaves the engine's request.
                if (BundleState == States.Uninstall)
                {
                    // If the bundle is uninstalling, set the package to absent always.
                    args.State = RequestState.Absent;
                }
                else if (BundleState == States.Modify || BundleState == States.Install || BundleState == States.Repair || BundleState == States.Upgrade)
                {
                    // On install use the checkbox to select the package, unless the user is using regedit.
                    if (Engine.NumericVariables["InstallDocs"] == 1)
                    {
                        args.State = RequestState.Present;
                    }
                    else if (Engine.NumericVariables["InstallDocs"] == 0)
                    {
                        args.State = RequestState.Absent;
                    }
                }
            }
        }

        private void PlanIntersect(PlanPackageBeginEventArgs args)
        {
            // Applies only during Modify. A present request becomes Repair and an absent one
            // becomes Present, so every modify installs or repairs the connector. The second test
            // sees the result of the first, and Repair is not Absent, so a present package changes
            // only once.
            if (args.PackageId.Equals("IntersectConnector", StringComparison.OrdinalIgnoreCase) == true && BundleState == States.Modify)
            {
                // On modify a present package is repaired and an absent package is installed.
                if (args.State == RequestState.Present)
                {
                    args.State = RequestState.Repair;
                }

                if (args.State == RequestState.Absent)
                {
                    args.State = RequestState.Present;
                }
            }
        }

        protected override void OnPlanPackageComplete(PlanPackageCompleteEventArgs args)
        {
            // Burn publishes each package's log paths in these variables. Those that exist are
            // appended to the list given to the failure and done pages.
            string logVariable = "WixBundleLog_" + args.PackageId;
            string logRollbackVariable = "WixBundleRollbackLog_" + args.PackageId;
            if (Engine.StringVariables.Contains(logVariable) == true)
            {
                addLogFileToList(Engine.StringVariables[logVariable]);
            }

            if (Engine.StringVariables.Contains(logRollbackVariable) == true)
            {
                addLogFileToList(Engine.StringVariables[logRollbackVariable]);
            }

            // Records the planned action text, for example None or Install, for the tracked reboot
            // packages. OnPlanComplete then removes the None rows.
            RebootTableMarkState(args.PackageId, args.Execute.ToString());

            base.OnPlanPackageComplete(args);
        }

        protected override void OnDetectComplete(DetectCompleteEventArgs args)
        {
            base.OnDetectComplete(args);
            // Converts the command-line encoding to the final value: 2 (false) becomes 0 and 3
            // (true) becomes 1. A value that is already 0 or 1 stays as it is.
            if (Engine.NumericVariables["OFMOptimization"] == 2)
            {
                Engine.NumericVariables["OFMOptimization"] = 0;
            }

            if (Engine.NumericVariables["OFMOptimization"] == 3)
            {
                Engine.NumericVariables["OFMOptimization"] = 1;
            }
        }

        protected override void OnPlanBegin(PlanBeginEventArgs args)
        {
            base.OnPlanBegin(args);
        }

        /// <summary>
        /// Variables for the UI.
        /// </summary>
        private void CreateAbsentPackagesStructure()
        {
            // The string filters in AddAbsentPresentPackage, UpdateAbsentPresentPackage and
            // GetPackageAbsentSpace depend on these column names.
            absentPackagesTable = new DataTable();
            absentPackagesTable.Locale = CultureInfo.CurrentCulture;
            absentPackagesTable.Columns.Add(new DataColumn("PackageId", typeof(string)));
            absentPackagesTable.Columns.Add(new DataColumn("Present", typeof(bool)));
            absentPackagesTable.Columns.Add(new DataColumn("CacheSize", typeof(long)));
            absentPackagesTable.Columns.Add(new DataColumn("InstalledSize", typeof(long)));
            absentPackagesTable.Columns.Add(new DataColumn("InstallType", typeof(string)));
        }

        /// <summary>
        /// Adds a package with its attributes to a table.
        /// </summary>
        /// <param name="packageId">Name String, no extension.</param>
        /// <param name="present">True if the package is installed.</param>
        /// <param name="cacheSize">Size in bytes to copy the payload to the cache directory.</param>
        /// <param name="installedSize">Size of the installed package.</param>
        /// <param name="installType">Type of install.</param>
        private void AddAbsentPresentPackage(string packageId, bool present, int cacheSize, int installedSize, string installType)
        {
            // The first report for a package id wins. Later detections of the same id are ignored.
            DataRow[] rows = absentPackagesTable.Select(string.Format(CultureInfo.InvariantCulture, "PackageId='{0}'", packageId));
            if (rows.Length != 0)
            {
                return; // Do not add if already exists.
            }

            // See OnDetectPackageComplete
            DataRow row = absentPackagesTable.NewRow();
            row["PackageId"] = packageId;
            row["Present"] = present;
            row["CacheSize"] = cacheSize;
            row["InstalledSize"] = installedSize;
            row["InstallType"] = installType;
            absentPackagesTable.Rows.Add(row);
        }

        /// <summary>
        /// Lets callers mark a package present or absent after detection, which changes what
        /// GetPackageAbsentSpace sums. An unknown id changes nothing, and AcceptChanges commits the
        /// edits.
        /// </summary>
        public void UpdateAbsentPresentPackage(string packageId, bool present)
        {
            DataRow[] rows = absentPackagesTable.Select(string.Format(CultureInfo.InvariantCulture, "PackageId='{0}'", packageId));

            foreach (DataRow currentRow in rows)
            {
                currentRow["Present"] = present;
                currentRow.AcceptChanges();
            }

            absentPackagesTable.AcceptChanges();
        }

        public void SubtractDiskSpaceAppCache(Dictionary<string, long> drives)
        {
            Engine.Log(LogLevel.Standard, string.Format(CultureInfo.CurrentCulture, "======= Get required disk space app cache ======="));

            DriveInfo appCacheDrive = new DriveInfo(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
            // The cache size of every absent package, whatever its install type, is charged to the
            // drive that holds the common application data folder.
            long requiredSpace = GetPackageAbsentSpace("CacheSize", string.Empty);
            // Keys are upper-case drive roots such as 'C:\', matching how GetDrives adds them. If
            // the key is missing, the subtraction is skipped.
            if (drives.ContainsKey(appCacheDrive.Name.ToUpper(CultureInfo.InvariantCulture)) == false)
            {
                Engine.Log(LogLevel.Debug, "Disk space app cache not found : " + appCacheDrive.Name);
                return;
            }

            drives[appCacheDrive.Name.ToUpper(CultureInfo.InvariantCulture)] = drives[appCacheDrive.Name.ToUpper(CultureInfo.InvariantCulture)] - requiredSpace;
            Engine.Log(LogLevel.Standard, String.Format(System.Globalization.CultureInfo.CurrentCulture, "Size : {0}", requiredSpace));
        }

        public void SubtractDiskSpaceInstalledFolder(Dictionary<string, long> drives)
        {
            Engine.Log(LogLevel.Standard, string.Format(CultureInfo.CurrentCulture, "======= Get required disk space installed folder ======="));

            if (Engine.StringVariables.Contains("InstallFolder") == false)
            {
                // No requested install path set, continue with the detault one.
                // This will be provided for the packages.
                return;
            }

            // Only absent packages with install type InstallFolder are charged here. The folder
            // path is expanded by the engine first.
            DriveInfo installFolderDrive = new DriveInfo(Engine.FormatString(Engine.StringVariables["InstallFolder"]));
            long requiredSpace = GetPackageAbsentSpace("InstalledSize", "InstallFolder");

            if (drives.ContainsKey(installFolderDrive.Name.ToUpper(CultureInfo.InvariantCulture)) == false)
            {
                Engine.Log(LogLevel.Debug, "Disk space for the installed Folder was not found : " + installFolderDrive.Name);
                return;
            }

            drives[installFolderDrive.Name.ToUpper(CultureInfo.InvariantCulture)] = drives[installFolderDrive.Name.ToUpper(CultureInfo.InvariantCulture)] - requiredSpace;
            Engine.Log(LogLevel.Standard, String.Format(System.Globalization.CultureInfo.CurrentCulture, "Size : {0}", requiredSpace));
        }

        public void SubtractDiskSpaceSystem(Dictionary<string, long> drives)
        {
            Engine.Log(LogLevel.Standard, string.Format(CultureInfo.CurrentCulture, "======= Get required disk space system ======="));

            // Maybe there is no C:\ but another drive for the system directory.
            DriveInfo systemDrive = new DriveInfo(Directory.GetDirectoryRoot(System.Environment.SystemDirectory));
            // Prerequisites marked System are charged to the Windows system drive. When that is
            // also the install folder's drive, the subtractions add up on the same entry.
            long requiredSpace = GetPackageAbsentSpace("InstalledSize", "System");
            if (drives.ContainsKey(systemDrive.Name.ToUpper(CultureInfo.InvariantCulture)) == false)
            {
                Engine.Log(LogLevel.Debug, "Disk space for system was not found : " + systemDrive.Name);
                return;
            }

            drives[systemDrive.Name.ToUpper(CultureInfo.InvariantCulture)] = drives[systemDrive.Name.ToUpper(CultureInfo.InvariantCulture)] - requiredSpace;
            Engine.Log(LogLevel.Standard, String.Format(System.Globalization.CultureInfo.CurrentCulture, "Size : {0}", requiredSpace));
        }

        /// <summary>
        /// Check if the install folder space is enough for the install. The default is the boot volume.
        /// Because the default folder can change, we need to check every time it changes (directory selection page).
        /// </summary>
        /// <param name="requestedInstallDirectory">Install path.</param>
        /// <returns>Empty if the drive has space, "Not a valid drive" if the drive does not exist, a drive list if there is no space.</returns>
        public string CheckForAvailableSpace(string requestedInstallDirectory)
        {
            // There are three outcomes. A drive HardDrives rejects gives 'Not a valid drive',
            // drive data that cannot be read gives a single space, and otherwise the result is
            // empty or an out-of-space list.
            if (HardDrives.CheckForAvailableDrive(Engine, requestedInstallDirectory) == false)
            {
                Engine.Log(LogLevel.Standard, string.Format(CultureInfo.CurrentCulture, "Error: '{0}' is not a valid drive.", requestedInstallDirectory));
                return "Not a valid drive";
            }

            // The chosen folder is stored in the engine before sizes are computed, because
            // SubtractDiskSpaceInstalledFolder reads it back.
            Engine.StringVariables["InstallFolder"] = requestedInstallDirectory;
            Dictionary<string, long> drives = new Dictionary<string, long>();
            if (!GetDrives(drives, requestedInstallDirectory))
            {
                Engine.Log(LogLevel.Standard, string.Format(CultureInfo.CurrentCulture, "Error: '{0}' is not a valid drive.", requestedInstallDirectory));

                return " ";
            }

            Engine.Log(LogLevel.Standard, string.Format("Check for avaiable space - before"));
            foreach (KeyValuePair<string, long> pair in drives)
            {
                Engine.Log(LogLevel.Standard, String.Format(CultureInfo.CurrentCulture, "Drive: {0}, Space before install: {1}", pair.Key, pair.Value));
            }

            // Several subtractions can hit the same drive. Example: C:\ with 5 GB free holds the
            // cache (2 GB) and system packages (1 GB), leaving 2 GB. An install folder on D:\ with
            // 3 GB free that needs 4 GB leaves D:\ at -1 GB, and the result is 'Out of space on
            // drive D:\'.
            SubtractDiskSpaceAppCache(drives);
            SubtractDiskSpaceInstalledFolder(drives);
            SubtractDiskSpaceSystem(drives);

            // See if we ran out of space
            Engine.Log(LogLevel.Standard, string.Format("Check for avaiable space - after"));
            System.Text.StringBuilder retMessage = new System.Text.StringBuilder();
            retMessage.AppendFormat(CultureInfo.CurrentCulture, "Out of space on drive ");
            bool outOfSpaceFound = false;
            foreach (KeyValuePair<string, long> pair in drives)
            {
                if (pair.Value < 0)
                {
                    if (outOfSpaceFound)
                    {
                        retMessage.Append(", ");
                    }

                    // Drive roots are used as the format string. They contain no braces, so the
                    // text is appended as it is.
                    retMessage.AppendFormat(CultureInfo.CurrentCulture, pair.Key);
                    outOfSpaceFound = true;
                }

                Engine.Log(LogLevel.Standard, String.Format(CultureInfo.CurrentCulture, "Drive: {0}, Space after install: {1} bytes", pair.Key, pair.Value));
            }

            return outOfSpaceFound == false ? string.Empty : retMessage.ToString();
        }

        /// <summary>
        /// Get a dictionary with the default install folder and the user folder drives. Also, the system folder where windows is installed.
        /// </summary>
        /// <param name="drives">The drive list.</param>
        /// <param name="RequestedPath">The install or modify path</param>
        private bool GetDrives(Dictionary<string, long> drives, string RequestedPath)
        {
            try
            {
                // Free space is read from up to three roots: common application data, the system
                // drive and the requested folder. Each is added once under its upper-case name,
                // and an existing key keeps its first value.
                DriveInfo commonApplicationFolder = new DriveInfo(Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)));
                if (drives.ContainsKey(commonApplicationFolder.Name.ToUpper(CultureInfo.InvariantCulture)) == false)
                {
                    drives.Add(commonApplicationFolder.Name.ToUpper(CultureInfo.InvariantCulture), commonApplicationFolder.AvailableFreeSpace);
                }

                // Add the system drive our your system cannot boot.
                DriveInfo systemFolder = new DriveInfo(Path.GetPathRoot(Directory.GetDirectoryRoot(System.Environment.SystemDirectory)));
                if (drives.ContainsKey(systemFolder.Name.ToUpper(CultureInfo.InvariantCulture)) == false)
                {
                    drives.Add(systemFolder.Name.ToUpper(CultureInfo.InvariantCulture), systemFolder.AvailableFreeSpace);
                }

                // A relative or blank path returns false after the first two drives are already in
                // the dictionary. CheckForAvailableSpace then returns without using them.
                if (!Path.IsPathRooted(RequestedPath.Trim()))
                {
                    return false;
                }

                // User selected installed folder.
                DriveInfo requestedFolder = new DriveInfo(RequestedPath.Trim());
                // A drive that is not ready, such as an empty removable drive, counts as invalid.
                if (requestedFolder.IsReady == false)
                {
                    return false;
                }

                // Keep the drives always in uppercase.
                if (drives.ContainsKey(requestedFolder.Name.ToUpper(CultureInfo.InvariantCulture)) == false)
                {
                    // We can install in another drive different from C:
                    drives.Add(requestedFolder.Name.ToUpper(CultureInfo.InvariantCulture), requestedFolder.AvailableFreeSpace);
                }
            }

            catch (Exception ex)
            {
                // Any exception from DriveInfo or path handling is logged and reported as false.
                Engine.Log(LogLevel.Error, string.Format(System.Globalization.CultureInfo.CurrentCulture, "Error: {0}", ex.Message));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Get the expected disk space for the absent packages, optionally filtered by install type.
        /// </summary>
        /// <param name="attribute">The size column to sum.</param>
        /// <param name="installType">The install type, or empty for all packages.</param>
        /// <returns>The required space in bytes.</returns>
        private long GetPackageAbsentSpace(string attribute, string installType)
        {
            long total = 0;
            // Formatting false gives the filter Present='False'. With an install type, the filter
            // also requires InstallType to match, for example 'System'.
            string select = string.Format(CultureInfo.CurrentCulture, "Present='{0}'", false);
            if (!string.IsNullOrEmpty(installType))
            {
                select = string.Format(CultureInfo.CurrentCulture, "Present='{0}' AND InstallType='{1}'", false, installType);
            }

            foreach (DataRow row in absentPackagesTable.Select(select))
            {
                // Only packages that are going to be added to the install path. Must be absent in the machine.
                Engine.Log(LogLevel.Standard, string.Format(CultureInfo.CurrentCulture, "Adding package: {0}, size {1}", row["PackageId"].ToString(), (long)row[attribute]));
                // The sum is in bytes. For example, two absent packages of 10 MB and 25 MB give 35
                // MB.
                total = total + (long)row[attribute];
            }

            return total;
        }

        private void RebootCreateStructure()
        {
            // Only these two prerequisites are tracked. Each starts with an empty Execute value
            // that planning later overwrites.
            _rebootTable = new DataTable();
            _rebootTable.Locale = CultureInfo.CurrentCulture;
            _rebootTable.Columns.Add(new DataColumn("Name", typeof(string)));
            _rebootTable.Columns.Add(new DataColumn("Execute", typeof(string)));

            RebootCreateRowTable("NetFx45");
            RebootCreateRowTable("Windows61_KB2533623_64");
        }

        private void RebootRemoveDone()
        {
            // Do not show Done, when there is no rows in the data table.
            for (int i = 0; i != _rebootTable.Rows.Count; i++)
            {
                // Removing a row shifts later rows down, so the index steps back to recheck the
                // same position. Rows whose Execute is None or still empty are dropped.
                if (_rebootTable.Rows[i]["Execute"] is string s)
                {
                    if (s.Equals("None", StringComparison.OrdinalIgnoreCase) || s.Length == 0)
                    {
                        _rebootTable.Rows.RemoveAt(i);
                        i--;
                    }
                }
            }
        }

        private void RebootCreateRowTable(string name)
        {
            DataRow rowName = _rebootTable.NewRow();
            rowName["Name"] = name;
            rowName["Execute"] = string.Empty;
            _rebootTable.Rows.Add(rowName);
        }

        private void RebootTableMarkState(string name, string execute)
        {
            for (int i = 0; i < _rebootTable.Rows.Count; i++)
            {
                // Name matching ignores case. Only the first matching row is updated, and names
                // not in the table are ignored.
                if (_rebootTable.Rows[i]["Name"].ToString().Equals(name, StringComparison.OrdinalIgnoreCase))
                {
                    _rebootTable.Rows[i]["Execute"] = execute;
                    break;
                }
            }
        }

        private bool RebootCheck()
        {
            // Do not ask for a reboot if there is nothing in the data table.
            if (_rebootTable.Rows.Count == 0)
            {
                return false;
            }

            // Returns true only when every remaining row reads Reboot. Rows 'Reboot' and 'Install'
            // give false, a single 'Reboot' row gives true, and an empty table gives false.
            bool needReboot = true;
            foreach (var item in _rebootTable.Rows)
            {
                string s = ((DataRow)item)["Execute"] as string;
                if (s != null)
                {
                    if (s.Equals("Reboot", StringComparison.OrdinalIgnoreCase) == false)
                    {
                        // Do not ask the reboot if any of the flag rows do not have the Reboot requirement.
                        needReboot = false;
                    }
                }
            }

            return needReboot;
        }

        private bool CheckForIsOFMSuite()
        {
            try
            {
                // Looks under the 32-bit Uninstall view of HKLM for a key named by IsOFMSuiteGuid.
                // An existing key means true, and argument, disposal or permission errors mean
                // false.
                return Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\" + IsOFMSuiteGuid) != null ? true : false;
            }

            catch (ArgumentException)
            {
                return false;
            }

            catch (ObjectDisposedException)
            {
                return false;
            }
            catch (SecurityException)
            {
                return false;
            }
        }

        private bool IsRebootRequired()
        {
            try
            {
                // Creates the Windows Update Agent SystemInformation COM object and reads
                // RebootRequired. The object is released in finally, and a COM failure is logged
                // and treated as no reboot.
                var systemInformation = new WUApiLib.SystemInformation();

                try
                {
                    return systemInformation.RebootRequired;
                }
                finally
                {
                    Marshal.ReleaseComObject(systemInformation);
                }
            }

            catch (COMException ex)
            {
                Engine.Log(LogLevel.Error, string.Format(CultureInfo.CurrentCulture, "COM Error: {0}", ex.Message));
            }

            return false;
        }
    }
}
