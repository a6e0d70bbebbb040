/*
 * Wraps a native completion engine for one perforation's inflow model and exposes two static entry
 * points: one generates an IPR curve and one derives a parameter (PI or AOFP) from test points.
 * Each entry point picks a concrete subclass from a map keyed on the completion model's runtime
 * type and builds it. Construction loads the engine library and allocates the native structures
 * and a FluidStream. It then copies the completion basis, reservoir pressure and temperature, the
 * fluid and the characterisation settings into those structures. Native calls run between an
 * engine lock and unlock. Black-oil fluids travel as a blob from OilWrapper, while flash fluids
 * are exported to a GFA string with a trailing null character and passed together with charac. The
 * static entry points log failures and report NaN or false instead of throwing.
 */
using PipesimCSLink;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.Model.StandardDomain.PublicInterfaces.CalibrationPlot;

namespace Velroren.Production.Simulation.Components
{
    /// <summary>
    /// Disposable because each instance may own an engine black-oil wrapper (OilWrapper); the
    /// static entry points create instances in using blocks so the wrapper is released after each
    /// calculation.
    /// </summary>
    internal abstract class Completion : PSSimulationComponent, IDisposable
    {
        #region COMPLETION CONSTANTS

        /// <summary>
        /// Backing field for CompletionBasis; the property setter also pushes the basis into the
        /// engine structures and the stream.
        /// </summary>
        private CompletionType _CompletionBasis;

        /// <summary>
        /// Numeric values are pinned explicitly to 0, 1 and 2.
        /// </summary>
        protected enum CalcType
        {
            CalcPwf = 0,
            CalcPws = 1,
            CalcQ = 2,
        }

        #endregion COMPLETION CONSTANTS

        #region DEBUG FLAG /LOGGING

        /// <summary>
        /// Pair of the active fluid and its override source (the completion's FluidLink), assigned
        /// through FluidInformation, whose setter builds the engine fluid.
        /// </summary>
        private Tuple<Fluid, IOverrideFluidSource> _fluidInformation;

        /// <summary>
        /// Static, so it is shared by every Completion; it lets Logging call the native setup only
        /// when the requested state differs from the current one.
        /// </summary>
        private static bool isLogging;

        /// <summary>
        /// Resolved lazily by the PsBlackOilFluidService property on first use.
        /// </summary>
        private IPsBlackOilFluidService _psBlackOilFluidService;

        #endregion DEBUG FLAG /LOGGING

        #region Private Fields for Public Properties with Custom Setters/Getters...

        /// <summary>
        /// NaN until assigned; the setter stores the value even when validation rejects it.
        /// </summary>
        private double _reservoirPressure = Double.NaN;

        private double _reservoirTemperature = Double.NaN;

        #endregion Private Fields for Public Properties with Custom Setters/Getters...

        #region PUBLIC PROPERTIES

        /// <summary>
        /// Created in the private constructor, which runs before any property setter, because the
        /// basis, pressure, temperature and fluid setters all write into this stream.
        /// </summary>
        public FluidStream FluidStream { get; private set; }

        /// <summary>
        /// Setting the basis rewrites three engine character fields and resets the stream rate, so
        /// it must happen after FluidStream exists, as the constructor chain guarantees.
        /// </summary>
        public CompletionType CompletionBasis
        {
            get { return _CompletionBasis; }
            private set
            {
                _CompletionBasis = value;
                if (value == CompletionType.Gas)
                {
                    // The same basis text goes to the IPR type, the pseudo-steady-state IPR basis
                    // and the rate type, so the engine sees one consistent basis.
                    PsUtilities.StringToCharArray("GAS", EngineData.IFP.pitype);
                    PsUtilities.StringToCharArray("GAS", EngineData.IFP.pss_ipr_basis);
                    PsUtilities.StringToCharArray("GAS", EngineData.rtype);
                    // Sets a nominal stream rate of one engine gas-rate unit, converted to SI,
                    // with the rate type matching the basis.
                    this.FluidStream.SetFlowrate(FluidStream.RateType.Gas, UnitConverterFactory.GetEngineToSI("Gas_Flowrate")(1));
                }
                else
                {
                    PsUtilities.StringToCharArray("LIQ", EngineData.IFP.pitype);
                    PsUtilities.StringToCharArray("LIQ", EngineData.IFP.pss_ipr_basis);
                    PsUtilities.StringToCharArray("LIQ", EngineData.rtype);
                    this.FluidStream.SetFlowrate(FluidStream.RateType.Liquid, UnitConverterFactory.GetEngineToSI("Liquid_Flowrate")(1));
                }
            }
        }

