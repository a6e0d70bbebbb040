/*
 * Captures the thread's UI and formatting cultures once, when the type is first used, and exposes
 * their English names alongside the installed UI culture, the OS version name and two
 * remote-session checks. Init only fills fields that are still null, so cached values are never
 * replaced.
 */
using System;
using System.Globalization;
using System.Threading;

using System.Diagnostics;
using System.Management;


namespace NORVOTOR.Utilities
{
	public static class SystemInfo
	{
		private static CultureInfo _displayLanguage;

		private static CultureInfo _displayFormat;

		/// <summary>
		/// The static constructor runs before any member is used, so the cultures come from
		/// whichever thread touches the type first.
		/// </summary>
		static SystemInfo()
		{
			Init();
		}

		public static void Init()
		{
			try
			{
				if (_displayLanguage == null)
				{
					_displayLanguage = Thread.CurrentThread.CurrentUICulture;
				}

				if (_displayFormat == null)
				{
					_displayFormat = Thread.CurrentThread.CurrentCulture;
				}
			}
			catch (Exception ex)
			{
				ExceptionHandler.HandleVeryQuietly(ex);
			}
		}

		public static string OSVersion { get { return OSVersionInfoEx.FullName; } }
		public static string OSLanguage { get { return CultureInfo.InstalledUICulture.EnglishName; } }
		public static string DisplayLanguage { get { return _displayLanguage.EnglishName; } }
		public static string DisplayFormat { get { return _displayFormat.EnglishName; } }

		public static bool IsRemoteSession { get { return SystemMetrics.GetMetric(SystemMetrics.Metric.SM_REMOTESESSION) != 0; } }

		private static bool? _isRemoteApp = null;
		public static bool IsRemoteApp 
		{ 
			get
			{
				if (!_isRemoteApp.HasValue)
				{
					Process parentProcess = Toolhelp32.GetParentProcess(Process.GetCurrentProcess());
					string parentProcessName = (parentProcess != null) ? parentProcess.ProcessName : string.Empty;

					// The name is compared case-insensitively, with and without ".exe". With no
					// parent process it is empty and gives false. The result is cached after the
					// first read.
					_isRemoteApp = (string.Compare(parentProcessName, "rdpinit.exe", true) == 0 || string.Compare(parentProcessName, "rdpinit", true) == 0);
				}

				return _isRemoteApp.Value; 
			} 
		}
		private static string UnknownText { get { return "<unknown>"; } }
	}
}
