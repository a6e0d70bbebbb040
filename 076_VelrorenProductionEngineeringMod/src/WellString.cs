/*
 * Models one string of a borehole (tubing, second tubing or casing) as a facade over an
 * implementation object, exposing its sections, downhole equipment and measurement points. Labels
 * and header names come from the string's TubingSectionsType combined with the borehole's tubing
 * configuration: single, dual or concentric. The factory methods each build a DownholeLocation at
 * a measured depth, create the item, link both to this string and, when no name is given, generate
 * one against names already used in the model's networks. Depth queries walk Sections either by
 * each section's own top depth or by adding lengths from the first section's top. Deleting tubing
 * sections can cascade to the sister string inside one transaction, with
 * m_IsDeletedInvalidSections stopping the deleting handler from running again.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;

    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;

    /// <summary>
    ///     WellString holds information about well tubing
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{DebuggerDisplay()}")]
    [Description(nameof(CoreStrings.WellStringDescription))]
    [ExcludeFromCodeCoverage]
    public partial class WellString : NamedItem, IPropertyNameFromSubCode, IWellString
    {
        //this flag is used to prevent event handler "Changed" to be re-triggered when invalid sections are removed 
        private bool m_IsDeletedInvalidSections = false;

        /// <summary>
        /// Cached wrappers over the implementation's collections; OnUncache resets all three to
        /// null.
        /// </summary>
        private IDomainObjectCollection<Equipment> m_DownholeEquipment;
        private IDomainObjectCollection<MeasurementPoint> m_Measurements;
        private IDomainObjectCollection<TubingSection> m_Sections;

        /// <summary>
        /// Returns a token built from one callback that sets m_IsDeletedInvalidSections and one
        /// that clears it. The deletion methods wrap their bulk deletes in using blocks with this
        /// token, so OnTubingSectionDeleting returns early for every section removed inside the
        /// block.
        /// </summary>
        private IDisposable DisableFlowPathRecalculation()
        {
            return new DisposableToken(() => m_IsDeletedInvalidSections = true, () => m_IsDeletedInvalidSections = false, true);
        }

        /// <summary>
        /// Creation arguments that carry only a name.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class WellStringCreateArgs : ICreateArgs
        {            
            private string m_Name;
            public string name { get { return m_Name; } set { m_Name = value; } }            
        }

        /// <summary>
        /// These label properties read the resource strings on every access instead of storing
        /// them.
        /// </summary>
        public static string ConventionalTubingStringName => CoreStrings.Tubing_TubingTab;
        public static string LongTubingStringName => CoreStrings.Tubing_LongTubingTab;
        public static string ShortTubingStringName => CoreStrings.Tubing_ShortTubingTab;
        public static string InnerTubingStringName => CoreStrings.Tubing_InnerTubingTab;
        public static string OuterTubingStringName => CoreStrings.Tubing_OuterTubingTab;

        /// <summary>
        /// Picks the column header for this string. A casing string always gets the conventional
        /// tubing header, whatever the configuration. For dual strings the Tubing type is the long
        /// string and SecondTubing the short one. For concentric strings Tubing is the inner string
        /// and SecondTubing the outer one. For example, a SecondTubing string on a dual-string
        /// borehole returns ShortTubingStringName. An unknown configuration value throws.
        /// </summary>
        public string GetTubingStringHeaderName()
        {

            if (TubingSectionsType == TubingSectionsType.Casing)
            {
                return ConventionalTubingStringName;
            }

            switch (Borehole.TubingConfig)
            {
                case TubingConfigType.SingleString: return ConventionalTubingStringName;
                case TubingConfigType.DualString: return IsLongString ? LongTubingStringName : ShortTubingStringName;
                case TubingConfigType.ConcentricTubing: return IsInnerString ? InnerTubingStringName : OuterTubingStringName;
                default: throw new ArgumentOutOfRangeException();
            }
        }



        /// <summary>
        /// Same selection as GetTubingStringHeaderName except for a casing string, which returns
        /// CoreStrings.Casing instead of the conventional tubing header.
        /// </summary>
        public string GetAdvancedWellTubingStringName()
        {

            if (TubingSectionsType == TubingSectionsType.Casing)
            {
                return CoreStrings.Casing;
            }

            switch (Borehole.TubingConfig)
            {
                case TubingConfigType.SingleString: return ConventionalTubingStringName;
                case TubingConfigType.DualString: return IsLongString ? LongTubingStringName : ShortTubingStringName;
                case TubingConfigType.ConcentricTubing: return IsInnerString ? InnerTubingStringName : OuterTubingStringName;
                default: throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Header for the primary string of a configuration: single gives conventional, dual gives
        /// long, concentric gives inner. Unknown values throw.
        /// </summary>
        public static string GetMainTubingStringHeaderName(TubingConfigType tubingConfigType)
        {
            switch (tubingConfigType)
            {
                case TubingConfigType.SingleString: return ConventionalTubingStringName;
                case TubingConfigType.DualString: return LongTubingStringName;
                case TubingConfigType.ConcentricTubing: return InnerTubingStringName;
                default: throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Header for the secondary string: short for dual, outer for concentric. A single-string
        /// configuration has no second string, so it returns the conventional header again.
        /// </summary>
        public static string GetSecondaryTubingStringHeaderName(TubingConfigType tubingConfigType)
        {
            switch (tubingConfigType)
            {
                case TubingConfigType.SingleString: return ConventionalTubingStringName;
                case TubingConfigType.DualString: return ShortTubingStringName;
                case TubingConfigType.ConcentricTubing: return OuterTubingStringName;
                default: throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Formats the outlet source name with the invariant culture, so the digits do not depend
        /// on the current culture. For example, id 7 gives "OUT-7".
        /// </summary>
        public static string CreateSourceName(int id) => @"OUT-" + id.ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// Both validity checks need the matching string type and at least one section. A tubing
        /// string with no sections is therefore neither a valid tubing nor a valid casing string.
        /// </summary>
        public bool IsValidTubing => IsTubingString && Sections.Any();

        public bool IsValidCasing => IsCasingString && Sections.Any();

        /// <summary>
        /// Tubing and SecondTubing both count as tubing strings.
        /// </summary>
        public bool IsTubingString => TubingSectionsType == TubingSectionsType.Tubing ||
                                          TubingSectionsType == TubingSectionsType.SecondTubing;
        public bool IsCasingString => TubingSectionsType == TubingSectionsType.Casing;

        /// <summary>
        /// The Changing handler is attached on every initialization, including loads and clones.
        /// The outlet source and default check valve setting are only set up for a freshly created,
        /// non-cloned string.
        /// </summary>
        public override void Initialize(bool isCreate, bool isClone)
        {
            base.Initialize(isCreate, isClone);
            Changing += WellString_Changing;

            if (!isCreate || isClone) return;


            // The source name is built from Id, so this has to run after base initialization has
            // assigned it.
            StreamOutlet = FacadeAccessor.Create<Source>(DataSource);
            StreamOutlet.Name = CreateSourceName(Id);
            CheckValveSetting = CheckValveOptions.BlockReverse;

        }
        /// <summary>
        /// Resolves a Well String property name from a given subcode, required for localisable error messages
        /// </summary>
        /// <param name="subCode">Subcode as a string</param>
        /// <returns>Value of property as a string</returns>
		public string GetPropertyName(string subCode)
        {
			// Maps the numeric subcodes used in error messages to localised property labels. Any
			// unrecognised subcode returns null.
			switch (subCode)
			{
				case "001":
					return Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.NAME;
				case "002":
					return Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.OutletEquipmentOptionText;
				case "003":
					return CoreStrings.TubingSectionsTypeClassificationOptionText;
				case "004":
					return CoreStrings.FlowDirectionType_OptionText;
				case "005":
					return CoreStrings.CheckValveSettingText;
				default:
					return null;
			}
        }

        public string DebuggerDisplay() => Name;

        #region "Public Properties (sensitive)"

        /// <summary>
        /// Outlet label for reports. Casing is handled before the switch, so it never depends on
        /// the tubing configuration. Unlike the header methods, this reads TubingConfig from the
        /// well head rather than from the borehole. For example, a Tubing-type string on a
        /// concentric completion returns the inner tubing outlet label. An unknown configuration
        /// throws.
        /// </summary>
        public string DisplayName
        {
            get
            {
                if(TubingSectionsType == TubingSectionsType.Casing)
                {
                    return CoreStrings.OutletCasingLabel;
                }

                switch (Borehole.WellHead.TubingConfig)
                {
                    case TubingConfigType.SingleString: return CoreStrings.OutletTubingLabel;
                    case TubingConfigType.DualString:  return IsLongString ? CoreStrings.OutletLongTubingLabel : CoreStrings.OutletShortTubingLabel;                    
                    case TubingConfigType.ConcentricTubing:  return IsInnerString ? CoreStrings.OutletInnerTubingLabel : CoreStrings.OutletOuterTubingLabel;
                    default: throw new ArgumentOutOfRangeException();
                }
            }
        }





        /// <summary>
        /// Same selection as DisplayName, but dual and concentric strings use the keyword-writer
        /// variants of the labels. Casing and single-string strings share the same labels as
        /// DisplayName.
        /// </summary>
        public string DisplayNameForKeywordWriter
        {
            get
            {
                if(TubingSectionsType == TubingSectionsType.Casing)
                {
                    return CoreStrings.OutletCasingLabel;
                }

                switch (Borehole.WellHead.TubingConfig)
                {
                    case TubingConfigType.SingleString: return CoreStrings.OutletTubingLabel;
                    case TubingConfigType.DualString:  return IsLongString ? CoreStrings.OutletLongTubingLabelKeywordWriter : CoreStrings.OutletShortTubingLabelKeywordWriter;
                    case TubingConfigType.ConcentricTubing:  return IsInnerString ? CoreStrings.OutletInnerTubingLabelKeywordWriter : CoreStrings.OutletOuterTubingLabelKeywordWriter;
                    default: throw new ArgumentOutOfRangeException();
                }
            }
        }
        

        /// <summary>
        /// Fixed port per string type: Tubing 1, SecondTubing 2, Casing 3. Any other
        /// TubingSectionsType value throws.
        /// </summary>
        public int PortNumberForOutletEquipment
        {
            get
            {

                switch (TubingSectionsType)
                {
                    case TubingSectionsType.Casing:
                        return 3;
                    case TubingSectionsType.Tubing:
                        return 1;
                    case TubingSectionsType.SecondTubing:
                        return 2;
                    default: throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        ///     Gets column header name in Tubing Section page
        /// </summary>
        public string TubularHeaderDisplayName => GetTubingStringHeaderName();

        /// <summary>
        ///     Checks if the borehole is a dual string completion
        /// </summary>
        public bool IsDualString => Borehole.WellHead.IsDualString();

        /// <summary>
        ///     Checks if the borehole is a concentric tubing completion
        /// </summary>
        public bool IsConcentricTubing => Borehole.WellHead.IsConcentricTubing();

        /// <summary>
        /// True for either two-string completion, dual or concentric.
        /// </summary>
        public bool IsTwoTubingConfiguration => IsDualString || IsConcentricTubing;

        /// <summary>
        ///     Checks if the well string is the Long string
        /// </summary>
        public bool IsLongString => IsDualString && (TubingSectionsType == TubingSectionsType.Tubing);

        /// <summary>
        ///     Checks if the well string is the Short string
        /// </summary>
        public bool IsShortString => IsDualString && (TubingSectionsType == TubingSectionsType.SecondTubing);

        /// <summary>
        ///     Checks if the well string is the Inner string
        /// </summary>
        public bool IsInnerString => IsConcentricTubing && (TubingSectionsType == TubingSectionsType.Tubing);

        /// <summary>
        ///     Checks if the well string is the Outer string
        /// </summary>
        public bool IsOuterString => IsConcentricTubing && (TubingSectionsType == TubingSectionsType.SecondTubing);

        /// <summary>
        ///     Returns true if the well head is Advanced Well Type
        /// </summary>
        public bool IsAdvanced => Borehole.WellHead.IsAdvancedType();

        /// <summary>
        ///     Retrieve Model for WellString
        /// </summary>
        public Model Model => Borehole.WellHead.Network.Model;


        /// <summary>
        ///     Retrieves stream name for report header
        ///     
        /// </summary>
        public string StreamName => OutletEquipment == null || OutletEquipment is WellHead ? DisplayName : OutletEquipment.Name;


        /// <summary>
        ///     Retrieves stream name for keyword writer
        ///     
        /// </summary>
        public string StreamNameForKeywordWriter => OutletEquipment == null || OutletEquipment is WellHead ? DisplayNameForKeywordWriter : OutletEquipment.Name;


        /// <summary>
        ///     The equipment object which the stream flows in/out to
        /// </summary>
        public Equipment OutletEquipment
        {
            // Resolves the stored string id on each read, so nothing is cached between calls. The
            // value is parsed with DurableId.TryParse before it is resolved.
            get
            {
                DurableId durableId = DurableId.TryParse(OutletEquipmentId);
                return FacadeAccessor.Resolve<Equipment>(durableId);
            }
            // Stores only the DurableId text. The value must not be null, because its DurableId is
            // read directly.
            set { OutletEquipmentId = value.DurableId.ToString(); }
        }

        #endregion

        #region Functions (subs)

        /// <summary>
        ///     Create a casing section
        /// </summary>
        public TubingSection CreateCasingSection(double topMeasuredDepth)
        {
            // Passing a null name makes CreateSection generate a unique default casing name.
            return CreateCasingSection(null, topMeasuredDepth);
        }





        /// <summary>
        /// Both queries are lazy. They re-read DownholeEquipment on each enumeration and keep only
        /// the items whose IsActive is true.
        /// </summary>
        public IEnumerable<Packer> ActivePackers => from p in DownholeEquipment.OfType<Packer>() where p.IsActive select p;
        public IEnumerable<TubingPlug> ActiveTubingPlugs => from p in DownholeEquipment.OfType<TubingPlug>() where p.IsActive select p;

        /// <summary>
        ///     Create a casing section
        /// </summary>
        public TubingSection CreateCasingSection(string name, double topMeasuredDepth)
        {
            // CreateSection has already checked write access and set the name, the owner, the top
            // depth and the default roughness.
            var section = CreateSection(name, topMeasuredDepth, CoreStrings.SectionType_Casing);
            section.SectionType = SectionType.Casing;

            // Cement starts at the section top and uses the default cement density.
            section.CementTop = topMeasuredDepth;
            section.CementDensity = Constants.DefaultAnnulusMaterialDensities[AnnulusMaterialType.Cement];

            // The annulus defaults to mud. Its density and thermal conductivity are looked up
            // using the type just assigned, so the two values stay in step with
            // AnnulusMaterialType.
            section.AnnulusMaterialType = AnnulusMaterialType.Mud;
            section.AnnulusMaterialDensity = Constants.DefaultAnnulusMaterialDensities[section.AnnulusMaterialType];
            section.FluidThermalConductivity = Constants.DefaultAnnulusMaterialThermalConductivities[section.AnnulusMaterialType];
            return section;
        }


        /// <summary>
        ///     Create a Choke
        /// </summary>
        public Choke CreateChoke(double topMeasuredDepth)
        {
            // A null name sends the call to the named overload's unique-name path.
            return CreateChoke(null, topMeasuredDepth);
        }





        /// <summary>
        ///     Create a Choke
        /// </summary>
        public Choke CreateChoke(string name, double topMeasuredDepth)
        {
            // A null, empty or whitespace-only name gets a generated one. The candidate names are
            // checked against Choke names and measurement point names across the model's strings.
            if (string.IsNullOrWhiteSpace(name)) name = this.GenerateUniqueEquipmentName<Choke, ChokeAccessor.QueryCriteria>(CoreResourceStrings.EquipmentDataType_Choke_SN);
            // Write access is checked before any object is created, so a refused write leaves no
            // orphan location or equipment behind.
            Util.WriteAccess(this, false);
            // Each piece of equipment gets its own new DownholeLocation that holds the depth. The
            // equipment is then linked to both this string and that location.
            var location = FacadeAccessor.Create<DownholeLocation>(DataSource);
            location.TopMeasuredDepth = topMeasuredDepth;
            var choke = FacadeAccessor.Create<Choke>(DataSource);
            choke.WellString = this;
            choke.Location = location;
            // The name is trimmed here, so a caller-supplied " A " is stored as "A". Generated
            // names go through the same trim.
            choke.Name = name.Trim();
            return choke;
        }





        /// <summary>
        ///     Create an Injector
        /// </summary>
        public Injector CreateInjector(double topMeasuredDepth)
        {
            return CreateInjector(null, topMeasuredDepth);
        }





        /// <summary>
        ///     Create an Injector
        /// </summary>
        public Injector CreateInjector(string name, double topMeasuredDepth)
        {
            // Follows the same create pattern as CreateChoke, with Injector names as the
            // uniqueness set.
            if (string.IsNullOrWhiteSpace(name)) name = this.GenerateUniqueEquipmentName<Injector, InjectorAccessor.QueryCriteria>(CoreResourceStrings.EquipmentDataType_Injector_SN);
            Util.WriteAccess(this, false);
            var location = FacadeAccessor.Create<DownholeLocation>(DataSource);
            location.TopMeasuredDepth = topMeasuredDepth;
            var resource = FacadeAccessor.Create<Injector>(DataSource);
            resource.WellString = this;
            resource.Location = location;
            resource.Name = name.Trim();
            return resource;
        }





        /// <summary>
        ///     Create a SinglephaseSeparator
        /// </summary>
        public SinglephaseSeparator CreateSinglephaseSeparator(double topMeasuredDepth)
        {
            return CreateSinglephaseSeparator(null, topMeasuredDepth);
        }





        /// <summary>
        ///     Create a SinglephaseSeparator
        /// </summary>
        public SinglephaseSeparator CreateSinglephaseSeparator(string name, double topMeasuredDepth)
        {
            // Uses the separator resource name as the base for generated names.
            if (string.IsNullOrWhiteSpace(name)) name = this.GenerateUniqueEquipmentName<SinglephaseSeparator, SinglephaseSeparatorAccessor.QueryCriteria>(CoreResourceStrings.EquipmentDataType_Separator_SN);
            Util.WriteAccess(this, false);
            var location = FacadeAccessor.Create<DownholeLocation>(DataSource);
            location.TopMeasuredDepth = topMeasuredDepth;
            var resource = FacadeAccessor.Create<SinglephaseSeparator>(DataSource);
            resource.WellString = this;
            resource.Location = location;
            resource.Name = name.Trim();
            return resource;
        }





        /// <summary>
        ///     Create a ESP
        /// </summary>
        public ESP CreateESP(double topMeasuredDepth)
        {
            return CreateESP(null, topMeasuredDepth);
        }





        /// <summary>
        ///     Create a ESP
        /// </summary>
        public ESP CreateESP(string name, double topMeasuredDepth)
        {
            // Same pattern as CreateChoke, with the ESP base name.
            if (string.IsNullOrWhiteSpace(name)) name = this.GenerateUniqueEquipmentName<ESP, ESPAccessor.QueryCriteria>(CoreResourceStrings.EquipmentDataType_ESP_SN);
            Util.WriteAccess(this, false);
            var location = FacadeAccessor.Create<DownholeLocation>(DataSource);
            location.TopMeasuredDepth = topMeasuredDepth;
            var resource = FacadeAccessor.Create<ESP>(DataSource);
            resource.WellString = this;
            resource.Location = location;
            resource.Name = name.Trim();
            return resource;
        }





        /// <summary>
        ///     Create a PCP
        /// </summary>
        public PCP CreatePCP(double topMeasuredDepth)
        {
            return CreatePCP(null, topMeasuredDepth);
        }





        /// <summary>
        ///     Create a PCP
        /// </summary>
        public PCP CreatePCP(string name, double topMeasuredDepth)
        {
            // Same pattern as CreateChoke, with the PCP base name.
            if (string.IsNullOrWhiteSpace(name)) name = this.GenerateUniqueEquipmentName<PCP, PCPAccessor.QueryCriteria>(CoreResourceStrings.EquipmentDataType_PCP_SN);
            Util.WriteAccess(this, false);
            var location = FacadeAccessor.Create<DownholeLocation>(DataSource);
            location.TopMeasuredDepth = topMeasuredDepth;
            var resource = FacadeAccessor.Create<PCP>(DataSource);
            resource.WellString = this;
            resource.Location = location;
            resource.Name = name.Trim();
            return resource;
        }





        /// <summary>
        ///     Create a RodPump
        /// </summary>
        public RodPump CreateRodPump(double topMeasuredDepth)
        {
            return CreateRodPump(null, topMeasuredDepth);
        }





        /// <summary>
        ///     Create a RodPump
        /// </summary>
        public RodPump CreateRodPump(string name, double topMeasuredDepth)
        {
            // Same pattern as CreateChoke, with the rod pump base name.
            if (string.IsNullOrWhiteSpace(name)) name = this.GenerateUniqueEquipmentName<RodPump, RodPumpAccessor.QueryCriteria>(CoreResourceStrings.EquipmentDataType_RodPump_SN);
            Util.WriteAccess(this, false);
            var location = FacadeAccessor.Create<DownholeLocation>(DataSource);
            location.TopMeasuredDepth = topMeasuredDepth;
            var resource = FacadeAccessor.Create<RodPump>(DataSource);
            resource.WellString = this;
            resource.Location = location;
            resource.Name = name.Trim();
            return resource;
        }





        /// <summary>
        ///     Create a generic UserEquipment
        /// </summary>
        public UserEquipment CreateUserEquipment(UserEquipmentEntryPoint userEquipmentEntryPoint, UserEquipmentType userEquipmentType, double topMeasuredDepth)
        {
            return CreateUserEquipment(null, userEquipmentEntryPoint, userEquipmentType, topMeasuredDepth);
        }





        /// <summary>
        ///     Create a generic UserEquipment
        /// </summary>
        public UserEquipment CreateUserEquipment(string name, UserEquipmentEntryPoint userEquipmentEntryPoint, UserEquipmentType userEquipmentType, double topMeasuredDepth)
        {
            // A null entry point is rejected before any name generation or object creation takes
            // place.
            if (userEquipmentEntryPoint == null) throw new ArgumentException(ExceptionMessages.UserEquipmentMustBeSpecified);

            // The entry point's display name becomes the base for the generated name.
            if (string.IsNullOrWhiteSpace(name)) name = this.GenerateUniqueEquipmentName<UserEquipment, UserEquipmentAccessor.QueryCriteria>(userEquipmentEntryPoint.DisplayName);
            Util.WriteAccess(this, false);

            var location = FacadeAccessor.Create<DownholeLocation>(DataSource);
            location.TopMeasuredDepth = topMeasuredDepth;
            var resource = FacadeAccessor.Create<UserEquipment>(DataSource);
            resource.WellString = this;
            resource.Location = location;
            resource.Name = name.Trim();
            // The plugin and entry point display names are stored on the equipment, together with
            // the requested type.
            resource.UserEquipmentSource = userEquipmentEntryPoint.Plugin.DisplayName;
            resource.UserEquipmentEntryPoint = userEquipmentEntryPoint.DisplayName;
            resource.UserEquipmentType = userEquipmentType;
            // Parameters are keyed by their Name, and ToDictionary throws if two parameters share
            // a name.
            resource.Parameters = userEquipmentEntryPoint.Parameters.ToDictionary(parameter => parameter.Name);            
            return resource;

        }

        /// <summary>
        ///     Create a FlowControlValve
        /// </summary>
        public FlowControlValve CreateFlowControlValve(double topMeasuredDepth)
        {
            return CreateFlowControlValve(null, topMeasuredDepth);
        }





        /// <summary>
        ///     Create a FlowControlValve
        /// </summary>
        public FlowControlValve CreateFlowControlValve(string name, double topMeasuredDepth)
        {
            // Same pattern as CreateChoke, with the flow control valve base name.
            if (string.IsNullOrWhiteSpace(name)) name = this.GenerateUniqueEquipmentName<FlowControlValve, FlowControlValveAccessor.QueryCriteria>(CoreResourceStrings.EquipmentDataType_FCV_SN);
            Util.WriteAccess(this, false);
            var location = FacadeAccessor.Create<DownholeLocation>(DataSource);
            location.TopMeasuredDepth = topMeasuredDepth;
            var resource = FacadeAccessor.Create<FlowControlValve>(DataSource);
            resource.WellString = this;
            resource.Location = location;
            resource.Name = name.Trim();
            return resource;
        }





        /// <summary>
        ///     Create a GasLiftInjection
        /// </summary>
        public GasLiftInjection CreateGasLiftInjection(double topMeasuredDepth)
        {
            return CreateGasLiftInjection(null, topMeasuredDepth);
        }





        /// <summary>
        ///     Create a GasLiftInjection
        /// </summary>
        public GasLiftInjection CreateGasLiftInjection(string name, double topMeasuredDepth)
        {
            // The base name depends on the string's role (long, short, or otherwise) through
            // GetCriteriaNameForGasLiftInjection.
            if (string.IsNullOrWhiteSpace(name)) name = this.GenerateUniqueEquipmentName<GasLiftInjection, GasLiftInjectionAccessor.QueryCriteria>(GetCriteriaNameForGasLiftInjection());
            Util.WriteAccess(this, false);
            var location = FacadeAccessor.Create<DownholeLocation>(DataSource);
            location.TopMeasuredDepth = topMeasuredDepth;
            var resource = FacadeAccessor.Create<GasLiftInjection>(DataSource);
            resource.WellString = this;
            resource.Location = location;
            resource.Name = name.Trim();
            return resource;
        }





        /// <summary>
        ///     Create a Gauge
        /// </summary>
        public Gauge CreateGauge()
        {
            // NaN asks the named overload to place the gauge at the bottom of the deepest section.
            return CreateGauge(null, double.NaN);
        }




        /// <summary>
        ///     Create a Gauge
        /// </summary>
        public Gauge CreateGauge(double topMeasuredDepth)
        {
            return CreateGauge(null, topMeasuredDepth);
        }





        /// <summary>
        ///     Create a Gauge
        /// </summary>
        public Gauge CreateGauge(string name, double topMeasuredDepth)
        {
            // When the name is missing, a name is generated from the downhole gauge base name,
            // using the Packer query for the set of existing names.
            if (string.IsNullOrWhiteSpace(name)) name = this.GenerateUniqueEquipmentName<Packer, PackerAccessor.QueryCriteria>(CoreResourceStrings.DownholeGauge_SN);
            // When no depth is given, the gauge goes at the deepest bottom depth (top plus length)
            // among sections whose values are both defined. For example, sections 0+1000 and
            // 1000+500 give 1500. With no usable sections the depth stays 0.
            if (double.IsNaN(topMeasuredDepth))
            {
                topMeasuredDepth = 0;
                foreach(var section in Sections)
                {
                    if(DataHelper.IsNotNaN(section.TopMeasuredDepth)&&(DataHelper.IsNotNaN(section.Length)))
                    {
                        topMeasuredDepth = Math.Max(topMeasuredDepth, section.TopMeasuredDepth + section.Length);
                    }
                }
            }
            Util.WriteAccess(this, false);
            var location = FacadeAccessor.Create<DownholeLocation>(DataSource);
            location.TopMeasuredDepth = topMeasuredDepth;
            var resource = FacadeAccessor.Create<Gauge>(DataSource);
            resource.WellString = this;
            resource.Location = location;
            resource.Name = name.Trim();
            return resource;
        }
        /// <summary>
        ///     Create a Gauge
        /// </summary>
        public NodalMeasurementPoint CreateNodalPoint()
        {
            // NaN asks the named overload to place the point at the bottom of the deepest section.
            return CreateNodalPoint(null, double.NaN);
        }




        /// <summary>
        ///     Create a Gauge
        /// </summary>
        public NodalMeasurementPoint CreateNodalPoint(double topMeasuredDepth)
        {
            return CreateNodalPoint(null, topMeasuredDepth);
        }





        /// <summary>
        ///     Create a Gauge
        /// </summary>
        public NodalMeasurementPoint CreateNodalPoint(string name, double topMeasuredDepth)
        {
            // When the name is missing, a name is generated from the nodal point base name, using
            // the Packer query for the set of existing names.
            if (string.IsNullOrWhiteSpace(name)) name = this.GenerateUniqueEquipmentName<Packer, PackerAccessor.QueryCriteria>(CoreResourceStrings.ModelItemType_NodalPoint_SN);
            // When no depth is given, this uses the same deepest-bottom rule as CreateGauge, and
            // the depth defaults to 0 when no section has a defined top and length.
            if (double.IsNaN(topMeasuredDepth))
            {
                topMeasuredDepth = 0;
                foreach (var section in Sections)
                {
                    if (DataHelper.IsNotNaN(section.TopMeasuredDepth) && (DataHelper.IsNotNaN(section.Length)))
                    {
                        topMeasuredDepth = Math.Max(topMeasuredDepth, section.TopMeasuredDepth + section.Length);
                    }
                }
            }
            Util.WriteAccess(this, false);
            var location = FacadeAccessor.Create<DownholeLocation>(DataSource);
            location.TopMeasuredDepth = topMeasuredDepth;
            var resource = FacadeAccessor.Create<NodalMeasurementPoint>(DataSource);
            resource.WellString = this;
            resource.Location = location;
            resource.Name = name.Trim();
            return resource;
        }


        /// <summary>
        ///     Create a Packer
        /// </summary>
        public Packer CreatePacker(double topMeasuredDepth)
        {
            return CreatePacker(null, topMeasuredDepth);
        }





        /// <summary>
        ///     Create a Packer
        /// </summary>
        public Packer CreatePacker(string name, double topMeasuredDepth)
        {
            // Same pattern as CreateChoke, with the packer base name.
            if (string.IsNullOrWhiteSpace(name)) name = this.GenerateUniqueEquipmentName<Packer, PackerAccessor.QueryCriteria>(CoreResourceStrings.EquipmentDataType_Packer_SN);
            Util.WriteAccess(this, false);
            var location = FacadeAccessor.Create<DownholeLocation>(DataSource);
            location.TopMeasuredDepth = topMeasuredDepth;
            var resource = FacadeAccessor.Create<Packer>(DataSource);
            resource.WellString = this;
            resource.Location = location;
            resource.Name = name.Trim();
            return resource;
        }





        /// <summary>
        ///     Create a Perforation
        /// </summary>
        public Perforation CreatePerforation(double topMeasuredDepth)
        {
            return CreatePerforation(null, topMeasuredDepth);
        }





        /// <summary>
        ///     Create a Perforation
        /// </summary>
        public Perforation CreatePerforation(string name, double topMeasuredDepth)
        {
            // Perforations use the completion base name for generated names.
            if (string.IsNullOrWhiteSpace(name)) name = this.GenerateUniqueEquipmentName<Perforation, PerforationAccessor.QueryCriteria>(CoreResourceStrings.EquipmentDataType_Completion_SN);
            Util.WriteAccess(this, false);
            var location = FacadeAccessor.Create<DownholeLocation>(DataSource);
            location.TopMeasuredDepth = topMeasuredDepth;
            var resource = FacadeAccessor.Create<Perforation>(DataSource);
            resource.WellString = this;
            resource.Location = location;
            resource.Name = name.Trim();
            return resource;
        }





        /// <summary>
        ///     Create a tubing section
        /// </summary>
        public TubingSection CreateTubingSection(double topMeasuredDepth, bool isTailPipe = false)
        {
            // A null name sends the call to CreateSection's unique-name generation.
            return CreateTubingSection(null, topMeasuredDepth, isTailPipe);
        }





        /// <summary>
        ///     Create a tubing section
        /// </summary>
        public TubingSection CreateTubingSection(string name, double topMeasuredDepth, bool isTailPipe = false)
        {
            // The default name base and the SectionType both follow isTailPipe. The annulus
            // defaults to mud at its default density, and no thermal conductivity is set here,
            // unlike casing sections.
            var section = CreateSection(name, topMeasuredDepth, isTailPipe ? CoreStrings.Tubing_TailPipeName : CoreStrings.Tubing_TubingName);
            section.SectionType = isTailPipe ? SectionType.TailPipe : SectionType.Tubing;
            section.AnnulusMaterialType = AnnulusMaterialType.Mud;
            section.AnnulusMaterialDensity = Constants.DefaultAnnulusMaterialDensities[section.AnnulusMaterialType];
            return section;
        }

        



        /// <summary>
        ///     Create a SlidingSleeve
        /// </summary>
        public SlidingSleeve CreateSlidingSleeve(double topMeasuredDepth)
        {
            return CreateSlidingSleeve(null, topMeasuredDepth);
        }





        /// <summary>
        ///     Create a SlidingSleeve
        /// </summary>
        public SlidingSleeve CreateSlidingSleeve(string name, double topMeasuredDepth)
        {
            // Same pattern as CreateChoke, with the sliding sleeve base name.
            if (string.IsNullOrWhiteSpace(name)) name = this.GenerateUniqueEquipmentName<SlidingSleeve, SlidingSleeveAccessor.QueryCriteria>(CoreResourceStrings.EquipmentDataType_SlidingSleeve_SN);
            Util.WriteAccess(this, false);
            var location = FacadeAccessor.Create<DownholeLocation>(DataSource);
            location.TopMeasuredDepth = topMeasuredDepth;
            var resource = FacadeAccessor.Create<SlidingSleeve>(DataSource);
            resource.WellString = this;
            resource.Location = location;
            resource.Name = name.Trim();
            return resource;
        }





        /// <summary>
        ///     Create a SSSV
        /// </summary>
        public SSSV CreateSSSV(double topMeasuredDepth)
        {
            return CreateSSSV(null, topMeasuredDepth);
        }





        /// <summary>
        ///     Create a SSSV
        /// </summary>
        public SSSV CreateSSSV(string name, double topMeasuredDepth)
        {
            // Same pattern as CreateChoke, with the SSSV base name.
            if (string.IsNullOrWhiteSpace(name)) name = this.GenerateUniqueEquipmentName<SSSV, SSSVAccessor.QueryCriteria>(CoreResourceStrings.EquipmentDataType_SSSV_SN);
            Util.WriteAccess(this, false);
            var location = FacadeAccessor.Create<DownholeLocation>(DataSource);
            location.TopMeasuredDepth = topMeasuredDepth;
            var resource = FacadeAccessor.Create<SSSV>(DataSource);
            resource.WellString = this;
            resource.Location = location;
            resource.Name = name.Trim();
            return resource;
        }





        /// <summary>
        ///     Create a Tubing Plug
        /// </summary>
        public TubingPlug CreateTubingPlug(double topMeasuredDepth)
        {
            return CreateTubingPlug(null, topMeasuredDepth);
        }





        /// <summary>
        ///     Create a Tubing Plug
        /// </summary>
        public TubingPlug CreateTubingPlug(string name, double topMeasuredDepth)
        {
            // Same pattern as CreateChoke, with the tubing plug base name.
            if (string.IsNullOrWhiteSpace(name)) name = this.GenerateUniqueEquipmentName<TubingPlug, TubingPlugAccessor.QueryCriteria>(CoreResourceStrings.EquipmentDataType_TubingPlug_SN);
            Util.WriteAccess(this, false);
            var location = FacadeAccessor.Create<DownholeLocation>(DataSource);
            location.TopMeasuredDepth = topMeasuredDepth;
            var resource = FacadeAccessor.Create<TubingPlug>(DataSource);
            resource.WellString = this;
            resource.Location = location;
            resource.Name = name.Trim();
            return resource;
        }




        /// <summary>
        ///     Create an instance of EngineKeywords
        /// </summary>
        public EngineKeywords CreateEngineKeywords(double topMeasuredDepth)
        {
            return CreateEngineKeywords(null, topMeasuredDepth);
        }

        /// <summary>
        ///     Create an instance of EngineKeywords
        /// </summary>
        public EngineKeywords CreateEngineKeywords(string name, double topMeasuredDepth)
        {
            // Same pattern as CreateChoke, with the engine keywords base name.
            if (string.IsNullOrWhiteSpace(name)) name = this.GenerateUniqueEquipmentName<EngineKeywords, EngineKeywordsAccessor.QueryCriteria>(CoreResourceStrings.EquipmentDataType_EngineKeywords_SN);
            Util.WriteAccess(this, false);
            var location = FacadeAccessor.Create<DownholeLocation>(DataSource);
            location.TopMeasuredDepth = topMeasuredDepth;
            var resource = FacadeAccessor.Create<EngineKeywords>(DataSource);
            resource.WellString = this;
            resource.Location = location;
            resource.Name = name.Trim();
            return resource;
        }


        /// <summary>
        ///     Create a Spot Report
        /// </summary>
        public SpotReport CreateSpotReport(double topMeasuredDepth)
        {
            return CreateSpotReport(null, topMeasuredDepth);
        }





        /// <summary>
        ///     Create a SpotReport
        /// </summary>
        public SpotReport CreateSpotReport(string name, double topMeasuredDepth)
        {
            // Spot report names are checked against every name in the model
            // (model.GetExistingNames()) rather than against one equipment type. A name is only
            // generated when the string's chain to a network exists.
            if (string.IsNullOrWhiteSpace(name))
            {
                var hasModel = Borehole?.WellHead?.Network != null;
                if (hasModel)
                {
                    var model = Borehole.WellHead.Network.Model;
                    name = DataHelper.GenerateUniqueName(CoreResourceStrings.EquipmentDataType_SpotReport_SN, model.GetExistingNames());
                }
            }

            // When there is no network, the name becomes an empty string so that Trim below has a
            // value to work on.
            if (string.IsNullOrEmpty(name) == true)
                name = "";

            Util.WriteAccess(this, false);
            var location = FacadeAccessor.Create<DownholeLocation>(DataSource);
            location.TopMeasuredDepth = topMeasuredDepth;
            var resource = FacadeAccessor.Create<SpotReport>(DataSource);
            resource.WellString = this;
            resource.Location = location;
            resource.Name = name.Trim();
            return resource;
        }


        /// <summary>
        ///     Check if ID is defined for all sections between the given measured depth range
        /// </summary>
        public bool IsIdDefined(double depth1, double depth2)
        {
            // Section positions are not read from each section. The first section's top depth is
            // taken, and each section's length is added to it, so the collection order defines the
            // layout.
            var inners = new List<TubingSection>();
            var min = Math.Min(depth1, depth2);
            var max = Math.Max(depth1, depth2);

            double? topMD = null;
            foreach (var section in Sections)
            {
                if (topMD == null)
                    topMD = section.TopMeasuredDepth;

                // A section overlaps [min, max) if it starts inside the range, ends inside the
                // range, or spans it entirely. For example, with min 100 and max 200, a section
                // from 50 to 150 matches the second test.
                if (topMD >= min && topMD < max)
                {
                    inners.Add(section);
                } else if (topMD + section.Length > min && topMD + section.Length <= max)
                {
                    inners.Add(section);
                } else if (topMD < min && topMD + section.Length > max)
                {
                    inners.Add(section);
                }
                // If the first section's top is NaN, every comparison is false and nothing
                // matches. A NaN length also turns all later positions into NaN.
                topMD += section.Length;
            }

            // True when no overlapping section has a NaN inner diameter, which includes the case
            // where nothing overlaps.
            var invalidSection = inners.Find(item => double.IsNaN(item.InnerDiameter));
            return (invalidSection == null);
        }




        /// <summary>
        ///     Returns true if the given measured depth is within the tail pipe
        /// </summary>
        public bool IsDepthWithinTailPipe(double depth)
        {
            // Casing strings never have tail pipe. Otherwise the depth only has to fall within the
            // Range of one tail pipe section.
            if (IsCasingString) return false;
            return TailTubingSectionsOnly.Any(section => section.Range.IsWithin(depth));
        }





        /// <summary>
        ///     Calculates the total length of all tubing sections
        /// </summary>
        public double CalcTotalLength(bool isOpenHoleIncluded = true)
        {
            // For a valid tubing string, tail pipe counts only on Advanced well heads, and
            // isOpenHoleIncluded is ignored. Every other string, including a tubing string with no
            // sections, goes to the casing calculation.
            return IsValidTubing ? CalcTotalLengthTubingString(Borehole.WellHead.WellType == WellType.Advanced) : CalcTotalLengthCasingString(isOpenHoleIncluded);
        }

        /// <summary>
        ///     Calculates the total length of the tubing string (depends whether tail pipe is included)
        /// </summary>
        /// <param name="tailPipeIncluded">Whether to include tail pipe as well.</param>
        /// <param name="onlyTailPipe">If tailPipeIncluded is true, whether to include tail pipe only.</param>
        /// <returns>The total length of the tubing string</returns>
        public double CalcTotalLengthTubingString(bool tailPipeIncluded, bool onlyTailPipe = false)
        {
            if (IsCasingString) throw new ArgumentException(ExceptionMessages.TubingStringOnlyCalcMethod);
            // Maps the two flags to a SectionType mask. Excluding tail pipe gives Tubing;
            // including it gives TailPipe|Tubing; with onlyTailPipe set, the mask is TailPipe
            // alone.
            var index = tailPipeIncluded
                ? (onlyTailPipe ? SectionType.TailPipe : SectionType.TailPipe | SectionType.Tubing)
                : SectionType.Tubing;
            // Sections with an undefined top or length are dropped before the maximum is taken.
            var tubingTailPipeSections = RetrieveSections(index)
                .Where(s => !double.IsNaN(s.TopMeasuredDepth) && DataHelper.IsNotNaN(s.Length))
                .OrderBy(s => s.TopMeasuredDepth)
                .ToList();
            if (!tubingTailPipeSections.Any()) return 0;

            // The result is the deepest bottom depth, not the sum of lengths. For example,
            // sections 0+800 and 800+400 give 1200, and a single section 300+200 gives 500. With
            // no usable sections the result is 0.
            return tubingTailPipeSections.Max(s => s.TopMeasuredDepth + s.Length);
        }


        /// <summary>
        ///     Calculates the total length of the casing string (depends whether open hole is included)
        /// </summary>
        /// <param name="isOpenHoleIncluded">Whether to include open hole as well.</param>
        /// <returns>The total length of the casing string</returns>
        public double CalcTotalLengthCasingString(bool isOpenHoleIncluded)
        {
            // This only throws for valid tubing, so a tubing-type string with no sections is still
            // measured here and gives 0.
            if (IsValidTubing) throw new ArgumentException(ExceptionMessages.CasingStringOnlyCalcMethod);

            var lastSection = GetDeepestCasingSection(out _, isOpenHoleIncluded);
            if (lastSection == null) return 0;

            // The result is the bottom of whichever section GetDeepestCasingSection picks. It is
            // NaN if that section has an undefined top or length.
            return lastSection.TopMeasuredDepth + lastSection.Length;
        }




        /// <summary>
        ///     Calculates the total length of tubing (excluding tail pipe)
        /// </summary>
        /// <returns>The total length of the tubing string</returns>
        public double CalcTotalLengthTubingOnly()
        {
            return CalcTotalLengthTubingString(false);
        }





        /// <summary>
        ///     Calculates the total length of tail pipe
        /// </summary>
        /// <returns>The total length of the tail pipe string</returns>
        public double CalcTotalLengthTailPipeString()
        {
            return CalcTotalLengthTubingString(true, true);
        }





        /// <summary>
        ///     Get a list of sections associated with this wellString
        /// </summary>
        public List<TubingSection> GetSections()
        {
            // Advanced well heads return every section. Other well heads leave out tail pipe. Both
            // cases order by Id, not by depth.
            if (Borehole.WellHead.IsAdvancedType())
            {
                return Sections.OrderBy(x => x.Id).ToList();
            }

            return Sections.Where(s => s.SectionType != SectionType.TailPipe).OrderBy(x => x.Id).ToList();
        }





        /// <summary>
        ///     Get tubing/tail pipe sections based on specific type 
        /// </summary>
        public IEnumerable<TubingSection> RetrieveSections(SectionType retrieveType)
        {
            // Delegates to the static overload so the filtering logic can run over any sequence.
            return RetrieveSections(Sections, retrieveType);
        }





        /// <summary>
        ///     Get tubing/tail pipe sections based on specific type (make it static function in order to pass unit test since fully mock entities in unit test and FindOneBy etc.. can't be executed)
        /// </summary>
        public static IEnumerable<TubingSection> RetrieveSections(IEnumerable<TubingSection> sections, SectionType retrieveType)
        {
            // Groups are yielded in a fixed order: tail pipe, tubing, casing, liner, then open
            // hole, each in source order. The result is lazy and re-filters the source on every
            // enumeration. For example, the mask TailPipe|Tubing yields all tail pipe sections
            // first, then all tubing sections.
            if (retrieveType.HasFlag(SectionType.TailPipe))
            {
                foreach (var tailPipe in sections.Where(x => x.IsTailPipe))
                {
                    yield return tailPipe;
                }
            }
            if (retrieveType.HasFlag(SectionType.Tubing))
            {
                foreach (var tubingSection in sections.Where(x => x.IsTubing))
                {
                    yield return tubingSection;
                }
            }

            if (retrieveType.HasFlag(SectionType.Casing))
            {
                foreach (var casing in sections.Where(x => x.SectionType == SectionType.Casing))
                {
                    yield return casing;
                }
            }

            if (retrieveType.HasFlag(SectionType.Liner))
            {
                foreach (var liner in sections.Where(x => x.SectionType == SectionType.Liner))
                {
                    yield return liner;
                }
            }

            if (retrieveType.HasFlag(SectionType.OpenHole))
            {
                foreach (var openHole in sections.Where(x => x.SectionType == SectionType.OpenHole))
                {
                    yield return openHole;
                }
            }
        }

        public IEnumerable<TubingSection> TubingSectionsOnly => Sections.Where(x => x.IsTubing);

        public IEnumerable<TubingSection> TailTubingSectionsOnly => Sections.Where(x => x.IsTailPipe);





        /// <summary>
        ///     Get tubing/tail pipe section list sorted by Inner diameter
        /// </summary>
        public IEnumerable<TubingSection> GetSectionsSortedByDiameter()
        {
            // Only sections whose IsGood is true and whose inner diameter is defined are kept,
            // sorted from smallest to largest diameter. The query is lazy.
            var tubing = (from x in Sections where  x.IsGood && DataHelper.IsNotNaN(x.InnerDiameter) orderby x.InnerDiameter select x);         

            return tubing;
        }





        /// <summary>
        ///     Get all the sections of a certain depth.
        ///     If no string depth is given it will return the deepest defined section at the given depth.
        ///     This should not be used in reagions between sections since the previous section has already given an intensity
        /// </summary>
        /// <param name="depth"></param>
        /// <returns></returns>
        public TubingSection[] GetNonTubingSectionsAtDepth(double depth)
        {
            var sections = new List<TubingSection>();

            // Valid tubing strings and strings whose IsGood is false return an empty array, so
            // only casing-type strings report sections.
            if (!IsGood || IsValidTubing) return sections.ToArray();

            // Non-Advanced well heads exclude tail pipe through GetSections, and tubing sections
            // are skipped explicitly.
            foreach (var section in GetSections())
            {
                if (section.IsTubing) continue;

                // Uses each section's own top depth. Both ends of the interval count, so depth
                // 1000 returns both a 500–1000 section and a 1000–1500 section.
                var topMD = section.TopMeasuredDepth;

                //In- or at section
                if (topMD + section.Length >= depth && topMD + section.Length <= depth ||                 
                    topMD <= depth && topMD + section.Length >= depth)
                {
                    sections.Add(section);
                }
            }

            return sections.ToArray();
        }




        /// <summary>
        /// Bottom depth of the deepest casing section. Because maxDepth starts at 0, a bottom at or
        /// above 0 is never counted. The result is NaN when no casing section qualifies, when
        /// IsGood is false, or when the string is valid tubing.
        /// </summary>
        public double GetDeepestCasing()
        {
            var maxDepth = 0.0;

            if (!IsGood || IsValidTubing) return double.NaN;
            var any = false;
            foreach (var section in Sections.Where(s => s.IsCasing))
            {
                if (DataHelper.IsNaN(section.TopMeasuredDepth) || DataHelper.IsNaN(section.Length)) continue;

                var bottomMD = section.TopMeasuredDepth + section.Length;
                if (bottomMD <= maxDepth) continue;

                any = true;
                maxDepth = bottomMD;
            }

            return any ? maxDepth : double.NaN;


        }

        /// <summary>
        ///     Get all the sections of a certain depth in order with respect to diameter.
        ///     This is needed in situations such as side tracking where there are more than one section at given measured depth
        ///     This should not be used in reagions between sections since the previous section has already given an intensity
        /// </summary>
        /// <param name="depth"></param>
        /// <returns></returns>
        public IEnumerable<TubingSection> GetAllSectionsAtDepthSortedByDiameter(double depth)
        {
            // Lazy iterator: when IsGood is false it yields nothing, otherwise it yields in
            // ascending inner-diameter order.
            if (!IsGood) yield break;

            foreach (var section in GetSectionsSortedByDiameter())
            {
                var topMD = section.TopMeasuredDepth;

                //In- or at section
                if (DataHelper.AlmostGreaterThanOrEqualTo(topMD + section.Length, depth) && DataHelper.AlmostLessThanOrEqualTo(topMD + section.Length, depth) ||
                    DataHelper.AlmostLessThanOrEqualTo(topMD, depth) && DataHelper.AlmostGreaterThanOrEqualTo(topMD + section.Length, depth))
                {
                    yield return section;
                }
            }
        }





        /// <summary>
        ///     Gets nonTubing sections defined between given measured depth ranges
        /// </summary>
        public TubingSection[] GetNonTubingSectionsBetweenDepths(double depth1, double depth2)
        {
            var nonTubing = new List<TubingSection>();

            var min = Math.Min(depth1, depth2);
            var max = Math.Max(depth1, depth2);

            // This check runs before the loop, so a valid tubing string yields nothing here, while
            // a casing string is scanned even when its IsGood is false.
            if (IsValidTubing) return nonTubing.ToArray();

            foreach (var section in GetSections())
            {
                if (section.IsTubing) continue;

                // Each section's own top depth is used, with the same three overlap cases as
                // IsIdDefined. For example, with the range 100–200, a 150–400 section matches
                // because it starts inside the range.
                var topMD = section.TopMeasuredDepth;

                //In- or at section
                if (topMD >= min && topMD < max ||                 
                    topMD + section.Length > min && topMD + section.Length <= max ||                  
                    topMD < min && topMD + section.Length > max)
                {
                    nonTubing.Add(section);
                }
            }

            return nonTubing.ToArray();
        }

        /// <summary>
        ///     Get casing section with deepest measure depth
        /// </summary>
        public TubingSection GetDeepestCasingSection(out double topMD, bool isOpenHoleIncluded = true)
        {
            double end;

            // Tracks the deepest casing section and the deepest section of any other type
            // separately. A section with an undefined top or length counts as ending at 0. Because
            // the comparison uses >=, a later section wins a tie.
            var maxCasingEnd = 0.0;
            var maxLastEnd = 0.0;
            TubingSection casing = null;
            TubingSection other = null;

            foreach (var section in Sections)
            {
                if (!isOpenHoleIncluded && section.SectionType == SectionType.OpenHole) continue;

                end = double.IsNaN(section.Length) || double.IsNaN(section.TopMeasuredDepth) ? 0 : section.Length + section.TopMeasuredDepth;
                if (section.SectionType != SectionType.Casing)
                {
                    if (end >= maxLastEnd)
                    {
                        other = section;
                        maxLastEnd = end;
                    }
                }
                else if (end >= maxCasingEnd)
                {
                    casing = section;
                    maxCasingEnd = end;
                }
            }

            // topMD always reports the chosen casing's top, or 0 when there is none, even when the
            // returned section is not a casing.
            topMD = casing != null && !double.IsNaN(casing.TopMeasuredDepth) ? casing.TopMeasuredDepth : 0;
            // A non-casing section is returned only when it is strictly deeper. For example,
            // casing 0–2000 with open hole 2000–2500 returns the open hole with topMD 0. With
            // isOpenHoleIncluded false, the casing itself is returned. An empty string returns
            // null.
            return maxLastEnd > maxCasingEnd ? other : casing;
        }





        /// <summary>
        ///     Get casing section at the measure depth across all well strings

        /// </summary>
        public TubingSection GetCasingAtDepth(double measuredDepth)
        {
            var foundCasings = new List<TubingSection>();

            // Searches every string of the borehole. Only strings that are not valid tubing can
            // contribute, because GetNonTubingSectionsAtDepth returns an empty array for the
            // others.
            foreach (var wellString in Borehole.WellStrings)
            {
                var foundCasing = wellString.GetNonTubingSectionsAtDepth(measuredDepth);
                if (foundCasing != null)
                    foundCasings.AddRange(foundCasing);
            }

            // Sorting by ascending inner diameter and taking the first result gives the
            // smallest-diameter casing at that depth. Double ordering puts NaN diameters before
            // every number.
            var sorted = (from ts in foundCasings
                          orderby ts.InnerDiameter
                          select ts).ToList();

            return sorted.FirstOrDefault();
        }

        /// <summary>
        ///     Get outer casing section at the measure depth across all well strings
        /// </summary>
        public TubingSection GetOuterCasingAtDepth(double measuredDepth, bool rejectSameBottomDepthAndMeasuredDepth = false)
        {
            var foundCasings = new List<TubingSection>();
            TubingSection lastFoundCasing = null;

            foreach (var wellString in Borehole.WellStrings)
            {
                var foundCasing = wellString.GetNonTubingSectionsAtDepth(measuredDepth);
                if (foundCasing != null)
                {

                    // With the rejection flag set, a casing whose bottom is almost equal to the
                    // depth is held back as a fallback rather than added. When more than one is
                    // held back, the last one encountered is kept.
                    if (rejectSameBottomDepthAndMeasuredDepth)
                    {
                        foreach (var candidate in foundCasing)
                        {
                            var bottomMeasuredDepth = candidate.TopMeasuredDepth + candidate.Length;
                            if (!DataHelper.AlmostEqual(bottomMeasuredDepth, measuredDepth))
                            {
                                foundCasings.Add(candidate);
                            }
                            else
                            {
                                lastFoundCasing = candidate;
                            }

                        }
                    }
                    else
                    {
                        foundCasings.AddRange(foundCasing);
                    }                    
                }
            }

            // The held-back casing is used only when nothing else was found. For example, at depth
            // 1000 with casings 0–1000 and 1000–2000, the second is returned; if only the first
            // exists, it is returned.
            if (foundCasings.Count == 0 && lastFoundCasing != null)
                foundCasings.Add(lastFoundCasing);

            var sorted = (from ts in foundCasings
                          orderby ts.InnerDiameter
                          select ts).ToList();

            // Taking the last result after an ascending sort gives the largest inner diameter,
            // which is the outermost casing.
            return sorted.LastOrDefault();
        }





        /// <summary>
        ///     Get string section with an option to get the nearest section if the depth is: (a) between sections (b) above the first section or (c) below the last section
        /// </summary>
        public TubingSection GetTubingAtDepth(double measuredDepth, bool includeNearest = false, bool excludingEqualBottom=false)
        {
            if (IsValidTubing)
            {
                // A NaN depth cannot be located, so the first section is returned only when
                // includeNearest is set.
                if (DataHelper.IsNaN(measuredDepth))
                {
                    return includeNearest ? Sections.FirstOrDefault() : null;
                }
                var firstTailPipe = FirstTailPipe;
                TubingSection nearest = null;
                var sections = ValidOrderedSections;
                // If no section has a defined top and length, the first section is returned
                // regardless of includeNearest.
                if (!sections.Any()) return Sections.FirstOrDefault();
                // Positions are accumulated from the first valid section's top. Gaps between
                // tubing sections are therefore ignored, except where the tail pipe begins.
                var currentMd = sections.First().TopMeasuredDepth;
                foreach (var section in ValidOrderedSections)
                {
                    // When a tail pipe section starts deeper than the accumulated depth, the
                    // running depth jumps to the first tail pipe's own top. For example, tubing
                    // 0+1000 followed by tail pipe at 1200+300: the tail pipe is matched from 1200
                    // to 1500, and depth 1100 matches nothing.
                    if (nearest != null && section.IsTailPipe && DataHelper.IsNotNaN(currentMd) && (section.TopMeasuredDepth > currentMd))
                    {
                        currentMd = firstTailPipe.TopMeasuredDepth;
                    }
                    // Both ends are inclusive, so at a shared boundary the upper section wins
                    // because it is checked first.
                    if (DataHelper.IsNotNaN(currentMd) && DataHelper.AlmostGreaterThanOrEqualTo(measuredDepth, currentMd, 9) && DataHelper.AlmostLessThanOrEqualTo(measuredDepth, (currentMd + section.Length), 9))
                    {
                        return section;
                    }
                    currentMd += section.Length;
                    nearest = section;
                }

                // The nearest section is the last one visited, which is the deepest valid section.
                return includeNearest ? nearest : null;
            }

            TubingSection tubing = null;

            // For strings that are not valid tubing, each section's own depths are used. Among
            // sections that contain the depth, the one with the smallest inner diameter is kept. A
            // section with a NaN diameter always replaces the current pick.
            foreach (var section in Sections)
            {
                if(!excludingEqualBottom)
                {
                    if (measuredDepth >= section.TopMeasuredDepth && measuredDepth <= (section.TopMeasuredDepth + section.Length))
                    {
                        if (tubing == null || double.IsNaN(section.InnerDiameter) || section.InnerDiameter < tubing.InnerDiameter)
                            tubing = section;
                    }
                }
                else
                {
                    // With excludingEqualBottom set, the bottom becomes exclusive. Depth 1000 then
                    // matches a 1000–2000 section but not a 0–1000 one.
                    if ((measuredDepth >= section.TopMeasuredDepth && measuredDepth < (section.TopMeasuredDepth + section.Length)))
                    {
                        if (tubing == null || double.IsNaN(section.InnerDiameter) || section.InnerDiameter < tubing.InnerDiameter)
                            tubing = section;
                    }
                }
                   
            }

            if (tubing != null || !includeNearest) return tubing;

            // If nothing contains the depth and includeNearest is set, the result is the deepest
            // section chosen by GetDeepestCasingSection.
            return GetDeepestCasingSection(out _);
        }
        


        /// <summary>
        ///     Note: This method is not thread safe since tubingsection may refer to some objects in BP
        ///     Gets a tubing section present between the given range of measured depths
        /// </summary>
        public bool IsTubingSectionDefinedBetweenDepths(double depth1, double depth2, out TubingSection tubingsection)
        {
            tubingsection = null;

            // NaN bounds return false and leave the out value null.
            if (double.IsNaN(depth1) || double.IsNaN(depth2)) return false;

            var inners = new List<TubingSection>();
            var min = Math.Min(depth1, depth2);
            var max = Math.Max(depth1, depth2);

            var topMD = double.NaN;

            foreach (var section in Sections)
            {
                // Leading sections with an undefined top are skipped until one supplies a starting
                // depth. A NaN length makes the running depth NaN again, so the next section's own
                // top restarts the count.
                if (double.IsNaN(topMD))
                    topMD = section.TopMeasuredDepth;

                if (double.IsNaN(topMD))
                    continue;

                if (topMD >= min && topMD < max ||
                    topMD + section.Length > min && topMD + section.Length <= max ||
                    topMD < min && topMD + section.Length > max)
                {
                    inners.Add(section);
                }
                topMD += section.Length;

            }

            // take the first one, if need another properties, implement passing it thro paramter
            tubingsection = inners.FirstOrDefault();

            var invalidSection = inners.Find(item => double.IsNaN(item.InnerDiameter));
            // Returns true only when at least one overlapping section has an undefined inner
            // diameter.
            return (invalidSection != null);
        }




        /// <summary>
        ///     Get outermost tubing section based on outer diameter and id defined
        ///     Returns null if section is not a tubing section
        /// </summary>		
        public TubingSection GetOuterMostTubingSection()
        {
            // Returns null for any string that is not valid tubing.
            if (!IsValidTubing) return null;

            TubingSection outermostTubing = null;
            var outerMostDiameter = 0.0;

            foreach (var section in Sections)
            {
                // Outer diameter is the inner diameter plus twice the wall thickness. For example,
                // inner diameter 3.0 with wall 0.25 gives 3.5. When two sections tie, the first
                // one is kept, and sections missing either value are ignored.
                if (!double.IsNaN(section.InnerDiameter) && !double.IsNaN(section.WallThickness) && section.InnerDiameter + section.WallThickness * 2 > outerMostDiameter)
                {
                    outerMostDiameter = section.InnerDiameter + section.WallThickness * 2;
                    outermostTubing = section;
                }
            }

            return outermostTubing;
        }





        /// <summary>
        ///     Retrieves names of all equipments of a given type which exist in the roundabout network from where this wellstring belongs
        /// </summary>
        public string GenerateUniqueEquipmentName<FacadeType, QueryType>(string baseName)
        where FacadeType : Equipment
        where QueryType : EquipmentAccessor.QueryCriteria, new()
        {            
            // This starts as a read-only empty array. Names are added only after it has been
            // replaced with a HashSet, which happens only when strings were found.
            ICollection<string> existingNames = new string[]{ };

            var wellStrings = GetStringsInNetwork();
            if (wellStrings.Count > 0)
            {
                // Queries FacadeType equipment on every string in the model's networks, not just
                // this one.
                var criteria = new QueryType { WellString = new QueryConstraint<WellString>(wellStrings) };
                existingNames = new HashSet<string>(FacadeAccessor.Query<FacadeType>(DataSource, criteria).Select(x => x.Name));
                // Measurement point names are added as well, so new equipment does not share a
                // name with any measurement point on those strings.
                foreach (var measurement in wellStrings.SelectMany(parent => parent.Measurements))
                {
                    existingNames.Add(measurement.Name);
                }
            }

            // When no strings are found, the unique name is generated against an empty set.
            return DataHelper.GenerateUniqueName(baseName, existingNames);
        }





        #endregion

        #region Functions (Tubing Sections Delete)
        /// <summary>
        /// Touch/Change event handler, It will monitor the WellString FlowPath change  
        /// </summary>
        private void WellString_Changing(object sender, DomainObjectChangeEventArgs e)
        {
            // Reacts only when the change reports a property name equal to
            // CoreStrings.FlowDirectionType, and then runs the well head's flow-direction handling
            // for Advanced wells.
            if (e.PropertyNames.Any(x => x == CoreStrings.FlowDirectionType))
            {
                Borehole.WellHead.AnnulusOrOuterTubingFlowDirectionForAdvancedWell();
            }
        }
        /// <summary>
        ///     Whenever a single tubing section gets deleted, we need to make sure that we also delete all sister tubing sections 
        /// </summary>        
        public void OnTubingSectionDeleting(TubingSection ts)
        {
            // The flag is set while a bulk delete started by this string or its sister is running,
            // so the cascade does not trigger itself again.
            if (m_IsDeletedInvalidSections)  //make sure that it is only run once!
                return;
            // Ignores sections whose owning string has IsGood false or belongs to a different
            // string.
            if (!ts.WellString.IsGood || ts.WellString.Id != Id)
                return;

            var sisterWellString = GetSisterTubingString();

            // Does nothing without a sister, or when this deletion leaves at least one section
            // that is not tail pipe on this string.
            if (sisterWellString == null || !NeedToDeleteSisterTubingSection(new[] { ts }))
                return;

            // The flags on both strings are raised before the transaction, so deleting the
            // sister's sections does not call back into this handler from either side. All of the
            // sister's sections are removed, tail pipe included.
            using (DisableFlowPathRecalculation())
            using (sisterWellString.DisableFlowPathRecalculation())
            using (var tx = NuDataManager.NewTransaction())
            {
                FacadeAccessor.DeleteAll(sisterWellString.Sections);

                tx.Commit();
            }
        }
        /// <summary>
        /// Whenever user tries to delete a tubing section already in Advanced Well ,if the whole string's non-tailpipe sections get deleted, we need to delete its related tail pipe
        /// </summary>        
        public bool NeedToDeleteSisterTubingSection(IEnumerable<TubingSection> toBeDeletedSections)
        {
            // Without a sister (single string or no second string found) the answer is always
            // false.
            var sisterWellString = GetSisterTubingString();
            if (sisterWellString == null)
            {
                return false;
            }
            // True when every section that is not tail pipe is in the deletion list. For example,
            // with non-tail-pipe sections A and B, deleting A and B gives true, deleting only A
            // gives false, and a string with no such sections gives true for any list.
            var retainedSections = NoneTailPipeSections.Except(toBeDeletedSections);

            return !retainedSections.Any();
        }


        /// <summary>
        /// Single-string completions name the section in the prompt. Dual strings get the
        /// long/short prompt, and every other case gets the outer/inner prompt.
        /// </summary>
        public string GetDeleteWarningMessageForTubingSection(TubingSection ts)
        {
            if (Borehole.TubingConfig == TubingConfigType.SingleString)
                return string.Format(CoreStrings.DeleteItemName, ts.Name);
            if (IsShortString || IsLongString)
                return CoreStrings.DeleteBothLongAndShortStringsPrompt;
            return CoreStrings.DeleteBothOuterAndInnerStringsPrompt;
        }

        public void DeleteTubingSections(IEnumerable<TubingSection> tubingSections)
        {
            // The sister and the cascade decision are computed before anything is deleted, because
            // after deletion Sections no longer contains the listed sections.
            var sisterWellString = GetSisterTubingString();
            var deleteSisterWellString = NeedToDeleteSisterTubingSection(tubingSections);

            // The listed sections and any cascaded sister sections are deleted in one transaction.
            // Only the sister's sections that are not tail pipe are removed here, unlike
            // OnTubingSectionDeleting, which removes all of them.
            using (var tx = NuDataManager.NewTransaction())
            using (DisableFlowPathRecalculation())
            {
                FacadeAccessor.DeleteAll(tubingSections);
                if (sisterWellString != null && deleteSisterWellString)
                {
                    using (sisterWellString.DisableFlowPathRecalculation())
                    {
                        FacadeAccessor.DeleteAll(sisterWellString.NoneTailPipeSections);
                    }
                }
                tx.Commit();
            }
        }

        public WellString GetSisterTubingString()
        {
            // Dual and concentric completions return the first string in the current configuration
            // whose Id differs from this one, or null if there is none. Single strings have no
            // sister, and any other configuration throws.
            switch (Borehole.TubingConfig)
            {
                case TubingConfigType.SingleString:
                    return null;
                case TubingConfigType.DualString:
                case TubingConfigType.ConcentricTubing:
                    return Borehole.TubingWellStringsForCurrentConfiguration.FirstOrDefault(x => x.Id != Id);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
        #endregion

        private void TryMarkOutletEquipmentAndHeadJunctionAsInValidated(object ex)
        {
            // Nothing is done when the borehole is missing or its IsGood is false.
            if (Borehole == null || !Borehole.IsGood)
                return;

            //As equipment relations is now cached, we need to manually mark these two equipments InValidated for flow path recalculation
            //Ideally this should be taken care of within ValidationService.RefreshResults.RecalculateFlowPathItemPosition deep in the RegenerateFlowpath call.

            Borehole?.ForceRecalculateFlowPath();

            //Possibly required in absence of forced recalculations
            var vs = ServiceDirectory.GetService<IValidationService>();
            // The well head is queued for validation only when both the well head and the
            // validation service are available.
            if (Borehole?.WellHead != null && vs != null)
                vs.QueueInToBeValidatedItem(Borehole.WellHead);
        }

        internal TubingSection CreateSection(string name, double topMeasuredDepth, string generateName)
        {
            // Only a null name triggers generation, so an empty string is stored as given.
            // Generated names avoid every tubing section name on the model's strings.
            if (name == null)
            {
                ICollection<string> deleted = new string[] { };
                var wellStrings = GetStringsInNetwork();
                if (wellStrings.Count > 0)
                {
                    var criteria = new TubingSectionAccessor.QueryCriteria { WellString = new QueryConstraint<WellString>(wellStrings) };
                    deleted = new HashSet<string>(FacadeAccessor.Query<TubingSection>(DataSource, criteria).Select(x => x.Name));
                }
                name = DataHelper.GenerateUniqueName(generateName, deleted);
            }
            // Write access is checked before the section is created. The section then gets its
            // name, owner, top depth and a fixed default roughness.
            Util.WriteAccess(this, false);
            var section = FacadeAccessor.Create<TubingSection>(DataSource);
            section.Name = name;
            section.WellString = this;
            section.TopMeasuredDepth = topMeasuredDepth;
            section.Roughness = 2.54e-05;
            return section;
        }


        

        internal ICollection<WellString> GetStringsInNetwork()
        {
            // Walks model, then networks, then well heads, then boreholes, then well strings,
            // stopping with the empty array as soon as a stage is missing or empty.
            ICollection<WellString> wellStrings = new WellString[] { };
            var model = Borehole?.WellHead?.Network?.Model;
            if (model != null)
            {
                var networkCriteria = new WellHeadAccessor.QueryCriteria { Network = new QueryConstraint<Network>(model.Networks) };
                var wellHeads = FacadeAccessor.Query<WellHead>(DataSource, networkCriteria);
                if (wellHeads.Count > 0)
                {
                    var boreholeCriteria = new BoreholeAccessor.QueryCriteria { WellHead = new QueryConstraint<WellHead>(wellHeads) };
                    var boreholes = FacadeAccessor.Query<Borehole>(DataSource, boreholeCriteria);
                    if (boreholes.Count > 0)
                    {
                        WellStringAccessor.QueryCriteria wellStringCriteria = new WellStringAccessor.QueryCriteria { Borehole = new QueryConstraint<Borehole>(boreholes) };
                        wellStrings = FacadeAccessor.Query<WellString>(DataSource, wellStringCriteria);
                    }
                }
            }

            return wellStrings;
        }


        internal TubingSection[] GetSectionsBetweenDepths(double topDepth, double bottomDepth)
        {
            var foundSections = new List<TubingSection>();

            double min = Math.Min(topDepth, bottomDepth);
            double max = Math.Max(topDepth, bottomDepth);

            // Only valid tubing strings are scanned, so casing strings always return an empty
            // array.
            if (IsValidTubing)
            {
                // Positions are accumulated from the first section's top in collection order, and
                // the same three overlap cases as IsIdDefined are used.
                double? topMD = null;
                foreach (var section in Sections)
                {
                    if (topMD == null)
                        topMD = section.TopMeasuredDepth;

                    if (topMD >= min && topMD < max ||
                        topMD + section.Length > min && topMD + section.Length <= max ||
                        topMD < min && topMD + section.Length > max)
                    {
                        foundSections.Add(section);
                    }

                    var currentSectionLenght = section.Length;
                    topMD += currentSectionLenght;
                }
            }           

            return foundSections.ToArray();
        }

        /// <summary>
        /// Gets valid sections sorted in order
        /// </summary>
        public IEnumerable<TubingSection> ValidOrderedSections => 
            from section in Sections
            where DataHelper.IsNotNaN(section.TopMeasuredDepth) && DataHelper.IsNotNaN(section.Length)
            orderby section.TopMeasuredDepth
            select section;

        /// <summary>
        /// The shallowest tail pipe among sections with a defined top and length. HasTailPipe
        /// relies on it, so a tail pipe with an undefined top or length is not counted.
        /// </summary>
        public TubingSection FirstTailPipe => ValidOrderedSections.FirstOrDefault(s => s.IsTailPipe);

        public bool HasTailPipe => FirstTailPipe != null;

        public IEnumerable<TubingSection> NoneTailPipeSections => Sections.Where(s => !s.IsTailPipe);

        public IEnumerable<TubingSection> TailPipeSections => Sections.Where(s => s.IsTailPipe);

        /// <summary>
        ///     Gets all the equipments which are completely in the range
        /// </summary>
        /// <returns></returns>
        public IEnumerable<Equipment> EquipmentsInRange()
        {
            // Tail pipe is excluded unless the well head is Advanced. The result keeps equipment
            // that lies in the range of at least one valid section.
            var sections = ValidOrderedSections;
            if (!Borehole.WellHead.IsAdvancedType())
            {
                sections = sections.Where(s => !s.IsTailPipe);
            }
            // The section filter is lazy. It is checked for emptiness here and then re-evaluated
            // for each piece of equipment while the result is enumerated.
            if (sections.Any())
            {
                return DownholeEquipment.Where(e => sections.Any(s => s.EquipmentInRange(e)));
            }
            return Enumerable.Empty<Equipment>();
        }

        /// <summary>
        ///     Gets all the equipments which are completely in the tail pipe section
        /// </summary>
        /// <returns></returns>
        public IEnumerable<Equipment> EquipmentsInRangeTailPipeOnly()
        {
            // Only Advanced well heads have tail pipe equipment here; every other well head
            // returns an empty sequence.
            if (!Borehole.WellHead.IsAdvancedType()) return Enumerable.Empty<Equipment>();
            var sections = ValidOrderedSections.Where(s => s.IsTailPipe);
            if (sections.Any())
            {
                return DownholeEquipment.Where(e => sections.Any(s => s.EquipmentInRange(e)));
            }
            return Enumerable.Empty<Equipment>();
        }

        /// <summary>
        ///     Gets all the equipments which are not in the tail pipe
        /// </summary>
        /// <returns></returns>
        public IEnumerable<Equipment> EquipmentsInRangeNotTailPipe(DoubleRange range = null)
        {
            // The section list is materialised once, so each equipment check does not re-query
            // Sections.
            var sections = ValidOrderedSections.Where(s => !s.IsTailPipe).ToList();
            if (!sections.Any()) return Enumerable.Empty<Equipment>();
            var result = DownholeEquipment.Where(e => sections.Any(s => s.EquipmentInRange(e)));
            if (range != null)
            {
                // The optional range then filters by each item's Depth.
                result = result.Where(e => range.IsWithin(e.Depth));
            }

            return result;
        }

        /// <summary>
        /// Gets all the active equipments which are in the range
        /// </summary>
        /// <returns></returns>
        public IEnumerable<Equipment> ActiveEquipmentsInRange(DoubleRange range, bool orderByDepth = true)
        {
            
            // Unlike the other range methods, this does not check the sections. It filters
            // downhole equipment by activity and by the range test on its Location, and by default
            // sorts by location depth. The range must not be null.
            var filteredList = DownholeEquipment.Where(e => IsEquipmentActive(e)&&range.IsWithin(e.Location));
            if(!orderByDepth) return filteredList;
            return filteredList.OrderBy(e=>e.Location.Depth);
        }

        public IEnumerable<Equipment> EquipmentsInRangeNotTailPipeOrderedByDepth(DoubleRange range = null)
        {
            // Items with no location or an undefined depth are dropped before sorting, so every
            // item in the result has a usable depth.
            var x = EquipmentsInRangeNotTailPipe(range).
                          Where((Equipment e) => IsEquipmentActive(e) && e.Location != null && DataHelper.IsNotNaN(e.Location.Depth) ).
                OrderBy(e => e.Location.Depth);         
            return x;
        }

        /// <summary>
        /// Gets if the item is an equipment & if item is sliding sleeve then is item's state open
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static bool IsEquipmentActive(NamedItem item)
        {
            // Sliding sleeves count as active only when open. Every other item uses IsActive.
            if (item is SlidingSleeve slidingSleeve) return slidingSleeve.IsOpen;
            return item.IsActive;
        }
        /// <summary>
        ///     Gets all the equipments of a certain type which are not in the tail pipe
        /// </summary>
        /// <returns></returns>
        public IEnumerable<T> EquipmentsInRangeNotTailPipeOrderedByDepth<T>(DoubleRange range = null)
            where T : Equipment
        {
            // OfType keeps the depth order of the underlying sequence.
            return EquipmentsInRangeNotTailPipeOrderedByDepth(range).OfType<T>();
        }

        public string GetCriteriaNameForGasLiftInjection()
        {
            // Long strings get the long base name, short strings the short one, and all others the
            // plain gas lift injection base name.
            if (IsLongString)
                return CoreResourceStrings.EquipmentDataType_GasLiftInjection_Long_SN; 
            return IsShortString ? CoreResourceStrings.EquipmentDataType_GasLiftInjection_Short_SN : CoreResourceStrings.EquipmentDataType_GasLiftInjection_SN; 
        }

        public bool IsActiveESPWithSeparatorBelowDepth(EquipmentLocation location)
        { 
            // True if any active ESP with a gas separator sits deeper than the given location,
            // using a tolerant greater-than on depth.
            return DownholeEquipment.OfType<ESP>().Any(p => p.IsActive && p.HasGasSeparator && DataHelper.AlmostGreaterThan(p.Location.Depth, location.Depth)); 
        }

        public override string SensitivityDisplayName
        {
            get
            {
                // Injection strings are labelled as inlets and all others as outlets. For example,
                // an injection string whose stream is "X" gives "X - " followed by the inlet
                // label.
                var inletOutlet = (FlowDirectionType == FlowDirectionType.Injection)
                     ? CoreStrings.SystemPerformance_Sensitivity_Inlet : CoreStrings.SystemPerformance_Sensitivity_Outlet;
                return $"{StreamName} - {inletOutlet}";
            }
        }

        internal WellString(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// This constructor passes a null accessor to the base class.
        /// </summary>
        internal WellString(IDomainObjectImpl domainObjectImpl) : base((IFacadeAccessor)null, domainObjectImpl)
        {
        }

        /// <summary>
        /// All stored values live on the implementation object; this facade converts between the
        /// two forms.
        /// </summary>
        private IImplWellString Impl => (IImplWellString)Implementation;

        public static Type InterfaceType => typeof(IImplWellString);

        public Borehole Borehole
        {
            // The borehole is stored as its implementation and converted back to a facade on every
            // read.
            get { return base.FacadeAccessor.Host.Admin.ToFacade<Borehole>(Impl.Borehole); }
            set
            {
                // Write access is checked before the implementation is changed.
                Util.WriteAccess(this);
                Impl.Borehole = (IImplBorehole)base.FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        [Description("Check Valve Setting")]
        public CheckValveOptions CheckValveSetting
        {
            get { return Impl.CheckValveSetting; }
            set
            {
                Util.WriteAccess(this);
                Impl.CheckValveSetting = value;
            }
        }

        public FlowDirectionType FlowDirectionType
        {
            get { return Impl.FlowDirectionType; }
            set
            {
                Util.WriteAccess(this);
                // The previous value is captured before the write. After the write, the borehole's
                // flow path is recalculated and the well head is queued for validation.
                object oldValue = Impl.FlowDirectionType;
                Impl.FlowDirectionType = value;
                TryMarkOutletEquipmentAndHeadJunctionAsInValidated(oldValue);
            }
        }

        /// <summary>
        /// Facade produced from a null implementation.
        /// </summary>
        public virtual WellString NullObject => base.FacadeAccessor.Host.Admin.ToFacade<WellString>((IDomainObjectImpl)null);

        public string OutletEquipmentId
        {
            get { return Impl.OutletEquipmentId; }
            set
            {
                Util.WriteAccess(this);
                Impl.OutletEquipmentId = value;
            }
        }

        public Source StreamOutlet
        {
            get { return base.FacadeAccessor.Host.Admin.ToFacade<Source>(Impl.StreamOutlet); }
            set
            {
                Util.WriteAccess(this);
                Impl.StreamOutlet = (IImplSource)base.FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        public TubingSectionsType TubingSectionsType
        {
            get { return Impl.TubingSectionsType; }
            set
            {
                Util.WriteAccess(this);
                Impl.TubingSectionsType = value;
            }
        }

        /// <summary>
        /// Defined as the negation of ==, so the two operators always agree.
        /// </summary>
        public static bool operator !=(WellString wellString1, WellString wellString2)
        {
            return !(wellString1 == wellString2);
        }

        /// <summary>
        /// Equality is delegated to the domain object helper rather than to reference equality.
        /// </summary>
        public static bool operator ==(WellString wellString1, WellString wellString2)
        {
            return OdtDomainObjectBase.OperatorEqualEqualHelper(wellString1, wellString2);
        }

        /// <summary>
        /// Registers getters by property name. Dictionary.Add throws on a duplicate key, which is
        /// why DurableId is only added when it is not already present.
        /// </summary>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add(nameof(OutletEquipmentId), me => (me as WellString).OutletEquipmentId);
            dict.Add(nameof(TubingSectionsType), me => (me as WellString).TubingSectionsType);
            dict.Add(nameof(FlowDirectionType), me => (me as WellString).FlowDirectionType);
            dict.Add(nameof(CheckValveSetting), me => (me as WellString).CheckValveSetting);
            dict.Add(nameof(Borehole), me => (me as WellString).Borehole);
            dict.Add(nameof(StreamOutlet), me => (me as WellString).StreamOutlet);
            dict.Add(nameof(DownholeEquipment), me => (me as WellString).DownholeEquipment);
            dict.Add(nameof(Measurements), me => (me as WellString).Measurements);
            dict.Add(nameof(Sections), me => (me as WellString).Sections);
            if (!dict.ContainsKey(nameof(DurableId)))
            {
                dict.Add(nameof(DurableId), me => (me as WellString).DurableId);
            }
            base.GetAttributeValue(dict);
        }

        /// <summary>
        /// Dropping the cached collection wrappers makes the next access go back to the
        /// implementation.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
            m_DownholeEquipment = null;
            m_Measurements = null;
            m_Sections = null;
        }

        /// <summary>
        /// Only the scalar and reference properties get setters. The three collections and
        /// DurableId can be read through the dictionary but not assigned. Indexer assignment
        /// overwrites entries that already exist.
        /// </summary>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            dict[nameof(OutletEquipmentId)] = (me, value) => (me as WellString).OutletEquipmentId = (string)value;
            dict[nameof(TubingSectionsType)] = (me, value) => (me as WellString).TubingSectionsType = (TubingSectionsType)value;
            dict[nameof(FlowDirectionType)] = (me, value) => (me as WellString).FlowDirectionType = (FlowDirectionType)value;
            dict[nameof(CheckValveSetting)] = (me, value) => (me as WellString).CheckValveSetting = (CheckValveOptions)value;
            dict[nameof(Borehole)] = (me, value) => (me as WellString).Borehole = (Borehole)value;
            dict[nameof(StreamOutlet)] = (me, value) => (me as WellString).StreamOutlet = (Source)value;
            base.SetAttributeValue(dict);
        }

        public override bool Equals(object o)
        {
            // A non-null object of another type is never equal. A null argument is passed to ==
            // along with this instance.
            var other = o as WellString;
            if (o != null && (object)other == null) return false;
            return this == other;
        }

        public override int GetHashCode()
        {
            // The hash comes from DurableId.
            return DurableId.GetHashCode();
        }

        /// <summary>
        /// These return the implementation's raw collections.
        /// </summary>
        private IDomainObjectCollection<IImplEquipment> GetDownholeEquipmentImpl()
        {
            return Impl.DownholeEquipment;
        }

        private IDomainObjectCollection<IImplMeasurementPoint> GetMeasurementsImpl()
        {
            return Impl.Measurements;
        }

        private IDomainObjectCollection<IImplTubingSection> GetSectionsImpl()
        {
            return Impl.Sections;
        }
    }
}
