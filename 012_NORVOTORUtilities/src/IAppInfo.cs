using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace NORVOTOR.Utilities
{
    //-----------------------------------------------------------------------------------------------------------------

    public abstract class IAppInfo
    {
        public abstract string AppName { get; }
        public abstract string VersionString { get; }

        //-------------------------------------------------------------------------------------------------------------

        #region Win32 Helper Class ...

        internal class Win32AppInfo : IWin32Window
        {
            public Win32AppInfo(IAppInfo appInfo)
            {
                AppInfo = appInfo;
            }

            public IAppInfo AppInfo { get; private set; }

            public IntPtr Handle
            {
                get { return AppInfo.Handle; }
            }
        }

        private Win32AppInfo _win32Wrapper;

        internal Win32AppInfo Win32Wrapper
        {
            get
            {
                if (_win32Wrapper == null)
                    _win32Wrapper = new Win32AppInfo(this);

                return _win32Wrapper;
            }
        }

        #endregion

        //-------------------------------------------------------------------------------------------------------------

        private IntPtr myHandle = IntPtr.Zero;

        public class SettingChangedEventArgs : EventArgs
        {
            public SettingChangedEventArgs(string setting, object newValue, object oldValue)
            {
                Setting = setting;
                NewValue = newValue;
                OldValue = oldValue;
            }

            public string Setting { get; private set; }
            public object NewValue { get; private set; }
            public object OldValue { get; private set; }
        }

        public delegate void SettingChangedEventHandler(object sender, SettingChangedEventArgs e);

        public static event SettingChangedEventHandler SettingChanged;

        public IntPtr Handle
        {
            get { return myHandle; }
            set { myHandle = value; }
        }

        //-------------------------------------------------------------------------------------------------------------

        #region IDisposable Members ...

        private Job _job;

        ~IAppInfo()
        {
            if (_job != null)
                _job.Dispose();
        }

        private Job Job
        {
            get
            {
                if (_job == null)
                    _job = new Job();

                return _job;
            }
        }

        #endregion

        //-------------------------------------------------------------------------------------------------------------

        [Obsolete("This method is no longer used")]
        public bool AddJob(Process process)
        {
            return Job.AddProcess(process);
        }

        public bool AddProcessHandle(IntPtr handle)
        {
            return Job.AddProcessHandle(handle);
        }

        public bool AddHwnd(IntPtr hwnd)
        {
            return Job.AddHwnd(hwnd);
        }

        //-------------------------------------------------------------------------------------------------------------

        #region This application's information ...

        private static string myAppName;

        public static string RegisteredAppName
        {
            get
            {
                try
                {
                    //-----------------------------
                    // First, check for explicitly-
                    // set name

                    if (!string.IsNullOrEmpty(myAppName))
                        return myAppName;

                    //-----------------------------

                    if (RegisteredAppInfo != null)
                    {
                        //-------------------------
                        // Second, check registered
                        // application info

                        string appName = RegisteredAppInfo.AppName;
                        if (!string.IsNullOrEmpty(appName))
                            return appName;
                    }

                    //-------------------------
                    // Third, use the process
                    // file name

                    Process currentProcess = Process.GetCurrentProcess();
                    ProcessModule mainModule = (currentProcess != null) ? currentProcess.MainModule : null;
                    if (mainModule != null)
                    {
                        string productName = mainModule.FileVersionInfo.ProductName;

                        if (!string.IsNullOrEmpty(productName))
                        {
                            //-------------------------
                            // PetroSIM Sim-X backward-
                            // compatibility

                            if (productName.StartsWith("Petro-SIM v"))
                            {
                                double test = 0.0;
                                if (double.TryParse(productName.Substring((11)), out test))
                                    return "Petro-SIM";
                            }

                            return productName;
                        }
                    }

                    //-------------------------

                    return "NORVOTOR.Utilities";
                }
                catch { }

                return string.Empty;
            }

            set
            {
                myAppName = value;
            }
        }

        //-------------------------------------------------------------------------------------------------------------

        public static string RegisteredVersionString
        {
            get
            {
                //-----------------------------
                // Note: Usually we should have
                // a registered application
                // with the appropriate version
                // string

                try
                {
                    if (RegisteredAppInfo != null)
                    {
                        string versionString = RegisteredAppInfo.VersionString;
                        if (!string.IsNullOrEmpty(versionString))
                            return versionString;
                    }

                    Process currentProcess = Process.GetCurrentProcess();
                    ProcessModule mainModule = (currentProcess != null) ? currentProcess.MainModule : null;
                    if (mainModule != null)
                    {
                        string versionString = string.Format("{0}.{1}",
                            mainModule.FileVersionInfo.FileMajorPart,
                            mainModule.FileVersionInfo.FileMinorPart);

                        if (!string.IsNullOrEmpty(versionString))
                            return versionString;
                    }
                }
                catch { }

                return string.Empty;
            }
        }

        //-------------------------------------------------------------------------------------------------------------

        public string FullName
        {
            get
            {
                try
                {
                    System.Text.StringBuilder fullName = new System.Text.StringBuilder(RegisteredAppName);
                    if (fullName.Length > 0)
                    {
                        foreach (string strPart in new string[] { RegisteredVersionString, SpecialVersionLabel, BetaLabel })
                        {
                            if (!string.IsNullOrEmpty(strPart))
                            {
                                fullName.Append(' ');
                                fullName.Append(strPart);
                            }
                        }
                    }

                    return fullName.ToString();

                }
                catch { }

                return string.Empty;
            }
        }

        public static bool DebugBuild
        {
            get
            {
#if DEBUG
                return true;
#else
                return false;
#endif
            }
        }

        public static bool ReleaseBuild
        {
            get { return !DebugBuild; }
        }

        public static bool IsPreRelease
        {
            get
            {
                bool preRelease = false;
                if (RegisteredAppInfo != null)
                    preRelease = !string.IsNullOrEmpty(RegisteredAppInfo.BetaLabel);

                return preRelease;
            }
        }

        public static DateTime BuildDate
        {
            get
            {
                PEDetails peDetails = new PEDetails((Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).Location);
                return peDetails.BuildDate.Value;
            }
        }

        public static DateTime ExpiryDate
        {
            get
            {
                if (IsPreRelease)
                    return BuildDate.AddMonths(4);

                return DateTime.MaxValue;
            }
        }

        public static bool IsExpired(out string message, out int? daysUntilExpiry)
        {
            message = string.Empty;
            daysUntilExpiry = null;

            try
            {
                string prereleaseKey = RegisteredAppInfo?.BetaLabel;
                prereleaseKey = string.IsNullOrEmpty(prereleaseKey) ? "technical preview" : prereleaseKey.ToLower();

                DateTime expiryDate = ExpiryDate;
                DateTime now = DateTime.Now;

                if (now >= expiryDate)
                {
                    message = $"This {prereleaseKey} has expired. Please install the latest version.";
                    return true;
                }

                DateTime expiryNotice = (expiryDate < DateTime.MaxValue) ? expiryDate.AddDays(-14) : DateTime.MaxValue;
                if (expiryNotice <= now)
                    daysUntilExpiry = (int)Math.Ceiling((expiryDate - now).TotalDays);

                if (daysUntilExpiry != null)
                    message = $"This {prereleaseKey} expires in less than {daysUntilExpiry.Value} day{(daysUntilExpiry.Value == 1 ? string.Empty : "s")}. Please install the latest version.";
            }
            catch (Exception) { }

            return false;
        }

        public static string GetExpiryNotice()
        {
            DateTime expiryDate = ExpiryDate;
            if (expiryDate < DateTime.MaxValue)
            {
                string prereleaseKey = RegisteredAppInfo?.BetaLabel;
                prereleaseKey = string.IsNullOrEmpty(prereleaseKey) ? "technical preview" : prereleaseKey.ToLower();

                return $"This {prereleaseKey} expires on {expiryDate.ToLongDateString()} {expiryDate.ToShortTimeString()}.";
            }

            return string.Empty;
        }

        //-------------------------------------------------------------------------------------------------------------

        private static bool? _isIsolated;

        public static bool IsIsolated
        {
            get { return _isIsolated.GetValueOrDefault(SystemInfo.IsRemoteApp); }
            set { _isIsolated = value; }
        }

        //-------------------------------------------------------------------------------------------------------------

        public virtual string SpecialVersionLabel
        {
            get { return string.Empty; }
        }

        public virtual string BetaLabel
        {
            get { return string.Empty; }
        }

        protected virtual string RegistrySubKeyName
        {
            get { return string.Empty; }
        }

        public static string RegistryKeyName
        {
            get
            {
                string subKeyName = RegisteredAppInfo?.RegistrySubKeyName;
                if (string.IsNullOrEmpty(subKeyName))
                    subKeyName = RegisteredAppName;

                return $@"Software\NORVOTOR\{subKeyName}";
            }
        }

        public static bool HasAppSetting<T>(string settingName)
        {
            string keyName;
            string valueName;
            GetKeyAndValueName(settingName, out keyName, out valueName);

            Microsoft.Win32.RegistryValueKind kind = Microsoft.Win32.RegistryValueKind.Unknown;
            if (typeof(T) == typeof(int) || typeof(T) == typeof(bool) || typeof(T).IsEnum)
                kind = Microsoft.Win32.RegistryValueKind.DWord;
            else if (typeof(T) == typeof(string))
                kind = Microsoft.Win32.RegistryValueKind.String;

            if (kind == Microsoft.Win32.RegistryValueKind.Unknown)
                throw new InvalidOperationException("Unable to get values of type " + typeof(T).Name + "  for setting named " + settingName);

            object retVal = RegistryFunctions.GetValue<object>(keyName, valueName, kind);
            return (retVal != null);
        }

        public static T GetAppSetting<T>(string settingName)
        {
            return GetAppSetting<T>(settingName, default(T));
        }

        public static T GetAppSetting<T>(string settingName, T defaultValue)
        {
            string keyName;
            string valueName;
            GetKeyAndValueName(settingName, out keyName, out valueName);

            if (typeof(T) == typeof(int))
            {
                return RegistryFunctions.GetValue<T>(keyName, valueName, Microsoft.Win32.RegistryValueKind.DWord, defaultValue);
            }
            else if (typeof(T).IsEnum)
            {
                int value = Convert.ToInt32(defaultValue);
                return (T)(object)RegistryFunctions.GetValue<int>(keyName, valueName, Microsoft.Win32.RegistryValueKind.DWord, value);
            }
            else if (typeof(T) == typeof(string))
            {
                return RegistryFunctions.GetValue<T>(keyName, valueName, Microsoft.Win32.RegistryValueKind.String, defaultValue);
            }
            else if (typeof(T) == typeof(bool))
            {
                int value = Convert.ToBoolean(defaultValue) ? 1 : 0;
                int setting = RegistryFunctions.GetValue<int>(keyName, valueName, Microsoft.Win32.RegistryValueKind.DWord, value);
                return (T)(object)((setting == 0) ? false : true);
            }
            else if (typeof(T) == typeof(DateTime))
            {
                DateTime? dtSetting = DateFunctions.TryGetDate(RegistryFunctions.GetValue<string>(keyName, valueName, Microsoft.Win32.RegistryValueKind.String, string.Empty), DateTimeStyles.AssumeUniversal);
                return (T)((dtSetting.HasValue) ? (object)dtSetting.Value : (object)defaultValue);
            }
            else if (typeof(T) == typeof(byte[]))
            {
                return (T)(RegistryFunctions.GetValue<byte[]>(keyName, valueName, Microsoft.Win32.RegistryValueKind.Binary, (byte[])null) ?? (object)defaultValue);
            }
            else
            {
                return (T)Convert.ChangeType(RegistryFunctions.GetValue<string>(keyName, valueName, Microsoft.Win32.RegistryValueKind.String, defaultValue.ToString()), typeof(T), CultureInfo.InvariantCulture);
            }
        }

        //-------------------------------------------------------------------------------------------------------------

        public static void SetAppSetting<T>(string settingName, T setting)
        {
            string keyName;
            string valueName;
            GetKeyAndValueName(settingName, out keyName, out valueName);

            T oldValue = GetAppSetting<T>(settingName);
            bool isSet = false;

            if (typeof(T) == typeof(int))
            {
                RegistryFunctions.SetValue(keyName, valueName, setting, Microsoft.Win32.RegistryValueKind.DWord);
                isSet = true;
            }
            else if (typeof(T).IsEnum)
            {
                int value = Convert.ToInt32(setting);
                RegistryFunctions.SetValue(keyName, valueName, value, Microsoft.Win32.RegistryValueKind.DWord);
                isSet = true;
            }
            else if (typeof(T) == typeof(string))
            {
                RegistryFunctions.SetValue(keyName, valueName, setting, Microsoft.Win32.RegistryValueKind.String);
                isSet = true;
            }
            else if (typeof(T) == typeof(bool))
            {
                int value = Convert.ToBoolean(setting) ? 1 : 0;
                RegistryFunctions.SetValue(keyName, valueName, value, Microsoft.Win32.RegistryValueKind.DWord);
                isSet = true;
            }
            else if (typeof(T) == typeof(DateTime))
            {
                DateTime dtSetting = (DateTime)(object)setting;
                RegistryFunctions.SetValue(keyName, valueName, DateFunctions.GetODBCCanonical(dtSetting.ToUniversalTime()), Microsoft.Win32.RegistryValueKind.String);
                isSet = true;
            }
            else if (typeof(T) == typeof(byte[]))
            {
                RegistryFunctions.SetValue(keyName, valueName, setting, Microsoft.Win32.RegistryValueKind.Binary);
                isSet = true;
            }
            else
            {
                RegistryFunctions.SetValue(keyName, valueName, Convert.ToString(setting, CultureInfo.InvariantCulture), Microsoft.Win32.RegistryValueKind.String);
                isSet = true;
            }

            if (isSet)
            {
                if (SettingChanged != null)
                    SettingChanged(null, new SettingChangedEventArgs(settingName, setting, oldValue));
            }
            else
            {
                throw new InvalidOperationException("Unable to set values of type " + typeof(T).Name + "  for setting named " + settingName);
            }
        }

        //-------------------------------------------------------------------------------------------------------------

        public static void DeleteAppSetting<T>(string settingName)
        {
            string keyName;
            string valueName;
            GetKeyAndValueName(settingName, out keyName, out valueName);

            T oldValue = GetAppSetting<T>(settingName);
            if (RegistryFunctions.DeleteValue(keyName, valueName))
            {
                if (SettingChanged != null)
                    SettingChanged(null, new SettingChangedEventArgs(settingName, null, oldValue));
            }
        }

        //-------------------------------------------------------------------------------------------------------------

        private static void GetKeyAndValueName(string settingName, out string keyName, out string valueName)
        {
            keyName = RegistryKeyName;
            int pos = settingName.LastIndexOf('\\');
            if (pos < 0)
                valueName = settingName;
            else
            {
                keyName += '\\' + settingName.Substring(0, pos);
                valueName = settingName.Substring(pos + 1);
            }
        }
        //-------------------------------------------------------------------------------------------------------------

        #endregion

        #region Diagnostics ...

        //----------------------------
        // Helper class for common
        // case of temporarily
        // changing diagnostic
        // settings during execution

        public class TemporaryDiagnosticSettings : IDisposable
        {
            private bool _hadLevel;
            private DiagnosticLevel? _oldLevel;

            private bool _hadWriteToFile;
            private bool? _oldWriteToFile;

            private bool _hadLogFilePath;
            private string _oldLogFilePath;

            public TemporaryDiagnosticSettings(DiagnosticLevel level, string logFilePath)
            {
                _hadLevel = HasAppSetting<DiagnosticLevel>(DiagnosticLevelSettingName);
                if (_hadLevel)
                    _oldLevel = GetAppSetting<DiagnosticLevel>(DiagnosticLevelSettingName);

                _hadWriteToFile = HasAppSetting<bool>(WriteToFileSettingName);
                if (_hadWriteToFile)
                    _oldWriteToFile = GetAppSetting<bool>(WriteToFileSettingName);

                _hadLogFilePath = HasAppSetting<string>(LogFilePathSettingName);
                if (_hadLogFilePath)
                    _oldLogFilePath = GetAppSetting<string>(LogFilePathSettingName);

                SetAppSetting(DiagnosticLevelSettingName, level);

                if (string.IsNullOrEmpty(logFilePath))
                {
                    SetAppSetting(WriteToFileSettingName, false);
                }
                else
                {
                    SetAppSetting(WriteToFileSettingName, true);
                    SetAppSetting(LogFilePathSettingName, logFilePath);
                }
            }

            #region IDisposable Members ...

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            protected virtual void Dispose(bool disposing)
            {
                if (disposing)
                {
                    if (_hadLevel)
                        SetAppSetting(DiagnosticLevelSettingName, _oldLevel.Value);
                    else
                        DeleteAppSetting<DiagnosticLevel>(DiagnosticLevelSettingName);

                    if (_hadWriteToFile)
                        SetAppSetting(WriteToFileSettingName, _oldWriteToFile.Value);
                    else
                        DeleteAppSetting<bool>(WriteToFileSettingName);

                    if (_hadLogFilePath)
                        SetAppSetting(LogFilePathSettingName, _oldLogFilePath);
                    else
                        DeleteAppSetting<string>(LogFilePathSettingName);
                }
            }

            #endregion
        }

        //-------------------------------------------------------------------------------------------------------------

        private const string DiagnosticLevelSettingName = "DiagnosticLevel";
        private const string WriteToFileSettingName = "WriteToFile";
        private const string LogFilePathSettingName = "LogFilePath";

        private static bool WriteFailed { get; set; }

        //-------------------------------------------------------------------------------------------------------------

        public event DiagnosticsEventHandler DiagnosticsEmitted;

        //-------------------------------------------------------------------------------------------------------------

        public static void EmitDiagnostics(string diagnostics, DiagnosticLevel level)
        {
            if (!string.IsNullOrEmpty(diagnostics))
            {
                if (RegisteredAppInfo != null)
                {
                    DiagnosticsEventArgs eventArgs = new DiagnosticsEventArgs(diagnostics, level);

                    Exception writeEx = null;
                    if (!WriteFailed)
                    {
                        try
                        {
                            WriteToLogFile(eventArgs);
                        }
                        catch (Exception ex)
                        {
                            WriteFailed = true;
                            writeEx = ex;
                        }
                    }

                    if (RegisteredAppInfo.DiagnosticsEmitted != null)
                    {
                        RegisteredAppInfo.DiagnosticsEmitted(RegisteredAppInfo, eventArgs);
                        if (writeEx != null)
                        {
                            string logPath;
                            try
                            {
                                logPath = GetLogFilePath();
                            }
                            catch (Exception)
                            {
                                logPath = LogFileName;
                            }

                            eventArgs = new DiagnosticsEventArgs("Handled exception when trying to write to '" + logPath + "', will no longer attempt to write to file." + Environment.NewLine + writeEx.ToString(), DiagnosticLevel.Error);
                            RegisteredAppInfo.DiagnosticsEmitted(RegisteredAppInfo, eventArgs);
                        }
                    }
                }
            }
        }

        public static void EmitDiagnostics(string diagnostics, System.Diagnostics.Tracing.EventLevel level)
        {
            DiagnosticLevel convertedLevel = DiagnosticLevel.Info;
            switch (level)
            {
                case System.Diagnostics.Tracing.EventLevel.Critical:
                    convertedLevel = DiagnosticLevel.Error;
                    break;

                case System.Diagnostics.Tracing.EventLevel.Error:
                    convertedLevel = DiagnosticLevel.Error;
                    break;

                case System.Diagnostics.Tracing.EventLevel.Warning:
                    convertedLevel = DiagnosticLevel.Warning;
                    break;

                case System.Diagnostics.Tracing.EventLevel.LogAlways:
                    convertedLevel = DiagnosticLevel.Info;
                    break;

                case System.Diagnostics.Tracing.EventLevel.Informational:
                    convertedLevel = DiagnosticLevel.Info;
                    break;

                case System.Diagnostics.Tracing.EventLevel.Verbose:
                    convertedLevel = DiagnosticLevel.Verbose;
                    break;
            }

            EmitDiagnostics(diagnostics, convertedLevel);
        }

        public static void EmitError(string diagnostics)
            { EmitDiagnostics(diagnostics, DiagnosticLevel.Error); }

        public static void EmitWarning(string diagnostics)
            { EmitDiagnostics(diagnostics, DiagnosticLevel.Warning); }

        public static void EmitInfo(string diagnostics)
            { EmitDiagnostics(diagnostics, DiagnosticLevel.Info); }

        public static void EmitVerbose(string diagnostics)
            { EmitDiagnostics(diagnostics, DiagnosticLevel.Verbose); }

        public static void EmitQuery(string query)
            { EmitDiagnostics(query, DiagnosticLevel.Query); }

        public static void EmitDebug(string diagnostics)
            { EmitDiagnostics(diagnostics, DiagnosticLevel.Debug); }

        //-------------------------------------------------------------------------------------------------------------

        public static void EmitException(Exception ex, DiagnosticLevel minLevel, string header = null)
        {
            if (DiagnosticLevel >= minLevel)
                EmitException(ex, header);
        }

        public static void EmitException(Exception ex, string header = null)
        {
            if (ex != null)
            {
                if (ex.InnerException != null)
                {
                    EmitError((string.IsNullOrEmpty(header) ? "Outer exception:" + Environment.NewLine + ex.ToString() : header + Environment.NewLine + "Outer exception:" + Environment.NewLine + ex.ToString()));
                    ex = ex.InnerException;
                    EmitError("Inner exception:" + Environment.NewLine + ex.ToString());
                }
                else
                    EmitError((string.IsNullOrEmpty(header) ? ex.ToString() : header + Environment.NewLine + ex.ToString()));
            }
        }

        //-------------------------------------------------------------------------------------------------------------

        public static DiagnosticLevel DiagnosticLevel
        {
            get
            {
                const DiagnosticLevel defaultLevel =
#if DEBUG
                        DiagnosticLevel.Debug;
#else
                        DiagnosticLevel.Info;
#endif

                return GetAppSetting<DiagnosticLevel>(DiagnosticLevelSettingName, defaultLevel);
            }

            set
            {
                if (value != DiagnosticLevel)
                    SetAppSetting<DiagnosticLevel>(DiagnosticLevelSettingName, value);
            }
        }

        //-------------------------------------------------------------------------------------------------------------

        public static bool WriteToFile
        {
            get { return GetAppSetting<bool>(WriteToFileSettingName); }

            set
            {
                if (value != WriteToFile)
                    SetAppSetting<bool>(WriteToFileSettingName, value);
            }
        }

        //-------------------------------------------------------------------------------------------------------------

        // Note: Based off:  https://msdn.microsoft.com/en-us/library/yx94s2h9(v=vs.110).aspx

        private static void WriteToLogFile(DiagnosticsEventArgs eventArgs)
        {
            if (!WriteToFile)
                return;

            if (DiagnosticLevel < eventArgs.Level)
                return;

            string logFilePath = GetLogFilePath();

            StreamWriter writer = null;
            try
            {
                string timestamp = String.Format("[{0}] ", DateFunctions.GetODBCCanonical(eventArgs.TimeStamp));
                foreach (string part in eventArgs.Diagnostics.Split(new string[] { Environment.NewLine }, StringSplitOptions.None))
                {
                    if (writer == null)
                        writer = File.AppendText(logFilePath);

                    writer.WriteLine(timestamp + part);
                }
            }
            finally
            {
                if (writer != null)
                    writer.Dispose();
            }
        }

        //-------------------------------------------------------------------------------------------------------------

        public static string LogFilePath
        {
            get { return GetAppSetting<string>(LogFilePathSettingName); }

            set
            {
                if (value != LogFilePath)
                    SetAppSetting<string>(LogFilePathSettingName, value);
            }
        }

        //-------------------------------------------------------------------------------------------------------------

        public static string LogFileName
        {
            get
            {
                string logFileName = RegisteredAppName;
                if (!string.IsNullOrEmpty(logFileName))
                    logFileName += ".log";

                return logFileName;
            }
        }

        private static string GetLogFilePath()
        {
            string logFilePath = LogFilePath;
            if (string.IsNullOrEmpty(logFilePath))
            {
                string logDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"NORVOTOR\Logs");
                if (!Directory.Exists(logDir))
                    Directory.CreateDirectory(logDir);

                logFilePath = Path.Combine(logDir, LogFileName);
            }

            return logFilePath;
        }

        #endregion Diagnostics

        //-------------------------------------------------------------------------------------------------------------

        #region DocView ...

        public static bool UseWebHelp
        {
            get { return false; }
            set { }
        }

        #endregion DocView

        //-------------------------------------------------------------------------------------------------------------

        #region SetStatusText ...

        public static void SetStatusText(string statusText, int itemNum = 0)
        {
            if (RegisteredAppInfo != null)
                RegisteredAppInfo.SetStatusItem(statusText, itemNum);
        }

        protected virtual void SetStatusItem(string statusText, int itemNum = 0)
        {
        }

        #endregion SetStatusText

        //-------------------------------------------------------------------------------------------------------------
        #region Static instance and helpers

        public static IAppInfo RegisteredAppInfo { get; set; }

        #endregion
        //-------------------------------------------------------------------------------------------------------------
    }

    //---------------------------------------------------------------------------------------------------------------------
}
