using System.ComponentModel;

namespace PipesimCSLink
{
    /// <summary>
    /// The member order matters: the numbers 0 to 3 are the values exchanged with the engine.
    /// </summary>
    public enum GasRatioInputTypes
    {
        [Description("GLR")]
        GasLiquidRatio = 0,

        [Description("GOR")]
        GasOilRatio = 1,

        [Description("LGR")]
        LiquidGasRatio = 2,

        [Description("OGR")]
        OilGasRatio = 3
    }

    // Another version of the enum in StreamEnums.cs (the black-oil engine's codes), which is built.
#if OTHER_VERSION
    public enum UnderSaturatedOilViscosityCorrelations
    {
        [Description("ABDUL")]
        AbdulMajeed = 0,

        [Description("VASQUEZ")]
        VasquezAndBeggs = 1,

        [Description("PETROSKY")]
        PetroskyAndFarshad = 2,

        [Description("KART")]
        KartoatmodjoAndSchmidt = 3,

        [Description("MODIFIE")]
        ModifiedAbdulMajeed = 4
    }
#endif

    /// <summary>
    /// The numbers here differ from DeadOilViscosityCorrelations even where the Description
    /// matches, for example BEGROB is 1 in both but PETROSK is 4 here and 5 there, so never convert
    /// between the two enums by casting.
    /// </summary>
    public enum LiveOilViscosityCorrelations
    {
        [Description("CHEWCON")]
        ChewAndConnally = 0,

        [Description("BEGROB")]
        BeggsAndRobinson = 1,

        [Description("ELSHARK")]
        ElsharkawyAndAlikhan = 2,

        [Description("HOSSAIN")]
        HossainEtAl = 3,

        [Description("PETROSK")]
        PetroskyAndFarshad = 4,

        [Description("KART")]
        KartoatmodjoAndSchmidt = 5,

        [Description("KHAN")]
        Khan = 6,

        [Description("GHETTO")]
        DeGhettoEtAl = 7
    }

    /// <summary>
    /// Beal is the only correlation here that needs more than API and temperature, so switching to
    /// or from it changes which inputs are required.
    /// </summary>
    public enum DeadOilViscosityCorrelations
    {
        /* Beal requires GLR,PB,P,API,T */
        [Description("BEAL")]
        Beal = 0,

        /* Beggs Robinson requires API,T */
        [Description("BEGROB")]
        BeggsAndRobinson = 1,

        /* Glaso requires API,T */
        [Description("GLASO")]
        Glaso = 2,

        /* Kartoatmodjo and Schmidt requires API,T */
        [Description("KART")]
        KartoatmodjoAndSchmidt = 3,

        /* De Ghetto  requires API,T */
        [Description("GHETTO")]
        DeGhettoEtAl = 4,

        /* Petrosky Farshad requires API,T */
        [Description("PETROSK")]
        PetroskyAndFarshad = 5,

        /* Hossain et al. requires API,T */
        [Description("HOSSAIN")]
        HossainEtAl = 6,

        /* Elsharkawy and Alikhan requires API,T */
        [Description("ELSHARK")]
        ElsharkawyAndAlikhan = 7,

        /* Egbogah and Jack requires API,T */
        [Description("EGBOGAH")]
        EgbogahAndJack = 8,

        /* Intevep requires API,T */
        [Description("INTEVEP")]
        Intevep = 9,

        /* User points requires ALL Temperature/Viscosity Points, not extrapolated */
        [Description("USER")]
        UserTwoPoint = 10,

        /* Created user defined tables */
        [Description("TABLE")]
        UserDefinedTable = 11
    }

    /// <summary>
    /// The Description keywords select the Z-factor correlation in the engine.
    /// </summary>
    public enum GasCompressibilityCorrelations
    {
        [Description("STANDING")]
        Standing = 0,

        [Description("HALLYAR")]
        HallAndYarborough = 1,

        [Description("TSTANDING")]
        TulsaStanding = 2,

        [Description("DPR")]
        DranchukPurvisRobinson = 3,

        [Description("GOPAL")]
        Gopal = 4
    }
}
