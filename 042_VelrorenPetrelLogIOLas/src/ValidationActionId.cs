/*
 * Numbers each validation action so that its hundreds digit gives its group: 1xx file, 2xx version
 * section, 3xx well section, 4xx section titles and ordering, 5xx parameter lines, 6xx channel
 * data and 7xx stop. Each group also has a round-hundred entry, such as FileActions = 100, that
 * stands for the group itself.
 */
namespace Velroren.Petrel.Log.IO.Las
{
    internal enum ValidationActionId
    {
        /// <summary>
        /// Integer division by 100 recovers the group, so DlmPresent = 205 gives 2, the same as
        /// VersionSectionActions = 200.
        /// </summary>
        FileActions = 100,

        FileExists = 101,
        FileExtension = 102,
        FileAccess = 103,
        FileSize = 104,
        FileContent = 105,
        FileLineTermination = 106,

        VersionSectionActions = 200,

        VersPresent = 201,
        WrapPresent = 202,
        VersWrapFirstParams = 203,
        OneVersWrapPresent = 204,

        DlmPresent = 205,
        DlmIsSpaceCommaOrTab = 206,
        DlmAfterVersWrap = 207,
        OneDlmPresent = 208,

        VersValue = 209,
        WrapValue = 210,

        WellActions = 300,

        MnemonicsPresent = 301,

        CountryMnemonicsPresent = 302,

        CtryPresent = 303,
        Ctry2Length = 304,
        Ctry2Value = 305,
        CtryMnemonicsPresent = 306,

        LocationMnemonicsPresent = 307,

        SectionTitleActions = 400,

        TildeFirstChar = 401,
        MissingTitle = 402,
        ContainsIllegalChars = 403,
        RequiredSectionsPresent = 404,
        DuplicateSections = 405,
        TitleFormat = 406,
        VersionWellFirst = 407,
        RecognizedSections = 408,
        OrderedDataSectionSet = 409,

        /// <summary>
        /// Ids 410 to 419 stay in the section-title group and cover data-section checks: index
        /// counters, bars in titles, definitions, and the ASCII section coming last.
        /// </summary>
        IndexCounterPresent = 410,
        IdenticalWithIndex = 411,
        IndexIsSequential = 412,
        DataTitleHasBar = 413,
        DefinitionHasData = 414,
        DefAndParamHasNoBar = 415,
        DataHasDefinition = 416,
        DefinitionSuffix = 417,
        DefinitionPresent = 418,
        AsciiIsLastSection = 419,

        ParameterActions = 500,

        LegalMnemonic = 501,
        LegalUnit = 502,
        LegalValue = 503,
        LegalDescription = 504,

        TabUsedProperly = 505,
        DelimiterAndFormatting = 506,

        LegalAssciedMnemonics = 507,
        AssociatedMnemonicsPresent = 508,
        CircularAssociations = 509,

        LegalLineType = 510,

        LegalDataTypeFormat = 511,
        FormatsAndFormatDelimiters = 512,

        /// <summary>
        /// Ids 513 to 517 cover array channels and correspond to the five CheckType entries: index
        /// presence, sequence, grouping, units and format.
        /// </summary>
        ArrayChannelsIndexPresent = 513,
        ArrayChannelsIndexes = 514,
        ArrayChannelsGrouped = 515,
        ArrayChannelsFormatSame = 516,
        ArrayChannelGroupUnitsSame = 517,

        ChannelActions = 600,

        SSSHaveValues = 601,
        SSSUnitsMatch = 602,
        FirstIndexMatchesStrtValue = 603,
        LastIndexMatchesStopValue = 604,
        IncrementMatchesStepValue = 605,
        SufficientDecimals = 606,
        StepRounding = 607,
        ChannelCountConsistent = 608,
        LineCountMatches = 609,
        DataInCorrectFormat = 610,
        LengthConformsToWrap = 611,
        DataSectionHasParameters = 612,
        /// <summary>
        /// The 700 group holds a single check, LastIndexMatchesStop = 701.
        /// </summary>
        StopActions = 700,
        LastIndexMatchesStop = 701
    }
}
