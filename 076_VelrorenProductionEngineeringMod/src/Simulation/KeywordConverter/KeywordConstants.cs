/*
 * Holds the fixed tokens used to build the keyword text: separators, main codes, sub-codes and
 * value codes. MainCodeKeyword and its subclasses assemble each line from them, MainCodeCollection
 * joins the lines, and MinMaxInitial and MinMaxPair use them to format value lists. The
 * separator-like fields are static readonly and get their values once, when the type is first
 * used. The keyword names are const literals that callers copy into their own code. The class also
 * builds the lookup keys for sensitivity template values.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.KeywordConverter
{
    /// <summary>
    /// Static class, so it is never instantiated. Every member is either a value fixed at type
    /// initialization or a compile-time constant, and nothing here changes at run time.
    /// </summary>
    internal static class KeywordConstants
    {
        /// <summary>
        /// In MainCodeKeyword.ToKeyword, when there are no extra lines, this value sits between the
        /// main code and the joined sub-codes. It is written even when the keyword has no
        /// sub-codes, because the join still has two parts.
        /// </summary>
        public static readonly string MainCodeSeparator = JetBrains.Annotations.dh17u8.mf5ztghr("", 29928);
        /// <summary>
        /// Placed between successive sub-code entries of one keyword. It is built from exactly the
        /// same call arguments as Blank, so the two fields hold equal text, and a change to one
        /// call should be matched in the other if they are meant to stay equal.
        /// </summary>
        public static readonly string SubCodeSeparator = JetBrains.Annotations.dh17u8.mf5ztghr("", 30027);
        /// <summary>
        /// Joins a sub-code key to its value in every two-argument AppendSubCodeKeyword overload.
        /// For example, key K and value V become K, then this value, then V.
        /// </summary>
        public static readonly string Equal = JetBrains.Annotations.dh17u8.mf5ztghr("ƸƥƸ", 408);
        public static readonly string Blank = JetBrains.Annotations.dh17u8.mf5ztghr("", 30027);
        /// <summary>
        /// Separates items inside the parenthesized lists built by CaseSetMainCode, MinMaxPair and
        /// MinMaxInitial. For example, cases A and B become OpenParenthesis, A, Comma, B,
        /// CloseParenthesis.
        /// </summary>
        public static readonly string Comma = JetBrains.Annotations.dh17u8.mf5ztghr("", 62233);
        /// <summary>
        /// Unlike the separators above, this is a compile-time literal, so callers embed its text
        /// directly.
        /// </summary>
        public const string LineEnd = "LineEnd";
        public static readonly string Quote = JetBrains.Annotations.dh17u8.mf5ztghr("", 48195);
        /// <summary>
        /// This field and CloseParenthesis wrap every list value. An empty list still yields the
        /// pair with nothing between them.
        /// </summary>
        public static readonly string OpenParenthesis = JetBrains.Annotations.dh17u8.mf5ztghr("", 20496);
        public static readonly string CloseParenthesis = JetBrains.Annotations.dh17u8.mf5ztghr("", 60102);
        /// <summary>
        /// Taken from Environment.NewLine, so it is a carriage return plus line feed on Windows and
        /// a line feed elsewhere. It matches what StringBuilder.AppendLine writes in
        /// MainCodeKeyword.ToKeyword, so lines split on either side end the same way.
        /// </summary>
        public static readonly string NewLine = System.Environment.NewLine;
        /// <summary>
        /// First segment of every key built by GetSensitivityTemplateKey. Changing it changes all
        /// such keys at once.
        /// </summary>
        public static readonly string TemplateValuePrefix = JetBrains.Annotations.dh17u8.mf5ztghr("", 11553);

        // Main Code
        public const string MainCode_Layer = "LAYER";
        /// <summary>
        /// Main codes are written as the first token of a keyword line, with their case exactly as
        /// given here. Most are upper case, but the group further down is not, so comparing them
        /// against input needs the exact case or a case-insensitive comparison.
        /// </summary>
        public const string MainCode_Inlet = "INLET";
        public const string MainCode_WellPI = "WELLPI";
        public const string MainCode_Node = "NODE";
        public const string MainCode_Optimize = "OPTIMIZE";
        public const string MainCode_Hcorr = "HCORR";
        public const string MainCode_Vcorr = "VCORR";
        public const string MainCode_Options = "OPTIONS";
        public const string MainCode_Rate = "RATE";
        public const string MainCode_Vogel = "VOGEL";
        public const string MainCode_Fetcovich = "FETCOVICH";
        public const string MainCode_Jones = "JONES";
        public const string MainCode_BackPres = "BACKPRES";
        public const string MainCode_Forchheimer = "FORCHHEIMER";
        public const string MainCode_IFPPSSE = "IFPPSSE";
        public const string MainCode_Fracture = "FRACTURE";
        public const string MainCode_HorWell = "HORWELL";
        public const string MainCode_TriLinear = "TRILINEAR";
        public const string MainCode_WcOption = "WCOPTION";
        public const string MainCode_Transient = "TRANSIENT";
        public const string MainCode_Completion = "COMPLETION";
        public const string MainCode_Pump = "PUMP";
        public const string MainCode_PCP = "PCP";
        public const string MainCode_PCPCRV = "PCPCRV";
        public const string MainCode_InjGas = "INJGAS";
        public const string MainCode_InjPort = "INJPORT";
        public const string MainCode_GasLift = "GASLIFT";
        public const string MainCode_Itern = "ITERN";
        public const string MainCode_Choke = "CHOKE";
        public const string MainCode_Branch = "BRANCH";
        public const string MainCode_SSSV = "SSSV";
        public const string MainCode_FCVALVE = "FCVALVE";
        public const string MainCode_PermTab = "PERMTAB";

        /// <summary>
        /// These main codes are written in lower or mixed case ("sink", "Junction"), while
        /// INJFLUID, SEPARATOR and COAT in the same group are upper case. The text is emitted as
        /// written, so the case of each literal matters.
        /// </summary>
        public const string MainCode_Sink = "sink";
        public const string MainCode_Source = "source";
        public const string MainCode_Junction = "Junction";
        public const string MainCode_NSeparator = "nseparator";
        public const string MainCode_Pipe = "pipe";
        public const string MainCode_InjFluid = "INJFLUID";
        public const string MainCode_Separator = "SEPARATOR";
        public const string MainCode_COAT = "COAT";
        // Sub Code
        public const string SubCode_Use = "use";
        /// <summary>
        /// Sub-codes are written as the key part of a key, Equal, value entry, or on their own for
        /// flag-style entries. Like the main codes, their case varies between groups and is kept
        /// exactly.
        /// </summary>
        public const string SubCode_Start = "START";
        public const string SubCode_Name = "NAME";
        public const string SubCode_Label = "LABEL";
        public const string SubCode_Pres = "PRES";
        public const string SubCode_Temp = "TEMP";
        public const string SubCode_Pwstatic = "PWSTATIC";
        public const string SubCode_MPres = "MPRES";
        public const string SubCode_MTemp = "MTEMP";
        public const string SubCode_Md = "MD";
        public const string SubCode_PMatch = "PMATCH";
        public const string SubCode_TMatch = "TMATCH";
        public const string SubCode_Maxit = "MAXIT";
        public const string SubCode_FFactor = "FFACTOR";
        public const string SubCode_HFactor = "HFACTOR";
        public const string SubCode_Type = "TYPE";
        public const string SubCode_Angle = "ANGLE";
        public const string SubCode_UFactor = "UFACTOR";
        public const string SubCode_EffLeng = "EFFLENG";
        /// <summary>
        /// This group of ratio and property sub-codes is lower case, unlike the upper-case block
        /// above.
        /// </summary>
        public const string SubCode_GOR = "gor";
        public const string SubCode_OGR = "ogr";
        public const string SubCode_LGR = "lgr";
        public const string SubCode_GLR = "glr";
        public const string SubCode_WCut = "wcut";
        public const string SubCode_WGR = "wgr";
        public const string SubCode_GWR = "gwr";
        public const string SubCode_Api = "api";
        public const string SubCode_GasSG = "gassg";
        public const string SubCode_WaterSG = "watersg";
        public const string SubCode_Prop = "prop";
        public const string SubCode_Rate = "rate";
        public const string SubCode_GPI = "gpi";
        public const string SubCode_GDPI = "gdpi";
        public const string SubCode_LPI = "lpi";
        public const string SubCode_LDPI = "ldpi";
        public const string SubCode_PICOEF = "PICOEF";

        /// <summary>
        /// Another upper-case block of sub-codes. Each member's text is its name in capitals, so
        /// searching the output for the name finds the entry.
        /// </summary>
        public const string SubCode_Stages = "STAGES";
        public const string SubCode_Frequency = "FREQUENCY";
        public const string SubCode_ViscCorr = "VISCCORR";
        public const string SubCode_StageCalcs = "STAGECALCS";
        public const string SubCode_RFactor = "RFACTOR";
        public const string SubCode_Plot = "PLOT";
        public const string SubCode_Poles = "POLES";
        public const string SubCode_Power = "POWER";
        public const string SubCode_PowerA = "POWERA";
        public const string SubCode_PowerB = "POWERB";
        public const string SubCode_Speed = "SPEED";
        public const string SubCode_Roddiam = "RODDIAM";
        public const string SubCode_HeadFactor = "HEADFACTOR";
        public const string SubCode_SlipFactor = "SLIPFACTOR";
        public const string SubCode_QFactor = "QFACTOR";
        public const string SubCode_PwrFactor = "PWRFACTOR";

        public const string SubCode_AOFP = "AOFP";
        /// <summary>
        /// The emitted text is "exp", not the "N" in the member name, and SubCode_N below is a
        /// separate constant whose text is "N".
        /// </summary>
        public const string SubCode_N_Exponent = "exp";
        public const string SubCode_LA = "LA";
        public const string SubCode_LB = "LB";
        public const string SubCode_C = "C";
        public const string SubCode_N = "N";
        public const string SubCode_Perm = "PERM";
        public const string SubCode_FracturePerm = "FRACTURE_PERM";
        public const string SubCode_Thickness = "THICKNESS";
        public const string SubCode_Rade = "RADE";
        public const string SubCode_ShapeFactor = "SHAPEFACTOR";
        public const string SubCode_Skin = "SKIN";
        public const string SubCode_DSkinL = "DSKINL";
        public const string SubCode_DSkinG = "DSKING";
        public const string SubCode_DiamWell = "DIAMWELL";
        public const string SubCode_Width = "WIDTH";
        public const string SubCode_Len = "LEN";
        /// <summary>
        /// Same text as MainCode_Transient, but a distinct constant. Editing one does not change
        /// the other, even though the output would then no longer read the same for both.
        /// </summary>
        public const string SubCode_Transient = "TRANSIENT";
        public const string SubCode_Basis = "BASIS";
        public const string SubCode_BpCorrection = "BPCORRECTION";
        public const string SubCode_GasMethod = "GASMETHOD";
        public const string SubCode_Porosity = "POROSITY";
        public const string SubCode_Comp = "COMP";
        public const string SubCode_ResArea = "RESAREA";
        public const string SubCode_GA = "GA";
        public const string SubCode_GB = "GB";
        public const string SubCode_Kx = "KX";
        public const string SubCode_Ky = "KY";
        public const string SubCode_Kz = "KZ";
        public const string SubCode_RatioKz = "RATIOKZ";
        public const string SubCode_Thick = "THICK";
        public const string SubCode_RWell = "RWELL";
        public const string SubCode_Rext = "REXT";
        public const string SubCode_Eccent = "ECCENT";
        public const string SubCode_Adim = "ADIM";
        public const string SubCode_Bdim = "BDIM";
        public const string SubCode_Xzero = "XZERO";
        public const string SubCode_Zzero = "ZZERO";
        public const string SubCode_Yone = "YONE";
        public const string SubCode_LWell = "LWELL";
        public const string SubCode_Xe = "XE";
        public const string SubCode_Ko = "KO";
        public const string SubCode_Ki = "KI";
        public const string SubCode_Poro = "PORO";
        public const string SubCode_Porf = "PORF";
        public const string SubCode_Pori = "PORI";
        public const string SubCode_Cto = "CTO";
        public const string SubCode_Cti = "CTI";
        public const string SubCode_Ctf = "CTF";
        public const string SubCode_Time = "TIME";
        public const string SubCode_Nf = "NF";
        public const string SubCode_Xf = "XF";
        public const string SubCode_Wf = "WF";
        public const string SubCode_Kf = "KF";
        public const string SubCode_IprMethod = "IPRMETHOD";
        public const string SubCode_ChokeSkin = "CHOKESKIN";
        /// <summary>
        /// Same text as ValueCode_FlowRate further down. The two are independent constants used on
        /// different sides of Equal.
        /// </summary>
        public const string SubCode_Flowrate = "FLOWRATE";
        public const string SubCode_Chp = "CHP";
        public const string SubCode_InjGLR = "INJGLR";
        public const string SubCode_Dbean = "DBEAN";
        public const string SubCode_PipeId = "PIPEID";
        public const string SubCode_Tol = "TOL";
        public const string SubCode_Ccorr = "CCORR";
        public const string SubCode_Scorr = "SCORR";
        public const string SubCode_CpRatio = "CPRATIO";
        public const string SubCode_Cd = "CD";
        public const string SubCode_Cpcv = "CPCV";
        public const string SubCode_YCrit = "YCRIT";
        public const string SubCode_GasCsp = "GASCSP";
        public const string SubCode_LiqCsp = "LIQCSP";
        public const string SubCode_Criterion = "CRITERION";
        /// <summary>
        /// These texts are shortened forms ("upperwat", "upperliq"), so searching the output by
        /// member name will not find them. Search by the literal instead.
        /// </summary>
        public const string SubCode_UpperOil = "upperoil";
        public const string SubCode_UpperGas = "uppergas";
        public const string SubCode_UpperWater = "upperwat";
        public const string SubCode_UpperLiquid = "upperliq";
        public const string SubCode_UpperMass = "uppermass";
        public const string SubCode_Mode = "MODE";
        public const string SubCode_DPort = "DPORT";
        public const string SubCode_Ptr = "PTR";
        public const string SubCode_CV = "CV";
        /// <summary>
        /// The emitted text here ("GLVTUNING") and on the next line ("ECAREA") differs from the
        /// member name. Trace output back to these members by the literal.
        /// </summary>
        public const string SubCode_TuningFactor = "GLVTUNING";
        public const string SubCode_EquivalentChokeArea = "ECAREA";
        public const string SubCode_GasEqn = "GASEQN";
        public const string SubCode_GasFc = "GASFC";
        public const string SubCode_LiqFc = "LIQFC";
        public const string SubCode_DpFactor = "DPFACTOR";
        public const string SubCode_Position = "POSITION";
        public const string SubCode_ShutMode = "SHUTMODE";
        public const string SubCode_MaxLiq = "MAXLIQ";
        public const string SubCode_MaxWater = "MAXWATER";
        public const string SubCode_MaxGas = "MAXGAS";
        public const string SubCode_MaxMass = "MAXMASS";
        public const string SubCode_NumOfPorts = "NUMOFPORTS";
        public const string SubCode_PortDiameter = "PORTDIAMETER";

        /// <summary>
        /// Every sub-code in this block is lower case and ends in "skincalc".
        /// </summary>
        public const string SubCode_dzskincalc = "dzskincalc";
        public const string SubCode_gpskincalc = "gpskincalc";
        public const string SubCode_pfskincalc = "pfskincalc";
        public const string SubCode_ppdskincalc = "ppdskincalc";
        public const string SubCode_fpskincalc = "fpskincalc";
        public const string SubCode_faceskincalc = "faceskincalc";
        public const string SubCode_chokeskincalc = "chokeskincalc";

        /// <summary>
        /// Mostly pairs of a lower-case sub-code and an upper-case RATIO-prefixed one. The pairs
        /// are separate constants, not derived from each other.
        /// </summary>
        public const string SubCode_pdamage = "pdamage";
        public const string SubCode_RATIOPDMZO = "RATIOPDMZO";
        public const string SubCode_pcomp = "pcomp";
        public const string SubCode_RATIOPCMPZO = "RATIOPCMPZO";
        public const string SubCode_pvert = "pvert";
        public const string SubCode_RATIOPVERT = "RATIOPVERT";
        public const string SubCode_mdinterval = "mdinterval";
        public const string SubCode_RATIOINTERV = "RATIOINTERV";
        public const string SubCode_MDPAYZONE = "MDPAYZONE";
        public const string SubCode_THKDMZO = "THKDMZO";
        public const string SubCode_deviation = "deviation";
        public const string SubCode_pgrav = "pgrav";
        public const string SubCode_dscreen = "dscreen";
        public const string SubCode_casingid = "casingid";
        public const string SubCode_dperf = "dperf";
        public const string SubCode_lperf = "lperf";
        public const string SubCode_shots = "shots";
        public const string SubCode_phaseangle = "phaseangle";
        public const string SubCode_THKCMPZO = "THKCMPZO";
        public const string SubCode_ltunnel = "ltunnel";
        public const string SubCode_fpddepth = "fpddepth";
        public const string SubCode_fpdperm = "fpdperm";
        public const string SubCode_fpclen = "fpclen";
        public const string SubCode_fpcperm = "fpcperm";
        public const string SubCode_fpwfrac = "fpwfrac";
        public const string SubCode_fphlfrac = "fphlfrac";
        public const string SubCode_fppperm = "fppperm";
        public const string SubCode_perfsknmthd = "perfsknmthd";


        /// <summary>
        /// Same texts as ValueCode_Liq and ValueCode_Gas, declared independently for use as keys
        /// rather than values.
        /// </summary>
        public const string SubCode_Liq = "liq";
        public const string SubCode_Gas = "gas";

        public const string SubCode_Liquid = "liquid";
        public const string SubCode_Mass = "mass";

        public const string SubCode_Id = "id";

        public const string SubCode_Aid = "aid";
        public const string SubCode_Aod = "aod";
        public const string SubCode_Aehd = "aehd";

        /// <summary>
        /// Emitted as "wt" although the member is named WallThickness.
        /// </summary>
        public const string SubCode_WallThickness = "wt";

        public const string SubCode_Roughness = "roughness";

        public const string SubCode_FlowType = "flowtype";

        /// <summary>
        /// ValueCode_StarTempCorrection repeats this text behind a leading asterisk. The two
        /// literals must be edited together to stay matched.
        /// </summary>
        public const string SubCode_TempCorrection = "CNTRFLTCORR";
        public const string SubCode_UseIlh = "USE_ILH";

        /// <summary>
        /// Value codes are written on the value side of Equal. Their case varies as with the keys,
        /// for example "on" versus "SSOIL".
        /// </summary>
        public const string ValueCode_On = "on";
        public const string ValueCode_Off = "off";
        public const string ValueCode_Liq = "liq";
        public const string ValueCode_Gas = "gas";
        public const string ValueCode_Yes = "yes";
        public const string ValueCode_No = "no";
        public const string ValueCode_Ssoil = "SSOIL";
        public const string ValueCode_SsGas = "SSGAS";
        public const string ValueCode_Pssoil = "PSSOIL";
        public const string ValueCode_PssGas = "PSSGAS";
        public const string ValueCode_PConst = "PCONST";
        /// <summary>
        /// The leading asterisk is part of the text. It is the same prefix that
        /// ValueCode_StarTempCorrection puts in front of SubCode_TempCorrection.
        /// </summary>
        public const string ValueCode_Calc = "*calc";

        public const string ValueCode_ENG = "ENG";
        public const string ValueCode_SI = "SI";
        public const string ValueCode_Pseudo = "PSEUDO";
        public const string ValueCode_Squared = "SQUARED";
        public const string ValueCode_WcutCorrecti = "wcutcorrecti";
        public const string ValueCode_Inline = "inline";
        /// <summary>
        /// The question mark is part of the emitted text, not a placeholder.
        /// </summary>
        public const string ValueCode_Xitern = "?xitern";

        public const string ValueCode_Verbose = "VERBOSE";
        public const string ValueCode_AdjustSc = "ADJUSTSC";

        public const string ValueCode_FlowRate = "FLOWRATE";
        public const string ValueCode_PRatio = "PRATIO";

        public const string ValueCode_SonicUp = "SONICUP";
        public const string ValueCode_SonicDown = "SONICDOWN";

        public const string ValueCode_None = "NONE";
        public const string ValueCode_Shut = "SHUT";
        public const string ValueCode_Grav = "grav";
        public const string ValueCode_Open = "open";
        public const string ValueCode_OpenGravel = "opengravel";
        public const string ValueCode_Perf = "perf";
        public const string ValueCode_FracPack = "fracpack";
        public const string ValueCode_BlackOil = "BLACKOIL";
        public const string ValueCode_Composition = "composition";

        public const string ValueCode_Annulus = "annulus";
        public const string ValueCode_Tubing = "tubing";
        public const string ValueCode_Tubann = "tubann";

        /// <summary>
        /// Built by hand as an asterisk followed by SubCode_TempCorrection's text, not computed
        /// from it.
        /// </summary>
        public const string ValueCode_StarTempCorrection = "*CNTRFLTCORR";

        /// <summary>
        /// Builds a lookup key from TemplateValuePrefix, the item's Name and the property name. The
        /// same item and property always give the same key, and a null nameItem throws
        /// NullReferenceException when Name is read.
        /// </summary>
        public static string GetSensitivityTemplateKey(NamedItem nameItem, string propertyName)
        {
            // The same call result is placed between prefix and name and between name and
            // property. For an item named W1 and property P, the key is the prefix, that value,
            // "W1", that value and "P", concatenated.
            return TemplateValuePrefix + JetBrains.Annotations.dh17u8.mf5ztghr("", 34612) + nameItem.Name + JetBrains.Annotations.dh17u8.mf5ztghr("", 34612) + propertyName;
        }
    }
}