        /// <summary>
        /// Returns null when the value is acceptable, otherwise a message. NaN fails, and so does
        /// any SI value that converts to less than 0.01 in engine pressure units.
        /// </summary>
        public static String ValidateReservoirPressure(double value)
        {
            if ((Double.IsNaN(value)) || (UnitConverterFactory.GetSIToEngine("Pressure")(value) < 0.01))
            {
                return "Pressure below minimum";
            }

            return null;
        }

        public double ReservoirPressure
        {
            get { return _reservoirPressure; }
            set
            {
                // The raw value is kept even if invalid, so the getter can return a rejected value
                // while EngineData.Pws and the stream still hold the last accepted one.
                _reservoirPressure = value;

                if (ValidateReservoirPressure(value) == null)
                {
                    // The engine receives engine units, while the stream receives the SI value
                    // unchanged.
                    EngineData.Pws = UnitConverterFactory.GetSIToEngine("Pressure")(value);
                    //Set the pressure on the stream as well
                    this.FluidStream.SetPressure(value);
                }
            }
        }

        /// <summary>
        /// Same contract as ValidateReservoirPressure: NaN fails, and so does any value that
        /// converts to below -459.67 in engine temperature units.
        /// </summary>
        public static String ValidateReservoirTemperature(double value)
        {
            if ((Double.IsNaN(value)) || (UnitConverterFactory.GetSIToEngine("Temperature")(value) < -459.67))
            {
                return "Temperature below minimum";
            }

            return null;
        }

        public double ReservoirTemperature
        {
            get { return _reservoirTemperature; }
            set
            {
                // As with pressure, the field always takes the value, but the engine layer
                // temperature and the stream temperature change only when validation passes.
                _reservoirTemperature = value;

                if (ValidateReservoirTemperature(value) == null)
                {
                    EngineData.bdata.t_layer = UnitConverterFactory.GetSIToEngine("Temperature")(value);
                    //Set the temperature on the stream as well
                    this.FluidStream.SetTemperature(value);
                }
            }
        }

        /// <summary>
        /// The setter stores the pair first. For null or non-black-oil fluids it stops there,
        /// leaving OilWrapper, the layer handle and the stream fluid untouched; only black-oil
        /// fluids build an engine wrapper.
        /// </summary>
        internal Tuple<Fluid, IOverrideFluidSource> FluidInformation
        {
            get
            {
                return _fluidInformation;
            }
            set
            {
                _fluidInformation = value;
                if (value == null) return;
                if (_fluidInformation.Item1.FluidModelType != FluidMode.fluidBlackOil) return;

                // A black-oil fluid type that is not a BlackOilFluid yields null here.
                // HandleTunedBlackOil then returns false, and the null is passed on to
                // GenerateEngineBlackOil.
                var fluid = _fluidInformation.Item1 as BlackOilFluid;

                // Tuning is worked out before the wrapper is built, but the tuned blob only
                // replaces the wrapper's blob afterwards, and only when the first item is true.
                var blobTuple = HandleTunedBlackOil(fluid);

                OilWrapper = BlackOilPSFluid.GenerateEngineBlackOil(fluid, _fluidInformation.Item2);

                if (blobTuple.Item1)
                {
                    OilWrapper.Blob = blobTuple.Item2;
                }

                // Hands the wrapper's native handle to the engine's layer data so later native
                // calls use this fluid.
                EngineData.bdata.layer_handle = OilWrapper.Handle;

                FluidStream.SetFluid(OilWrapper);
            }
        }

        /// <summary>
        /// Returns (true, tuned blob) only when the fluid is non-null, a tuning service is
        /// registered, the calibration is a SinglePointCalibration flagged for retuning, and the
        /// tuning service reports a valid result. Every other path returns (false, empty string).
        /// </summary>
        private (bool, string) HandleTunedBlackOil(BlackOilFluid blFluid)
        {
            if (blFluid == null)
                return (false, string.Empty);

            var tuningService = ServiceDirectory.GetService<IBlackOilTuningService>();
            if (tuningService is null)
                return (false, string.Empty);

            if (!(blFluid.CalibrationData is SinglePointCalibration calibrationData))
                return (false, string.Empty);

            if (calibrationData.NeedToReTune is false)
                return (false, string.Empty);

            // Validity is read from the service after GetTunedGfa runs, so it reflects this tuning
            // call.
            var correctedBlob = tuningService.GetTunedGfa(blFluid);
            if (tuningService.IsValid is false)
            {
                return (false, string.Empty);
            }

            // The temporary engine fluid is disposed when the method returns; its blob string is
            // read before that, so only the string escapes.
            using var fluid = PsBlackOilFluidService.GetNewInstanceWithGfaAndDeadOilViscosityData(correctedBlob, blFluid);
            var retpsFluidBlob = fluid.Blob;
            return (true, retpsFluidBlob);

        }

        public BlackOilPSFluid OilWrapper { get; private set; }

