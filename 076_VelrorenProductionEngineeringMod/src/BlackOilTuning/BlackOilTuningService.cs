/*
 * Tunes a black oil fluid against its calibration data through the PVT engine, and either exports
 * the tuned fluid as a GFA string or stores eight tuning factors on the fluid's single point
 * calibration. Each tuning run happens inside the constructor of a private TuningDataProvider,
 * which listens for engine error messages while it tunes and stops listening when it is disposed.
 * GetTunedGfa and UpdateTunedFactorData each create and dispose one provider and copy its
 * validity, so IsValid reflects the most recent call.
 */
using System;
using System.Reactive.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain.PublicInterfaces.CalibrationPlot;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.PVTToolboxWrapper;
using PipesimCSLink;
using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.StandardDomain.BlackOilTuning
{
	public class BlackOilTuningService : IBlackOilTuningService
	{
		/// <summary>
		/// Returns the exported GFA only when every tuning step succeeded; on any failure it
		/// returns an empty string and IsValid is false.
		/// </summary>
		public string GetTunedGfa(IBlackOilFluid fluid)
		{
			using (var tuningProvider = new TuningDataProvider((IBlackOilFluid)fluid))
			{
				IsValid = tuningProvider.IsValid;
				return IsValid ? tuningProvider.Gfa : string.Empty;
			}
		}

		public void UpdateTunedFactorData (IBlackOilFluid fluid)
		{
			// Both type checks run before tuning, so an unsuitable fluid throws without touching
			// the engine or IsValid.
			var singlePointData = fluid.CalibrationData as SinglePointCalibration;
			if (singlePointData == null)
			{
				throw new ArgumentException("Calibration data in the Black Oil fluid is not from a Multipoint plot and cannot be updated.");
			}
			
			var bsFluid = fluid as BlackOilFluid;

			if (bsFluid == null)
				throw new ArgumentNullException("Only BlackOilFluid data is usable in this function");

			IsValid = false;

			using (var tuningProvider = new TuningDataProvider((IBlackOilFluid)fluid))
			{
				IsValid = tuningProvider.IsValid;

				if(!IsValid)
				{
					ResetTunedFactorData(fluid);
					// ResetTunedFactorData sets IsValid to true, so it is set back to false here
					// so that callers see the failed tuning.
					IsValid = false;
					return;
				}

				// The provider itself is passed as the data source, so its eight factor
				// properties, which are filled only on success, supply the values.
				singlePointData.SetFactorData(tuningProvider);
				IsValid = true;
			}
		}

		public void ResetTunedFactorData (IBlackOilFluid fluid)
		{
			var singlePointData = fluid.CalibrationData as SinglePointCalibration;
			if (singlePointData == null)
			{
				throw new ArgumentException("Calibration data in the Black Oil fluid is not from a Multipoint plot and cannot be reset.");
			}
			
			var bsFluid = fluid as BlackOilFluid;

			if (bsFluid == null)
				throw new ArgumentNullException("Only BlackOilFluid data is usable in this function");

			// A reset counts as a valid state, so IsValid is true afterwards even if an earlier
			// tuning failed.
			IsValid = true;

			singlePointData.ResetFactorData();
		}

		/// <summary>
		/// Holds the outcome of the latest GetTunedGfa, UpdateTunedFactorData or
		/// ResetTunedFactorData call on this instance, and starts as false.
		/// </summary>
		public bool IsValid { get; private set; }
		
		#region TuningDataProvider
		//Unable to change this to out class.  (We can create another instace in the same way that library does it, but previous class will not be deleted if we still reference it, since the olf class will still use it!
		private class TuningDataProvider : IBlackOilTuningDataProvider, IDisposable
		{	
			#region Constructors
			/// <summary>
			/// Tuning runs in the constructor after the error subscription, so engine messages
			/// raised during tuning reach OnEngineErrorOccured. A fluid that is not a BlackOilFluid
			/// throws here, while tuning failures only leave IsValid false.
			/// </summary>
			public TuningDataProvider(IBlackOilFluid fluid)
			{
				var bsFluid = fluid as BlackOilFluid;

				if (bsFluid == null)
					throw new ArgumentNullException("Only BlackOilFluid data is usable in this function");

				ContextName = bsFluid.MultiPointContextName;
				EngineErrorSubscription = PsLink.OnNoteOfErrorMessage.Subscribe(OnEngineErrorOccured);

				PerformTuning(bsFluid);
			}
			#endregion Constructors

			#region Error Response
			/// <summary>
			/// Maps severity to a log level: below 3 is info, 3 and 4 are warnings, and 5 and above
			/// are errors. Error-level messages also clear IsValid, so a severity 5 message during
			/// GFA export makes CanPopulateFactors return false.
			/// </summary>
			private void OnEngineErrorOccured (ErrorCallbackEventArgs args)
			{
				if (args.Severity < 3)
				{
					LogInfo(args.ErrorMessage);
				}
				else if (args.Severity < 5)
				{
					LogWarning(args.ErrorMessage);
				}
				else
				{
					LogError(args.ErrorMessage);
				}

				if (args.Severity >= 5)
				{
					IsValid = false;
				}
			}

			/// <summary>
			/// Each log call is tagged with the fluid's multipoint context name captured in the
			/// constructor.
			/// </summary>
			void LogError(string message)
			{
				ContextCoreLogger.Error(message, ContextName);
			}

			void LogInfo(string message)
			{
				ContextCoreLogger.Info(message, ContextName);
			}

			void LogWarning(string message)
			{
				ContextCoreLogger.Warn(message, ContextName);
			}

			#endregion Error Response

			#region Data and Property Setters
			/// <summary>
			/// All eight factors stay at 0 unless PerformTuning reaches its final step.
			/// </summary>
			public double GorCalibrationFactorData { get; private set; }
			public double OilFvfAboveBpCalibrationFactorData { get; private set; }
			public double OilFvfAtOrBelowBpCalibrationFactorData { get; private set; }
			public double DeadOilViscosityCalibrationFactorData { get; private set; }
			public double OilViscosityAboveBpCalibrationFactorData { get; private set; }
			public double OilViscosityAtOrBelowBpCalibrationFactorData { get; private set; }
			public double GasViscosityCalibrationFactorData { get; private set; }
			public double GasZCalibrationFactorData { get; private set; }

			public bool IsValid { get; private set; }

			/// <summary>
			/// Stays empty until export, and can still hold an exported value after IsValid is
			/// cleared.
			/// </summary>
			public string Gfa { get; private set; } = string.Empty;

			private IPsBlackOilFluidService _psBlackOilFluidService;
			private IPsBlackOilFluidService PsBlackOilFluidService
			{
				get
				{
					// Resolved from the service directory on first use, then cached for later
					// calls.
					return _psBlackOilFluidService ?? (_psBlackOilFluidService = ServiceDirectory.GetService<IPsBlackOilFluidService>());
				}
			}

			private IDisposable EngineErrorSubscription { get; set; }
			private string ContextName { get; }
			#endregion

			#region Actions
			/// <summary>
			/// The steps run in order: tune, export to GFA, check that the GFA builds an engine
			/// fluid, then read the factors. Each failure stops the run with IsValid false, and any
			/// exception is logged and also leaves IsValid false.
			/// </summary>
			private void PerformTuning(BlackOilFluid blFluid)
			{
				try
				{
					using (var blackOilMultiPointPvtFluidGenerator = new Simulation.Operation.BlackOilMultiPointPvtFluidGenerator((BlackOilFluid)blFluid))
					{
						LogInfo(ContextCoreLogger.HeaderLine);
						LogInfo("Tuning Black Oil Fluids.");
						LogInfo(ContextCoreLogger.HeaderLine);
						PsLink.eman_reset_tally_c();
						IsValid = blackOilMultiPointPvtFluidGenerator.Tune();
						// The generator's error report is logged whether tuning succeeded or not.
						blFluid.LogErrorReport(blackOilMultiPointPvtFluidGenerator.ErrorReport, "Black Oil Fluids Tuning information is:", blFluid.MultiPointContextName);

						LogInfo("Tuning Complete");

						if (!IsValid)
							return;

						ErrorReport errorReport;
						Gfa = blackOilMultiPointPvtFluidGenerator.ExportToGfa(out errorReport);

						// A null report counts as no error.
						if (errorReport != null && errorReport.ErrorOccurred())
						{
							blFluid.LogErrorReport(errorReport, "Tuned Black Oil Fluids Massage", blFluid.MultiPointContextName);
							IsValid = false;
							return;
						}

						if (!CanPopulateFactors(blFluid))
						{
							IsValid = false;
							return;
						}

						//Sets factors only if Tuning was completed.
						GorCalibrationFactorData = blackOilMultiPointPvtFluidGenerator.GetSolutionGasOilRatioTuningFactor();
						OilFvfAboveBpCalibrationFactorData = blackOilMultiPointPvtFluidGenerator.GetOilFVFUnsaturatedTuningFactor();
						OilFvfAtOrBelowBpCalibrationFactorData = blackOilMultiPointPvtFluidGenerator.GetOilFVFSaturatedTuningFactor();
						DeadOilViscosityCalibrationFactorData = blackOilMultiPointPvtFluidGenerator.GetOilViscosityDeadTuningFactor();
						OilViscosityAboveBpCalibrationFactorData = blackOilMultiPointPvtFluidGenerator.GetOilViscosityUnsaturatedTuningFactor();
						OilViscosityAtOrBelowBpCalibrationFactorData = blackOilMultiPointPvtFluidGenerator.GetOilViscositySaturatedTuningFactor();
						GasViscosityCalibrationFactorData = blackOilMultiPointPvtFluidGenerator.GetGasViscosityTuningFactor();
						GasZCalibrationFactorData = blackOilMultiPointPvtFluidGenerator.GetGasZFactorTuningFactor();
					}

				}
				catch(Exception ex)
				{
					NuLogger.Error("Error was found in the Black Oil Tuning Algorythm", ex);
					IsValid = false;
				}
			}

			private bool CanPopulateFactors( BlackOilFluid blFluid)
			{
				if (!IsValid)
					return false;
				
				try
				{
					// Builds an engine fluid from the GFA, then loads its blob into a second
					// instance that is disposed at once. Only a non-empty blob counts as success,
					// and any exception returns false after logging.
					using (var psBod = PsBlackOilFluidService.GetNewInstanceWithGfaAndDeadOilViscosityData(Gfa, blFluid))
					{
						var blob = psBod.Blob;
						using (PsBlackOilFluidService.GetNewInstanceWithAction(p => { p.Blob = blob; })) { }

						return !string.IsNullOrEmpty(blob);
					}					
				}
				catch (Exception ex)
				{
					NuLogger.Error("Was not able to create Well Engine Fluid", ex);
					LogError("Not able to create Well Engine Fluid");
				}
				return false;
			}

			
			/// <summary>
			/// Ends the engine error subscription, so later messages no longer change this
			/// provider's state.
			/// </summary>
			public void Dispose()
			{
				EngineErrorSubscription?.Dispose();
			}
			#endregion
		}
		#endregion
	}
}
