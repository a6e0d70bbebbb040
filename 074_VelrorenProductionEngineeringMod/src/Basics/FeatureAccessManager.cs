/*
 * Decides whether a named diagnostic or experimental feature is switched on. A key must first be
 * in a fixed allow-set. It is then on if an environment variable with that name reads "true", or
 * if a FeatureAccess.json in the application's base directory maps it to a number above zero. The
 * file's existence is checked once, but its contents are re-read on every lookup, so edits to an
 * existing file take effect without a restart.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Velroren.Production.Engineering.Model.Infrastructure.Basics
{
	public class FeatureAccessManager
	{
		/// <summary>
		/// Allow-set of keys that FeatureAvailable will honour. A constant left out of it, such as
		/// the Cirrus token file key, is reported as unavailable however it is set.
		/// </summary>
		static readonly HashSet<string> FeaturesLockFileMap = new HashSet<string>
		{
			VersionHistoryFeature,
			JsonExportLogFeature,
			CopyPasteForAdvancedFeature,
			DatabaseConversionLogKey,
			DatabaseUpgradeLogKey,
			LogDebugKey,
			WellEditorLogKey,
			LogDelfiAuthorizer,
			ProcessResultsInSequenceKey,
			DisplayElapsedTimeForValidationKey,
			SchematicCanvasDiagnosticsFeatures,
			FullVersionHeader,
			PtsNoUnchangedWells,
			ModelManagementTokenExpirationInSeconds,
			BusyViewShowElapsedDiagnosticsFeatures,
			AutomationPeerForWellbore,
			MultiCompletionEnabledInWellCalibration,
			AdvancedWellSupportDisableBoundaryCondition,
			SupportPetrelApi,
		};

		public const string VersionHistoryFeature = "PIPESIM_FEAT_SHOW_VERSION_HISTORY";
		public const string CopyPasteForAdvancedFeature = "PIPESIM_FEAT_COPY_PASTER_FOR_ADVANCED_WELL";
		public const string FullVersionHeader = "PIPESIM_FEAT_FULLVERSION_HEADER";
		public const string PtsNoUnchangedWells = "PIPESIM_FEAT_PTS_DONOTINCLUDEUNCHANGEDWELLS";
		public const string ModelManagementTokenExpirationInSeconds = "PIPESIM_DIAGNOSTICS_MODELMANAGEMENT_TOKEN_EXPIRATION_SECONDS";
		public const string ModelManagementDiagnosticsCirrusTokenFile = "PIPESIM_DIAGNOSTICS_CIRRUSTOKENFILE";
		public const string DatabaseConversionLogKey = "PIPESIM_LOG_DATABASE_CONVERSION";
		public const string DatabaseUpgradeLogKey = "PIPESIM_LOG_DATABASE_UPGRADE";
		public const string JsonExportLogFeature = "PIPESIM_LOG_JSON_EXPORT";
		public const string LogDebugKey = "PIPESIM_LOG_DEBUG";
		public const string WellEditorLogKey = "PIPESIM_LOG_WELL_EDITOR";
		public const string LogDelfiAuthorizer = "PIPESIM_LOG_DELFI_AUTHORIZER";
		public const string ProcessResultsInSequenceKey = "PIPESIM_PROCESS_RESULTS_IN_SEQUENCE";
		public const string DisplayElapsedTimeForValidationKey = "PIPESIM_DISPLAY_ELAPSED_VALIDATION_TIME";
		public const string SchematicCanvasDiagnosticsFeatures = "PIPESIM_FEAT_SCHEMATIC_DIAGNOSTICS";
		public const string BusyViewShowElapsedDiagnosticsFeatures = "PIPESIM_BUSY_VIEW_SHOW_ELAPSED_DIAGNOSTICS";
		public const string AutomationPeerForWellbore = "PIPESIM_FEAT_UIA_Wellbore";
		public const string MultiCompletionEnabledInWellCalibration = "PIPESIM_FEAT_WELL_CALIBRATION_ENABLE_MULTICOMPLETION";
		public const string AdvancedWellSupportDisableBoundaryCondition = "PIPESIM_FEAT_ADVANCED_WELL_SUPPORT_DISABLE_BOUNDARY_CONDITION";
		public const string SupportPetrelApi = "PIPESIM_FEAT_SUPPORT_PETREL_API";

		/// <summary>
		/// Evaluated once at type initialisation, so a file created after this class is first used
		/// is never read.
		/// </summary>
		private static readonly bool FeatureAccessFileExists = File.Exists(FeatureFilePath);
		public static bool FeatureAvailable(string featureKey)
		{
			// The allow-set check short-circuits first, so keys outside it never touch the
			// environment or the file.
			return FeaturesLockFileMap.Contains(featureKey) &&
			       (IsVariableTrue(featureKey) || FeatureIsInJsonFile(featureKey));
		}
		
		private static bool IsVariableTrue(string featureName)
		{
			// GetEnvironmentVariable returns an empty string rather than null when the variable is
			// unset. Any letter case of "true" enables the feature, while "1" or "yes" do not.
			string enabledToken = GetEnvironmentVariable(featureName)?.ToLower();
			bool isEnabled = "true" == enabledToken;
			return isEnabled;
		}

		private static bool FeatureIsInJsonFile(string featureName)
		{
			if (!FeatureAccessFileExists) return false;

			Dictionary<string, int> featureItems = ReadFeatureFile();
			return featureItems.ContainsKey(featureName) && featureItems[featureName] > 0;

		}

		private static Dictionary<string, int> ReadFeatureFile()
		{
			var featureItems = new Dictionary<string, int>();
			// Parsing is textual rather than real JSON: braces are removed and pairs are split on
			// commas, so nested objects and values containing commas are not understood. For
			// example, {"PIPESIM_LOG_DEBUG": 1} becomes the item "PIPESIM_LOG_DEBUG": 1.
			string manifest = File.ReadAllText(FeatureFilePath).Replace("{", "").Replace("}", "");
			string[] items = manifest.Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries);
			try
			{
				foreach (string item in items)
				{
					// That item splits into "PIPESIM_LOG_DEBUG" and " 1". The regex below strips
					// the quotes from the key, and int.TryParse accepts the leading space, giving
					// PIPESIM_LOG_DEBUG = 1. Items whose value isn't an integer are skipped.
					string[] feat = item.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);

					if (feat.Length >= 2)
					{
						string key_feat = feat[0];
						key_feat = SafeRegex.Replace(key_feat, @"[^\w_]", "");
						if (int.TryParse(feat[1], out int val_feat))
						{
							// A repeated key makes Add throw, and the catch below then returns
							// only the entries read before it.
							featureItems.Add(key_feat, val_feat);
						}
					}
				}
			}
			catch (Exception)
			{
				return featureItems;
			}

			return featureItems;
		}

		public static string FeatureFilePath
		{
			get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FeatureAccess.json"); }
		}

		public static string GetEnvironmentVariable(string featureKey)
		{
			// Order: process-level first, then user-level, then machine-level.
			// This allows test agents to override the feature flag values without changing the global/machine settings.
			var targets = new[] { EnvironmentVariableTarget.Process, EnvironmentVariableTarget.User, EnvironmentVariableTarget.Machine};
			foreach (var v in targets)
			{
				var value = Environment.GetEnvironmentVariable(featureKey, v);
				if (!string.IsNullOrWhiteSpace(value))
				{
					return value;
				}
			}
			return string.Empty;
		}
	}
}