        /// <summary>
        /// Native setup code 1 switches engine logging, with 1 for on and 0 for off; the static
        /// flag is updated only after the native call returns.
        /// </summary>
        public static bool Logging
        {
            get { return isLogging; }
            set
            {
                if (value != isLogging)
                {
                    CompletionNativeMethods.completion_setup_c(1, value ? 1 : 0);
                    isLogging = value;
                }
            }
        }

        /// <summary>
        /// Looked up on first access and cached; if the directory returns null, ??= leaves the
        /// field null and the lookup runs again on the next access.
        /// </summary>
        private IPsBlackOilFluidService PsBlackOilFluidService => _psBlackOilFluidService ??= ServiceDirectory.GetService<IPsBlackOilFluidService>();

        #endregion PUBLIC PROPERTIES

        /// <summary>
        /// Order matters here. this() runs first and creates the engine structures and FluidStream.
        /// The basis is then set, then pressure and temperature, and only after that the fluid. If
        /// the active fluid is missing or not good, construction stops early: FluidInformation
        /// stays null and charac keeps its defaults, so SkinCalc later does nothing.
        /// </summary>
        protected Completion(CompletionModel model, FluidMode fluidMode)
            : this()
        {
            CompletionBasis = model.IsGasCompletion ? CompletionType.Gas : CompletionType.Liquid;

            ReservoirPressure = model.FluidLink.Pressure;
            ReservoirTemperature = model.FluidLink.Temperature;

            if (!HasValidFluidModel(model, fluidMode))
            {
                return;
            }

            var fluid = GetFluidModel(model, fluidMode);

            // The FluidLink itself serves as the override source that GenerateEngineBlackOil
            // receives for black-oil fluids.
            FluidInformation = Tuple.Create(fluid, (IOverrideFluidSource)model.FluidLink);

            // Characterisation settings come from the owning network model, reached through the
            // link's well string, borehole and wellhead.
            var network = model.FluidLink.WellString.Borehole.WellHead.Network.Model;

            // These integer codes in charac are read only by the GFA native calls, that is, for
            // flash fluids.
            charac.iflashpackage = (int)network.FluidPackage.GetPVTEquivalentFlashEnumValue();

            charac.system = (int)network.CharacterizationSystem;

            charac.acf_corr = (int)network.AcfCorrelation;

            charac.crit_corr = (int)network.CriticalPropCorrelation;

            charac.vshift_corr = (int)network.VolumeShiftCorrelation;

            charac.thermCoeffs_corr = (int)network.ThermalCoefficientsCorrelation;

            charac.bics_corr = (int)network.BICsCorrelation;
        }

        /// <summary>
        /// Loads the native library and fails fast with CompletionSimulationException if the engine
        /// is not loaded, before allocating any native data structure.
        /// </summary>
        private Completion()
        {
            PipesimCSLinkMethods.LoadLibrary();

            if (!PsLink.IsLoaded)
            {
                throw new CompletionSimulationException("Pipesim Engine has not been loaded.");
            }

            EngineData = new completion_main_type();

            FluidStream = new FluidStream();
            ResultsData = new completion_results_type();
            IPRResults = new completion_ipr_results_type();
            charac = new characterisation_control_type();
        }

        internal completion_main_type EngineData { get; private set; }

        internal completion_results_type ResultsData { get; private set; }

        internal completion_ipr_results_type IPRResults { get; private set; }

        internal characterisation_control_type charac { get; private set; }

        /// <summary>
        /// A NaN input is not converted; it maps to the engine's CompNoneValue.DOUBLE sentinel, so
        /// an unset SI value reaches the engine as "none" instead of as a NaN.
        /// </summary>
        protected double ConvertValue(string measurement, double value)
        {
            if (double.IsNaN(value))
            {
                return (double)CompNoneValue.DOUBLE;
            }

            return UnitConverterFactory.GetSIToEngine(measurement)(value);
        }

