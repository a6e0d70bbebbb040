/*
 * Holds one flow-correlation setup for a network: a horizontal and a vertical multiphase
 * correlation, a single-phase correlation and a swap angle. It also carries static catalogs of
 * correlation names, and rename pairs that map old correlation names to current ones. On a fresh
 * create, Initialize builds the three child correlation objects, using defaults that
 * GetDefaultFlowCorrelations reads from app settings or else from the constants. Every instance
 * property reads and writes through the implementation object that lnkq casts, converting between
 * facade and implementation objects on each access. The attribute getter and setter dictionaries
 * expose those same properties by name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Tuple = System.Tuple;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public partial class FlowCorrelation : NamedItem, IFlowCorrelation
    {
        #region Public Const Members
        /// <summary>
        /// These four constants are the fallback defaults that GetDefaultFlowCorrelations returns
        /// when an app-settings pair is incomplete.
        /// </summary>
        public const string DefaultVerticalCorrelationSource = "TUFFP Unified";
        public const string DefaultVerticalCorrelation = "TUFFP v. 2024 3-Phase";
        public const string DefaultHorizontalCorrelationSource = "TUFFP Unified";
        public const string DefaultHorizontalCorrelation = "TUFFP v. 2024 3-Phase";
        /// <summary>
        /// BjaCorrelationSource is the source name the converters test for. The two BJA defaults
        /// are entries of the BJA arrays below, for example "Hagedorn &amp; Brown" at index 3 of
        /// VerticalBjaCorrelations.
        /// </summary>
        public const string BjaCorrelationSource = "BJA";
        public const string BjaDefaultVerticalCorrelation = "Hagedorn & Brown";
        public const string BjaDefaultHorizontalCorrelation = "Beggs & Brill Revised";
        #endregion
        #region Private data member
        /// <summary>
        /// In each deprecated pair, Item1 is an old stored correlation name and Item2 is the name
        /// that replaces it.
        /// </summary>
        private static readonly Tuple<string, string>[] DeprecatedOlgasThreePhase = new[]
        {
            Tuple.Create("MultiPhaseFlow_TUFFP v. 2019 (January) 3-Phase", "MultiPhaseFlow_TUFFP v. 2021 3-Phase"),
            Tuple.Create("MultiPhaseFlow_TUFFP v. 2020 (September) 3-Phase", "MultiPhaseFlow_TUFFP v. 2021 3-Phase"),
            Tuple.Create("MultiPhaseFlow_TUFFP v. 2021 2(February) 3-Phase", "MultiPhaseFlow_TUFFP v. 2021 3-Phase"),
        };
        /// <summary>
        /// In each Latest tuple, Item1 is the stored correlation name and Item2 is its display
        /// form, so the tuple links an internal name to the text shown for it.
        /// </summary>
        private static readonly Tuple<string,string> LatestOlgasThreePhase = Tuple.Create("MultiPhaseFlow_TUFFP v. 2024 3-Phase", "3-Phase TUFFP: May 2024");
        private static readonly Tuple<string, string>[] DeprecatedOlgasTwoPhase = new[]
        {
            Tuple.Create("MultiPhaseFlow_TUFFP v. 2019 (January) 2-Phase", "MultiPhaseFlow_TUFFP v. 2021 2-Phase"),
            Tuple.Create("MultiPhaseFlow_TUFFP v. 2020 (September) 2-Phase", "MultiPhaseFlow_TUFFP v. 2021 2-Phase"),
            Tuple.Create("MultiPhaseFlow_TUFFP v. 2021 (February) 2-Phase", "MultiPhaseFlow_TUFFP v. 2021 2-Phase"),
        };
        private static readonly Tuple<string, string> LatestOlgasTwoPhase = Tuple.Create("MultiPhaseFlow_TUFFP v. 2024 2-Phase", "2-Phase TUFFP: May 2024");
        /// <summary>
        /// The two deprecated Leda arrays share the same old name, so the array a caller picks
        /// decides whether it maps to the 2-phase or the 3-phase display name.
        /// </summary>
        private static readonly Tuple<string, string>[] DeprecatedLedaTwoPhase = new[]
        {
            Tuple.Create("ehydTools_TUFFP v. March 2020", "2-Phase TUFFP: May 2024"),
        };
        private static readonly Tuple<string, string> LatestLedaTwoPhase = Tuple.Create("2-Phase TUFFP: May 2024", "2-Phase TUFFP: May 2024");
        private static readonly Tuple<string, string>[] DeprecatedLedaThreePhase = new[]
        {
            Tuple.Create("ehydTools_TUFFP v. March 2020", "3-Phase TUFFP: May 2024"),
        };
        private static readonly Tuple<string, string> LatestLedaThreePhase = Tuple.Create("3-Phase TUFFP: May 2024", "3-Phase TUFFP: May 2024");

        /// <summary>
        /// The position of each entry matters: the converters cast the list index straight to an
        /// enum value, so reordering, inserting or removing an entry changes which enum member a
        /// name maps to.
        /// </summary>
        private static readonly string[] HorizontalBjaCorrelations = new[]
        {
            "Beggs & Brill Original",
            "Beggs & Brill Revised",
            "Oliemans",
            "Dukler - No Slip",
            "Dukler",
            "Spedding & Nicholson",
            "Mandhane",
            "Eaton",
            "Tulsa Fallah",
            "Baker",
            "Lockhart & Martinelli"
        };

        private static readonly string[] VerticalBjaCorrelations = new[]
        {
            "Orkizewski",
            "Beggs & Brill Original",
            "Mukherjee & Brill",
            "Hagedorn & Brown",
            "Aziz",
            "Chierici - Ciucci",
            "Ansari",
            "Gray",
            "Asheim",
            "Oliemans",
            "Mandhane",
            "Tulsa Fallah"
        };

        private static readonly string[] HorizontalTulsaCorrelations = new[]
        {
            "Beggs & Brill Revised",
            "Spedding & Nicholson",
            "Tulsa Fallah"
        };

        private static readonly string[] VerticalTulsaCorrelations = new[]
        {
            "Beggs & Brill Revised",
            "Chien",
            "Mukherjee & Brill",
            "Gregory",
            "Lawal - Dispersed Bubble",
            "Tulsa Fallah",
            "Lawal - Annular"
        };

        /// <summary>
        /// Lists the correlation names that the single-phase correlation can take; Initialize picks
        /// "Colebrook-White" from it as the default.
        /// </summary>
        private static readonly string[] SinglePhaseCorrelationNames = new[]
        {
            "Compressible Fluid",
            "Colebrook-White",
            "Haaland",
            "Chen",
            "Chenoweth-Martin",
            "Panhandle A",
            "Panhandle B"
        };

        /// <summary>
        /// The name arrays and the display-name arrays line up by position: 3-phase first and
        /// 2-phase second, the same pairing that the LatestOlgas tuples hold.
        /// </summary>
        private static readonly string[] HorizontalPhaseCorrelationNames = new[]
        {
            "MultiPhaseFlow_TUFFP v. 2024 3-Phase",
            "MultiPhaseFlow_TUFFP v. 2024 2-Phase"
        };

        private static readonly string[] VerticalPhaseCorrelationNames = new[]
        {
            "MultiPhaseFlow_TUFFP v. 2024 3-Phase",
            "MultiPhaseFlow_TUFFP v. 2024 2-Phase"
        };

        private static readonly string[] HorizontalPhaseCorrelationDisplayNames = new string[]
        {
            "3-Phase TUFFP: May 2024",
            "2-Phase TUFFP: May 2024"
        };

        private static readonly string[] VerticalPhaseCorrelationDisplayNames = new string[]
        {
            "3-Phase TUFFP: May 2024",
            "2-Phase TUFFP: May 2024"
        };

        #endregion

        #region Public Property
        /// <summary>
        /// Yields the horizontal name and then the vertical name, skipping a correlation that is
        /// null or has an empty name, so the sequence holds zero, one or two items.
        /// </summary>
        public IEnumerable<string> MultiPhaseCorrelationNames()
        {
            if (this.HorizontalFlowCorrelation != null && !string.IsNullOrEmpty(this.HorizontalFlowCorrelation.Correlation))
            {
                yield return this.HorizontalFlowCorrelation.Correlation;
            }

            if (this.VerticalFlowCorrelation != null && !string.IsNullOrEmpty(this.VerticalFlowCorrelation.Correlation))
            {
                yield return this.VerticalFlowCorrelation.Correlation;
            }
        }

        /// <summary>
        /// The name test is case-insensitive because of ToLower. All returns true on an empty
        /// sequence, so this reports true when neither multiphase correlation has a name.
        /// </summary>
        public bool IsThreePhaseOnly
        {
            get
            {
                return this.MultiPhaseCorrelationNames()
                    .All(name => name.ToLower().Contains("three"));
            }
        }
        
        /// <summary>
        /// These static getters return the shared arrays and tuples themselves rather than copies.
        /// </summary>
        public static Tuple<string, string>[] DeprecatedOlgas3Phase
        {
            get { return FlowCorrelation.DeprecatedOlgasThreePhase; }
        }

        public static Tuple<string, string> LatestOlgas3Phase
        {
            get { return FlowCorrelation.LatestOlgasThreePhase; }
        }

        public static Tuple<string, string>[] DeprecatedOlgas2Phase
        {
            get { return FlowCorrelation.DeprecatedOlgasTwoPhase; }
        }

        public static Tuple<string, string> LatestOlgas2Phase
        {
            get { return FlowCorrelation.LatestOlgasTwoPhase; }
        }

        public static Tuple<string, string>[] DeprecatedLeda2Phase
        {
            get { return FlowCorrelation.DeprecatedLedaTwoPhase; }
        }

        public static Tuple<string, string> LatestLeda2Phase
        {
            get { return FlowCorrelation.LatestLedaTwoPhase; }
        }

        public static Tuple<string, string>[] DeprecatedLeda3Phase
        {
            get { return FlowCorrelation.DeprecatedLedaThreePhase; }
        }

        public static Tuple<string, string> LatestLeda3Phase
        {
            get { return FlowCorrelation.LatestLedaThreePhase; }
        }

        public static string[] HorizontalCorrelationsBja
        {
            get { return FlowCorrelation.HorizontalBjaCorrelations; }
        }

        public static string[] VerticalCorrelationsBja
        {
            get { return FlowCorrelation.VerticalBjaCorrelations; }
        }

        public static string[] HorizontalCorrelationsTulsa
        {
            get { return FlowCorrelation.HorizontalTulsaCorrelations; }
        }

        public static string[] VerticalCorrelationsTulsa
        {
            get { return FlowCorrelation.VerticalTulsaCorrelations; }
        }

        public static string[] SinglePhaseCorrelations
        {
            get { return FlowCorrelation.SinglePhaseCorrelationNames; }
        }

        public static string[] HorizontalPhaseCorrelations
        {
            get { return FlowCorrelation.HorizontalPhaseCorrelationNames; }
        }

        public static string[] VerticalPhaseCorrelations
        {
            get { return FlowCorrelation.VerticalPhaseCorrelationNames; }
        }

        public static string[] HorizontalPhaseCorrelationsDisplayName
        {
            get { return FlowCorrelation.HorizontalPhaseCorrelationDisplayNames; }
        }

        public static string[] VerticalPhaseCorrelationsDisplayName
        {
            get { return FlowCorrelation.VerticalPhaseCorrelationDisplayNames; }
        }

        #endregion
        #region Methods

        #region Public Method
        /// <summary>
        /// Runs the base initialization first, then fills in defaults only for a brand-new object;
        /// a clone keeps the values copied from its source.
        /// </summary>
        public override void Initialize(bool isCreate, bool isClone)
        {
            base.Initialize(isCreate, isClone);

            if (isCreate && !isClone)
            {
                // The host service is needed to reach the accessors that create the child
                // correlation objects in this object's DataSource.
                var host = NuSystem.GetService<IDomainObjectHost>();

                // obtain vertical, horizontal flow correlation sources from App.config
                string vertFlowCorrSrc, vertFlowCorr, horiFlowCorrSrc, horiFlowCorr;
                // Each direction's source and correlation come from app settings as a pair, or
                // else from the constants.
                FlowCorrelation.GetDefaultFlowCorrelations(out vertFlowCorrSrc, out vertFlowCorr, out horiFlowCorrSrc, out horiFlowCorr);

                // The horizontal and vertical objects are built the same way and differ only in
                // the source and correlation they are given.
                MultiPhaseFlowCorrelation horizontalFlowCorrelation = MultiPhaseFlowCorrelationAccessor.GetFacadeAccessor(host).Create(this.DataSource);
                horizontalFlowCorrelation.CorrelationSource = horiFlowCorrSrc;
                horizontalFlowCorrelation.Correlation = horiFlowCorr;
                horizontalFlowCorrelation.FrictionFactor = 1.0; //default friction factor
                horizontalFlowCorrelation.HoldupFactor = 1.0; //default holdup facor

                MultiPhaseFlowCorrelation verticalFlowCorrelation = MultiPhaseFlowCorrelationAccessor.GetFacadeAccessor(host).Create(this.DataSource);
                verticalFlowCorrelation.CorrelationSource = vertFlowCorrSrc;
                verticalFlowCorrelation.Correlation = vertFlowCorr;
                verticalFlowCorrelation.FrictionFactor = 1.0; //default friction factor
                verticalFlowCorrelation.HoldupFactor = 1.0; //default holdup facor

                // 0.785398163 radians is π/4, the midpoint of the 0 to π/2 range that the
                // SwapAngle validator allows.
                this.SwapAngle = 0.785398163; //default angle is 45 degrees
                SinglePhaseFlowCorrelation singlePhaseFlowCorrelation = SinglePhaseFlowCorrelationAccessor.GetFacadeAccessor(host).Create(this.DataSource);
                // The remaining efficiency and drag factors default to 1.0 and CFactor to 100.0,
                // so a new object starts with neutral multipliers.
                singlePhaseFlowCorrelation.Correlation = "Colebrook-White";
                singlePhaseFlowCorrelation.PanHandleAEfficiency = 1.0;//default efficiency
                singlePhaseFlowCorrelation.PanHandleBEfficiency = 1.0;//default efficiency
                singlePhaseFlowCorrelation.AGADragFactor = 1.0;//default efficiency
                singlePhaseFlowCorrelation.CFactor = 100.0;//default coefficient
                singlePhaseFlowCorrelation.WeymouthEfficiency = 1.0;//default efficiency
                // A blank or whitespace name is replaced so that the object is never left unnamed.
                if (string.IsNullOrWhiteSpace(this.Name))
                {
                    this.Name = "Object";
                }

                this.IsActive = true;

                // The children are attached only after they are fully set up, through the property
                // setters, which run Util.WriteAccess and convert each facade to its
                // implementation.
                this.HorizontalFlowCorrelation = horizontalFlowCorrelation;
                this.SinglePhaseFlowCorrelation = singlePhaseFlowCorrelation;
                this.VerticalFlowCorrelation = verticalFlowCorrelation;
            }

        }

        /// <summary>
        /// Maps the source names "BJA" and "Market Supply" to "TUFFP Unified", and the two listed
        /// API-style sources to "API"; any other input, null included, comes back unchanged.
        /// </summary>
        public static string GetProperCorrelationSourceName(string origSourceName)
        {
            // The comparison is done by MultiPhaseFlowCorrelation.CompareCorrelation, so its
            // matching rules apply here rather than plain string equality.
            if (MultiPhaseFlowCorrelation.CompareCorrelation(origSourceName, "BJA") || MultiPhaseFlowCorrelation.CompareCorrelation(origSourceName, "Market Supply"))
            {
                return "TUFFP Unified";
            }

            else if (MultiPhaseFlowCorrelation.CompareCorrelation(origSourceName, "Energy Institute API RP 14E 15th Edition") ||
                     MultiPhaseFlowCorrelation.CompareCorrelation(origSourceName, "Customizable Fluid Model"))
            {
                return "API";
            }
            else
            {
                return origSourceName;
            }
        }

        /// <summary>
        /// Returns the enum member name for a vertical correlation, or an empty string when the
        /// source is not BJA or "Market Supply", or when the name is not in that source's list.
        /// </summary>
        public static string VerticalFlowCorrelationConverter(string vcorr, string source)
        {
            if (MultiPhaseFlowCorrelation.CompareCorrelation(source, BjaCorrelationSource))
            {
                var corrList = new List<string>(FlowCorrelation.VerticalCorrelationsBja);
                // IndexOf is an exact, case-sensitive match, and a null name gives -1. Example:
                // "Hagedorn & Brown" gives index 3, which becomes (VerticalCorrelationMapBja)3.
                int index = corrList.IndexOf(vcorr);
                if (index == -1)
                {
                    return String.Empty;
                }
                return ((VerticalCorrelationMapBja) index).ToString();
            }
            // For the "Market Supply" source, the Tulsa list is used. Example: "Gregory" is at
            // index 3 and becomes (VerticalCorrelationsMapTulsa)3.
            if (MultiPhaseFlowCorrelation.CompareCorrelation(source, "Market Supply"))
            {
                var corrList = new List<string>(FlowCorrelation.VerticalCorrelationsTulsa);
                int index = corrList.IndexOf(vcorr);
                if (index != -1)
                {
                    return ((VerticalCorrelationsMapTulsa) index).ToString();
                }

                return String.Empty;
            }

            return String.Empty;
        }

        /// <summary>
        /// Works like the vertical converter, but uses the horizontal lists and enums. Example:
        /// "Beggs &amp; Brill Revised" is at index 1 in both horizontal lists, so under BJA it
        /// becomes (HorizontalCorrelationMapBja)1.
        /// </summary>
        public static string HorizontalFlowCorrelationConverter(string hcorr, string source)
        {
            if (MultiPhaseFlowCorrelation.CompareCorrelation(source, BjaCorrelationSource))
            {
                var corrList = new List<string>(FlowCorrelation.HorizontalCorrelationsBja);
                int index = corrList.IndexOf(hcorr);
                if (index != -1)
                {
                    return ((HorizontalCorrelationMapBja) index).ToString();
                }
                return String.Empty;
            }
            if (MultiPhaseFlowCorrelation.CompareCorrelation(source, "Market Supply"))
            {
                var corrList = new List<string>(FlowCorrelation.HorizontalCorrelationsTulsa);
                int index = corrList.IndexOf(hcorr);
                if (index == -1)
                {
                    return String.Empty;
                }
                return ((HorizontalCorrelationsMapTulsa) index).ToString();
            }

            return String.Empty;
        }



        #region Implementation of IGetChasingTechnique
        /// <summary>
        /// Passes this class's Rules table to the base rule-based lookup, with null as the last
        /// argument, so that only the property names listed in Rules get type-specific handling
        /// here.
        /// </summary>
        public override ChasingTechnique GetChasingTechnique(
            string propertyName, object cloningContext)
        {
            return base.GetChasingTechniqueFromRules(
                propertyName, cloningContext, Rules, null
            );
        }
        #endregion



        #endregion

        #region Default Correlations
        /// <summary>
        /// Each direction is handled on its own, and both keys of a pair must be non-blank for the
        /// configured values to win.
        /// </summary>
        public static void GetDefaultFlowCorrelations(out string vertFlowCorrSrc, out string vertFlowCorr, out string horiFlowCorrSrc, out string horiFlowCorr)
        {
            vertFlowCorrSrc = FlowCorrelation.DefaultVerticalCorrelationSource;
            vertFlowCorr = FlowCorrelation.DefaultVerticalCorrelation;
            var vertFlowCorrSrcKey = ConfigurationManager.AppSettings["DefaultVertFlowCorrSrc"];
            var vertFlowCorrKey = ConfigurationManager.AppSettings["DefaultVertFlowCorr"];
            // Example: if DefaultVertFlowCorrSrc is set but DefaultVertFlowCorr is empty, both
            // vertical outputs keep the constants, so a source is never paired with a correlation
            // from somewhere else.
            if (!string.IsNullOrWhiteSpace(vertFlowCorrSrcKey) && !string.IsNullOrWhiteSpace(vertFlowCorrKey))
            {
                vertFlowCorrSrc = vertFlowCorrSrcKey;
                vertFlowCorr = vertFlowCorrKey;
                NuLogger.Info($"FlowCorrelation:the vertical flow correlation source was got from config :{vertFlowCorrSrc},{vertFlowCorr}");
            }

            horiFlowCorrSrc = FlowCorrelation.DefaultHorizontalCorrelationSource;
            horiFlowCorr = FlowCorrelation.DefaultHorizontalCorrelation;
            var horiFlowCorrSrcKey = ConfigurationManager.AppSettings["DefaultHoriFlowCorrSrc"];
            var horiFlowCorrKey = ConfigurationManager.AppSettings["DefaultHoriFlowCorr"];
            // The horizontal pair follows the same all-or-nothing rule, and a log line is written
            // only when the configured values are used.
            if (!string.IsNullOrWhiteSpace(horiFlowCorrSrcKey) && !string.IsNullOrWhiteSpace(horiFlowCorrKey))
            {
                horiFlowCorrSrc = horiFlowCorrSrcKey;
                horiFlowCorr = horiFlowCorrKey;
                NuLogger.Info($"FlowCorrelation:the horizontal flow correlation source was got from config :{horiFlowCorrSrc},{horiFlowCorr}");
            }
        }
        #endregion
        #endregion

        #region Additional Implementation

#pragma warning disable 592
        /// <summary>
        /// Casts the base Implementation object to the flow-correlation implementation interface;
        /// every instance property below reads and writes through it.
        /// </summary>
        private IImplFlowCorrelation lnkq
        {
            get
            {
                return (IImplFlowCorrelation) Implementation;
            }
        }

        /// <summary>
        /// Asks the host to make a facade from a null implementation; what comes back depends on
        /// the host's ToFacade.
        /// </summary>
        public virtual FlowCorrelation NullObject
        {
            get
            {
                return FacadeAccessor.Host.Admin.ToFacade<FlowCorrelation>(null);
            }
        }

        /// <summary>
        /// The getter wraps the stored implementation in a facade on each read. The setter checks
        /// write access first, then stores the implementation behind the given facade.
        /// </summary>
        [Description("")]
        public MultiPhaseFlowCorrelation HorizontalFlowCorrelation
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<MultiPhaseFlowCorrelation>((IDomainObjectImpl) lnkq.HorizontalFlowCorrelation); }
            set
            {
                Util.WriteAccess(this);
                lnkq.HorizontalFlowCorrelation = (IImplMultiPhaseFlowCorrelation)FacadeAccessor.Host.Admin.ToImpl((IDomainObject) value);
            }
        }

        
        /// <summary>
        /// Follows the same facade-to-implementation pattern as the correlation properties. Network
        /// is also the only key in Rules.
        /// </summary>
        [Description("")]
        public Network Network
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<Network>((IDomainObjectImpl) lnkq.Network); }
            set
            {
                Util.WriteAccess(this);
                lnkq.Network = (IImplNetwork)FacadeAccessor.Host.Admin.ToImpl((IDomainObject) value);
            }
        }

        [Description("")]
        public SinglePhaseFlowCorrelation SinglePhaseFlowCorrelation
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<SinglePhaseFlowCorrelation>((IDomainObjectImpl) lnkq.SinglePhaseFlowCorrelation); }
            set
            {
                Util.WriteAccess(this);
                lnkq.SinglePhaseFlowCorrelation = (IImplSinglePhaseFlowCorrelation)FacadeAccessor.Host.Admin.ToImpl((IDomainObject) value);
            }
        }

        /// <summary>
        /// The value is an angle in radians, limited to 0 to π/2 by the validator attribute, with
        /// π/4 as the default.
        /// </summary>
        [Validator(GreaterThanOrEqualTo = 0.0, LessThanOrEqualTo = 1.5707963267948966)]
        [DefaultValue(0.785398163)]
        [Description("Swap Angle")]
        [UnitMeasurement("Plane_Angle")]
        public double SwapAngle
        {
            get { return lnkq.SwapAngle;}
            set
            {
                Util.WriteAccess(this);
                lnkq.SwapAngle = value;
            }
        }

        [Description("")]
        public MultiPhaseFlowCorrelation VerticalFlowCorrelation
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<MultiPhaseFlowCorrelation>((IDomainObjectImpl) lnkq.VerticalFlowCorrelation); }
            set
            {
                Util.WriteAccess(this);
                lnkq.VerticalFlowCorrelation = (IImplMultiPhaseFlowCorrelation)FacadeAccessor.Host.Admin.ToImpl((IDomainObject) value);
            }
        }

#pragma warning restore 592

        #endregion
        #region IModelObject Members
        /// <summary>
        /// Example: a non-null object of another type gives false at once. A null argument leaves
        /// item null, so the result comes from the overloaded == with null.
        /// </summary>
        public override bool Equals(object o)
        {
            FlowCorrelation item = o as FlowCorrelation;

            if (o != null && item == null)
                return false;

            // This calls the overloaded == operator, not reference equality, so equality is
            // whatever OperatorEqualEqualHelper decides.
            return this == item;
        }

        /// <summary>
        /// The hash is taken from DurableId, so objects that are equal are expected to share a
        /// DurableId.
        /// </summary>
        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }
        #endregion



        #region Infrastructure

        /// <summary>
        /// This overload passes a null accessor to the base constructor; the other overload passes
        /// the supplied one.
        /// </summary>
        internal FlowCorrelation(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl)
        {
        }

        internal FlowCorrelation(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl)
        {
        }

        public static Type InterfaceType
        {
            get { return typeof(IImplFlowCorrelation); }
        }

        /// <summary>
        /// Create arguments that carry only a name.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class FlowCorrelationCreateArgs: ICreateArgs
        {
            private string m_Name;
            public string Name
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

        /// <summary>
        /// Both operators go through OperatorEqualEqualHelper, and != is defined as the negation of
        /// ==, so the two always agree.
        /// </summary>
        public static bool operator ==(FlowCorrelation flowCorrelation1, FlowCorrelation flowCorrelation2)
        {
            return OperatorEqualEqualHelper(flowCorrelation1, flowCorrelation2);
        }
        public static bool operator !=(FlowCorrelation flowCorrelation1, FlowCorrelation flowCorrelation2)
        {
            return (!(flowCorrelation1 == flowCorrelation2));
        }

        /// <summary>
        /// Getters are registered with Add before the base adds its own, so a key that is already
        /// present makes Add throw under the IDictionary contract.
        /// </summary>
        protected override void GetAttributeValue(IDictionary<string, Getter> dict)
        {
            dict.Add("SwapAngle", me => ((FlowCorrelation)me).SwapAngle);
            dict.Add("VerticalFlowCorrelation", me => ((FlowCorrelation)me).VerticalFlowCorrelation);
            dict.Add("HorizontalFlowCorrelation", me => ((FlowCorrelation)me).HorizontalFlowCorrelation);
            dict.Add("SinglePhaseFlowCorrelation", me => ((FlowCorrelation)me).SinglePhaseFlowCorrelation);
            dict.Add("Network", me => ((FlowCorrelation)me).Network);
            // LinkKey is added only if it is not already present, so an earlier registration is
            // kept and no duplicate-key error occurs. The value is the DurableId.
            if (!dict.ContainsKey("LinkKey")) { dict.Add("LinkKey", me => ((FlowCorrelation)me).DurableId); }
            base.GetAttributeValue(dict);
        }

        protected override void OnUncache()
        {
            base.OnUncache();
        }

        /// <summary>
        /// The indexer is used here instead of Add, so an existing setter for the same key is
        /// replaced rather than raising an error.
        /// </summary>
        protected override void SetAttributeValue(IDictionary<string, Setter> dict)
        {
            // The casts unbox or convert directly: SwapAngle needs a boxed double, and a boxed int
            // or a wrong facade type throws InvalidCastException.
            dict["SwapAngle"] = (me, value) => ((FlowCorrelation)me).SwapAngle = (double)value;
            dict["VerticalFlowCorrelation"] = (me, value) => ((FlowCorrelation)me).VerticalFlowCorrelation = (MultiPhaseFlowCorrelation)value;
            dict["HorizontalFlowCorrelation"] = (me, value) => ((FlowCorrelation)me).HorizontalFlowCorrelation = (MultiPhaseFlowCorrelation)value;
            dict["SinglePhaseFlowCorrelation"] = (me, value) => ((FlowCorrelation)me).SinglePhaseFlowCorrelation = (SinglePhaseFlowCorrelation)value;
            dict["Network"] = (me, value) => ((FlowCorrelation)me).Network = (Network)value;
            base.SetAttributeValue(dict);
        }


        /// <summary>
        /// Maps the property name "Network" to the types WorkspaceDataRoot, Model and Network for
        /// GetChasingTechnique. Property names that are not listed get no entry from this table.
        /// </summary>
        private static readonly IDictionary<string, ICollection<Type>> Rules =
            new Dictionary<string, ICollection<Type>>
                {
                    {
                        "Network",
                        new HashSet<Type> 
                        { 
                            typeof(WorkspaceDataRoot), typeof(Model),typeof(Network) 
                        }
                    }
                };

        #endregion
    }
}
