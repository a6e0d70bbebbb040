/*
 * Parses the process arguments once, in the constructor, into read-only settings and decides how
 * the application starts. A first pass walks the arguments with one enumerator so switches
 * beginning with a dash or slash can consume the following argument, and bare existing file paths
 * become the startup file. Separate scans then look up each keyword of the form --name=value by
 * prefix. Parsed retry settings are also pushed into the registered request retry service. The
 * startup type is chosen last: cloud when given, then an existing local file, then a server when
 * both URL and model ID are set, otherwise empty.
 */
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace Velroren.Production.Engineering.Model.Infrastructure.CommandLine
{
    public class CommandLineService : IPipesimFileService
    {
        /// <summary>
        /// Either character opens a switch, so "-Test" and "/Test" are handled alike.
        /// </summary>
        private const string SwitchPrefixes = @"-/";

        // Switch map.
        private readonly Dictionary<string, Action<IEnumerator<string>>> switchHandlerMap;

        /// <summary>
        /// Its presence alone selects cloud startup, and the constructor strips the protocol prefix
        /// from its value.
        /// </summary>
        private const string OpenFromCloudText = "--open-cloud=";

        private const string PipsCloudProtocol = "pipscloud:";
        /// <summary>
        /// Keywords are matched with StartsWith against the trimmed, lower-cased argument, so they
        /// must stay lower case, and each is read from its first matching argument.
        /// </summary>
        internal const string ModelIdText = "--model=";
        internal const string UrlText = "--url=";
        internal const string ModelUpdateUrlText = "--modelupdateurl=";
        internal const string OperationalStudyText = "--operationalstudy=";
        internal const string PartitionIdText = "--partition=";
        internal const string AccessTokenText = "--token=";
        internal const string EntityIdTextText = "--entity=";
        internal const string LocalPipesimFileText = "--path=";
        internal const string ExportAllWellsText = "--extract-all-wells";
        internal const string ModelTypeText = "--model-type=";
        internal const string AppKeyText = "--appkey=";
        internal const string HelpText = "--help";
        internal const string ServerVersionText = "--version=";
        internal const string PassThroughText = "--pass-through=";
        internal const string NoRecentViewsText = "--no-recent-views";

        internal const string MaxRetriesText = "--max-retries=";
        internal const string BaseRetryTimeText = "--base-retry-time=";
        internal const string MaxTimeText = "--max-time=";
        internal const string JitterFactorText = "--jitter-factor=";

        /// <summary>
        /// Set by the NoHandler switch, which takes no value.
        /// </summary>
        public bool NoHandler { get; private set; }

        public string TestContainer { get; private set; }

        public string OpenFromCloud { get; }

        public string ModelId { get; }

        public string Url { get; }

        public string ModelUpdateUrl { get; }

        public string OperationalStudy { get; }

        public string PartitionId { get; }

        public string AccessToken { get; }

        public string EntityId { get; }

        public string StartupFilePath { get; private set; }

        public string ModelType { get; private set; }

        /// <summary>
        /// Starts as the entry assembly's version and is replaced only when a --version= value
        /// parses.
        /// </summary>
        public Version ServerVersion { get; private set; }

        public string AppKey { get; private set; }

        public bool ExportAllWells { get; private set; }

        public bool NoRecentViews { get; private set; }

        public string PassThrough { get; private set; }

        /// <summary>
        /// Stay zero unless the matching keyword is given with a number that parses.
        /// </summary>
        public int MaxRetries { get; private set; }
        public int BaseRetryTime { get; private set; }
        public int MaxTime { get; private set; }
        public double JitterFactor { get; private set; }

        /// <summary>
        /// Lines are produced lazily; the constructor logs each one and then exits the process.
        /// </summary>
        public IEnumerable<string> DisplayHelp()
        {
            yield return "--open-cloud=              Cloud arguments";
            yield return "--model=              Model ID (guid)";
            yield return "--url=                Endpoint to download/upload file";
            yield return "--partition=          Data partition ID";
            yield return "--entity=             The model entity";
            yield return "--token=              Access token";
            yield return "--path=               Full path to a local pips file to be opened(url will be ignored)";
            yield return "--modelupdateurl=    Endpoint to get model operational data";
            yield return "--operationalstudy=   Operational study name";
            yield return "--model-type=         Specify if a model is network type(pipesim-network) or well type(pipesim-well)";
            yield return "--version=         Specify the latest version that server supports";
            yield return "--appkey=         Specify appKey";
            yield return "--extract-all-wells   Extract all the well models from a network model";
            yield return "--no-recent-views   Do not open recently open views";
            yield return "--help                Display help";
            yield return "--pass-through=                Text to pass through to model management API";

            yield return "--max-retries=   Maximum number of retries when a request fails";
            yield return "--base-retry-time=   Base retry time in seconds";
            yield return "--max-time=   Maximum time in seconds";
            yield return "--jitter-factor=   Jitter factor";


            yield return "";
            yield return "Example:";
            var str = @"Velroren.Production.Engineering.Desktop.exe --model='014e60e4-7889-4a1c-98e1-5d3562b7ebe9' ";
            str += " --url=https://models.example/api/models/v2 ";
            str += @"--token=<ACCESS_TOKEN>";
            yield return str;

        }

        public StartupTypes StartupType { get; }

        /// <summary>
        /// Holds one pattern per Test switch; while it is empty MatchTest accepts every name.
        /// </summary>
        readonly List<string> testMatchCollection = new List<string>();

        /// <summary>
        /// The argument collection that is used by GetArgument.
        /// </summary>
        private readonly Dictionary<String, String> _arguments = new Dictionary<String, String>();

        public CommandLineService(IEnumerable<string> args)
        {
            // GetEntryAssembly can return null in some hosts, so the executing assembly's version
            // is the fallback.
            var version = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            ServerVersion = version.GetName().Version;

            // Switch names are compared ignoring case after ProcessArgument drops the
            // one-character prefix; each handler gets the shared enumerator so it can consume the
            // following argument as its value.
            switchHandlerMap = new Dictionary<string, Action<IEnumerator<string>>>(StringComparer.InvariantCultureIgnoreCase)
            {
                { "NoHandler", ProcessNoHandler },
                { "TestContainer", ProcessTestContainer },
                { "Test", ProcessTest }
            };

            var arguments = args.ToList();

            // Process the command line.
            IEnumerator<string> argsEnumerator = arguments.GetEnumerator();
            // One enumerator drives the walk, so an argument consumed by a switch handler is
            // skipped here; e.g. "-TestContainer box run.pips" sets TestContainer to "box" and the
            // loop resumes at "run.pips".
            while (argsEnumerator.MoveNext())
            {
                ProcessArgument(argsEnumerator);
            }

            // If the container is set then there is no startup file.
            if (TestContainer != null && StartupFilePath != null)
            {
                StartupFilePath = null;
            }

            string serverVersionString;

            // Help must match a whole trimmed argument; the help lines are logged and
            // Environment.Exit ends the process before the arguments are logged or any keyword is
            // read.
            if (ContainsArgument(arguments, HelpText))
            {
                foreach (var helpLine in DisplayHelp())
                {
                    NuLogger.Info(helpLine);
                }

                Environment.Exit(0);
            }
            // Arguments are logged one per line with token and app key values masked.
            LogArguments(arguments);

            GetExportAllWellsFlag(arguments);

            GetNoRecentViewsFlag(arguments);
            
            StartupType = StartupTypes.Empty;

            // Each missing keyword yields an empty string rather than null.
            OpenFromCloud = SetArgument(arguments, OpenFromCloudText);
            ModelId = SetArgument(arguments, ModelIdText);
            Url = SetArgument(arguments, UrlText);
            ModelUpdateUrl = SetArgument(arguments, ModelUpdateUrlText);
            OperationalStudy = SetArgument(arguments, OperationalStudyText);
            PartitionId = SetArgument(arguments, PartitionIdText);
            AccessToken = SetArgument(arguments, AccessTokenText);
            EntityId = SetArgument(arguments, EntityIdTextText);
            ModelType = SetArgument(arguments, ModelTypeText);
            AppKey = SetArgument(arguments, AppKeyText);
            PassThrough = SetArgument(arguments, PassThroughText);
            SetRetryValues(arguments);

            if (!string.IsNullOrEmpty(ModelType))
            {
                NuLogger.Info($"Pipesim called with {ModelTypeText}{ModelType}");
            }

            serverVersionString = SetArgument(arguments, ServerVersionText);
            if (!string.IsNullOrEmpty(serverVersionString))
            {
                NuLogger.Info($"Pipesim called with {ServerVersionText}{serverVersionString}");

                // A full version such as "3.2" parses directly, while a bare integer such as "7"
                // becomes 7.1; anything else keeps the assembly version.
                if (Version.TryParse(serverVersionString, out var parsedVersion))
                {
                    ServerVersion = parsedVersion;
                }
                else if (int.TryParse(serverVersionString, out var majorVersion))
                {
                    ServerVersion = new Version(majorVersion, 1);
                }

                NuLogger.Info($"Server version {ServerVersion}");
            }

            // A file found among bare arguments wins over --path=, which is read only when no
            // startup file is set, including after a test container cleared it.
            if (string.IsNullOrEmpty(StartupFilePath))
            {
                StartupFilePath = SetArgument(arguments, LocalPipesimFileText);
            }

            if (!string.IsNullOrEmpty(OpenFromCloud))
            {
                // Removes every occurrence of the protocol prefix; e.g. a value of pipscloud:abc
                // becomes abc.
                OpenFromCloud = OpenFromCloud.Replace(PipsCloudProtocol, "");
                StartupType = StartupTypes.ModelManagement;
            }
            else
            {
                // Check for startup file path last in case an argument is processed.
                if (File.Exists(StartupFilePath))
                {
                    StartupType = StartupTypes.Local;
                }
                else
                if (IsValidServer())
                    StartupType = StartupTypes.Server;
                else
                    StartupType = StartupTypes.Empty;
            }
        }

        /// <summary>
        /// For each retry keyword whose value parses, stores the value on this service and on the
        /// retry service, then logs the given value beside the one the service reports, so any
        /// difference shows in the log.
        /// </summary>
        private void SetRetryValues(IEnumerable<string> args)
        {
            var retryService=ServiceDirectory.GetService<IRequestRetryService>();
            if (GetIntValue(args, MaxRetriesText, out var val))
            {
                MaxRetries = val;
                retryService.MaxRetries = val;
                NuLogger.Info($"Pipesim called with {MaxRetriesText}{MaxRetries} and accepted as {retryService.MaxRetries}.");
            }

            if (GetIntValue(args, BaseRetryTimeText, out val))
            {
                BaseRetryTime = val;
                retryService.BaseRetryTime = val;
                NuLogger.Info($"Pipesim called with {BaseRetryTimeText}{BaseRetryTime} and accepted as {retryService.BaseRetryTime}.");
            }

            if (GetIntValue(args, MaxTimeText, out val))
            {
                MaxTime = val;
                retryService.MaxTime = val;
                NuLogger.Info($"Pipesim called with {MaxTimeText}{MaxTime} and accepted as {retryService.MaxTime}.");
            }

            if (GetDoubleValue(args, JitterFactorText, out var v2))
            {
                JitterFactor = v2;
                retryService.JitterFactor = v2;
                NuLogger.Info($"Pipesim called with {JitterFactorText}{JitterFactor} and accepted as {retryService.JitterFactor}.");
            }
        }

        /// <summary>
        /// Callers use iValue only when true is returned, since an absent keyword leaves it at
        /// int.MaxValue and a failed parse at zero.
        /// </summary>
        private bool GetIntValue(IEnumerable<string> args, string keyword, out int iValue)
        {
            iValue=int.MaxValue;
            string val_string=SetArgument(args, keyword);
            if (string.IsNullOrEmpty(val_string)) return false;
            if(!int.TryParse(val_string, out iValue)) return false;
            return true;
        }

        private bool GetDoubleValue(IEnumerable<string> args, string keyword, out double dValue)
        {
            dValue = double.NaN;
            string val_string = SetArgument(args, keyword);
            if (string.IsNullOrEmpty(val_string)) return false;
            // Parses with the current culture's number format, so whether 0.5 or 0,5 is accepted
            // depends on the machine's settings.
            if (!double.TryParse(val_string, out dValue)) return false;
            return true;
        }

        private void GetExportAllWellsFlag(IEnumerable<string> args)
        {
            // Any argument starting with the keyword sets the flag, so "--extract-all-wells=yes"
            // also counts.
            var s = args.FirstOrDefault(a => a.ToLower().Trim().StartsWith(ExportAllWellsText));
            ExportAllWells = s != null;
            if (ExportAllWells)
            {
                NuLogger.Info($"Pipesim called with {ExportAllWellsText}");
            }
        }

        private void GetNoRecentViewsFlag(IEnumerable<string> args)
        {
            var s = args.FirstOrDefault(a => a.ToLower().Trim().StartsWith(NoRecentViewsText));
            NoRecentViews = s != null;
            if (NoRecentViews)
            {
                NuLogger.Info($"Pipesim called with {NoRecentViewsText}");
            }
        }

        private void ProcessArgument(IEnumerator<string> argsEnumerator)
        {
            var argument = argsEnumerator.Current;

            // If null or not a here process and is a pips cloud argument so leave.
            if (argument == null || argument.StartsWith(PipsCloudProtocol, StringComparison.InvariantCultureIgnoreCase))
                return;

            // Unknown switches fall through and are ignored, and a prefixed argument is never
            // taken as a file path.
            if (argument.Length > 0 && SwitchPrefixes.IndexOf(argument[0]) != -1)
            {
                // Handle a switch.
                if (switchHandlerMap.TryGetValue(argument.Substring(1), out Action<IEnumerator<string>> switchHandler))
                {
                    // Call the switch handler.
                    switchHandler(argsEnumerator);

                    // Done.
                    return;
                }
            }
            else if (File.Exists(argument))
            {
                // Currently no previous file so start with the last one in arguments list.
                StartupFilePath = argument;
            }
        }

        /// <summary>
        /// Server startup needs both a URL and a model ID; neither value is validated further.
        /// </summary>
        private bool IsValidServer()
        {

            if (string.IsNullOrEmpty(Url) || string.IsNullOrEmpty(ModelId))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the text after the first argument whose trimmed lower-case form starts with key,
        /// and records it in _arguments; matching ignores case but the value keeps it, e.g. key
        /// "--model=" and " --MODEL=AbC " give "AbC".
        /// </summary>
        private string SetArgument(IEnumerable<string> args, string key)
        {
            var arg = args.FirstOrDefault(a => a.ToLower().Trim().StartsWith(key));
            if (arg == null)
                return string.Empty;

            var val = arg.Trim().Substring(key.Length);
            _arguments[key] = val;

            return val;
        }

        private void LogArguments(IEnumerable<string> args)
        {
            var arguments = args.ToList();
            // An empty argument list writes no log entry.
            if (!arguments.Any()) return;

            var sb = new StringBuilder();
            sb.AppendLine("Command line arguments:");
            for (var i = 0; i < arguments.Count; i++)
                sb.AppendLine($"arg {i + 1}:{MaskSecretArgument(arguments[i])}");
            NuLogger.Info(sb.ToString());
        }

        private static string MaskSecretArgument(string argument)
        {
            var normalized = argument?.ToLower().Trim();
            if (normalized == null)
                return argument;
            // Only the value is hidden; the keyword stays so the log still shows the argument was
            // given, e.g. "--TOKEN=abc" logs as "--token=***".
            if (normalized.StartsWith(AccessTokenText))
                return AccessTokenText + "***";
            if (normalized.StartsWith(AppKeyText))
                return AppKeyText + "***";
            return argument;
        }

        private bool ContainsArgument(IEnumerable<string> args, string key)
        {
            // Whole-argument comparison ignoring case, unlike the prefix matching used for
            // keywords with values.
            return args.Any(x => x.ToLower().Trim().Equals(key, StringComparison.InvariantCultureIgnoreCase));
        }

        private void ProcessNoHandler(IEnumerator<string> argsEnumerator)
        {
            // Does not advance the enumerator, so the next argument is processed normally.
            NoHandler = true;
        }

        private void ProcessTestContainer(IEnumerator<string> argsEnumerator)
        {
            //
            // Expect a container name to follow this switch.
            //
            if (argsEnumerator.MoveNext())
            {
                TestContainer = argsEnumerator.Current;
            }
        }

        private void ProcessTest(IEnumerator<string> argsEnumerator)
        {
            //
            // Expect a test name RegEx expression to follow this switch.
            //
            if (argsEnumerator.MoveNext())
            {
                testMatchCollection.Add(argsEnumerator.Current);
            }
        }

        public bool MatchTest(string testName)
        {
            // One pattern whose case-insensitive match succeeds through SafeRegex is enough; with
            // no Test switches every test name matches.
            return testMatchCollection.Count == 0 || testMatchCollection.Any(x => SafeRegex.Match(testName, x,RegexOptions.IgnoreCase).Success);
        }
    }
}