        /// <summary>
        /// Computes skin into ResultsData. The Pwf &gt; Pws check throws before the try block, so
        /// that exception reaches the caller. Everything inside the try, including the GFA export
        /// failure, is only logged. If the fluid is neither black-oil nor IFlashFluid, or the GFA
        /// export is empty, no native call is made. rcode is not examined afterwards.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected void SkinCalc(EngineErrorCallback contextCallback)
        {
            if (!this.HasValidFluidModel())
            {
                //Nothing to calculate...
                return;
            }

            //
            // Check that the well pressure (Pwf) is below reservoir pressure (Pws) for the production wells.
            //
            // Do not check for injection wells since the requirement that Pwf <= Pws does not hold for injection.
            //
            if ((EngineData.ctype == 2)
                && (!EngineData.injecting)
                && (EngineData.Pwf > EngineData.Pws))
            {
                throw new CompletionSimulationException("Pressure in the well is higher than static pressure - cannot produce completion", CompletionSimulationException.Reasons.PWellExceedsPStatic);
            }

            int rcode = 0;
            const string context = "Failed to calculate skin";

            try
            {
                // The lock also registers the caller's error callback; the finally block releases
                // it on every path out of the try.
                PSEngineInterop.LockEngine(this, contextCallback);
                if(this.FluidInformation.Item1.FluidModelType == FluidMode.fluidBlackOil )
                {
                    string fluidBlob = this.OilWrapper.Blob;

                    CompletionNativeMethods.COMPLETION_SKIN_C(EngineData,
                        fluidBlob, ResultsData, ref rcode, fluidBlob.Length);
                }
                else if(this.FluidInformation.Item1 is IFlashFluid)
                {
                    List<string> errorMessages;
                    var fluidModel = FluidInformation.Item1;
                    StringBuilder sb = new StringBuilder();
                    // Export errors come back as a list and not as an exception; each one is
                    // logged against the fluid name before the failure is raised.
                    string fluidBlob = ((IFlashFluid)fluidModel).ExportToGFA(out errorMessages);

                    foreach (string errorMessage in errorMessages)
                    {
                        NuLogger.Write($"{fluidModel.Name}: {errorMessage}", LogCategories.None, System.Diagnostics.TraceEventType.Error);
                    }

                    if (errorMessages.Count > 0)
                    {
                        throw new Exception(CoreResourceStrings.ExportToGfaFailed);
                    }

                    if (!string.IsNullOrEmpty(fluidBlob))
                    {
                        sb.Append(fluidBlob);
                        // Appends a null character as a terminator for the native side; the length
                        // passed includes it, so a 100-character export is sent with length 101.
                        sb.Append(Convert.ToChar(0));
                        fluidBlob = sb.ToString();
                        CompletionNativeMethods.COMPLETION_SKIN_GFA_C(EngineData, fluidBlob, charac,
                            ResultsData, ref rcode, fluidBlob.Length);
                    }
                }
            }
            catch (PSException psException)
            {
                NuLogger.Error(context, psException);
            }
            catch (AccessViolationException ex)
            {
                NuLogger.Error(context, ex);
            }
            catch (Exception ex)
            {
                // A wrapped PSException is logged with its own details; any other exception is
                // logged with the context text alone.
                if (ex.InnerException is PSException innerException)
                {
                    NuLogger.Error(context, innerException);
                }
                else
                {
                    NuLogger.Error(context);
                }
            }
            finally
            {
                PSEngineInterop.UnlockEngine(this);
            }
        }

        #region MAP COMPLETION MODEL TO THE COMPLETION

        /// <summary>
        /// Keys are exact runtime types, so TryGetValue does not match a subclass of a listed
        /// model. Darcy and Distributed cast CompModel to their own model types; the other entries
        /// pass the base CompletionModel.
        /// </summary>
        private static Dictionary<Type, Func<Perforation, FluidMode, Completion>> _completionModelMap
            = new Dictionary<Type, Func<Perforation, FluidMode, Completion>>
            {
                {typeof (PIModel), (perforation, fluidMode) => new PICompletion(perforation.CompModel, fluidMode)},
                {typeof (FetkovitchEquationModel), (perforation, fluidMode) =>new FetkovichCompletion (perforation.CompModel, fluidMode)},
                {typeof (JonesCompletionModel), (perforation, fluidMode) =>new JonesCompletion (perforation.CompModel, fluidMode)},
                {typeof (BackPressureCompletionModel), (perforation, fluidMode) =>new BackPressureCompletion (perforation.CompModel, fluidMode)},
                {typeof (ForchheimerCompletionModel), (perforation, fluidMode) =>new ForchheimerCompletion (perforation.CompModel, fluidMode)},
                {typeof (VogelModel), (perforation, fluidMode) =>new VogelCompletion (perforation.CompModel, fluidMode)},
                {typeof (HydraulicFractureCompletionModel), (perforation, fluidMode) =>new HydraulicFractureCompletion (perforation.CompModel, fluidMode)},
                {typeof (DarcyCompletionModel), (perforation, fluidMode) =>new DarcyCompletion ((DarcyCompletionModel) perforation.CompModel, fluidMode)},
                {typeof (DistributedCompletionModel), (perforation, fluidMode) =>new DistributedCompletion ((DistributedCompletionModel) perforation.CompModel , fluidMode)},
                {typeof (TrilinearTransientModel), (perforation, fluidMode) =>new TrilinearCompletion (perforation.CompModel, fluidMode)},
            };

        #endregion MAP COMPLETION MODEL TO THE COMPLETION

        #region CALCULATE PW F CURVE

        /// <summary>
        /// A fluid counts as usable only when it is non-null according to DataHelper and reports
        /// IsGood.
        /// </summary>
        private static bool IsValidFluidModel(Fluid fluid)
        {
            return !DataHelper.IsNullObject(fluid) && fluid.IsGood;
        }

