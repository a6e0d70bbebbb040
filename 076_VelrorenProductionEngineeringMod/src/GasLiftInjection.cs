/*
 * Defines the gas lift injection point of a well string as a domain facade whose stored values
 * live in an implementation object reached through IMPL. Around these stored values it adds
 * derived rules: valve type strings map to a mode (IPO, PPO, Orifice, DUMMY) and a mechanism
 * (Bellows, Spring, Orifice, DUMMY), and a set of Required flags decides which valve inputs apply.
 * Gas-valve use and pressure are read live from the parent well head. A paired VpcGasLiftValve,
 * created with a new injection, supplies a second set of valve properties. Initialize hooks the
 * change handler that asks the well head to refresh its annulus flow direction, and name-keyed
 * getter and setter tables expose the stored properties for generic reads and writes.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.ComponentModel;
    using System.Linq;

    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

    /// <summary>
    /// Gas lift injection in annulus
    /// </summary>
    [Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public  class GasLiftInjection: Equipment,
        IGasliftValveCommonProperties,
        IParameterKeyFromSubCode,
        IDurableIdAndName,
        IPropertyNameFromSubCode,
        Velroren.Production.Engineering.Model.StandardDomain.IGasLiftInjection
    {
        #region nested type for de/serialize
        /// <summary>
        /// Argument object for creating an instance; it carries only the name the new object should
        /// get.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public class GasLiftInjectionCreateArgs : ICreateArgs
        {
            /// <summary>
            /// Backing field for name; it stays null until a caller sets it.
            /// </summary>
            private string m_Name;
            /// <summary>
            /// The name of the object to be created 
            /// </summary>
            public string name
            {
                get
                {
                    return m_Name;
                }
                set
                {
                    m_Name = value;
                }
            }

        }
        #endregion

        /// <summary>
        /// Valve type codes used as keys by the lookup tables below; Spring and Bellows appear only
        /// as table results, never as keys.
        /// </summary>
        public const string IPO = "IPO";
        public const string PPO = "PPO";
        public const string PPO_N = "PPO-N";
        public const string PPO_S = "PPO-S";
        public const string ORIFICE = "Orifice";
        public const string DUMMY = "DUMMY";
        public const string SPRING = "Spring";
        public const string BELLOWS = "Bellows";
        /// <summary>
        /// Maps a valve type to its mode and folds both PPO variants into PPO; the comparer ignores
        /// case, so "ppo-s" and "PPO-S" both give "PPO".
        /// </summary>
        private static readonly Dictionary<string, string> VALVE_MODE_CODES = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            {IPO, IPO},
            {PPO_N, PPO},
            {PPO_S, PPO},
            {PPO, PPO},
            {ORIFICE, ORIFICE},
            {DUMMY, DUMMY}
        };

        /// <summary>
        /// Maps a valve type to its mechanism: IPO and PPO-N give Bellows, PPO-S gives Spring, and
        /// Orifice and DUMMY map to themselves. Unlike the mode table, it has no plain PPO key.
        /// </summary>
        private static readonly Dictionary<string, string> VALVE_TYPE_CODES = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            {IPO, BELLOWS},
            {PPO_N, BELLOWS},
            {PPO_S, SPRING},
            {ORIFICE, ORIFICE},
            {DUMMY, DUMMY}
        };
        /// <summary>
        /// Get specified valve common properties
        /// </summary>
        /// <param name="isVpc">true to return properties of Vpc valve</param>
        public IGasliftValveCommonProperties GetCommonProperties(bool isVpc)
        {
            // When false, it returns this object itself, since it implements the same interface,
            // so callers read either valve through one contract.
            return isVpc ? VpcGasLiftValve : this;
        }

        /// <inheritdoc/>
        public override void Initialize(bool isCreate, bool isClone)
        {
            base.Initialize(isCreate, isClone);

            // The handler is subscribed before the early return, so loaded and cloned objects
            // react to changes as well as newly created ones.
            Changing += OnAnyChanges;

            // Only a fresh creation (isCreate true, isClone false) goes on; loaded objects and
            // clones keep the valve link and tuning factor they already carry.
            if (!isCreate || isClone)
            {
                return;
            }

            // The paired valve is created in this object's own DataSource; the Vpc* properties
            // below read it and depend on this step.
            VpcGasLiftValve = FacadeAccessor.Create<VpcGasLiftValve>(DataSource);
            // A new injection starts with a tuning factor of 1.
            TuningFactor = 1;
        }

        /// <inheritdoc/>
        public override bool IsValidationContextItem()
        {
            // Only active injections take part in validation.
            return IsActive;
        }

        public WellHead ParentWellHead
        {
            // Resolved on every read through the well string and its borehole, so it follows the
            // current links rather than a stored reference.
            get { return WellString.Borehole.WellHead; }
        }

        /// <summary>
        /// The pressure the gas is injected at: the well's surface gas pressure, which the
        /// calibration also takes as the injection's surface injection pressure.
        /// </summary>
        public double InjectionPressure
        {
            // Read from the well head on each access; nothing is cached on this object.
            get { return ParentWellHead.SurfaceGasPressure; }
        }
        /// <summary>
        /// Retrieve notation mode for a given valve type
        /// </summary>
        /// <param name="valveType">Valve type</param>
        /// <returns>IPO, PPO, Orifice or DUMMY</returns>
        public static string GetValveModeCode(string valveType)
        {
            // Null or empty input yields an empty string without any lookup, so IsIPO and IsPPO
            // are false for a valve with no type set.
            if (string.IsNullOrEmpty(valveType))
            {
                return string.Empty;
            }
            // Any value that is not a key makes the indexer throw KeyNotFoundException. The table
            // ignores case, so "orifice" returns "Orifice" on the first lookup.
            return VALVE_MODE_CODES.ContainsKey(valveType) ? VALVE_MODE_CODES[valveType] : VALVE_MODE_CODES[valveType.ToUpper()];
        }
        /// <summary>
        /// Retrieve notation type for a given valve type
        /// </summary>
        /// <param name="valveType">Valve type</param>
        /// <returns>Bellows, Spring, Orifice or DUMMY</returns>
        public static string GetValveTypeCode(string valveType)
        {
            // Same empty-input rule as the mode lookup.
            if (string.IsNullOrEmpty(valveType))
            {
                return string.Empty;
            }
            // Same lookup rules as the mode table: "ppo-n" returns "Bellows", and a value outside
            // the five keys throws KeyNotFoundException.
            return VALVE_TYPE_CODES.ContainsKey(valveType) ? VALVE_TYPE_CODES[valveType] : VALVE_TYPE_CODES[valveType.ToUpper()];
        }

        public bool IsIPO
        {
            // Goes through the mode table, so a ValveType outside its keys throws here instead of
            // returning false.
            get { return GetValveModeCode(ValveType) == IPO; }
        }

        public bool IsPPON
        {
            // Compares the raw type while ignoring case, so only PPO-N matches; plain PPO and
            // PPO-S do not.
            get { return string.Compare(ValveType, PPO_N, StringComparison.OrdinalIgnoreCase) == 0; }
        }

        public bool IsPPOS
        {
            get { return string.Compare(ValveType, PPO_S, StringComparison.OrdinalIgnoreCase) == 0; }
        }

        public bool IsPPO
        {
            // True for PPO, PPO-N and PPO-S alike, because the mode table folds all three into
            // PPO.
            get { return GetValveModeCode(ValveType) == PPO; }
        }

        public bool IsDummy
        {
            // Compares the raw type directly, so a null type gives false rather than an exception.
            get { return string.Compare(ValveType, DUMMY, StringComparison.OrdinalIgnoreCase) == 0; }
        }

        public bool IsOrifice
        {
            get { return string.Compare(ValveType, ORIFICE, StringComparison.OrdinalIgnoreCase) == 0; }
        }

        public bool UseAsGasValve
        {
            // Read live from the parent well head, not stored here.
            get { return ParentWellHead.UseGasliftValve; }
        }

        public bool SpringPressureRequired
        {
            // When the well head uses gas lift valves, a PPO-S valve needs a spring pressure and
            // every other type uses Ptro. The two flags are never true together, and both are
            // false when gas lift valves are off.
            get { return UseAsGasValve && IsPPOS; }
        }

        public bool UsePtro
        {
            get { return UseAsGasValve && !IsPPOS; }
        }

        public string VpcManufacturer
        {
            // The Vpc* readers forward to the paired valve created in Initialize.
            get { return VpcGasLiftValve.Manufacturer; }
        }

        public string VpcSeries
        {
            get { return VpcGasLiftValve.Series; }
        }

        public string VpcValveType
        {
            get { return VpcGasLiftValve.ValveType; }
        }

        public double VpcPortSize
        {
            get { return VpcGasLiftValve.PortSize; }
        }

        public double VpcBellowArea
        {
            get { return VpcGasLiftValve.BellowArea; }
        }

        public double VpcPtro
        {
            get { return VpcGasLiftValve.Ptro; }
            // The write is wrapped in a transaction opened on the paired valve, because it changes
            // that object rather than this one.
            set { TransactionHelper.InsideTransaction(VpcGasLiftValve, _ => VpcGasLiftValve.Ptro = value); }
        }

        public bool IsOrificeVpcValve
        {
            // A null or empty Vpc valve type gives an empty mode and therefore false; an unknown
            // type throws from the lookup.
            get { return GetValveModeCode(VpcValveType) == ORIFICE; }
        }

        public bool PortSizeRequired
        {
            // A null type counts as needing a port size; only DUMMY turns it off. Port area and
            // discharge coefficient follow the same rule.
            get { return ValveType == null || !IsDummy; }
        }
        public bool PtroSizeRequired
        {
            // With no type set, this defers to the well head's gas-valve switch; otherwise
            // Orifice, DUMMY and PPO-S drop it. For example, "IPO" gives true and "PPO-S" gives
            // false.
            get { return ValveType==null? ParentWellHead.UseGasliftValve : !IsOrifice && !IsDummy && !IsPPOS; }
        }
        public bool PortAreaRequired
        {
            get { return ValveType == null || !IsDummy; }
        }
        public bool BellowAreaRequired
        {
            // This has the opposite default to the port flags: with no type set, bellow area is
            // not required, and with a type it is required unless the type is Orifice or DUMMY.
            // Discharge to fully open follows the same rule.
            get { return ValveType != null && !IsOrifice && !IsDummy; }
        }
        public bool DischargeToFullyOpenRequired
        {
            get { return ValveType != null && !IsOrifice && !IsDummy; }
        }
        public bool DischargeCoefficientRequired
        {
            get { return ValveType == null || !IsDummy; }
        }
        public bool VpcPtroRequired
        {
            // Ptro for the paired valve is asked for unless that valve's mode is Orifice.
            get { return !IsOrificeVpcValve; }
        }
        private void OnAnyChanges(object sender, DomainObjectChangeEventArgs e)
        {
            // Looks for the exact, case-sensitive name IsAnnulusFlow among all properties named in
            // the change, so one batch touching several properties triggers the refresh once.
            if(e.PropertyNames.Any(x => {
                return x == "IsAnnulusFlow";
            }))
            {
                // Lets the well head recompute its annulus or outer tubing flow direction after
                // the flow-path choice changes.
                ParentWellHead.AnnulusOrOuterTubingFlowDirectionForAdvancedWell();
            }
        }
        /// <inheritdoc/>
        public (string, bool) GetPropertyKeyFromSubCode(string subCode)
        {
            // Only the exact, case-sensitive code GLOP maps to a key; anything else returns an
            // empty key with false, and a null subCode throws NullReferenceException from the
            // Equals call.
            return subCode.Equals("GLOP") ? ("S_K700", true) : (string.Empty, false);
        }
        public string GetPropertyName(string subCode)
        {
            // GLOP and POC name the gas rate and tuning factor properties; a null or unknown code
            // falls through both cases and returns null.
            switch (subCode)
            {
                case "GLOP":
                    return "GasRate";

                case "POC":
                    return "TuningFactor";
            }
            return null;
        }
        #region initialization
        /// <summary>
        /// Builds a facade without an accessor; the second constructor supplies one.
        /// </summary>
        internal GasLiftInjection(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        { }

        internal GasLiftInjection(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        { }
        #endregion

        #region properties
        private IImplGasLiftInjection IMPL
        {
            get
            {
                // Casts the base Implementation on every access; all persisted properties below
                // store their values there.
                return ((IImplGasLiftInjection)Implementation);
            }
        }

        public static System.Type InterfaceType
        {
            get
            {
                // Exposes the implementation interface type this facade wraps.
                return typeof(IImplGasLiftInjection);
            }
        }
        /// <summary>
        /// Bellow area
        /// </summary>
        [Description("Bellow area")]
        [UnitMeasurementAttribute("Small_Area")]
        public double BellowArea
        {
            get
            {
                return IMPL.BellowArea;
            }
            set
            {
                // Every persisted setter calls Util.WriteAccess on this object before writing
                // through to the implementation.
                Util.WriteAccess(this);
                IMPL.BellowArea = value;
            }
        }
        /// <summary>
        /// Discharge coefficient
        /// </summary>
        [Description("Discharge coefficient")]
        public double DischargeCoefficient
        {
            get
            {
                return IMPL.DischargeCoefficient;
            }
            set
            {
                Util.WriteAccess(this);
                IMPL.DischargeCoefficient = value;
            }
        }
        /// <summary>
        /// Bellow area
        /// </summary>
        [Description("Bellow area")]
        [UnitMeasurementAttribute("Pressure")]
        public double DischargeToFullyOpen
        {
            get
            {
                return IMPL.DischargeToFullyOpen;
            }
            set
            {
                Util.WriteAccess(this);
                IMPL.DischargeToFullyOpen = value;
            }
        }
        /// <summary>
        /// Gas Lift Type
        /// </summary>
        [Description("Gas Lift Type")]
        public GasLiftType GasLiftType
        {
            get
            {
                return IMPL.GasLiftType;
            }
            set
            {
                Util.WriteAccess(this);
                IMPL.GasLiftType = value;
            }
        }
        /// <summary>
        /// Injection gas rate
        /// </summary>
        [Description("Injection gas rate")]
        [UnitMeasurementAttribute("Gas_Flowrate")]
        [Sensitivity("flowrate", "injgas")]
        [SensitivityResourceKey("SV_Injection_gas_rate")]
        public double GasRate
        {
            get
            {
                return IMPL.GasRate;
            }
            set
            {
                Util.WriteAccess(this);
                IMPL.GasRate = value;
            }
        }
        /// <summary>
        /// Total GLR after injection
        /// </summary>
        [Description("Total GLR after injection")]
        [UnitMeasurementAttribute("Gas_To_Liquid_Ratio")]
        [Sensitivity("GLR", "injgas")]
        [SensitivityResourceKey("SV_Injection_gas_GLR")]
        public double GLR
        {
            get
            {
                return IMPL.GLR;
            }
            set
            {
                Util.WriteAccess(this);
                IMPL.GLR = value;
            }
        }
        /// <summary>
        /// GLR increase value
        /// </summary>
        [Description("GLR increase value")]
        [UnitMeasurementAttribute("Gas_To_Liquid_Ratio")]
        [Sensitivity("INJGLR", "injgas")]
        [SensitivityResourceKey("SV_Injection_gas_GLRIncrease")]
        public double GLRIncrease
        {
            get
            {
                return IMPL.GLRIncrease;
            }
            set
            {
                Util.WriteAccess(this);
                IMPL.GLRIncrease = value;
            }
        }
        /// <summary>
        /// Manufacturer
        /// </summary>
        [Description("Manufacturer")]
        public string Manufacturer
        {
            get
            {
                return IMPL.Manufacturer;
            }
            set
            {
                Util.WriteAccess(this);
                IMPL.Manufacturer = value;
            }
        }
        public virtual GasLiftInjection NullObject
        {
            get
            {
                // Asks the host to map a null implementation to its facade of this type.
                return this.FacadeAccessor.Host.Admin.ToFacade<Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection>(null);
            }
        }
        /// <summary>
        /// Port area
        /// </summary>
        [Description("Port area")]
        [UnitMeasurementAttribute("Small_Area")]
        public double PortArea
        {
            get
            {
                return IMPL.PortArea;
            }
            set
            {
                Util.WriteAccess(this);
                IMPL.PortArea = value;
            }
        }
        /// <summary>
        /// Port size
        /// </summary>
        [Description("Port size")]
        [UnitMeasurementAttribute("Tube_Wall_Thickness")]
        public double PortSize
        {
            get
            {
                return IMPL.PortSize;
            }
            set
            {
                Util.WriteAccess(this);
                IMPL.PortSize = value;
            }
        }
        /// <summary>
        /// Ptro
        /// </summary>
        [Description("Ptro")]
        [UnitMeasurementAttribute("Pressure")]
        public double Ptro
        {
            get
            {
                return IMPL.Ptro;
            }
            set
            {
                Util.WriteAccess(this);
                IMPL.Ptro = value;
            }
        }
        /// <summary>
        /// Series
        /// </summary>
        [Description("Series")]
        public string Series
        {
            get
            {
                return IMPL.Series;
            }
            set
            {
                Util.WriteAccess(this);
                IMPL.Series = value;
            }
        }
        /// <summary>
        /// Spring pressure
        /// </summary>
        [Description("Spring pressure")]
        [UnitMeasurementAttribute("Pressure")]
        public double SpringPressure
        {
            get
            {
                return IMPL.SpringPressure;
            }
            set
            {
                Util.WriteAccess(this);
                IMPL.SpringPressure = value;
            }
        }
        /// <summary>
        /// Tuning factor
        /// </summary>
        [Description("Tuning factor")]
        [Sensitivity("TUNINGFACTOR", "injgas")]
        [SensitivityResourceKey("SV_Injection_gas_TuningFactor")]
        public double TuningFactor
        {
            get
            {
                return IMPL.TuningFactor;
            }
            set
            {
                Util.WriteAccess(this);
                IMPL.TuningFactor = value;
            }
        }
        /// <summary>
        /// Valve choke
        /// </summary>
        [Description("Valve choke")]
        [UnitMeasurementAttribute("Inside_Diameter")]
        public double ValveChoke
        {
            get
            {
                return IMPL.ValveChoke;
            }
            set
            {
                Util.WriteAccess(this);
                IMPL.ValveChoke = value;
            }
        }
        /// <summary>
        /// Valve port diameter
        /// </summary>
        [Description("Valve port diameter")]
        [UnitMeasurementAttribute("Inside_Diameter")]
        [Sensitivity("dport", "injgas")]
        [SensitivityResourceKey("SV_Valve_port_diameter")]
        public double ValveDiameter
        {
            get
            {
                return IMPL.ValveDiameter;
            }
            set
            {
                Util.WriteAccess(this);
                IMPL.ValveDiameter = value;
            }
        }
        /// <summary>
        /// Valve size
        /// </summary>
        [Description("Valve size")]
        [UnitMeasurementAttribute("Tube_Wall_Thickness")]
        public double ValveSize
        {
            get
            {
                return IMPL.ValveSize;
            }
            set
            {
                Util.WriteAccess(this);
                IMPL.ValveSize = value;
            }
        }
        /// <summary>
        /// Valve type
        /// </summary>
        [Description("Valve type")]
        public string ValveType
        {
            get
            {
                return IMPL.ValveType;
            }
            set
            {
                Util.WriteAccess(this);
                IMPL.ValveType = value;
            }
        }
        [Description("")]
        public VpcGasLiftValve VpcGasLiftValve
        {
            get
            {
                // Stored as an implementation reference and turned into a facade on each read.
                return this.FacadeAccessor.Host.Admin.ToFacade<Velroren.Production.Engineering.Model.StandardDomain.VpcGasLiftValve>(IMPL.VpcGasLiftValve);
            }
            set
            {
                Util.WriteAccess(this);
                // The facade is turned back into its implementation before storing; the cast
                // requires that result to be an IImplVpcGasLiftValve.
                IMPL.VpcGasLiftValve = (IImplVpcGasLiftValve) this.FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }
        #endregion
        #region operators
        public static bool operator==(Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection gasLiftInjection1, Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection gasLiftInjection2)
        {
            // Equality is decided by the shared helper for this type, and != is defined as its
            // negation.
            return OperatorEqualEqualHelper<Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection>(gasLiftInjection1, gasLiftInjection2);
        }
        public static bool operator!=(Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection gasLiftInjection1, Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection gasLiftInjection2)
        {
            return !(gasLiftInjection1 == gasLiftInjection2);
        }
        #endregion	

        #region override methods
        protected override void GetAttributeValue(IDictionary<string, Getter> dict)
        {
            // Registers a read accessor for each persisted property by name. Dictionary.Add throws
            // on a duplicate key, so these names must not already be in the table.
            dict.Add("GasLiftType", me => (me as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection).GasLiftType);
            dict.Add("GasRate", me => (me as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection).GasRate);
            dict.Add("GLR", me => (me as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection).GLR);
            dict.Add("GLRIncrease", me => (me as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection).GLRIncrease);
            dict.Add("ValveDiameter", me => (me as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection).ValveDiameter);
            dict.Add("Manufacturer", me => (me as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection).Manufacturer);
            dict.Add("Series", me => (me as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection).Series);
            dict.Add("ValveType", me => (me as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection).ValveType);
            dict.Add("ValveSize", me => (me as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection).ValveSize);
            dict.Add("PortSize", me => (me as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection).PortSize);
            dict.Add("PortArea", me => (me as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection).PortArea);
            dict.Add("BellowArea", me => (me as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection).BellowArea);
            dict.Add("DischargeCoefficient", me => (me as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection).DischargeCoefficient);
            dict.Add("DischargeToFullyOpen", me => (me as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection).DischargeToFullyOpen);
            dict.Add("Ptro", me => (me as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection).Ptro);
            dict.Add("ValveChoke", me => (me as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection).ValveChoke);
            dict.Add("SpringPressure", me => (me as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection).SpringPressure);
            dict.Add("TuningFactor", me => (me as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection).TuningFactor);
            dict.Add("VpcGasLiftValve", me => (me as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection).VpcGasLiftValve);
            // DurableId may already be registered, so it is added only when missing to avoid that
            // duplicate-key exception.
            if (!dict.ContainsKey("DurableId"))dict.Add("DurableId", me => (me as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection).DurableId);
            // The base adds its own accessors after this type's entries.
            base.GetAttributeValue(dict);
        }
        protected override void OnUncache()
        {
            // Adds nothing to the base behaviour.
            base.OnUncache();
        }
        protected override void SetAttributeValue(IDictionary<string, Setter> dict)
        {
            // Setters are stored with the indexer, so an existing entry for a name is replaced
            // instead of causing an error.
            dict["GasLiftType"] = (me, value) => (me as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection).GasLiftType = (Velroren.Production.Engineering.Model.StandardDomain.GasLiftType)value;
            // The casts unbox, so a double property must receive a boxed double; a boxed int such
            // as 5 throws InvalidCastException instead of becoming 5.0.
            dict["GasRate"] = (me, value) => (me as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection).GasRate = (double)value;
            dict["GLR"] = (me, value) => (me as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection).GLR = (double)value;
            dict["GLRIncrease"] = (me, value) => (me as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection).GLRIncrease = (double)value;
            dict["ValveDiameter"] = (me, value) => (me as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection).ValveDiameter = (double)value;
            dict["Manufacturer"] = (me, value) => (me as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection).Manufacturer = (string)value;
            dict["Series"] = (me, value) => (me as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection).Series = (string)value;
            dict["ValveType"] = (me, value) => (me as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection).ValveType = (string)value;
            dict["ValveSize"] = (me, value) => (me as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection).ValveSize = (double)value;
            dict["PortSize"] = (me, value) => (me as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection).PortSize = (double)value;
            dict["PortArea"] = (me, value) => (me as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection).PortArea = (double)value;
            dict["BellowArea"] = (me, value) => (me as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection).BellowArea = (double)value;
            dict["DischargeCoefficient"] = (me, value) => (me as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection).DischargeCoefficient = (double)value;
            dict["DischargeToFullyOpen"] = (me, value) => (me as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection).DischargeToFullyOpen = (double)value;
            dict["Ptro"] = (me, value) => (me as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection).Ptro = (double)value;
            dict["ValveChoke"] = (me, value) => (me as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection).ValveChoke = (double)value;
            dict["SpringPressure"] = (me, value) => (me as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection).SpringPressure = (double)value;
            dict["TuningFactor"] = (me, value) => (me as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection).TuningFactor = (double)value;
            // The value must already be a VpcGasLiftValve facade; the property setter converts it
            // to its implementation.
            dict["VpcGasLiftValve"] = (me, value) => (me as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection).VpcGasLiftValve = (Velroren.Production.Engineering.Model.StandardDomain.VpcGasLiftValve)value;
            // The base is called once this type's entries are in place.
            base.SetAttributeValue(dict);
        }

        public override bool Equals(Object o)
        {
            Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection y = o as Velroren.Production.Engineering.Model.StandardDomain.GasLiftInjection;
            // A non-null object of another type is unequal at once; a null argument goes on to the
            // == operator.
            if (o != null && y == null)
                return false;
            else
                return this == y;
        }
        public override int GetHashCode()
        {
            // The hash comes from DurableId alone, so objects sharing a durable id share a hash
            // code.
            return this.DurableId.GetHashCode();
        }
        #endregion
    }
}
