/*
 * Holds the inputs of a wet gas compressor booster and exposes them as properties whose getters
 * read, and whose setters write, an implementation object obtained by casting Implementation; each
 * setter first calls WriteAccess on this object. A static constructor fills two process-wide
 * dictionaries that map model names (file names without extension) to the strings returned by a
 * folder scan, one for compressor models and one for cooler models, and GetModelDataFile and
 * GetCoolerDataFile read those maps. The cooler map also holds the reserved names None and User
 * specified. GetAttributeValue and SetAttributeValue register name-keyed delegates for the ten
 * stored properties, and equality is delegated to a shared helper.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.StandardDomain.Helpers;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.KeywordConverters;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;

    /// <summary>Parameters of a wet gas compressor booster.</summary>   
    [Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public partial class MelteToWetGasCompressorParameterBag : BoosterParameterBag, IMelteToWetGasCompressorParameterBag
    {
        #region - Methods -

        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="isCreate">Create mode</param>
        /// <param name="isClone">Clone mode</param>
        public override void Initialize(bool isCreate, bool isClone)
        {
            // Defaults are applied only for a fresh create. When isClone is true they are skipped
            // even if isCreate is also true, so the values the clone already holds are not
            // overwritten here.
            if (isCreate && !isClone)
            {
                #region Initialize Properties on Create

                // TuningFactor, NumberOfBoostersInParallel and SpeedSetPoint get the same values
                // named in their DefaultValue attributes. Change both places together so the
                // declared default and the created value stay equal.
                TuningFactor = 1.0;
                NumberOfBoostersInParallel = 1;
                SpeedSetPoint = 366.5191;
                // Both coolers start as the reserved None name, so on a new object
                // IsUpstreamCoolerNone and IsDownstreamCoolerNone are true and the user-specified
                // checks are false; PumpModel, the duties, RecirculationRate and MaxTemperature
                // are not set here.
                UpstreamCoolerModel = None;
                DownstreamCoolerModel = None;
                #endregion
            }

            // The defaults are assigned before the base initialization runs, so base code already
            // sees them; the base call happens in every mode.
            base.Initialize(isCreate, isClone);
        }
        /// <summary>
        /// Upstream cooler has user specified type
        /// </summary>
        public bool IsUpstreamCoolerUserSpecified => (UpstreamCoolerModel?.Equals(UserSpecified)).GetValueOrDefault();

        /// <summary>
        /// Upstream cooler has none type
        /// </summary>
        public bool IsUpstreamCoolerNone => (UpstreamCoolerModel?.Equals(None)).GetValueOrDefault();

        /// <summary>
        /// Downstream cooler has user specified type
        /// </summary>
        public bool IsDownstreamCoolerUserSpecified => (DownstreamCoolerModel?.Equals(UserSpecified)).GetValueOrDefault();

        /// <summary>
        /// Downstream cooler has none type
        /// </summary>
        public bool IsDownstreamCoolerNone => (DownstreamCoolerModel?.Equals(None)).GetValueOrDefault();

        #region Global Static Methods

        /// <summary>
        /// Any other models available in the modelling database files.
        /// </summary>
        public static IEnumerable<string> PossibleCoolerModels
        {
            // This is an iterator, so nothing is read until enumeration starts, and the folder is
            // scanned again on every enumeration rather than once.
            get
            {
                // The two reserved names always come first, ahead of any file found.
                // SetCoolerModelDataFiles depends on this, which is why its cache test compares
                // against 2 rather than 0.
                yield return None;
                yield return UserSpecified;
                // Files are matched by PwpsdFileSuffix inside CoolerModelFileFolder, which is
                // BaseDirectory plus PipelineModelFileFolder plus a backslash and General. The
                // parts are joined by plain concatenation, so any separator between them must
                // already be in those values.
                foreach (var modelFile in Helpers.FileHelper.GetFileNamesOfExtension(CoolerModelFileFolder, PwpsdFileSuffix))
                {
                    yield return modelFile;
                }
            }
        }

        /// <summary>
        /// Get all cooler model files in model file folder (with above PossibleCoolerModels strings)
        /// </summary>
        public static IEnumerable<string> PossibleCoolerModelFiles => _pumpCoolerModelDataFiles.Keys;

        /// <summary>
        /// Any other models available in the modelling database files.
        /// </summary>
        public static IEnumerable<string> PossiblePumpModels => Helpers.FileHelper.GetFileNamesOfExtension(ModelFileFolder, OwgcFileSuffix);

        /// <summary>
        ///  Get all model files in model file folder (with above PossiblePumpModels strings)
        /// </summary>
        public static IEnumerable<string> PossiblePumpModelFiles => _pumpModelDataFiles.Keys;

        /// <summary>Folder where pump models are expected</summary>
        public static string ModelFileFolder => AppDomain.CurrentDomain.BaseDirectory + PwpsdFileFolder;

        /// <summary> Returns folder where cooler models are expected</summary>
        public static string CoolerModelFileFolder => AppDomain.CurrentDomain.BaseDirectory + PipelineModelFileFolder + @"\General";
        #endregion

        /// <summary>
        /// Returns actual model data file (full path) for given model name.
        /// </summary>
        /// <param name="model">Pump model name</param>        
        /// <returns>Actual model data file (full path) for given model name.</returns>        
        public string GetModelDataFile(string model)
        {
            // Lookup is by exact key with the dictionary's default ordinal, case-sensitive
            // comparer. An unknown name yields string.Empty instead of throwing, while a null name
            // makes ContainsKey throw ArgumentNullException.
            if (!_pumpModelDataFiles.ContainsKey(model))
            {
                return string.Empty;
            }

            // Keys are file names without extension, as SetModelDataFiles stores them, so a name
            // that still carries the file suffix will not match.
            return _pumpModelDataFiles[model];
        }

        /// <summary>
        /// Returns actual model data file (full path) for given model name.
        /// </summary>
        /// <param name="model">Cooler model name</param>        
        /// <returns>Actual model data file (full path) for given cooler model name.</returns>        
        public string GetCoolerDataFile(string model)
        {
            // The same rules as GetModelDataFile apply here, but against the cooler map.
            if (!_pumpCoolerModelDataFiles.ContainsKey(model))
            {
                return string.Empty;
            }

            // For the reserved names the stored value is the name itself: GetCoolerDataFile(None)
            // returns "None" and GetCoolerDataFile(UserSpecified) returns "User specified", not a
            // file. Check the None and user-specified flags before using the result as a file.
            return _pumpCoolerModelDataFiles[model];
        }

        /// <summary>
        /// Get wetgascompressor keyword converter
        /// </summary>
        /// <param name="writer">Writer</param>
        /// <param name="keywordInfo">Keyword info</param>
        /// <returns>Keyword converter</returns>
        public override IMultiphaseBoosterKeywordConverter GetKeywordConverter(IWriter writer, Dictionary<int, KeywordInfo> keywordInfo)
        {
            // A new converter is created on each call and receives this bag together with the
            // caller's writer and keyword map.
            return new MelteToWetGasCompressorKeywordConverter(this, writer, keywordInfo);
        }

        /// <summary>
        /// Get and set model data files.
        /// </summary>
        private static void SetModelDataFiles()
        {
            // Only update if needed
            if (_pumpModelDataFiles.Count > 0)
            {
                // The pump map has no fixed entries, so any entry means an earlier scan found
                // files. If a scan finds none, the map stays empty and the next call scans again.
                return;
            }

            _pumpModelDataFiles.Clear();

            foreach (string mdf in PossiblePumpModels)
            {
                // The key drops the folder and the extension, while the value keeps the whole
                // string returned by the scan. Because the indexer is used, two files sharing a
                // base name do not throw; the one enumerated last wins.
                string mfn = Path.GetFileNameWithoutExtension(mdf);
                _pumpModelDataFiles[mfn] = mdf;
            }
        }

        /// <summary>
        /// Get and set model data files.
        /// </summary>
        private static void SetCoolerModelDataFiles()
        {
            // Only update if needed
            if (_pumpCoolerModelDataFiles.Count > 2)
            {
                // After any fill the cooler map holds the two reserved entries, so a count above 2
                // means at least one model file was found. With 2 or fewer entries the map is
                // rebuilt.
                return;
            }

            // Clear is needed here because the map may already hold the two reserved entries from
            // an earlier fill that found no files.
            _pumpCoolerModelDataFiles.Clear();

            foreach (string cmdf in PossibleCoolerModels)
            {
                // Path.GetFileNameWithoutExtension leaves the reserved names unchanged, since
                // "None" and "User specified" contain no dot or separator, so they map to
                // themselves. File entries map base name to the scanned string, with the last
                // duplicate winning.
                string cmfn = Path.GetFileNameWithoutExtension(cmdf);
                _pumpCoolerModelDataFiles[cmfn] = cmdf;
            }
        }
        #endregion

        #region - Constants -

        /// <summary>
        /// No pipeline model found or model name not correctly formated
        /// </summary>        
        public const string None = "None";

        /// <summary>
        /// User specified pipeline model.
        /// </summary>        
        public const string UserSpecified = "User specified";

        /// <summary>
        /// Static field initializers run before the static constructor body, so both maps exist by
        /// the time it fills them. The maps are shared by all instances, and PossiblePumpModelFiles
        /// and PossibleCoolerModelFiles expose their live Keys views.
        /// </summary>
        private static readonly Dictionary<string, string> _pumpModelDataFiles = new Dictionary<string, string>();
        private static readonly Dictionary<string, string> _pumpCoolerModelDataFiles = new Dictionary<string, string>();

        #endregion // Constants
    }

    public partial class
      #region C# Declaration
     MelteToWetGasCompressorParameterBag
      #endregion
    {
        #region - Construction/Destruction -

        /// <summary>
        /// This runs once, before first use of the type, filling the cooler map before the pump
        /// map; neither fill depends on the other. If a folder scan throws, the exception surfaces
        /// as TypeInitializationException and the type stays unusable for the rest of the
        /// application domain.
        /// </summary>
        static MelteToWetGasCompressorParameterBag()
        {
            SetCoolerModelDataFiles();
            SetModelDataFiles();
        }
        
        /// <summary>
        /// Both constructors are internal, so instances are created only by code in this assembly.
        /// </summary>
        internal MelteToWetGasCompressorParameterBag(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) 
            : base(accessor, domainObjectImpl)
        {
        }  

        internal MelteToWetGasCompressorParameterBag(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl) {} 
        #endregion
        #region - Private Members -

        /// <summary>
        /// Every property reads and writes through this cast. Casting a null Implementation yields
        /// null, so the property access that follows throws NullReferenceException, while an
        /// Implementation of another type throws InvalidCastException at the cast.
        /// </summary>
        private IImplMelteToWetGasCompressorParameterBag pxt5
        {
            get
            {
                return (IImplMelteToWetGasCompressorParameterBag)Implementation;
            }
        }
        #endregion
        #region - Public Members -
        #region - Properties - Public -
        /// <summary>
        /// Gets the interface type of the domain object.
        /// </summary>
        public static Type InterfaceType
        {
            // Returns the implementation interface, the same type that pxt5 casts Implementation
            // to.
            get { return typeof(IImplMelteToWetGasCompressorParameterBag); }
        }

        /// <summary>Cooler Duty</summary>
        [UnitMeasurement("Duty")]
        [Description("Downstream cooler duty")]
        [Sensitivity("cool2duty", "OSSWGC")]
        [SensitivityResourceKey("DownstreamCoolerDuty")]
        public double DownstreamCoolerDuty
        {
            get
            {
                return pxt5.DownstreamCoolerDuty;
            }
            set
            {
                // Every setter in this class calls WriteAccess(this) before the value is stored;
                // keep that order when adding properties.
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                pxt5.DownstreamCoolerDuty = value;
            }
        }

        /// <summary>The downstream model of cooler file, without file extension</summary>
        [Description("Downstream cooler model")]
        public string DownstreamCoolerModel
        {
            get
            {
                return pxt5.DownstreamCoolerModel;
            }
            set
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                // No check is made that the name is None, UserSpecified or a key of the cooler
                // map. Any string, null included, is stored, and a null value makes both
                // downstream flags false.
                pxt5.DownstreamCoolerModel = value;
            }
        }

        /// <summary>Maximum temperature passed to operation file. HIGH_TEMPERATURE in operation file will have a low value
        /// this value is set in OSSWGC.home. This value is used to automatically ramp over a time period.</summary>
        [UnitMeasurement("Temperature")]
        [Description("Max temperature")]
        [Sensitivity("maxtemp", "OSSWGC")]
        [SensitivityResourceKey("SV_Max_Temperature")]
        public double MaxTemperature
        {
            get
            {
                return pxt5.MaxTemperature;
            }
            set
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                pxt5.MaxTemperature = value;
            }
        }

        /// <summary>Return the null instance of this type.</summary>
        public virtual MelteToWetGasCompressorParameterBag NullObject
        {
            get
            {
#pragma warning disable 612
                // Warning 612, the use of an obsolete member, is suppressed only around this call.
                // The null instance comes from the host's facade conversion of null, not from this
                // object's data.
                return this.FacadeAccessor.Host.Admin.ToFacade<MelteToWetGasCompressorParameterBag>(null);
#pragma warning restore 612
            }
        }

        /// <summary>Number of units in parallel</summary>
        [UnitMeasurement("Dimensionless")]
        [Description("Units in parallel")]
        [Sensitivity("nparallel", "OSSWGC")]
        [SensitivityResourceKey("SV_Number_Units_WetGas")]
        [DefaultValue(1)]
        public int NumberOfBoostersInParallel
        {
            get
            {
                return pxt5.NumberOfBoostersInParallel;
            }
            set
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                // Unlike RecirculationRate, this property carries no Validator attribute, and the
                // setter stores any int, zero and negatives included.
                pxt5.NumberOfBoostersInParallel = value;
            }
        }

        /// <summary>Pump type to use when generating the model. None is a reserved keyword that when set
        /// enables the internal database model files</summary>
        [Description("Pump model")]
        public string PumpModel
        {
            get
            {
                return pxt5.PumpModel;
            }
            set
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                // The value is stored as given and is not looked up in the pump map, so
                // GetModelDataFile returns string.Empty for a name that has no model file.
                pxt5.PumpModel = value;
            }
        }

        /// <summary>RECIRC_RATE</summary>
        [UnitMeasurement("Mass_Flowrate")]
        [Description("Recirculation mass rate")]
        [Sensitivity("massrecirc", "OSSWGC")]
        [SensitivityResourceKey("SV_Recirc_Rate")]
        [Validator(GreaterThanOrEqualTo = 0)]
        public double RecirculationRate
        {
            get
            {
                return pxt5.RecirculationRate;
            }
            set
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                // The setter itself stores negatives as given. The GreaterThanOrEqualTo = 0 rule
                // lives only in the Validator attribute and takes effect wherever that attribute
                // is read.
                pxt5.RecirculationRate = value;
            }
        }        
                        
        /// <summary>High speed stop</summary>
        [UnitMeasurement("Motor_Speed")]
        [Description("Maximum speed")]
        [Sensitivity("limspeed", "OSSWGC")]
        [SensitivityResourceKey("SV_Speed_Set_Point")]
        [DefaultValue(366.5191)]
        public double SpeedSetPoint
        {
            get
            {
                return pxt5.SpeedSetPoint;
            }
            set
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                pxt5.SpeedSetPoint = value;
            }
        }

        /// <summary>Tuning factor of the compressor model.</summary>
        [UnitMeasurement("Dimensionless")]
        [Description("Tuning factor")]
        [Sensitivity("tunewgc", "OSSWGC")]
        [SensitivityResourceKey("SV_Tuning_Factor")]
        [DefaultValue(1)]
        public double TuningFactor
        {
            get
            {
                return pxt5.TuningFactor;
            }
            set
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                pxt5.TuningFactor = value;
            }
        }     

        /// <summary>Cooler Duty</summary>
        [UnitMeasurement("Duty")]
        [Description("Upstream cooler duty")]
        [Sensitivity("cool1duty", "OSSWGC")]
        [SensitivityResourceKey("UpstreamCoolerDuty")]
        public double UpstreamCoolerDuty
        {
            get
            {
                return pxt5.UpstreamCoolerDuty;
            }
            set
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                pxt5.UpstreamCoolerDuty = value;
            }
        }        

        /// <summary>The upstream model of cooler file, without file extension</summary>
        [Description("Upstream cooler model")]
        public string UpstreamCoolerModel
        {
            get
            {
                return pxt5.UpstreamCoolerModel;
            }
            set
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Util.WriteAccess(this);
                pxt5.UpstreamCoolerModel = value;
            }
        }       
        #endregion    

        #region - Protected Methods -
        /// <summary>
        /// Uses Add, which throws ArgumentException when a key is already present, so these keys
        /// must not be registered earlier in the chain. DurableId is guarded because it may already
        /// be in the dictionary.
        /// </summary>
        protected override void GetAttributeValue (IDictionary<string, OdtDictionaryBase.Getter> dict) {
            // Each getter casts with as, so an object of another type gives null and the delegate
            // throws NullReferenceException; int and double values come back boxed.
            dict.Add(SN.PumpModel, delegate (object me) { return (me as MelteToWetGasCompressorParameterBag).PumpModel; });
            dict.Add(SN.NumberOfBoostersInParallel, delegate (object me) { return (me as MelteToWetGasCompressorParameterBag).NumberOfBoostersInParallel; });
            dict.Add(SN.TuningFactor, delegate (object me) { return (me as MelteToWetGasCompressorParameterBag).TuningFactor; });
            dict.Add(SN.SpeedSetPoint, delegate (object me) { return (me as MelteToWetGasCompressorParameterBag).SpeedSetPoint; });
            dict.Add(SN.RecirculationRate, delegate (object me) { return (me as MelteToWetGasCompressorParameterBag).RecirculationRate; });
            dict.Add(SN.UpstreamCoolerModel, delegate (object me) { return (me as MelteToWetGasCompressorParameterBag).UpstreamCoolerModel; });
            dict.Add(SN.UpstreamCoolerDuty, delegate (object me) { return (me as MelteToWetGasCompressorParameterBag).UpstreamCoolerDuty; });
            dict.Add(SN.DownstreamCoolerModel, delegate (object me) { return (me as MelteToWetGasCompressorParameterBag).DownstreamCoolerModel; });
            dict.Add(SN.DownstreamCoolerDuty, delegate (object me) { return (me as MelteToWetGasCompressorParameterBag).DownstreamCoolerDuty; });
            dict.Add(SN.MaxTemperature, delegate (object me) { return (me as MelteToWetGasCompressorParameterBag).MaxTemperature; });
            if (!dict.ContainsKey(SN.DurableId))
              dict.Add(SN.DurableId, delegate (object me) { return (me as MelteToWetGasCompressorParameterBag).DurableId; });
            // The base call runs last, so this class's entries go in before any the base adds.
            base.GetAttributeValue(dict);
        }

        protected override void OnUncache() {
            base.OnUncache();
        }

        /// <summary>
        /// Uses the indexer, so an entry already in the dictionary is replaced rather than causing
        /// a throw.
        /// </summary>
        protected override void SetAttributeValue (IDictionary<string, OdtDictionaryBase.Setter> dict) {
            // Each delegate assigns through the public property, so WriteAccess also runs for
            // writes made by name; the string casts accept null.
            dict[SN.PumpModel] = 
                delegate (object me, object value) { (me as MelteToWetGasCompressorParameterBag).PumpModel = (string)value; };

            // Unboxing casts need the exact boxed type: a boxed int 2 works, but a boxed long 2 or
            // double 2.0 throws InvalidCastException. The same holds for the double properties,
            // where a boxed int 1 given for TuningFactor throws.
            dict[SN.NumberOfBoostersInParallel] =
                delegate (object me, object value) { (me as MelteToWetGasCompressorParameterBag).NumberOfBoostersInParallel = (int)value; };

            dict[SN.TuningFactor] =
                delegate (object me, object value) { (me as MelteToWetGasCompressorParameterBag).TuningFactor = (double)value; };

            dict[SN.SpeedSetPoint] =
                delegate (object me, object value) { (me as MelteToWetGasCompressorParameterBag).SpeedSetPoint = (double)value; };

            dict[SN.RecirculationRate] =
                delegate (object me, object value) { (me as MelteToWetGasCompressorParameterBag).RecirculationRate = (double)value; };

            dict[SN.UpstreamCoolerModel] =
                delegate (object me, object value) { (me as MelteToWetGasCompressorParameterBag).UpstreamCoolerModel = (string)value; };

            dict[SN.UpstreamCoolerDuty] =
                delegate (object me, object value) { (me as MelteToWetGasCompressorParameterBag).UpstreamCoolerDuty = (double)value; };

            dict[SN.DownstreamCoolerModel] =
                delegate (object me, object value) { (me as MelteToWetGasCompressorParameterBag).DownstreamCoolerModel = (string)value; };

            dict[SN.DownstreamCoolerDuty] =
                delegate (object me, object value) { (me as MelteToWetGasCompressorParameterBag).DownstreamCoolerDuty = (double)value; };

            dict[SN.MaxTemperature] =
                delegate (object me, object value) { (me as MelteToWetGasCompressorParameterBag).MaxTemperature = (double)value; };

            // The base runs afterwards, so if it assigns one of these keys, its delegate replaces
            // the one set here.
            base.SetAttributeValue(dict);
        }
        #endregion
        #region - Public Methods -

        #region Object member overloads        
        /// <summary>Simple Comparision.</summary>
        public override bool Equals(object o) {
            // A non-null object of another type is unequal. Otherwise the result comes from the ==
            // helper, so Equals(null) compares this with null there.
            var t  = o as MelteToWetGasCompressorParameterBag;
            if (!ReferenceEquals(o, null) && ReferenceEquals(t, null))
                return false;

            return this == t;
        }
        
        public override int GetHashCode() {
            // The hash comes only from DurableId, so any two bags the helper treats as equal must
            // share a DurableId for dictionaries and sets to find them.
            return DurableId.GetHashCode();
        }
            
        public static bool operator != (MelteToWetGasCompressorParameterBag melteToWetGasCompressorParameterBag1, MelteToWetGasCompressorParameterBag melteToWetGasCompressorParameterBag2) {
            // Defined as the negation of ==, so the two operators always agree.
            return !(melteToWetGasCompressorParameterBag1 == melteToWetGasCompressorParameterBag2);
        }

        public static bool operator == (MelteToWetGasCompressorParameterBag melteToWetGasCompressorParameterBag1, MelteToWetGasCompressorParameterBag melteToWetGasCompressorParameterBag2) {
            // The comparison is left to the shared domain-object helper. Writing == on these
            // parameters here instead would recurse into this operator.
            return Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.OdtDomainObjectBase.OperatorEqualEqualHelper<MelteToWetGasCompressorParameterBag> (melteToWetGasCompressorParameterBag1, melteToWetGasCompressorParameterBag2);
        }
        #endregion
        #endregion
        #region Nested Type/Enum/Resource/Interface: MelteToWetGasCompressorParameterBagCreateArgs
        #region Nested Types

        /// <summary>Arguments used when creating a parameter bag.</summary>
        [ExcludeFromCodeCoverage]
        public class MelteToWetGasCompressorParameterBagCreateArgs : ICreateArgs
        {
            /// <summary>
            /// Backing field for name; the create arguments hold no other state.
            /// </summary>
            private string m_Name;

            public string name
            {
                get { return m_Name; }
                set { m_Name = value; }
            }

            public MelteToWetGasCompressorParameterBagCreateArgs()
            {
            }
        }

        #endregion
        #endregion

        #endregion
    }
}