        private static Fluid GetFluidModel(CompletionModel completionModel, FluidMode fluidMode)
        {
            return GetFluidModel(completionModel.FluidLink, fluidMode);
        }

        private static Fluid GetFluidModel(FluidLink fluidLink, FluidMode fluidMode)
        {
            return (fluidLink.GetActiveFluid(fluidMode));
        }

        /// <summary>
        /// Static checks against the link's active fluid for the given mode, used before any
        /// Completion is built.
        /// </summary>
        private static bool HasValidFluidModel(CompletionModel completionModel, FluidMode fluidMode)
        {
            return HasValidFluidModel(completionModel.FluidLink, fluidMode);
        }

        private static bool HasValidFluidModel(FluidLink fluidLink, FluidMode fluidMode)
        {
            var fluid = GetFluidModel(fluidLink, fluidMode);

            return IsValidFluidModel(fluid);
        }

        /// <summary>
        /// Instance check on the stored fluid; it is false when the constructor returned early
        /// without setting FluidInformation.
        /// </summary>
        private bool HasValidFluidModel()
        {
            if (FluidInformation == null)
            {
                return false;
            }

            return IsValidFluidModel(FluidInformation.Item1);
        }

        #endregion CALCULATE PW F CURVE

        /// <summary>
        /// Convenience overload that passes no error callback.
        /// </summary>
        public static bool GenerateIPRCurve(Perforation perforation, int size, FluidMode fluidMode, out double[] pwf, out double[] qRate, out double bpPres)
        {
            return GenerateIPRCurve(perforation, size, fluidMode, out pwf, out qRate, out bpPres, null);
        }

        /// <summary>
        /// Returns the PI or AOFP in SI units. It returns NaN for an invalid fluid, an unmapped
        /// completion model type, or any exception, which is logged under the context text. The
        /// native error callback is registered for the whole call and unregistered in finally,
        /// including on the early returns.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public static double CalculateParameterFromTestPoints(Perforation perforation, FluidMode fluidMode, PiCalculation.CompletionCalculationType calcType, EngineErrorCallback contextCallback)
        {
            const string context = "Failed to calculate parameter from test points.";

            try
            {
                PnetNativeMethods.RegisterErrorCallback(contextCallback);

                if (!HasValidFluidModel(perforation, fluidMode))
                    return Double.NaN;

                // using disposes the completion, and with it OilWrapper, once the calculation
                // returns.
                using var completion = GetCompletionFromPerforation(perforation, fluidMode);

                if (completion != null)
                {
                    var retValue = completion.Calculate(perforation, fluidMode, calcType);
                    return retValue;
                }
            }
            catch (PSException psException)
            {
                NuLogger.Error(context, psException);
            }
            catch (AccessViolationException ex)
            {
                NuLogger.Error(context, ex);
            }
            catch (Exception ex)
            {
                if (ex.InnerException is PSException innerException)
                {
                    NuLogger.Error(context, innerException);
                }
                else
                {
                    NuLogger.Error(context);
                }
            }
            finally
            {
                PnetNativeMethods.UnregisterErrorCallback();
            }

            return Double.NaN;
        }

        /// <summary>
        /// The out values are initialised first so that every exit, including the catch paths,
        /// leaves them defined. True means CalculateInflowCurve finished; individual points inside
        /// the arrays may still be NaN.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public static bool GenerateIPRCurve(Perforation perforation, int size, FluidMode fluidMode, out double[] pwf, out double[] qRate, out double bpPres, EngineErrorCallback contextCallback)
        {
            pwf = null;
            qRate = null;
            bpPres = Double.NaN;

            const string context = "Failed to generate IPR curve";

            try
            {
                PnetNativeMethods.RegisterErrorCallback(contextCallback);

                if (!HasValidFluidModel(perforation, fluidMode))
                {
                    return false;
                }

                using (var completion = GetCompletionFromPerforation(perforation, fluidMode))
                {
                    if (completion != null)
                    {
                        // The curve is generated from the completion's own ReservoirPressure,
                        // which the constructor took from the model's FluidLink.
                        completion.CalculateInflowCurve(completion.ReservoirPressure, size, fluidMode, out pwf, out qRate);
                        return true;
                    }
                }
            }
            catch (PSException psException)
            {
                NuLogger.Error(context, psException);
            }
            catch (AccessViolationException ex)
            {
                NuLogger.Error(context, ex);
            }
            catch (Exception ex)
            {
                if (ex.InnerException is PSException innerException)
                {
                    NuLogger.Error(context, innerException);
                }
                else
                {
                    NuLogger.Error(context);
                }
            }
            finally
            {
                PnetNativeMethods.UnregisterErrorCallback();
            }

            return false;
        }

        /// <summary>
        /// Returns null when the completion model type has no entry in the map; callers treat null
        /// as "nothing to calculate".
        /// </summary>
        private static Completion GetCompletionFromPerforation(Perforation perforation, FluidMode fluidMode)
        {
            if (!_completionModelMap.TryGetValue(perforation.CompModel.GetType(),
                out Func<Perforation, FluidMode, Completion> completionCreationFunc))
            {
                return null;
            }

            return completionCreationFunc(perforation, fluidMode);
        }

        /// <summary>
        /// Builds a native stream for PI/AOFP calculation under the engine lock, which is released
        /// in finally. The black-oil branch is chosen by the fluidMode argument, not by the stored
        /// fluid type. Flash fluids are flashed first when the optional service is registered.
        /// Export errors or an empty export throw out of this method. Any other fluid returns null.
        /// </summary>
        protected fman_stream_type GetNativeStream(Perforation perforation, FluidMode fluidMode)
        {
            int rcode = 0;

            try
            {
                PSEngine.LockEngine(this);
                if (fluidMode == FluidMode.fluidBlackOil)
                {
                    string fluidBlob = OilWrapper.Blob;

                    fman_stream_type istreamNative = CompletionNativeMethods.GetFluidFromBlob(EngineData, fluidBlob, fluidBlob.Length, ref rcode);
                    
                    return istreamNative;
                }
                else if (FluidInformation.Item1 is IFlashFluid)
                {
                    
                    var fluidModel = FluidInformation.Item1;
                    StringBuilder sb = new StringBuilder();

                    var ifluidOnce = ServiceDirectory.GetService<IFlashFluidOnceService>();
                    ifluidOnce?.FlashIfNeeded(fluidModel);

                    string fluidBlob = ((IFlashFluid)fluidModel).ExportToGFA(out var errorMessage);

                    foreach (string error in errorMessage)
                    {
                        NuLogger.Write(fluidModel.Name + ": " + error, LogCategories.None, System.Diagnostics.TraceEventType.Error);
                    }

                    if ((errorMessage.Count > 0) || string.IsNullOrEmpty(fluidBlob))
                    {
                        throw new Exception(CoreResourceStrings.ExportToGfaFailed);
                    }

                   
                    sb.Append(fluidBlob);
                    sb.Append(Convert.ToChar(0));
                    fluidBlob = sb.ToString();
                    // Same null-terminated GFA convention as in SkinCalc, together with the
                    // characterisation settings from the constructor.
                    fman_stream_type istreamNative = CompletionNativeMethods.GetFluidFromGfa(EngineData, fluidBlob, charac, ref rcode, fluidBlob.Length);
                    return istreamNative;
                }
            }
            finally
            {
                PSEngine.UnlockEngine(this);
            }

            return null;
        }

        /// <summary>
        /// Converts each valid test point to engine units. Pwf comes from the point, and Pws is the
        /// point's effective reservoir pressure, falling back to the model's formation pressure.
        /// The rate is the liquid or gas rate depending on CompletionBasis.
        /// </summary>
        protected List<PiCalculation.TestPointData> PopulateTestData(Perforation perforation)
        {
            var points = perforation.CompModel.ValidTestPoints.ToList();
            var testPointsData = new List<PiCalculation.TestPointData>(points.Count);

            //
            // Default reservoir pressure from the formation pressure of the completion model.
            //
            var reservoirPressureDefault = perforation.CompModel.GetFormationPressure();

            for (int i = 0; i < points.Count; i++)
            {
                //
                // Create TestPointData instances.
                //
                var testData = new PiCalculation.TestPointData();
                testPointsData.Add(testData);

                var effectiveTestPointReservoirPressure = points[i].GetEffectiveReservoirPressure(perforation, reservoirPressureDefault);
                var testPointsBottomHolePressure = points[i].BottomHoleFlowingPressure;

                testData.Pwf = UnitConverterFactory.GetSIToEngine("Pressure")(testPointsBottomHolePressure);
                testData.Pws = UnitConverterFactory.GetSIToEngine("Pressure")(effectiveTestPointReservoirPressure);
                testData.Rate = CompletionBasis == CompletionType.Liquid ?
                    UnitConverterFactory.GetSIToEngine("Liquid_Flowrate")(points[i].LiquidFlowRate) :
                    UnitConverterFactory.GetSIToEngine("Gas_Flowrate")(points[i].GasFlowRate);
            }

            return testPointsData;
        }

        /// <summary>
        /// Returns NaN when there are no valid test points. Otherwise it builds the test data and
        /// native stream, then runs either the PI or the AOFP calculation under the engine lock.
        /// rcode is filled by the native call but not checked here.
        /// </summary>
        protected double Calculate(Perforation perforation, FluidMode fluidMode, PiCalculation.CompletionCalculationType calcType)
        {
            double retValue = Double.NaN;
            var points = perforation.CompModel.ValidTestPoints.ToList();

            if (!points.Any())
            {
                return Double.NaN;
            }

            var testPointsData = PopulateTestData(perforation);
            int rcode = 0;

            // GetNativeStream takes and releases the engine lock itself, and it runs before this
            // method takes the lock for the calculation.
            var istreamNative = GetNativeStream(perforation, fluidMode);

            try
            {
                PSEngine.LockEngine(this);
                retValue = (calcType == PiCalculation.CompletionCalculationType.CalcPi) ? CalcPi(istreamNative, testPointsData, perforation.CompModel.IsGasCompletion, ref rcode)
                                                                   : CalcAofp(istreamNative, testPointsData, perforation.CompModel.IsGasCompletion, ref rcode);
            }
            finally
            {
                PSEngine.UnlockEngine(this);
            }

            return retValue;
        }

        /// <summary>
        /// The engine returns PI in engine units, and the unit family depends on the basis: liquid
        /// PI, or gas PI per pressure.
        /// </summary>
        private double CalcPi(fman_stream_type istreamNative, List<PiCalculation.TestPointData> testPointsData, bool isGas, ref int rcode)
        {
            double outPi = PiCalculation.Calculate(EngineData, istreamNative, testPointsData, PiCalculation.CompletionCalculationType.CalcPi, isGas, ref rcode);

            string measurement = (CompletionBasis == CompletionType.Liquid) ? "Liquid_Productivity_Index" : "Gas_Productivity_Index_Per_Pressure";
            var convertedValue = UnitConverterFactory.GetEngineToSI(measurement)(outPi);

            return convertedValue;
        }

        /// <summary>
        /// The engine's AOFP is a rate, converted with the liquid or gas flow-rate converter to
        /// match CompletionBasis.
        /// </summary>
        private double CalcAofp(fman_stream_type istreamNative, List<PiCalculation.TestPointData> testPointsData, bool isGas, ref int rcode)
        {
            double aofp = PiCalculation.Calculate(EngineData,
                istreamNative,
                testPointsData,
                PiCalculation.CompletionCalculationType.CalcAofp, isGas, ref rcode);

            var convertAofp = UnitConverterFactory.GetEngineToSI((CompletionBasis == CompletionType.Liquid) ? "Liquid_Flowrate" : "Gas_Flowrate")(aofp);
            return convertAofp;
        }

        /// <summary>
        /// Fills curves of numberPoints entries, each starting as NaN, from IPRResults after the
        /// native IPR call. numberPoints is passed by ref, and the copy loops run to
        /// IPRResults.ipr_curve_dim. With numberPoints zero or negative, no native call is made and
        /// both outputs are null.
        /// </summary>
        private void CalculateInflowCurve(double testPws, int numberPoints, FluidMode fluidMode, out double[] PwfOut, out double[] QOut)
        {
            double[] retPwf = null;
            double[] retQ = null;

            if (numberPoints > 0)
            {
                retPwf = new double[numberPoints];
                retQ = new double[numberPoints];

                for (int i = 0; i < numberPoints; i++)
                {
                    retPwf[i] = Double.NaN;
                    retQ[i] = Double.NaN;
                }

                if (fluidMode == FluidMode.fluidBlackOil)
                {
                    var fluidBlob = OilWrapper.Blob;

                    int rcode = 0;

                    try
                    {
                        PSEngine.LockEngine(this);
                        // Black-oil path: the native call writes into IPRResults, and any
                        // exception is discarded so the caller still gets the NaN-filled arrays.
                        CompletionNativeMethods.COMPLETION_IPR_C(EngineData, fluidBlob, ref numberPoints,
                                        IPRResults, ref rcode, fluidBlob.Length);
                    }
                    catch (Exception)
                    {
                        // Don't stop the whole iteration just because the curve for one perforation could not be generated.
                    }
                    finally
                    {
                        PSEngine.UnlockEngine(this);
                    }
                }
                else if (FluidInformation.Item1 is IFlashFluid)
                {
                    List<string> errorMessages = new List<string>();
                    var fluidModel = FluidInformation.Item1;
                    StringBuilder sb = new StringBuilder();
                    string fluidBlob = ((IFlashFluid)fluidModel).ExportToGFA(out errorMessages);

                    foreach (string errorMessage in errorMessages)
                    {
                        NuLogger.Write(String.Format("{0}: {1}", fluidModel.Name, errorMessage), LogCategories.None, System.Diagnostics.TraceEventType.Error);
                    }

                    if (errorMessages.Count > 0)
                    {
                        // This export failure is thrown outside any local try and propagates to
                        // GenerateIPRCurve, which logs it and returns false.
                        throw new Exception(CoreResourceStrings.ExportToGfaFailed);
                    }

                    if (!string.IsNullOrEmpty(fluidBlob))
                    {
                        sb.Append(fluidBlob);
                        sb.Append(Convert.ToChar(0));
                        fluidBlob = sb.ToString();
                        int rcode = 0;
                        try
                        {
                            PSEngine.LockEngine(this);
                            // Flash path: the same IPR call in its GFA form, passing the
                            // characterisation settings; exceptions are logged and the arrays keep
                            // their NaN defaults.
                            CompletionNativeMethods.COMPLETION_IPR_GFA_C(EngineData, fluidBlob, charac,
                                ref numberPoints, IPRResults, ref rcode, fluidBlob.Length);
                        }
                        catch (Exception)
                        {
                            NuLogger.Error("Error Occurred During Completion IPR");
                        }
                        finally
                        {
                            PSEngine.UnlockEngine(this);
                        }
                    }
                }

                if (CompletionBasis == CompletionType.Liquid)
                {
                    var liquidFlowrateConvertFunction = UnitConverterFactory.GetEngineToSI("Liquid_Flowrate");
                    var pressureConvertFunction = UnitConverterFactory.GetEngineToSI("Pressure");

                    for (int i = 0; i < IPRResults.ipr_curve_dim; i++)
                    {
                        // We can have two valid ipr outputs a) a completion of a string or b) a block of strings (i.e. several completions).
                        // It seems one main flaw of this function here and in C++ code is that there is no array capacity check and 
                        // the called C++ function just silently writes the outputs to the array.

                        if (IPRResults.liq_rate[i] != (double)CompNoneValue.DOUBLE && IPRResults.liq_rate[i] != (double)CompNoneValue.DOUBLEPOS 
                            && IPRResults.pwf[i] != (double)CompNoneValue.DOUBLE && IPRResults.pwf[i] != (double)CompNoneValue.DOUBLEPOS)
                        {
                            retQ[i] = liquidFlowrateConvertFunction(IPRResults.liq_rate[i]);
                            retPwf[i] = pressureConvertFunction(IPRResults.pwf[i]);
                        }
                    }
                }
                else
                {
                    var gasFlowrateConvertFunction = UnitConverterFactory.GetEngineToSI("Gas_Flowrate");
                    var pressureConvertFunction = UnitConverterFactory.GetEngineToSI("Pressure");

                    for (int i = 0; i < IPRResults.ipr_curve_dim; i++)
                    {
                        // We can have two valid ipr outputs a) a completion of a string or b) a block of strings (i.e. several completions).
                        // It seems one main flaw of this function here and in C++ code is that there is no array capacity check and 
                        // the called C++ function just silently writes the outputs to the array.

                        if (IPRResults.gas_rate[i] != (double)CompNoneValue.DOUBLE && IPRResults.gas_rate[i] != (double)CompNoneValue.DOUBLEPOS 
                            && IPRResults.pwf[i] != (double)CompNoneValue.DOUBLE && IPRResults.pwf[i] != (double)CompNoneValue.DOUBLEPOS)
                        {
                            retQ[i] = gasFlowrateConvertFunction(IPRResults.gas_rate[i]);
                            retPwf[i] = pressureConvertFunction(IPRResults.pwf[i]);
                        }
                    }
                }
            }


            PwfOut = retPwf;
            QOut = retQ;
        }

        /// <summary>
        /// Both SimulateSystem overloads throw for every completion.
        /// </summary>
        public override FluidStream SimulateSystem(FluidStream istream, out SimulationResults[] results)
        {
            throw new NotImplementedException("SimulateSystem Not implemented in Completion");
        }

        public override FluidStream SimulateSystem(FluidStream istream, double outPress, out FluidStream newIStream, out SimulationResults[] results)
        {
            throw new NotImplementedException("SimulateSystem Not implemented in Completion");
        }

        /// <summary>
        /// The sign of the flag encodes on or off: flag 5 with true sends 5, flag 5 with false
        /// sends -5. Math.Abs means a negative flag with true also sends the positive value. Setup
        /// code 2 selects debug flags, while Logging uses code 1.
        /// </summary>
        internal static void SetDebug(int flag, bool val)
        {
            bool boolYes = val;
            int iFlag = Math.Abs(flag) * (boolYes ? 1 : -1);

            CompletionNativeMethods.completion_setup_c(2, iFlag);
        }

        /// <summary>
        /// Enum overload that forwards the flag's integer value.
        /// </summary>
        internal static void SetDebug(DebugFlags flag, bool val)
        {
            SetDebug((int)flag, val);
        }

        /// <summary>
        /// Releases only the engine black-oil wrapper; the other native structures are not released
        /// here.
        /// </summary>
        public void Dispose()
        {
            OilWrapper?.Dispose();
        }
    }
}
